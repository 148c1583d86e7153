/*
 * Localizes the more games label on Start; the text is set before instance is assigned.
 */
using UnityEngine;

public class MoreGamesLanguage : MonoBehaviour {

    public GUIText moreGames;

    public static MoreGamesLanguage instance;
	
    private void Start ()
    {
		languageUpdate();
		instance = this;
	}

    public void languageUpdate()
    {
			moreGames.text = LanguageManager.GetText("more_games");
    }
}
