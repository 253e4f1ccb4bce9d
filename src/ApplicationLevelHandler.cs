/*
 * Static values any script can read or change, starting at gameWon 0, levelLoad 1 and players 1.
 */
using UnityEngine;

public class ApplicationLevelHandler : MonoBehaviour {
	public static int gameWon = 0;
	public static int levelLoad = 1;
	public static int players = 1;
}
