/*
 * Describes one garage menu area: where the camera goes, which parent section a back action leads
 * to, and which ScreenManager screen opens. Enable activates the section, turns off its child
 * cameras, sets the main camera's culling mask, restores the hood and tailgate to the body
 * material, and then opens the screen for its type. Engine and Nitro sections then fade the hood
 * or tailgate out through transparentMaterial. The static fields share car part references and
 * first-visit flags across every section.
 */
using UnityEngine;
using System.Collections;

public class GarageGUISection : MonoBehaviour
{
	public Transform cameraPosition;
	public GarageGUISection parentSection;
	
	public SectionType sectionType;
	public GarageLift garageLift;
		
	public Material transparentMaterial;
	private static Material currentMaterial = null;
	
	private static GameObject tailGate;
	private static GameObject hood;
	private static GameObject body;
	
	/// <summary>
	/// Stay false until the first Engine or Nitro visit and are static, so later visits by any
	/// section fade in 0 s instead of 2 s.
	/// </summary>
	private static bool tailGateCase;
	private static bool hoodCase;
	
	// Use this for initialization
	public void Awake ()
	{
		
	}
	
	/// <summary>
	/// Finds every CarPart in the scene; when a type appears more than once, the last match wins,
	/// and when a type is missing the static field keeps its old value. body must be found because
	/// its material is read without a check. Named alpha tweens are stopped, transparentMaterial
	/// takes the body's texture, and the hood and tailgate get the body material with grey colour
	/// and alpha 0.
	/// </summary>
	public void SetTransparencyBack()
	{
		CarPart [] carParts = (CarPart[])FindObjectsOfType(typeof(CarPart));
		foreach(CarPart carPart in carParts)
		{
			if(carPart.carPart == CarPartType.Hood)
			{
				hood = carPart.gameObject;
			}

			if(carPart.carPart == CarPartType.TailGate)
			{
				tailGate = carPart.gameObject;
			}
			
			if(carPart.carPart == CarPartType.Body)
			{
				body = carPart.gameObject;
			}
		}
		
		if(hood != null)
		{
			iTween.StopByName(hood, "GarageAlphaChange");
		}
		
		if(tailGate != null)
		{
			iTween.StopByName(tailGate, "GarageAlphaChange");
		}

		currentMaterial = body.renderer.material;
		
		if(transparentMaterial != null)
		{
			transparentMaterial.mainTexture = currentMaterial.mainTexture;
		}
		
		if(hood != null)
		{
			hood.renderer.material = currentMaterial;
			hood.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0);			
		}
		
