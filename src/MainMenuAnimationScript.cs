/*
 * Cycles four images, showing one at a time for six seconds, so a full round takes 24 seconds.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour
{
	public GameObject img1, img2, img3, img4;
	private int currentImg;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1.0f;
		currentImg = 1;
		// Runs at once, then every six seconds. currentImg wraps from 4 back to 1.
		InvokeRepeating ("playAnimation",0.0f, 6.0f);
	}

	void playAnimation ()
	{
		HideAll ();
		if (currentImg == 1) {
			img1.SetActive (true);
		
		} else if (currentImg == 2) {
			img2.SetActive (true);
		
		} else if (currentImg == 3) {
			img3.SetActive (true);
		
		} else if (currentImg == 4) {
			img4.SetActive (true);
		
		} 
		currentImg++;
		if (currentImg > 4) {
			currentImg = 1;
		}
	}

	void HideAll ()
	{
		img1.SetActive (false);
		img2.SetActive (false);
		img3.SetActive (false);
		img4.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
