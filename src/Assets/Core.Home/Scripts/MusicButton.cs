/*
 * Music toggle button that mirrors and flips PauseManager's music flag. It picks one of four
 * textures depending on whether music is on and whether the pointer is over the button.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour {
	
	public Texture overTexture;
	public Texture overTextureClicked;
	public Texture normalTexture;
	public Texture normalTextureClicked;
	
	public bool isClicked = false;
	
	public static MusicButton instance;
	
	private void Awake()
    {
		instance = this;
    }   
	
	/// <summary>
	/// Copies the shared flag so the button shows the setting left by earlier screens.
	/// PauseManager.instance must already exist at this point.
	/// </summary>
	void Start () {
		if (PauseManager.instance.isCheckedMusic){
			isClicked = true;
			guiTexture.texture = normalTextureClicked;
		}
		if (!PauseManager.instance.isCheckedMusic){
			isClicked = false;
			guiTexture.texture = normalTexture;
		}
	}
	
	
	void OnMouseOver () {
		if (isClicked){
			guiTexture.texture = overTextureClicked;
		}else{
			guiTexture.texture = overTexture;
		}
	}
	
	void OnMouseExit	() {
		if (isClicked){
			guiTexture.texture = normalTextureClicked;
		}else{
			guiTexture.texture = normalTexture;
		}
	}
	
	/// <summary>
	/// Flips the local and the shared flag together, so PauseManager's Update mutes or unmutes the
	/// theme on the next frame.
	/// </summary>
	public void changeMusic(){
		if (isClicked){
			isClicked = false;
			PauseManager.instance.isCheckedMusic = false;
			guiTexture.texture = normalTexture;			
		}else{
			isClicked = true;
			PauseManager.instance.isCheckedMusic = true;
			guiTexture.texture = normalTextureClicked;
		}		
	}
	
			
	void OnMouseDown () {	
		changeMusic();
	}	
}
