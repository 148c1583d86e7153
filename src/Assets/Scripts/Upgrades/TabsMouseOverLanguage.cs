/*
 * Sets the tab label to the localized upgrades_tabWheel text in Start, and stores the instance so
 * languageUpdate can be called again.
 */
using UnityEngine;

public class TabsMouseOverLanguage : MonoBehaviour {
	public GUIText tabText;
	public static TabsMouseOverLanguage instance;
	
	// Use this for initialization
	void Start () {
		instance = this ;
		languageUpdate(); 
	}
	
	public void languageUpdate(){
		tabText.text = LanguageManager.GetText("upgrades_tabWheel");
	}
}
