using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the board, the scores, the moves and the turn of the game scene. Blue is player 1 and moves
/// first; Pink is player 2, or the computer in a one-player game.
/// </summary>
public class ScoreKeeperAI : MonoBehaviour {

	public GameObject[] checkersBoxs;
	/// <summary>
	/// The move highlights, one on each box by index.
	/// </summary>
	public GameObject[] selectionBoxs;
	/// <summary>
	/// Every checker of both colours, since a jumped piece of either colour is looked up here.
	/// </summary>
	public List<GameObject> playerOneCheckers = new List<GameObject> ();
	public GameObject pinkChip;
	public GameObject player1ScoreText;
	public GameObject player2ScoreText;
	public GameObject player1MovesText;
	public GameObject player2MovesText;
	public int player1Score;
	public int player2Score;
	public int player1Moves;
	public int player2Moves;
	public bool isComputerTurn;
	public bool isSecondHitPossible;
	public bool isGameOver;
	public GameObject selectedChecker;

	// Read from the saved setting each time, so the sound button takes effect during a game.
	public bool isSoundOn {
		get { return PlayerPrefs.GetInt ("Sound", 1) == 1; }
	}

	// Use this for initialization
	void Start () {
		foreach (GameObject checker in playerOneCheckers) {
			checkersBoxs [checker.GetComponent<CheckerScript1> ().checkerPos].GetComponent<CheckerBox> ().isEmpty = true;
			checkersBoxs [checker.GetComponent<CheckerScript1> ().checkerPos].GetComponent<CheckerBox> ().currentChecker = checker;
		}
		changeScoreNMoves ();
		changeTurnSprite ();
		if (isSoundOn) {
			Camera.main.SendMessage ("PlayBackgroundMusic");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ApplicationLevelHandler.levelLoad = 2;
			Application.LoadLevel ("MainMenu");
		}
	}

	/// <summary>
	/// Null clears the selection. Otherwise only a checker of the side to move is picked and marked
	/// selected, never the computer's, and none while the checker that jumped has a further jump.
	/// </summary>
	public void setSelectedChecker(GameObject checker) {
		if (checker == null) {
			selectedChecker = null;
			return;
		}
		if (isSecondHitPossible || (isComputerTurn && ApplicationLevelHandler.players == 1) || !checker.CompareTag (isComputerTurn ? "Pink" : "Blue")) {
			return;
		}
		clearPossibleMoves ();
		if (selectedChecker != null) {
			selectedChecker.GetComponent<CheckerScript1> ().setSelected (false);
		}
		selectedChecker = checker;
		checker.GetComponent<CheckerScript1> ().setSelected (true);
		searchMoves (checker);
		showPossibleMoves ();
	}

	// Blue searches upward and Pink downward, clearing the earlier results.
	bool searchMoves(GameObject checker) {
		if (checker.CompareTag ("Pink")) {
			return checker.GetComponent<CheckerScript1> ().checkPossibleRectOnBoardDownward ("Pink", true);
		}
		return checker.GetComponent<CheckerScript1> ().checkPossibleRectOnBoardUpward ("Blue", true);
	}

	public void showPossibleMoves() {
		foreach (int move in selectedChecker.GetComponent<CheckerScript1> ().getPossibleMoves ()) {
			selectionBoxs [move].SetActive (true);
		}
	}

	public void clearPossibleMoves() {
		foreach (GameObject selection in selectionBoxs) {
			selection.SetActive (false);
		}
	}

	public void changeScoreNMoves() {
		player1ScoreText.GetComponent<TextMesh> ().text = player1Score.ToString ();
		player2ScoreText.GetComponent<TextMesh> ().text = player2Score.ToString ();
		player1MovesText.GetComponent<TextMesh> ().text = player1Moves.ToString ();
		player2MovesText.GetComponent<TextMesh> ().text = player2Moves.ToString ();
	}

	public void changeTurnSprite() {
		pinkChip.SetActive (isComputerTurn);
	}

	/// <summary>
	/// The side to move loses when none of its pieces has a move: 1 or 2 name the winning colour with
	/// two players, 3 (you won) or 4 (the computer won) with one. The menu then shows the result.
	/// </summary>
	public void checkNoMovePossible() {
		foreach (GameObject checker in playerOneCheckers) {
			if (checker.activeSelf && checker.CompareTag (isComputerTurn ? "Pink" : "Blue") && searchMoves (checker)) {
				return;
			}
		}
		isGameOver = true;
		if (ApplicationLevelHandler.players == 2) {
			ApplicationLevelHandler.gameWon = isComputerTurn ? 1 : 2;
		} else {
			ApplicationLevelHandler.gameWon = isComputerTurn ? 3 : 4;
		}
		ApplicationLevelHandler.levelLoad = 3;
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// Moves a Pink checker as a tap would, the first capture found before the first plain step, and
	/// goes on jumping while a further jump is possible.
	/// </summary>
	public void performComputerTurn() {
		GameObject mover = null;
		int target = -1;
		foreach (GameObject checker in playerOneCheckers) {
			if (!checker.activeSelf || !checker.CompareTag ("Pink") || !searchMoves (checker)) {
				continue;
			}
			if (checker.GetComponent<CheckerScript1> ().getHitCheckerList ().Count > 0) {
				mover = checker;
				target = (int)checker.GetComponent<CheckerScript1> ().getHitCheckerList ().GetKey (0);
				break;
			}
			if (mover == null) {
				mover = checker;
				target = checker.GetComponent<CheckerScript1> ().getPossibleMoves () [0];
			}
		}
		selectedChecker = mover;
		mover.GetComponent<CheckerScript1> ().moveSelectedChecker (selectionBoxs [target]);
		while (isSecondHitPossible) {
			mover.GetComponent<CheckerScript1> ().moveSelectedChecker (selectionBoxs [mover.GetComponent<CheckerScript1> ().getPossibleMoves () [0]]);
		}
	}
}
