/*
 * Empty collision handler; the component has no behaviour.
 */
using UnityEngine;

public class CollisionTest : MonoBehaviour {

	public void OnCollisionEnter(Collision collision) {
	}
}
