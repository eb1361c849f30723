/*
 * Activates the Google Play Games platform on start, signs the user in, shows a banner and may
 * show the rate dialog. The buttons swap the rate and exit dialogs with the main buttons, open the
 * leaderboard and achievements, start play or quit. Escape opens the exit dialog.
 */
using UnityEngine;
using GooglePlayGames;

using GooglePlayGames.BasicApi;

using GooglePlayGames.BasicApi.Multiplayer;

public class MainMenuScriptNew : MonoBehaviour
{
	public GameObject MainMenuButtons;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1.0f;

		GooglePlayGames.PlayGamesPlatform.Activate ();

		// Sign-in is asynchronous. On success, popups are set to appear at the bottom; a failure
		// is only logged.
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				Debug.Log ("Login Success");
				((PlayGamesPlatform)Social.Active).SetGravityForPopups(Gravity.BOTTOM);
			} else {
				Debug.Log ("Login Failed");
			}
		});
		AdsController.instance.ShowBannerBR();
		RateUsDialog.SetActive (false);
		ExitDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
		// Counts menu starts from 1 and shows the dialog on starts 3, 6, 9 and so on, until
		// AlreadyRated is 1.
		int showRateDialogNumber = PlayerPrefs.GetInt ("ShowRateDialog", 1);
		int alreadyRated = PlayerPrefs.GetInt ("AlreadyRated");
		if (alreadyRated == 0 && showRateDialogNumber % 3 == 0) {
			ShowRateDialog ();
		}
		showRateDialogNumber++;
		PlayerPrefs.SetInt ("ShowRateDialog", showRateDialogNumber);
	}

	public void ShowAchievement ()
	{
		Debug.Log ("Achievements");
		Social.ShowAchievementsUI ();

	}

	public void ShowLeaderBoard ()
	{
		Social.ShowLeaderboardUI ();
	}

	public void PlayButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		AdsController.instance.ShowIntertestial();
		Application.LoadLevel ("LevelSelection");
	}
	// Update is called once per frame
	void Update ()
	{
		// On Android the back key arrives as Escape.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ShowExitDialog ();
		}
	}

	public void ShowRateDialog ()
	{
		RateUsDialog.SetActive (true);
		MainMenuButtons.SetActive (false);
	}

	public void LikeButtonClicked ()
	{
		// Only liking sets AlreadyRated, which stops the rate dialog for good. The later button
		// lets it come back.
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.seltetra.crazy.valet.parking.simulator");
	}

	public void LaterButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		RateUsDialog.SetActive (false);
		MainMenuButtons.SetActive (true);
	}

	public void ShowExitDialog ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		MainMenuButtons.SetActive (false);
		ExitDialog.SetActive (true);
	}

	public void YesButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.Quit ();
	}

	public void NoButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		MainMenuButtons.SetActive (true);
		ExitDialog.SetActive (false);
	}

	public void QuitButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		ShowExitDialog ();
	}

	public void MoreAppsButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Game+Pixels+Studio");
	}
}
