/*
 * Button handler that leaves the current scene by loading the scene named "Scene".
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class BackButton : MonoBehaviour {
	public void Back () {
		Application.LoadLevel ("Scene");
	}
}
