using UnityEngine;

/// <summary>
/// Equipamentos do carro do jogador: mostra e instala cada estágio das peças
/// </summary>
public class CarUpgrades {

	private Player player;

	public CarUpgrades(Player player) {
		this.player = player;
	}

	/// <summary>
	/// Mostra o estágio da peça no carro, sem salvar
	/// </summary>
	public void PreviewCar(int type, int stage) {
		EquipmentType equipmentType = (EquipmentType)type;

		if (equipmentType == EquipmentType.Paintjob) {
			PlayersManager.CarModel.CarMaterial material = PlayersManager.instance.cars.carsModels[(int)player.GetCarType()].carMaterial[stage];
			player.SetPaintJob(material.carBodyMaterial, material.carGlassMaterial);
			PlayersManager.instance.SetPlayerCurrentModel(stage);
			return;
		}

		if (equipmentType == EquipmentType.Car) {
			if ((int)player.GetCarType() != stage) {
				ChangeCarManager.instance.ChangeCar((CarType)stage, true, true);
			}
			return;
		}

		CarEntity carEntity = player.GetCarEntity();
		if (carEntity == null || carEntity.carPartsTransform == null) return;

		//Cada filho do grupo da peça é um estágio: só o escolhido fica ativo
		GameObject[] parts = carEntity.GetCarPartsByType(equipmentType);
		if (parts == null) return;
		for (int i = 0; i < parts.Length; i++) {
			parts[i].SetActiveRecursively(i == stage);
		}
	}

	/// <summary>
	/// Instala a peça comprada e salva como obtida e equipada
	/// </summary>
	public void UpdateCarWithEquipment(int type, int stage) {
		PreviewCar(type, stage);
		PlayerPrefsManager.instance.AddObtainedEquipment((EquipmentType)type, stage);
		PlayerPrefsManager.instance.AddEquipmentEquipped((EquipmentType)type, stage);
	}
}
