/*
 * Spawns falling items at the top of one of five lanes and tags each one "good", "bad" or "dead"
 * for Object to react to. Start copies the sprite sets and prefab into static fields and clears
 * the counters, so the static Gen and Spawn can be called from anywhere once it has run. Gen picks
 * a kind and keeps streaks short, and canGen, switched by Enable and Disable, lets Manager stop
 * spawning at game over.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Generator : MonoBehaviour {
	[NonSerialized]
	public static bool canGen = true;
	[NonSerialized]
	public static GameObject objectPrefab;
	public GameObject @object;
	public Sprite[] itemsBad;
	public Sprite[] itemsGood;
	public Sprite[] itemsDead;
	[NonSerialized]
	public static Sprite[] badItems;
	[NonSerialized]
	public static Sprite[] goodItems;
	[NonSerialized]
	public static Sprite[] deadItems;
	public void Start () {
		Generator.badItems = this.itemsBad;
		Generator.goodItems = this.itemsGood;
		Generator.deadItems = this.itemsDead;
		Generator.syringeCounter = 0;
		Generator.badFood = 0;
		Generator.goodFood = 0;
		Generator.objectPrefab = this.@object;
	}

	[NonSerialized]
	public static int syringeCounter;
	[NonSerialized]
	public static int foodRandomRange;
	[NonSerialized]
	public static int badFood;
	[NonSerialized]
	public static int goodFood;
	public static void Gen () {
		if (Generator.canGen) {
			// syringeCounter goes up on every Gen and is cleared when it reaches 2, so it opens a
			// three-way draw on the 3rd, 5th, 7th... call. Only then can Range(0, 3) return 2, the
			// dead item.
			if (Generator.syringeCounter >= 2) {
				Generator.foodRandomRange = 2;
				Generator.syringeCounter = 0;
				Debug.Log ("moge wylosować strzykawke");
			} else {
				Generator.foodRandomRange = 1;
			}
			int checkNum = UnityEngine.Random.Range (0, 1 + Generator.foodRandomRange);
			// Spawning good clears badFood and spawning bad clears goodFood, so at most one of
			// them is nonzero. A draw becomes bad after three goods in a row and good after two
			// bads in a row. Dead items leave both streaks as they are.
			if (checkNum == 0 && Generator.goodFood >= 3) {
				checkNum = 1;
			}
			if (checkNum == 1 && Generator.badFood >= 2) {
				checkNum = 0;
			}
			if (checkNum == 0) {
				Generator.Spawn (0);
				Generator.goodFood++;
				Generator.badFood = 0;
			} else {
				if (checkNum == 1) {
					Generator.Spawn (1);
					Generator.badFood++;
					Generator.goodFood = 0;
				} else {
					Generator.Spawn (2);
				}
			}
			Generator.syringeCounter++;
		}
	}

	public static void Disable () {
		Generator.canGen = false;
	}

	public static void Enable () {
		Generator.canGen = true;
	}

	public static void Spawn (int num) {
		// Random.Range(-2, 3) gives a lane from -2 to 2, spaced camHeight/5 apart, the same
		// spacing Player uses. With camHeight 5 the possible x values are -2, -1, 0, 1 and 2.
		Vector2 position = new Vector2 ((Manager.camHeight / 5) * UnityEngine.Random.Range (-2, 3), 8);
		var ObjectRef = (GameObject)Instantiate (Generator.objectPrefab, position, Quaternion.identity);
		var spriteRenderer = (SpriteRenderer)ObjectRef.GetComponent (typeof(SpriteRenderer));
		if (num == 0) {
			spriteRenderer.sprite = Generator.goodItems [UnityEngine.Random.Range (0, Generator.goodItems.Length)];
			ObjectRef.tag = "good";
		} else {
			if (num == 1) {
				spriteRenderer.sprite = Generator.badItems [UnityEngine.Random.Range (0, Generator.badItems.Length)];
				ObjectRef.tag = "bad";
			} else {
				// Dead items always use the first sprite in the set.
				spriteRenderer.sprite = Generator.deadItems [0];
				ObjectRef.tag = "dead";
			}
		}
	}
}
