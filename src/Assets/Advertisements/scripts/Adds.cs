/*
 * Shows Unity Ads when one is ready, otherwise doing nothing: either a plain ad, or a rewarded
 * video whose completion marks the vehicle held in newVehicle of the vehicles component as rented,
 * in saved prefs and on the car.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Adds : MonoBehaviour {

	public GameObject aenormr;
	public GameObject thisob;
	public GameObject rentendnotif;

	public void ShowAd () {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}

	public void ShowRewardedAd () {
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	void HandleShowResult (ShowResult result) {
		// Only a fully watched video grants the reward; skipped or failed views change nothing.
		// The flag's key ends with carnum, so each car keeps its own rent state.
		if (result == ShowResult.Finished) {
			carstatistica car = GetComponent<vehicles> ().newVehicle.GetComponent<carstatistica> ();
			PlayerPrefs.SetString ("hhr", System.DateTime.Now.ToString ());
			PlayerPrefsX.SetBool ("rentnow" + car.carnum, true);
			car.rentnow = true;
		}
	}
}
