// One short test a job through the example host's scenes, then the rules that the jobs rest on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor resets the shared statics and
/// reloads before every test; the assembly attribute runs the tests one at a time because they all
/// share that static state.
/// </summary>
public class Jobs {
	/// <summary>
	/// A first start: cleared PlayerPrefs, tutorial seen, the statics a new process has, the main scene.
	/// </summary>
	public Jobs () {
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("tutorial", 1);
		Time.timeScale = 1;
		Manager.highscore = 0;
		GameMenu.play = false;
		GlobalTimer.timer = 0;
		Host.Load ("Scene");
	}

	static IEnumerable<GameObject> Items () {
		// Instantiate names every copy of the Item prefab this way.
		return GameObject.scene.Where (g => g.name == "Item(Clone)");
	}

	static string Output (Action action) {
		var console = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		action ();
		// Restored after the action, so later output goes back to the runner's console.
		Console.SetOut (console);
		return output.ToString ();
	}

	/// <summary>
	/// Starts a run with the generator off, so that only the items a test drops fall.
	/// </summary>
	static void Play () {
		Host.Run ("send Menu Play");
		Generator.Disable ();
	}

	/// <summary>
	/// Drops an item of that kind, puts the player in its lane or the next one, and runs frames until it is caught or missed.
	/// </summary>
	static void Drop (int kind, bool catchIt = true) {
		Generator.Spawn (kind);
		// The newest copy is the one just spawned.
		var item = (Object)Jobs.Items ().Last ().GetComponent (typeof (Object));
		var lane = (int)item.transform.position.x;
		// The cast truncates x to a lane, and a miss takes the next lane to the right, or lane 1
		// from lane 2; lane -2, for example, is missed from -1.
		Player.actualMove = catchIt ? lane : lane == 2 ? 1 : lane + 1;
		while (!item.consumed) {
			Host.Frame ();
		}
	}

	[Fact]
	public void PlaySlidesTheMenuAwayAndDropsTheFirstItemTwoSecondsLater () {
		// Main reads this script from standard input: 95 frames and then 10, so the first show
		// comes before the two-second mark and the second after it.
		Console.SetIn (new StringReader ("send Menu Play\nwait 1.9\nshow\nwait 0.2\nshow\n"));
		// Show prints Camera first, so part 1 is the first show and part 2 the second; part 0
		// holds what was printed before.
		var shown = Jobs.Output (() => Host.Main (new string [0])).Split ("Camera");
		Assert.Contains ("Score (0, 4) text \"0\"", shown [1]);
		Assert.DoesNotContain ("Item", shown [1]);
		Assert.Contains ("Item(Clone)", shown [2]);
		Assert.True (GameObject.Find ("Menu").transform.position.y > 14);
		Assert.True (GameObject.Find ("Gameplay").transform.position.y > -0.1f);
	}

	[Fact]
	public void ArrowKeysAndButtonsMoveThePlayerAndStopAtTheOuterLanes () {
		Jobs.Play ();
		// From lane 0, the key, the button and the key again give -1, -2 and -2 again, as the
		// outer lane holds.
		Host.Run ("key LeftArrow");
		Host.Run ("send Player MoveLeft");
		Host.Run ("key LeftArrow");
		Assert.Equal (-2, Player.actualMove);
		// 25 frames let the player reach that lane, to two decimals.
		Host.Run ("wait 0.5");
		Assert.Equal (-2, Manager.player.transform.position.x, 2);
		// Five steps right from -2 would pass 3 but stop at 2.
		for (int i = 0; i < 5; i++) {
			Host.Run ("send Player MoveRight");
		}
		Assert.Equal (2, Player.actualMove);
	}

	[Fact]
	public void ItemsSpawnInALaneAndFall () {
		Host.Run ("send Menu Play");
		// 105 frames are just past two seconds, so exactly one item exists.
		Host.Run ("wait 2.1");
		var item = Jobs.Items ().Single ().transform;
		Assert.Contains (item.position.x, new [] { -2f, -1f, 0f, 1f, 2f });
		var y = item.position.y;
		Host.Run ("wait 0.5");
		Assert.InRange (y - item.position.y, 2.4f, 8.6f);
	}

