/*
 * Switches control from the car to the on-foot player and runs the level's ending. ExitCarClicked
 * freezes all six cars, and CarKinematicFalse undoes that freeze. After the objective dialog's OK,
 * a dance dialog opens one second later. Either answer schedules Gamecomplete, 18 seconds out
 * after dancing or 2 seconds without, which hands over to GameplayScript.ShowGameComplete. These
 * delays use Invoke, so they run on scaled time and stall while Time.timeScale is 0.
 */
using UnityEngine;
using EVP;

public class ExitCarScript : MonoBehaviour
{
	public Transform playerPos1;
	public Transform playerPos2;
	public Transform playerPos3;
	public Transform playerPos4;
	public Transform playerPos5;
	public Transform playerPos6;
	public GameObject player;
	public GameObject joystick;
	public Rigidbody carKinematic1;
	public Rigidbody carKinematic2;
	public Rigidbody carKinematic3;
	public Rigidbody carKinematic4;
	public Rigidbody carKinematic5;
	public Rigidbody carKinematic6;
	public GameObject playerCom;
	public GameObject exitCarButton;
	public GameObject PlayerAnimator;
	public RuntimeAnimatorController DancerAnimator;
	public GameObject FakePoliceMan;
	public GameObject MyJoystick;
	public AudioSource GPsound;
	public AudioSource Dancesound;
	public GameObject DanceDialog;
	public GameObject speedmeter;
	public GameObject EngineOff;
	public GameObject EngineOn;

	// Use this for initialization
	void Start ()
	{

	}

	public void ExitCarClicked ()
	{
		speedmeter.SetActive (false);
		// Vehicle input is turned off so the car no longer responds once the player is on foot.
		FindObjectOfType<VehicleStandardInput>().enabled = false;
		EngineOn.SetActive(false);
		EngineOff.SetActive(false);
		print ("Exit Car button Clicked");
		player.SetActive (true);
		joystick.SetActive (true);
		exitCarButton.SetActive (false);
		// Retargets the vehicle camera to playerCom and turns off velocity following for the
		// on-foot view.
		FindObjectOfType<VehicleCameraController>().target = playerCom.transform;
		FindObjectOfType<VehicleCameraController>().smoothFollowSettings.followVelocity = false;

		FindObjectOfType<GameplayScript>().HideGameButtons();

		// Making all six cars kinematic stops physics from moving them while the player walks.
		carKinematic1.GetComponent<Rigidbody>().isKinematic = true;
		carKinematic2.GetComponent<Rigidbody>().isKinematic = true;
		carKinematic3.GetComponent<Rigidbody>().isKinematic = true;
		carKinematic4.GetComponent<Rigidbody>().isKinematic = true;
		carKinematic5.GetComponent<Rigidbody>().isKinematic = true;
		carKinematic6.GetComponent<Rigidbody>().isKinematic = true;

		// Picks the spawn point from the SelectedBus pref, default 1. For example, 3 uses
		// playerPos3, and any value outside 1 to 6 leaves the player where it was.
		int selectedBusNo = PlayerPrefs.GetInt ("SelectedBus", 1);

		if (selectedBusNo == 1) {
		
			player.transform.position = playerPos1.transform.position;
		} else if (selectedBusNo == 2) {
			
			player.transform.position = playerPos2.transform.position;
		} else if (selectedBusNo == 3) {
		
			player.transform.position = playerPos3.transform.position;
		} else if (selectedBusNo == 4) {
			
			player.transform.position = playerPos4.transform.position;
		} else if (selectedBusNo == 5) {
		
			player.transform.position = playerPos5.transform.position;
		} else if (selectedBusNo == 6) {
		
			player.transform.position = playerPos6.transform.position;
		}
	}

	public void CarKinematicFalse ()
	{
		carKinematic1.GetComponent<Rigidbody>().isKinematic = false;
		carKinematic2.GetComponent<Rigidbody>().isKinematic = false;
		carKinematic3.GetComponent<Rigidbody>().isKinematic = false;
		carKinematic4.GetComponent<Rigidbody>().isKinematic = false;
		carKinematic5.GetComponent<Rigidbody>().isKinematic = false;
		carKinematic6.GetComponent<Rigidbody>().isKinematic = false;


	}

	public void OkButtonclicked ()
	{
		FindObjectOfType<ObjectiveDialogScript>().HideObjectiveDialog ();
		GPsound.enabled = false;
		// Opens the dance dialog after one second through ShowDancingDialog, called by name.
		Invoke ("ShowDancingDialog", 1.0f);
	}

	void ShowDancingDialog ()
	{
		DanceDialog.SetActive (true);
	}

	public void DanceDialogYesButtonClicked ()
	{
		// Completion is scheduled 18 seconds out and the dance starts one second later, so the
		// dance runs about 17 seconds.
		InvokeGameCompleteAfterDance ();
		DanceDialog.SetActive (false);
		Invoke ("StartDance", 1.0f);
	}

	public void DanceDialogNoButtonClicked ()
	{
		InvokeGameCompleteWithoutDance ();
		DanceDialog.SetActive (false);
	
	}

	void StartDance ()
	{
		Dancesound.enabled = true;

		// Unparenting this child before PlayerAnimator is deactivated keeps the child active. The
		// fake policeman then takes PlayerAnimator's position.
		PlayerAnimator.transform.Find ("Harry").gameObject.transform.parent = null;
		FakePoliceMan.SetActive (true);
		FakePoliceMan.transform.position = PlayerAnimator.transform.position;
		PlayerAnimator.SetActive (false);
	}

	public void InvokeGameCompleteAfterDance ()
	{
		Invoke ("Gamecomplete", 18f);
	}

	public void InvokeGameCompleteWithoutDance ()
	{
		Invoke ("Gamecomplete",2f);
	}

	public void Gamecomplete ()
	{
		FindObjectOfType<GameplayScript>().ShowGameComplete();
	}
}
