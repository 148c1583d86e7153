/*
 * Holds the twelve tournament rounds, loads their saved progress, starts a round when it is
 * unlocked and scores it when it ends. Index 11 is the tutorial and the default current round.
 * StartRound sets currentRound and roundStarted; DoTournament then ranks the players, reports
 * win-without missions, pays the first-place bonus and saves the round. FinishRound clears
 * roundStarted, so scoring is skipped afterwards.
 */
using UnityEngine;
using System;

public class TournamentManager : MonoBehaviour {
	public static TournamentManager instance;

	Round[] rounds;
	public Round[] GetTournamentRounds() {
		return rounds;
	}
	public int tournamentRoundLength { get { return rounds.Length; } }

	bool roundStarted;
	float roundTime;

	public float GetRoundTime() {
		return roundTime;
	}

	public float firstPlaceCashBonus;
	int currentRound = 11;
	
	public Round RetriveRound(int roundNumber) {
		// No bounds check; valid indices are 0 to 11 once Awake has built the array.
		return rounds[roundNumber];
	}

    public int GetCurrentRound()
    {
        return currentRound;
    }

	public Round RetriveCurrentRound() {
		return rounds[currentRound];
	}

	public void Awake() {
		// Only the first instance builds the rounds; a later one leaves its own array null.
		if(instance == null) {
			instance = this;

			rounds = new Round[12];
			for(int i = 0; i < rounds.Length; i++) {
				rounds[i] = new Round(i);
				
				RoundSavedInfo round = PlayerPrefsManager.instance.GetRoundInfo(i);
				
				if(round != null) {
						rounds[i].Copy(round);
				}
			}
			currentRound = 11;
			// The tutorial is marked cleaned whatever the saved data says.
			rounds[11].cleaned = true;
		}
	}
	// Update is called once per frame
	void Update () {
		// Uses scaled time, so time spent with timeScale at zero does not count.
		roundTime += Time.deltaTime;
	}

	public void StartRound(int roundNumber) {
		// Runs before the lock check, so pause is enabled even for a locked round.
		GameManager.instance.SetPauseEnabled(true);
		// A round opens when it is the first, the tutorial, or its predecessor is cleaned; for
		// example, StartRound(3) needs rounds[2].cleaned.
		if(roundNumber == 0 || roundNumber == 11 || rounds[roundNumber - 1].cleaned)
        {
			currentRound = roundNumber;
            AudioManager.PlayInterfaceSound("Game_Garage_Click Button");
			roundStarted = true;
			roundTime = 0;

		    if(!isTutorial()) {
		        // Loads the Game scene with InitializeRace as its callback, or starts the race at
		        // once if Game is already loaded.
		        if (Application.loadedLevelName != "Game")
		        {
                    StartCoroutine(GameManager.LoadScene("Game", PlayersManager.instance.InitializeRace));
		        }
		        else
		        {
		            PlayersManager.instance.InitializeRace();
		        }
			} else {
			    if (Application.loadedLevelName != "Game")
                {
                    StartCoroutine(GameManager.LoadScene("Game", PlayersManager.instance.InitializeRace));
                }
                else
                {
                    PlayersManager.instance.InitializeRace();
                }
			}
		} else {
            AudioManager.PlayInterfaceSound("Game_Garage_Locked");
			Debug.LogError("Round Bloqueado!");
		}
	}

	
	public void DebugTournamentRound() {
		Debug.Log("Name:\t|\tCash:\t|\tTime: ");
		foreach(Player player in rounds[currentRound].GetRank()) {
			Debug.Log(player.GetPlayerName() + " \t|\t " + player.GetRoundTime());
		}
	}

	public bool isTutorial()
	{
		return currentRound == 11;
	}

    public void DoTournament()
    {
		// In the tutorial, with the player's car intact, sets the cash of GetPlayers(1) to the
		// player's cash minus 200.
		if(isTutorial() && !PlayersManager.instance.GetPlayer().GetCarEntity().isDestroyed()) {
			float cash = PlayersManager.instance.GetPlayer().GetCurrentSceneCash();
			
			PlayersManager.instance.GetPlayers(1).SetCurrentSceneCash(cash - 200);	
		}
		
        if (roundStarted) {
            rounds[currentRound].Clear();
            // Surviving cars get one added to their round time; every player with a car, destroyed
            // or not, enters the rank.
            foreach (Player player in PlayersManager.instance.GetPlayers()) {
                if (player != null) {
                    if (player.GetCarEntity() != null && !player.GetCarEntity().isDestroyed()) {
                        player.SetRoundTime(player.GetRoundTime() + 1);
                    }
                    if (player.GetCarEntity() != null) {
                        rounds[currentRound].AddToRank(player);
                    }
                }
            }
            // as missoes "vencer sem ..." so com o rank completo e o jogador em primeiro
            foreach (Player player in PlayersManager.instance.GetPlayers()) {
                if (player != null) {
                    // PlayerHasWon reads the rank built above, so this check must follow it.
                    if (player.GetCarEntity() != null && !player.GetCarEntity().isIA && PlayerHasWon())
                    {
                        if (player.GetCarEntity().usedItens.Count == 0)
                        {
                            MissionManager.WinRoundWithoutPowerUps();
                        }
                        else
                        {
                            bool hasExplosiveTrigger = false;
                            // Used items are scanned only when there are any; if none is an
                            // ExplosiveTrigger, the explosion-trigger mission is reported instead
                            // of the power-up one.
                            foreach (Item i in player.GetCarEntity().usedItens)
                            {
                                if (i.itemType == ItemType.ExplosiveTrigger)
                                {
                                    hasExplosiveTrigger = true;
                                }
                            }
                            if (!hasExplosiveTrigger)
                            {
                                MissionManager.WinRoundWithoutExplosionTrigger();
                            }
                        }
                    }
                }
            }

            // GetFirst reads the rank just rebuilt, so the bonus goes to this round's winner.
            rounds[currentRound].GetFirst().AddSceneCash(firstPlaceCashBonus);
            rounds[currentRound].SetPlayerMaxCash();

            rounds[currentRound].CleanRound();
            rounds[currentRound].neverPlayed = false;
            rounds[currentRound].SaveRound();

        }
    }

	/// <summary>
	/// Meaningful only after the current round's rank has been filled.
	/// </summary>
	public bool PlayerHasWon() {
		return !rounds[currentRound].GetFirst().IsIA();
	}

	public void FinishRound() {
		roundStarted = false;
	}
}
