/*
 * Applies and toggles the sound and music volume settings, stored in PlayerPrefs, and sets the
 * music button's sprite. The two keys are coded in opposite ways: "sounds" is 1 while sounds are
 * off, and "music" is 1 while music is on. Each Button call flips its setting, saves it and sets
 * the matching AudioSource volume to 0 or 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SoundManager : MonoBehaviour {
	public AudioSource gameMusic;
	public AudioSource gameSounds;
	[NonSerialized]
	public static AudioSource music;
	[NonSerialized]
	public static AudioSource sounds;
	public Image buttonImage;
	public Sprite buttonOn;
	public Sprite buttonOff;
	public void Awake () {
		SoundManager.music = this.gameMusic;
		SoundManager.sounds = this.gameSounds;
	}

	/// <summary>
	/// Each toggle runs twice, so the stored settings stay as they were while the volumes and
	/// button sprite are applied. With no keys stored yet, music ends up off and sounds on.
	/// </summary>
	public void Start () {
		this.MusicButton ();
		this.MusicButton ();
		this.SoundsButton ();
		this.SoundsButton ();
	}

	public void SoundsButton () {
		if (PlayerPrefs.GetInt ("sounds") == 1) {
			EnableSounds ();
		} else {
			DisableSounds ();
		}
	}

	public void MusicButton () {
		if (PlayerPrefs.GetInt ("music") == 1) {
			this.buttonImage.sprite = this.buttonOff;
			DisableMusic ();
		} else {
			this.buttonImage.sprite = this.buttonOn;
			EnableMusic ();
		}
	}

	public static void DisableSounds () {
		PlayerPrefs.SetInt ("sounds", 1);
		PlayerPrefs.Save ();
		SoundManager.sounds.volume = 0;
	}

	public static void EnableSounds () {
		PlayerPrefs.SetInt ("sounds", 0);
		PlayerPrefs.Save ();
		SoundManager.sounds.volume = 1;
	}

	public static void DisableMusic () {
		PlayerPrefs.SetInt ("music", 0);
		PlayerPrefs.Save ();
		SoundManager.music.volume = 0;
	}

	public static void EnableMusic () {
		Debug.Log ("ENABLE");
		PlayerPrefs.SetInt ("music", 1);
		PlayerPrefs.Save ();
		SoundManager.music.volume = 1;
	}
}
