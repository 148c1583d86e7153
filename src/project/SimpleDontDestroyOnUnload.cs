/*
 * Keeps its game object alive across scene loads, then destroys it once the scene named
 * destroyOnSceneNamed loads.
 */
using UnityEngine;

public class SimpleDontDestroyOnUnload : MonoBehaviour {
	
	public string destroyOnSceneNamed = "Garage";
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
		
	}
	
	public void OnLevelWasLoaded(int level) {
		// With the default value, loading "Garage" ends the object's life.
		if (Application.loadedLevelName == destroyOnSceneNamed){
		Destroy(gameObject);
		}
	}
	
}
