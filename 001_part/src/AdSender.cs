/*
 * Counts calls and, on every fourth one, sends "RequestInterstitial" to its own GameObject through
 * SendMessage, then starts counting again from zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class AdSender : MonoBehaviour {
	public int counter = 0;
	public void ShowAd () {
		counter++;
		if (counter >= 4) {
			gameObject.SendMessage ("RequestInterstitial");
			counter = 0;
		}
	}
}
