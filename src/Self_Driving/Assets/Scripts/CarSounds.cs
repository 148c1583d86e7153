/*
 * Drives a car's engine, skid, crash and nitro audio from the sibling CarControl and CarVisuals
 * components found in Awake. Each frame Update clears a finished crash clip, picks and repitches
 * the engine loop, starts or stops the skid sound, and then steps a simulated gear from the car's
 * RPM. That gear divides the RPM in the engine pitch formula. Player cars send crash and skid
 * sounds through AudioManager's interface sounds, while AI cars play them on their own
 * AudioSources.
 */
using UnityEngine;  
using System.Collections;
using System.Collections.Generic;

public class CarSounds : MonoBehaviour {

	private CarControl carControl;
	private CarVisuals carVisuals;

	public AudioSource crashSound;
	public AudioSource engineSound;
	
	public AudioSource nitroSound;
	public AudioSource skidmarkSound;
	
	private float rpm;
	private float gearRatio;
	
	/// <summary>
	/// The gear runs from 1 to 5, and GearSystem moves it at most one step per frame.
	/// </summary>
	private int currentGear = 1;

	public void Awake() {
		carControl = gameObject.GetComponent<CarControl>();
		carVisuals = gameObject.GetComponent<CarVisuals>();
	}

	public void Update() {
		ClearCrashSoundUpdate();
		EngineSoundUpdate();
		SkidmarkSoundUpdate();
		GearSystem();
	}

	public static void PlayNitroSound() {
		AudioManager.PlaySingleSound("nitro", 1f, true);
	}

	public static void StopNitroSound() {
		AudioManager.StopSingleSound("nitro");
	}

	public void PlayCrashAudio(GameObject crashedObject, float crashForce = 0) {
		AudioClip clip = AudioManager.PlayCrashAudio(crashedObject, crashForce);
		if (!carControl.IsAI()) {
			// Hitting another car plays at full volume, and anything else at half.
			float volume = crashedObject.GetComponent<CarEntity>() == null ? 0.5f :  1f;
			AudioManager.PlayInterfaceSound(clip.name, true, false, volume);
			return;
		} 
		Play(crashSound, clip);
	}

	private void ClearCrashSoundUpdate() {
		// Clearing the clip lets Play start the same crash clip again, because Play skips a source
		// that already holds that clip.
		if (!crashSound.isPlaying) {
			crashSound.clip = null;
		}
	}

	private void SkidmarkSoundUpdate() {
		if (carVisuals.skidmarking) {
			if (carControl.IsAI()) {
				if (!skidmarkSound.isPlaying) {
					skidmarkSound.clip = AudioManager.PlaySkidmark();
					skidmarkSound.Play();
				}
			} else {
				AudioManager.PlayInterfaceSound(AudioManager.PlaySkidmark().name, true, false, 1f);
			}
		} else {
			if (skidmarkSound.isPlaying) {
				skidmarkSound.Stop();
			}
		}
	}

	/// <summary>
	/// The bounds overlap, so gear 2 drops below 300 but gear 3 drops only below 600, and the gear
	/// does not flip back and forth at one threshold; -1 turns off the bound for the first and last
	/// gear.
	/// </summary>
	private void GearSystem() {
		switch (currentGear) {
		case 1:
			SwitchGear(-1, 400);
			break;
		case 2:
			SwitchGear(300, 700);
			break;
		case 3:
			SwitchGear(600, 1200);
			break;
		case 4:
			SwitchGear(1100, 1400);
			break;
		case 5:
			SwitchGear(1400, -1);
			break;
		}
	}

	private void SwitchGear(float minRPM, float maxRPM) {
		float carRPM = carControl.GetRPM();
		if (carRPM < minRPM && minRPM != -1) {
			currentGear -= 1;
		}
		if (carRPM > maxRPM && maxRPM != -1) {
			currentGear += 1;
		}
	}

	private IEnumerator SwitchGearCoroutine() {
		yield return new WaitForSeconds(1);
	}

	private void EngineSoundUpdate() {
		if (Application.loadedLevelName == "Game") {
			string action = carControl.motorInput > 0 ? "on" : "off";
			AudioClip clip = AudioManager.GetAudioClip("Game_Car_" + action + "low");
			Play(engineSound, clip);

			float rpmToUse = carControl.GetRPM();
			rpm = Mathf.Lerp(rpm, rpmToUse, Time.deltaTime * 5);
			// A smoothed rpm of 700 in gear 1 gives 1 + 0.75 = 1.75, the clamp's upper limit; in
			// gear 2 the same rpm gives 1.25.
			float gearRatio = (rpm / (700 * currentGear)) + 0.75f;
			gearRatio = Mathf.Clamp(gearRatio, 0.75f, 1.75f);
			engineSound.pitch = Mathf.Lerp(engineSound.pitch, gearRatio, Time.deltaTime * 10);
		} else {
			engineSound.Stop();
		}
	}

	private void Play(AudioSource audioSource, AudioClip clip) {
		// Because the source is left alone when it already holds this clip, calling this every
		// frame keeps a loop playing instead of restarting it.
		if (audioSource != null && clip != null && audioSource.clip != clip) {
			audioSource.clip = clip;
			audioSource.Play();
		}
	}
}
