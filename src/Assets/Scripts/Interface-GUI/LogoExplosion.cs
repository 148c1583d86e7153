/*
 * Plays a two-stage logo explosion. Awake caches the particle emitters under each group;
 * TriggerExplosion, run as a coroutine, activates and bursts the first group, then the second 0.3
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class LogoExplosion : MonoBehaviour {

	public GameObject explosions1;
	public GameObject explosions2;
	
	ParticleEmitter[] emmiters1;
	ParticleEmitter[] emmiters2;
	
	public static LogoExplosion instance;
	
	public void Awake() {
		instance = this;
		if(explosions1 != null) {
			emmiters1 = explosions1.GetComponentsInChildren<ParticleEmitter>();
		}
        if (explosions2 != null)
        {
            emmiters2 = explosions2.GetComponentsInChildren<ParticleEmitter>();
        }
	}

	public IEnumerator TriggerExplosion() {
		if(explosions1 != null) {
			explosions1.SetActiveRecursively(true);
			for(int i = 0; i < emmiters1.Length; i++) {
				emmiters1[i].Emit();
			}
		}
		if(explosions2 != null) {
			// The wait sits inside this block, so it applies even when there is no first group.
			yield return new WaitForSeconds(0.3f);
			
			explosions2.SetActiveRecursively(true);
			for(int i = 0; i < emmiters2.Length; i++) {
				emmiters2[i].Emit();
			}
		}
	}
}