	[Fact]
	public void CatchesScoreAndMoveTheSliderAndAHazardEndsTheRun () {
		Jobs.Play ();
		// Kind 0 takes a fatness level off and kind 1 adds one, both scoring; kind 2 ends the run
		// with no point.
		Jobs.Drop (0);
		Assert.Equal (1, Manager.score);
		Assert.Equal (2, Player.actualFatness);
		Assert.Equal (0.7f, Manager.sliderPoints, 3);
		Jobs.Drop (1);
		Assert.Equal (2, Manager.score);
		Assert.Equal (3, Player.actualFatness);
		Assert.Equal (0.5f, Manager.sliderPoints, 3);
		Jobs.Drop (2);
		Assert.Equal (2, Manager.score);
		Assert.False (GameMenu.play);
	}

	[Fact]
	public void ThePlayerIsDrawnFromTheSelectedSkinAtItsFatness () {
		// Fatness 3 at the start draws body 3 of skin 2; the right leg comes from the player's own
		// leg sprites, not the skin's.
		PlayerPrefs.SetInt ("skin", 2);
		Jobs.Play ();
		Assert.Equal ("skin2 body 3", Manager.player.body.sprite.name);
		Jobs.Drop (1);
		Assert.Equal ("skin2 body 4", Manager.player.body.sprite.name);
		Assert.Equal ("leg 4", Manager.player.rightLeg.sprite.name);
	}

	[Fact]
	public void TheTimerRestartsOnACatchAndEndsTheRunOnceAtZero () {
		Jobs.Play ();
		// 50 frames take the timer from 6s to 5s; a catch puts it back to 6s after one more frame.
		Host.Run ("wait 1");
		Assert.Equal ("5s", GlobalTimer.timerText.text);
		Jobs.Drop (0);
		Host.Frame ();
		Assert.Equal ("6s", GlobalTimer.timerText.text);
		// 305 frames run it out, and a counter of 1 after a further second shows the end was
		// counted once, not once a frame.
		Host.Run ("wait 6.1");
		Assert.False (GameMenu.play);
		Assert.Equal ("0s", GlobalTimer.timerText.text);
		Host.Run ("wait 1");
		Assert.Equal (1, Manager.adSender.counter);
	}

	[Fact]
	public void GameOverSavesTheHighscoreClearsItemsAndBringsTheMenuBack () {
		Host.Run ("send Menu Play");
		// One point, then death, saves a highscore of 1.
		Manager.Success ();
		Manager.Dead ();
		Assert.Equal (1, PlayerPrefs.GetInt ("highscore"));
		Assert.Empty (Jobs.Items ());
		// Once the run is over, Gen drops nothing.
		Generator.Gen ();
		Assert.Empty (Jobs.Items ());
		Host.Run ("wait 2");
		Assert.Equal ("0s", GlobalTimer.timerText.text);
		Assert.True (GameObject.Find ("Menu").transform.position.y < 0.1f);
	}

	[Fact]
	public void EachCatchEarnsFivePlusTheNewScore () {
		Jobs.Play ();
		Jobs.Drop (0);
		Jobs.Drop (1);
		// A catch earns 5 plus the new score: 5 + 1 for the first and 5 + 2 for the second, 13 in
		// all.
		Assert.Equal ("kcal:13", Calories.text.text);
		Assert.Equal (13, PlayerPrefs.GetInt ("calories"));
	}

	[Fact]
	public void SkinsAreBrowsedBoughtSelectedAndPlayed () {
		PlayerPrefs.SetInt ("calories", 50);
		Host.Run ("send Menu Skins");
		// Dragging -3 centres Skin1, which costs 40 kcal; buying from 50 leaves 10 and hides the
		// buy image, and selecting moves the selection to x 0.
		Host.Run ("drag -3");
		var shop = (SkinsUpdate)GameObject.Find ("Shop").GetComponent (typeof (SkinsUpdate));
		Assert.Equal ("skin1", shop.nameText.text);
		Assert.Equal ("40 kcal", shop.costText.text);
		Assert.Equal (1, shop.buyImage.color.a);
		Host.Run ("send Shop Buy");
		Host.Run ("send Shop Select");
		Assert.Equal ("kcal:10", Calories.text.text);
		Assert.Equal (0, shop.buyImage.color.a);
		Assert.Equal (0, shop.selection.transform.position.x);
		Host.Run ("send Skins Back");
		Host.Run ("send Menu Play");
		Assert.Equal ("skin1 body 3", Manager.player.body.sprite.name);
	}

