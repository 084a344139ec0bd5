/*
 * Shows a tutorial image the first time a game starts and pauses play until Out is called. Action
 * sets the "tutorial" flag as soon as it shows the image, so the image appears once until
 * PlayerPrefs are cleared.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Tutorial : MonoBehaviour {
	[NonSerialized]
	public static Image image;
	public void Awake () {
		Tutorial.image = (Image)GetComponent (typeof(Image));
	}

	public static void Action () {
		if (PlayerPrefs.GetInt ("tutorial") == 0) {
			// Clearing play stops GlobalTimer and moves the menu back, and a timeScale of 0
			// freezes falling items and the first spawn countdown.
			GameMenu.play = false;
			PlayerPrefs.SetInt ("tutorial", 1);
			Time.timeScale = 0;
			Tutorial.image.enabled = true;
		} else {
			Tutorial.image.enabled = false;
		}
	}

	public void Out () {
		GameMenu.play = true;
		Tutorial.image.enabled = false;
		Time.timeScale = 1;
	}
}
