using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh, with its own saved settings, and reads what it prints.</summary>
public abstract class Scenes {
	protected readonly StringWriter output = new StringWriter ();

	protected Scenes () {
		PlayerPrefs.path = Path.GetTempFileName ();
		ApplicationLevelHandler.levelLoad = 1;
		ApplicationLevelHandler.players = 1;
		ApplicationLevelHandler.gameWon = 0;
		Console.SetOut (output);
		Program.Boot ();
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	protected static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	protected static string Text (string name) {
		return GameObject.Find (name).GetComponent<TextMesh> ().text;
	}

	protected static int[] Highlights () {
		return Enumerable.Range (0, 64).Where (i => Shown ("Selection" + i)).ToArray ();
	}

	protected static AudioSource Music () {
		return Camera.main.GetComponent<AudioSource> ();
	}

	/// <summary>Takes the pieces on these squares off the board as a capture does, to set up a position.</summary>
	protected static void Take (params int[] squares) {
		ScoreKeeperAI score = GameObject.Find ("ScoreKeeperAI").GetComponent<ScoreKeeperAI> ();
		foreach (int square in squares) {
			CheckerScript1 checker = score.playerOneCheckers.Select (c => c.GetComponent<CheckerScript1> ()).Single (c => c.checkerPos == square);
			score.checkersBoxs [square].GetComponent<CheckerBox> ().isEmpty = false;
			checker.checkerPos = -1;
			checker.gameObject.SetActive (false);
		}
	}
}
