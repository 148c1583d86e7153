/*
 * Turns each rendered child of a prop into a sleeping rigidbody whose mass comes from its bounding
 * volume and material, then breaks the prop apart when something wakes one piece. Update keeps
 * every body asleep for the first 11 frames. After that, the first woken body counts the prop as
 * destroyed, wakes the rest and starts a 10-second cleanup. Static counters track chairs or tables
 * and poles across the level, and a mission is reported once every counted one is destroyed. Light
 * pieces lose their physics once they settle low; heavy pieces are deleted when they sleep
 * off-screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ComplexDestructible : MonoBehaviour {
	
	public ObjectType objectType = ObjectType.Unassigned;
	public bool counted = false;
	public MaterialType materialType = MaterialType.Unassigned;
	
	Rigidbody childRigidbody;
	Renderer childRenderer;
	Collider childCollider;
	
	GameObject[] detachableObjects;
	Rigidbody[] detachableRigidbodies;
	
	bool activated = false;
	int started = 0;

	public bool activeDebug = false;
	
	/// <summary>
	/// Indexed by the MaterialType value; types past the end of the array fall back to the first
	/// entry.
	/// </summary>
	public static float[] materialMultiplier = new float[]{10, 5, 25, 10, 1};

	private static int chairsNumber = 0;
	private static int destroyedChairs = 0;
	private static int polesNumber = 0;
	private static int destroyedPoles = 0;

	public static string GetChairsAndPoles() {
		return "Chairs: " + chairsNumber + " Destroyed: " + destroyedChairs + " ||| Poles: " + polesNumber + " Destroyed: " + destroyedPoles;
	}

	public static void ResetChairsAndPoles() {
		polesNumber = 0; destroyedPoles = 0; chairsNumber = 0; destroyedChairs = 0;
	}

	void Awake() {
		foreach(Transform child in transform) {
			GenerateRigidBody(child);
		}
		detachableRigidbodies = gameObject.GetComponentsInChildren<Rigidbody>();
		activated = false;
	}
	
	// counted after GameManager.OnLevelWasLoaded has reset the counts (Unity: Awake, OnLevelWasLoaded, Start)
	void Start () {
		// Tables are counted together with chairs.
		if (objectType == ObjectType.Chair || objectType == ObjectType.Table) {
			chairsNumber += 1;
		}
		if (objectType == ObjectType.Pole) {
			polesNumber += 1;
		}
	}
	
	void Update ()
	{
		// For the first 11 frames this only forces every body to sleep, and the break checks start
		// after that.
		if (started > 10) {
			for (int i = 0; i < detachableRigidbodies.Length; i++) {
				if (detachableRigidbodies[i] != null) {
					if (!activated) {
						// The first body found awake activates the whole prop and ends this
						// frame's pass.
						if (!detachableRigidbodies[i].IsSleeping()) {
							AwakeRigidbodies();
							activated = true;
							return;
						} 
					}
					Renderer ren = detachableRigidbodies[i].renderer;
					// Pieces under mass 25 that sleep with position plus local centre-of-mass
					// height below 2.5 lose their colliders and rigidbody but stay visible;
					// heavier pieces are deleted once asleep and off-screen.
					if (detachableRigidbodies[i].mass < 25) {
						if (detachableRigidbodies[i].IsSleeping() && activated) {
							if (detachableRigidbodies[i].transform.position.y + detachableRigidbodies[i].centerOfMass.y < 2.5f) {
								Destroy(detachableRigidbodies[i].collider);
								foreach(Collider col in detachableRigidbodies[i].GetComponentsInChildren<Collider>()) {
									Destroy(col);
								}
								Destroy(detachableRigidbodies[i]);
							}
						}
					} else if (detachableRigidbodies[i].IsSleeping() && activated && !ren.isVisible) {
						Destroy(detachableRigidbodies[i].gameObject);
					}
				}
			}
		}else {
			for (int i = 0; i < detachableRigidbodies.Length; i++) {
				detachableRigidbodies[i].Sleep();
			}
			started += 1;
		}
	}
	
	public void GenerateRigidBody(Transform obj) {
		childRenderer = obj.gameObject.renderer;
		if (childRenderer != null) {
			if (obj.gameObject.rigidbody == null) {
				childRigidbody = obj.gameObject.AddComponent<Rigidbody>();
				// Bounds of 1 by 2 by 0.5 give a volume of 1, so a multiplier of 25 makes the mass
				// 25.
				float size = childRenderer.bounds.size.x * childRenderer.bounds.size.y * childRenderer.bounds.size.z;
				if (((int)materialType) < materialMultiplier.Length) {
					float mass = size * materialMultiplier[(int)materialType];
					if (mass <= 0) mass = 1;
					childRigidbody.mass = mass;
				} else {
					// This fallback branch skips the minimum mass of 1 used above.
					childRigidbody.mass = size * materialMultiplier[0];
				}
				childRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
				childRigidbody.Sleep();
				childRigidbody.sleepVelocity = .28f;
			}
		}
	}
	
	private void AwakeRigidbodies() {
		if (objectType == ObjectType.Chair || objectType == ObjectType.Table) {
			destroyedChairs += 1;
			// The mission is reported only when the destroyed count exactly equals the total
			// counted in Start.
			if (destroyedChairs == chairsNumber) {
				MissionManager.Destroy(3);
			}
		}
		if (objectType == ObjectType.Pole) {
			destroyedPoles += 1;
			if (destroyedPoles == polesNumber) {
				MissionManager.Destroy(4);
			}
		}
		for (int i = 0; i < detachableRigidbodies.Length; i++) {
			if (activeDebug) Debug.Log("Acordando " + detachableRigidbodies[i].name);
			if (detachableRigidbodies[i]) detachableRigidbodies[i].WakeUp();
		}
		StartCoroutine(DestroyerCheck());
	}

	/// <summary>
	/// After 10 seconds, each body still moving loses all its colliders and is deleted 4 seconds
	/// later; sleeping ones are left for Update to handle.
	/// </summary>
	private IEnumerator DestroyerCheck() {
		yield return new WaitForSeconds(10f);
		foreach(Rigidbody rB in detachableRigidbodies) {
			if (rB != null) {
				if (!rB.IsSleeping()) {
				foreach (Collider col in rB.GetComponentsInChildren<Collider>()) {
					Destroy(col);
				}
				StartCoroutine(DestroyObject(rB));
				}
			}
		}
	}
	
	private IEnumerator DestroyObject(Rigidbody rigidBody) {
		yield return new WaitForSeconds(4f);
		Destroy(rigidBody.gameObject);
	}
}
