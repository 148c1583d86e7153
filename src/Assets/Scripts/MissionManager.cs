/*
 * Holds the fixed table of twenty missions and tracks three things: which missions are completed,
 * which ones (at most three) are on offer, and which finished since the last reputation tally.
 * Awake builds the table, copies saved completions from PlayerPrefsManager and, in the Garage
 * scene only, picks the active set. Gameplay code calls the static event handlers, which advance
 * or complete matching missions, but only those in activeMissions. CompleteMission then saves the
 * result, queues the mission in completedMissions, shows the completion screen and grants the
 * reward. ReputationManager later reads and clears completedMissions, and the GUI fetches names
 * and icons through the two Retrive methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first MissionManager to wake; every static handler below goes through it, so it
    /// must be set before any of them is called.
    /// </summary>
    public static MissionManager instance;
    public MissionGUI missionGUI;

    /// <summary>
    /// Every mission, in a fixed order; SetActiveMissions scans it front to back, so earlier
    /// entries are offered before later ones.
    /// </summary>
    public List<Mission> missions = new List<Mission>();

    /// <summary>
    /// At most three uncompleted missions, each with a different objective; the event handlers only
    /// ever look at this list.
    /// </summary>
    public List<Mission> activeMissions = new List<Mission>();
    /// <summary>
    /// Missions completed since the list was last cleared; ReputationManager.EndRoundReputation
    /// walks it to award stars and queue rewards, then clears it.
    /// </summary>
    public List<Mission> completedMissions = new List<Mission>();

    /// <summary>
    /// Serializable so the textures can be set in the Inspector; RetriveMissionIcon takes one
    /// background and one symbol from here for each mission.
    /// </summary>
    [System.Serializable]
    public class Icons
    {
        public Texture blueBg;
        public Texture lightGreenBg;
        public Texture darkGreenBg;
        public Texture orangeBg;
        public Texture redBg;
        public Texture violetBg;
        public Texture yellowBg;

        public Texture symbolCash;
        public Texture symbolDestroy;
        public Texture symbolDestroyBurg;
        public Texture symbolDestroyGas;
        public Texture symbolHotDog;
        public Texture symbolDestroyTable;
        public Texture symbolEliminate;
        public Texture symbolPerform;
        public Texture symbolWinRound;
    }

    public Icons icons = new Icons();

    public Queue<Mission> completedMissionsToShow = new Queue<Mission>();

    public void Awake()
    {
        // Only the first instance registers itself, but the rest of Awake still runs on this
        // component and fills its own missions list.
        if (instance == null)
        {
            instance = this;
        }

        // earn money missions
        missions.Add(new Mission("mission_00", Objective.EarnMoney, 2500f, 1, new MissionReward(MissionRewardType.Money, 0)));
        
        // Entry order matters beyond display: SetActiveMissions takes the first uncompleted
        // mission of each objective, so an objective's missions unlock in the order they are
        // listed here.
        missions.Add(new Mission("mission_01", Objective.Destroy, 0f, 1, new MissionReward(MissionRewardType.NewWheel, 0)));
        missions.Add(new Mission("mission_02", Objective.EliminateEnemy, 3f, 1, new MissionReward(MissionRewardType.NewArmor, 0)));
        missions.Add(new Mission("mission_03", Objective.EarnMoney, 5000f, 1, new MissionReward(MissionRewardType.NewEngine, 0)));

        missions.Add(new Mission("mission_04", Objective.EliminateEnemy_WithNitro, 3f, 2, new MissionReward(MissionRewardType.NewCar, 0)));
        missions.Add(new Mission("mission_05", Objective.Peform_HeadOn, 3f, 2, new MissionReward(MissionRewardType.NewPaintJob, 0)));
        missions.Add(new Mission("mission_06", Objective.Peform_TBone, 3f, 2, new MissionReward(MissionRewardType.NewTrigger, 0)));

        missions.Add(new Mission("mission_07", Objective.Destroy, 3f, 2, new MissionReward(MissionRewardType.Money, 0)));
        missions.Add(new Mission("mission_08", Objective.EliminateEnemy_WithTriggerExplosion, 3f, 3, new MissionReward(MissionRewardType.NewWheel, 1)));
        missions.Add(new Mission("mission_09", Objective.Destroy, 4f, 3, new MissionReward(MissionRewardType.NewArmor, 1)));
        missions.Add(new Mission("mission_10", Objective.EarnMoney, 7500f, 3, new MissionReward(MissionRewardType.NewEngine, 1)));
        missions.Add(new Mission("mission_11", Objective.EliminateEnemy_WithTriggerExplosion, 5f, 3, new MissionReward(MissionRewardType.NewCar, 1)));

        missions.Add(new Mission("mission_12", Objective.Destroy, 1f, 3, new MissionReward(MissionRewardType.NewWheel, 2)));
        missions.Add(new Mission("mission_13", Objective.WinRound_WithoutPowerUps, 1f, 4, new MissionReward(MissionRewardType.NewTrigger, 1)));
        missions.Add(new Mission("mission_14", Objective.EliminateEnemy, 5f, 4, new MissionReward(MissionRewardType.NewNitro, 0)));

        missions.Add(new Mission("mission_15", Objective.WinRound_WithoutTriggerExplosion, 1f, 5, new MissionReward(MissionRewardType.NewPaintJob, 1)));
        missions.Add(new Mission("mission_16", Objective.EliminateEnemy_WithShield, 3f, 5, new MissionReward(MissionRewardType.NewCar, 2)));
        missions.Add(new Mission("mission_17", Objective.EliminateEnemy_WithDD, 3f, 5, new MissionReward(MissionRewardType.Money, 0)));
        missions.Add(new Mission("mission_18", Objective.EarnMoney, 10000f, 6, new MissionReward(MissionRewardType.NewNitro, 1)));

        missions.Add(new Mission("mission_19", Objective.EliminateEnemy_WithReverse, 1f, 7, new MissionReward(MissionRewardType.NewCar, 3)));

        // Completion flags must be loaded before SetActiveMissions runs, because that selection
        // skips completed missions.
        CheckCompleteMissions();

        // The active set is only rebuilt in the Garage scene; in any other scene activeMissions
        // keeps whatever it already holds, so handlers called there advance that earlier
        // selection.
        if (Application.loadedLevelName=="Garage")
        {
            SetActiveMissions();
        }
    }

    /// <summary>
    /// Copies saved completion flags onto the table; a mission is only ever switched to completed
    /// here, never back, so a flag already set stays set.
    /// </summary>
    void CheckCompleteMissions()
    {
        foreach (Mission m in instance.missions)
        {
            bool complete = PlayerPrefsManager.instance.IsMissionCompleted(m.nameReference);

            if (complete)
            {
                m.completed = complete;
            }
        }
    }

    /// <summary>
    /// Picks up to three uncompleted missions in table order, skipping any whose objective is
    /// already taken. With nothing completed it picks mission_00, mission_01 and mission_02; once
    /// mission_00 is done it picks mission_01, mission_02 and mission_03, since mission_03's
    /// objective matches none of the first two.
    /// </summary>
    void SetActiveMissions()
    {
        instance.activeMissions.Clear();
        
        foreach (Mission m in instance.missions)
        {
            // Progress is zeroed for every mission, active or not, each time the set is rebuilt,
            // so partial counts do not carry over from one rebuild to the next.
            m.currentValue = 0.0f;

            if (m.completed == false)
            {
                // Once three missions are chosen the loop keeps running, but nothing more is
                // added.
                if (instance.activeMissions.Count < 3)
                {
                    if (instance.activeMissions.Count == 0)
                    {
                        instance.activeMissions.Add(m);
                    }
                    else
                    {
                        bool achouIgual = false;
                        // The inner scan rejects a second mission with the same objective, so one
                        // event can never advance two active missions at once.
                        foreach (Mission m2 in instance.activeMissions)
                        {
                            if (m.objective == m2.objective)
                            {
                                achouIgual = true;
                            }
                        }
                        if (achouIgual == false)
                        {
                            instance.activeMissions.Add(m);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The cash value is compared against the target in a single call, not summed across calls:
    /// with a target of 2500, one call with 3000 completes the mission, but two calls with 2000
    /// each do not.
    /// </summary>
    public static void EarnMoneyMission(float cash)
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EarnMoney && m.completed == false)
            {
                if (m.objectiveValue <= cash)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    /// <summary>
    /// Each call counts one elimination toward the target and completes the mission once the count
    /// reaches it; with a target of 3, the third call completes it. The handlers below follow the
    /// same pattern for their own objective.
    /// </summary>
    public static void EliminateEnemy()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EliminateEnemy && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    /// <summary>
    /// Same counting pattern, matching only the nitro elimination objective.
    /// </summary>
    public static void EliminateEnemyWithNitro()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EliminateEnemy_WithNitro && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    public static void EliminateEnemyWithShield()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EliminateEnemy_WithShield && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    public static void EliminateEnemyWithDD()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EliminateEnemy_WithDD && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    public static void EliminateEnemyWithReverse()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EliminateEnemy_WithReverse && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    /// <summary>
    /// Counts eliminations for the trigger-explosion objective, which is used by two missions with
    /// different targets; only the one currently active is advanced.
    /// </summary>
    public static void EliminateEnemyWithExplosion()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EliminateEnemy_WithTriggerExplosion && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    public static void EliminateEnemyWithHeadOn()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EliminateEnemy_WithHeadOn && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    public static void EliminateEnemyWithTBone()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.EliminateEnemy_WithTBone && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    /// <summary>
    /// This handler also sets completed before calling CompleteMission; CompleteMission sets it
    /// again, so the outcome matches the other counters.
    /// </summary>
    public static void PerformHeadOn()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.Peform_HeadOn && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    m.completed = true;
                    instance.CompleteMission(m);
                }
            }
        }
    }

    public static void PerformTBone()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.Peform_TBone && m.completed == false)
            {
                m.currentValue += 1;
                if (m.currentValue >= m.objectiveValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    /// <summary>
    /// No counting here: a Destroy mission completes only when the value passed equals its target
    /// exactly. Destroy(3) completes an active mission whose target is 3, but does nothing for one
    /// whose target is 4.
    /// </summary>
    public static void Destroy(int objectValue)
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.Destroy && m.completed == false)
            {
                if (m.objectiveValue == objectValue)
                {
                    instance.CompleteMission(m);
                }
            }
        }
    }

    /// <summary>
    /// Win-round objectives have no counter: the first call while such a mission is active
    /// completes it.
    /// </summary>
    public static void WinRoundWithoutPowerUps()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.WinRound_WithoutPowerUps && m.completed == false)
            {
                instance.CompleteMission(m);
            }
        }
    }

    public static void WinRoundWithoutExplosionTrigger()
    {
        foreach (Mission m in instance.activeMissions)
        {
            if (m.objective == Objective.WinRound_WithoutTriggerExplosion && m.completed == false)
            {
                instance.CompleteMission(m);
            }
        }
    }

    /// <summary>
    /// Order of effects: persist first, then mark in memory, queue for the end-of-round reputation
    /// tally, show the completion screen, and finally grant the reward.
    /// </summary>
    private void CompleteMission(Mission mission)
    {
        PlayerPrefsManager.instance.SaveCompletedMission(mission.nameReference);
        mission.completed = true;

        // Queued here, and drained only by ReputationManager.EndRoundReputation, which turns each
        // entry into stars and an unlocked-item notice.
        instance.completedMissions.Add(mission);

        CompletedMissionScreenManager.instance.ActiveCompletedMision(mission);

        // Item rewards raise the matching available count kept by PlayerPrefsManager; any reward
        // type not listed is ignored.
        switch (mission.reward.missionRewardType)
        {
            case MissionRewardType.NewCar:
                PlayerPrefsManager.instance.IncreaseCarsAvailable();
                break;
            case MissionRewardType.NewEngine:
                PlayerPrefsManager.instance.IncreaseEngineAvailable();
                break;
            case MissionRewardType.NewNitro:
                PlayerPrefsManager.instance.IncreaseNitroAvailable();
                break;
            case MissionRewardType.NewArmor:
                PlayerPrefsManager.instance.IncreaseArmorAvailable();
                break;
            case MissionRewardType.NewWheel:
                PlayerPrefsManager.instance.IncreaseTiresAvailable();
                break;
            case MissionRewardType.NewPaintJob:
                PlayerPrefsManager.instance.IncreasePaintJobAvailable();
                break;
            case MissionRewardType.NewTrigger:
                PlayerPrefsManager.instance.IncreaseTriggerAvailable();
                break;
            case MissionRewardType.Money:
                // Money rewards always pay a flat 5000 to the local player, whatever else the
                // reward holds.
                PlayersManager.instance.GetPlayer().AddCash(5000.0f);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The mission's nameReference serves as the key for the localized text.
    /// </summary>
    public static string RetriveMissionName(Mission mission)
    {
        return LanguageManager.GetText(mission.nameReference);
    }

    /// <summary>
    /// Returns a two-element array: slot 0 is the background chosen by reward type, slot 1 is the
    /// symbol chosen by objective. A value that no case covers leaves its slot null.
    /// </summary>
    public static Texture[] RetriveMissionIcon(Mission mission)
    {
        Texture[] icons = new Texture[2];

        // NewCar and Money both use the light green background, so those two reward types look the
        // same.
        switch (mission.reward.missionRewardType)
        {
            case MissionRewardType.NewArmor:
                icons[0] = instance.icons.yellowBg;
                break;
            case MissionRewardType.NewCar:
                icons[0] = instance.icons.lightGreenBg;
                break;
            case MissionRewardType.NewEngine:
                icons[0] = instance.icons.redBg;
                break;
            case MissionRewardType.NewNitro:
                icons[0] = instance.icons.orangeBg;
                break;
            case MissionRewardType.NewPaintJob:
                icons[0] = instance.icons.darkGreenBg;
                break;
            case MissionRewardType.NewTrigger:
                icons[0] = instance.icons.violetBg;
                break;
            case MissionRewardType.NewWheel:
                icons[0] = instance.icons.blueBg;
                break;
            case MissionRewardType.Money:
                icons[0] = instance.icons.lightGreenBg;
                break;
            default:
                break;
        }

        // All eliminate variants share one symbol, as do both perform objectives and both
        // win-round objectives; only the background tells missions within a group apart.
        switch (mission.objective)
        {
            case Objective.Destroy:
                icons[1] = instance.icons.symbolDestroy;
                break;
            case Objective.EarnMoney:
                icons[1] = instance.icons.symbolCash;
                break;
            case Objective.EliminateEnemy:
                icons[1] = instance.icons.symbolEliminate;
                break;
            case Objective.EliminateEnemy_WithDD:
                icons[1] = instance.icons.symbolEliminate;
                break;
            case Objective.EliminateEnemy_WithHeadOn:
                icons[1] = instance.icons.symbolEliminate;
                break;
            case Objective.EliminateEnemy_WithNitro:
                icons[1] = instance.icons.symbolEliminate;
                break;
            case Objective.EliminateEnemy_WithReverse:
                icons[1] = instance.icons.symbolEliminate;
                break;
            case Objective.EliminateEnemy_WithShield:
                icons[1] = instance.icons.symbolEliminate;
                break;
            case Objective.EliminateEnemy_WithTBone:
                icons[1] = instance.icons.symbolEliminate;
                break;
            case Objective.EliminateEnemy_WithTriggerExplosion:
                icons[1] = instance.icons.symbolEliminate;
                break;
            case Objective.Peform_HeadOn:
                icons[1] = instance.icons.symbolPerform;
                break;
            case Objective.Peform_TBone:
                icons[1] = instance.icons.symbolPerform;
                break;
            case Objective.WinRound_WithoutPowerUps:
                icons[1] = instance.icons.symbolWinRound;
                break;
            case Objective.WinRound_WithoutTriggerExplosion:
                icons[1] = instance.icons.symbolWinRound;
                break;
            default:
                break;
        }

        return icons;
    }
}
