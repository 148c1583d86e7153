/*
 * Drives camera effects in the "Game" scene. A nitro multiplier, tweened between 0 and 1 by
 * iTween, scales the vignetting and widens the field of view every frame. A full-screen GUITexture
 * handles fades, and Fade must hand it over through SetFade before any fade method runs.
 * effectMultiplier is static, so its value carries across instances.
 */
using UnityEngine;
using System.Collections;

public class CameraFxManager : MonoBehaviour {

	[System.Serializable]
	public class VignettingValues
	{
		public float chromaticAberration = 0.0f;
		public float intensity = 1;
		public float blur = .1f;
		public float blurSpread = 1.5f;
	}

	[System.Serializable]
	public class NitroFx
	{
		public VignettingValues vignettingValues;
		public float fieldOfView = 65;
		public float time = .25f;
	}

	public static CameraFxManager instance = null;

	public NitroFx nitroFx;
	public float fieldOfView = 60;

	private Camera mainCamera;
	private Vignetting cameraVignetting;

	/// <summary>
	/// Changed only through SetEffectMultiplier, which iTween calls by name on each tween step.
	/// </summary>
	private static float effectMultiplier;

	public GUITexture fade;
	private float fadeTime = 1;

	public void Awake() {
		Reload();
	}

	public void Update() {
		// Effects apply only in the scene named "Game"; other scenes leave the camera as it is.
		if(Application.loadedLevelName == "Game") {
			if(cameraVignetting != null) {
				cameraVignetting.intensity = nitroFx.vignettingValues.intensity * effectMultiplier;
				cameraVignetting.chromaticAberration = nitroFx.vignettingValues.chromaticAberration * effectMultiplier;
				cameraVignetting.blur = nitroFx.vignettingValues.blur * effectMultiplier;
				cameraVignetting.blurSpread = nitroFx.vignettingValues.blurSpread * effectMultiplier;
			}

			if(mainCamera != null) {
				// E.g. a base of 60 and a nitro value of 65 at multiplier 0.5 give a field of view
				// of 92.5.
				mainCamera.fieldOfView = fieldOfView + nitroFx.fieldOfView * effectMultiplier;
			}
		}
	}

	public void SetEffectMultiplier(float value) {
		effectMultiplier = value;
	}

	public void OnLevelWasLoaded(int level) {
	}

	private void Reload() {
		if(Application.loadedLevelName == "Game") {
			
			// Only the first component in "Game" becomes instance, yet any later one still
			// refreshes the camera and vignetting references on it.
			if(instance == null) {
				instance = this;
			}

			instance.mainCamera = Camera.mainCamera;

			if(instance.mainCamera.GetComponent<Vignetting>() != null) {
				instance.cameraVignetting = instance.mainCamera.GetComponent<Vignetting>();
			}

		}
	}
	
	public void ActiveNitroFx() {
		// Stopping the running tween first lets nitro rise from the current multiplier instead of
		// competing with a fade-out tween.
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash("From", effectMultiplier, "To", 1, "Time", nitroFx.time, "OnUpdate", "SetEffectMultiplier", "EaseType", iTween.EaseType.easeOutCirc));

		
		CarSounds.PlayNitroSound();
		
		CamSmoothFollow.instance.StartNitroShake();
	}

	public void DesactiveNitroFx() {
		iTween.Stop(gameObject);
		// Eases back to 0 linearly over the same time.
		iTween.ValueTo(gameObject, iTween.Hash("From", effectMultiplier, "To", 0, "Time", nitroFx.time, "OnUpdate", "SetEffectMultiplier", "EaseType", iTween.EaseType.linear));

		CarSounds.StopNitroSound();
		
		CamSmoothFollow.instance.StopNitroShake();
	}

	public void SetFade(GUITexture fade){
		this.fade = fade;
	}

	public IEnumerator FadeOn(System.Action function = null, float time = 0) {
		
		// A time of 0 means the default fadeTime of 1 s.
		if(time == 0){
			time = fadeTime;
		}

		iTween.Stop(fade.gameObject);
		// The fade starts from transparent black and rises to half opacity. After the wait,
		// FadeOff brings it back to 0 over the same time, and the callback runs at once while that
		// fade-out is still under way.
		fade.guiTexture.color = new Color(0, 0, 0, 0);
		fade.enabled = true;
		fade.gameObject.active = true;
		iTween.ColorTo(fade.gameObject,
		               iTween.Hash("a", .5, 
		             "time", time, 
					"easeType", iTween.EaseType.easeInCubic));
		
		yield return new WaitForSeconds(time);
		FadeOff(time);

		if(function != null){
			function();
		}
	}

	public void FadeOff(float time = 0){

		// Skipped when the fade is already transparent. This tween ignores time scale, so it also
		// runs when Time.timeScale is 0.
		if(fade.color.a != 0){
			if(time == 0){
				time = fadeTime;
			}
		
			iTween.ColorTo(fade.gameObject,
		               iTween.Hash("a", 0, 
		             "time", time, 
					"easeType", iTween.EaseType.easeInCubic,
				    "ignoretimescale", true
				));
		}
	}

	public void FadePercent(float percent){

		// Tweens alpha to the given value, expected from 0 to 1, over fadeTime.
		iTween.ColorTo(fade.gameObject,
		               iTween.Hash("a", percent, 
		             "time", fadeTime, 
					"easeType", iTween.EaseType.easeInCubic,
				    "ignoretimescale", true));
	}

}
