/*
 * Fills the end-of-round labels, each paired with its shadow, from LanguageManager keys. Round 11
 * swaps the tournament labels to the tutorial text and blanks the round labels.
 */
using UnityEngine;

public class EndRoundScreenLanguage : MonoBehaviour {

	public GUIText tournament;
	public GUIText tournamentShadow;
	public GUIText round;
	public GUIText roundShadow;
	public GUIText roundWinner;
	public GUIText roundWinnerShadow;
	public GUIText lastScore;
	public GUIText newHighScore;

	/// <summary>
	/// Set after the first fill in Start, so other scripts can reach languageUpdate through it once
	/// Start has run.
	/// </summary>
	public static EndRoundScreenLanguage instance;

	// Use this for initialization
	void Start () {
		languageUpdate();
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void languageUpdate()
	{
		tournament.text = LanguageManager.GetText("endRound_tournament");
		tournamentShadow.text = LanguageManager.GetText("endRound_tournament");
		round.text = LanguageManager.GetText("endRound_round");
		roundShadow.text = LanguageManager.GetText("endRound_round");
		roundWinner.text = LanguageManager.GetText("endRound_roundWinner");
		roundWinnerShadow.text = LanguageManager.GetText("endRound_roundWinner");
		lastScore.text = LanguageManager.GetText("endRound_lastScore");
		newHighScore.text = LanguageManager.GetText("endRound_newHighScore");
		// This check runs after the defaults so the round-11 values overwrite them. Moving it
		// earlier would let the defaults win.
		if(TournamentManager.instance.GetCurrentRound() == 11){
			tournament.text = LanguageManager.GetText("endRound_tutorial");
			tournamentShadow.text = LanguageManager.GetText("endRound_tutorial");
			round.text = string.Empty;
			roundShadow.text = string.Empty;
		}
	}
}
