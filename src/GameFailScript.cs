/*
 * Handles the level-failed screen: restart reloads the loaded scene, and home returns to the main
 * menu.
 */
using UnityEngine;

public class GameFailScript : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	// Update is called once per frame
	void Update ()
	{
	}

	public void RestartButtonClicked ()
	{
		// ShowGameOver left the time scale at 0, and that value carries into the reloaded scene
		// unless it is reset here.
		Time.timeScale = 1.0f;
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		
		AdsController.instance.ShowIntertestial();
		Application.LoadLevel (Application.loadedLevel);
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
