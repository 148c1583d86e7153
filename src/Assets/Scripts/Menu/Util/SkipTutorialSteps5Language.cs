/*
 * Writes tutorial step 5's translated text to a GUIText and its shadow, at Start and on each
 * languageUpdate call.
 */
using UnityEngine;

public class SkipTutorialSteps5Language : MonoBehaviour {

	public GUIText step;
	public GUIText stepShadow;

	public static SkipTutorialSteps5Language instance;

	void Start () {
		languageUpdate();
		instance = this;
	}

	public void languageUpdate()
	{
		step.text = LanguageManager.GetText("tutorial_step5");
		stepShadow.text = LanguageManager.GetText("tutorial_step5");
	}
}
