/*
 * Drives gunship missions through the Game and Player helpers. Each test starts a build for one
 * helicopter and loads a mission with Fly, then taps fixed screen points, steps frames and checks
 * transforms, weapon script fields, PlayerPrefs, Time.timeScale and the printed screen. The
 * helpers look objects up by name in the loaded scene, so Fly has to run first. Tests run one at a
 * time because they share Console output, PlayerPrefs and the time scale.
 */
using UnityEngine;
using Xunit;

public class GunshipTests
{
	// Screen points inside the buttons on a 1280 x 720 screen.
	const string Missile = "tap 845 605", AirStrike = "tap 678 605", Pause = "tap 1235 30", TapToFinish = "tap 640 60",
		DialogRestart = "tap 505 404", DialogMenu = "tap 819 402", PausedResume = "tap 398 404", PausedRestart = "tap 649 404", PausedMenu = "tap 891 402";

	/// <summary>
	/// Looks the helicopter up again on each read, so after a restart it returns the new scene's
	/// script and not the old one.
	/// </summary>
	static Helicopter_Weapon_Script Weapons {
		get { return Game.Script<Helicopter_Weapon_Script> ("Helicopter"); }
	}

	static Transform Helicopter {
		get { return Player.Find ("Helicopter").transform; }
	}

	/// <summary>
	/// Starts the build with "heli N" arguments, then loads the mission scene and steps one frame
	/// before the test goes on.
	/// </summary>
	static void Fly (int helicopter, int mission = 1)
	{
		Game.Start ("heli " + helicopter);
		Game.Run ("load " + mission, "frames 1");
	}

	[Fact]
	public void SlidersAndAxisFlyItAndTheGroundLiftsItBelow30 ()
	{
		Fly (0);
		Transform heli = Helicopter;
		// A tap at the right end of the bottom slider turns and banks the helicopter; a tap at its
		// centre stops the turn, so the heading holds over the next 50 frames.
		Game.Run ("tap 1100 684", "frames 20");
		Assert.True (heli.rotation.y > 0.05f && heli.rotation.z < -0.01f);
		Game.Run ("tap 640 684");
		Quaternion turned = heli.rotation;
		Game.Run ("frames 50");
		Assert.Equal (turned.y, heli.rotation.y, 2);
		float z = heli.position.z;
		// On the right-hand slider, a tap near the top moves the helicopter forward in z and one
		// near the bottom moves it back; once it is centred, the Vertical axis drives it.
		Game.Run ("tap 1216 80", "frames 10");
		Assert.True (heli.position.z > z + 1);
		z = heli.position.z;
		Game.Run ("tap 1216 640", "frames 20");
		Assert.True (heli.position.z < z - 1);
		z = heli.position.z;
		Game.Run ("tap 1216 360", "axis Vertical 1", "frames 10");
		Assert.True (heli.position.z > z);
		Assert.True (heli.position.y > 20);
		Game.Run ("axis Vertical 0");
		// At height 40, above 30, the ground no longer lifts it, so y stays exactly 40.
		heli.position = new Vector3 (0, 40, 0);
		Game.Run ("frames 10");
		Assert.Equal (40, heli.position.y);
	}

	[Fact]
	public void OnlyTheRank2HelicopterGetsMissilesAndAirStrikes ()
	{
		Fly (0);
		string screen = Game.Run ("screen");
		Assert.Contains ("button Pause_Off", screen);
		Assert.DoesNotContain ("Missiles", screen);
		Assert.DoesNotContain ("DropBombs", screen);
		Fly (1);
		screen = Game.Run ("screen");
		// Each button's rectangle is followed by its count label: 2 missiles and 1 air strike.
		Assert.Contains ("button Missiles_Off (780.8, 540.8, 128.0, 128.0)\nlabel \"2\"", screen);
		Assert.Contains ("button DropBombs_Off (614.5, 542.1, 128.0, 128.0)\nlabel \"1\"", screen);
	}

