/*
 * Fades the renderer's material colour toward pure red, green or blue. Start begins a fade to red,
 * and each Set method zeroes the shared timer before starting a new fade coroutine.
 */
using UnityEngine;
using System.Collections;

public class GUIColorControler : MonoBehaviour 
{
	private float changeColorTimer;

	public void Start()
	{
		SetRed();
	}

	private IEnumerator SmoothChangeColorTo(float rMax, float gMax, float bMax, float aMax = 1, float time = 10)
	{
		changeColorTimer += Time.deltaTime;
		Debug.Log(changeColorTimer);
		// Each step lerps from the present colour, not the starting one, by timer / time. With the
		// default 10 s, after 2.5 s each channel moves a quarter of its remaining distance.
		float r = Mathf.Lerp(renderer.material.color.r, rMax, changeColorTimer / time);
		float g = Mathf.Lerp(renderer.material.color.g, gMax, changeColorTimer / time);
		float b = Mathf.Lerp(renderer.material.color.b, bMax, changeColorTimer / time);
		float a = Mathf.Lerp(renderer.material.color.a, aMax, changeColorTimer / time);

		renderer.material.color = new Color(r, g, b, a);

		if (changeColorTimer < time)
		{
			yield return new WaitForSeconds(0.02f);
			// Instead of looping, each 0.02 s pause starts a fresh coroutine, which repeats the
			// step until the timer reaches time.
			StartCoroutine(SmoothChangeColorTo(rMax, gMax, bMax, aMax, time));
		}
	}
	
	public void SetRed()
	{
		changeColorTimer = 0;
		StartCoroutine(SmoothChangeColorTo(1, 0, 0));
	}

	public void SetGreen()
	{
		changeColorTimer = 0;
		StartCoroutine(SmoothChangeColorTo(0, 1, 0));
	}

	public void SetBlue()
	{
		changeColorTimer = 0;
		StartCoroutine(SmoothChangeColorTo(0, 0, 1));
	}
}
