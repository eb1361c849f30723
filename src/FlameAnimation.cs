/*
 * Loops a flame by showing four sprites in turn for 0.03 seconds each, then hiding the image for
 * another 0.03 seconds, about 0.15 seconds per cycle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FlameAnimation : MonoBehaviour
{

	public Sprite flame1, flame2, flame3, flame4;

	public Image Flame;
	private float time;

	// Use this for initialization
	void Start ()
	{
		time = 0.03f;
		StartCoroutine (Flaming());
	}

	IEnumerator Flaming ()
	{
		yield return new WaitForSeconds (time);
		Flame.enabled = true;
		Flame.sprite = flame1;

		yield return new WaitForSeconds (time);
		Flame.sprite = flame2;

		yield return new WaitForSeconds (time);
		Flame.sprite = flame3;

		yield return new WaitForSeconds (time);
		Flame.sprite = flame4;

		yield return new WaitForSeconds (time);
		Flame.enabled = false;
		// Each pass starts a fresh coroutine and then ends, which repeats the cycle.
		StartCoroutine (Flaming ());

	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
