/*
 * Builds the end-of-round ranking screen once, in Awake. If the current scene cash beats the
 * stored global high score, it saves the new value and slides the hit_type object into view. It
 * hides everything under GUI_Holder, then clones a large winner entry and one smaller row for each
 * further ranked player. Each row gets a position, avatar, name and rank number, is parented here,
 * is stored in arrayPlayers and is slid in by iTween with a staggered delay.
 */
using UnityEngine;
using System.Collections;

public class EndRoundScreen : MonoBehaviour {
	
	private const int MAX_PLAYERS = 10;
	
	public Transform endRoundPlayer;
	public Transform endRoundPlayerWinner;
	public Transform hit_type;
	/// <summary>
	/// Slot 0 receives the winner clone and slots 1 up to the rank count minus one receive the
	/// rows, so the array must be at least as long as the round's rank list.
	/// </summary>
	public Transform[] arrayPlayers;
	
	public int i;
	
	public GameObject GUI_Holder;
	private int roundNumber;
	
	public Material redFont;
	
	public GUIText playerName;
	public GUIText playerName2;
	public GUIText totalScore;
	
	public Material fontRedMaterialRe;
	public Material fontRedMaterialBd;
	
	/// <summary>
	/// Extra start delay in seconds per row: row i starts after 1 + i * delay, so with 0.1 row 3
	/// starts at 1.3 s.
	/// </summary>
	public double delay = 0.1;
	
	/// <summary>
	/// Hashtable.Add throws on a duplicate key, so the loop builds a new table per row instead of
	/// adding to this one again.
	/// </summary>
	Hashtable ht = new Hashtable();
	Hashtable ht2 = new Hashtable();
	
	/// <summary>
	/// These values only place the winner, because Awake overwrites them before the rows and then
	/// lowers them per row.
	/// </summary>
	public int Y_INSET = 382;
	public int Y_OFFSET = 452;
	
