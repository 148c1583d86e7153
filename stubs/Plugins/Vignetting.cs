// Stands in for Vignetting (Unity 4 Standard Assets image effect): only the values the game sets.
using UnityEngine;

public class Vignetting : MonoBehaviour
{
	public float intensity;
	public float chromaticAberration;
	public float blur;
	public float blurSpread;
}
