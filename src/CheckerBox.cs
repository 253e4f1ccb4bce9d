using UnityEngine;

public class CheckerBox : MonoBehaviour {
	
	public int boxId;
	/// <summary>
	/// Starts false, so a square counts as occupied until set.
	/// </summary>
	public bool isEmpty = false;
	public GameObject currentChecker;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void SetSelected(bool isSelected){
	}
}
