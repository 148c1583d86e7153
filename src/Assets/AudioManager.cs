/*
 * Static sound helper. Clips are loaded once from the Resources folder "AudioClips" into a table
 * keyed by name. They are then played in one of three ways: on temporary AudioSources that an
 * AudioDestroyer removes after playback, on one reusable source for single sounds, or on the main
 * camera's first source for interface sounds. Themes are overlay sources whose name is kept in
 * currentTheme. The crash, skid and item helpers pick a clip name, some at random, and either
 * return the clip or play it.
 */
using UnityEngine;
using System.Collections;

public class AudioManager {
	
	/// <summary>
	/// Filled lazily by LoadAllAudioClips and null until the first clip lookup.
	/// </summary>
	private static Hashtable audioClips;
	/// <summary>
	/// Created on the main camera by the first PlaySingleSound call and reused afterwards.
	/// </summary>
	private static AudioSource singleAudioSource = null;
	
	public static AudioClip PlayCrashAudio(GameObject crashedObject, float crashForce=0)
	{
		if(crashedObject.GetComponent<CarEntity>() != null)
		{
			// The CarEntity check comes first, so an object that is both a car and a
			// ComplexDestructible gets the force-based car sound.
			return GetCarCrashSound(crashForce);
		}
		
		ComplexDestructible cD = crashedObject.GetComponent<ComplexDestructible>();
		
		if(cD != null)
		{
			return GetComplexObjectCrashSound(cD);
		}
		
		// Objects that are neither cars nor complex destructibles get a random ground-hit sound.
		return GetAudioClip(GetRandomString(new string[]{"Game_Hit Ground 1","Game_Hit Ground 2"}));
	}
	
	public static AudioClip PlaySkidmark()
	{
		return GetAudioClip(GetRandomString(new string[]{"Game_Turning 1","Game_Turning 2"}));
	}
	
	public static void PlayItemAudio(Item item)
	{
		string itemSound = (item.itemType == ItemType.Cash) ? "Game_Get Money" : "Game_Get Item";
		PlayInterfaceSound(itemSound);
	}
	
	
	/// <summary>
	/// Name of the theme last started with PlayTheme; StopTheme resets it to null.
	/// </summary>
	public static string currentTheme;		
	public static void PlayTheme(string clip, bool isLoop = true){
		// Asking for the theme already named here does nothing. Otherwise every camera source
		// holding a clip is stopped before the new theme starts as a 0.6-volume overlay.
		if(currentTheme != clip){ 
			StopInterfaceSound(); 
			currentTheme = clip;
			PlayInterfaceSound(clip, true, isLoop, .6f); 
		}
	}
	public static void StopTheme(){
		currentTheme = null;
		StopInterfaceSound();
	}
	
	//gameObject : The object emitting the audio
	//clip : the name of the audio clip
	//min - max distance to hear audio
	public static void PlayAudioClip(GameObject gameObject, string clip, Vector2 minMaxDistance)
	{
		AudioClip audioClip = GetAudioClip(clip);
		// AddComponent by string name returns a Component, hence the cast. Each call adds a new
		// source to the object, and the AudioDestroyer removes it once playback ends.
		AudioSource audioSource = (AudioSource)gameObject.AddComponent("AudioSource");
		
		audioSource.minDistance = minMaxDistance.x;
		audioSource.maxDistance = minMaxDistance.y;
		audioSource.clip = audioClip;
		AudioDestroyer audioDestroyer = audioSource.gameObject.AddComponent<AudioDestroyer>();
		
		audioSource.Play();
		audioDestroyer.SetAudioSource(audioSource);
			
	}
	
	public static AudioClip GetAudioClip(string key)
	{
		LoadAllAudioClips();
		
		// Unknown keys give null, because the Hashtable indexer returns null for a missing key.
		return (audioClips[key] as AudioClip);
	}
	
	
	public static void PlaySingleSound(string clipName, float volume = 1.0f, bool loop = false)
	{
		
		if(singleAudioSource == null) {
			GameObject mainCamera = Camera.mainCamera.gameObject;
			if(mainCamera != null) {
				singleAudioSource = (AudioSource)mainCamera.AddComponent("AudioSource");
			}
		}
		
		if(singleAudioSource != null)
		{
			if(singleAudioSource.clip != null)
			{
				// If the same clip is already playing it is left alone; a different clip is
				// stopped before the new one replaces it.
				if(singleAudioSource.clip.name == clipName)
				{
					if(singleAudioSource.isPlaying) return;
				}else{
					StopSingleSound(singleAudioSource.clip.name);				
				}
			}
			
			AudioClip audioClip = GetAudioClip(clipName);
			
			if(audioClip != null) {
				singleAudioSource.clip = audioClip;
				singleAudioSource.volume = volume;
				singleAudioSource.loop = loop;
				singleAudioSource.Play();					
			}else{
				// When the clip is not found, an error is logged and the source keeps its old
				// clip.
				Debug.LogError("Audio clip não encontrado.");
			}

		}
	}
	
	public static void StopSingleSound(string clipName)
	{
		if(singleAudioSource != null && singleAudioSource.clip != null)
		{
			if(singleAudioSource.clip.name == clipName) singleAudioSource.Stop();
		}
	}
	
