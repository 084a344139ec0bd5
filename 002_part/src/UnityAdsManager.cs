/*
 * Initializes Unity Ads, then a coroutine waits frame by frame until an ad is ready and shows it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour{

	void ShowUnityAd(){
		Debug.Log ("wlaczam reklamy");
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		StartCoroutine (ShowAdWhenReady());
	}

	IEnumerator ShowAdWhenReady(){
		while (!Advertisement.isReady ()) {
			yield return null;
		}
		Advertisement.Show ();
	}
}
