/*
 * Exposes the last awakened instance statically and starts the slam display coroutine on slamShow
 * when a slam with a real force and type arrives; while showing is true, further slams are
 * dropped.
 */
using UnityEngine;
using System.Linq;

public class GUISlamControler : MonoBehaviour {

	// If called from another script
	public static GUISlamControler instance;
	public AdvancedSlamGUI slamShow;
	
	public bool showing = false;

	// Game Objects which holds the slams
	public GameObject elimination;
	public GameObject[] lightSlamType;
	public GameObject[] heavySlamType;
	public GameObject[] viciousSlamType;
	
	public void Awake() {
		instance = this;
	}
	
	void SetActiveRecursively(bool active) {
		gameObject.SetActiveRecursively(active);
		// Re-enables the object itself after the recursive call, so only its children end up
		// following the flag.
		gameObject.active = true;	
	}

	public void ActiveSlam (SlamTypeForce slamTypeForce, SlamType slamType, float cash) {
		if((!showing) && (slamTypeForce != SlamTypeForce.None) && (slamType != SlamType.None))
        {
			showing = true;
			StartCoroutine(slamShow.Show(slamTypeForce, slamType, cash));
		}
	}
}
