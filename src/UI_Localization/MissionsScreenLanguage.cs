/*
 * Sets the missions screen title and its shadow from key mission_missionsTitle on Start, after
 * registering the instance.
 */
using UnityEngine;
															
public class MissionsScreenLanguage : MonoBehaviour
{															   
    public GUIText missionsTitle;
	public GUIText missionsTitleShadow;
	
	public static MissionsScreenLanguage instance;

    private void Start()
    {
		instance = this;
        languageUpdate();
    }
	
	public void languageUpdate() {
		missionsTitle.text = LanguageManager.GetText("mission_missionsTitle");
		missionsTitleShadow.text = LanguageManager.GetText("mission_missionsTitle");
	   }
}
