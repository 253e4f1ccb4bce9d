// The console start. It does the engine's part and no more: it builds the two scenes as the Unity
// scenes hold them, loads the menu, then runs one frame for each command it reads and prints what a
// player would see.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program {

	public static void Main () {
		Boot ();
		Console.Write (Screen ());
		string line;
		// The loop ends on quit or at the end of input, when ReadLine gives null; after a quit no
		// further screen is printed.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Command (line);
			if (!Engine.quit) {
				Console.Write (Screen ());
			}
		}
	}

	/// <summary>
	/// Boot can run again within one process, as a test does after a finished game, so it empties
	/// the object list and clears quit before it registers the builders again; the level names must
	/// match the names that Application.LoadLevel is given elsewhere.
	/// </summary>
	public static void Boot () {
		Engine.objects.Clear ();
		Engine.quit = false;
		Engine.levels ["MainMenu"] = BuildMenu;
		Engine.levels ["GameSceneWithAI"] = BuildGame;
		// One ad holder for the whole run, so the ad counter is shared by both scenes' buttons.
		UnityEngine.Object.DontDestroyOnLoad (Make ("LiveObject", null).AddComponent<LiveObject> ().gameObject);
		// Load builds the menu, then runs OnEnable and Start, so the first screen printed already
		// shows the menu's starting state.
		Engine.Load ("MainMenu");
	}

	/// <summary>tap NAME, tap N (board square), type FIELD TEXT, escape or quit; each is one frame.</summary>
	public static void Command (string line) {
		// The split gives at most three parts, so the text typed into a field keeps its spaces:
		// "type Player1Name Ann Lee" gives "Ann Lee".
		string[] words = line.Trim ().Split (' ', 3);
		string name = words.Length > 1 ? words [1] : "";
		// The lookup runs before the command is known, and Find returns only objects that are
		// active in the hierarchy, so a button in a hidden view cannot be tapped.
		GameObject named = GameObject.Find (name);
		int square;
		// Quit returns before Engine.Frame, so no Update runs and no pending load happens.
		if (words [0] == "quit") {
			Engine.quit = true;
			return;
		} else if (words [0] == "escape") {
			// The key stays set only for the frame that this command runs, because Frame clears
			// the keys after Update.
			Engine.keys.Add (KeyCode.Escape);
		} else if (words [0] == "tap" && int.TryParse (name, out square) && Front (square)) {
			Front (square).SendMessage ("OnMouseDown");
		} else if (words [0] == "tap" && named?.GetComponent<tk2dUIButton> ()) {
			named.GetComponent<tk2dUIButton> ().Tap ();
		} else if (words [0] == "type" && named?.GetComponent<tk2dUITextInput> ()) {
			// Typing writes the label directly. A missing text leaves the field empty.
			named.GetComponent<tk2dUITextInput> ().inputLabel.text = words.Length > 2 ? words [2] : "";
		} else {
			// An unknown command runs no frame, so nothing in either scene advances.
			Console.WriteLine ("Nothing to do for: " + line + " (commands: tap NAME, tap N, type FIELD TEXT, escape, quit)");
			return;
		}
		// Each accepted command runs exactly one frame: Start where it has not yet run, then
		// Update, then any scene load that was requested.
		Engine.Frame ();
	}

	/// <summary>The open view and dialog, the buttons, fields and texts shown, and the board in a game.</summary>
	public static string Screen () {
		StringBuilder screen = new StringBuilder ();
		// The board is printed only while the game scene's ScoreKeeperAI exists; in the menu the
		// lookup gives null.
		ScoreKeeperAI score = GameObject.Find ("ScoreKeeperAI")?.GetComponent<ScoreKeeperAI> ();
		if (score) {
			screen.AppendLine ("    0 1 2 3 4 5 6 7");
			for (int i = 0; i < 64; i++) {
				// A row label comes before every eighth square and a line break after the last
				// square of a row. For i = 8 this prints " 8 " followed by " " and the piece
				// character.
				screen.Append (i % 8 == 0 ? i.ToString ().PadLeft (2) + " " : "").Append (' ').Append (Piece (i)).Append (i % 8 == 7 ? "\n" : "");
			}
			// pinkChip is active exactly when it is Pink's or the computer's turn, because
			// changeTurnSprite sets it from isComputerTurn.
			screen.AppendLine ("To move: " + (score.pinkChip.activeSelf ? "Pink" : "Blue"));
		}
		// Objects are listed in the order they were made, and only those active in the hierarchy,
		// so the buttons of a hidden view do not appear.
		foreach (GameObject shown in Engine.objects.Where (o => o.activeInHierarchy)) {
			// The toggle is tested before the plain button because it is a subclass of it; in the
			// other order the sound toggle would print as [SoundBtn].
			if (shown.GetComponent<tk2dUIToggleButton> ()) {
				screen.AppendLine (shown.name + ": " + (shown.GetComponent<tk2dUIToggleButton> ().IsOn ? "on" : "off"));
			} else if (shown.GetComponent<tk2dUIButton> ()) {
				screen.AppendLine ("[" + shown.name + "]");
			} else if (shown.GetComponent<tk2dUITextInput> ()) {
				screen.AppendLine (shown.name + ": " + shown.GetComponent<tk2dUITextInput> ().inputLabel.text);
			} else if (shown.GetComponent<tk2dSprite> ()) {
				screen.AppendLine (shown.name + ": " + shown.GetComponent<tk2dSprite> ().spriteName);
			} else if (shown.GetComponent<TextMesh> ()) {
				screen.AppendLine (shown.name + ": " + shown.GetComponent<TextMesh> ().text);
			} else if (shown.name.StartsWith ("View") || shown.name == "Confirm") {
				screen.AppendLine ("== " + shown.name);
			}
		}
		return screen.ToString ();
	}

	// Kings are capitals, highlighted squares '*'.
	static char Piece (int square) {
		GameObject front = Front (square);
		if (!front) {
			return '.';
		} else if (front.GetComponent<SelectionScript> ()) {
			return '*';
		}
		CheckerScript1 checker = front.GetComponent<CheckerScript1> ();
		// BuildGame puts the king sprite at index 1. The piece character is the first letter of
		// the tag, B or P, lowered for a plain piece.
		return checker.SpriteRender.sprite == checker.Sprites [1] ? front.tag [0] : char.ToLower (front.tag [0]);
	}

	/// <summary>The front-most active checker or highlight on a square, by position: a highlight stands before a checker.</summary>
	static GameObject Front (int square) {
		// This inverts OnSquare: square 42 sits at (2, -5), and round(5) * 8 + round(2) gives 42.
		// Highlights sit at z 3 and checkers at z 4, so the ascending order puts a highlight
		// first. Boxes, at z 5, carry neither component and are never returned.
		return Engine.objects.Where (o => o.activeInHierarchy && (o.GetComponent<SelectionScript> () || o.GetComponent<CheckerScript1> ()))
			.Where (o => Math.Round (-o.transform.position.y) * 8 + Math.Round (o.transform.position.x) == square)
			.OrderBy (o => o.transform.position.z).FirstOrDefault ();
	}

	static Vector3 OnSquare (int square, float z) {
		// The column is square % 8 and the row is square / 8, laid down the negative y axis.
		return new Vector3 (square % 8, -(square / 8), z);
	}

	static GameObject Make (string name, GameObject parent, bool active = true) {
		// The parent is set before SetActive. SetActive(true) on a new object fires nothing,
		// because the object is already active; false hides it together with its children.
		GameObject made = new GameObject (name) { parent = parent };
		made.SetActive (active);
		return made;
	}

	static void Button (string name, GameObject parent, GameObject target = null, string message = null) {
		GameObject button = Make (name, parent);
		// A button without a target gets its own ButtonActionScript and sends a message named
		// after itself, so tapping Next sends "Next" to that script. A button with a target sends
		// the given message, such as OnMoreGames to GameManager.
		if (target == null) {
			button.AddComponent<ButtonActionScript> ();
		}
		tk2dUIButton tap = button.AddComponent<tk2dUIButton> ();
		tap.target = target ?? button;
		tap.message = message ?? name;
	}

	static GameObject NameField (string name, GameObject parent) {
		GameObject field = Make (name, parent);
		tk2dUITextInput input = field.AddComponent<tk2dUITextInput> ();
		// Both labels are children of the field, so they are hidden along with it.
		input.inputLabel = Make (name + "Text", field).AddComponent<tk2dTextMesh> ();
		input.emptyDisplayLabel = Make (name + "Hint", field).AddComponent<tk2dTextMesh> ();
		return field;
	}

	// Both scenes have the main camera with the sound class and the sound toggle. Clips are blank
	// placeholders named after their use.
	static void CameraAndSoundButton () {
		GameObject camera = Make ("Main Camera", null);
		// The tag lets Camera.main find this camera; ScoreKeeperAI sends PlayBackgroundMusic
		// through it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		SoundScript sound = camera.AddComponent<SoundScript> ();
		sound.menuMusic = new AudioClip { name = "MenuMusic" };
		sound.gameMusic = new AudioClip { name = "GameMusic" };
		sound.winnerMusic = new AudioClip { name = "WinnerMusic" };
		sound.lossMusic = new AudioClip { name = "LossMusic" };
		sound.moveSound = new AudioClip { name = "MoveSound" };
		sound.hitSound = new AudioClip { name = "HitSound" };
		GameObject soundBtn = Make ("SoundBtn", null);
		tk2dUIToggleButton toggle = soundBtn.AddComponent<tk2dUIToggleButton> ();
		toggle.target = soundBtn;
		toggle.message = "soundChange";
		// The toggle's soundChange message goes to its own object. The stub's SendMessage throws
		// unless a component there has that method, so this component must stay on SoundBtn.
		soundBtn.AddComponent<ForSoundButtonInMainScreen> ().soundBtn = soundBtn;
	}

	static GameObject Text (string name, GameObject parent) {
		GameObject text = Make (name, parent);
		text.AddComponent<TextMesh> ();
		return text;
	}

	static void BuildMenu () {
		CameraAndSoundButton ();
		GameManager manager = Make ("GameManager", null).AddComponent<GameManager> ();
		// Only View1 starts active, so the menu opens there; the other views and Confirm stay
		// hidden until something activates them.
		manager.view1 = Make ("View1", null);
		manager.view2 = Make ("View2", null, false);
		manager.view3 = Make ("View3", null, false);
		manager.view4 = Make ("View4", null, false);
		manager.confirm = Make ("Confirm", null, false);
		manager.transitionEffectPrefeb = Make ("TransitionEffect", null, false);
		Button ("TapHereToPlay", manager.view1);
		Button ("MoreGames", manager.view1, manager.gameObject, "OnMoreGames");
		Button ("OK", manager.confirm, manager.gameObject, "OnOk");
		Button ("Cancel", manager.confirm, manager.gameObject, "OnCancel");
		Button ("SinglePlayer", manager.view2);
		Button ("TwoPlayer", manager.view2);
		Button ("Back", manager.view2);
		manager.player1NameField = NameField ("Player1Name", manager.view3);
		// The Player2 row wraps the second name field, so hiding the row hides the field as well,
		// as a one-player game needs.
		manager.Player2 = Make ("Player2", manager.view3);
		manager.player2NameField = NameField ("Player2Name", manager.Player2);
		Button ("Next", manager.view3);
		manager.gameWonLost = Make ("GameWonLost", manager.view4);
		// The result view names its outcome through this sprite's spriteName, which the tests read
		// as "Game Won" or "Game Lost".
		manager.gameWonLost.AddComponent<tk2dSprite> ();
		manager.WonPlayerName = Text ("WonPlayerName", manager.view4);
		Button ("NewGame", manager.view4);
	}

	// Squares are numbered row by row; Pink starts on the dark squares of rows 0-2, Blue on rows 5-7.
	static void BuildGame () {
		CameraAndSoundButton ();
		ScoreKeeperAI score = Make ("ScoreKeeperAI", null).AddComponent<ScoreKeeperAI> ();
		// Boxes and highlights are indexed by square, matching ScoreKeeperAI, which indexes
		// selectionBoxs by move number.
		score.checkersBoxs = new GameObject [64];
		score.selectionBoxs = new GameObject [64];
		for (int i = 0; i < 64; i++) {
			score.checkersBoxs [i] = Make ("Box" + i, null);
			score.checkersBoxs [i].AddComponent<CheckerBox> ().boxId = i;
			score.checkersBoxs [i].transform.position = OnSquare (i, 5);
			score.selectionBoxs [i] = Make ("Selection" + i, null, false);
			score.selectionBoxs [i].transform.position = OnSquare (i, 3);
			SelectionScript selection = score.selectionBoxs [i].AddComponent<SelectionScript> ();
			selection.selectedBox = score.checkersBoxs [i];
			selection.scoreKeeper = score.gameObject;
			// Dark squares are those where row plus column is odd. Square 1 gives 0 + 1, a Pink
			// square; square 40 gives 5 + 0, a Blue square. That places 12 pieces per side.
			if ((i / 8 + i % 8) % 2 == 1 && (i < 24 || i >= 40)) {
				string side = i < 24 ? "Pink" : "Blue";
				// The name carries the starting square, such as Blue42, and keeps it after the
				// piece moves; the tests find pieces by these names.
				GameObject checker = Make (side + i, null);
				checker.tag = side;
				checker.transform.position = OnSquare (i, 4);
				CheckerScript1 script = checker.AddComponent<CheckerScript1> ();
				script.checkerPos = i;
				script.scroeKeeper = score.gameObject;
				script.Sprites = new Sprite[] { new Sprite { name = side + "Checker" }, new Sprite { name = side + "King" } };
				script.SpriteRender = checker.AddComponent<SpriteRenderer> ();
				score.playerOneCheckers.Add (checker);
			}
		}
		score.player1ScoreText = Text ("Player1Score", null);
		score.player1MovesText = Text ("Player1Moves", null);
		score.player2ScoreText = Text ("Player2Score", null);
		score.player2MovesText = Text ("Player2Moves", null);
		// PinkChip starts active. ScoreKeeperAI.Start then sets it from isComputerTurn.
		score.pinkChip = Make ("PinkChip", null);
	}
}
