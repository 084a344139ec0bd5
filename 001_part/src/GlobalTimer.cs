/*
 * Counts down a fixed time per item, maxTime of 6 seconds, in a Text label and a Slider while a
 * game is running. Manager.AddScore resets the clock after each catch. When it runs out, End shows
 * "0s", then the next item is spawned if the slider allows it and the game ends.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GlobalTimer : MonoBehaviour {
	[NonSerialized]
	public static Text timerText;
	[NonSerialized]
	public static float timer;
	[NonSerialized]
	public static float maxTime = 6;
	[NonSerialized]
	public static float visTime;
	[NonSerialized]
	public static Slider slider;
	public Slider sliderObject;

	public void Awake () {
		GlobalTimer.slider = this.sliderObject;
		GlobalTimer.timerText = (Text)GetComponent (typeof(Text));
		GlobalTimer.timerText.text = GlobalTimer.maxTime + "s";
	}

	public void Update () {
		if (GameMenu.play) {
			GlobalTimer.slider.value = Mathf.Lerp (GlobalTimer.slider.value, GlobalTimer.visTime, Time.deltaTime * 10);
			// Dividing by timeScale undoes the speed-up that Manager adds per point, so the
			// countdown runs in real seconds.
			GlobalTimer.timer += Time.deltaTime * (1 / Time.timeScale);
			GlobalTimer.visTime = GlobalTimer.maxTime - GlobalTimer.timer;
			if (GlobalTimer.visTime >= 0) {
				// Rounded to one decimal place: 3.66 seconds left gives Round(36.6) = 37, so the
				// label shows "3.7s".
				GlobalTimer.timerText.text = Mathf.Round (GlobalTimer.visTime * 10) / 10 + "s";
			} else {
				// End sets visTime to -1 and clears the timer, and GameOver stops play, so this
				// branch fires only once per run.
				if (GlobalTimer.visTime != -1) {
					GlobalTimer.End ();
					Manager.FailGen ();
					Manager.GameOver ();
				}
			}
		}
	}

	public static void End () {
		GlobalTimer.timerText.text = "0s";
		GlobalTimer.visTime = -1;
		GlobalTimer.timer = 0;
	}

	public static void Reset () {
		GlobalTimer.timer = 0;
	}
}
