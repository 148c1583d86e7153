/*
 * Groups the particle emitters and lens flares under an explosion effect and keeps them off until
 * Activate. Activate starts emission, turns the flares on and runs destroyFlares. destroyFlares
 * has iTween fade the flares from 1 to 0 over 0.25 seconds and turns them off at 0.5 seconds,
 * while the emitters keep emitting.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour {
	ParticleEmitter[] effects;
	LensFlare[] lens;
	// Use this for initialization
	public void Awake () {
		effects = transform.GetComponentsInChildren<ParticleEmitter>();
		lens = transform.GetComponentsInChildren<LensFlare>();
		foreach (ParticleEmitter effect in effects) {
			effect.emit = false;
		}
		foreach (LensFlare flare in lens) {
			flare.enabled = false;
		}
	}

	/// <summary>
	/// iTween calls this by its "onupdate" name on each step, so renaming it stops the fade.
	/// </summary>
	public void ValueTo(float value) {
		foreach(LensFlare flare in lens) {
			flare.brightness = value;
		}
	}

	public IEnumerator destroyFlares() {
		iTween.ValueTo(gameObject, iTween.Hash("onupdate", "ValueTo", "from", 1, "to", 0, "time", .25f));
		yield return new WaitForSeconds(0.5f);
		foreach (LensFlare flare in lens) {
			flare.enabled = false;
		}
	}
	
	public void Activate() {
		foreach (ParticleEmitter effect in effects) {
			effect.emit = true;
		}
		foreach (LensFlare flare in lens) {
			flare.enabled = true;
		}
		StartCoroutine(destroyFlares());
	}
}
