/*
 * Erases every PlayerPrefs key, in both Awake and Start: calories, high score, unlocked skins,
 * chosen skin, sound settings and the tutorial flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ResetPrefs : MonoBehaviour {
	public void Awake () {
		PlayerPrefs.DeleteAll ();
	}

	public void Start () {
		PlayerPrefs.DeleteAll ();
	}
}
