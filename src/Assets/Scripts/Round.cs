/*
 * Holds one tournament round: a ranking of its players and the local player's best results, which
 * are saved through PlayerPrefsManager and restored from RoundSavedInfo. The ranking is an
 * ArrayList re-sorted on most reads using Player's own comparison, then reversed so the top player
 * comes first. A round's status depends on the round before it, looked up through
 * TournamentManager. Rounds order by round number.
 */
using UnityEngine;
using System.Collections;
using System;
using Random = UnityEngine.Random;

public class Round : IComparable
{
    private int roundNumber = 0;
    private ArrayList players = null;
    public float playerMaxCash = 0;
    public float lastCash = 0;
    public float maxSurvivalTime = 0;
    public bool neverPlayed = true;
    public bool cleaned;
    public Player winner;

    public Round(int roundNumber)
    {
        this.roundNumber = roundNumber;
        this.players = new ArrayList();
        neverPlayed = true;
    }

    /**
     * Return numero da rodada
     */
    public int GetRoundNumber()
    {
        return this.roundNumber;
    }

    /**
     * Recupera um jogador baseado em sua colocacao no rank
     * */
    public Player RetrivePlayer(int place)
    {
        // Zero-based index into the ranking as last sorted; this does not re-sort.
        return (Player)players[place];
    }

    public void SetNeverPlayed(bool neverPlayed)
    {
        this.neverPlayed = neverPlayed;
    }

    public RoundStatus GetRoundStatus()
    {
        // Round 0 has no earlier round, so it is never blocked.
        if(roundNumber == 0)
        {
            if(neverPlayed == false)
            {
                return RoundStatus.Clear;
            }
            return RoundStatus.NeverPlayed;
        }
        else
        {
            // A later round stays blocked until the round before it has been cleaned. For example,
            // round 2 with round 1 cleaned and no play yet reports NeverPlayed.
            Round theBeforeRound = TournamentManager.instance.RetriveRound(roundNumber-1);
            if(theBeforeRound.cleaned == true)
            {
                if(neverPlayed == false)
                {
                    return RoundStatus.Clear;
                }
                return RoundStatus.NeverPlayed;
            }
            return RoundStatus.Block;
        }
    }

    private void UpdateRank()
    {
        // ArrayList.Sort orders by Player's IComparable implementation in ascending order; Reverse
        // then puts the highest-ranked player at index 0.
        players.Sort();
        players.Reverse();
    }

    /**
     * Adiciona um jogador na rodada (no rank de participantes)
     */
    public void AddToRank(Player player)
    {
        players.Add(player);
        UpdateRank();
    }


    public Player GetFirst()
    {
        UpdateRank();
        return (Player)players[0];
    }

    public Player[] ToArray()
    {
        UpdateRank();
        Player[] retorno = new Player[players.Count];
        for (int i = 0; i < players.Count; i++)
        {
            retorno[i] = (Player)players[i];
        }

        return retorno;
    }

    public ArrayList GetRank()
    {
        UpdateRank();
        return players;
    }

    public void SaveRound()
    {
        // winner must already be set, by SetPlayerMaxCash or Copy; the values are passed in the
        // same order RoundSavedInfo takes them.
        PlayerPrefsManager.instance.SaveRound(roundNumber, winner.GetId(), maxSurvivalTime, playerMaxCash, lastCash, cleaned);
    }

    public void SetPlayerMaxCash()
    {
        // Also fixes the round's winner as the current top player.
        winner = GetFirst();
        foreach (Player p in this.players)
        {
            if (p.GetId() == PlayersManager.instance.GetPlayer().GetId())
            {
                lastCash = p.GetCurrentSceneCash();

                // Only improvements are kept. With a best of 3000 and 2000 earned this time,
                // lastCash becomes 2000 and playerMaxCash stays 3000.
                if (playerMaxCash < lastCash)
                {
                    playerMaxCash = lastCash;
                }

                if (maxSurvivalTime < p.GetRoundTime())
                {
                    maxSurvivalTime = p.GetRoundTime();
                }

            }
        }
    }

    public void CleanRound()
    {
        // Compares references, so the round counts as cleaned only if the local player's own
        // object is ranked first; cleaned is never reset here.
        if (PlayersManager.instance.GetPlayer() == this.GetFirst())
        {
            cleaned = true;
        }
    }

    public void Clear()
    {
        players.Clear();
    }

    public int CompareTo(object r)
    {
        // Returns 1, -1 or 0 by round number alone.
        if(roundNumber != (r as Round).roundNumber)
        {
            if(roundNumber > (r as Round).roundNumber)
            {
                return 1;
            }
            return -1;
        }
        return 0;
    }

    public void Copy(RoundSavedInfo roundSavedInfo)
    {
        // Restores saved results and marks the round as played, so GetRoundStatus can report it as
        // Clear.
        winner = PlayersManager.instance.GetPlayers(roundSavedInfo.playerId);
        playerMaxCash = roundSavedInfo.highestCash;
        lastCash = roundSavedInfo.lastScore;
        maxSurvivalTime = roundSavedInfo.time;
        cleaned = roundSavedInfo.cleaned;

        neverPlayed = false;
    }
}

/// <summary>
/// Saved form of a round; Copy maps time, highestCash and lastScore back to maxSurvivalTime,
/// playerMaxCash and lastCash.
/// </summary>
public class RoundSavedInfo
{
    public int roundId;
    public int playerId;
    public float time;
    public float highestCash;
    public float lastScore;
    public bool cleaned;

    public RoundSavedInfo(int roundId, int playerId, float time, float highestCash, float lastScore, bool cleaned)
    {
        this.roundId = roundId;
        this.playerId = playerId;
        this.time = time;
        this.highestCash = highestCash;
        this.lastScore = lastScore;
        this.cleaned = cleaned;
    }
}
