/*
 * Turns a GUI texture into a button that swaps textures on hover and runs one configured action on
 * click or Escape: loading a scene, starting a tournament round, or moving the garage camera to a
 * section or back to its parent.
 */
using UnityEngine;

public class BackButtonAvatar : MonoBehaviour {
	
	public ActionType actionToExecute;

	public GarageGUISection section;
	
	public string sceneName;

	public Texture overTexture;
	public Texture normalTexture;
	
	public void OnMouseOver()
	{
		if(overTexture != null)
		{
			this.guiTexture.texture = overTexture;
		}
	}
	
	public void OnMouseExit()
	{
		if(overTexture != null)
		{
			this.guiTexture.texture = normalTexture;
		}
	}
	
	public void OnMouseDown()
	{
		if(normalTexture != null)
		{
			this.guiTexture.texture = normalTexture;
		}
		
		ExecuteAction();
	}
	
	public void ExecuteAction()
	{
		switch(actionToExecute)
		{
		    case ActionType.ChangeScene :
			
			// The root is searched for a round selector; if one exists, the scene change starts a
			// round instead of loading sceneName.
			MoveRoundTextures roundTextures = transform.root.GetComponentInChildren<MoveRoundTextures>();
			if(roundTextures != null){
				// The round passed is GetCurrentRound() minus one, so a current round of 3 starts
				// round index 2.
				TournamentManager.instance.StartRound(roundTextures.GetCurrentRound()-1);
			}
			else{
				StartCoroutine( GameManager.LoadScene(sceneName, null, true));
			}
			
		
		break;
			
		case ActionType.ChangeToSection :
			GarageCameraManager.instance.ChangeSection(section);
			MoveAvatarTextures2.instance.Restart();
		break;
			
		case ActionType.ChangeToParentSection :
			GarageCameraManager.instance.ChangeToParentSection();
		break;
		}

	}
	private void Update(){
		// Escape runs the same action as a click but skips the texture swap.
		if(Input.GetKeyDown(KeyCode.Escape)){
			ExecuteAction();
		}
	}

}
