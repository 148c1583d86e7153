/*
 * Writes tutorial step 3's translated text to a GUIText and its shadow, at Start and on each
 * languageUpdate call.
 */
using UnityEngine;

public class SkipTutorialSteps3Language : MonoBehaviour {

	public GUIText step;
	public GUIText stepShadow;

	public static SkipTutorialSteps3Language instance;

	void Start () {
		languageUpdate();
		instance = this;
	}

	public void languageUpdate()
	{
		step.text = LanguageManager.GetText("tutorial_step3");
		stepShadow.text = LanguageManager.GetText("tutorial_step3");
	}
}
