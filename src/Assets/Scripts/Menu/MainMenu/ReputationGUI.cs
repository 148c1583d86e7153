/*
 * Shows the current reputation's localized name in this object's GUIText, and other code can
 * refresh it through a static method.
 */
using UnityEngine;

public class ReputationGUI : MonoBehaviour {

	/// <summary>
	/// Static so UpdateText can be called without a reference; it holds the last instance to wake.
	/// </summary>
	static GUIText guiT;
	
	// Use this for initialization
	public void Awake () {
		guiT = this.guiText;
		UpdateText();
	}
	
	public static void UpdateText(){
		// Does nothing when there is no reputation manager or current reputation.
		if(ReputationManager.instance != null && ReputationManager.instance.currentReputation != null){
		string text = ReputationManager.instance.currentReputation.reputationName;
			Debug.Log(ReputationManager.instance.currentReputation);
		text = LanguageManager.GetText(text);
			
			if(guiT!=null)
		guiT.text = text;
		}
	}
}
