/*
 * Removes an AudioSource and then itself once the source stops playing; until SetAudioSource is
 * called it does nothing.
 */
using UnityEngine;

public class AudioDestroyer : MonoBehaviour 
{
	private AudioSource audioSource;
	
	public void SetAudioSource(AudioSource audioSource)
	{
	    this.audioSource = audioSource;
	}

    public void Update()
    {
		if( this.audioSource != null) 
		{
			if(!this.audioSource.isPlaying) 
			{
				Destroy(this.audioSource);
				Destroy(this);
			}
		}
    }
}
