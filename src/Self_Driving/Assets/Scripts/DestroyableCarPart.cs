/*
 * Lets a car part take collision damage, first hanging loose on a joint and then breaking off as a
 * free physics body. Awake stores the authored ConfigurableJoint's settings, removes the joint,
 * makes the rigidbody kinematic and registers with the root CarEntity. Hit subtracts damage and
 * rebuilds the joint once health falls under createJointThreshold; when health goes below zero it
 * starts DetachPart, which unparents the part and hands it to DisablePartPhysics. Loading the
 * Garage resets the part, and the next Update puts it back under its original parent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class DestroyableCarPart : MonoBehaviour {
	Transform thisParent;

	ConfigurableJoint joint;

	public bool destroyable = true;
	public int maxHealth = 200;
	public int health = 200;

	ConfigurableJointInformationHolder configurableJointInformationHolder;
	CarEntity carEntity;
	
	public int createJointThreshold = 150;

	/// <summary>
	/// Damage per hit is colStrength times this, truncated to an int, so a strength of 20 removes
	/// 60 health.
	/// </summary>
	private static float COLLISION_MULTIPLIER = 3;
	/// <summary>
	/// Only contact points within this many units of the part's pivot do damage.
	/// </summary>
	private static float MAX_DISTANCE_FROM_COLLISION = 2;

	public Vector3 centerOfMass;
	public Vector3 inertiaTensor;
	
	public bool putInPlace = false;
	
	public void OnLevelWasLoaded(int level) {
		if (Application.loadedLevelName == "Garage") {
			PutPartsOnPlace();
		}
	}
	
	public void PutPartsOnPlace() {
		// The part's physics components are removed here, and the move back under its parent waits
		// for the next Update through putInPlace.
		enabled = true;
		Destroy(joint);
		Destroy(collider);
		Destroy(rigidbody);
		jointCreated = false;
		putInPlace = true;
		health = maxHealth;
	}

	bool jointCreated = false;
	private void Awake() {
		thisParent = transform.parent;
		health = maxHealth;
		if (enabled && destroyable) {
			joint = gameObject.GetComponent<ConfigurableJoint>();
			configurableJointInformationHolder = new ConfigurableJointInformationHolder(joint);
			Destroy(joint);
			rigidbody.isKinematic = true;
			carEntity = transform.root.GetComponent<CarEntity>();
			if (carEntity) {
				carEntity.AddDestroyablePart(this);
			}
			jointCreated = false;
		}
	}

	public void Hit(Collision collision, float colStrength, bool isPlayer) {
		if (enabled && destroyable) {
			// Only the first contact point is used.
			float dist = Vector3.Distance(collision.contacts[0].point, transform.position);
			if (dist < MAX_DISTANCE_FROM_COLLISION) {
				health -= (int)(colStrength * COLLISION_MULTIPLIER);
				// Only one branch runs per hit, so the hit that creates the joint never detaches
				// the part. For example, starting at 200 with strength 20, health goes 140 (joint
				// made), 80, 20, then -40, which detaches.
				if (health < createJointThreshold && !jointCreated) {
					CreateJoint();
				} else if (health < 0) {
					enabled = false;
					StartCoroutine(DetachPart(isPlayer));
				}
			}
		}
	}

	void Start() {
		rigidbody.centerOfMass = centerOfMass;
		rigidbody.inertiaTensor = inertiaTensor;
		// An identity rotation keeps the inertia tensor's axes lined up with the part's own axes.
		rigidbody.inertiaTensorRotation = new Quaternion(0f, 0f, 0f, 1f);
	}

	public void Update() {
		if (putInPlace) {
			transform.parent = thisParent;
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			putInPlace = false;
		}
	}

	private IEnumerator DetachPart(bool isPlayer) {
		// Keeps the player's broken-off part when the scene changes.
		if (isPlayer) DontDestroyOnLoad(this);
		Renderer[] renderers = transform.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in renderers) { r.material.SetColor("_RimColor", GameManager.instance.normalRimColor); }
		Renderer renderer = transform.GetComponent<Renderer>();
		if (GetComponent<LODGroup>() == null && renderer != null) renderer.material.SetColor("_RimColor", GameManager.instance.normalRimColor);
		transform.parent = null;
		Destroy(joint);
		Destroy(rigidbody);
		yield return null; //Wait one update to allow settings of transform.parent
		carEntity.RemoveDestroyablePart(this);
		// Destroy takes effect at the end of the frame, so after the yield the old rigidbody is
		// gone and a new one with mass 100 replaces it.
		if (gameObject.rigidbody == null) {
			gameObject.AddComponent<Rigidbody>();
			rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		}
		rigidbody.mass = 100;
		// A part with no collider gets a half-size box collider on itself or, when it has no
		// renderer, on its first child renderer; DisablePartPhysics later removes only this added
		// collider.
		if (gameObject.collider == null) {
			if (renderer == null) {
				renderer = transform.GetComponentsInChildren<Renderer>()[0];
				colliderToBeDestroyed = renderer.gameObject.AddComponent<BoxCollider>();
			} else {
				colliderToBeDestroyed = gameObject.AddComponent<BoxCollider>();
			}
			if (colliderToBeDestroyed != null) colliderToBeDestroyed.size /= 2f;
		}
		enabled = false;
		StartCoroutine(DisablePartPhysics());
	}

	BoxCollider colliderToBeDestroyed;
	int destroyCollidersAttempt = 0;
	/// <summary>
	/// Checks every 5 seconds and removes the rigidbody and the added collider once the body sleeps
	/// or on the third check, about 15 seconds in; otherwise it starts itself again.
	/// </summary>
	private IEnumerator DisablePartPhysics() {
		yield return new WaitForSeconds(5);
		destroyCollidersAttempt++;
		if (gameObject.rigidbody != null) {
            if (gameObject.rigidbody.IsSleeping() || destroyCollidersAttempt > 2) {
				Destroy(gameObject.GetComponent<Rigidbody>());
				if (colliderToBeDestroyed != null) Destroy(colliderToBeDestroyed);
                yield break;
            }
		}
		StartCoroutine(DisablePartPhysics());
	}

	/// <summary>
	/// Rebuilds the joint from the settings saved in Awake and makes the body non-kinematic, so it
	/// dangles from the car.
	/// </summary>
	private void CreateJoint() {
		if (enabled) {
			jointCreated = true;
			Component copiedJoint = gameObject.AddComponent(typeof(ConfigurableJoint));
			configurableJointInformationHolder.SetProperties(((ConfigurableJoint)copiedJoint));
			joint = ((ConfigurableJoint)copiedJoint);
			rigidbody.isKinematic = false;
		}
	}
}
