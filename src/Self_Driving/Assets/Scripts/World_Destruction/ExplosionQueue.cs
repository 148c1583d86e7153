/*
 * Fires the child Explosion effects one after another over explosionTime seconds, each with a
 * large or small explosion sound. Activate must be started as a coroutine. It fires the next
 * effect, waits, then restarts itself with ignoreUsed until every effect has fired and IsFinished
 * returns true. Later outside calls are ignored once it has been used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExplosionQueue : MonoBehaviour {
	public float explosionTime = 1f;
	private bool used = false;
	private bool isFinished = false;

	public bool isMainExplosion = false;
	public bool IsFinished() {
		return isFinished;
	}
	
	Explosion[] explosions;
	int index = 0;
	public void Awake() {
		explosions = transform.GetComponentsInChildren<Explosion>();
	}
	
	public IEnumerator Activate(bool ignoreUsed = false) {
		if (!used || ignoreUsed) {
			used = true;
			explosions[index].Activate();
			string clipName = isMainExplosion ? "Game_Explo_Large" : "Game_Explo_Small";
			AudioManager.PlayAudioClip(explosions[index].gameObject, clipName, new Vector2(100f, 200f));
			index++;
			// With 1 second and 4 child effects, each step waits 0.25 seconds.
			yield return new WaitForSeconds(explosionTime / explosions.Length);
			if (index < explosions.Length) {
				StartCoroutine(Activate(true));
			} else {
				isFinished = true;
			}
		}
	}
}
