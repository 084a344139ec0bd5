/*
 * Keeps the calorie total in PlayerPrefs under "calories" and shows it as "kcal:<n>" in this
 * object's Text. Awake stores that Text in a static field, so Add and UpdateCalories need it to
 * have run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Calories : MonoBehaviour {
	[NonSerialized]
	public static Text text;

	public void Awake () {
		text = (Text)GetComponent (typeof(Text));
		Calories.UpdateCalories ();
	}

	public static void UpdateCalories () {
		text.text = "kcal:" + PlayerPrefs.GetInt ("calories");
	}

	/// <summary>
	/// The total is read, changed and saved right away. A negative num spends calories, as the skin
	/// shop's Buy does.
	/// </summary>
	public static void Add (int num) {
		PlayerPrefs.SetInt ("calories", Calories.Get () + num);
		PlayerPrefs.Save ();
		Calories.UpdateCalories ();
	}

	public static int Get () {
		return PlayerPrefs.GetInt ("calories");
	}
}
