/*
 * Plain data for missions and their unlock rewards. A mission holds an objective, a target value,
 * progress, a star reward and an unlock reward.
 */
using System;
using UnityEngine;

public class MissionReward {
    public MissionRewardType missionRewardType;
    public int objectIndex;
    public MissionReward(MissionRewardType missionRewardType, int objectIndex) {
        this.missionRewardType = missionRewardType;
        this.objectIndex = objectIndex;
    }

    public override string ToString() {
        // Example: a reward with index 3 yields the reward type's name followed by "_unlocked_3".
        return missionRewardType + "_unlocked_" + objectIndex;
    }
}

[Serializable]
public class Mission {
    public string nameReference;
    public Objective objective;
    public float objectiveValue;
    [HideInInspector]
    public float currentValue;
    public int starsReward;
    public MissionReward reward;
    public bool completed;
    [HideInInspector]
    public bool active;

    public Mission(string nameReference, Objective objective, float objectiveValue, int starsReward, MissionReward reward) {
        this.nameReference = nameReference;
        this.objective = objective;
        this.objectiveValue = objectiveValue;
        this.starsReward = starsReward;
        this.reward = reward;
    }

    /// <summary>
    /// Compares only objective and target value, so two missions with different names or rewards
    /// still count as equal.
    /// </summary>
    public bool Equals(Mission mission)
    {
        return objective == mission.objective && objectiveValue == mission.objectiveValue;
    }
}
