/*
 * Blinks car1BL twice, then car1RL twice, with each burst taking half a second. The two coroutines
 * start each other in turn for an endless one-second cycle.
 */
using UnityEngine;
using System.Collections;

public class LensFlayerHandlerScript : MonoBehaviour
{
	public LensFlare car1BL;
	public LensFlare car1RL;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (blueLight ());
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	IEnumerator blueLight ()
	{
		car1BL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		// 0.1 on, 0.1 off, 0.1 on, then 0.2 off adds up to the half second.
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (redLight ());

	}

	IEnumerator redLight ()
	{
		car1RL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (blueLight ());
	}
}
