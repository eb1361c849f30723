/*
 * Runs a level's countdown and its end screens. The static isGameStarted, set by
 * ObjectiveDialogScript, starts the timer in Update. When time runs out, ShowGameOver runs, while
 * other scripts call ShowGameComplete on success. Both set isGameComplete, hide the game buttons
 * and stop time by setting Time.timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour
{
	public GameObject[] GameButtons;
	public static bool isGameStarted;
	public static bool isGameComplete;
	public GameObject MyPlayer;
	public Text TimeText;
	public float LevelTime;
	private float currentTime;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public Text RewardText;
	public GameObject cncontrolcamera;
	public GameObject pausebutton;

	void Awake ()
	{
		AdsController.instance.ShowBannerTC();
	}

	// Use this for initialization
	void Start ()
	{
		// These flags are static and outlive scene loads, so each level start clears them.
		isGameStarted = false;
		isGameComplete = false;

		HideGameButtons ();
		pausebutton.SetActive (false);
		currentTime = LevelTime;
		FindObjectOfType<EVP.VehicleCameraController> ().target = MyPlayer.transform;
		cncontrolcamera.SetActive (false);

	}

	public void HideGameButtons ()
	{
		foreach (GameObject gameButton in GameButtons) {
			gameButton.SetActive (false);
		}
	}

	public void ShowGameButtons ()
	{
		foreach (GameObject gameButton in GameButtons) {
			gameButton.SetActive (true);
		}
		// Reads the Controls pref, default 2: 1 hides buttons 0 and 1, 2 hides button 2, and any
		// other value leaves all of them shown. The first two cases need at least three buttons.
		int controls = PlayerPrefs.GetInt ("Controls", 2);
		if (controls == 1) {
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
		} else if (controls == 2) {
			GameButtons [2].SetActive (false);
		}
	}

	void Update ()
	{
		if (isGameStarted && currentTime > 0.0f && PauseMenuScript.isGamePaused == false) {
			currentTime -= Time.deltaTime;
			TimeText.text = ToMinuteSeconds (currentTime);
		} else if (isGameStarted && isGameComplete == false && currentTime <= 0.0f && PauseMenuScript.isGamePaused == false) {
			ShowGameOver ();
		}
	}

	public void ShowGameOver ()
	{
		isGameComplete = true;
		HideGameButtons ();
		GameFailDialog.SetActive (true);
		Time.timeScale = 0.0f;
		GameObject.Find ("GPSound").GetComponent<AudioSource>().Stop();
		GameObject.Find ("LevelFailsound").GetComponent<AudioSource>().Play();
		AdsController.instance.ShowIntertestial();
	}

	public void ShowGameComplete ()
	{
		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		int userCash = PlayerPrefs.GetInt ("UserCash");
		// The reward is 1000 times the level, so level 3 pays 3000. totalLevels rises only when
		// the played level is the highest unlocked, so replays unlock nothing.
		userCash += 1000 * currentLevel;
		RewardText.text = (1000 * currentLevel) + "";
		PlayerPrefs.SetInt ("UserCash", userCash);
		if (currentLevel == totalLevels) {
			totalLevels++;
			PlayerPrefs.SetInt ("totalLevels", totalLevels);
		}

		isGameComplete = true;
		HideGameButtons ();
		GameCompleteDialog.SetActive (true);

		Social.ReportScore (PlayerPrefs.GetInt("UserCash"), "LEADERBOARD_ID", (bool success) => {
		});
		GameObject.Find ("GPSound").GetComponent<AudioSource>().Stop();
		FindObjectOfType<ExitCarScript>().Dancesound.enabled = false;
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource>().Play();

		Time.timeScale = 0.0f;
		AdsController.instance.ShowIntertestial();
	}

	private string ToMinuteSeconds (float time)
	{
		// The cast applies before the division, so 125.7 becomes 125 and shows "2 : 05". A
		// slightly negative final value casts to 0 and shows "0 : 00".
		int mins = (int)time / 60;
		int secs = (int)time % 60;
		if (secs < 10) {
			return "" + mins + " : 0" + secs;
		} else {
			return "" + mins + " : " + secs; 
		}

	}
}
