/*
 * Switches between the menu and gameplay. It slides the menu canvas up and the gameplay object in
 * while GameMenu.play is true, and does the reverse when it is false. Play resets the player,
 * score, slider points and time scale, turns on input, runs the tutorial check and re-enables the
 * Generator. It then starts a two-second countdown, and Update spawns the first item when it runs
 * out. Stop, which Manager.GameOver calls, clears play and hides input, so both panels slide back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameMenu : MonoBehaviour {
	public Player playerScript;
	[NonSerialized]
	public static Player player;
	public GameObject gameplayObject;
	public float gobPos;
	public GameObject menuCanvas;
	[NonSerialized]
	public static GameObject gameplayInput;
	[NonSerialized]
	public static bool play;
	public float spawnTimer = -1;
	public GameObject gInput;

	public void Awake () {
		GameMenu.player = this.playerScript;
		GameMenu.gameplayInput = this.gInput;
		// Remembers the gameplay object's placed height as the slide-in target, then parks it at y
		// = -10 until play starts.
		this.gobPos = this.gameplayObject.transform.position.y;
		Vector3 startPosition = this.gameplayObject.transform.position;
		startPosition.y = -10;
		this.gameplayObject.transform.position = startPosition;
	}

	public void Play () {
		// The division is integer division before Round, so seven body sprites give fatness 3 (a
		// middle body).
		Player.actualFatness = (int)Mathf.Round (GameMenu.player.bodys.Length / 2);
		GameMenu.player.UpdatePlayer ();
		Player.actualMove = 0;
		Time.timeScale = 1;
		Manager.sliderPoints = 0.5f;
		this.spawnTimer = 0;
		Manager.score = 0;
		Manager.scoreText.text = "0";
		GameMenu.gameplayInput.SetActive (true);
		GameMenu.play = true;
		// Comes after play = true and timeScale = 1 so that, on a first run, the tutorial can
		// override both.
		Tutorial.Action ();
		Generator.Enable ();
	}

	public static void Stop () {
		GameMenu.play = false;
		GameMenu.gameplayInput.SetActive (false);
	}

	public void Update () {
		// spawnTimer is -1 while idle. Play sets it to 0, it grows by scaled deltaTime until it
		// reaches 2, then one Gen call fires and it goes back to -1. While the tutorial holds
		// timeScale at 0, deltaTime is 0, so the first spawn waits.
		if (this.spawnTimer < 2 && this.spawnTimer != -1) {
			this.spawnTimer += Time.deltaTime;
		} else {
			if (this.spawnTimer != -1) {
				Generator.Gen ();
				this.spawnTimer = -1;
			}
		}
		if (GameMenu.play) {
			Vector3 menuPosition = menuCanvas.transform.position;
			menuPosition.y = Mathf.Lerp (menuCanvas.transform.position.y, 15, Time.deltaTime * 3);
			menuCanvas.transform.position = menuPosition;
			Vector3 gameplayPosition = this.gameplayObject.transform.position;
			gameplayPosition.y = Mathf.Lerp (this.gameplayObject.transform.position.y, this.gobPos, Time.deltaTime * 3);
			gameplayObject.transform.position = gameplayPosition;
		} else {
			Vector3 menuPosition = menuCanvas.transform.position;
			menuPosition.y = Mathf.Lerp (menuCanvas.transform.position.y, 0, Time.deltaTime * 3);
			menuCanvas.transform.position = menuPosition;
			Vector3 gameplayPosition = this.gameplayObject.transform.position;
			gameplayPosition.y = Mathf.Lerp (this.gameplayObject.transform.position.y, -10, Time.deltaTime * 3);
			gameplayObject.transform.position = gameplayPosition;
		}
	}
}
