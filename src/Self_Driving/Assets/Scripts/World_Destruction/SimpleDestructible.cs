/*
 * Keeps a prop's rigidbody asleep until something wakes it, then removes the rigidbody and box
 * collider once it comes to rest again.
 */
using UnityEngine;

public class SimpleDestructible : MonoBehaviour {
	public bool nonCollisionAfterSleep = true;
	private bool alreadyActivated = false;
	void Start () {
		rigidbody.Sleep();
	}
	
	void Update () {
		if (rigidbody != null && nonCollisionAfterSleep) {
			if (!alreadyActivated && !rigidbody.IsSleeping()) {
				alreadyActivated = true;
			}
			if (alreadyActivated && rigidbody.IsSleeping()) {
				Destroy(gameObject.GetComponent<Rigidbody>());
				Destroy(gameObject.GetComponent<BoxCollider>());
			}
		}
	}
}
