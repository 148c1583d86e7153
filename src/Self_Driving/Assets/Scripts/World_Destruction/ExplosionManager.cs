/*
 * A singleton that holds up to three ExplosionTrigger slots, looked up by explosionName, and
 * spawns explosions when cars are destroyed. AddExplosionTrigger fills the first free slot.
 * ActiveExplosionTrigger fires every trigger whose name matches and reports a mission when the car
 * is not AI.
 */
using UnityEngine;

public class ExplosionManager : MonoBehaviour {
	
	public static ExplosionManager instance;

	/// <summary>
	/// There are three fixed slots, and a fourth registration is dropped without notice.
	/// </summary>
	ExplosionTrigger[] explosionTriggers = new ExplosionTrigger[3];

	public GameObject destroyCarExplosion;
	
	public void Awake() {
		if (instance == null) {
			instance = this;
		}
	}

	public void DestroyCar(Vector3 position) {
		float randomAngle = Random.value * 360;
		// The spawned explosion gets a random rotation around the vertical axis only.
		Quaternion randomRotation = Quaternion.Euler(0, randomAngle, 0);
		GameObject explosion = Instantiate(destroyCarExplosion, position, randomRotation) as GameObject;
		AudioManager.PlayAudioClip(explosion, "Game_Explo_Large", new Vector2(100f, 300f));
	}

	public void AddExplosionTrigger(ExplosionTrigger explosionTrigger) {
		for (int i = 0; i < explosionTriggers.Length; i++) {
			if (explosionTriggers[i] == null) {
				explosionTriggers[i] = explosionTrigger;
				return;
			}
		}
	}

	public void ActiveExplosionTrigger(string explosionName, CarEntity car) {
		// Every matching trigger fires and reports the mission, so a name used twice reports
		// twice.
		foreach (ExplosionTrigger explosionTrigger in explosionTriggers) {
			if (explosionTrigger != null && explosionTrigger.explosionName == explosionName) {
				explosionTrigger.Activate(car);
				if (!car.isIA) {
					DestroyMision(explosionName);
				}
					
			}
		}
	}

	public void DestroyMision(string explosionName) {
		// Names with no case here report nothing.
		switch (explosionName) {
			case "Posto":
				MissionManager.Destroy(1);
				break;
			case "Lanchonete":
				MissionManager.Destroy(0);
				break;
			case "Construção":
				MissionManager.Destroy(2);
				break;
		}
	}

	/// <summary>
	/// Returns the first matching trigger's transform, or null when none matches.
	/// </summary>
	public Transform GetExplosionPlace(string explosionName) {
		foreach (ExplosionTrigger explosionTrigger in explosionTriggers) {
			if (explosionTrigger != null && explosionTrigger.explosionName == explosionName) {
				return explosionTrigger.transform;
			}
		}
		return null;
	}
}
