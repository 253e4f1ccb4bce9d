/*
 * Drives games through the same commands the console reads and then checks piece positions,
 * highlights, scores, the turn marker and the result. Squares are numbered 0 to 63 row by row,
 * with Pink starting at the top, so a forward Blue step subtracts 7 or 9 and a Pink step adds
 * them. Most tests reach the board through StartGame, which taps through the mode and name views,
 * and the two jump tests build on the shared DoubleJump opening.
 */
using UnityEngine;
using Xunit;

public class GameTests : Scenes {

	// Pink clears square 1, then Blue jumps 26 and 10 in one turn and lands on row 0.
	static readonly string[] DoubleJump = { "tap 46", "tap 37", "tap 17", "tap 24", "tap 55", "tap 46", "tap 8", "tap 17",
		"tap 44", "tap 35", "tap 1", "tap 8", "tap 42", "tap 33", "tap 19", "tap 26" };

	static ScoreKeeperAI Score () {
		return GameObject.Find ("ScoreKeeperAI").GetComponent<ScoreKeeperAI> ();
	}

	static void StartGame (string mode) {
		Run ("tap TapHereToPlay", "tap " + mode, "tap Next");
	}

	[Fact]
	public void TappingACheckerOfTheSideToMoveHighlightsItsMoves () {
		StartGame ("SinglePlayer");
		// Blue moves first, so tapping Pink 19 highlights nothing. Blue 42 then offers 42 - 9 = 33
		// and 42 - 7 = 35.
		Run ("tap 19");
		Assert.Empty (Highlights ());
		Run ("tap 42");
		Assert.Equal (new[] { 33, 35 }, Highlights ());
	}

	[Fact]
	public void TappingAHighlightMovesTheCheckerAndPassesTheTurn () {
		StartGame ("TwoPlayer");
		Run ("tap 42", "tap 33");
		Assert.Equal (33, GameObject.Find ("Blue42").GetComponent<CheckerScript1> ().checkerPos);
		Assert.False (GameObject.Find ("Blue42").GetComponent<CheckerScript1> ().isSelected ());
		Assert.Equal ("1", Text ("Player1Moves"));
		Assert.True (Shown ("PinkChip"));
		Assert.Empty (Highlights ());
		Run ("tap 19");
		Assert.Equal (new[] { 26, 28 }, Highlights ());
	}

	[Fact]
	public void AJumpRemovesThePieceAndAFurtherJumpKeepsTheTurn () {
		StartGame ("TwoPlayer");
		Run (DoubleJump);
		// Blue 33 jumps the piece named Pink19, which moved to 26, and lands on 19. From there it
		// can jump 10 and land on 1.
		Run ("tap 33", "tap 19");
		Assert.False (Shown ("Pink19"));
		Assert.Equal ("1", Text ("Player1Score"));
		Assert.False (Shown ("PinkChip"));
		Assert.Equal (new[] { 1 }, Highlights ());
		// While a further jump is pending, tapping another Blue piece does not change the
		// selection.
		Run ("tap 40");
		Assert.Equal (new[] { 1 }, Highlights ());
		Run ("tap 1");
		Assert.False (Shown ("Pink10"));
		Assert.Equal ("2", Text ("Player1Score"));
		// The opening made four Blue moves, and the two-jump turn counts as one more, giving 5.
		Assert.Equal ("5", Text ("Player1Moves"));
		Assert.True (Shown ("PinkChip"));
	}

	[Fact]
	public void APieceOnTheFarRowIsCrownedAndMovesBothWays () {
		StartGame ("TwoPlayer");
		Run (DoubleJump);
		Run ("tap 33", "tap 19", "tap 1", "tap 24", "tap 33");
		CheckerScript1 king = GameObject.Find ("Blue42").GetComponent<CheckerScript1> ();
		Assert.Equal ("BlueKing", king.SpriteRender.sprite.name);
		Run ("tap 1");
		// A king on 1 can move backward to 10; 8 is held by Pink.
		Assert.Equal (new[] { 10 }, Highlights ());
	}

	[Fact]
	public void TheComputerRepliesAtOnceAndCapturesWhenItCan () {
		StartGame ("SinglePlayer");
		// The computer replies in the same frame as Blue's move, so its move count is already 1
		// and the turn has returned to Blue.
		Run ("tap 42", "tap 33");
		Assert.Equal ("1", Text ("Player2Moves"));
		Assert.False (Shown ("PinkChip"));
		Run ("tap 44", "tap 35");
		Assert.False (Shown ("Blue44"));
		Assert.Equal ("1", Text ("Player2Score"));
		// Pink17 jumps Blue's piece on 35 along the +9 diagonal, from 26 to 44.
		Assert.Equal (44, GameObject.Find ("Pink17").GetComponent<CheckerScript1> ().checkerPos);
	}

	[Fact]
	public void TheSideToMoveWithNoMoveLoses () {
		StartGame ("TwoPlayer");
		// This removes every Pink piece but the one on 19. Blue then captures it, Pink, to move,
		// has no pieces left, and code 1 names Blue the winner.
		Take (1, 3, 5, 7, 8, 10, 12, 14, 17, 21, 23);
		Run ("tap 42", "tap 33", "tap 19", "tap 26", "tap 33", "tap 19");
		Assert.Equal (1, ApplicationLevelHandler.gameWon);
		Assert.True (Shown ("View4"));
		Assert.Equal ("WinnerMusic", Music ().clip.name);

		Program.Boot ();
		StartGame ("SinglePlayer");
		// This leaves Blue only the piece on 40. Code 4 means that Blue, the human side, had no
		// move left and the computer won.
		Take (42, 44, 46, 49, 51, 53, 55, 56, 58, 60, 62);
		Run ("tap 40", "tap 33", "tap 33", "tap 24");
		Assert.Equal (4, ApplicationLevelHandler.gameWon);
		Assert.Equal ("Game Lost", GameObject.Find ("GameWonLost").GetComponent<tk2dSprite> ().spriteName);
		Assert.Equal ("LossMusic", Music ().clip.name);
	}

	[Fact]
	public void EscapeInTheGameOpensTheModeView () {
		StartGame ("TwoPlayer");
		Run ("escape");
		Assert.True (Shown ("View2"));
	}

	[Fact]
	public void NoStepOrJumpWrapsAcrossTheEdge () {
		StartGame ("TwoPlayer");
		Run ("tap 40");
		// 40 is in column 0, so 40 - 9 = 31 would wrap to the far edge and is not offered.
		// Likewise 23 offers only 30, and 33 offers only 26, because a jump over 24 would wrap.
		Assert.Equal (new[] { 33 }, Highlights ());
		Run ("tap 42", "tap 33", "tap 23");
		Assert.Equal (new[] { 30 }, Highlights ());
		Run ("tap 17", "tap 24", "tap 33");
		Assert.Equal (new[] { 26 }, Highlights ());
	}

	[Fact]
	public void APieceOfTheSameColourBlocksAJump () {
		StartGame ("TwoPlayer");
		// Both of 51's steps, to 42 and 44, are held by Blue pieces, and a piece of the same
		// colour cannot be jumped.
		Run ("tap 51");
		Assert.Empty (Highlights ());
	}

	[Fact]
	public void HashTableAlterClassFindsABoxedIntKeyByValue () {
		HashTableAlterClass table = new HashTableAlterClass ();
		// The key 19 is boxed when added, so Contains and Get must match a separately boxed 19 by
		// value; 20 was never added and gives null.
		table.Add (19, "jumped");
		Assert.True (table.Contains (19));
		Assert.Equal ("jumped", table.Get (19));
		Assert.Null (table.Get (20));
	}
}
