/*
 * Forwards UI button presses to the scene object named GameManager by sending it a message with
 * the same method name as the pressed button.
 */
using UnityEngine;

public class ButtonActionScript : MonoBehaviour {
	
	private GameObject gameManager;
	
	void Start(){
	}

	void OnEnable(){
		// The lookup is repeated on every enable, so if no GameManager exists at that moment the
		// field stays null and the next press throws.
		gameManager = GameObject.Find("GameManager");
	}
		
	void Update () {
	}
	
	// NOTE: Must match these functions in the 'GameManagerScript'
	public void TapHereToPlay(){
		gameManager.SendMessage("TapHereToPlay");
	}
	
	public void SinglePlayer(){
		gameManager.SendMessage("SinglePlayer");
	}
	
	public void TwoPlayer(){
		gameManager.SendMessage("TwoPlayer");
	}
	
	public void Next(){
		gameManager.SendMessage("Next");
	}
	
	public void Back(){
		gameManager.SendMessage("Back");
	}
	
	public void NewGame(){
		gameManager.SendMessage("NewGame");
	}
}