	[Fact]
	public void MusicAndSoundButtonsToggleAndKeepTheirStateOnTheNextLoad () {
		Host.Run ("send Music MusicButton");
		Host.Run ("send Music SoundsButton");
		// Pass 0 checks the toggled state as it stands, and pass 1 checks it after a reload.
		for (int load = 0; load < 2; load++) {
			Assert.Equal (1, SoundManager.music.volume);
			Assert.Equal ("music on", ((SoundManager)GameObject.Find ("Music").GetComponent (typeof (SoundManager))).buttonImage.sprite.name);
			Assert.Equal (0, SoundManager.sounds.volume);
			Host.Load ("Scene");
		}
	}

	[Fact]
	public void TheTutorialShowsOnTheFirstRunOnlyAndItsSceneReturnsOnATap () {
		// With the tutorial not yet seen, Play shows it and pauses time; Out hides it and starts
		// the run.
		PlayerPrefs.SetInt ("tutorial", 0);
		Host.Run ("send Menu Play");
		Assert.True (Tutorial.image.enabled);
		Assert.Equal (0, Time.timeScale);
		Host.Run ("send Tutorial Out");
		Assert.False (Tutorial.image.enabled);
		Assert.True (GameMenu.play);
		// A second Action shows nothing and puts time back to 1.
		Tutorial.Action ();
		Assert.False (Tutorial.image.enabled);
		Assert.Equal (1, Time.timeScale);
		Host.Run ("send Menu Tutorial");
		Host.Run ("send Exit OnMouseDown");
		Assert.NotNull (GameObject.Find ("Menu"));
	}

	[Fact]
	public void MenuButtonsOpenTheStoreAndLoadTheScenesAndBackReturns () {
		// OpenURL prints the store link instead of opening it.
		Assert.Contains ("OpenURL http://store.example/", Jobs.Output (() => Host.Run ("send Menu Shop")));
		Host.Run ("send Menu Skins");
		Assert.NotNull (GameObject.Find ("Shop"));
		Host.Run ("send Skins Back");
		Host.Run ("send Menu Tutorial");
		Assert.NotNull (GameObject.Find ("Exit"));
		Host.Run ("send Back Back");
		Assert.NotNull (GameObject.Find ("Menu"));
	}

	[Fact]
	public void CloudsDriftRightAndWrapToTheLeftEdge () {
		var cloud = GameObject.Find ("Cloud").transform;
		var x = cloud.position.x;
		Host.Run ("wait 1");
		Assert.InRange (cloud.position.x - x, 0.19f, 0.51f);
		cloud.position.x = 5.01f;
		Host.Frame ();
		Assert.Equal (-5, cloud.position.x);
	}

	[Fact]
	public void AdsLoadAtStartAndEveryFourthGameOverShowsTheInterstitial () {
		Assert.Contains ("[banner ad", Jobs.Output (() => Host.Load ("Scene")));
		for (int run = 1; run <= 8; run++) {
			var output = Jobs.Output (() => {
				Manager.GameOver ();
				Host.Frame ();
			});
			// Of eight game overs, only the 4th and the 8th show the interstitial.
			Assert.Equal (run % 4 == 0, output.Contains ("[interstitial ad"));
		}
		Assert.Contains ("[unity ad", Jobs.Output (() => Host.Run ("send Ads ShowUnityAd")));
	}

	[Fact]
	public void ResetPrefsWipesSavedProgressWhenItsSceneLoads () {
		PlayerPrefs.SetInt ("calories", 30);
		// ResetPrefs comes first in the scene, ahead of the Calories object that shows kcal.
		Host.Load ("Scene", true);
		Assert.Equal ("kcal:0", Calories.text.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("calories"));
	}

	[Fact]
	public void GeneratorKeepsTheStreakAndHazardRulesAndStopsWhenDisabled () {
		Host.Run ("send Menu Play");
		var tags = new List<string> ();
		for (int i = 0; i < 200; i++) {
			Generator.Gen ();
			tags.Add (Jobs.Items ().Last ().tag);
		}
		// First letters of the food tags, g or b, in drop order; hazards are left out of the
		// streaks.
		var food = string.Concat (tags.Where (t => t != "dead").Select (t => t [0]));
		// At most three good or two bad items come in a row.
		Assert.DoesNotContain ("gggg", food);
		Assert.DoesNotContain ("bbb", food);
		Assert.Contains ("dead", tags);
		// Hazards fall only at even indexes from 2 on.
		Assert.All (Enumerable.Range (0, 200).Where (i => tags [i] == "dead"), i => Assert.True (i >= 2 && i % 2 == 0));
		Generator.Disable ();
		Generator.Gen ();
		// Once the generator is disabled, Gen adds nothing, so the count stays at 200.
		Assert.Equal (200, Jobs.Items ().Count ());
	}

