// Stand-in for the AdMob interstitial plug-in: no ad service runs here, the request is only logged.
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour {
	void Start () {
		Debug.Log("AdMob interstitial ad requested");
	}
}
