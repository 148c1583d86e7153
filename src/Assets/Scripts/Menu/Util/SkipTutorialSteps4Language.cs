/*
 * Writes tutorial step 4's translated text to a GUIText and its shadow, at Start and on each
 * languageUpdate call.
 */
using UnityEngine;

public class SkipTutorialSteps4Language : MonoBehaviour {

	public GUIText step;
	public GUIText stepShadow;

	public static SkipTutorialSteps4Language instance;

	void Start () {
		languageUpdate();
		instance = this;
	}

	public void languageUpdate()
	{
		step.text = LanguageManager.GetText("tutorial_step4");
		stepShadow.text = LanguageManager.GetText("tutorial_step4");
	}
}
