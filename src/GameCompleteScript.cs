/*
 * Reports an achievement on start for levels 1 and 10. Its buttons lead to the next level or the
 * main menu, first resetting the Time.timeScale that ShowGameComplete set to 0.
 */
using UnityEngine;

public class GameCompleteScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt("CurrentLevel") == 1) {
			// The callback adds 1000 to UserCash whatever success value it receives.
			Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_1", 100.0f, (bool success) => {
				int userCash = PlayerPrefs.GetInt ("UserCash");
				userCash += 1000;
				PlayerPrefs.SetInt ("UserCash", userCash);
			});
		}else if (PlayerPrefs.GetInt("CurrentLevel") == 10) {
			Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_10", 100.0f, (bool success) => {
				int userCash = PlayerPrefs.GetInt ("UserCash");
				userCash += 1000;
				PlayerPrefs.SetInt ("UserCash", userCash);
			});
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void NextButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1.0f;
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		currentLevel++;
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel);
		// Levels run up to 20. From CurrentLevel 5 this loads "Level6", while from 20 it goes to
		// MainMenu with 21 stored.
		if (currentLevel <= 20) {
			Application.LoadLevel ("Level" + currentLevel);
		} else {
			Application.LoadLevel ("MainMenu");
		}
	}

	public void HomeButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1.0f;
		AdmobScript.instance.HideBannerView();
		UnityAdsHelper.instance.ShowAd();
		Application.LoadLevel ("MainMenu");
	}
}
