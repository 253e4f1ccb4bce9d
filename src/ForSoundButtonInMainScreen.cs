using UnityEngine;

public class ForSoundButtonInMainScreen : MonoBehaviour {
	internal bool isSoundOn=true;
	public GameObject soundBtn;
	// Use this for initialization
	void Start () {
		// An absent "Sound" key reads as on, as GameManager reads it; the toggle follows the setting.
		isSoundOn = PlayerPrefs.GetInt ("Sound", 1) == 1;
		if (isSoundOn) {
			GameObject.Find ("SoundBtn").GetComponent<tk2dUIToggleButton> ().IsOn = true;		
		} else {
			GameObject.Find ("SoundBtn").GetComponent<tk2dUIToggleButton> ().IsOn = false;		
		}

	}
	
	// Update is called once per frame
	void Update () {
	

	}

	public void soundChange() {

		if (isSoundOn) {
			PlayerPrefs.SetInt ("Sound", 0);
			isSoundOn = false;
			Camera.main.SendMessage("StopBackgroundMusic");
		

		} else {
			PlayerPrefs.SetInt ("Sound", 1);
			isSoundOn=true;
			// GameObject.Find returns only active objects. Any of these views being found picks
			// menu music instead of game music.
			if(GameObject.Find("View1") || GameObject.Find("View2") || GameObject.Find("View3") || GameObject.Find("View4") ) {
				Camera.main.SendMessage("PlayMenuBackgroundMusic");
			} else {
				Camera.main.SendMessage("PlayBackgroundMusic");
			}
		}

		PlayerPrefs.Save ();
		SoundSpriteChange ();
	}

	void SoundSpriteChange() {
	
		if (isSoundOn) {
			soundBtn.GetComponent<tk2dUIToggleButton> ().IsOn = true;
		} else {
			soundBtn.GetComponent<tk2dUIToggleButton> ().IsOn = false;		
		}
	}
}
