/*
 * Tracks the player's reputation level and the stars earned toward the next one. Awake builds nine
 * fixed levels needing 2 to 10 stars, then Load restores the saved level and star count. When a
 * round ends, the EndRoundReputation coroutine walks MissionManager.completedMissions: for each
 * mission it queues the reward in UnlockedManager and adds that mission's stars one at a time,
 * pausing for the reputation screen, and it levels up whenever the count reaches the next level's
 * requirement. Afterwards it clears the completed list, switches to the unlocked-items or
 * end-round screen, and saves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

public class ReputationManager : MonoBehaviour
{
    [System.Serializable]
    public class Reputation
    {
        public int id;
        public string reputationName;
        public int starsRequired;
        public float reward;
        public bool completed;

        /// <summary>
        /// Replaced as a whole by AddStarsPositions, which stores the array passed in.
        /// </summary>
        public Vector2[] starsOffSet;

        public Reputation(int id, string reputationName, int starsRequired, float reward)
        {
            this.id = id;
            this.reputationName = reputationName;
            this.starsRequired = starsRequired;
            this.reward = reward;
        }

        public void AddStarsPositions(Vector2[] positions)
        {
            starsOffSet = positions;
        }
    }

    public static ReputationManager instance;
    /// <summary>
    /// Stars earned toward nextReputation; reset to zero on each level-up that has a further level
    /// to move on to.
    /// </summary>
    public int stars;
    public int sceneStars;
    public Reputation currentReputation;
    public Reputation nextReputation;
    public Reputation[] reputations;
    public ReputationScreenManager repScreenManager;
    /// <summary>
    /// Saved level index; it is loaded from and saved to PlayerPrefsManager, and goes up by one on
    /// each level-up.
    /// </summary>
    private int reputationNumber;


    public Vector2 OffSet(float x, float y)
    {
        return new Vector2(x, y);
    }

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // Level ids match their array indexes, and EndRoundReputation relies on that to find
            // the next level as id + 1.
            reputations = new Reputation[9];
            reputations[0] = new Reputation(0, "Reputation_00", 2, 10000);
            reputations[1] = new Reputation(1, "Reputation_01", 3, 15000);
            reputations[2] = new Reputation(2, "Reputation_02", 4, 20000);
            reputations[3] = new Reputation(3, "Reputation_03", 5, 25000);
            reputations[4] = new Reputation(4, "Reputation_04", 6, 30000);
            reputations[5] = new Reputation(5, "Reputation_05", 7, 35000);
            reputations[6] = new Reputation(6, "Reputation_06", 8, 40000);
            reputations[7] = new Reputation(7, "Reputation_07", 9, 45000);
            reputations[8] = new Reputation(8, "Reputation_08", 10, 50000);

            // Load indexes into this table, so the levels must exist first.
            Load();
        }
    }


    public static void AddStars(int starsNumber)
    {
        instance.sceneStars += starsNumber;
    }




    /// <summary>
    /// Static coroutine; it only runs when started by a MonoBehaviour, and it expects
    /// MissionManager.instance and repScreenManager to be set.
    /// </summary>
    public static IEnumerator EndRoundReputation()
    {
        // The intro step is skipped when no missions were completed, but the closing wait, screen
        // switch and save below still run.
        if (MissionManager.instance.completedMissions.Count != 0)
        {
            instance.repScreenManager.enabled = true;
            instance.repScreenManager.StartEvent();
            instance.repScreenManager.AddNewStar(instance.stars, instance.nextReputation.starsRequired, 0, 1.0f);
            instance.repScreenManager.SetCurrentReputation(instance.currentReputation.id, instance.currentReputation.reputationName);

            yield return new WaitForSeconds(1.0f);
        }

        foreach (Mission m in MissionManager.instance.completedMissions)
        {
            instance.repScreenManager.SetCurrentMission(m);

            // Every completed mission's reward is queued, whether or not it also unlocks an item;
            // UnlockedManager.HasNewUnlockedItem decides the next screen from this queue.
            UnlockedManager.unlockedItens.Enqueue(m.reward);

            yield return new WaitForSeconds(2.0f);

            // Stars are added one at a time so that each star gets its own step on the screen,
            // with i passed as that star's index within the mission.
            for (int i = 0; i < m.starsReward; ++i)
            {
                ++instance.stars;

                instance.repScreenManager.AddNewStar(instance.stars, instance.nextReputation.starsRequired, i, 1.0f);

                yield return new WaitForSeconds(1.0f);

                // Equality is enough because stars go up by one per step. At the last level
                // nothing further exists, so stars are not reset and nextReputation stays the last
                // level. There, with a requirement of 10, the count moves on to 11, 12 and so on,
                // and never matches again.
                if (instance.stars == instance.nextReputation.starsRequired)
                {
                    instance.nextReputation.completed = true;
                    instance.currentReputation = instance.nextReputation;

                    if (instance.currentReputation.id + 1 < instance.reputations.Length && instance.reputations[instance.currentReputation.id + 1] != null)
                    {
                        instance.stars = 0;
                        instance.nextReputation = instance.reputations[instance.currentReputation.id + 1];
                    }

                    instance.repScreenManager.StartLevelUp();

                    yield return new WaitForSeconds(1.0f);
                    // Kept apart from currentReputation.id, which it matches only while the saved
                    // value agrees with the table index.
                    instance.reputationNumber++;
                    instance.repScreenManager.SetCurrentReputation(instance.currentReputation.id, instance.currentReputation.reputationName);
                    instance.repScreenManager.AddNewStar(instance.stars, instance.nextReputation.starsRequired, 0, 1.0f);
                    yield return new WaitForSeconds(3.0f);
                }

            }
        }

        yield return new WaitForSeconds(4.0f);

        instance.repScreenManager.EndEvent();

        // Cleared only after every mission has been tallied, so completions from the next round
        // start a new list.
        MissionManager.instance.completedMissions.Clear();

        if (UnlockedManager.HasNewUnlockedItem())
        {
            ScreenManager.instance.ShowScreen("UnlockedScreen", true, 0f);
        }
        else
        {
            EndRound.instance.StartEvent();
            ScreenManager.instance.ShowScreen("EndRound", true, 0f);
        }
        // The save happens only at the very end, so stopping the coroutine partway leaves the
        // stars earned so far unsaved.
        Save();
    }

    private static void Load()
    {
        int currentReputationNumber = PlayerPrefsManager.instance.GetReputation();

        Debug.Log(currentReputationNumber);

        // A saved value of zero or below gives level 0 with level 1 as the next target.
        if (currentReputationNumber > 0)
        {
            // o nivel salvo e o id da reputacao atual; no ultimo nivel a proxima continua a ultima, como em EndRoundReputation
            instance.currentReputation = instance.reputations[currentReputationNumber];
            instance.nextReputation = instance.reputations[Mathf.Min(currentReputationNumber + 1, instance.reputations.Length - 1)];
        }
        else
        {
            instance.currentReputation = instance.reputations[0];
            instance.nextReputation = instance.reputations[1];
        }

        instance.reputationNumber = currentReputationNumber;

        instance.stars = PlayerPrefsManager.instance.GetReputationStars();

        Debug.Log(currentReputationNumber + "    " + instance.currentReputation.reputationName + "     " + instance.nextReputation.reputationName + "    " + instance.stars);


    }
    /// <summary>
    /// Writes the current level index and the star count toward the next level.
    /// </summary>
    private static void Save()
    {
        PlayerPrefsManager.instance.SetReputationStars(instance.stars);
        PlayerPrefsManager.instance.SetReputation(instance.reputationNumber);
    }


    /// <summary>
    /// Marks at most one level per call: the first uncompleted level whose requirement the current
    /// star count already meets.
    /// </summary>
    private void UpdateReputation()
    {

        foreach (Reputation r in instance.reputations)
        {
            if (r.completed == false)
            {
                if (instance.stars >= r.starsRequired)
                {
                    r.completed = true;

                    break;
                }
            }
        }
    }



    IEnumerator ShowNewReputationSreen()
    {
        yield return null;
    }
}
