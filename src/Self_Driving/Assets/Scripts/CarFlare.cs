/*
 * Scales a lens flare's brightness by the object's depth in front of the main camera, and shows
 * rear lights only while the root car brakes. ConfigureFlare picks the base brightness from the
 * loaded scene, on Awake and after each level load.
 */
using UnityEngine;

public class CarFlare : MonoBehaviour {

	private float currentBrightness;
	
	public float brightness = 1f;
	public bool isRear;
	
	private LensFlare flare;
	private CarControl carControl;

	public void ConfigureFlare() {
		if (!isRear) {
			currentBrightness = brightness;
		} else {
			// Rear flares get half brightness in the Garage; in scenes other than Garage and Game
			// they keep their previous value.
			if (Application.loadedLevelName == "Garage") {
				currentBrightness = brightness / 2;
			}
			if (Application.loadedLevelName == "Game") {
				currentBrightness = brightness;
			}
		}
	}

	public void Awake() {
		carControl = transform.root.GetComponent<CarControl>();	
		flare = GetComponent<LensFlare>();
		ConfigureFlare();
	}

	public void OnLevelWasLoaded(int level) {
		ConfigureFlare();
	}


	public void Update() {
		// Depth along the camera's forward axis, so a base of 1 at 10 units ahead gives brightness
		// 0.1.
		float dist = Camera.mainCamera.transform.InverseTransformDirection(gameObject.transform.position - Camera.mainCamera.transform.position).z;
		if (carControl != null && isRear) {
			if (carControl.brakeInput > 0) {
				flare.brightness = currentBrightness / dist;
			} else {
				flare.brightness = 0;
			}
		} else {
			flare.brightness = currentBrightness / dist;
		}
	}

}
