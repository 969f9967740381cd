/*
 * Exercises the fire-rescue build through the Game helper: each test restarts the build, runs
 * console commands and checks objects, printed output, prefs and the loaded level. xUnit makes a
 * new instance for each test, so the constructor's reset comes before every one.
 */
using System;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FireRescueTests
{
	static readonly string[] Locks = { "unLock2", "unLock3", "unLock4", "unLock5", "unLock6" };

	public FireRescueTests ()
	{
		// The flag is static and outlives a test that timed out, so it is cleared before the build
		// restarts.
		StaticClass.gameovershashka = false;
		Game.Start ("");
	}

	[Fact]
	public void LevelSelectShowsEveryLockWhenNoneIsStored ()
	{
		Game.Run ("frames 1");
		Assert.Equal (new[] { true, true, true, true, true }, Game.Shown (Locks));
	}

	[Fact]
	public void ChoosingALevelShowsLoadingAndLoadsIt ()
	{
		// The object is taken before the send, because the load at the end of that frame drops
		// this scene's objects and a later Find would return the new level's copy.
		GameObject loading = Player.Find ("loading");
		Game.Run ("send Canvas level3");
		Assert.True (loading.activeSelf);
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void LevelStartFillsTheFireSliderInScene3AndRunsTheTimer ()
	{
		Game.Run ("load 3", "frames 60");
		Assert.Equal (100, Game.Script<Slider> ("FireSlider").value);
		// "load 3" runs one frame and loads the level at its end. The 60 frames after that take 60
		// × 0.02 / 60 = 0.02 minutes off 2, which leaves 118.8 seconds, shown as 1:58.
		Assert.Equal ("1:58", Game.Script<Text> ("RemainingTimeText").text);
		Game.Run ("load 1", "frames 1");
		Assert.Equal (0, Game.Script<Slider> ("FireSlider").value);
	}

	[Fact]
	public void OnlyTheBusTriggerSwitchesToFirefighting ()
	{
		string[] firefighting = { "fountain", "camture", "followcame", "Firebtns" }, driving = { "maincam", "gameplaybtns", "carstop", "carmain" };
		Game.Run ("load 1", "trigger FireTruck Road");
		Assert.Equal (new[] { false, false, false, false, true, true, true, true }, Game.Shown ([.. firefighting, .. driving]));
		Game.Run ("trigger FireTruck BusTrigger");
		Assert.Equal (new[] { true, true, true, true, false, false, false, false }, Game.Shown ([.. firefighting, .. driving]));
	}

	[Fact]
	public void HeldDirectionsTurnTheWaterpipeUntilReleased ()
	{
		Game.Run ("load 1", "send Canvas leftdd", "frames 49");
		Transform pipe = Player.Find ("waterpipe").transform;
		// 50 frames at 30 degrees a second: 30 degrees about Z.
		Assert.Equal (Math.Sin (Math.PI / 12), pipe.rotation.z, 3);
		Game.Run ("send Canvas rightdd", "frames 20");
		Assert.Equal (Math.Sin (Math.PI / 12), pipe.rotation.z, 3);
		Game.Run ("send Canvas left", "frames 49", "send Canvas right", "frames 10");
		Assert.Equal (0, pipe.rotation.z, 3);
	}

	[Fact]
	public void EscapePausesAndResumeUndoesIt ()
	{
		Game.Run ("load 1");
		string output = Game.Run ("key Escape");
		// The static instance is the last ScoringScript awakened, which here is the truck's in
		// level 1.
		ScoringScript timer = ScoringScript.ScoringInstance;
		Assert.Equal (1, Game.Count (output, "Unity Ads asked for an ad"));
		Assert.False (timer.timestop);
		Assert.True (timer.GetComponent<AudioSource> ().mute);
		Assert.Equal (new[] { true, false, false, false }, Game.Shown ("pausemenuepaneel", "gameplay", "carmain", "carstop"));
		Game.Run ("send Canvas resume");
		Assert.True (timer.timestop);
		Assert.False (timer.GetComponent<AudioSource> ().mute);
		Assert.Equal (new[] { false, true, true, true }, Game.Shown ("pausemenuepaneel", "gameplay", "carmain", "carstop"));
	}

	[Fact]
	public void CompletingALevelUnlocksItAndAsksForOneAd ()
	{
		Game.Run ("load 4");
		// Two completions are sent, yet the test expects only one Heyzap request.
		string output = Game.Run ("send Canvas level1complete", "send Canvas level1complete");
		Assert.Equal (1, Game.Count (output, "Heyzap asked for an ad"));
		Assert.True (ScoringScript.ScoringInstance.Minutes > 999);
		Assert.Equal (4, PlayerPrefs.GetInt ("LockLevel", 1));
		Assert.Equal (new[] { false, true, false }, Game.Shown ("unLock4", "levelcomplete", "gameplay"));
		Game.Run ("key Escape");
		Assert.False (Game.Shown ("pausemenuepaneel")[0]);
		Game.Run ("load 2", "send Canvas level1complete");
		// Completing an earlier level must not lower the stored LockLevel.
		Assert.Equal (4, PlayerPrefs.GetInt ("LockLevel", 1));
		Game.Run ("load MainMenue", "frames 1");
		// With LockLevel at 4, the locks for levels 2 to 4 are hidden and those for 5 and 6 stay
		// shown.
		Assert.Equal (new[] { false, false, false, true, true }, Game.Shown (Locks));
	}

	[Fact]
	public void NextLevelFollowsOnAndWrapsAfterTheLast ()
	{
		Game.Run ("load 2", "send Canvas onNextLevel");
		Assert.Equal (3, Application.loadedLevel);
		Game.Run ("load 6", "send Canvas onNextLevel");
		// After level 6, the last in the build list, comes level 1 rather than the menu at index
		// 0.
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void RestartReloadsTheLevelWithItsTimerRunning ()
	{
		Game.Run ("load 2", "frames 10");
		ScoringScript before = ScoringScript.ScoringInstance;
		Time.timeScale = 0.5f;
		Game.Run ("send Canvas OnRestart", "frames 1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (2, Application.loadedLevel);
		// A reload builds a new ScoringScript, and its Awake takes over the static instance.
		Assert.NotSame (before, ScoringScript.ScoringInstance);
		Assert.True (ScoringScript.ScoringInstance.enabled && ScoringScript.ScoringInstance.Minutes < 2);
	}

	[Fact]
	public void MenuShowsLoadingAndLoadsTheMenuTwoSecondsLater ()
	{
		Game.Run ("load 1");
		string output = Game.Run ("send Canvas menue", "frames 95");
		Assert.Contains ("StartApp asked for an ad", output);
		Assert.True (Game.Shown ("loadig")[0]);
		// Counting the send's own frame, that is 96 frames, or 1.92 seconds, which is short of
		// two; ten more frames reach 2.12 seconds and the load runs.
		Assert.Equal (1, Application.loadedLevel);
		Game.Run ("frames 10");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void TimeOutShowsGameOverAndSlidesItDown ()
	{
		// One frame loads level 1. The next 5990 frames take 119.8 of the 120 seconds, so the last
		// 0.2 seconds run out about 10 frames into the following 15.
		Game.Run ("load 1", "frames 5990");
		Transform panel = Player.Find ("gameover").transform;
		Assert.Equal (new[] { false }, Game.Shown ("gameover"));
		Game.Run ("frames 15");
		Assert.Equal (new[] { true }, Game.Shown ("gameover"));
		Assert.False (ScoringScript.ScoringInstance.enabled);
		float y = panel.localPosition.y;
		// The panel has moved down from 400 but has not yet reached 0.
		Assert.InRange (y, 1, 399);
		Game.Run ("frames 1");
		Assert.Equal (y - 10, panel.localPosition.y);
		Game.Run ("frames 40");
		Assert.Equal (0, panel.localPosition.y);
	}

	[Fact]
	public void MenuPanelsSwap ()
	{
		Game.Run ("send Canvas panel2");
		Assert.Equal (new[] { false, true }, Game.Shown ("pannel1", "pannel2"));
		Game.Run ("send Canvas panel1");
		Assert.Equal (new[] { true, false }, Game.Shown ("pannel1", "pannel2"));
	}

	[Fact]
	public void ExitDialogNoStaysAndYesQuits ()
	{
		// Answering no must not raise an exception in any script.
		Assert.DoesNotContain ("Exception", Game.Run ("send Canvas no"));
		Assert.False (Scene.quit);
		Game.Run ("send Canvas yes");
		Assert.True (Scene.quit);
	}

	[Fact]
	public void ShareAndMoreHandOnTheLinks ()
	{
		string output = Game.Run ("send Canvas share", "send Canvas more");
		Assert.Contains ("Share: Super Heroes Emergency Rescue https://play.google.com/store/apps/details?id=com.milevio.superheroes.emergency.rescue", output);
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=MileVio", output);
	}

	[Fact]
	public void WrongCommandsAreReportedAndThePlayerGoesOn ()
	{
		// Each command fails in its own way: an unknown word, a missing object, an undefined
		// KeyCode, a scene outside the build list, and a message no component takes. None of these
		// stops the rest, and the menu stays loaded.
		string output = Game.Run ("jump", "send Nobody pause", "key Space", "load level9", "send Canvas nothing");
		Assert.Contains ("unknown command: jump", output);
		Assert.Contains ("no object Nobody", output);
		Assert.Contains ("cannot key Space", output);
		Assert.Contains ("Level 'level9' couldn't be loaded", output);
		Assert.Contains ("SendMessage nothing has no receiver!", output);
		Assert.Equal (0, Application.loadedLevel);
	}
}
