/*
 * A falling item spawned by Generator. It falls at a speed chosen from the current score and, on
 * reaching the catch point in the player's lane, reports to Manager according to its tag. Caught
 * or missed, it is marked consumed, shrinks away and destroys itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Object : MonoBehaviour {
	public int speed;
	public int minSpeed = 5;
	public int maxSpeed = 18;
	public GameObject catchPoint;
	public Collider2D col;
	public bool consumed;
	public void Start () {
		if (Manager.score <= 10) {
			this.minSpeed = 5;
		}
		if (Manager.score > 10 && Manager.score <= 20) {
			this.minSpeed = 6;
		}
		if (Manager.score > 20 && Manager.score <= 30) {
			this.minSpeed = 7;
		}
		if (Manager.score > 30) {
			this.minSpeed = 8;
		}
		// The integer Range leaves out the maximum: at score 15, minSpeed is 6 and speed falls
		// between 6 and 17 units per second.
		this.speed = UnityEngine.Random.Range (this.minSpeed, this.maxSpeed);
	}

	public void Update () {
		if (transform.position.y > -3.7f) {
			if (!this.consumed) {
				Vector3 position = transform.position;
				position.y = this.transform.position.y - this.speed * Time.deltaTime;
				transform.position = position;
			}
		} else {
			// The consumed check makes a missed item call FailGen only once. A miss costs no
			// slider points; it only spawns the next item.
			if (!this.consumed) {
				Manager.FailGen ();
			}
			this.consumed = true;
		}
		if (transform.position.y <= (catchPoint.transform.position.y - 0.8f) && transform.position.x == Player.actualMove && !this.consumed) {
			if (gameObject.tag == "good") {
				Manager.Success ();
			} else {
				if (gameObject.tag == "bad") {
					Manager.Fail ();
				} else {
					Manager.Dead ();
				}
			}
			this.consumed = true;
		}
		if (this.consumed) {
			if (transform.localScale.x > 0) {
				// Shrinks x and y by 2 per second, so an item at scale 1 disappears after about
				// half a second.
				transform.localScale = transform.localScale - (Vector3)(new Vector2 (2, 2) * Time.deltaTime);
			} else {
				Destroy (gameObject);
			}
		}
	}
}
