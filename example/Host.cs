// Example host: does the Unity engine's part for the game's scripts on the stand-ins in stubs/. It
// builds the three scenes that the scripts load by name, drives frames and reads one command a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	public static void Main (string[] args) {
		// Any level name but Skins or Tutorial builds the main scene, and with --reset the
		// ResetPrefs object is made ahead of it.
		Host.Load ("Scene", args.Contains ("--reset"));
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Host.Run (line);
		}
		// Prefs reach the file only here, once standard input ends; until then commands change
		// them in memory only.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// The old scene's objects go, the new scene's are built and get Awake, and its first frame runs.
	/// </summary>
	public static void Load (string level, bool reset = false) {
		// Both lists are emptied first, so no object or coroutine of the old level runs in the new
		// level's frames.
		GameObject.scene.Clear ();
		MonoBehaviour.coroutines.Clear ();
		if (reset) {
			// Made before the level's objects, so it comes first in the scene order that Awake and
			// Start follow.
			Host.Make ("Reset", 0, 0).AddComponent<ResetPrefs> ();
		}
		if (level == "Skins") {
			Host.BuildSkins ();
		} else if (level == "Tutorial") {
			Host.BuildTutorial ();
		} else {
			Host.BuildMain ();
		}
		// Only enabled behaviours on active objects get Awake, in build order; an object built
		// inactive, such as Input, never gets Awake from the host, even if a script sets it active
		// later.
		foreach (var behaviour in Host.Live ()) {
			behaviour.Call ("Awake");
		}
		Host.Frame ();
	}

	/// <summary>
	/// A snapshot: a behaviour counts only while its object is active and it is enabled, so a
	/// disabled one gets neither Start nor Update.
	/// </summary>
	static List<MonoBehaviour> Live () {
		return GameObject.scene.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
	}

	/// <summary>
	/// Start once before the first Update, Update, a step of each coroutine; then the level asked for.
	/// </summary>
	public static void Frame () {
		// Taken once, so objects made during this frame's Start or Update join in the next frame.
		var live = Host.Live ();
		foreach (var behaviour in live.Where (b => !b.started)) {
			behaviour.started = true;
			behaviour.Call ("Start");
		}
		// Where runs lazily, so a behaviour whose object was destroyed earlier in this same frame
		// loses its Update.
		foreach (var behaviour in live.Where (b => GameObject.scene.Contains (b.gameObject))) {
			behaviour.Call ("Update");
		}
		// A coroutine started during this frame already ran to its first yield and takes its
		// second step here; one whose MoveNext returns false is dropped.
		MonoBehaviour.coroutines.RemoveAll (c => !c.MoveNext ());
		// A key sent by the key command thus counts for exactly one frame.
		Input.keyDown = KeyCode.None;
		if (Application.levelAsked != null) {
			var level = Application.levelAsked;
			// Cleared before loading, since Load runs a Frame of its own that would otherwise load
			// the same level again and again.
			Application.levelAsked = null;
			Host.Load (level);
		}
	}

	public static void Run (string line) {
		// A blank line gives no words, so FirstOrDefault is null and the null case does nothing.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "send":
			// Find sees active objects only, so a message cannot reach the inactive Input object.
			var target = GameObject.Find (words [1]);
			if (target == null) {
				Console.WriteLine ("no active object " + words [1]);
				return;
			}
			target.SendMessage (words [2]);
			Host.Frame ();
			break;
		case "key":
			// Enum.Parse matches the KeyCode name as written, such as LeftArrow.
			Input.keyDown = Enum.Parse<KeyCode> (words [1]);
			Host.Frame ();
			break;
		case "wait":
			// Frames come from real time, not scaled time: wait 1.9 at 0.02 s runs 95 frames, even
			// while timeScale is 0.
			for (int i = 0; i < Math.Round (float.Parse (words [1]) / Time.unscaledDeltaTime); i++) {
				Host.Frame ();
			}
			break;
		case "drag":
			foreach (var skin in Host.Live ().OfType<Skin> ()) {
				// Every live Skin moves by the same DX: with previews at x 0, 3 and 6, drag -3
				// puts Skin1 at 0.
				skin.transform.position.x += float.Parse (words [1]);
			}
			Host.Frame ();
			break;
		case "show":
			// Prints the scene without running a frame.
			Host.Show ();
			break;
		case null:
			break;
		default:
			Console.WriteLine ("commands: send OBJECT MESSAGE, key NAME, wait SECONDS, drag DX, show");
			break;
		}
	}

	static void Show () {
		foreach (var gameObject in GameObject.scene.Where (g => g.activeSelf)) {
			// With the format 0.##, 4.5 prints as 4.5 and 0 as 0.
			var line = gameObject.name + " (" + gameObject.transform.position.x.ToString ("0.##") + ", " + gameObject.transform.position.y.ToString ("0.##") + ")";
			foreach (var component in gameObject.components) {
				// Components with no case here, such as Transform or the game's scripts, add
				// nothing to the line.
				line += component switch {
					Text text => " text \"" + text.text + "\" a" + text.color.a,
					Image image => " image \"" + image.sprite?.name + (image.enabled ? "\" shown a" : "\" hidden a") + image.color.a,
					Slider slider => " slider " + slider.value.ToString ("0.##"),
					SpriteRenderer renderer => " sprite \"" + renderer.sprite?.name + "\"",
					AudioSource audio => " volume " + audio.volume,
					_ => ""
				};
			}
			Console.WriteLine (line + (gameObject.tag == "Untagged" ? "" : " tag " + gameObject.tag));
		}
	}

	/// <summary>
	/// The GameObject constructor adds the object to the scene.
	/// </summary>
	static GameObject Make (string name, float x, float y) {
		var gameObject = new GameObject (name);
		gameObject.transform.position = new Vector3 (x, y, 0);
		return gameObject;
	}

	static Sprite[] Sprites (string name, int count) {
		// Sprites("good", 3) gives good 0, good 1 and good 2.
		return Enumerable.Range (0, count).Select (i => new Sprite { name = name + " " + i }).ToArray ();
	}

	/// <summary>
	/// Three skins, each with a body and a leg for seven fatness levels.
	/// </summary>
	static SkinsManager AddSkins (GameObject gameObject) {
		var skinsManager = gameObject.AddComponent<SkinsManager> ();
		for (int skin = 0; skin < 3; skin++) {
			var bodys = Host.Sprites ("skin" + skin + " body", 7);
			var legs = Host.Sprites ("skin" + skin + " leg", 7);
			// Zip pairs body i with leg i, so fatness level i of skin 1 draws skin1 body i and
			// skin1 leg i.
			skinsManager.skins.Add (new SkinsManager.Skin { fatness = bodys.Zip (legs, (body, leg) => new SkinsManager.Fatness { body = body, leg = leg }).ToList () });
		}
		return skinsManager;
	}

	static void AddCalories () {
		var calories = Host.Make ("Calories", -2, 4);
		calories.AddComponent<Text> ();
		calories.AddComponent<Calories> ();
	}

	static void BuildMain () {
		// Each BuildMain replaces the static main camera.
		Camera.main = Host.Make ("Camera", 0, 0).AddComponent<Camera> ();
		Host.Make ("Score", 0, 4).AddComponent<Text> ();
		Host.Make ("HighScore", 2, 4).AddComponent<Text> ();
		Host.AddCalories ();
		var ads = Host.Make ("Ads", 0, -5);
		var adSender = ads.AddComponent<AdSender> ();
		ads.AddComponent<AdManager> ();
		ads.AddComponent<UnityAdsManager> ();
		// Body and both legs are three separate renderers on the player object itself.
		var player = Host.Make ("Player", 0, -3).AddComponent<Player> ();
		player.skinsManager = Host.AddSkins (player.gameObject);
		player.body = player.gameObject.AddComponent<SpriteRenderer> ();
		player.leftLeg = player.gameObject.AddComponent<SpriteRenderer> ();
		player.rightLeg = player.gameObject.AddComponent<SpriteRenderer> ();
		player.bodys = Host.Sprites ("body", 7);
		player.legs = Host.Sprites ("leg", 7);
		var gameplay = Host.Make ("Gameplay", 0, 0);
		var manager = gameplay.AddComponent<Manager> ();
		manager.adSenderScript = adSender;
		manager.playerScript = player;
		manager.goodSlider = gameplay.AddComponent<Slider> ();
		var menu = Host.Make ("Menu", 0, 0);
		menu.AddComponent<MenuButtons> ();
		var gameMenu = menu.AddComponent<GameMenu> ();
		gameMenu.playerScript = player;
		gameMenu.menuCanvas = menu;
		gameMenu.gameplayObject = gameplay;
		gameMenu.gInput = Host.Make ("Input", 0, -4);
		// While inactive, Input is skipped by Find, show, Awake and frames.
		gameMenu.gInput.SetActive (false);
		var generator = Host.Make ("Generator", 0, 8).AddComponent<Generator> ();
		generator.itemsGood = Host.Sprites ("good", 3);
		generator.itemsBad = Host.Sprites ("bad", 3);
		generator.itemsDead = Host.Sprites ("syringe", 1);
		generator.@object = new GameObject ("Item");
		// Taken out of the scene, so the prefab gets no Awake, Update or show line; Instantiate
		// puts each copy back in.
		GameObject.scene.Remove (generator.@object);
		generator.@object.AddComponent<SpriteRenderer> ();
		var item = generator.@object.AddComponent<Object> ();
		// Every clone shares this Catch object, as Instantiate copies the reference.
		item.catchPoint = Host.Make ("Catch", 0, -2.5f);
		item.col = generator.@object.AddComponent<Collider2D> ();
		var timer = Host.Make ("Timer", 0, 4.5f);
		timer.AddComponent<Text> ();
		timer.AddComponent<GlobalTimer> ().sliderObject = timer.AddComponent<Slider> ();
		var tutorial = Host.Make ("Tutorial", 0, 0);
		// Starts disabled, so show lists the image as hidden.
		tutorial.AddComponent<Image> ().enabled = false;
		tutorial.AddComponent<Tutorial> ();
		var sound = Host.Make ("Music", 3, 4).AddComponent<SoundManager> ();
		sound.gameMusic = sound.gameObject.AddComponent<AudioSource> ();
		sound.gameSounds = Host.Make ("Sounds", 3, 3.5f).AddComponent<AudioSource> ();
		sound.buttonImage = sound.gameObject.AddComponent<Image> ();
		sound.buttonOn = new Sprite { name = "music on" };
		sound.buttonOff = new Sprite { name = "music off" };
		Host.Make ("Cloud", -3, 3).AddComponent<Cloud> ();
		Host.Make ("Cloud", 1, 2).AddComponent<Cloud> ();
	}

	static void BuildSkins () {
		var skinsManager = Host.AddSkins (Host.Make ("Skins", 0, 0));
		skinsManager.gameObject.AddComponent<BackButton> ();
		Host.AddCalories ();
		var previews = new Skin[3];
		for (int i = 0; i < previews.Length; i++) {
			// Previews stand 3 apart, at x 0, 3 and 6, and cost 0, 40 and 80 kcal.
			var preview = Host.Make ("Skin" + i, 3 * i, 0);
			previews [i] = preview.AddComponent<Skin> ();
			previews [i].skinsManager = skinsManager;
			previews [i].nam = "skin" + i;
			previews [i].num = i;
			previews [i].cost = 40 * i;
			previews [i].body = preview.AddComponent<Image> ();
			previews [i].legLeft = preview.AddComponent<Image> ();
			previews [i].legRight = preview.AddComponent<Image> ();
		}
		var shop = Host.Make ("Shop", 0, -3).AddComponent<SkinsUpdate> ();
		shop.skins = previews;
		shop.buyImage = shop.gameObject.AddComponent<Image> ();
		shop.nameText = Host.Make ("Name", 0, 3).AddComponent<Text> ();
		shop.costText = Host.Make ("Cost", 0, -4).AddComponent<Text> ();
		shop.selection = Host.Make ("Selection", 0, -2);
	}

	static void BuildTutorial () {
		var exit = Host.Make ("Exit", 0, 0);
		exit.AddComponent<Collider2D> ();
		exit.AddComponent<exitTut> ();
		Host.Make ("Back", 0, -4).AddComponent<BackButton> ();
	}
}
