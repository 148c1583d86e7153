/*
 * Turns the how-to-play screen from its first page to its second when clicked. Page-one objects
 * slide out with iTween, page-two objects slide in, and then the configured action runs. Hovering
 * swaps the button's texture.
 */
using UnityEngine;
using System.Collections;

public class NextButton : MonoBehaviour {

	public static NextButton instance;
	public int clicks;
	public ActionType actionToExecute;
	public GarageGUISection section;
	public string sceneName;

	public GameObject leftBg, rightBg, keys, powerUps, powerUpsText, controls, page1, page2, nextButton;
	public Texture overTexture;
	public Texture normalTexture;

	private Hashtable ht = new Hashtable();
	private Hashtable ht2 = new Hashtable();
	private Hashtable ht3 = new Hashtable();

	public int NumberOfClicks
	{
		get{return clicks;}
		set{clicks = value;}
	}

	// Use this for initialization
	void Awake () 
	{
		// The move targets are built once. ht sends an object to x = -1 and ht2 sends it to x = 2,
		// each over 1 s. ht3 sends it to x = 0.5 over 0.2 s after a 0.2 s delay.
		ht.Add("x",-1);
		ht.Add ("time", 1);
		ht2.Add("x",2);
		ht2.Add ("time", 1);
		ht3.Add ("x",0.5);
		ht3.Add ("time",0.2);
		ht3.Add ("delay",0.2);
		instance = this;
	}
	
	public void OnMouseOver()
	{
		guiTexture.texture = overTexture;
	}
	
	public void OnMouseExit()
	{
		guiTexture.texture = normalTexture;
	}
	
	public void OnMouseDown()
	{
		iTween.MoveTo(leftBg, ht);
		iTween.MoveTo (rightBg, ht2);
		iTween.MoveTo(keys, ht);
		iTween.MoveTo(page1, ht2);
		iTween.MoveTo (controls, ht2);
		iTween.MoveTo (nextButton, ht2);
		// leftBg and rightBg also get the delayed ht3 move, after their slide-out moves were
		// started above.
		iTween.MoveTo (leftBg, ht3);
		iTween.MoveTo (rightBg, ht3);
		iTween.MoveTo (powerUps, ht3);
		iTween.MoveTo (powerUpsText, ht3);
		iTween.MoveTo (page2, ht3);
		ExecuteAction();
	}

	public void ExecuteAction()
	{
		switch(actionToExecute) 
		{
			case ActionType.ChangeScene:
				LoadingStatus.instance.ChangeScene();
				break;
			case ActionType.ChangeToSection:
				GarageCameraManager.instance.ChangeSection(section);
				break;
			case ActionType.ChangeToParentSection:
				GarageCameraManager.instance.ChangeToParentSection();
				break;
		}
	}
}
