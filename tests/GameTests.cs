/*
 * Plays the game through Program.Run exactly as typed commands, then checks objects by name,
 * PlayerPrefs and the console text. All engine and game state is static, so the constructor resets
 * PlayerPrefs, timeScale and the quit flag, and the assembly attribute stops tests from running at
 * the same time. xUnit makes a fresh instance per test, so each test collects only its own console
 * output. Each command does its action and then runs one 0.02-second frame, so a scene that a
 * command loads is already built, awoken and started when the next line asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each part of the game played through the host's own scenes and commands, as a player types them.
/// </summary>
public class GameTests
{
	StringWriter output = new StringWriter ();

	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1.0f;
		Engine.quit = false;
		// Everything printed, including the ad and address lines from the stubs, lands here for
		// the Count and Contains checks.
		Console.SetOut (output);
		// Install and Activate are repeated because Engine and Social keep them in static fields;
		// Engine.objects is left alone, since the first load clears it.
		Scenes.Install ();
		GooglePlayGames.PlayGamesPlatform.Activate ();
	}

	static void Do (string command)
	{
		Program.Run (command);
	}

	static GameObject Get (string name)
	{
		// Searches every object, active or not, and throws if the name is missing, so a reference
		// must be taken before a load replaces the scene.
		return Engine.objects.First (o => o.name == name);
	}

	static bool Active (string name)
	{
		// Checks activeSelf only, so a child under an inactive parent still counts as active here.
		return Get (name).activeSelf;
	}

	int Count (string line)
	{
		// Counts whole lines equal to the text; the optional carriage return allows Windows line
		// endings.
		return Regex.Matches (output.ToString (), "^" + Regex.Escape (line) + "\r?$", RegexOptions.Multiline).Count;
	}

	[Fact]
	public void MainMenuShowsRateDialogEveryThirdVisitUntilRated ()
	{
		// Visits 3 and 6 show the rate dialog instead of the menu buttons; visits 1, 2, 4 and 5
		// show the buttons.
		for (int visit = 1; visit <= 6; visit++) {
			Do ("load MainMenu");
			Assert.Equal (visit % 3 == 0, Active ("RateUsDialog"));
			Assert.Equal (visit % 3 != 0, Active ("MainMenuButtons"));
		}
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		Do ("load MainMenu");
		Do ("load MainMenu");
		Assert.False (Active ("RateUsDialog"));
	}

	[Fact]
	public void RateDialogLikeSavesRatedAndOpensStoreLaterOnlyCloses ()
	{
		PlayerPrefs.SetInt ("ShowRateDialog", 3);
		Do ("load MainMenu");
		Do ("send MainMenuScriptNew LaterButtonClicked");
		Assert.False (Active ("RateUsDialog"));
		Assert.True (Active ("MainMenuButtons"));
		Assert.Equal (0, PlayerPrefs.GetInt ("AlreadyRated"));
		// Application.OpenURL prints open followed by the address, so its absence means no page
		// was opened.
		Assert.DoesNotContain ("open ", output.ToString ());

		Do ("send MainMenuScriptNew ShowRateDialog");
		Do ("send MainMenuScriptNew LikeButtonClicked");
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		Assert.Contains ("open https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.False (Active ("RateUsDialog"));
		Assert.True (Active ("MainMenuButtons"));
	}

	[Fact]
	public void EscapeOrQuitAsksToExitNoReturnsYesQuits ()
	{
		Do ("load MainMenu");
		// Press holds the key until Run steps the frame, where Input.GetKeyDown sees it for that
		// one frame.
		Do ("key Escape");
		Assert.True (Active ("ExitDialog"));
		Assert.False (Active ("MainMenuButtons"));
		Do ("send MainMenuScriptNew NoButtonClicked");
		Do ("wait 0.1");
		Assert.False (Active ("ExitDialog"));
		Assert.True (Active ("MainMenuButtons"));

		Do ("send MainMenuScriptNew QuitButtonClicked");
		Assert.True (Active ("ExitDialog"));
		Assert.False (Engine.quit);
		Do ("send MainMenuScriptNew YesButtonClicked");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void MenuButtonsOpenDeveloperPageAndLevelSelection ()
	{
		Do ("load MainMenu");
		Do ("send MainMenuScriptNew MoreAppsButtonClicked");
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=", output.ToString ());
		Do ("send MainMenuScriptNew PlayButtonClicked");
		// The click only records the scene; the frame at the end of the same command builds it.
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void MenuAnimationShowsOneImageAtATimeEverySixSeconds ()
	{
		Do ("load MainMenu");
		Func<string> shown = () => string.Join (",", new[] { "img1", "img2", "img3", "img4" }.Where (Active));
		Assert.Equal ("img1", shown ());
		// The load frame's 0.02 s plus 5.9 s makes 5.92 s, still before the switch; 0.2 s more
		// reaches 6.12 s.
		Do ("wait 5.9");
		Assert.Equal ("img1", shown ());
		Do ("wait 0.2");
		Assert.Equal ("img2", shown ());
		foreach (string next in new[] { "img3", "img4", "img1" }) {
			Do ("wait 6");
			Assert.Equal (next, shown ());
		}
	}

	[Fact]
	public void LevelSelectionUnlocksSavedLevelsAndLoadsThePickedOne ()
	{
		PlayerPrefs.SetInt ("totalLevels", 3);
		Do ("load LevelSelection");
		for (int i = 1; i <= 15; i++) {
			// With 3 levels saved, Lock1 to Lock3 are hidden and Lock4 to Lock15 remain.
			Assert.Equal (i > 3, Active ("Lock" + i));
		}
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel"));

		PlayerPrefs.SetInt ("totalLevels", 16);
		Do ("load LevelSelection");
		Assert.All (Enumerable.Range (1, 15), i => Assert.False (Active ("Lock" + i)));
		// Taken before the click: the pick loads BusSelection, which has no Loading object, but
		// this Image keeps its state.
		Image loading = Get ("Loading").GetComponent<Image> ();
		// SendMessage passes the number as an int; button 6 saves CurrentLevel 7.
		Do ("send LevelSelectionScript LevelButtonClicked 6");
		Assert.Equal (7, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (loading.enabled);
		Assert.Equal ("BusSelection", Application.loadedLevelName);

		Do ("load LevelSelection");
		// The scroll variant maps button 1 to level 2 and goes to Environment Selection.
		Do ("send LevelSelectionScriptScroll LevelButtonClicked 1");
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal ("Environment Selection", Application.loadedLevelName);

		Do ("load LevelSelection");
		Do ("send LevelSelectionScript BackButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelLabelShowsSavedLevel ()
	{
		PlayerPrefs.SetInt ("CurrentLevel", 7);
		Do ("load Level7");
		Assert.Equal ("Level 7", Get ("LevelText").GetComponent<Text> ().text);
	}

	[Fact]
	public void ObjectiveOkStartsTimerThatHoldsWhilePaused ()
	{
		Do ("load Level1");
		Text time = Get ("TimeText").GetComponent<Text> ();
		Assert.True (Get ("RigidbodyPause").GetComponent<EVP.RigidbodyPause> ().pause);
		Assert.False (Active ("pausebutton"));
		Do ("wait 1");
		Assert.Equal ("", time.text);

		Do ("send ObjectiveDialogScript OkButtonClicked");
		// The OK command's own frame already shows 59.
		Assert.Equal ("0 : 59", time.text);
		Assert.False (Active ("ObjectiveDialog"));
		Assert.False (Get ("RigidbodyPause").GetComponent<EVP.RigidbodyPause> ().pause);
		Assert.True (Active ("cncontrolcamera"));
		Assert.True (Active ("pausebutton"));
		Assert.False (Active ("speedmeter"));
		// round(54.5 / 0.02) = 2725 more frames bring the text to 0 : 05.
		Do ("wait 54.5");
		Assert.Equal ("0 : 05", time.text);

		// The constructor does not reset this static flag, so finally clears it even when an
		// assertion fails, keeping it out of later tests.
		PauseMenuScript.isGamePaused = true;
		try {
			Do ("wait 10");
			Assert.Equal ("0 : 05", time.text);
			Assert.False (Active ("GameFailDialog"));
		} finally {
			PauseMenuScript.isGamePaused = false;
		}
		Do ("wait 1");
		Assert.Equal ("0 : 04", time.text);
	}

	[Fact]
	public void ControlsSettingPicksTheGameButtons ()
	{
		Do ("load Level1");
		Func<string> shown = () => string.Join (",", new[] { "GameButton0", "GameButton1", "GameButton2" }.Where (Active));
		// No button shows until ShowGameButtons; Controls 0, the default, gives buttons 0 and 1,
		// and Controls 1 gives button 2.
		Assert.Equal ("", shown ());
		Do ("send GameplayScript ShowGameButtons");
		Assert.Equal ("GameButton0,GameButton1", shown ());
		PlayerPrefs.SetInt ("Controls", 1);
		Do ("send GameplayScript ShowGameButtons");
		Assert.Equal ("GameButton2", shown ());
	}

	[Fact]
	public void TimeOutFailsOnceThenRestartOrHome ()
	{
		PlayerPrefs.SetInt ("CurrentLevel", 4);
		Do ("load Level4");
		Do ("send ObjectiveDialogScript OkButtonClicked");
		// The fail must come between 59.8 and 60.2 seconds after the OK.
		Do ("wait 59.8");
		Assert.False (Active ("GameFailDialog"));
		Do ("wait 0.4");
		Assert.True (Active ("GameFailDialog"));
		// With timeScale 0, deltaTime is 0, so Engine.Step runs no Invoke or coroutine step while
		// the dialog is up.
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Get ("LevelFailsound").GetComponent<AudioSource> ().isPlaying);
		Assert.False (Get ("GPSound").GetComponent<AudioSource> ().isPlaying);
		Do ("wait 1");
		// Exactly one interstitial line has been printed by then.
		Assert.Equal (1, Count ("ad: interstitial"));

		Do ("send GameFailDialog RestartButtonClicked");
		Assert.Equal ("Level4", Application.loadedLevelName);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (Active ("ObjectiveDialog"));

		// Sent directly instead of waiting out the timer again, so Home can be checked.
		Do ("send GameplayScript ShowGameOver");
		Do ("send GameFailDialog HomeButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void ExitCarPutsPlayerAtSelectedBusAndFreezesCars ()
	{
		Do ("load Level1");
		// SelectedBus is unset, so GetInt gives 0 and the player goes to playerPos1 at x = 10.
		Do ("send ExitCarScript ExitCarClicked");
		Assert.Equal (10f, Get ("player").transform.position.x);
		Assert.True (Active ("player"));
		Assert.True (Active ("joystick"));
		Assert.False (Active ("exitCarButton"));
		Assert.False (Get ("VehicleStandardInput").GetComponent<EVP.VehicleStandardInput> ().enabled);
		EVP.VehicleCameraController camera = Get ("VehicleCameraController").GetComponent<EVP.VehicleCameraController> ();
		Assert.Same (Get ("playerCom").transform, camera.target);
		Assert.False (camera.smoothFollowSettings.followVelocity);
		for (int i = 1; i <= 6; i++) {
			Assert.True (Get ("carKinematic" + i).GetComponent<Rigidbody> ().isKinematic);
		}

		PlayerPrefs.SetInt ("SelectedBus", 6);
		Do ("send ExitCarScript ExitCarClicked");
		Assert.Equal (60f, Get ("player").transform.position.x);
		// 7 is past the six spawn points, and the player stays at x = 60.
		PlayerPrefs.SetInt ("SelectedBus", 7);
		Do ("send ExitCarScript ExitCarClicked");
		Assert.Equal (60f, Get ("player").transform.position.x);

		Do ("send ExitCarScript CarKinematicFalse");
		for (int i = 1; i <= 6; i++) {
			Assert.False (Get ("carKinematic" + i).GetComponent<Rigidbody> ().isKinematic);
		}
	}

	[Fact]
	public void DanceOrNotThenTheLevelCompletes ()
	{
		Do ("load Level1");
		// This OK, sent to ExitCarScript, hides the objective and disables the GPS sound; the
		// dance dialog follows between 0.9 and 1.1 seconds later.
		Do ("send ExitCarScript OkButtonclicked");
		Assert.False (Active ("ObjectiveDialog"));
		Assert.False (Get ("GPSound").GetComponent<AudioSource> ().enabled);
		Do ("wait 0.9");
		Assert.False (Active ("DanceDialog"));
		Do ("wait 0.2");
		Assert.True (Active ("DanceDialog"));

		Do ("send ExitCarScript DanceDialogYesButtonClicked");
		Assert.False (Active ("DanceDialog"));
		Assert.False (Get ("FakePoliceMan").activeSelf);
		// 1.1 s after Yes the dance sound is on, and Harry, detached from PlayerAnimator, stays
		// active while PlayerAnimator is hidden.
		Do ("wait 1.1");
		Assert.True (Get ("Dancesound").GetComponent<AudioSource> ().enabled);
		Assert.True (Get ("Harry").activeInHierarchy);
		Assert.Null (Get ("Harry").transform.parent);
		Assert.False (Active ("PlayerAnimator"));
		Assert.True (Active ("FakePoliceMan"));
		Assert.Equal (Get ("PlayerAnimator").transform.position, Get ("FakePoliceMan").transform.position);
		// The complete dialog comes between 17.7 and 18.1 seconds after Yes.
		Do ("wait 16.6");
		Assert.False (Active ("GameCompleteDialog"));
		Do ("wait 0.4");
		Assert.True (Active ("GameCompleteDialog"));

		// Next loads Level2, so No goes to the new scene's ExitCarScript; that dialog comes
		// between 1.9 and 2.1 seconds later.
		Do ("send GameCompleteDialog NextButtonClicked");
		Do ("send ExitCarScript DanceDialogNoButtonClicked");
		Do ("wait 1.9");
		Assert.False (Active ("GameCompleteDialog"));
		Do ("wait 0.2");
		Assert.True (Active ("GameCompleteDialog"));
		Assert.False (Get ("Dancesound").GetComponent<AudioSource> ().enabled);
	}

	[Fact]
	public void LevelCompletePaysUnlocksAndMovesOn ()
	{
		PlayerPrefs.SetInt ("totalLevels", 3);
		PlayerPrefs.SetInt ("UserCash", 500);
		// Trace from totalLevels 3 and cash 500: level 3 pays 3000, reaching 3500, and unlocks
		// level 4; level 2 pays 2000 and unlocks nothing; levels 1 and 10 add a bonus of 1000;
		// Next after level 20 returns to MainMenu.
		foreach (int level in new[] { 3, 2, 1, 10, 20 }) {
			PlayerPrefs.SetInt ("CurrentLevel", level);
			Do ("load Level" + level);
			int cash = PlayerPrefs.GetInt ("UserCash");
			int unlocked = PlayerPrefs.GetInt ("totalLevels");
			Do ("send GameplayScript ShowGameComplete");
			Assert.Equal ((1000 * level).ToString (), Get ("RewardText").GetComponent<Text> ().text);
			Assert.Equal (unlocked + (level == unlocked ? 1 : 0), PlayerPrefs.GetInt ("totalLevels"));
			Assert.Equal (0f, Time.timeScale);
			Assert.True (Get ("LevelCompleteSound").GetComponent<AudioSource> ().isPlaying);
			Assert.False (Get ("GPSound").GetComponent<AudioSource> ().isPlaying);
			Assert.True (Active ("GameCompleteDialog"));
			Assert.Equal (cash + 1000 * level + (level == 1 || level == 10 ? 1000 : 0), PlayerPrefs.GetInt ("UserCash"));
			Do ("send GameCompleteDialog NextButtonClicked");
			Assert.Equal (level < 20 ? "Level" + (level + 1) : "MainMenu", Application.loadedLevelName);
			Assert.Equal (1f, Time.timeScale);
		}
		Do ("load Level5");
		Do ("send GameplayScript ShowGameComplete");
		Do ("send GameCompleteDialog HomeButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ParkingFillsSnapsCarsAndStartsThePassengerWalk ()
	{
		Do ("load Level1");
		Image fill = Get ("parkingImage").GetComponent<Image> ();
		// enter sends OnTriggerEnter, with MyPlayer's Collider, to the FinalPositionScript object.
		Do ("enter FinalPositionScript");
		Assert.True (Active ("parkingImage"));
		Assert.False (Get ("MainCamera").GetComponent<Camera> ().enabled);
		Do ("wait 0.5");
		// After the enter frame and 0.5 s the fill is about 0.52, so a range absorbs frame
		// rounding.
		Assert.InRange (fill.fillAmount, 0.45f, 0.6f);
		Do ("leave FinalPositionScript");
		// Leaving empties the fill, hides it and gives the main camera back.
		Assert.Equal (0f, fill.fillAmount);
		Assert.False (Active ("parkingImage"));
		Assert.True (Get ("MainCamera").GetComponent<Camera> ().enabled);

		Do ("enter FinalPositionScript");
		Assert.False (Get ("MainCamera").GetComponent<Camera> ().enabled);
		// From a fresh entry the arrow shows by 0.92 s, and the cars are snapped by 1.12 s.
		Do ("wait 0.9");
		Assert.True (Active ("arrow"));
		Do ("wait 0.2");
		Transform zone = Get ("FinalPositionScript").transform;
		for (int i = 1; i <= 4; i++) {
			Transform car = Get ("Car" + i).transform;
			// Each car takes the zone's x and z, (100, 200), keeps its own height i and copies the
			// zone's rotation.
			Assert.Equal (new Vector3 (zone.position.x, i, zone.position.z), car.position);
			Assert.Equal (zone.rotation, car.rotation);
			Assert.True (car.GetComponent<Rigidbody> ().isKinematic);
		}
		Assert.False (Active ("MainCamera"));
		Assert.True (Active ("ParkingCamera"));
		Assert.False (Active ("arrow"));
		GameObject passenger = Get ("Passenger");
		// The passenger starts walking between 2.52 and 2.72 s after entry.
		Do ("wait 1.4");
		Assert.False (passenger.GetComponent<SWS.splineMove> ().enabled);
		Do ("wait 0.2");
		Assert.True (passenger.activeInHierarchy);
		Assert.True (passenger.GetComponent<SWS.splineMove> ().enabled);
		Assert.True (passenger.GetComponent<Animator> ().GetBool ("walk"));

		// Sets the static PassengerCount directly; within a second the level completes and one
		// interstitial line is printed.
		FinalPositionScript.PassengerCount = 1;
		Do ("wait 1");
		Assert.True (Active ("GameCompleteDialog"));
		Assert.Equal (1, Count ("ad: interstitial"));
	}

	[Fact]
	public void FlameCyclesAndPoliceLightsTakeTurns ()
	{
		Do ("load Level1");
		Image flame = Get ("Flame").GetComponent<Image> ();
		LensFlare blue = Get ("car1BL").GetComponent<LensFlare> ();
		LensFlare red = Get ("car1RL").GetComponent<LensFlare> ();
		string flames = "", lights = "";
		// 80 frames of 0.02 s span 1.6 s; each string records a state only when it differs from
		// the last, and - means nothing is shown.
		for (int frame = 0; frame < 80; frame++) {
			string sprite = flame.enabled && flame.sprite != null ? flame.sprite.name : "-";
			string light = blue.enabled ? "B" : red.enabled ? "R" : "-";
			flames += flames.EndsWith (sprite) ? "" : sprite;
			lights += lights.EndsWith (light) ? "" : light;
			Do ("wait 0.02");
		}
		Assert.StartsWith ("-flame1flame2flame3flame4-flame1", flames);
		// Blue and red flares take turns with dark gaps between them: blue twice, then red twice,
		// then blue.
		Assert.StartsWith ("B-B-R-R-B", lights);
	}
}
