/*
 * Hides the lock over each unlocked level on start. A level button stores the chosen level and
 * opens bus selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {
	GameObject[] locks;
	int selectedLevel;

	void Awake ()
	{

	}

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1.0f;
		locks = new GameObject[15];
		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);
		// Preselects the highest unlocked level, so totalLevels 4 stores CurrentLevel 4.
		selectedLevel = totalLevels - 1;
		PlayerPrefs.SetInt ("CurrentLevel", selectedLevel + 1);

		GameObject tlocks = GameObject.Find ("Locks");
		for (int i = 0; i < locks.Length; i++) {
			// Reads exactly 15 lock children under "Locks", so at least that many must exist.
			locks [i] = tlocks.transform.GetChild (i).gameObject;
		}

		for (int i = 0; i < locks.Length; i++) {
			locks [i].SetActive (true);
		}
		// Hides the locks on the first totalLevels entries, capped at 15. With 4, levels 1 to 4
		// are open.
		for (int i = 0; i < Mathf.Min (totalLevels, locks.Length); i++) {
			locks [i].SetActive (false);
		}

	}

	public void LevelButtonClicked (int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// The button index is zero-based, so index 0 stores CurrentLevel 1.
		PlayerPrefs.SetInt ("CurrentLevel", level + 1);
		AdmobScript.instance.HideBannerView();
		GameObject.Find ("Loading").GetComponent<Image>().enabled=true;
		Application.LoadLevel ("BusSelection");
		print ("Currentr Level is " + PlayerPrefs.GetInt ("CurrentLevel"));
	}

	public void SelectButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void BackButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		AdsController.instance.ShowIntertestial();
		Application.LoadLevel ("MainMenu");
	}
}
