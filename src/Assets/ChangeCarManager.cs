/*
 * Swaps the local player's car through PlayersManager and can reapply saved upgrades, either at
 * once or behind a short fade. ChangeCar chooses the path, and instance holds the first component
 * that woke.
 */
using UnityEngine;
using System.Collections;

public class ChangeCarManager : MonoBehaviour {
	public static ChangeCarManager instance = null;

	public void Awake() {
		if(instance == null) {
			instance = this;
		}
	}

	public void ChangeCarWithoutFade(CarType carType, bool applyUpgrades = false) {
		PlayersManager.instance.ChangePlayerCar(carType);
		
		if(applyUpgrades && UpgradeManager.instance != null) {
			UpgradeManager.instance.applySavedState(false);
		}
	}

	public IEnumerator ChangeCarWithFade(CarType carType, bool applyUpgrades = false) {
		// The fade runs as its own coroutine while this one waits the same 0.1 s, so the car is
		// swapped when the fade reaches its peak.
		StartCoroutine(CameraFxManager.instance.FadeOn(null, 0.1f));

		yield return new WaitForSeconds(0.1f);
		ChangeCarWithoutFade(carType, applyUpgrades);
	}


	public void ChangeCar(CarType carType, bool useFade = true, bool applyUpgrades = false) {
		if(useFade) {
			StartCoroutine(ChangeCarWithFade(carType, applyUpgrades));
		} else {
			ChangeCarWithoutFade(carType, applyUpgrades);
		}
	}
}
