/*
 * Runs the end of a round: StartEvent fades the screen, and the fade's callback StartEndRound
 * finishes the level through PlayersManager. If the local player's car was destroyed, the camera
 * then cycles in orbit among the surviving AI cars. instance points at the component that woke
 * most recently.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class EndRound : MonoBehaviour {

	public bool eventStart = false;
	public static EndRound instance;
	
	
	public void Awake() {
		instance = this;
	}

	/// <summary>
	/// Makes the car kinematic and frozen for 0.1 s; freezeMode stays set after physics resumes.
	/// </summary>
	public IEnumerator KinematicStatus(CarEntity car) {
		car.rigidbody.isKinematic = true;
		car.freezeMode = true;
		yield return new WaitForSeconds(0.1f);
		car.rigidbody.isKinematic = false;
	}
	
	public void StartEvent(){
		eventStart = true;
		StartCoroutine(WaitToFadeOff());
	}
	
	public IEnumerator WaitToFadeOff(){
		yield return new WaitForSeconds(0);
		// StartEndRound is passed as the callback, so it runs after the fade's wait.
		StartCoroutine(CameraFxManager.instance.FadeOn(StartEndRound));
	}
	
	public IEnumerator WaitToEndRound() {
		yield return new WaitForSeconds(0);
		PlayersManager.instance.FinishLevel(); 	
	}
	
	public void StartEndRound() {
		StartCoroutine(WaitToEndRound());
		StartChangeCarsCamera();
	}

    public void StartChangeCarsCamera() {
		List<CarEntity> cars = new List<CarEntity>();
		
		// If the local player's car survives, the camera stays on it; otherwise only AI cars that
		// are still alive are candidates.
		if(PlayersManager.instance.GetPlayer().GetCarEntity().isDestroyed()) {
			foreach(Player player in PlayersManager.instance.GetPlayers()) {
				if(player != null && player.GetCarEntity() != null && player.IsIA() && !player.GetCarEntity().isDestroyed()) {
					cars.Add(player.GetCarEntity());
				}
			}
		} else {
			cars.Add(PlayersManager.instance.GetPlayer().GetCarEntity());
		}
		
		// The orbit camera takes over only when the first candidate is not the player's car, which
		// means the player's car was destroyed and at least one AI car survives.
		if(cars.Count > 0 && cars[0] != PlayersManager.instance.GetPlayer().GetCarEntity()) {
			CamSmoothFollow follow = Camera.mainCamera.GetComponent<CamSmoothFollow>();
			follow.enabled = false;
			Camera.mainCamera.GetComponent<MouseOrbit>().enabled = true;
			StartCoroutine(ChangeCarsCameraCoroutine(cars, 0));
		}
    }

	public IEnumerator ChangeCarsCameraCoroutine(List<CarEntity> cars, int count = 0) {
		// count wraps to 0 so the cycle loops over the cars. Each step fades for 0.5 s, retargets
		// the orbit, holds for 3 s, then starts the next step as a new coroutine.
		if(count >= cars.Count) {
			count = 0;
		}
		
		StartCoroutine(CameraFxManager.instance.FadeOn(null, 0.5f));
		yield return new WaitForSeconds(0.5f);
		Camera.mainCamera.GetComponent<MouseOrbit>().target = cars[count].transform;
		CameraFxManager.instance.FadeOff(0.5f);
		count++;
		
		
		yield return new WaitForSeconds(3);
		
		StartCoroutine(ChangeCarsCameraCoroutine(cars, count));
	}
}
