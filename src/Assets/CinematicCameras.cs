using UnityEngine;
using System.Collections;

// As câmeras cinematográficas do carro (filhas de "Cameras Garage"): uma de cada vez, antes da largada
public static class CinematicCameras
{
	// no Awake do carro: nenhuma câmera do carro começa ligada
	public static void AwakeDisableCameras(Transform[] cameras)
	{
		DisableCameras(cameras);
	}

	// uma passada pelas câmeras: cada uma fica ligada duration segundos; a troca escurece a tela por transition segundos
	public static IEnumerator SingleCinematicAnimation(float duration, float transition, Transform[] cameras)
	{
		if (cameras == null)
			yield break;
		for (int i = 0; i < cameras.Length; i++)
		{
			if (cameras[i] == null || cameras[i].camera == null)
				continue;
			if (i > 0 && transition > 0 && CameraFxManager.instance != null && CameraFxManager.instance.fade != null)
			{
				CameraFxManager.instance.StartCoroutine(CameraFxManager.instance.FadeOn(null, transition / 2));
				yield return new WaitForSeconds(transition / 2);
			}
			DisableCameras(cameras);
			cameras[i].camera.enabled = true;
			yield return new WaitForSeconds(duration);
		}
	}

	public static void DisableCameras(Transform[] cameras)
	{
		if (cameras == null)
			return;
		foreach (Transform t in cameras)
		{
			if (t != null && t.camera != null)
				t.camera.enabled = false;
		}
	}
}
