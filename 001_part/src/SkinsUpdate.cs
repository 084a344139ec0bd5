/*
 * Runs the skin shop screen. Each frame it takes the card nearest the world origin as the current
 * one and refreshes the name, cost and buy button when that card changes. It also moves a
 * selection marker to the card of the skin in use. Buy and Select act on the current card. Its
 * index is also the "unlocked" key suffix and the value stored under "skin", so card order must
 * match SkinsManager's skin order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SkinsUpdate : MonoBehaviour {
	public Skin[] skins;
	public int actualSkin;
	public Text nameText;
	public Image buyImage;
	public Text costText;
	public GameObject selection;
	public void Awake () {
		this.UpdateTexts ();
	}

	public void Update () {
		int num = this.CheckSkin ();
		if (num != this.actualSkin) {
			this.actualSkin = num;
			this.UpdateTexts ();
		}
		Vector3 selectionPosition = selection.transform.position;
		// The marker follows the saved choice, not the card nearest the origin.
		selectionPosition.x = skins [PlayerPrefs.GetInt ("skin")].transform.position.x;
		selection.transform.position = selectionPosition;
	}

	public void UpdateTexts () {
		if (PlayerPrefs.GetInt ("unlocked" + actualSkin) == 1) {
			// An alpha of 0 hides the buy image and cost for skins the player already owns.
			this.buyImage.color = new Color (1, 1, 1, 0);
			this.costText.color = new Color (1, 1, 1, 0);
		} else {
			this.buyImage.color = new Color (1, 1, 1, 1);
			this.costText.color = new Color (1, 1, 1, 1);
		}
		this.nameText.text = this.skins [actualSkin].nam;
		this.costText.text = this.skins [actualSkin].cost.ToString ();
		this.costText.text = this.costText.text + " kcal";
	}

	public int CheckSkin () {
		// Only cards within 10000 units count, and with no such card it falls back to index 0. The
		// comparison is strict, so on a tie the earlier index wins.
		float closestDistance = 10000;
		int closest = 0;
		for (int i = 0; i < skins.Length; i++) {
			float distance = Vector2.Distance (skins [i].gameObject.transform.position, Vector2.zero);
			if (distance < closestDistance) {
				closestDistance = distance;
				closest = i;
			}
		}
		return closest;
	}

	public void Buy () {
		// A 100 kcal skin bought with 150 kcal is unlocked and leaves 50. The PlayerPrefs.Save
		// inside Calories.Add also stores the unlock flag.
		if (Calories.Get () >= skins [actualSkin].cost && PlayerPrefs.GetInt ("unlocked" + actualSkin) == 0) {
			PlayerPrefs.SetInt ("unlocked" + actualSkin, 1);
			Calories.Add (-skins [actualSkin].cost);
			this.UpdateTexts ();
		}
	}

	public void Select () {
		if (PlayerPrefs.GetInt ("unlocked" + actualSkin) != 0) {
			PlayerPrefs.SetInt ("skin", actualSkin);
			PlayerPrefs.Save ();
			this.UpdateTexts ();
		}
	}
}