	void Awake() {		
		// These tween settings are used only on a new high score: they move hit_type to y 0 after
		// 2 s.
		ht2.Add ("y", 0);
		ht2.Add ("delay", 2);
		
		float highScore = PlayersManager.instance.GetPlayer().GetGlobalHighScore();
		float CurrentSceneCash = PlayersManager.instance.GetPlayer().GetCurrentSceneCash();  
		
		// The comparison is strict, so cash equal to the high score neither saves nor animates.
		if(CurrentSceneCash > highScore){						
			PlayersManager.instance.GetPlayer().SetGlobalHighScore(CurrentSceneCash);
			iTween.MoveTo (hit_type.gameObject,ht2);
		}
		
		
		
		roundNumber = TournamentManager.instance.GetCurrentRound();

		// Desabilita todos os textos antes de instanciar e habiliar o textos
		if(GUI_Holder != null){
			// GetComponentsInChildren also returns GUI_Holder's own Transform, so the holder
			// itself is deactivated too.
			Transform[] textVectors = GUI_Holder.GetComponentsInChildren<Transform>();
			foreach (Transform child in textVectors) {
				child.gameObject.active = false;
			}
		}

		// Colocando no vencedor		
			ht.Add ("x", 1);
			ht.Add ("time", 4);
			ht.Add ("delay", 1);
		
			// The clone starts at x 2 and the tween below moves it to x 1 over 4 s after 1 s,
			// sliding it in.
			Transform endRoundPlayerCloned = Instantiate(endRoundPlayerWinner, new Vector3(2, 0, 1), Quaternion.identity) as Transform;

		
			(endRoundPlayerCloned.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect(-60, Y_INSET, 60,60);
		
			(endRoundPlayerCloned.GetComponent("GUITexture") as GUITexture).texture = TournamentManager.instance.RetriveRound(roundNumber).winner.GetAvatar().bigAvatar;
			// Indexes follow the prefab's child order: 0 is the name and 1 is a text that is
			// cleared.
			Component[] arrayTexts = endRoundPlayerCloned.GetComponentsInChildren<GUIText>();
		
			(arrayTexts[0] as GUIText).pixelOffset = new Vector2(-70,Y_OFFSET);		
		
			playerName.text = TournamentManager.instance.RetriveRound(roundNumber).winner.GetPlayerName();			
			// The local player is recognised only by the literal name "You", which is then
			// localised and drawn in bold red at size 20.
			if(playerName.text == "You"){									
				(arrayTexts[0] as GUIText).text = LanguageManager.GetText(playerName.text);
				(arrayTexts[0] as GUIText).material = fontRedMaterialBd;
				(arrayTexts[0] as GUIText).fontStyle = FontStyle.Bold;
				(arrayTexts[0] as GUIText).fontSize = 20;
			}else{
				(arrayTexts[0] as GUIText).text = TournamentManager.instance.RetriveRound(roundNumber).winner.GetPlayerName();
			}
		
			(arrayTexts[1] as GUIText).pixelOffset = new Vector2(-70,Y_OFFSET - 20);
		
			(arrayTexts[1] as GUIText).text = string.Empty;
			totalScore.text = PlayersManager.instance.GetPlayer().GetCurrentSceneCash().ToString();
		
		
			endRoundPlayerCloned.parent = this.transform;		
			
			arrayPlayers[0] = endRoundPlayerCloned;

			iTween.MoveTo(arrayPlayers[0].gameObject, ht);
			
		// Colocar os outros players
		
			Y_INSET = 350;
			Y_OFFSET = 390;
		
		// Rank entry 0 is the winner shown above, so rows start at index 1, and a list of zero or
		// one entries creates no rows.
		int qtdPlayers;
		
		if(TournamentManager.instance.isTutorial()) {
			qtdPlayers = TournamentManager.instance.RetriveRound(TournamentManager.instance.GetCurrentRound()).GetRank().Count;
		}
		else {
			qtdPlayers = TournamentManager.instance.RetriveRound(TournamentManager.instance.GetCurrentRound()).GetRank().Count;
		}
			
			for(int i = 1; i < qtdPlayers; i++ ) {
				
				int count = i;
				
				ht = new Hashtable();
		
				ht.Add ("x", 1);
				ht.Add ("time", 4);
				ht.Add ("delay", 1 + (i * delay));
				
				Transform endRoundPlayerCloned2 = Instantiate(endRoundPlayer, new Vector3(2, 0, 1), Quaternion.identity) as Transform;
				
				
				
				(endRoundPlayerCloned2.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect(-145, Y_INSET, 36,36);
				 
				(endRoundPlayerCloned2.GetComponent("GUITexture") as GUITexture).texture = (TournamentManager.instance.RetriveRound(roundNumber).GetRank()[count] as Player).GetAvatar().smallAvatar;
				Component[] arrayTexts2 = endRoundPlayerCloned2.GetComponentsInChildren<GUIText>();	
			
			
				(arrayTexts2[0] as GUIText).pixelOffset = new Vector2(-100,Y_OFFSET - 5);
			
			
				playerName2.text = (TournamentManager.instance.RetriveRound(roundNumber).GetRank()[count] as Player).GetPlayerName(); 
			
				if(playerName2.text == "You"){					
					(arrayTexts2[0] as GUIText).text = LanguageManager.GetText(playerName2.text);
					(arrayTexts2[0] as GUIText).material = fontRedMaterialBd;
					(arrayTexts2[0] as GUIText).fontStyle = FontStyle.Bold;
					(arrayTexts2[0] as GUIText).fontSize = 20;
					
					(arrayTexts2[0] as GUIText).pixelOffset = new Vector2(-100,Y_OFFSET + 1);
				}else{
					(arrayTexts2[0] as GUIText).text = (TournamentManager.instance.RetriveRound(roundNumber).GetRank()[count] as Player).GetPlayerName();
				}				
				
				(arrayTexts2[1] as GUIText).pixelOffset = new Vector2(-160,Y_OFFSET - 10);
				 
				(arrayTexts2[1] as GUIText).text = (i + 1).ToString();
			
				(arrayTexts2[2] as GUIText).pixelOffset = new Vector2(-160,Y_OFFSET - 8);
				(arrayTexts2[2] as GUIText).text = (i + 1).ToString();
			
			//	Dinheiro
				(arrayTexts2[3] as GUIText).pixelOffset = new Vector2(-100,Y_OFFSET - 20);
				(arrayTexts2[3] as GUIText).text = string.Empty;
			
				endRoundPlayerCloned2.parent = this.transform;
			
				arrayPlayers[i] = endRoundPlayerCloned2;
			
				iTween.MoveTo(arrayPlayers[i].gameObject, ht);
			
				// Each row sits 42 px below the last: insets run 350, 308, 266 and so on.
				Y_OFFSET -= 42;
				Y_INSET -= 42;
		}
		
	}
}
