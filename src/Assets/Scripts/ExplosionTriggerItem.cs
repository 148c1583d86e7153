/*
 * Pickup item that disables its whole object at start when its triggerOrder is at or above the
 * count PlayerPrefsManager reports as available.
 */
using UnityEngine;

public class ExplosionTriggerItem : Item  {

	public int triggerOrder;
	

	public void Start() {
		if(triggerOrder >= PlayerPrefsManager.instance.GetTriggerAvailable()) {
			gameObject.SetActiveRecursively(false);
		}
	}

}
