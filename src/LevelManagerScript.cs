using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour
{
	private GameObject LevelParent;
	public Text LevelText;

	// Use this for initialization
	void Start ()
	{
		// Shows the saved current level, defaulting to 1.
		LevelParent = GameObject.Find ("Levels");
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		LevelText.text = "Level " + currentLevel;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
