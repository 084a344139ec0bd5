using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each skin holds one sprite pair per fatness level, indexed the same as Player.actualFatness.
/// </summary>
[Serializable]
public class SkinsManager : MonoBehaviour {
	public System.Collections.Generic.List<Skin> skins = new System.Collections.Generic.List<Skin> ();
	[Serializable]
	public class Skin {
		public System.Collections.Generic.List<Fatness> fatness = new System.Collections.Generic.List<Fatness> ();
	}

	[Serializable]
	public class Fatness {
		public Sprite leg;
		public Sprite body;
	}
}
