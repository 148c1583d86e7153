/*
 * Raises and lowers the garage lift by playing a single animation forward or backward, depending
 * on its speed sign.
 */
using UnityEngine;

public class GarageLift : MonoBehaviour 
{
	public GameObject lift;
	
	public GarageGUISection garageSection;
	
	AnimationState liftAnimation;
	
	// Use this for initialization
	public void Awake () 
	{
		liftAnimation = lift.animation["GarageLiftAnimation"];

	}
	
	public void OnEnable()
	{
	}
	
	public void OnDisable()
	{
	}
	
	public void HideGarageLift()
	{
		
		if(GarageCameraManager.instance != null)
		{
			// Playing in reverse from time 0 would end at once, so the animation first jumps to
			// its end.
			if(liftAnimation.time == 0)
			{
				liftAnimation.time = liftAnimation.length;
			}

			liftAnimation.speed = -1.0f;

			lift.animation.Play();
		}
	}
	
	public void ShowGarageLift()
	{
		// Refers to the section being left, because this is called while a new section is still
		// being enabled.
		if(GarageCameraManager.instance && GarageCameraManager.instance.currentSection.sectionType == SectionType.MainMenu)
		{
			liftAnimation.speed = 1.0f;
			lift.animation.Play();
		}
	}
}
