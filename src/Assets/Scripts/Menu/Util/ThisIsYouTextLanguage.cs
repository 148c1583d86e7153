using UnityEngine;

public class ThisIsYouTextLanguage : MonoBehaviour {

	public GUIText thisIsYou;
	public GUIText thisIsYouShadow;
	
	public static ThisIsYouTextLanguage instance;

	// Use this for initialization
	void Start () {
		
		// The same key goes to the text and its shadow so the two always match.
		languageUpdate();
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void languageUpdate()
	{
		thisIsYou.text = LanguageManager.GetText("tutorial_thisIsYou");
		thisIsYouShadow.text = LanguageManager.GetText("tutorial_thisIsYou");
	}
}
