// Stands in for BlurEffect (Unity 4 Standard Assets image effect): only the value the game sets.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
	public float blurSpread;
}
