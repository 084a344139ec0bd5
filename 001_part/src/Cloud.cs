/*
 * Moves a cloud to the right at a random speed between 0.2 and 0.5 units per second. Once x passes
 * Manager.camHeight, the cloud jumps back to -camHeight and draws a new speed, so it keeps
 * crossing the view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Cloud : MonoBehaviour {
	public float speed = 0.5f;
	public void Start () {
		this.SpeedSet ();
	}

	public void SpeedSet () {
		this.speed = UnityEngine.Random.Range (0.2f, 0.5f);
	}

	public void Update () {
		if (transform.position.x > Manager.camHeight) {
			Vector3 position = transform.position;
			position.x = -Manager.camHeight;
			transform.position = position;
			this.SpeedSet ();
		} else {
			Vector3 position = transform.position;
			position.x = transform.position.x + Time.deltaTime * this.speed;
			transform.position = position;
		}
	}
}
