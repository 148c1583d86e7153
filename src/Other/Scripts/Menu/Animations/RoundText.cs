/*
 * Holds the labels and textures of one round card and shows it in one of three layouts.
 * UpdateRoundState is called from Awake and by MoveRoundTextures.ReloadAvatars; it fetches the
 * round at roundNumber from TournamentManager and picks setNew, setNormal or setLocked by its
 * status. updateLanguage is called from Start and by MoveRoundTextures; it fills the translated
 * captions and, for unplayed or blocked rounds, the placeholder values. MoveRoundTextures
 * positions these same fields on screen.
 */
using UnityEngine;

public class RoundText : MonoBehaviour {
	public GUIText cash;
	public GUIText lastScore;
	public GUIText round;
	public GUIText noRound;
	public GUIText survival;
	public GUIText survivalValue;
	public GUIText totalCash;
	public GUIText totalCashValue;
	public GUIText winner;
	public GUIText winnerName;
	public GUIText newText;
	public GUITexture cashBackground;
	public GUITexture winnerTex;
	public GUITexture winnerBackTex;
	public GUITexture lockedTex;
	/// <summary>
	/// Materials that setNew applies to the stat labels; setNormal sets those labels back to null.
	/// </summary>
	public Material newMaterialKim;
    public Material newMaterialFor;
	/// <summary>
	/// Index passed to TournamentManager.RetriveRound; the card's layout and texts follow that
	/// round.
	/// </summary>
	public int roundNumber;
		
		/// <summary>
		/// Locked layout: of the textures switched here only the lock stays visible, and cash keeps
		/// whatever text updateLanguage gave it, at size 19.
		/// </summary>
		public void setLocked() {
		lastScore.enabled = false;
		survival.enabled = false;
		survivalValue.enabled = false;
		totalCash.enabled = false;
		totalCashValue.enabled = false;
		winner.enabled = false;
		winnerName.enabled = false;
		newText.enabled = false;
		winnerTex.enabled = false;
		lockedTex.enabled = true;
		winnerBackTex.enabled = false;
		cashBackground.enabled = false;
		cash.fontSize = 19;
	}
		
	/// <summary>
	/// Unplayed layout: stat captions are shown with the special materials, the winner is hidden
	/// and the new badge is shown. The values come from updateLanguage.
	/// </summary>
	public void setNew() {
        survival.enabled = true;
        survivalValue.enabled = true;
        totalCash.enabled = true;
        totalCashValue.enabled = true;
        winner.enabled = false;
        winnerName.enabled = false;
        newText.enabled = true;
        winnerTex.enabled = false;
        lockedTex.enabled = false;
        winnerBackTex.enabled = true;
        cashBackground.enabled = true;
        cash.fontSize = 19;

        survival.material = newMaterialFor;
        survivalValue.material = newMaterialKim;
        totalCash.material = newMaterialFor;
        totalCashValue.material = newMaterialKim;
        winnerName.material = newMaterialKim;
        winner.material = newMaterialKim;
    }

	/// <summary>
	/// Played layout: fills the survival time, best cash, last cash, and the winner's name and big
	/// avatar from round.
	/// </summary>
	public void setNormal(Round round) {
        survival.enabled = true;
        survivalValue.enabled = true;
        totalCash.enabled = true;
        totalCashValue.enabled = true;
        winner.enabled = true;
        winnerName.enabled = true;
        newText.enabled = false;
        winnerTex.enabled = true;
        lockedTex.enabled = false;
        winnerBackTex.enabled = true;
        cashBackground.enabled = true;

        survivalValue.text = formatTime(round);
        totalCashValue.text = round.playerMaxCash.ToString();
        winnerName.text = round.winner.GetPlayerName();

        cash.text = "$ " + round.lastCash;
        winnerTex.texture = round.winner.GetAvatar().bigAvatar;
        cash.fontSize = 30;

        // Cleared so that a card once shown as new does not keep setNew's materials after its
        // round is cleared.
        survival.material = null;
        survivalValue.material = null;
        totalCash.material = null;
        totalCashValue.material = null;
        winnerName.material = null;
        winner.material = null;
    }
  
  /// <summary>
  /// Formats maxSurvivalTime as minutes:seconds:hundredths. For example, 75.456 rounds to 75.46 and
  /// gives 1:15:46; 42.5 gives 0:42:50, and 30 gives 0:30:00 because missing hundredths are padded
  /// with zeros.
  /// </summary>
  private string formatTime(Round round)
  {
    float maxSurvivalTimeNoDecimals = Mathf.Round (round.maxSurvivalTime * 100f) / 100f;     
    string theMin = string.Empty; 
    string theSec = string.Empty;
    string theMSec = string.Empty;
           
    if (maxSurvivalTimeNoDecimals >= 60) 
    {
      theSec = ((int)maxSurvivalTimeNoDecimals % 60).ToString();
      theMin = ((int)(maxSurvivalTimeNoDecimals / 60)).ToString(); 
    }
    else 
    {
      theSec = ((int)maxSurvivalTimeNoDecimals).ToString();
      theMin = "0"; 
    }

    // The invariant culture keeps '.' as the separator, so this search works whatever the system
    // locale.
    int posPoint = maxSurvivalTimeNoDecimals.ToString(System.Globalization.CultureInfo.InvariantCulture).IndexOf('.');
    theMSec = posPoint >= 0 ? maxSurvivalTimeNoDecimals.ToString(System.Globalization.CultureInfo.InvariantCulture).Substring(posPoint + 1) : "0";

    return theMin + ":" + theSec.PadLeft(2, '0') + ":" + theMSec.PadRight(2, '0');
    }

    void Awake() {
        UpdateRoundState();
    }

    /// <summary>
    /// Statuses other than the three below leave the card as it was.
    /// </summary>
    public void UpdateRoundState()
    {
        Round round = TournamentManager.instance.RetriveRound(roundNumber);
        switch (round.GetRoundStatus())
        {
            case RoundStatus.NeverPlayed:
                setNew();
                break;
            case RoundStatus.Clear:
                setNormal(round);
                break;
            case RoundStatus.Block:
                setLocked();
                break;
        }
    }

	// Use this for initialization
	void Start () {
		updateLanguage();
	}
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Clear rounds get no placeholders here, so the values written by setNormal stay.
    /// </summary>
    public void updateLanguage() {
        Round round = TournamentManager.instance.RetriveRound(roundNumber);
        switch (round.GetRoundStatus())
        {
            case RoundStatus.NeverPlayed:
                cash.text = LanguageManager.GetText("round_notPlayedYet");
                survivalValue.text = LanguageManager.GetText("round_none");
                totalCashValue.text = LanguageManager.GetText("round_none");
                break;
            case RoundStatus.Block:
                cash.text = LanguageManager.GetText("round_locked");
                break;
        }
		
		lastScore.text = LanguageManager.GetText("round_lastScore");
		newText.text = LanguageManager.GetText("round_new");
		// Translations of 8 or more characters get the smaller size 30; shorter ones get 43.
		if (newText.text.Length >= 8)
		{
			newText.fontSize = 30;
		}
		else {
			newText.fontSize = 43;
		}
		survival.text = LanguageManager.GetText("round_survivalTimeout");
		totalCash.text = LanguageManager.GetText("round_highestCashEarned");
		// this.round is the caption field; the local round above is the Round data.
		this.round.text = LanguageManager.GetText("round_round");
		winner.text = LanguageManager.GetText("round_winner");
	}
}
