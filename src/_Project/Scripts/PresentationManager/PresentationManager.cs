/*
 * Runs an idle camera tour. Awake gathers the Cameras under camerasHolder and switches them off so
 * they serve only as waypoints. Start launches a coroutine that moves mainCamera to each
 * waypoint's position and rotation in turn, and asks ScreenManager to show the language selector.
 */
using UnityEngine;
using System.Collections;

public class PresentationManager : MonoBehaviour {

	public GameObject camerasHolder;
	private Camera[] cameras;
	public Camera mainCamera;

	public static PresentationManager instance;

	// Use this for initialization
	void Awake () {
		instance = this;
		cameras = camerasHolder.GetComponentsInChildren<Camera>();
		
		for( int i = 0; i < cameras.Length; i++){
			// The child cameras are switched off so only mainCamera renders, but their transforms
			// can still be used as move and rotate targets.
			cameras[i].gameObject.active = false;
		}
	}
	
	void Start () {
		StartCoroutine( CameraAnimation() );
		ScreenManager.instance.ShowScreen( "LanguageSelector", true, 0 );
	}
	
	IEnumerator CameraAnimation(){
		// Each hop to a waypoint takes 0.2 s, and the drift before it takes 4 s.
		float timeTransition = 200f / 1000f;
		float time = 4.0f;
		for(int i = 0; i < cameras.Length; i++){
			
			// Each axis gets Random.value / 6 - 0.08, an offset between -0.08 and about +0.087
			// around the camera's current position.
			Vector3 newPosition = new Vector3( 
				mainCamera.gameObject.transform.position.x + ( Random.value / 6f ) - 0.08f,
				mainCamera.gameObject.transform.position.y + ( Random.value / 6f ) - 0.08f,
				mainCamera.gameObject.transform.position.z + ( Random.value / 6f ) - 0.08f);
				
			iTween.MoveTo( 
				mainCamera.gameObject, 
				iTween.Hash( 
					"position", newPosition, 
					"easeType", iTween.EaseType.linear, 
					"time", time));
			
			yield return new WaitForSeconds( time );
			
			iTween.MoveTo( 
				mainCamera.gameObject,
				iTween.Hash( 
					"position", cameras[i].transform,
					"easeType", iTween.EaseType.easeInOutQuad,
					"time", timeTransition ) );
					
			iTween.RotateTo (
				mainCamera.gameObject,
				iTween.Hash (
					"rotation", cameras[i].transform.eulerAngles,
					"easeType", iTween.EaseType.easeInOutQuad,
					"time", timeTransition ) );
			
			yield return new WaitForSeconds( timeTransition );
		}
		
		// After the last waypoint a fresh coroutine starts the tour again, so it repeats
		// indefinitely.
		StartCoroutine( CameraAnimation() );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
