/*
 * Chains an explosion. Activate starts every secondary ExplosionQueue found among the children,
 * and Update polls until all of them have finished. Then it starts the main explosions, damages
 * cars within explosionRadius with damage falling off by distance, and pushes nearby rigidbodies.
 * It registers with ExplosionManager when one exists.
 */
using UnityEngine;

public class ExplosionTrigger : MonoBehaviour {

	public string explosionName;
	public float explosionDamage = 50.0f;

	/// <summary>
	/// Gathered in Awake from this object and its children; isMainExplosion splits them into the
	/// final blast and the queue that precedes it.
	/// </summary>
	private ExplosionQueue[] explosions;
	private bool used = false;
	private bool finished = false;
	private int queueFinished = 0;
	private int finishedToExplode = 0;
	public float explosionRadius;
	public CarEntity usedCar;

	public void Awake() {
		explosions = gameObject.GetComponentsInChildren<ExplosionQueue>();
	}

	public void Start() {
		if(ExplosionManager.instance != null)
			ExplosionManager.instance.AddExplosionTrigger(this);
	}

	public void Update() {
		ActivateMainExplosion();
	}

	public void Activate(CarEntity car) {
		// The first call that finds a secondary explosion marks the trigger used; usedCar is
		// credited with the damage the blast causes.
		if(!used) {
			usedCar = car;
			for(int i=0; i < explosions.Length; i++) {
				if(!explosions[i].isMainExplosion){
					StartCoroutine(explosions[i].Activate(false));
					finishedToExplode++;
					used = true;
				}
			}
		}
	}

	private void ActivateMainExplosion() {
		if(!finished) {
			Vector3 explosionPos = transform.position;
			// Recounted from zero on every frame, so the check compares the current number of
			// finished secondary explosions.
			queueFinished = 0;
			for(int i=0; i < explosions.Length; i++){
				if(!explosions[i].isMainExplosion && explosions[i].IsFinished())
					queueFinished++;
			}

			if(queueFinished == finishedToExplode && used){
				for(int i=0; i < explosions.Length; i++) {
					if(explosions[i].isMainExplosion){
						StartCoroutine(explosions[i].Activate(false));
					}
				}

				foreach(Player player in PlayersManager.instance.GetPlayers()) {
					if(player != null && player.GetCarEntity() != null) {
						CarEntity car = player.GetCarEntity();
						
						if(car != null) {
							float distanceToCar = Vector3.Distance(car.transform.position, transform.position);
							if(distanceToCar < explosionRadius) {
								// Damage is explosionDamage divided by distance: the default 50
								// gives 5 at 10 units and 25 at 2 units.
								car.DecreaseHealth(explosionDamage / distanceToCar, false, usedCar, true, SlamType.None);
								// Cars get their own much larger push here; the sphere pass below
								// pushes every rigidbody in range again, cars included.
								car.rigidbody.AddExplosionForce(1000000,explosionPos, explosionRadius, 5);
							}
						}
					}
				}
				
				Collider[] Collid = Physics.OverlapSphere(explosionPos, explosionRadius);
				
				foreach (Collider hit in Collid){ 
					if (hit && hit.rigidbody){
						hit.rigidbody.AddExplosionForce(50000,explosionPos, explosionRadius, 5,ForceMode.Force);
					}
				}
				
				// Setting finished ends all later polling, so the main blast runs only once.
				finished = true;
			}
		}
	}
}
