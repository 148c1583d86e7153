/*
 * Persistent full-screen fade texture. The first instance survives scene loads and hands its
 * GUITexture to CameraFxManager, and duplicate objects are destroyed. Start needs
 * CameraFxManager.instance to be set already.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class Fade : MonoBehaviour {

	public static Fade instance;
	
	
	public void Awake() {
		if(instance == null) {
			instance = this;
		} else {
			Destroy(gameObject);
		}
	}
	
	
	public void Start() {
		DontDestroyOnLoad(gameObject);
		

		CameraFxManager.instance.SetFade(guiTexture);
		CameraFxManager.instance.FadeOff(0);
	}

}