	public static void PlayInterfaceSound(string clip, bool overlay = false, bool isLoop = false, float volume = .8f)
	{
		// A skid sound is skipped when a skid is already playing and a camera source already holds
		// this exact clip, so turning does not stack repeated skid sounds.
		if(IsSkidmark(clip) && HasSkipmarkPlaying() && AlreadyPlaying(clip)) return;
		
		AudioClip audioClip = GetAudioClip(clip);

		if(overlay)
		{
			// o primeiro AudioSource da câmera fica para os sons de interface (abaixo): um overlay (o tema) não toma o lugar dele
			if(Camera.mainCamera.audio == null) {
				Camera.mainCamera.gameObject.AddComponent("AudioSource");
			}
			// Each overlay gets its own new source, which AudioDestroyer removes when it stops.
			// Looping overlays last until StopInterfaceSound stops them.
			AudioSource audioSource = ( AudioSource)Camera.mainCamera.gameObject.AddComponent("AudioSource");
			audioSource.clip = audioClip;
			AudioDestroyer audioDestroyer = audioSource.gameObject.AddComponent<AudioDestroyer>();
			audioSource.loop = isLoop;
			audioSource.volume = volume;
			audioSource.Play();
			audioDestroyer.SetAudioSource(audioSource);
		}
		else
		{
			if(Camera.mainCamera.audio == null) {
				Camera.mainCamera.gameObject.AddComponent("AudioSource");
			}
			
			// On the first non-overlay play, the controller that mutes camera audio by the pause
			// flag is attached.
			if(Camera.mainCamera.GetComponent<AudioInterfaceController>() == null) {
				Camera.mainCamera.gameObject.AddComponent("AudioInterfaceController");
			}
			
			// Non-overlay sounds reuse the camera's first AudioSource and replace whatever clip it
			// had.
			Camera.mainCamera.audio.volume = volume;
			Camera.mainCamera.audio.clip = audioClip;
			Camera.mainCamera.audio.loop = isLoop;
			Camera.mainCamera.audio.Play();
		}

	}
	
	/// <summary>
	/// "all" stops every camera source that has a clip; any other value stops only sources whose
	/// clip has exactly that name.
	/// </summary>
	public static void StopInterfaceSound(string clip = "all")
	{
		AudioSource[] components = Camera.mainCamera.GetComponents<AudioSource>(); 
		
		foreach(AudioSource component in components)
		{
			if(component.clip != null) 
			{
				if(component.clip.name == clip || clip == "all") 
				{
					component.Stop();
				}
			}
		}
	}
	
	public static bool IsSkidmark(string clipName)
	{
		// Any clip name containing "Game_Turning" counts as a skid sound.
		if(clipName.IndexOf("Game_Turning") != -1) return true;
		return false;
	}
	
	public static bool HasSkipmarkPlaying()
	{
		AudioSource[] components = Camera.mainCamera.GetComponents<AudioSource>(); 
		
		foreach(AudioSource component in components)
		{
			if(component.clip != null)
			{
				if(component.clip.name.IndexOf("Game_Turning") != -1)
				{
					if(component.isPlaying) return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Checks only whether a camera source holds the clip, not whether that clip is playing.
	/// </summary>
	public static bool AlreadyPlaying(string clipName)
	{
		AudioSource[] components = Camera.mainCamera.GetComponents<AudioSource>(); 
		
		foreach(AudioSource component in components)
		{
			if(component.clip != null) 
			{
				if(component.clip.name == clipName) return true;
			}
		}
		
		return false;
	}
	
	private static AudioClip GetCarCrashSound(float crashForce)
	{
		// Force above 0.6 gives the large sound, above 0.3 the mid one, and anything else the
		// small one; e.g. 0.45 gives mid.
		if(crashForce > .3f)
		{
			if(crashForce > .6f)
			{
				return GetAudioClip("Game_Hit a car__Large"); 
			}
			else
			{
				return GetAudioClip("Game_Hit a car__Mid");
			}
		}
		
		return GetAudioClip("Game_Hit a car__Small");
	}
	
	private static AudioClip GetComplexObjectCrashSound(ComplexDestructible cD)
	{
		switch(cD.objectType)
		{
			case ObjectType.Other:
			case ObjectType.Chair:
			case ObjectType.Table:
			case ObjectType.GasBomb:
			case ObjectType.Park:
				return GetAudioClip(GetRandomString(new string[]{"Game_Hit Store 1","Game_Hit Store 2"}));
			
			case ObjectType.Pole:
			case ObjectType.Construction:
			case ObjectType.Pipes:
				return GetAudioClip(GetRandomString(new string[]{"Game_Hit Metal 1","Game_Hit Metal 2"}));
			
			case ObjectType.CHouse:
			case ObjectType.Fences:
			case ObjectType.Cavalete:
				return GetAudioClip(GetRandomString(new string[]{"Game_Hit wood 1","Game_Hit wood 2","Game_Hit wood 3"}));
			// Object types not listed return null, and PlayCrashAudio passes that null on to its
			// caller.
			default:
			return null;
		}
	}
	
	private static void LoadAllAudioClips()
	{
		if(audioClips == null)
		{
            Debug.Log("Aki");
            
			audioClips = new Hashtable();
			
			Object[] clips = Resources.LoadAll("AudioClips", typeof(AudioClip));
			
			foreach(AudioClip clip in clips)
			{
				// Hashtable.Add throws on a duplicate key, so clip names under AudioClips must be
				// unique.
				audioClips.Add(clip.name, clip);
			}
		}
	}
	
	private static string GetRandomString(string[] values)
	{ 
		// Random.value can be exactly 1, which makes n equal to Length; the next line clamps that
		// to the last index. With two values, 0.7 gives 1, and 1.0 gives 2, which becomes 1.
		int n = (int)(Random.value * values.Length); 
		n -= (n == values.Length)?1:0; 
		return values[n]; 
	}
}
