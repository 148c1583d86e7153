/*
 * Clicking this object's collider opens the configured url through Application.OpenURL.
 */
using UnityEngine;

public class RedirectSimpleButton : MonoBehaviour {

	public string url;

	public void OnMouseDown() {
		Application.OpenURL( url );
	}
}
