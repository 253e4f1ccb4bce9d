using UnityEngine;

public class CheckerBox : MonoBehaviour {
	
	public int boxId;
	/// <summary>
	/// True while a checker stands on the square and false on a free one, as CheckerScript1 reads it.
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
