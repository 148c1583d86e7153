using UnityEngine;

public class LoadingLanguage : MonoBehaviour {
	
	public GUIText loadingLanguage;

	public static LoadingLanguage instance;
	// Use this for initialization
	
	void Start () {
	
		languageUpdate();
		
		// Text is set once at Start; other code can reapply it through instance.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void languageUpdate()
	{
		loadingLanguage.text = LanguageManager.GetText("loading");
	}
}