		if(tailGate != null)
		{
			tailGate.renderer.material = currentMaterial;
			tailGate.renderer.material.color = new Color(0.5f, 0.5f, 0.5f, 0);
		}
	}
	
	/// <summary>
	/// Waits until the end of the frame, swaps in the transparent material, then fades alpha to 0
	/// linearly over time seconds; a time of 0 makes the change immediate. The tween name lets
	/// SetTransparencyBack stop it.
	/// </summary>
	public IEnumerator ChangeMaterial(GameObject part, Material transparentMaterial, float time)
	{
		yield return new WaitForEndOfFrame();
		
		part.renderer.material = transparentMaterial;
		
		iTween.ColorTo(part, iTween.Hash(
			                                          "name", "GarageAlphaChange",
			                                          "a", 0,
			                                          "time", time,
			                                          "easeType", iTween.EaseType.linear
			                                          ));
	}
	
	public virtual void Enable()
	{
		gameObject.SetActiveRecursively(true);
		
		Camera [] cameras = gameObject.GetComponentsInChildren<Camera>();
		
		foreach(Camera cam in cameras)
		{
			cam.enabled = false;
		}
		
		// Set only by the PaintJob case, which then raises the lift at the end of Enable.
		bool toPlayTheme = false;
		// Outside the main menu the GarageMenuButton layer is removed from the mask with ~(1 <<
		// layer). On the main menu ~(0 << layer) is ~0, so every layer is drawn.
		if(sectionType != SectionType.MainMenu)
		{
			Camera.mainCamera.cullingMask = ~(1 << LayerMask.NameToLayer("GarageMenuButton"));
		}
		else{
			Camera.mainCamera.cullingMask = ~(0 << LayerMask.NameToLayer("GarageMenuButton"));
		}
		
		SetTransparencyBack();
		
		AudioManager.PlayInterfaceSound("UI_Click Button");
		CameraFxManager.instance.FadeOff(0.0f);
		
		switch(sectionType)
		{
			case SectionType.MainMenu :
			{
				// Uses the manager's lift, not this section's garageLift field.
				GarageCameraManager.instance.garageLift.HideGarageLift();
				
				ScreenManager.instance.ShowScreen("Main Menu", true, 0);
				
				AudioManager.PlayTheme("mainmenu");
			}
			break;
			
			case SectionType.Career :
			{
				ScreenManager.instance.ShowScreen("Career", true, 0);
			}
			break;
			
			case SectionType.Garage :
			{
				ScreenManager.instance.ShowScreen("Garage", true, 0);
			}
			break;
			
			case SectionType.HowToPlay :
			{
				ScreenManager.instance.ShowScreen("How To Play", true, 0);
			}
			break;
			
			case SectionType.Options :
			{
				ScreenManager.instance.ShowScreen("Options", true, 0);
			}
			break;
			
			case SectionType.QuickBattle :
			{
				ScreenManager.instance.ShowScreen("Quick Battle", true, 0);
			}
			break;
			
			case SectionType.Engine :
			{
				// 2 s on the first Engine visit, 0 s after that.
				float timeToCall = hoodCase ? 0 : 2;
				
				hoodCase = true;
				
				if(hood != null)
				{
					StartCoroutine(ChangeMaterial(hood, transparentMaterial, timeToCall));
				}
				
				ScreenManager.instance.ShowScreen("Engine", true, 0);
			}
			break;
			
			case SectionType.ExoArmor :
			{
				ScreenManager.instance.ShowScreen("Exo Armor", true, 0);
			}
			break;
			
			case SectionType.Tires :
			{
				ScreenManager.instance.ShowScreen("Tires", true, 0);
			}
			break;
			
			case SectionType.PaintJob :
			{
				ScreenManager.instance.ShowScreen("Paintjob", true, 0);
				
				toPlayTheme = true;
				AudioManager.PlayTheme("shop");
				// Opening the paint job section also opens the upgrade menu, which runs its
				// one-time setup the first time.
				ActiveMenu.instance.ShowMenu();

			}
			break;
			
			case SectionType.EndRound :
			{
				ScreenManager.instance.ShowScreen("EndRound", true, 0);
			}
			break;
			
			case SectionType.AvatarSelection :
			{
				ScreenManager.instance.ShowScreen("Avatar Selection", true, 0);
			}
			break;
			
			case SectionType.Nitro :
			{
				float timeToCall = tailGateCase ? 0 : 2;
				
				tailGateCase = true;

				if(tailGate != null)
				{
					StartCoroutine(ChangeMaterial(tailGate, transparentMaterial, timeToCall));
				}
				
				ScreenManager.instance.ShowScreen("Nitro", true, 0);
			}
			break;
			
			case SectionType.SlideFromBottonGarage :
			{
				ScreenManager.instance.ShowScreen("Slide From Botton Garage", true, 0);
			}
			break;
			
			
			case SectionType.Confimation_Quit:
			{
				ScreenManager.instance.ShowScreen("Confirmation_Quit", true, 0);
			}
			break;
			
			case SectionType.Confimation_Garage:
			{
				ScreenManager.instance.ShowScreen("Confirmation_Garage", true, 0);
			}
			break;
			
			case SectionType.Missions:
			{
				ScreenManager.instance.ShowScreen("Missions", true, 0);
			}
			break;
			
			
			case SectionType.RepairCar:
			{
				ScreenManager.instance.ShowScreen("RepairCarScreen", true, 0);
			}
			break;
		}
		
		// ShowGarageLift checks the manager's currentSection, which ChangeSectionCoroutine updates
		// only after Enable returns, so the lift rises only when coming from the main menu.
		if(toPlayTheme == true)
		{
			garageLift.ShowGarageLift();
		}
	}
	
	public void Disable()
	{
	}
}
