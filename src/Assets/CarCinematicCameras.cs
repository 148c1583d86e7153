/*
 * Cycles the car's garage cameras in a repeating cinematic loop while activated, and hides those
 * cameras on Awake and on Disable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class CarCinematicCameras : MonoBehaviour {
	
	
	public Transform[] garageCameras;
	public CarEntity carEntity;
	private bool isActivated;
	
	void Awake(){
		//Desativa todas as cameras
		CinematicCameras.AwakeDisableCameras(garageCameras);	
	}
	
	void Start () {
		carEntity = GetComponent < CarEntity > ();
	}

	/// <summary>
	/// Exits at once unless Activate ran first; otherwise it replays one full camera pass per loop,
	/// using the camera list from CarEntity rather than this component's own array.
	/// </summary>
	public IEnumerator CinematicAnimation (float singleCameraDuration, float transitionTime)
	{
		if(isActivated){
			while(isActivated){
				yield return StartCoroutine(CinematicCameras.SingleCinematicAnimation(singleCameraDuration, transitionTime, carEntity.GetGarageCameras()));
			}
	} else {
			//Interrompe a execução da animação 
			yield break; 
		}
	}
	
	public void Activate () {
		isActivated = true;
	}
	
	
	
	public void Disable () {
		isActivated = false;
		//Para todas as coroutines
		StopAllCoroutines();
		//Desativa as câmeras
		CinematicCameras.DisableCameras(garageCameras);
	}
	

}
