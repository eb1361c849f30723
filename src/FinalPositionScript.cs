/*
 * Acts as a parking zone. While the Player-tagged collider stays in this trigger, parkingImage
 * fills by Time.deltaTime each frame, taking about one second. Once the image is full,
 * ActivateParking snaps the buses onto the zone and switches to the parking camera. After 1.5
 * seconds the characters start walking. The static PassengerCount, reset in Start, ends the level
 * through DriveBusAgain when it reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalPositionScript : MonoBehaviour
{
	private bool isInParkingPosition = false;
	private bool isReadyTostartParking = false;
	public Image parkingImage;
	public GameObject MainCamera;
	public GameObject ParkingCamera;
	public GameObject[] Buses;
	public static int PassengerCount = 0;
	private bool isPassengerIsInTheBus = false;
	public GameObject Characters;
	public GameObject finalCamera;
	// Use this for initialization
	void Start ()
	{
		GameObject cars = GameObject.Find ("Cars");
		// Fills only the first four slots of Buses, from the first four children of "Cars", so the
		// array needs at least four entries.
		for (int i = 0; i<4; i++) {
			Buses [i] = cars.transform.GetChild (i).gameObject;
		}
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
	}

	void Update ()
	{
		if (isInParkingPosition && parkingImage.fillAmount < 1.0f && isReadyTostartParking == false) {
			parkingImage.fillAmount += Time.deltaTime;
		} else if (isInParkingPosition && isReadyTostartParking == false) {
			ActivateParking ();
		}

		if (PassengerCount == 1 && isPassengerIsInTheBus == false) {
			DriveBusAgain ();
		}
	}

	private void DriveBusAgain ()
	{
		// Setting the flag first stops ShowGameComplete from firing again on later frames while
		// PassengerCount is still 1.
		isPassengerIsInTheBus = true;
		FindObjectOfType<GameplayScript>().ShowGameComplete ();
	}

	void ActivateParking ()
	{
		parkingImage.fillAmount = 0.0f;
		isReadyTostartParking = true;
		foreach (GameObject bus in Buses) {
			// Each bus takes the zone's x, z and rotation but keeps its own height.
			bus.transform.position = new Vector3 (transform.position.x, bus.transform.position.y, transform.position.z);
			bus.transform.rotation = transform.rotation;
			bus.GetComponent<Rigidbody> ().isKinematic = true;
		}

		MainCamera.SetActive (false);
		ParkingCamera.SetActive (true);

		transform.Find ("arrow").gameObject.SetActive (false);
		transform.GetChild (0).gameObject.SetActive (false);

		Invoke ("DoorOpenButtonClicked", 1.5f);
	}

	public void DoorOpenButtonClicked ()
	{
		Characters.SetActive (true);
		GameObject character = transform.Find ("Characters").gameObject;
		character.transform.GetChild (0).GetComponent<SWS.splineMove> ().enabled = true;
		character.transform.GetChild (0).GetComponent<Animator> ().SetBool ("walk", true);
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Player")) {
			isInParkingPosition = true;
			parkingImage.gameObject.SetActive (true);
			Camera.main.enabled = false;
		}
	}

	/// <summary>
	/// Leaving the zone resets the fill, so the wait starts over on the next entry, and turns the
	/// main camera that the entry turned off back on.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if (other.GetComponent<Collider> ().tag.Equals ("Player")) {
			isInParkingPosition = false;
			parkingImage.fillAmount = 0.0f;
			parkingImage.gameObject.SetActive (false);
			MainCamera.GetComponent<Camera> ().enabled = true;
		}
	}
}
