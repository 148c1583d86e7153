/*
 * A GUIScreen whose IsShowing reports whether its show step has completed since Awake.
 */
using UnityEngine;

public class TutorialStepsScreen : GUIScreen 
{	
	private bool isShowing;

	public bool IsShowing(){
		return isShowing;
	}

	public override void Awake () 
	{
		isShowing = false;
		base.Awake();
	}

	public override void OnCompleteShow(){
		isShowing = true;
		base.OnCompleteShow();
	}
}
