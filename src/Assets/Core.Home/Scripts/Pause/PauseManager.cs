/*
 * Holds the sound, music and quality settings shared by the pause and options controls, and
 * applies the sound and music flags to the audio every frame.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour {
	
	public static PauseManager instance;
	
	public int currentQualityManager;
	
	public bool isChecked;
	public bool isCheckedMusic;

    private GUITexture soundCheckBox;
    private GUITexture musicCheckBox;
    private GUITexture musicSelectionArea;
    private GUITexture soundSelectionArea;
    private GUIText soundLabel;
    private GUIText soundText;
    private GUIText musicLabel;
    private GUIText musicText;
	
	
	private void Awake()
	{
		// The first instance sets the defaults: sound on, music on, quality 0. Any later instance
		// leaves the static field pointing at the first one. It only copies the current quality
		// from Quality, falling back to 0 if that read throws.
		if (instance == null) {
			instance = this;
			currentQualityManager = 0;	
			isCheckedMusic = true;			
			isChecked = true;					
		} else {		
			try {
				currentQualityManager = Quality.instance.currentQuality;
			} catch {
				currentQualityManager = 0;
			}
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
		
		// AudioListener.volume 0 silences everything and 1 restores full volume. The flag is read
		// through the static instance.
		if (!instance.isChecked){
			isChecked = false;
			AudioListener.volume = 0f;	
		}else{
			isChecked = true;
			AudioListener.volume = 1f;	
		}
		
		// the theme: the camera's AudioSource playing AudioManager.currentTheme (AudioManager.PlayTheme)
		foreach (AudioSource source in Camera.mainCamera.GetComponents<AudioSource>()) {
			if (source.clip != null && source.clip.name == AudioManager.currentTheme)
				source.mute = !instance.isCheckedMusic;
		}
		
	}

}
