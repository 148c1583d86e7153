/*
 * One-shot explosive. A collision with a car arms it; the next Update spawns the particle effect
 * and enables its sphere trigger, and the next FixedUpdate destroys the object. Cars whose Body1
 * collider enters the trigger in between take 10000 damage.
 */
using UnityEngine;

public class ExplosiveObject : MonoBehaviour {
	
	public bool isActived = false;
	public GameObject explosionParticle;
	
	private bool exploded = false;
	private CarEntity activatedBy;	// o carro que bateu nele: leva o crédito de quem a explosão destruir
	
	void Update (){
		if(isActived && !exploded) {
			Instantiate(explosionParticle,transform.position,transform.rotation);
			
			transform.GetComponent<SphereCollider>().enabled = true;
			
			exploded = true;
		}
	}
	
	public void FixedUpdate() {
		if(exploded) {
			Destroy(gameObject);
		}
	}
	
	public void OnCollisionEnter(Collision collision) {
		if(collision.transform.GetComponent<CarControl>() != null) {
			isActived = true;
			activatedBy = collision.transform.GetComponent<CarEntity>();
		}
	}
	
	public void OnTriggerEnter(Collider collider)
	{
	
		if(collider.name == "Body1") {
			// Body1 is expected two levels below the car's root object, which carries CarControl
			// and CarEntity.
			GameObject carObject = collider.transform.parent.transform.parent.gameObject;
			
			if (carObject != null && carObject.GetComponent<CarControl>() != null) {
				CarEntity car = carObject.transform.GetComponent<CarEntity>();
				// The car that set off the explosion gets no credit for its own damage, so null is
				// passed as the attacker in that case; the second argument is true for
				// human-driven cars.
				car.DecreaseHealth(10000, !car.isIA, car != activatedBy ? activatedBy : null, true);
			}
		}
	}
}
