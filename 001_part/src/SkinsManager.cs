/*
 * Sprite data for skins: each skin holds a list of fatness levels, and each level has a leg and a
 * body sprite. Inside this class, Skin means the nested data class rather than the card component.
 * Player reads it by the stored skin index and its fatness, and Skin cards read it for previews.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class SkinsManager : MonoBehaviour {
	public List<Skin> skins = new List<Skin> ();
	[Serializable]
	public class Skin {
		public List<Fatness> fatness = new List<Fatness> ();
	}

	[Serializable]
	public class Fatness {
		public Sprite leg;
		public Sprite body;
	}
}