	[Fact]
	public void EachShotDestroysATargetWhileShotsAreLeft ()
	{
		Fly (1);
		Game.Run (Missile);
		Assert.Equal (1, Weapons.GuidedMissileCount);
		Assert.Equal (new[] { "Target2", "Target3" }, System.Array.ConvertAll (Weapons.TargetObjects, t => t.name));
		Assert.Null (Player.Find ("Target1"));
		// Only one air strike is left, so the second tap still plays TargetLocked but removes
		// nothing. At 120 the one remaining missile clears the last target and the extra tap
		// changes nothing.
		string output = Game.Run (AirStrike, AirStrike);
		Assert.Equal (2, Game.Count (output, "PlayOneShot TargetLocked"));
		Assert.Equal (0, Weapons.DropBombsCount);
		Assert.Single (Weapons.TargetObjects);
		Game.Run (Missile, Missile);
		Assert.Equal (0, Weapons.GuidedMissileCount);
		Assert.Empty (Weapons.TargetObjects);
	}

	[Fact]
	public void ClearingTheTargetsCompletesTheMission ()
	{
		Fly (0, 3);
		PlayerPrefs.SetInt (AppLevelData.MI24_LOCKED_KEY, 1);
		// With no targets left, the next frame completes mission 3: Level becomes 4 and the MI24
		// lock key is cleared.
		Weapons.TargetObjects = new GameObject[0];
		string screen = Game.Run ("frames 1", "screen");
		Assert.Equal (4, PlayerPrefs.GetInt ("Level", 1));
		Assert.Equal (0, PlayerPrefs.GetInt (AppLevelData.MI24_LOCKED_KEY, 1));
		Assert.Contains ("texture MissionComplete", screen);
		Assert.Contains ("texture TapToFinish", screen);
		Assert.DoesNotContain ("TapToFinish", Game.Run ("frames 25", "screen"));
		Assert.Contains ("texture Accomplished_title", Game.Run (TapToFinish, "frames 1", "screen"));
		Game.Run (DialogRestart, "frames 1");
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (3, Weapons.TargetObjects.Length);
		// Completing mission 1 and then going to the menu leaves Level at 4, so the stored level
		// does not drop.
		Game.Run ("load 1", "frames 1");
		Weapons.TargetObjects = new GameObject[0];
		Game.Run ("frames 1", TapToFinish, DialogMenu);
		Assert.Equal (4, PlayerPrefs.GetInt ("Level", 1));
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PauseFreezesTimeUntilResumed ()
	{
		Fly (0);
		// Pause sets timeScale to 0 at once. Resume sets it back to 1, restart replaces the
		// helicopter, and the menu loads scene 0 with timeScale at 1.
		Game.Run (Pause);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("texture Pause_title", Game.Run ("frames 1", "screen"));
		Game.Run (PausedResume, "frames 1");
		Assert.Equal (1, Time.timeScale);
		Transform heli = Helicopter;
		Game.Run (Pause, PausedRestart, "frames 1");
		Assert.NotSame (heli, Helicopter);
		Game.Run (Pause, PausedMenu);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ABulletHitOrNoHealthFailsTheMission ()
	{
		Fly (0);
		Vector3 at = Helicopter.position;
		// A Bullet collision fails the mission without stopping time. Running out of health fails
		// it on the next frame and sets timeScale to 0.
		Game.Run ("collide Helicopter Bullet");
		Assert.Contains ("texture Failed_title", Game.Run ("screen"));
		Assert.Equal (at, Player.Find ("ExplosionPrefab(Clone)").transform.position);
		Assert.Equal (at, Player.Find ("ExplosionPrefab1(Clone)").transform.position);
		Assert.False (Game.Shown ("gunshipheli")[0]);
		Assert.Equal (1, Time.timeScale);
		Transform heli = Helicopter;
		Game.Run (DialogRestart, "frames 1");
		Assert.NotSame (heli, Helicopter);
		Weapons.HealthValue = 0;
		Game.Run ("frames 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (GameStates.FAILED, GamePlayGUI.gameState);
		Game.Run (DialogMenu);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}
}
