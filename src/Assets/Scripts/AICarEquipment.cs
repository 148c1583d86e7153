/*
 * Chooses the equipment tier that AI cars use from the tournament round: rounds 1 to 2 give tier
 * 0, rounds 3 to 5 tier 1, and later rounds tier 2. Rounds 0 and 11 leave the tier at 0. The
 * static getter reads the instance that woke last.
 */
using UnityEngine;

public class AICarEquipment : MonoBehaviour {

	private int equipmentStage;
	private static AICarEquipment instance;
	private bool[] randomValues = new bool[4];

	public void Start() {
		StartLevel(TournamentManager.instance.GetCurrentRound());
	}

	public void Awake() {
		instance = this;
	}

	private void StartLevel(int round) {

		if(round == 11)
			return;

		if(round != 0)
			SelectLevelAndNumber(round);
	}

	public static int GetRandomEquipmentStage() {
		if(instance.equipmentStage <= 1)
			return instance.equipmentStage;
		// From tier 2 up the result is random: 0 or 1, and 2 only when Random.value is exactly 1.
		return (int)(Random.value * 2);
	}

	private int GenerateAvaliableRandomNumber() {
		int random = 0;
		do{
			random = (int)(Random.value * 3);
		} while(randomValues[random] == true);
		randomValues[random] = true;
		return random;
	}

	private void SelectLevelAndNumber(int roundLevel) {
		if(roundLevel <= 2) {
			this.equipmentStage = 0;
		} else if(roundLevel <= 5) {
			this.equipmentStage = 1;
		} else {
			this.equipmentStage = 2;
		}
	}

	private void ClearValues() {
		for(int i = 0; i < randomValues.Length; i++)
			randomValues[i] = false;
	}

}
