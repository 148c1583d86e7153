/*
 * Makes a 3D object in the garage scene clickable. Hovering fades its spot light up to 3, leaving
 * fades it back to 0, and a click runs the action set in the inspector. The mouseOver flag makes
 * sure each hover or exit starts only one tween.
 */
using UnityEngine;

public class Garage3DItem : MonoBehaviour 
{
	public Light spotLight;
	
	public ActionType actionToExecute;
	
	public string sceneName;

	public GarageGUISection section;
	
	bool mouseOver = false;
		
		
	// Use this for initialization
	void Awake () 
	{
		// Starting at 0 also disables the light through ChangeLightIntensity.
		ChangeLightIntensity(0.0f);
	}
	
	public void OnMouseOver()
	{
		// OnMouseOver fires every frame while the pointer stays on the object, so the flag limits
		// it to one fade-in per hover.
		if(mouseOver == false)
		{
			if(spotLight != null)
			{
				// Stopping first cancels a fade-out that is still running, and the new tween
				// starts from the current intensity so there is no jump.
				iTween.Stop(this.gameObject);
				iTween.ValueTo(this.gameObject, iTween.Hash("from", spotLight.intensity, "to", 3, "time", 0.6f, "onUpdate", "ChangeLightIntensity", "easetype", iTween.EaseType.easeInOutBounce));
			}
			
			mouseOver = true;
		}
	}
	
	public void OnMouseExit()
	{
		if(mouseOver == true)
		{
			if(spotLight != null)
			{
				iTween.Stop(this.gameObject);
				iTween.ValueTo(this.gameObject, iTween.Hash("from", spotLight.intensity, "to", 0f, "time", 0.8f , "onupdate", "ChangeLightIntensity", "easetype", iTween.EaseType.easeOutSine));
			}
			
			mouseOver = false;
		}
	}
	
	public void OnMouseDown() 
	{
		ExecuteAction();
	}
	
	/// <summary>
	/// The light is disabled only when the value is exactly 0, which is where the fade-out tween
	/// ends.
	/// </summary>
	public void ChangeLightIntensity(float value)
	{
		if(spotLight != null)
		{
			spotLight.intensity = value;

			if (spotLight.intensity == 0.0f)
			{
				spotLight.enabled = false;
			}
			else
			{
				spotLight.enabled = true;
			}
		}
	}
	
	public void ExecuteAction()
	{
		switch(actionToExecute)
		{
			case ActionType.ChangeScene :
			{
				// If a MoveRoundTextures sits under the same root, a tournament round is started
				// instead of loading sceneName, with the index one below the shown round (round 3
				// starts index 2).
				MoveRoundTextures roundTextures = transform.root.GetComponentInChildren<MoveRoundTextures>();
				
				if(roundTextures != null)
				{
					TournamentManager.instance.StartRound(roundTextures.GetCurrentRound()-1);
				}
				else
				{
					StartCoroutine(GameManager.LoadScene(sceneName));
				}		
			}
			break;
			
			case ActionType.ChangeToSection :
			{
				GarageCameraManager.instance.ChangeSection(section);
			}
			break;
			
			case ActionType.ChangeToParentSection :
			{
				GarageCameraManager.instance.ChangeToParentSection();
			}
			break;
			
			case ActionType.ChangeTab :
			{
				ChangeTab();
			}
			break;
		}
	}
	
	private void ChangeTab()
	{
		GarageCameraManager.instance.ChangeSection(section);
	}
}
