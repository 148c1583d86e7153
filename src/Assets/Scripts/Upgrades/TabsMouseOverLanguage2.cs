/*
 * Sets the tab label to the localized upgrades_tabEngine text in Start, and stores the instance so
 * languageUpdate can be called again.
 */
using UnityEngine;

public class TabsMouseOverLanguage2 : MonoBehaviour {
	public GUIText tabText;
	public static TabsMouseOverLanguage2 instance;
	
	// Use this for initialization
	void Start () {
		instance = this ;
		languageUpdate(); 
	}
	
	public void languageUpdate(){
		tabText.text = LanguageManager.GetText("upgrades_tabEngine");
	}
}
