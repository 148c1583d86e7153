/*
 * Spawns the assigned particle prefab at (0, 1, 0) each time Fire1 is pressed.
 */
using UnityEngine;

public class ParticleTest : MonoBehaviour
{
    public GameObject particle;
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Instantiate(particle, new Vector3(0, 1, 0), Quaternion.identity);
        }
    }
}
