/*
 * Fills the quit-confirmation question and its yes/no answers from LanguageManager, writing each
 * text twice, to a GUIText and to its shadow copy.
 */
using UnityEngine;

public class ConfirmationQuitLanguage : MonoBehaviour {

	public GUIText question;
	public GUIText questionShadow;
	public GUIText yes;
	public GUIText yesShadow;
	public GUIText no;
	public GUIText noShadow;

	public static ConfirmationQuitLanguage instance;

	void Start () {
		languageUpdate();
		instance = this;
	}

	/// <summary>
	/// Public so it can run again after a language change; a key missing from the table shows the
	/// key itself.
	/// </summary>
	public void languageUpdate()
	{
		question.text = LanguageManager.GetText("confirmationQuit_question");
		questionShadow.text = LanguageManager.GetText("confirmationQuit_question");
		yes.text = LanguageManager.GetText("yes");
		yesShadow.text = LanguageManager.GetText("yes");
		no.text = LanguageManager.GetText("no");
		noShadow.text = LanguageManager.GetText("no");
	}
}
