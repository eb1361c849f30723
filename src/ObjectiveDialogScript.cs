/*
 * Keeps the game buttons hidden from level start until the objective dialog's OK starts play.
 */
using UnityEngine;
using EVP;

public class ObjectiveDialogScript : MonoBehaviour
{

	public GameObject ObjectiveDialog;

	// Use this for initialization
	void Start ()
	{
		FindObjectOfType<GameplayScript> ().HideGameButtons ();
	}

	public void ShowObjectiveDialog ()
	{
		ObjectiveDialog.SetActive (true);
	}

	public void HideObjectiveDialog ()
	{
		ObjectiveDialog.SetActive (false);
	}

	public void OkButtonClicked ()
	{
		FindObjectOfType<VehicleStandardInput>().enabled = false;
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Releases the paused rigidbodies and sets isGameStarted, which starts the GameplayScript
		// countdown.
		FindObjectOfType<RigidbodyPause> ().pause = false;
		GameplayScript.isGameStarted = true;

		HideObjectiveDialog ();
		FindObjectOfType<GameplayScript> ().cncontrolcamera.SetActive (true);
		FindObjectOfType<GameplayScript> ().pausebutton.SetActive (true);
		FindObjectOfType<ExitCarScript>().speedmeter.SetActive(false);
	}
}
