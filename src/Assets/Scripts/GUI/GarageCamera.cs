using UnityEngine;

// Câmera principal da garagem: o desfoque (BlurEffect) que as telas com blurBackgorund ligam atrás de si
public class GarageCamera : MonoBehaviour
{
	public static GarageCamera instance;

	public BlurEffect blurEffect;

	public void Awake()
	{
		instance = this;
		if (blurEffect == null)
			blurEffect = GetComponent<BlurEffect>();
	}
}
