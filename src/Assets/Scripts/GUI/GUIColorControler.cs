using UnityEngine;
using System.Collections;

public class GUIColorControler : MonoBehaviour 
{
	private float changeColorTimer;

	public void Start()
	{
		SetRed();
	}

	private IEnumerator SmoothChangeColorTo(float rMax, float gMax, float bMax, float aMax = 255, float time = 10)
	{
		changeColorTimer += Time.deltaTime;
		Debug.Log(changeColorTimer);
		float r = Mathf.Lerp(renderer.material.color.r, rMax, changeColorTimer / time);
		float g = Mathf.Lerp(renderer.material.color.g, gMax, changeColorTimer / time);
		float b = Mathf.Lerp(renderer.material.color.b, bMax, changeColorTimer / time);
		float a = Mathf.Lerp(renderer.material.color.a, aMax, changeColorTimer / time);

		renderer.material.color = new Color(r, g, b, a);

		if (r < 254)
		{
			yield return new WaitForSeconds(0.02f);
			StartCoroutine(SmoothChangeColorTo(rMax, gMax, bMax, aMax, time));
		}
	}
	
	public void SetRed()
	{
		StartCoroutine(SmoothChangeColorTo(255, 0, 0));
	}

	public void SetGreen()
	{
		StartCoroutine(SmoothChangeColorTo(0, 255, 0));
	}

	public void SetBlue()
	{
		StartCoroutine(SmoothChangeColorTo(0, 0, 255));
	}
}
