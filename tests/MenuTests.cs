/*
 * Checks the menu scene's views, buttons, name fields and result view through console commands. It
 * reads the shared state in ApplicationLevelHandler, PlayerPrefs and Engine, and checks the
 * printed output for ad requests and opened links.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Scenes {

	[Fact]
	public void TapHereToPlayOpensTheModeView () {
		Assert.True (Shown ("View1"));
		Run ("tap TapHereToPlay");
		Assert.True (Shown ("View2"));
		Assert.False (Shown ("View1"));
	}

	[Fact]
	public void ModeButtonsOpenTheNameViewAndEveryFourthPressAsksForAnAd () {
		// The mode presses go SinglePlayer, TwoPlayer, SinglePlayer, TwoPlayer, and only the
		// fourth press asks for an ad; escape returns from the name view to the mode view between
		// presses.
		Run ("tap TapHereToPlay", "tap SinglePlayer");
		Assert.True (Shown ("Player1Name"));
		Assert.False (Shown ("Player2Name"));
		Assert.Equal (1, ApplicationLevelHandler.players);
		Run ("escape", "tap TwoPlayer");
		Assert.True (Shown ("Player2Name"));
		Assert.Equal (2, ApplicationLevelHandler.players);
		Run ("escape", "tap SinglePlayer", "escape");
		Assert.DoesNotContain ("interstitial ad", output.ToString ());
		Run ("tap TwoPlayer");
		Assert.Single (Regex.Matches (output.ToString (), "interstitial ad"));
	}

	[Fact]
	public void NextSavesTheNamesAndLoadsTheGame () {
		Run ("tap TapHereToPlay", "tap TwoPlayer", "type Player1Name Ann Lee", "tap Next");
		Assert.Equal ("Ann Lee", PlayerPrefs.GetString ("player1"));
		// The second field was left untyped, and the test expects "Player 2" to be saved in its
		// place.
		Assert.Equal ("Player 2", PlayerPrefs.GetString ("player2"));
		Assert.True (Shown ("ScoreKeeperAI"));
		// Only the game scene's objects are left after the load, and GameManager was not kept.
		Assert.False (Shown ("GameManager"));
	}

	[Fact]
	public void BackOpensTheStartView () {
		Run ("tap TapHereToPlay", "tap Back");
		Assert.True (Shown ("View1"));
		Assert.False (Shown ("View2"));
	}

	[Fact]
	public void EscapeGoesOneViewBackAndAsksBeforeQuitting () {
		Run ("tap TapHereToPlay", "tap TwoPlayer", "type Player1Name Ann", "type Player2Name Bo", "escape");
		Assert.True (Shown ("View2"));
		GameManager manager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
		// Going back from the name view empties both fields.
		Assert.Equal ("", manager.player1NameField.GetComponent<tk2dUITextInput> ().inputLabel.text);
		Assert.Equal ("", manager.player2NameField.GetComponent<tk2dUITextInput> ().inputLabel.text);
		Run ("escape");
		Assert.True (Shown ("View1"));
		Run ("escape");
		Assert.True (Shown ("Confirm"));
		Run ("tap Cancel");
		Assert.False (Shown ("Confirm"));
		Assert.False (Engine.quit);
		Run ("escape", "tap OK");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MoreGamesPrintsTheStoreAddress () {
		Run ("tap MoreGames");
		Assert.Contains ("Open in a browser: https://play.google.com/store/apps/developer?id=SampleGameStudio", output.ToString ());
	}

	[Fact]
	public void ResultViewShowsTheOutcomeAndNewGameLoadsTheGame () {
		// Setting levelLoad to 3 and gameWon to 2 before Boot opens the menu on the result view.
		// In a two-player game 2 is a win for Pink, the second player, so the saved player2 name
		// is shown.
		PlayerPrefs.SetString ("player2", "Bo");
		ApplicationLevelHandler.levelLoad = 3;
		ApplicationLevelHandler.gameWon = 2;
		Program.Boot ();
		Assert.True (Shown ("View4"));
		Assert.Equal ("Game Won", GameObject.Find ("GameWonLost").GetComponent<tk2dSprite> ().spriteName);
		Assert.Equal ("Bo", Text ("WonPlayerName"));
		Assert.DoesNotContain ("interstitial ad", output.ToString ());
		Run ("tap NewGame");
		Assert.True (Shown ("ScoreKeeperAI"));
		ApplicationLevelHandler.levelLoad = 3;
		Engine.Load ("MainMenu");
		// The first result view asks for no ad, but opening it again after a game does; the ad
		// counter lives on the kept LiveObject.
		Assert.Contains ("interstitial ad", output.ToString ());
	}
}
