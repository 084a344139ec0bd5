/*
 * One skin card in the shop: its display name, index, cost and preview images. Awake marks skin 0
 * as unlocked, so at least one skin is owned, and fills the preview with fatness level 3 of skin
 * num. Every skin therefore needs at least four fatness entries.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Skin : MonoBehaviour {
	public SkinsManager skinsManager;
	public string nam;
	public int num;
	public int cost;
	public Image legLeft;
	public Image legRight;
	public Image body;
	public Text nameText;
	public Text costText;
	public void Awake () {
		PlayerPrefs.SetInt ("unlocked0", 1);
		body.sprite = this.skinsManager.skins [num].fatness [3].body;
		legLeft.sprite = this.skinsManager.skins [num].fatness [3].leg;
		legRight.sprite = this.skinsManager.skins [num].fatness [3].leg;
	}
}
