/*
 * Drives the menu scene's four views (title, mode choice, name entry and result), showing one by
 * activating it and hiding the rest. Start picks the opening view from
 * ApplicationLevelHandler.levelLoad and then resets that value to 1. The mode buttons record the
 * player count and advance an interstitial-ad counter on the LiveObject. Next saves the names and
 * loads the game scene, and Escape steps back through the views.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject view1;
	public GameObject view2;
	public GameObject view3;
	public GameObject view4;	
	public GameObject confirm;
	public GameObject player1NameField;
	public GameObject player2NameField;
	/// <summary>
	/// Second name field's container, hidden in one-player mode.
	/// </summary>
	public GameObject Player2;
	public GameObject gameWonLost;
	public GameObject WonPlayerName;
	public GameObject transitionEffectPrefeb;
	public static GameManager instance;
	GameObject liveobject;
	public string BundleId;

	internal bool isSoundOn;
	// Use this for initialization
	void Start () {
		liveobject = GameObject.Find ("LiveObject");

		// An absent Sound key counts as on.
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			isSoundOn = true;
		} else {
			isSoundOn = false;
		}

		// levelLoad 3 opens the result view, which plays its own win or loss music instead.
		if (isSoundOn && (ApplicationLevelHandler.levelLoad!=3)) {
			Camera.main.SendMessage("PlayMenuBackgroundMusic");
		}

		// Values 2 and 3 are reset to 1 after use, so the next load of this scene opens at the
		// title view; any other value leaves the views as the scene has them.
		if (ApplicationLevelHandler.levelLoad == 1) {
			ActiveView1 ();
		} else if(ApplicationLevelHandler.levelLoad == 2)  {
			ActiveView2 ();
			ApplicationLevelHandler.levelLoad = 1;
		} else if(ApplicationLevelHandler.levelLoad == 3)  {
			ActiveView4 ();
			ApplicationLevelHandler.levelLoad = 1;
		}
		Instantiate (transitionEffectPrefeb);
	}

	
	// Update is called once per frame
	void Update () {
		ButtonPressEvent ();
	}

	void ButtonPressEvent() {
		// Escape on the title asks to quit, on later views it steps back one, and it does nothing
		// while the result view shows.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if(view1.activeSelf) {
				confirmActive();
			} else if(view2.activeSelf) {
				ActiveView1();
			} else if(view3.activeSelf){
				// Leaving name entry wipes both typed names, so a later Next saves the defaults
				// unless new names are typed.
				player2NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text = string.Empty;
				player1NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text = string.Empty;		
				ActiveView2();
			}
		}
	}

	void confirmActive() {
		confirm.SetActive (true);
	}

	public void OnOk() {
		Application.Quit ();
	}

	public void OnCancel() {
		confirm.SetActive (false);
	}

	public void TapHereToPlay() {
		ActiveView2 ();
	}

	public void SinglePlayer() {
		// The ad shows once the shared count passes 3: from 3, this press makes it 4, shows the ad
		// and resets it to 0.
		liveobject.GetComponent<LiveObject> ().tickForAd++;
		if (liveobject.GetComponent<LiveObject> ().tickForAd > 3) {
			liveobject.GetComponent<LiveObject> ().tickForAd = 0;
			liveobject.GetComponent<LiveObject>().ShowInterstitialAd ();
		}
		// Read in the game scene, where 1 lets the computer take its turns.
		ApplicationLevelHandler.players = 1;
		ActiveView3OnePlayer();
	}

	public void TwoPlayer() {
		liveobject.GetComponent<LiveObject> ().tickForAd++;
		if (liveobject.GetComponent<LiveObject> ().tickForAd > 3) {
			liveobject.GetComponent<LiveObject> ().tickForAd = 0;
			liveobject.GetComponent<LiveObject>().ShowInterstitialAd ();
		}
		ApplicationLevelHandler.players = 2;
		ActiveView3TwoPlayer ();
	}

	/// <summary>
	/// Blank names fall back to defaults before being saved under player1 and player2, which the
	/// result view reads back.
	/// </summary>
	public void Next() {

		string tempPlayerName1 = player1NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text;
		string tempPlayerName2 = player2NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text;
		tempPlayerName1 =  (tempPlayerName1.Length > 0) ? tempPlayerName1 : "Player 1";
		tempPlayerName2 =  (tempPlayerName2.Length > 0) ? tempPlayerName2 : "Player 2";
		Debug.Log (tempPlayerName2);
		PlayerPrefs.SetString ("player1", tempPlayerName1);
		PlayerPrefs.SetString ("player2",tempPlayerName2);
		PlayerPrefs.Save ();

		Application.LoadLevel ("GameSceneWithAI");
	}

	public void Back() {
		ActiveView1 ();
	}

	public void NewGame() {
		Application.LoadLevel ("GameSceneWithAI");
	}


	void ActiveView2() {
		Instantiate (transitionEffectPrefeb);
		view2.SetActive (true);
		view1.SetActive (false);
		view3.SetActive (false);
		view4.SetActive (false);
	}

	void ActiveView3TwoPlayer() {
		Instantiate (transitionEffectPrefeb);
		view3.SetActive (true);
		Player2.SetActive (true);
		view2.SetActive (false);
		view1.SetActive (false);
		view4.SetActive (false);
		player1NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.gameObject.SetActive(true);
		player2NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.gameObject.SetActive(true);
		// Shows the previously typed name in the placeholder label, or clears it.
		if( player1NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text.Length > 0) {
			player1NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.GetComponent<tk2dTextMesh>().text = player1NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text;		
		} else {
			player1NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.GetComponent<tk2dTextMesh>().text = string.Empty;
		}

		if( player2NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text.Length > 0) {
			player2NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.GetComponent<tk2dTextMesh>().text = player2NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text;		
		} else {
			player2NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.GetComponent<tk2dTextMesh>().text = string.Empty;
		}
	}

	void ActiveView3OnePlayer() {
		Instantiate (transitionEffectPrefeb);
		view3.SetActive (true);
		// The second field is hidden, but Next still saves whatever text it holds.
		Player2.SetActive (false);
		view2.SetActive (false);
		view1.SetActive (false);
		view4.SetActive (false);
		
		player1NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.gameObject.SetActive(true);

		if( player1NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text.Length > 0) {
			player1NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.GetComponent<tk2dTextMesh>().text = player1NameField.GetComponent<tk2dUITextInput>().inputLabel.GetComponent<tk2dTextMesh>().text;		
		} else {
			player1NameField.GetComponent<tk2dUITextInput>().emptyDisplayLabel.GetComponent<tk2dTextMesh>().text = string.Empty;
		}

	}

	void ActiveView1() {
		Instantiate (transitionEffectPrefeb);
		view1.SetActive (true);
		view2.SetActive (false);
		view3.SetActive (false);
		view4.SetActive (false);
	}

	/// <summary>
	/// The result view advances the same ad counter on a shorter cycle: an ad shows once it passes
	/// 1.
	/// </summary>
	void ActiveView4() {
		liveobject.GetComponent<LiveObject> ().tickForAd++;
		if (liveobject.GetComponent<LiveObject> ().tickForAd > 1) {
			liveobject.GetComponent<LiveObject> ().tickForAd = 0;
			liveobject.GetComponent<LiveObject>().ShowInterstitialAd ();
		}
		Instantiate (transitionEffectPrefeb);
		view4.SetActive (true);
		view1.SetActive (false);
		view2.SetActive (false);
		view3.SetActive (false);

		if (this.isSoundOn) {
			// Every code but 4 plays the winner music.
			if(ApplicationLevelHandler.gameWon != 4) {
				Camera.main.SendMessage("PlayWinnerMusic");
			} else {
				Camera.main.SendMessage("PlayLossMusic");			
			}
		}
		Debug.Log (ApplicationLevelHandler.gameWon);
		// Codes 1 and 2 show a win with player one's or two's saved name, 3 a win with player
		// one's name and 4 a loss with player two's name; 3 and 4 fall back to "YouWins" when no
		// name was saved.
		if (ApplicationLevelHandler.gameWon == 1) {
			gameWonLost.GetComponent<tk2dSprite>().SetSprite("Game Won");
			WonPlayerName.GetComponent<TextMesh>().text = PlayerPrefs.GetString("player1","Player 1");
		} else if(ApplicationLevelHandler.gameWon == 2) {
			gameWonLost.GetComponent<tk2dSprite>().SetSprite("Game Won");
			WonPlayerName.GetComponent<TextMesh>().text = PlayerPrefs.GetString("player2","Player 2");
		}  else if(ApplicationLevelHandler.gameWon == 3) {
			gameWonLost.GetComponent<tk2dSprite>().SetSprite("Game Won");
			WonPlayerName.GetComponent<TextMesh>().text = PlayerPrefs.GetString("player1","YouWins");
		}
		else if(ApplicationLevelHandler.gameWon == 4) {
			gameWonLost.GetComponent<tk2dSprite>().SetSprite("Game Lost");
			WonPlayerName.GetComponent<TextMesh>().text = PlayerPrefs.GetString("player2","YouWins");
		}
	}

	public void OnMoreGames() {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=SampleGameStudio");
	}
}
