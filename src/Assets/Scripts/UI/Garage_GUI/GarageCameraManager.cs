/*
 * Moves the main camera between garage sections and keeps the cash texts up to date. It acts as a
 * singleton: a later copy, such as one from a newly loaded scene, pushes its scene references into
 * the first instance. On the first Update after waking or after each level load it refreshes the
 * cash and opens the main menu or the repair section, depending on the car's health. Backspace or
 * Escape hides the upgrade menu, calls UpgradeManager.applySavedState and goes back to the main
 * menu.
 */
using UnityEngine;
using System.Collections;

public class GarageCameraManager : MonoBehaviour 
{
	// Money
	public GUIText cashText;
	public GUIText cashTextShadow;
	
	public static GarageCameraManager instance;

	public GarageGUISection mainMenuSection;
	public GarageGUISection repairCarSection;
	public GarageGUISection garageSection;

	public GarageLift garageLift;
	
	public GarageGUISection currentSection;
	
	private bool started = false;
	
	
	// Use this for initialization
	void Awake () 
	{
		// The instance already set keeps serving other scripts and takes over this copy's scene
		// references.
		if(instance != null)
		{
			instance.cashText = cashText;
			instance.cashTextShadow = cashTextShadow;
			instance.mainMenuSection = mainMenuSection;
			instance.repairCarSection = repairCarSection;
			instance.garageSection = garageSection;
			instance.garageLift = garageLift;
		}
		else
		{
			instance = this;
		}
	}
	
	/// <summary>
	/// Clearing the flag makes Update run the first-frame setup again in the new scene.
	/// </summary>
	private void OnLevelWasLoaded(int level)
	{
		started = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(started == false)
		{
			started = true;
			
			updateCash();
			
			
			// A car that is not at full health sends the player to the repair section first.
			if(PlayersManager.instance.GetPlayer().GetCarEntity().IsFullHealth())
			{
				ChangeSection(mainMenuSection);
			}
			else
			{
				ChangeSection(repairCarSection);
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
		{
			// The key does nothing unless an ActiveMenu exists in the scene.
			if(ActiveMenu.instance != null)
			{
				if(ActiveMenu.instance.show)
				{
					ActiveMenu.instance.HideMenu();
				}
				
				UpgradeManager.instance.applySavedState(true);
				
				ReturnToMainMenuSection();
			}
		}
	}
	
	public void updateCash()
	{
		// Only cashText is checked, so cashTextShadow must be assigned whenever cashText is.
		if(cashText != null)
		{
			cashText.text = PlayersManager.instance.GetPlayer().GetCash().ToString();
			cashTextShadow.text = PlayersManager.instance.GetPlayer().GetCash().ToString();
		}
	}

	public void ReturnToMainMenuSection()
	{
		ChangeSection(mainMenuSection);
	}
	
	public void ChangeToGarage()
	{
		ChangeSection(garageSection);
	}
	
	public void ChangeSection(GarageGUISection section)
	{
		StartCoroutine(ChangeSectionCoroutine(section));
	}
	
	/// <summary>
	/// If the current section has no parent, the coroutine receives null and does nothing.
	/// </summary>
	public void ChangeToParentSection()
	{
		StartCoroutine(ChangeSectionCoroutine(currentSection.parentSection));
	}
		
	/// <summary>
	/// Waits one frame before acting. The camera target comes from the car's camera for the
	/// section's name if there is one, otherwise from the section's cameraPosition. The new section
	/// is enabled and made current before the old one is disabled, and the final 0.7 s wait only
	/// delays the end of the coroutine.
	/// </summary>
	private IEnumerator ChangeSectionCoroutine(GarageGUISection section)
	{
		yield return null;
		if(section != null)
		{
			GarageGUISection lastSection = currentSection;
			
			CarEntity carEntity = PlayersManager.instance.GetPlayer().GetCarEntity();
			Transform cameraTransform = carEntity.GetCameraBySectionName(section.name);
			if(cameraTransform != null)
			{
				iTween.MoveTo(Camera.main.gameObject, cameraTransform.position, 0.6f);
				iTween.RotateTo(Camera.main.gameObject, cameraTransform.eulerAngles, 0.7f);
			}			
			else
			{
				iTween.MoveTo(Camera.main.gameObject, section.cameraPosition.transform.position, 0.6f);
				iTween.RotateTo(Camera.main.gameObject, section.cameraPosition.transform.eulerAngles, 0.7f);
			}
			
			section.Enable();
			
			currentSection = section;
			
			if(lastSection != null)
			{
				lastSection.Disable();
			}
			
			yield return new WaitForSeconds(0.7f);
		}
	}
}
