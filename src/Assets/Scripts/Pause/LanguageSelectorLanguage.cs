using UnityEngine;

public class LanguageSelectorLanguage: MonoBehaviour
{
	public GUIText choose;
	public GUIText chooseShadow;
	public static LanguageSelectorLanguage instance;
	// Use this for initialization
	void Start () {
		LanguageUpdate();	
		// Set after the first LanguageUpdate, so ApplyLanguage skips this text until Start has
		// run.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void LanguageUpdate(){
		
		choose.text = LanguageManager.GetText("choose");
		chooseShadow.text = LanguageManager.GetText("choose");
		
	}
	
}
