/*
 * When spawned, drops the object onto a static collider up to 5 units below it, or else to height
 * zero, and then destroys its parent five seconds later.
 */
using UnityEngine;
using System.Collections;

public class ParticleCollision : MonoBehaviour {

    public void Awake()
    {
        RaycastHit hit;
        Physics.Raycast(transform.position, Vector3.down, out hit, 5.0f);

        if (hit.collider != null && hit.collider.gameObject.isStatic)
        {
            transform.position = hit.point;
        }
        else
        {
            transform.position = new Vector3(transform.position.x,0,transform.position.z);
        }
        StartCoroutine(DestroyObj());
    }


    public IEnumerator DestroyObj()
    {
        yield return new WaitForSeconds(5.0f);
        Destroy(transform.parent.gameObject);
    }
}
