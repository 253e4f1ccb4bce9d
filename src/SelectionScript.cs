using UnityEngine;

/// <summary>
/// A move highlight on the box selectedBox; a tap on it moves the selected checker there.
/// </summary>
public class SelectionScript : MonoBehaviour {

	public GameObject selectedBox;
	public GameObject scoreKeeper;

	void OnMouseDown () {
		scoreKeeper.GetComponent<ScoreKeeperAI> ().selectedChecker.GetComponent<CheckerScript1> ().moveSelectedChecker (gameObject);
	}
}
