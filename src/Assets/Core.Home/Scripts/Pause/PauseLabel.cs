/*
 * Fills the pause menu's buttons, confirmation prompts and warning titles with text in the current
 * language. LanguageUpdate is public so it can be run again after the language changes. Start runs
 * it once and then publishes the component through the static field.
 */
using UnityEngine;

public class PauseLanguage : MonoBehaviour {
	
	/// <summary>
	/// Each field ending in Shadow is paired with the text of the same stem, and LanguageUpdate
	/// always writes the same key to both.
	/// </summary>
	public GUIText pause;
	public GUIText pauseShadow;
	public GUIText restart;
	public GUIText restartShadow;
	public GUIText resume;
	public GUIText resumeShadow;
	public GUIText garage;
	public GUIText garageShadow;
	public GUIText quit;
	public GUIText quitShadow;
	public GUIText continueGarage;
	public GUIText continueGarageShadow;
	public GUIText continueQuit;
	public GUIText continueQuitShadow;
	public GUIText continueRestart;
	public GUIText continueRestartShadow;
	public GUIText confirmationGarageText;
	public GUIText confirmationQuitText;
	public GUIText confirmationRestartText;
	public GUIText warningGarageText;
	public GUIText warningQuitText;
	public GUIText warningRestartText;
	public GUIText warningTittleGarageText;
	public GUIText warningTittleGarageTextShadow;
	public GUIText warningTittleQuitText;
	public GUIText warningTittleQuitTextShadow;
	public GUIText warningTittleRestartText;
	public GUIText warningTittleRestartTextShadow;
	/// <summary>
	/// Assigned in Start only after LanguageUpdate has run, so the field stays null for other
	/// callers until this component's Start has executed.
	/// </summary>
	public static PauseLanguage instance;
	
	// Use this for initialization
	void Start () {
		
		LanguageUpdate();
		
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Looks up each key with LanguageManager.GetText and writes the result into the matching text
	/// and its shadow.
	/// </summary>
	public void LanguageUpdate(){
		pause.text = LanguageManager.GetText("pause_paused");
		pauseShadow.text = LanguageManager.GetText("pause_paused");
		
		resume.text = LanguageManager.GetText("pause_resume");
		resumeShadow.text = LanguageManager.GetText("pause_resume");
		
		restart.text = LanguageManager.GetText("restart");
		restartShadow.text = LanguageManager.GetText("restart");
		
		garage.text = LanguageManager.GetText("garage");
		garageShadow.text = LanguageManager.GetText("garage");
		
		quit.text = LanguageManager.GetText("pause_quit");
		quitShadow.text = LanguageManager.GetText("pause_quit");
		
		// The three continue buttons and their shadows share a single key. The confirmation and
		// warning bodies below each have their own key.
		continueGarage.text = LanguageManager.GetText("pause_continue");
		continueGarageShadow.text = LanguageManager.GetText("pause_continue");
		continueQuit.text = LanguageManager.GetText("pause_continue");
		continueQuitShadow.text = LanguageManager.GetText("pause_continue");
		continueRestart.text = LanguageManager.GetText("pause_continue");
		continueRestartShadow.text = LanguageManager.GetText("pause_continue");
		
		confirmationGarageText.text = LanguageManager.GetText("pause_confirmationGarageText");
		confirmationQuitText.text = LanguageManager.GetText("pause_confirmationQuitText");
		confirmationRestartText.text = LanguageManager.GetText("pause_confirmationRestartText");
		
		warningGarageText.text = LanguageManager.GetText("pause_warningGarageText");
		warningQuitText.text = LanguageManager.GetText("pause_warningQuitText");
		warningRestartText.text = LanguageManager.GetText("pause_warningRestartText");
		
		// All three warning titles and their shadows use one shared key.
		warningTittleGarageText.text = LanguageManager.GetText("pause_warningTittle");
		warningTittleQuitText.text = LanguageManager.GetText("pause_warningTittle");
		warningTittleRestartText.text = LanguageManager.GetText("pause_warningTittle");
		warningTittleGarageTextShadow.text = LanguageManager.GetText("pause_warningTittle");
		warningTittleQuitTextShadow.text = LanguageManager.GetText("pause_warningTittle");
		warningTittleRestartTextShadow.text = LanguageManager.GetText("pause_warningTittle");
	}
	
}
