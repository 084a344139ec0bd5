/*
 * Moves the player between five lanes, -2 to 2, with the arrow keys or MoveLeft and MoveRight, and
 * draws its body and legs for the current fatness. actualFatness and actualMove are static so that
 * GameMenu and Manager can reset them. GetFat and GetSlim change fatness in steps of one, and
 * UpdatePlayer swaps in the matching sprites.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Player : MonoBehaviour {
	[NonSerialized]
	public static int playerSpeed = 25;
	[NonSerialized]
	public static int actualFatness;
	[NonSerialized]
	public static int actualMove;
	public SkinsManager skinsManager;
	public SpriteRenderer body;
	public SpriteRenderer leftLeg;
	public SpriteRenderer rightLeg;
	public Sprite[] bodys;
	public Sprite[] legs;
	public void Awake () {
		Player.actualFatness = 0;
	}

	public void Start () {
		this.UpdatePlayer ();
	}

	public void Update () {
		Vector3 position = transform.position;
		// Eases toward the lane's world x, camHeight/5 × lane, at a rate of 25 × deltaTime, so it
		// arrives within a few frames.
		position.x = Mathf.Lerp (transform.position.x, (Manager.camHeight / 5) * Player.actualMove, Time.deltaTime * Player.playerSpeed);
		transform.position = position;
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			this.MoveLeft ();
		}
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			this.MoveRight ();
		}
	}

	public void MoveLeft () {
		if (Player.actualMove > -2) {
			Player.actualMove--;
		}
	}

	public void MoveRight () {
		if (Player.actualMove < 2) {
			Player.actualMove++;
		}
	}

	public void GetFat () {
		Player.actualFatness++;
		this.UpdatePlayer ();
	}

	public void GetSlim () {
		Player.actualFatness--;
		this.UpdatePlayer ();
	}

	public void UpdatePlayer () {
		// Sprites change only while 0 < fatness < bodys.Length. Outside that range, fatness keeps
		// counting but the last sprites in range stay. The body comes from the skin stored under
		// "skin", and the legs come from this component's own array.
		if (Player.actualFatness > 0 && Player.actualFatness < this.bodys.Length) {
			this.body.sprite = this.skinsManager.skins [PlayerPrefs.GetInt ("skin")].fatness [Player.actualFatness].body;
			this.leftLeg.sprite = this.legs [Player.actualFatness];
			this.rightLeg.sprite = this.legs [Player.actualFatness];
		}
	}
}
