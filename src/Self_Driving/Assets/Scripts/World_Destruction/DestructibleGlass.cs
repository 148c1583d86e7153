/*
 * Breaks a pane on a hard enough impact by destroying it and, if a prefab is set, spawning glass
 * particles at the first contact, facing the contact normal.
 */
using UnityEngine;

public class DestructibleGlass : MonoBehaviour {

	public GameObject glassParticle;

	public void OnCollisionEnter(Collision collision) {
		if (collision.contacts.Length == 0) {
			return;
		}
		Vector3 relativeVelocity = collision.relativeVelocity;
		Vector3 delta = transform.position - collision.contacts[0].point;
		// The relative speed is scaled by how closely the contact normal lines up with the
		// direction to the pane's centre; a speed of 10 at 60 degrees off gives 5, which does not
		// pass the threshold.
		float velocity = relativeVelocity.magnitude * Vector3.Dot(collision.contacts[0].normal, delta.normalized);
		velocity = Mathf.Abs(velocity);
		if (velocity > 5) {
			if (glassParticle != null) Instantiate(glassParticle, collision.contacts[0].point, Quaternion.LookRotation(collision.contacts[0].normal));
			Destroy(gameObject);
		}
	}
}