	[Fact]
	public void ObjectMinimumSpeedFollowsTheScoreBands () {
		// The pairs sample the bands: 9 and 10 give 5, 15 gives 6, 25 gives 7 and 31 gives 8.
		foreach (var (score, minSpeed) in new [] { (9, 5), (10, 5), (15, 6), (25, 7), (31, 8) }) {
			Manager.score = score;
			// A bare item in no scene, with Start called directly.
			var item = new Object ();
			item.Start ();
			Assert.Equal (minSpeed, item.minSpeed);
			Assert.InRange (item.speed, minSpeed, 17);
		}
	}

	[Fact]
	public void AMissedItemBringsTheNextOneOnce () {
		Jobs.Play ();
		Host.Run ("wait 2.1");
		Generator.Enable ();
		Jobs.Drop (1, false);
		Host.Run ("wait 0.3");
		Assert.Equal (2, Jobs.Items ().Count ());
		Assert.Equal (0, Manager.score);
	}

	[Fact]
	public void ManagerEndsTheRunOnTheThirdGoodOrBadCatchInARow () {
		foreach (var kind in new [] { 0, 1 }) {
			Jobs.Play ();
			// Two of a kind keep the run going and the third ends it, for good and bad alike; the
			// next Play starts over.
			Jobs.Drop (kind);
			Jobs.Drop (kind);
			Assert.True (GameMenu.play);
			Jobs.Drop (kind);
			Assert.False (GameMenu.play);
		}
	}

	[Fact]
	public void TheSavedHighscoreShowsOnLoadAndALowerScoreLeavesIt () {
		// The first run scores 2 before the hazard, and the second scores 1, which leaves the
		// saved 2.
		Jobs.Play ();
		Jobs.Drop (0);
		Jobs.Drop (1);
		Jobs.Drop (2);
		Jobs.Play ();
		Jobs.Drop (0);
		Jobs.Drop (2);
		Assert.Equal (2, PlayerPrefs.GetInt ("highscore"));
		Assert.Equal ("2", Manager.highscoreText.text);
		PlayerPrefs.SetInt ("highscore", 3);
		Host.Load ("Scene");
		Assert.Equal ("3", Manager.highscoreText.text);
	}

	[Fact]
	public void SkinsUpdateRefusesBuyingWithoutCaloriesOrTwiceAndSelectingALockedSkin () {
		// 39 kcal is one short of Skin1's 40, so Buy changes nothing and Select of the locked skin
		// keeps skin 0.
		PlayerPrefs.SetInt ("calories", 39);
		Host.Run ("send Menu Skins");
		Host.Run ("drag -3");
		Host.Run ("send Shop Buy");
		Host.Run ("send Shop Select");
		Assert.Equal (0, PlayerPrefs.GetInt ("unlocked1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("skin"));
		PlayerPrefs.SetInt ("unlocked1", 1);
		// Unlocked and at 40 kcal, Buy still takes nothing, as the skin is already owned.
		Calories.Add (1);
		Host.Run ("send Shop Buy");
		Assert.Equal (40, Calories.Get ());
	}

	[Fact]
	public void PlayerSpriteStaysAsItWasAtFatnessZeroAndBeyondTheLastBody () {
		Jobs.Play ();
		// From fatness 2, the second slim reaches 0 and leaves body 1 drawn; from 5, the second
		// fat would pass body 6, the last of seven, and leaves it.
		Player.actualFatness = 2;
		Manager.player.GetSlim ();
		Manager.player.GetSlim ();
		Assert.Equal ("skin0 body 1", Manager.player.body.sprite.name);
		Player.actualFatness = 5;
		Manager.player.GetFat ();
		Manager.player.GetFat ();
		Assert.Equal ("skin0 body 6", Manager.player.body.sprite.name);
	}
}
