/*
 * Writes the translated skip-tutorial label to a GUIText and its shadow, at Start and on each
 * later languageUpdate call.
 */
using UnityEngine;

public class SkipTutorialLanguage : MonoBehaviour {

	public GUIText skip;
	public GUIText skipShadow;

	public static SkipTutorialLanguage instance;

	void Start () {
		languageUpdate();
		instance = this;
	}

	public void languageUpdate()
	{
		skip.text = LanguageManager.GetText("tutorial_skip");
		skipShadow.text = LanguageManager.GetText("tutorial_skip");
	}
}
