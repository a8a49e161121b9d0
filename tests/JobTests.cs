/*
 * Tests the game's scripts by loading scenes that Example.Register builds on the stub host,
 * setting and reading saved PlayerPrefs ints, firing triggers by tag with Hit, and advancing the
 * host clock with Host.Frame to time delayed effects. The constructor resets the static state the
 * tests read before each test. Load follows every scene load with one 0.1 s frame, so every Start
 * has run before any assertion. Play takes a zero-based level index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine's state is static: one class, so the tests run one at a time.
public class JobTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this clears saved ints, the static vehicle
	/// index and touches, and registers scenes with fresh prefabs every time.
	/// </summary>
	public JobTests ()
	{
		PlayerPrefs.DeleteAll ();
		VehicleSelection.SelectedVehicleIndex = 0;
		Input.touches = new Touch[0];
		Example.Register ();
	}

	/// <summary>
	/// The stub's LoadLevel only wakes objects; this frame runs Start, Update and LateUpdate once.
	/// </summary>
	static void Load (string scene)
	{
		Application.LoadLevel (scene);
		Host.Frame (0.1f);
	}

	/// <summary>
	/// Both keys are saved before loading; Play (1) is the second level, whose data are Levels[1]
	/// and ScarryPoints[1].
	/// </summary>
	static ScarryController Play (int level)
	{
		PlayerPrefs.SetInt ("SelectedLevel", level);
		PlayerPrefs.SetInt ("TotalLevels", 3);
		Load ("Gameplay");
		return ScarryController.instance;
	}

	/// <summary>
	/// Looks the tag up among active objects; Player finds the spawned vehicle, PlayerCollider the
	/// separate collider object, and an unmatched tag throws on the null result.
	/// </summary>
	static void Hit (GameObject zone, string tag) => zone.SendMessage ("OnTriggerEnter", GameObject.FindWithTag (tag).GetComponent<Collider> ());

	[Fact]
	public void VehicleMenuGrantsCoinsOnceAndShowsFirstVehicle ()
	{
		Load ("VehicleSelection");
		var vs = Host.Find<VehicleSelection> ();
		Assert.Equal ("10000", vs.TotalCoins.text);
		// With no saved balance the menu is expected to show 10000; a stored 5 must then survive a
		// reload unchanged.
		Assert.Equal ("Vehicle0(Clone)", vs.SelectedVehicle.name);
		Assert.Equal (vs.SpawnTransform.position, vs.SelectedVehicle.transform.position);
		PlayerPrefs.SetInt ("TotalCoins", 5);
		Load ("VehicleSelection");
		Assert.Equal ("5", Host.Find<VehicleSelection> ().TotalCoins.text);
	}

	[Fact]
	public void BrowsingWrapsShowsOnePreviewAndItsLock ()
	{
		PlayerPrefs.SetInt ("Vehicle2", 1);
		Load ("VehicleSelection");
		var vs = Host.Find<VehicleSelection> ();
		var first = vs.SelectedVehicle;
		// From index 0, previous wraps to 2; the old preview must be destroyed, which Assert.False
		// reads through Object's bool conversion.
		vs.SelectPreviousVehicle ();
		Assert.False (first);
		Assert.Equal ("Vehicle2(Clone)", vs.SelectedVehicle.name);
		Assert.True (vs.UnlockedGO.activeSelf);
		Assert.False (vs.LockedGO.activeSelf);
		vs.SelectNextVehicle ();
		// 2 to 0 to 1: Vehicle1 is not owned, so it shows as locked with its price of 4000.
		vs.SelectNextVehicle ();
		Assert.Equal ("Vehicle1(Clone)", vs.SelectedVehicle.name);
		Assert.True (vs.LockedGO.activeSelf);
		Assert.Equal ("4000", vs.CurrentVehicleCoins.text);
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWithEnoughCoins ()
	{
		Load ("VehicleSelection");
		var vs = Host.Find<VehicleSelection> ();
		vs.TryUnlockSelectedVehicle ();
		// 10000 - 1000 = 9000. With 3999 coins, Vehicle1 at 4000 must stay locked and the balance
		// stay unchanged.
		Assert.Equal (9000, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal ("9000", vs.TotalCoins.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("Vehicle0"));
		Assert.True (vs.UnlockedGO.activeSelf);
		vs.SelectNextVehicle ();
		PlayerPrefs.SetInt ("TotalCoins", 3999);
		vs.TryUnlockSelectedVehicle ();
		Assert.Equal (3999, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Vehicle1"));
		Assert.True (vs.LockedGO.activeSelf);
	}

	[Fact]
	public void PlayAndLevelsSaveTheVehicleAndLoadTheirScene ()
	{
		Load ("VehicleSelection");
		Host.Find<VehicleSelection> ().SelectNextVehicle ();
		Host.Find<VehicleSelection> ().LevelSelection ();
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedVehicle"));
		Assert.NotNull (Host.Find<LevelSelectionManager> ());
		Load ("VehicleSelection");
		// Gameplay is loaded straight from the vehicle menu and is still expected to spawn
		// Vehicle1.
		Host.Find<VehicleSelection> ().StartGameplay ();
		Assert.Equal ("Vehicle1(Clone)", Host.Find<GameplayController> ().SelectedVehicle.name);
	}

	[Fact]
	public void LevelMenuOpensLevelsByTheirKeyAndLoadsTheChosenOne ()
	{
		PlayerPrefs.SetInt ("Level2", 1);
		Load ("LevelSelection");
		var ls = Host.Find<LevelSelectionManager> ();
		Assert.Equal (3, PlayerPrefs.GetInt ("TotalLevels"));
		// Only the Level2 key is set, and only the second lock image is expected to be active;
		// TotalLevels comes out as 3.
		Assert.Equal (new[] { false, true, false }, Array.ConvertAll (ls.levels, l => l.lockedImage.activeSelf));
		ls.SelectedLevel (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedLevel"));
		Assert.NotNull (Host.Find<GameplayController> ());
	}

	[Fact]
	public void LevelStartPlacesVehicleCameraObjectsAndFinish ()
	{
		PlayerPrefs.SetInt ("SelectedVehicle", 1);
		Play (1);
		var gc = Host.Find<GameplayController> ();
		var vehicle = gc.SelectedVehicle.transform;
		var level = gc.Levels[1];
		Assert.Equal ("Vehicle1(Clone)", gc.SelectedVehicle.name);
		Assert.Equal (level.Startposition.position, vehicle.position);
		Assert.Same (vehicle, gc.VehicleCamera.Target);
		// 15 from VehicleCameraInitialHeight and 90 from level 1's start yaw; the camera's
		// position equals the vehicle's after the LateUpdate of Load's frame.
		Assert.Equal (new Vector3 (15, 90, 0), gc.VehicleCamera.transform.localEulerAngles);
		Assert.Equal (vehicle.position, gc.VehicleCamera.transform.position);
		Assert.True (level.GameobjectsToEnable[0].activeSelf);
		Assert.False (level.GameobjectsToDisable[0].activeSelf);
		// Level 0's road was built active, yet it is expected to be off when level 1 plays.
		Assert.False (gc.Levels[0].GameobjectsToEnable[0].activeSelf);
		Assert.Equal ("Level1Rocks(Clone)", GameObject.FindWithTag ("Spawn").name);
		Assert.Equal (level.Finishposition.position, Host.Find<GameCompleteTrigger> ().transform.position);
		Assert.True (gc.NextButton.activeSelf);
		Assert.Equal (0.01f, Time.fixedDeltaTime);
		Play (2);
		// On the last level the Next button is expected to be hidden.
		Assert.False (Host.Find<GameplayController> ().NextButton.activeSelf);
	}

	[Fact]
	public void FinishCompletesFourSecondsAfterThePlayerOnlyOnce ()
	{
		Play (0);
		var finish = Host.Find<GameCompleteTrigger> ().gameObject;
		var screen = GameplayScreensHandler.instance.LevelCompleteScreen;
		// The PlayerCollider object must not complete the level; only the vehicle does.
		Hit (finish, "PlayerCollider");
		Host.Frame (5);
		Assert.False (screen.activeSelf);
		Hit (finish, "Player");
		Host.Frame (3.9f);
		Assert.False (screen.activeSelf);
		// 3.9 + 0.1 makes exactly 4 s on the host's decimal clock, the moment the screen is
		// expected.
		Host.Frame (0.1f);
		Assert.True (screen.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level1"));
		PlayerPrefs.SetInt ("Level1", 0);
		// With the key cleared, a second entry must not complete the level again.
		Hit (finish, "Player");
		Host.Frame (5);
		Assert.Equal (0, PlayerPrefs.GetInt ("Level1"));
	}

	[Fact]
	public void ScaryPointShowsGhostAlarmTimerAndLightsButton ()
	{
		var sc = Play (1);
		Assert.Equal (new[] { false, true, false }, Array.ConvertAll (sc.ScarryPoints, p => p.activeSelf));
		// The vehicle is ignored; only the PlayerCollider object wakes the point.
		Hit (sc.ScarryPoints[1], "Player");
		Assert.False (sc.Ghosts[1].activeSelf);
		Hit (sc.ScarryPoints[1], "PlayerCollider");
		Assert.True (sc.Ghosts[1].activeSelf);
		Assert.True (sc.carAlarm.isPlaying);
		Assert.True (sc.LightsButton.activeSelf);
		Assert.False (sc.ScarryPoints[1].activeSelf);
		Host.Frame (3);
		// 30 - 3 = 27 whole seconds; the ghost is expected gone at 3 + 7 = 10 s.
		Assert.Equal ("27", sc.Timer.GetComponent<Text> ().text);
		Host.Frame (7);
		Assert.False (sc.Ghosts[1].activeSelf);
	}

	[Fact]
	public void LightsOffResetsTimerDropsSkeletonAndCompletesOnlyAtAFinishPoint ()
	{
		var sc = Play (1);
		var lights = GameObject.FindWithTag ("CarLights");
		Hit (sc.ScarryPoints[1], "PlayerCollider");
		Host.Frame (5);
		sc.LightsButtonPressed ();
		Assert.False (lights.activeSelf || sc.Timer.activeSelf || sc.LightsButton.activeSelf);
		Assert.True (sc.SkeletonAnim.GetBool ("Fall"));
		// The lights-on button is expected at exactly 15 s after lights off, not at 14.9.
		Host.Frame (14.9f);
		Assert.False (sc.LightsOnButton.activeSelf);
		Host.Frame (0.1f);
		Assert.True (sc.LightsOnButton.activeSelf);
		Host.Frame (10);
		// Point 1 is not tagged FinishPoint, so 25 s later the level is still not complete.
		Assert.False (GameplayScreensHandler.instance.LevelCompleteScreen.activeSelf);
		sc.Timer.SetActive (true);
		// A zero-second Update writes the stored time unchanged, so 30 shows that the countdown
		// was reset.
		Host.Frame (0);
		Assert.Equal ("30", sc.Timer.GetComponent<Text> ().text);

		sc = Play (2);
		Hit (sc.ScarryPoints[2], "PlayerCollider");
		sc.LightsButtonPressed ();
		// Point 2 is tagged FinishPoint, so the level is expected to complete 20 s after lights
		// off and to save the Level3 key.
		Host.Frame (19.9f);
		Assert.False (GameplayScreensHandler.instance.LevelCompleteScreen.activeSelf);
		Host.Frame (0.1f);
		Assert.True (GameplayScreensHandler.instance.LevelCompleteScreen.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level3"));
	}

	[Fact]
	public void LightsOnBringsLightsBackAndHidesButtonAndGhost ()
	{
		var sc = Play (0);
		var lights = GameObject.FindWithTag ("CarLights");
		Hit (sc.ScarryPoints[0], "PlayerCollider");
		sc.LightsButtonPressed ();
		// Turning the lights on at once is expected to bring them back and hide the ghost; after
		// 15 s the button shows, and a second call hides it.
		sc.TurnOnLights ();
		Assert.True (lights.activeSelf);
		Assert.False (sc.Ghosts[0].activeSelf);
		Host.Frame (15);
		sc.TurnOnLights ();
		Assert.False (sc.LightsOnButton.activeSelf);
	}

	[Fact]
	public void SkeletonFailsTheLevelOnlyForThePlayerCollider ()
	{
		var sc = Play (0);
		var failed = GameplayScreensHandler.instance.LevelFailedScreen;
		// The failed screen and death sound are expected only for the PlayerCollider object, not
		// for the vehicle.
		Hit (sc.SkeletonAnim.gameObject, "Player");
		Assert.False (failed.activeSelf || sc.death.isPlaying);
		Hit (sc.SkeletonAnim.gameObject, "PlayerCollider");
		Assert.True (failed.activeSelf && sc.death.isPlaying);
	}

	[Fact]
	public void ZoneTurnsItsObjectsOnForThePlayerOnly ()
	{
		Play (0);
		var zone = Host.Find<ObjectsEnabler> ();
		// The zone is the reverse of the scary points: the collider object is ignored, and the
		// vehicle shows the props.
		Hit (zone.gameObject, "PlayerCollider");
		Assert.False (zone.GameObjectstoEnable[0].activeSelf);
		Hit (zone.gameObject, "Player");
		Assert.True (zone.GameObjectstoEnable[0].activeSelf);
	}

	[Fact]
	public void MapMarkerStandsInBeyondDistanceOnly ()
	{
		Play (0);
		var marker = Host.Find<MidPoint> ();
		Host.Frame (0.1f);
		Assert.Equal (new Vector3 (0, 0, 250), marker.transform.position);
		Assert.True (marker.Image.enabled && !marker.MapPointImage.enabled);
		// Moved from z 1000 to z 100, the map point is expected to show its own image and the
		// marker to hide.
		marker.MapPoint.transform.position = new Vector3 (0, 0, 100);
		Host.Frame (0.1f);
		Assert.True (!marker.Image.enabled && marker.MapPointImage.enabled);
	}

	[Fact]
	public void SpritesFaceThePlayer ()
	{
		Play (1);
		// Compared to three decimals because Atan2 and Rad2Deg give floats.
		Assert.Equal (135, Host.Find<SpritelookAt> ().transform.localEulerAngles.y, 3);
	}

	[Fact]
	public void PinchZoomNeedsTwoTouchesAndClamps ()
	{
		Play (0);
		var cam = Host.Find<Camera> ();
		var spread = new Touch { position = new Vector2 (300, 0), deltaPosition = new Vector2 (20, 0) };
		// A still touch at the origin and one moving from 280 to 300: the gap grows by 20 and the
		// field of view drops from 60 to 50.
		Input.touches = new[] { new Touch (), spread };
		Host.Frame (0.1f);
		Assert.Equal (50, cam.fieldOfView);
		// One touch, then three touches: neither may change the zoom.
		Input.touches = new[] { spread };
		Host.Frame (0.1f);
		Input.touches = new[] { new Touch (), spread, spread };
		Host.Frame (0.1f);
		Assert.Equal (50, cam.fieldOfView);
		// The gap grows from 100 to 300, and the result is expected to be clamped at 0.1.
		spread.deltaPosition = new Vector2 (200, 0);
		Input.touches = new[] { new Touch (), spread };
		Host.Frame (0.1f);
		Assert.Equal (0.1f, cam.fieldOfView);
		// With orthographic on, the same pinch is expected to act on orthographicSize, clamped at
		// the same 0.1.
		cam.orthographic = true;
		Host.Frame (0.1f);
		Assert.Equal (0.1f, cam.orthographicSize);
	}

	[Fact]
	public void TogglesShowTheirStateAndHoldTheButton ()
	{
		Play (0);
		var sound = Host.Find<AdvancedToggle> ();
		var brake = Host.Find<ToggleButtonState> ();
		Assert.True (sound.Enabled.activeSelf && !sound.Disabled.activeSelf);
		Assert.False (brake.Button.isDown);
		// Both Toggles default to on; after they are set to off, SetValues swaps the sound images
		// and ReversePressed is expected to hold the brake button down.
		sound.T.isOn = brake.T.isOn = false;
		sound.SetValues ();
		brake.ReversePressed ();
		Assert.True (!sound.Enabled.activeSelf && sound.Disabled.activeSelf);
		Assert.True (brake.Button.isDown);
	}

	[Fact]
	public void MusicPlaysOnAcrossLoadsUntilDestroyed ()
	{
		Load ("VehicleSelection");
		Load ("LevelSelection");
		Assert.True (Music.instance);
		// Music must outlive two loads, and DestroyMusic must leave the instance false under
		// Object's bool conversion.
		Music.instance.DestroyMusic ();
		Assert.False (Music.instance);
	}

	[Fact]
	public void TestSetsThePhysicsStep ()
	{
		Load ("LevelSelection");
		Assert.Equal (0.03f, Time.fixedDeltaTime);
	}
}
