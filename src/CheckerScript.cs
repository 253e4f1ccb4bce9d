using UnityEngine;

public class CheckerScript : MonoBehaviour {
	/// <summary>
	/// Every piece starts uncrowned; setting this true makes it a king.
	/// </summary>
	public bool isKing = false;
	public int checkerPos;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
