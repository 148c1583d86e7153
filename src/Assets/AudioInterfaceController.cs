/*
 * Keeps the main camera's first audio source muted unless the pause menu's isChecked flag is set,
 * and restarts the current theme when the application regains focus.
 */
using UnityEngine;

public class AudioInterfaceController : MonoBehaviour {
	public void Update() {
		if(Camera.mainCamera.audio != null) {
			if(PauseManager.instance.isChecked) {
				if(Camera.mainCamera.audio.mute)
					Camera.mainCamera.audio.mute = false;
			}else{
				if(!Camera.mainCamera.audio.mute)
					Camera.mainCamera.audio.mute = true;
			}
		}
	}

	//Resume interface audio when mobile resumes.
	public void OnApplicationFocus(bool focus) {
		if(focus){
			string lastSong = AudioManager.currentTheme;
			AudioManager.StopTheme();
			// StopTheme clears currentTheme first, so PlayTheme sees a new name and restarts the
			// theme instead of ignoring it.
			AudioManager.PlayTheme(lastSong, true);
		}
	}
}
