/*
 * Shares a static queue of unlocked mission rewards; HasNewUnlockedItem reports whether any are
 * waiting.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UnlockedManager : MonoBehaviour {

	public static Queue<MissionReward> unlockedItens = new Queue<MissionReward>();


	public static bool HasNewUnlockedItem() {
		return unlockedItens.Count > 0 ? true : false ;
	}
}
