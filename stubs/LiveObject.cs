// Stand-in for the ad holder: it keeps the ad counter; there is no ad service, so no ad is shown.
using UnityEngine;

public class LiveObject : MonoBehaviour {
	public int tickForAd;

	public void ShowInterstitialAd () {
		Debug.Log ("An interstitial ad was asked for; none is shown.");
	}
}
