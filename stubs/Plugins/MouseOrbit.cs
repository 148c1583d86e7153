// Stands in for MouseOrbit (Unity 4 Standard Assets camera script): only the target the game sets.
using UnityEngine;

public class MouseOrbit : MonoBehaviour
{
	public Transform target;
}
