/*
 * Toggle button for overall sound that mirrors and flips PauseManager's sound flag. PauseManager's
 * Update turns that flag into a listener volume of 0 or 1. The textures show on or off and hover.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {
	
	public Texture overTextureAble;
	public Texture overTextureDisable;
	public Texture normalTextureAble;
	public Texture normalTextureDisable;
	
	public bool isClicked = false;	
	
	public static SoundButton instance;
	
	private void Awake()
    {
		instance = this;
    }   
	
	void Start () {
		
		if (PauseManager.instance.isChecked){
			isClicked = true;
			guiTexture.texture = normalTextureAble;
		}
		if (!PauseManager.instance.isChecked){
			isClicked = false;
			guiTexture.texture = normalTextureDisable;
		}
		
	}
	
	void OnMouseOver () {
		if (isClicked){
			guiTexture.texture = overTextureAble;
		}else{
			guiTexture.texture = overTextureDisable;
		}
	}
	
	void OnMouseExit	() {
		if (isClicked){
			guiTexture.texture = normalTextureAble;
		}else{
			guiTexture.texture = normalTextureDisable;
		}
	}
	
	/// <summary>
	/// Changes the local flag and the shared flag together; Start and every toggle keep the two
	/// equal.
	/// </summary>
	public void sound(){
		if (isClicked){
			isClicked = false;
			PauseManager.instance.isChecked = false;
			guiTexture.texture = normalTextureDisable;			
		}else{
			isClicked = true;
			PauseManager.instance.isChecked = true;
			guiTexture.texture = normalTextureAble;
		}		
	}
	
			
	void OnMouseDown () {	
		sound();
	}	
}
