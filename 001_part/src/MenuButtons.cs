/*
 * Button handlers: Shop opens an external web page in the browser, and Skins and Tutorial load the
 * scenes with those names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MenuButtons : MonoBehaviour {
	public void Shop () {
		Application.OpenURL ("http://store.example/");
	}

	public void Skins () {
		Application.LoadLevel ("Skins");
	}

	public void Tutorial () {
		Application.LoadLevel ("Tutorial");
	}
}
