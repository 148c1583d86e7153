/*
 * Writes tutorial step 6's translated text to a GUIText and its shadow, at Start and on each
 * languageUpdate call.
 */
using UnityEngine;

public class SkipTutorialSteps6Language : MonoBehaviour {

	public GUIText step;
	public GUIText stepShadow;

	public static SkipTutorialSteps6Language instance;

	void Start () {
		languageUpdate();
		instance = this;
	}

	public void languageUpdate()
	{
		step.text = LanguageManager.GetText("tutorial_step6");
		stepShadow.text = LanguageManager.GetText("tutorial_step6");
	}
}
