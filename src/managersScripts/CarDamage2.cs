using UnityEngine;
using System.Collections;

/// <summary>
/// Lataria do carro: as malhas que a oficina da garagem conserta (ReformCar)
/// </summary>
public class CarDamage2 : MonoBehaviour {

	public MeshFilter[] optionalMeshList;

	private const float REPAIR_TIME = 2.0f;

	private bool repairing;

	/// <summary>
	/// Conserto pago na garagem: volta as malhas aos vértices originais e a vida ao máximo aos poucos,
	/// mostrando o progresso na RepairCarScreen até 100%
	/// </summary>
	/// <param name="originalMeshes">cópia das malhas feita quando o carro foi criado (PlayersManager.CreatePlayerCar)</param>
	public void ReformCar(Mesh[] originalMeshes) {
		Player player = PlayersManager.instance.GetPlayer();
		float price = player.GetDamage();
		if (repairing || player.GetCash() < price) {
			return;
		}
		player.SpendCash(price);
		if (GarageCameraManager.instance != null) {
			GarageCameraManager.instance.updateCash();
		}
		StartCoroutine(Reform(originalMeshes));
	}

	private IEnumerator Reform(Mesh[] originalMeshes) {
		repairing = true;
		CarEntity carEntity = GetComponent<CarEntity>();
		float startHealth = carEntity.health;
		Vector3[][] damaged = new Vector3[optionalMeshList.Length][];
		for (int i = 0; i < optionalMeshList.Length; i++) {
			damaged[i] = optionalMeshList[i].mesh.vertices;
		}

		float t = 0;
		while (t < 1) {
			t = Mathf.Min(1, t + Time.deltaTime / REPAIR_TIME);
			for (int i = 0; i < optionalMeshList.Length && i < originalMeshes.Length; i++) {
				Vector3[] original = originalMeshes[i].vertices;
				Vector3[] vertices = new Vector3[original.Length];
				for (int v = 0; v < original.Length && v < damaged[i].Length; v++) {
					vertices[v] = Vector3.Lerp(damaged[i][v], original[v], t);
				}
				optionalMeshList[i].mesh.vertices = vertices;
			}
			carEntity.health = t < 1 ? Mathf.Lerp(startHealth, carEntity.maxHealth, t) : carEntity.maxHealth;
			if (RepairCarScreen.instance != null) {
				RepairCarScreen.instance.StartCoroutine(RepairCarScreen.instance.UpdateRepairProgress(t < 1 ? (carEntity.health - carEntity.bumperDefence) / carEntity.maxHealth : 1));
			}
			yield return null;
		}
		repairing = false;
	}
}
