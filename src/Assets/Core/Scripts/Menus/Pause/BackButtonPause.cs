/*
 * Returns from a pause sub-menu to the main pause screen, either on click or on Escape outside the
 * tutorial. It refreshes the mission markers and holds the time scale at zero.
 */
using UnityEngine;

public class BackButtonPause : MonoBehaviour {
	
	public Texture overTexture;
	public Texture normalTexture;
	public GarageGUISection section;
	public string sceneName;
	public Action type;
		
	void Start () {		
		
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!TournamentManager.instance.isTutorial()){
				OnMouseDown();
			}
		}
	}
	
	void OnMouseOver () {
		guiTexture.texture = overTexture;
	}
	
	void OnMouseExit	() {
		guiTexture.texture = normalTexture;
	}
			
	/// <summary>
	/// Only one action exists here. Because the switch below has no default case, any new value
	/// would need its own case or a click would do nothing.
	/// </summary>
	public enum Action {
		BackToPause
	}
			
	void OnMouseDown () {	
		
		switch (type) {		
		case Action.BackToPause:
			AudioManager.PlayInterfaceSound("UI_ESC", false, false, 0.8f);
			ScreenManager.instance.ShowScreen("Pause", true, 0f);
			
			MissionPause.instance.HideMissonCompleteTexture();
			MissionPause.instance.ShowMissonCompleteTexture();
			
			//disable controlls because player was able to exit from other choices menus
			GameManager.instance.SetTimeScale(0, false);
			
			
			break;

		}
	}
	
}
