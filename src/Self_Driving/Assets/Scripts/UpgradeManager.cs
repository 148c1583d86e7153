using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UpgradeManager : MonoBehaviour {
	public static UpgradeManager instance;
	
	private bool upgradeLoaded = false;
	private void Awake() {
		// Only the first instance is kept.
		if (instance == null) instance = this;
	}
	
	/** 
	 * Aplica o estado salvo do usuario no objeto, mudando o sprite e upgrades
     * Coroutine pois atualmente: Deve aplicar a troca de modelo e apenas no próximo frame verificar os equipamentos
	*/
	public void applySavedState(bool changeCar = true) {
		// The car model is swapped first. The other equipment is applied a frame later so it lands
		// on the new model.
		if (changeCar) {
			int savedCarUpgradeState = PlayerPrefsManager.instance.GetEquipmentEquippedByType(EquipmentType.Car);
			equipCar(savedCarUpgradeState, EquipmentType.Car);
		}
		StartCoroutine(EquipEquipments());
	}

    public void LoadSavedState() {
        // Runs once per manager, and only in the Garage.
        if (Application.loadedLevelName == "Garage" && !upgradeLoaded) {
			upgradeLoaded = true;
			applySavedState();
        }
    }

	/**
	 * Aplica upgrades no carro na hora de jogar
	 * Necessita que o carro a ser jogado seja uma duplicada do carro da garagem
	 */
	private IEnumerator EquipEquipments() {
		yield return null; //Wait next frame
		int qtyTabs = System.Enum.GetValues(typeof(EquipmentType)).Length;
		//Primeiro é carro
		for (int i = 0; i < (int)EquipmentType.Car; i++) {
				int equipmentEquipped = PlayerPrefsManager.instance.GetEquipmentEquippedByType((EquipmentType)i);
				equipCar(equipmentEquipped, ((EquipmentType)i));
		} 
	}

	private void equipCar(int stage, EquipmentType type) {
		if (type == EquipmentType.Paintjob) {
			int currentCarType = (int)PlayersManager.instance.GetPlayer().GetCarType();
			// The stage is an index into the current car type's material list.
			PlayersManager.instance.GetPlayer().SetPaintJob(PlayersManager.instance.cars.carsModels[currentCarType].carMaterial[stage].carBodyMaterial, PlayersManager.instance.cars.carsModels[currentCarType].carMaterial[stage].carGlassMaterial);
			PlayersManager.instance.SetPlayerCurrentModel(stage);
			return; 
		}

		if (type == EquipmentType.Car) {
			// Changes the car only when the saved type differs, and without a fade.
			if ((int)PlayersManager.instance.GetPlayer().GetCarType() != stage) {
				ChangeCarManager.instance.ChangeCar((CarType)stage, useFade: false);
			}
			return;
		}
		
		// Every other type is previewed by its enum index and stage.
		PlayersManager.instance.GetPlayer().GetCarUpgrades().PreviewCar((int)type, stage);
	} 
}
