using UnityEngine;

/// <summary>
/// Preços dos equipamentos por tipo e estágio. O estágio 0 é a peça de fábrica (grátis)
/// </summary>
public class EquipmentsPrices {

	// Linhas na ordem de EquipmentType
	private static float[][] prices = new float[][] {
		new float[]{0, 1500, 4000},                  //ExoArmor
		new float[]{0, 2000, 5000},                  //Engine
		new float[]{0, 1000, 2500, 5000},            //Tires
		new float[]{0, 1500, 3500},                  //Nitro
		new float[]{0, 500, 1000, 1500, 2000},       //Paintjob
		new float[]{0, 3000, 6000, 10000, 15000}     //Car
	};

	public static float RetriveEquipmentPrice(EquipmentType type, int stage) {
		if ((int)type < prices.Length && stage < prices[(int)type].Length) {
			return prices[(int)type][stage];
		}
		return 0;
	}
}
