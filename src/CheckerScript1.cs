/*
 * Keeps one checker's square on a 64-square board, finds its steps and jumps, and carries out a
 * chosen move against the board state held by the ScoreKeeperAI object. A check call fills
 * possibleMoves with destination squares and hitCheckerList with landing square → jumped checker.
 * moveSelectedChecker reads that map to tell whether the move captured anything. After a capture
 * the checker is scanned again: if more jumps exist the same side keeps the turn, otherwise
 * changeTheTurn updates counters, clears selection state and passes play, starting the computer's
 * move in one-player mode.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class CheckerScript1 : MonoBehaviour  {

	private string checkerId;
	/// <summary>
	/// Board width; a square index divided by it gives the row, e.g. 19 / 8 = row 2.
	/// </summary>
	private int column = 8;
	/// <summary>
	/// Square index 0–63, row by row; set to -1 once this checker is captured.
	/// </summary>
	public int checkerPos;
	public bool isKing;
	private bool selected;
	private List<int> possibleMoves;
	/// <summary>
	/// Maps a jump's landing square (boxed int) to the GameObject jumped over; null until Start
	/// runs, like possibleMoves.
	/// </summary>
	private HashTableAlterClass hitCheckerList;
	private bool hit;
	public GameObject scroeKeeper;
	public Sprite[] Sprites;
	public SpriteRenderer SpriteRender;

	// Use this for initialization
	void Start () {
			hitCheckerList = new HashTableAlterClass ();
			possibleMoves = new List<int> ();
			checkerId = gameObject.tag;
			SpriteRender.sprite = Sprites [0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// A tap on the checker hands it to the score keeper, which picks it if its side is to move.
	void OnMouseDown () {
		scroeKeeper.GetComponent<ScoreKeeperAI> ().setSelectedChecker (gameObject);
	}

	/// <summary>
	/// Returns whether any move exists. With clearPossibleMoves false, new results are appended to
	/// what an earlier call left in both lists.
	/// </summary>
	public bool checkPossibleRectOnBoardUpward(string checkerId,bool clearPossibleMoves) {

		if (clearPossibleMoves) {
			hitCheckerList.Clear ();
			possibleMoves.Clear();
		}

		checkUpwardPos (checkerId);

		if (isKing) {
			checkDownwardPos (checkerId);
		}
		
		if (possibleMoves.Count == 0) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// Scans the two diagonals toward row 0 (offsets -9 and -7). A box whose isEmpty is false is
	/// treated as open and one whose isEmpty is true as holding currentChecker. An open neighbour
	/// is a plain step; a neighbour whose tag differs from checkerId is a jump if the square beyond
	/// it is open.
	/// </summary>
	public void checkUpwardPos(string checkerId) {

		int row = checkerPos / column;

		int pos = checkerPos-9;
		int pos2 = checkerPos-7;

		int newRow = pos/column;
		int newRow1 = pos2/column;

		// The row test stops wrapping across the board edge: from 16 (row 2, column 0) the -9
		// neighbour is 7, in row 0 rather than row 1, so it is rejected.
		if (pos >=0 && pos <= 63 && newRow == row-1 && newRow >= 0) {

			if (!scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [pos].GetComponent<CheckerBox>().isEmpty) {
				possibleMoves.Add (pos);			
			} else {						
				GameObject checker =  scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [pos].GetComponent<CheckerBox>().currentChecker;
				if (!checker.CompareTag (checkerId)) {

					int pos1 = pos-9;
					int newNewRow = pos1/column;

					if ((newNewRow == newRow-1) && (newNewRow >= 0) && pos1 >= 0 && pos1  <= 63 && !(scroeKeeper.GetComponent<ScoreKeeperAI> ().checkersBoxs [pos1].GetComponent<CheckerBox> ().isEmpty)){
						// The jumped checker is found by position in playerOneCheckers only and
						// stored under the landing square.
						for (int i = 0; i < scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers.Count; i++) {
							if(scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers [i].GetComponent<CheckerScript1> ().checkerPos == pos) {							
									hitCheckerList.Add(pos1, scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers[i]);
							}
						}
						possibleMoves.Add(pos1);
					}
				}
			}
		}

		// From 23 (row 2, last column) the -7 neighbour is 16, still in row 2, so this diagonal is
		// skipped.
		if (pos2 >=0 && pos2 <= 63 &&  newRow1 == row-1) {
			
			if (!scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [pos2].GetComponent<CheckerBox>().isEmpty) {
				possibleMoves.Add (pos2);						
			} else {				
				GameObject checker =  scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [pos2].GetComponent<CheckerBox>().currentChecker;
				if (!checker.CompareTag (checkerId)) {
					
					int pos3 = pos2-7;
					int newNewRow = pos3/column;

					// The landing square must be one row further again: from 22 the path 15 then 8
					// fails, since 8 is in row 1 like 15.
					if ((newNewRow == newRow1-1) && (newNewRow >= 0) && pos3 >= 0 && pos3  <= 63 &&!(scroeKeeper.GetComponent<ScoreKeeperAI> ().checkersBoxs [pos3].GetComponent<CheckerBox> ().isEmpty)) {
						possibleMoves.Add (pos3);
						for (int i = 0; i < scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers.Count; i++) {
							if(scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers [i].GetComponent<CheckerScript1> ().checkerPos == pos2) {
								hitCheckerList.Add(pos3, scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers[i]);
							}
						}
					}
				}
			}
		}
	}

	public bool checkPossibleRectOnBoardDownward(string checkerId,bool clearPossibleMoves) {

		if (clearPossibleMoves) {
			hitCheckerList.Clear ();
			possibleMoves.Clear();
		}

		checkDownwardPos (checkerId);

		if (isKing) {
			checkUpwardPos (checkerId);
		}

		if (possibleMoves.Count == 0) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Mirror of checkUpwardPos toward row 7 (offsets +9 and +7), with the same open/occupied and
	/// row tests; e.g. from 15 the +9 neighbour 24 is in row 3, not row 2, so it is skipped.
	/// </summary>
	public void checkDownwardPos(string checkerId) {
		
		int row = checkerPos / column;

		int pos = checkerPos+9;
		int pos2 = checkerPos+7;

		int newRow = pos/column;
		int newRow1 = pos2/column;

		if (pos >=0 && pos <= 63 && newRow == row+1 && newRow <= 7) {
		
			if (!scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [pos].GetComponent<CheckerBox>().isEmpty) {
				possibleMoves.Add (pos);						
			} else {					
				GameObject checker =  scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [pos].GetComponent<CheckerBox>().currentChecker;
				if (!checker.CompareTag (checkerId)) {
					
					int pos1 = pos+9;
					int newNewRow = pos1/column;

					if ((newNewRow == newRow+1) && (newNewRow <= 7) && pos1 >= 0 && pos1  <= 63 && !(scroeKeeper.GetComponent<ScoreKeeperAI> ().checkersBoxs [pos1].GetComponent<CheckerBox> ().isEmpty)) {
						for (int i = 0; i < scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers.Count; i++) {
							if(scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers [i].GetComponent<CheckerScript1> ().getCheckerPos () == pos) {
								hitCheckerList.Add(pos1, scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers[i]);
							}
						}
						possibleMoves.Add(pos1);
					}
				}
			}
		}

		if (pos2 >=0 && pos2 <= 63 &&  newRow1 == row+1 && newRow1 <= 7) {
		
			if (!scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [pos2].GetComponent<CheckerBox>().isEmpty) {
				possibleMoves.Add (pos2);					
			} else {
				GameObject checker =  scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [pos2].GetComponent<CheckerBox>().currentChecker;
				if (!checker.CompareTag (checkerId)) {
					
					int pos3 = pos2+7;
					int newNewRow = pos3/column;

					if ((newNewRow == newRow1+1) && (newNewRow <= 7) && pos3 >= 0 && pos3  <= 63 && !(scroeKeeper.GetComponent<ScoreKeeperAI> ().checkersBoxs [pos3].GetComponent<CheckerBox> ().isEmpty)) {
						possibleMoves.Add (pos3);
						for (int i = 0; i < scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers.Count; i++) {
							if(scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers [i].GetComponent<CheckerScript1> ().getCheckerPos () == pos2) {
								hitCheckerList.Add(pos3, scroeKeeper.GetComponent<ScoreKeeperAI> ().playerOneCheckers[i]);
							}
						}
					}
				}
			}
		}
	}

	public int getCheckerPos() {
		return checkerPos;
	}

	public void setCheckerPos(int checkerPos) {
		this.checkerPos = checkerPos;
	}

	public bool isSelected() {
		return selected;
	}

	public void setSelected(bool isSelected) {
		this.selected = isSelected;
	}

	public List<int> getPossibleMoves() {
		return possibleMoves;
	}

	public void setPossibleMoves(List<int> possibleMoves) {
		this.possibleMoves = possibleMoves;
	}

	public HashTableAlterClass getHitCheckerList() {
		return hitCheckerList;
	}

	public void setHitCheckerList(HashTableAlterClass hitCheckerList) {
		this.hitCheckerList = hitCheckerList;
	}

	public bool isHitted() {
		return hit;
	}

	public void setHitted(bool isHitted) {
		this.hit = isHitted;
	}

	/// <summary>
	/// Moves this checker onto SelectionScript.selectedBox of the given object without checking it
	/// against possibleMoves. Box links are updated first, then the sprite moves, then any capture
	/// is applied.
	/// </summary>
	public void moveSelectedChecker(GameObject selectedCheckBox) {

		bool isAnyHitted = false;
		// The old square is freed while checkerPos still names it; checkerPos changes only after
		// the destination is marked occupied.
		scroeKeeper.GetComponent<ScoreKeeperAI> ().checkersBoxs [checkerPos].GetComponent<CheckerBox> ().isEmpty = false;
		scroeKeeper.GetComponent<ScoreKeeperAI> ().checkersBoxs [checkerPos].GetComponent<CheckerBox>().currentChecker = null;
		scroeKeeper.GetComponent<ScoreKeeperAI> ().checkersBoxs [selectedCheckBox.GetComponent<SelectionScript> ().selectedBox.GetComponent<CheckerBox> ().boxId].GetComponent<CheckerBox> ().isEmpty = true;
		checkerPos = selectedCheckBox.GetComponent<SelectionScript> ().selectedBox.GetComponent<CheckerBox> ().boxId;	
		selectedCheckBox.GetComponent<SelectionScript> ().selectedBox.GetComponent<CheckerBox>().currentChecker = gameObject;
		if (scroeKeeper.GetComponent<ScoreKeeperAI> ().isSoundOn) {
			Camera.main.SendMessage ("PlayMoveSound");
		}
		Vector3 pos = selectedCheckBox.transform.position;
		pos.z = 4;
		transform.localPosition = pos;

		// A capture happened only if the landing square is a key recorded by the last check.
		if(hitCheckerList.Contains(selectedCheckBox.GetComponent<SelectionScript>().selectedBox.GetComponent<CheckerBox>().boxId)) {
			isAnyHitted = true;
			GameObject checkerToHit =(GameObject)hitCheckerList.Get (selectedCheckBox.GetComponent<SelectionScript> ().selectedBox.GetComponent<CheckerBox> ().boxId);
			scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [checkerToHit.GetComponent<CheckerScript1>().checkerPos].GetComponent<CheckerBox>().isEmpty = false;
			scroeKeeper.GetComponent<ScoreKeeperAI>().checkersBoxs [checkerToHit.GetComponent<CheckerScript1>().checkerPos].GetComponent<CheckerBox>().currentChecker = null;

			if (scroeKeeper.GetComponent<ScoreKeeperAI> ().isSoundOn) {
				Camera.main.SendMessage ("PlayHitSound");
			}
			// The scoring side is chosen by whether pinkChip is active, not by this checker's tag.
			if (scroeKeeper.GetComponent<ScoreKeeperAI> ().pinkChip.activeSelf) {
				scroeKeeper.GetComponent<ScoreKeeperAI> ().player2Score++;
			} else {
				scroeKeeper.GetComponent<ScoreKeeperAI> ().player1Score++;
			}

			scroeKeeper.GetComponent<ScoreKeeperAI> ().changeScoreNMoves ();
			checkerToHit.GetComponent<CheckerScript1>().setHitted(true);
			// With position -1 the captured checker matches no square in later position searches;
			// it is hidden and moved away rather than destroyed.
			checkerToHit.GetComponent<CheckerScript1>().checkerPos = -1;
			checkerToHit.SetActive(false);
			checkerToHit.transform.localPosition = new Vector3(0,0,30);

		}

		// Crowning runs before the follow-up scan, so a checker that just reached the far row is
		// rescanned in both directions.
		if (!isKing) {
			checkIsKing ();
		}

		if(isAnyHitted) {
			// Pink is rescanned downward and any other tag upward as Blue; both calls clear the
			// lists first.
			if(gameObject.CompareTag("Pink")){
				checkPossibleRectOnBoardDownward("Pink",true);
			} else {
				checkPossibleRectOnBoardUpward("Blue",true);
			}

			// Only jumps may continue the turn: possibleMoves becomes the hit map's landing
			// squares, e.g. keys 20 and 22 give [20, 22].
			if(hitCheckerList.Count >=1) {
				possibleMoves.Clear();
				scroeKeeper.GetComponent<ScoreKeeperAI>().clearPossibleMoves();
				for(int j=0;j<hitCheckerList.Count;j++) {
					possibleMoves.Add((int)hitCheckerList.GetKey(j));
				}
				scroeKeeper.GetComponent<ScoreKeeperAI>().isSecondHitPossible = true;
				scroeKeeper.GetComponent<ScoreKeeperAI>().showPossibleMoves();
			} else {
				possibleMoves.Clear();
				scroeKeeper.GetComponent<ScoreKeeperAI>().clearPossibleMoves();				
				changeSelectionStatus ();				
				changeTheTurn ();				
			}
		} else {
			possibleMoves.Clear();
			scroeKeeper.GetComponent<ScoreKeeperAI>().clearPossibleMoves();	
			changeSelectionStatus ();	
			changeTheTurn ();
		}

		scroeKeeper.GetComponent<ScoreKeeperAI>().changeTurnSprite ();
	
	}

	/// <summary>
	/// Ends the current side's turn. The move counter is chosen by isComputerTurn before it flips,
	/// and hint and selection state is cleared on both this checker and the score keeper.
	/// </summary>
	private void changeTheTurn() {
		if (scroeKeeper.GetComponent<ScoreKeeperAI> ().isComputerTurn) {
			scroeKeeper.GetComponent<ScoreKeeperAI> ().player2Moves++;
		} else {
			scroeKeeper.GetComponent<ScoreKeeperAI> ().player1Moves++;
		}
		scroeKeeper.GetComponent<ScoreKeeperAI> ().changeScoreNMoves ();

		if (!isKing) {
			checkIsKing ();
		}
		scroeKeeper.GetComponent<ScoreKeeperAI>().clearPossibleMoves();
		scroeKeeper.GetComponent<ScoreKeeperAI>().isSecondHitPossible = false;
		possibleMoves.Clear();
		hitCheckerList.Clear ();
		setSelected (false);
		scroeKeeper.GetComponent<ScoreKeeperAI> ().setSelectedChecker (null);		

		// The flip comes before checkNoMovePossible and the computer-turn test, so both see the
		// side now to move.
		scroeKeeper.GetComponent<ScoreKeeperAI> ().isComputerTurn = !scroeKeeper.GetComponent<ScoreKeeperAI> ().isComputerTurn;

		scroeKeeper.GetComponent<ScoreKeeperAI> ().changeTurnSprite ();
		scroeKeeper.GetComponent<ScoreKeeperAI> ().checkNoMovePossible ();

		if(scroeKeeper.GetComponent<ScoreKeeperAI>().isComputerTurn && !scroeKeeper.GetComponent<ScoreKeeperAI>().isGameOver && ApplicationLevelHandler.players == 1) {

			scroeKeeper.GetComponent<ScoreKeeperAI>().performComputerTurn();
		}
	}

	public void changeSelectionStatus() {
		selected = !selected;
	}

	/// <summary>
	/// Blue is crowned on row 0 (squares 0–7) and Pink on row 7 (56–63); nothing here removes
	/// kingship.
	/// </summary>
	public void checkIsKing() {
		
		if (gameObject.CompareTag ("Blue") && checkerPos < 8) {
			
			isKing = true;
			SpriteRender.sprite = Sprites[1];

		} else if(gameObject.CompareTag("Pink") && checkerPos >=56) {
			
			isKing = true;
			SpriteRender.sprite = Sprites[1];
			
		}

	}
}
