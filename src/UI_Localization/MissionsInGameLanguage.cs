/*
 * Sets the in-game missions title and resume button labels, each on a main text and its shadow,
 * from LanguageManager; Start registers the instance first, then fills them.
 */
using UnityEngine;

public class MissionsInGameLanguage : MonoBehaviour {
																		
    public GUIText missionsTitle;
	public GUIText missionsTitleShadow;
	
	public GUIText resumeButton;
	public GUIText resumeButtonShadow;
	
	public static MissionsInGameLanguage instance;

    private void Start()
    {
		instance = this;
        languageUpdate();
    }
	
	public void languageUpdate() {
		missionsTitle.text = LanguageManager.GetText("mission_missionsTitle");
		missionsTitleShadow.text = LanguageManager.GetText("mission_missionsTitle");
		
		resumeButton.text = LanguageManager.GetText("mission_resumeButton");
		resumeButtonShadow.text = LanguageManager.GetText("mission_resumeButton");
	}
}
