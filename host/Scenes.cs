/*
 * Builds each scene's objects from its name whenever the engine loads one: Install hands the build
 * list and Build to Engine, and Engine.Step calls Build after clearing the previous scene's
 * objects. Program's commands and the tests find objects later by name, so each name here must
 * match what they look up. A listed scene that Build does not match, such as BusSelection, loads
 * with no objects.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build list and the scenes' objects, as the editor would lay them out: each script on an object
/// named after its class, each wired object named after its field, in the state a player first sees.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// An entry's index is the number Application uses: MainMenu is 0 and LevelN is N + 3, so
	/// Level20 is 23.
	/// </summary>
	public static readonly string[] BuildList = {
		"MainMenu", "LevelSelection", "BusSelection", "Environment Selection",
		"Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10",
		"Level11", "Level12", "Level13", "Level14", "Level15", "Level16", "Level17", "Level18", "Level19", "Level20"
	};

	public static void Install ()
	{
		Engine.scenes = BuildList;
		Engine.build = Build;
	}

	static void Build (string scene)
	{
		if (scene == "MainMenu") {
			MainMenuScriptNew menu = Script<MainMenuScriptNew> ();
			menu.MainMenuButtons = Make ("MainMenuButtons");
			// Dialogs begin inactive, and Engine.Step gives inactive objects no Awake, Start or
			// Update.
			menu.RateUsDialog = Make ("RateUsDialog", false);
			menu.ExitDialog = Make ("ExitDialog", false);
			MainMenuAnimationScript animation = Script<MainMenuAnimationScript> ();
			animation.img1 = Make ("img1");
			animation.img2 = Make ("img2", false);
			animation.img3 = Make ("img3", false);
			animation.img4 = Make ("img4", false);
			Sound ("buttonclick");
		} else if (scene == "LevelSelection") {
			Script<LevelSelectionScript> ();
			Script<LevelSelectionScriptScroll> ();
			GameObject locks = Make ("Locks");
			for (int i = 1; i <= 15; i++) {
				// Lock1 to Lock15 hang under Locks, so hiding Locks hides them all in the
				// hierarchy while each keeps its own activeSelf.
				Make ("Lock" + i, true, locks);
			}
			Make ("Loading").AddComponent<Image> ().enabled = false;
			Sound ("buttonclick");
		} else if (scene.StartsWith ("Level")) {
			BuildLevel ();
		}
	}

	static void BuildLevel ()
	{
		// Objects join Engine.objects in creation order, and each frame runs Awake, Start and
		// Update in that order, so this sequence decides which script runs first.
		GameplayScript gameplay = Script<GameplayScript> ();
		gameplay.GameButtons = new GameObject[] { Make ("GameButton0"), Make ("GameButton1"), Make ("GameButton2") };
		gameplay.MyPlayer = Make ("MyPlayer");
		// The Player tag and the Collider are what Program's enter and leave commands look up and
		// pass to the trigger zone.
		gameplay.MyPlayer.tag = "Player";
		gameplay.MyPlayer.AddComponent<Collider> ();
		gameplay.TimeText = Make ("TimeText").AddComponent<Text> ();
		gameplay.RewardText = Make ("RewardText").AddComponent<Text> ();
		// The tests expect the fail dialog about 60 seconds after the objective is accepted.
		gameplay.LevelTime = 60;
		gameplay.GameCompleteDialog = Make ("GameCompleteDialog", false);
		// Each dialog carries its own script, so once the dialog is active, send GameFailDialog or
		// send GameCompleteDialog reaches that script by the dialog's name.
		gameplay.GameCompleteDialog.AddComponent<GameCompleteScript> ();
		gameplay.GameFailDialog = Make ("GameFailDialog", false);
		gameplay.GameFailDialog.AddComponent<GameFailScript> ();
		gameplay.cncontrolcamera = Make ("cncontrolcamera");
		gameplay.pausebutton = Make ("pausebutton");

		Script<ObjectiveDialogScript> ().ObjectiveDialog = Make ("ObjectiveDialog");

		ExitCarScript exitCar = Script<ExitCarScript> ();
		// Six spawn points at x = 10 to 60; the tests check that the player lands on the one
		// matching SelectedBus.
		exitCar.playerPos1 = Place ("playerPos1", 10, 0, 0);
		exitCar.playerPos2 = Place ("playerPos2", 20, 0, 0);
		exitCar.playerPos3 = Place ("playerPos3", 30, 0, 0);
		exitCar.playerPos4 = Place ("playerPos4", 40, 0, 0);
		exitCar.playerPos5 = Place ("playerPos5", 50, 0, 0);
		exitCar.playerPos6 = Place ("playerPos6", 60, 0, 0);
		exitCar.player = Make ("player", false);
		exitCar.joystick = Make ("joystick", false);
		exitCar.carKinematic1 = Make ("carKinematic1").AddComponent<Rigidbody> ();
		exitCar.carKinematic2 = Make ("carKinematic2").AddComponent<Rigidbody> ();
		exitCar.carKinematic3 = Make ("carKinematic3").AddComponent<Rigidbody> ();
		exitCar.carKinematic4 = Make ("carKinematic4").AddComponent<Rigidbody> ();
		exitCar.carKinematic5 = Make ("carKinematic5").AddComponent<Rigidbody> ();
		exitCar.carKinematic6 = Make ("carKinematic6").AddComponent<Rigidbody> ();
		exitCar.playerCom = Make ("playerCom");
		exitCar.exitCarButton = Make ("exitCarButton");
		exitCar.PlayerAnimator = Place ("PlayerAnimator", 5, 0, 5).gameObject;
		Make ("Harry", true, exitCar.PlayerAnimator);
		exitCar.FakePoliceMan = Make ("FakePoliceMan", false);
		exitCar.GPsound = Sound ("GPSound");
		exitCar.GPsound.Play ();
		exitCar.Dancesound = Make ("Dancesound").AddComponent<AudioSource> ();
		exitCar.Dancesound.enabled = false;
		exitCar.DanceDialog = Make ("DanceDialog", false);
		exitCar.speedmeter = Make ("speedmeter");
		exitCar.EngineOff = Make ("EngineOff");
		exitCar.EngineOn = Make ("EngineOn");

		FinalPositionScript parking = Script<FinalPositionScript> ();
		parking.transform.position = new Vector3 (100, 0, 200);
		// A unit quaternion for a 90 degree turn about y; the tests expect parked cars to copy it
		// exactly.
		parking.transform.rotation = new Quaternion (0, 0.7071f, 0, 0.7071f);
		Make ("arrow", true, parking.gameObject);
		// Characters starts inactive, so Passenger under it stays inactive in the hierarchy until
		// Characters is shown, and its mover starts disabled.
		parking.Characters = Make ("Characters", false, parking.gameObject);
		GameObject passenger = Make ("Passenger", true, parking.Characters);
		passenger.AddComponent<SWS.splineMove> ().enabled = false;
		passenger.AddComponent<Animator> ();
		parking.parkingImage = Make ("parkingImage", false).AddComponent<Image> ();
		// Set to 0 because the stub Image defaults to 1.
		parking.parkingImage.fillAmount = 0;
		parking.MainCamera = Make ("MainCamera");
		parking.MainCamera.tag = "MainCamera";
		parking.MainCamera.AddComponent<Camera> ();
		parking.ParkingCamera = Make ("ParkingCamera", false);
		parking.Buses = new GameObject[4];
		parking.finalCamera = Make ("finalCamera", false);
		GameObject cars = Make ("Cars");
		for (int i = 1; i <= 4; i++) {
			// Car i sits at (3i, i, 0) under Cars; GetChild(i - 1) is that same car, because
			// children are kept in the order they are attached.
			Place ("Car" + i, i * 3, i, 0).parent = cars.transform;
			cars.transform.GetChild (i - 1).gameObject.AddComponent<Rigidbody> ();
		}

		Script<LevelManagerScript> ().LevelText = Make ("LevelText").AddComponent<Text> ();
		FlameAnimation flame = Script<FlameAnimation> ();
		flame.flame1 = new Sprite { name = "flame1" };
		flame.flame2 = new Sprite { name = "flame2" };
		flame.flame3 = new Sprite { name = "flame3" };
		flame.flame4 = new Sprite { name = "flame4" };
		flame.Flame = Make ("Flame").AddComponent<Image> ();
		LensFlayerHandlerScript lights = Script<LensFlayerHandlerScript> ();
		lights.car1BL = Make ("car1BL").AddComponent<LensFlare> ();
		lights.car1RL = Make ("car1RL").AddComponent<LensFlare> ();
		lights.car1BL.enabled = false;
		lights.car1RL.enabled = false;
		Script<PauseMenuScript> ();
		Script<EVP.VehicleStandardInput> ();
		Script<EVP.VehicleCameraController> ();
		// Vehicles start paused; the tests expect the objective's OK to release them.
		Script<EVP.RigidbodyPause> ().pause = true;
		Sound ("LevelFailsound");
		Sound ("LevelCompleteSound");
		Sound ("buttonclick");
	}

	static GameObject Make (string name, bool active = true, GameObject parent = null)
	{
		GameObject made = new GameObject (name);
		made.SetActive (active);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		return made;
	}

	/// <summary>
	/// The object is named after the class without its namespace, so EVP.VehicleStandardInput lives
	/// on an object called VehicleStandardInput.
	/// </summary>
	static T Script<T> () where T : MonoBehaviour, new ()
	{
		return Make (typeof (T).Name).AddComponent<T> ();
	}

	static Transform Place (string name, float x, float y, float z)
	{
		Transform place = Make (name).transform;
		place.position = new Vector3 (x, y, z);
		return place;
	}

	static AudioSource Sound (string name)
	{
		return Make (name).AddComponent<AudioSource> ();
	}
}
