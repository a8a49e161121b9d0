// The start: does Unity's part and no more. Registers the game's three scenes as the editor's
// scene files would hold them, wired as the inspector would, with placeholder objects for art,
// then loads the first and plays one session, printing what the player sees.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Example
{
	/// <summary>
	/// Makes a live scene object; during a scene build the host's Wake returns early, so SetActive
	/// here only records the flag, and Awake waits until the build ends.
	/// </summary>
	static GameObject Go (string name, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject (name) { tag = tag };
		g.SetActive (active);
		return g;
	}

	static T Add<T> (string name, string tag = "Untagged", bool active = true) where T : Component, new () => Go (name, tag, active).AddComponent<T> ();

	/// <summary>
	/// A bare transform on the ground plane with only a yaw; At ("Start1", 100, 0, 90) stands at
	/// (100, 0, 0) facing yaw 90.
	/// </summary>
	static Transform At (string name, float x, float z, float yaw)
	{
		var t = Go (name).transform;
		t.position = new Vector3 (x, 0, z);
		t.localEulerAngles = new Vector3 (0, yaw, 0);
		return t;
	}

	/// <summary>
	/// Fills Host.Scenes with one builder per scene name. Prefabs are made once here and shared by
	/// every later load, while each builder makes fresh objects every time Application.LoadLevel
	/// runs it. This must run before any load, because the lookup by name throws on a missing
	/// scene.
	/// </summary>
	public static void Register ()
	{
		// Prefabs: the vehicles, the finish marker and one spawn per level.
		var vehicles = new GameObject[3];
		var spawns = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			vehicles[i] = Host.Prefab ("Vehicle" + i);
			vehicles[i].tag = "Player";
			// Vehicle i costs 1000, 4000 or 8000 coins.
			vehicles[i].AddComponent<OffroadCarController> ().Price = new[] { 1000, 4000, 8000 }[i];
			var anchors = vehicles[i].AddComponent<OffroadCameraVehicleSettings> ();
			// Every camera anchor is the prefab's own transform; Instantiate re-points such fields
			// at the copy's components, so a spawned vehicle's anchors follow the spawned vehicle.
			anchors.Target = anchors.Point1 = anchors.Point2 = anchors.Point3 = anchors.Cantre = vehicles[i].transform;
			// Trigger and the tests' Hit send the body's Collider, so a spawned vehicle needs one
			// to reach the zone and finish triggers.
			vehicles[i].AddComponent<Collider> ();
			// Level i's spawn prefab carries the Spawn tag, which the level-start test uses to
			// find the live copy for level 1.
			spawns[i] = Host.Prefab ("Level" + i + "Rocks");
			spawns[i].tag = "Spawn";
		}
		// One finish prefab serves every level; the level-start test expects its copy at the
		// chosen level's Finishposition.
		var finish = Host.Prefab ("FinishMarker");
		finish.AddComponent<GameCompleteTrigger> ();

		Host.Scenes["VehicleSelection"] = () =>
		{
			var vs = Add<VehicleSelection> ("VehicleSelection");
			vs.AllGameplayVehicles = vehicles;
			// At (0, 0, 5) facing yaw 180; the vehicle test expects the previewed vehicle to stand
			// at this position.
			vs.SpawnTransform = At ("SpawnTransform", 0, 5, 180);
			vs.TotalCoins = Add<Text> ("TotalCoins");
			vs.CurrentVehicleCoins = Add<Text> ("CurrentVehicleCoins");
			vs.UnlockedGO = Go ("UnlockedGO");
			vs.LockedGO = Go ("LockedGO");
			// The LevelSelection builder adds no Music, so the instance that is read after that
			// load is the one made here.
			Add<Music> ("Music");
		};

		Host.Scenes["LevelSelection"] = () =>
		{
			var ls = Add<LevelSelectionManager> ("LevelSelectionManager");
			ls.levels = new LevelSelectionManager.Levels[3];
			for (int i = 0; i < 3; i++)
				ls.levels[i] = new LevelSelectionManager.Levels { name = "Level " + (i + 1), lockedImage = Go ("LockedImage" + i, active: false) };
			// The fixed step the physics-step test expects once this scene has loaded.
			Add<Test> ("Test").FixedTimeStam = 0.03f;
		};

		Host.Scenes["Gameplay"] = () =>
		{
			// Made first, so that its vehicle exists when the others wake.
			var gc = Add<GameplayController> ("GameplayController");
			gc.AllGameplayVehicles = vehicles;
			gc.FixedTimeStam = 0.01f;
			// With level 1's start yaw of 90, the level-start test expects the camera's angles at
			// (15, 90, 0).
			gc.VehicleCameraInitialHeight = 15;
			gc.FinishPrefab = finish;
			gc.NextButton = Go ("NextButton");
			// One object carries the follow camera, the Camera and PinchZoom, so Host.Find<Camera>
			// returns it and pinches change this camera.
			var camera = Go ("Camera");
			gc.VehicleCamera = camera.AddComponent<OffroadCameraController> ();
			camera.AddComponent<Camera> ();
			camera.AddComponent<PinchZoom> ();
			gc.Levels = new LevelInfo[3];
			// Level i starts at (i*100, 0, 0) with yaw i*90 and finishes 500 further along z:
			// level 1 starts at (100, 0, 0) facing 90 and finishes at (100, 0, 500).
			for (int i = 0; i < 3; i++)
				gc.Levels[i] = new LevelInfo
				{
					GameobjectsToDisable = new[] { Go ("Level" + i + "Barrier") },
					GameobjectsToEnable = new[] { Go ("Level" + i + "Road") },
					GameobjectsToInstantiate = new[] { spawns[i] },
					Startposition = At ("Start" + i, i * 100, 0, i * 90),
					Finishposition = At ("Finish" + i, i * 100, 500, 0),
				};

			var screens = Add<GameplayScreensHandler> ("GameplayScreensHandler");
			screens.LevelCompleteScreen = Go ("LevelCompleteScreen", active: false);
			screens.LevelFailedScreen = Go ("LevelFailedScreen", active: false);

			var sc = Add<ScarryController> ("ScarryController");
			sc.ScarryPoints = new GameObject[3];
			sc.Ghosts = new GameObject[3];
			// One scary point and one hidden ghost per level, indexed like Levels; the scary-point
			// test expects only the chosen level's point to be active.
			for (int i = 0; i < 3; i++)
			{
				// The last level's scary point is also its finish.
				sc.ScarryPoints[i] = Go ("ScarryPoint" + i, i == 2 ? "FinishPoint" : "Untagged");
				sc.ScarryPoints[i].AddComponent<ScarryTrigger> ();
				sc.Ghosts[i] = Go ("Ghost" + i, active: false);
				sc.Ghosts[i].AddComponent<Disableghost> ();
			}
			sc.SkeletonAnim = Add<Animator> ("Skeleton");
			sc.SkeletonAnim.gameObject.AddComponent<AttachToSkeleton> ();
			sc.LightsButton = Go ("LightsButton", active: false);
			sc.LightsOnButton = Go ("LightsOnButton", active: false);
			sc.EngineButton = Go ("EngineButton");
			// Built hidden, so TimeManager's Awake waits until the timer is first shown, and the
			// host runs its Update only while it is shown.
			sc.Timer = Go ("Timer", active: false);
			sc.Timer.AddComponent<TimeManager> ().TimerText = sc.Timer.AddComponent<Text> ();
			// The handler's own complete screen, so either script that shows it shows the same
			// object.
			sc.LevelCompleteScreen = screens.LevelCompleteScreen;
			sc.death = Add<AudioSource> ("DeathSound");
			sc.carAlarm = Add<AudioSource> ("CarAlarm");
			// FindWithTag sees active objects only, so once these are hidden it gives null and
			// Main prints off.
			Go ("CarLights", "CarLights");
			// The host's stand-in for the vehicle's collider, which the scary triggers meet.
			Add<Collider> ("PlayerCollider", "PlayerCollider");

			Add<ObjectsEnabler> ("Zone").GameObjectstoEnable = new[] { Go ("ZoneProps", active: false) };
			var marker = Add<MidPoint> ("MidPoint");
			marker.gameObject.AddComponent<SpriteRenderer> ();
			// The marker tracks the camera object, which LateUpdate keeps on the vehicle; with the
			// level-0 start at the origin and MapPoint at z 1000, the map test expects the marker
			// at (0, 0, 250).
			marker.Player = camera;
			marker.MapPoint = Add<SpriteRenderer> ("MapPoint").gameObject;
			marker.MapPoint.transform.position = new Vector3 (0, 0, 1000);
			// Toward the level-1 start (100, 0, 0) the offset is (100, 0, -100), and Atan2 (100,
			// -100) gives the yaw of 135 that the sprite test expects.
			Add<SpritelookAt> ("Sign").transform.position = new Vector3 (0, 0, 100);
			var sound = Add<AdvancedToggle> ("SoundToggle");
			sound.gameObject.AddComponent<Toggle> ();
			sound.Enabled = Go ("SoundEnabled");
			sound.Disabled = Go ("SoundDisabled");
			// The brake's Toggle, button and state script share one object, so GetComponent finds
			// each from the others.
			var brake = Add<Toggle> ("BrakeToggle").gameObject;
			brake.AddComponent<ButtonHandler> ();
			brake.AddComponent<ToggleButtonState> ();
		};
	}

	static void Show (VehicleSelection vs) => Console.WriteLine ("Coins " + vs.TotalCoins.text + "; " + vs.SelectedVehicle.name + (vs.LockedGO.activeSelf ? " locked, price " + vs.CurrentVehicleCoins.text : " owned"));

	static void ShowLevels (LevelSelectionManager ls)
	{
		foreach (var level in ls.levels) Console.WriteLine (level.name + (level.lockedImage.activeSelf ? " locked" : " open"));
	}

	static string Shows (GameObject g) => g.activeSelf ? "shows" : "hidden";

	/// <summary>
	/// Sends OnTriggerEnter with the body's Collider to every component of zone; an inactive zone
	/// gets nothing.
	/// </summary>
	static void Trigger (GameObject zone, GameObject body) => zone.SendMessage ("OnTriggerEnter", body.GetComponent<Collider> ());

	public static void Main ()
	{
		Register ();
		Application.LoadLevel ("VehicleSelection");
		// One frame after each load runs every Start before the first Update; all readings come
		// after it.
		Host.Frame (0.1f);
		var vs = Host.Find<VehicleSelection> ();
		Show (vs);
		// Out of 10000 coins Vehicle0 costs 1000, leaving 9000; Vehicle1 then leaves 5000.
		vs.TryUnlockSelectedVehicle ();
		Show (vs);
		vs.SelectNextVehicle ();
		Show (vs);
		vs.TryUnlockSelectedVehicle ();
		Show (vs);
		vs.SelectNextVehicle ();
		// Vehicle2 costs 8000, which is more than 5000, so it stays locked.
		vs.TryUnlockSelectedVehicle ();
		Show (vs);
		vs.SelectNextVehicle ();
		Show (vs);
		vs.SelectPreviousVehicle ();
		Show (vs);
		vs.SelectPreviousVehicle ();
		Show (vs);

		Console.WriteLine ("-- Levels");
		vs.LevelSelection ();
		Host.Frame (0.1f);
		var ls = Host.Find<LevelSelectionManager> ();
		ShowLevels (ls);
		ls.SelectedLevel (0);
		Host.Frame (0.1f);

		Console.WriteLine ("-- Level 1");
		var gc = Host.Find<GameplayController> ();
		var vehicle = gc.SelectedVehicle;
		var camera = gc.VehicleCamera.transform;
		Console.WriteLine (vehicle.name + " at " + vehicle.transform.position + "; camera at " + camera.position + " facing " + camera.localEulerAngles + "; Next " + Shows (gc.NextButton));
		var marker = Host.Find<MidPoint> ();
		Console.WriteLine ("Map marker at " + marker.transform.position + (marker.Image.enabled ? " shows" : " hidden") + "; sign faces " + Host.Find<SpritelookAt> ().transform.localEulerAngles);
		Console.WriteLine ("Sound toggle shows " + (Host.Find<AdvancedToggle> ().Enabled.activeSelf ? "Enabled" : "Disabled") + "; brake held " + Host.Find<ButtonHandler> ().isDown);

		// Before this frame the touches stood at 120 and 280, 160 apart; now they are 200 apart, a
		// pinch out.
		Input.touches = new[] { new Touch { position = new Vector2 (100, 0), deltaPosition = new Vector2 (-20, 0) }, new Touch { position = new Vector2 (300, 0), deltaPosition = new Vector2 (20, 0) } };
		Host.Frame (0.1f);
		// Cleared, or every later frame would zoom again with the same deltas.
		Input.touches = new Touch[0];
		Console.WriteLine ("Pinch out: field of view " + Host.Find<Camera> ().fieldOfView);

		var zone = Host.Find<ObjectsEnabler> ();
		Trigger (zone.gameObject, vehicle);
		Console.WriteLine ("Drove into the zone: " + zone.GameObjectstoEnable[0].name + " " + Shows (zone.GameObjectstoEnable[0]));

		var sc = ScarryController.instance;
		vehicle.transform.position = new Vector3 (0, 0, 250);
		// Scary points react to the PlayerCollider object, not to the vehicle.
		Trigger (sc.ScarryPoints[0], GameObject.FindWithTag ("PlayerCollider"));
		// The first frame with the timer shown: 30 - 5 leaves 25 in its text.
		Host.Frame (5);
		Console.WriteLine ("Scary point: ghost " + Shows (sc.Ghosts[0]) + ", alarm " + (sc.carAlarm.isPlaying ? "sounds" : "silent") + ", timer " + sc.Timer.GetComponent<Text> ().text + ", lights button " + Shows (sc.LightsButton));
		sc.LightsButtonPressed ();
		Console.WriteLine ("Lights off: lights " + (GameObject.FindWithTag ("CarLights") ? "on" : "off") + ", timer " + Shows (sc.Timer) + ", skeleton falls " + sc.SkeletonAnim.GetBool ("Fall"));
		Host.Frame (5);
		Console.WriteLine ("10 s after the ghost came: ghost " + Shows (sc.Ghosts[0]));
		// 5 + 10 = 15 s after lights off; the host's decimal clock keeps such sums exact.
		Host.Frame (10);
		Console.WriteLine ("15 s after lights off: lights-on button " + Shows (sc.LightsOnButton));
		sc.TurnOnLights ();
		Console.WriteLine ("Lights on: lights " + (GameObject.FindWithTag ("CarLights") ? "on" : "off") + ", lights-on button " + Shows (sc.LightsOnButton));

		vehicle.transform.position = new Vector3 (0, 0, 500);
		Trigger (Host.Find<GameCompleteTrigger> ().gameObject, vehicle);
		// The finish shows the complete screen 4 s after the vehicle enters.
		Host.Frame (4);
		Console.WriteLine ("Finish, 4 s later: level complete " + Shows (GameplayScreensHandler.instance.LevelCompleteScreen) + "; camera at " + camera.position + "; map marker " + (marker.Image.enabled ? "shows" : "hidden"));

		// The cast uses Object's bool conversion: false when null or destroyed.
		Console.WriteLine ("-- Back to the levels; music plays on: " + (bool)Music.instance);
		Application.LoadLevel ("LevelSelection");
		Host.Frame (0.1f);
		ShowLevels (Host.Find<LevelSelectionManager> ());
	}
}
