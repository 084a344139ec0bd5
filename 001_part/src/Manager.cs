/*
 * Central scoring and game-state hub. Awake stores the scene's Player, AdSender, slider and score
 * labels in static fields, reads the camera size and loads the high score. Object reports catches
 * to Success, Fail or Dead, and Success and Fail move sliderPoints and the player's fatness before
 * AddScore. AddScore either spawns the next item or ends the game. GameOver saves a new high
 * score, counts toward an ad, stops the Generator, GlobalTimer and GameMenu, and destroys all
 * falling items.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Manager : MonoBehaviour {
	[NonSerialized]
	public static AdSender adSender;
	public AdSender adSenderScript;
	public Player playerScript;
	[NonSerialized]
	public static Player player;
	[NonSerialized]
	public static float camHeight;
	[NonSerialized]
	public static int score;
	[NonSerialized]
	public static Text scoreText;
	[NonSerialized]
	public static Text highscoreText;
	/// <summary>
	/// Read in Awake; afterwards kept in memory and written back on game over.
	/// </summary>
	[NonSerialized]
	public static int highscore;
	[NonSerialized]
	public static float sliderPoints = 0.5f;
	[NonSerialized]
	public static Slider slider;
	public Slider goodSlider;

	public void Awake () {
		Manager.adSender = this.adSenderScript;
		Manager.player = this.playerScript;
		Manager.slider = this.goodSlider;
		Manager.scoreText = (Text)GameObject.Find ("Score").GetComponent (typeof(Text));
		Manager.highscoreText = (Text)GameObject.Find ("HighScore").GetComponent (typeof(Text));
		Manager.camHeight = Camera.main.orthographicSize;
		Manager.highscore = PlayerPrefs.GetInt ("highscore");
		Manager.highscoreText.text = Manager.highscore.ToString ();
	}

	public static void Success () {
		// The game goes on only while 0 < sliderPoints < 1. Starting from 0.5, three fails in a
		// row go 0.3, 0.1, -0.1 and end the game, and three successes in a row go 0.7, 0.9, 1.1
		// and end it too.
		Manager.sliderPoints += 0.2f;
		Manager.AddScore ();
		Manager.player.GetSlim ();
	}

	public static void Fail () {
		Manager.sliderPoints -= 0.2f;
		Manager.AddScore ();
		Manager.player.GetFat ();
	}

	public static void Dead () {
		Manager.GameOver ();
	}

	public static void AddScore () {
		Manager.score++;
		// The award grows with score: the first point adds 6 kcal, the second 7, and so on.
		Calories.Add (5 + Manager.score);
		Manager.scoreText.text = Manager.score.ToString ();
		// Only the label changes here. The stored high score is written in GameOver.
		if (Manager.score > Manager.highscore) {
			Manager.highscoreText.text = Manager.score.ToString ();
		}
		// Each point speeds up the whole game by 1%. GlobalTimer compensates, so only movement
		// gets faster.
		Time.timeScale += 0.01f;
		if (Manager.sliderPoints < 1 && Manager.sliderPoints > 0) {
			Generator.Gen ();
			GlobalTimer.Reset ();
		} else {
			Manager.GameOver ();
		}
	}

	/// <summary>
	/// Used when an item falls uncaught or time runs out. It spawns the next item without touching
	/// score or sliderPoints, unless the slider is already out of range.
	/// </summary>
	public static void FailGen () {
		if (!(Manager.sliderPoints < 1 && Manager.sliderPoints > 0)) {
			return;
		}
		Generator.Gen ();
	}

	public static void GameOver () {
		if (Manager.score > Manager.highscore) {
			Manager.highscore = Manager.score;
			PlayerPrefs.SetInt ("highscore", Manager.highscore);
			PlayerPrefs.Save ();
		}
		Manager.adSender.ShowAd ();
		Generator.Disable ();
		GlobalTimer.End ();
		GameMenu.Stop ();
		Generator.syringeCounter = 0;
		// Items of all three tags are gathered into one array so that no falling item outlives the
		// game over.
		var destroyArray = GameObject.FindGameObjectsWithTag ("good");
		destroyArray = (GameObject[])Boo.Lang.Runtime.RuntimeServices.AddArrays (typeof(GameObject), destroyArray, GameObject.FindGameObjectsWithTag ("bad"));
		destroyArray = (GameObject[])Boo.Lang.Runtime.RuntimeServices.AddArrays (typeof(GameObject), destroyArray, GameObject.FindGameObjectsWithTag ("dead"));
		for (int i = 0; i < destroyArray.Length; i++) {
			Destroy (destroyArray [i]);
		}
	}

	public void Update () {
		// Eases the on-screen slider toward sliderPoints every frame, including while the menu is
		// shown.
		Manager.slider.value = Mathf.Lerp (Manager.slider.value, Manager.sliderPoints, Time.deltaTime * 10);
	}
}
