/*
 * A back button drawn as a GUITexture. Hovering swaps in overTexture, and leaving or clicking
 * restores normalTexture. A click plays the UI_ESC interface sound and then runs the configured
 * action. Escape runs the same action on every frame it is pressed, except while sceneName is
 * "Game".
 */
using UnityEngine;

public class BackButton : MonoBehaviour 
{
	public ActionType actionToExecute;
	public GarageGUISection section;
	public string sceneName;
	public Texture overTexture;
	public Texture normalTexture;

	public void OnMouseOver()
	{
		if(overTexture != null){
			guiTexture.texture = overTexture;
		}
	}
	
	public void OnMouseExit()
	{
		if(overTexture != null){
			guiTexture.texture = normalTexture;
		}
	}	

	public void OnMouseDown()
	{
		AudioManager.PlayInterfaceSound("UI_ESC", false, false, 0.8f);
		if(normalTexture != null){
			guiTexture.texture = normalTexture;
		}
		ExecuteAction();
	}

	public void ExecuteAction()
	{
		switch(actionToExecute) 
		{
			case ActionType.ChangeScene: {
				// Searches the whole hierarchy under this object's root. When a round display is
				// found, the round one below its current number is started instead of loading
				// sceneName.
				MoveRoundTextures t = transform.root.GetComponentInChildren<MoveRoundTextures>();
				if( t!= null) {
					TournamentManager.instance.StartRound(t.GetCurrentRound() - 1);
				} else {
					StartCoroutine(GameManager.LoadScene(sceneName, null, true));
				}
				break;
			}
			case ActionType.ChangeToSection:
				break;
			case ActionType.ChangeToParentSection:
				GarageCameraManager.instance.ChangeToParentSection();
				break;
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && sceneName != "Game"){
			ExecuteAction();
		}
	}
}
