/*
 * At Start, fills the play and tournament labels and their shadow copies with localized text. A
 * static instance exposes languageUpdate so other code can refresh them.
 */
using UnityEngine;

public class CareerLanguage : MonoBehaviour {
	
	public GUIText Play;
	public GUIText PlayShadow;
	public GUIText tournament;
	public GUIText tournamentShadow;
	
	public static CareerLanguage instance;
	
	// Use this for initialization
	void Start () {
	
		instance = this;
		languageUpdate();
	}
	
	public void languageUpdate(){
		Play.text = LanguageManager.GetText("round_play");
		PlayShadow.text = LanguageManager.GetText("round_play");
		tournament.text = LanguageManager.GetText("round_tournament");
		tournamentShadow.text = LanguageManager.GetText("round_tournament");
	}
}
