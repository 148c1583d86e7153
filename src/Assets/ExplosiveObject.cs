using UnityEngine;

public class ExplosiveObject : MonoBehaviour {
	
	public bool isActived = false;
	public GameObject explosionParticle;
	
	private bool exploded = false;
	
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
		}
	}
	
	public void OnTriggerEnter(Collider collider)
	{
	
		if(collider.name == "Body1") {
			GameObject gameObject = collider.transform.parent.transform.parent.gameObject;
			
			if (gameObject != null && gameObject.GetComponent<CarControl>() != null) {
				gameObject.transform.GetComponent<CarEntity>().health-=5000;
				gameObject.transform.GetComponent<CarEntity>().UpdateHealth();
			}
		}
	}
}
