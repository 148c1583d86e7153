/*
 * Two-state quality button. A click flips between quality levels 0 and 1, applies the level
 * through QualitySettings and stores it in PauseManager. The hover and normal textures show which
 * level is active.
 */
using UnityEngine;

public class QualityButton : MonoBehaviour {
	
	public Texture overTexture;
	public Texture overTextureClicked;
	public Texture normalTexture;
	public Texture normalTextureClicked;
	
	public int currentQualityButton; 
	public bool isClicked = false;
	
	public static QualityButton instance;
	
	private void Awake()
    {
		instance = this;
    }   
	
	void Start () {			
			// A stored level other than 0 or 1 leaves the texture set in the scene.
			currentQualityButton = PauseManager.instance.currentQualityManager;
			if (currentQualityButton == 1){
				guiTexture.texture = normalTextureClicked;
			}
			if (currentQualityButton == 0){
				guiTexture.texture = normalTexture;
			}
	}
	
	void OnMouseOver () {
		if (currentQualityButton == 1){
			guiTexture.texture = overTextureClicked;				
		}else{
			guiTexture.texture = overTexture;
		}
	}
	
	void OnMouseExit	() {
		if (currentQualityButton == 1){
			guiTexture.texture = normalTextureClicked;				
		}else{
			guiTexture.texture = normalTexture;
		}
	}
	
	public void changeQuality(){
		// The flip follows PauseManager's stored level, not this button's own field. For example,
		// if the stored level is 0, level 1 is applied with expensive changes and both values
		// become 1.
		if (PauseManager.instance.currentQualityManager == 0){
			currentQualityButton =  1;			
			QualitySettings.SetQualityLevel(currentQualityButton, true);						
			
			PauseManager.instance.currentQualityManager = currentQualityButton;		
		}else{
			currentQualityButton =  0;
			QualitySettings.SetQualityLevel(currentQualityButton, true);						
						
			PauseManager.instance.currentQualityManager = currentQualityButton;		
		}		
	}
	
			
	void OnMouseDown () {	
		changeQuality();
	}	
}
