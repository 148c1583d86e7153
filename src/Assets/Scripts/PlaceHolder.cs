/*
 * Numbered scene marker, drawn as a green sphere in the editor.
 */
using UnityEngine;

public class PlaceHolder : MonoBehaviour {

	public int place;

	public void OnDrawGizmos ()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawSphere (transform.position, 0.5f);
	}
}
