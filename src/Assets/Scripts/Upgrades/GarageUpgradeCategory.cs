/*
 * A clickable car section in the garage. A click passes this section to the parent's
 * GarageUpgradeCategoryManager, which tweens the camera to the transform from GetCameraPosition.
 * Awake hides the section's GUI and logs an error if the parent has no manager.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
public class GarageUpgradeCategory : MonoBehaviour {
	public GameObject referenceCarPart;
	public GameObject internGUI;
	
	Transform cameraPosition;
	GarageUpgradeCategoryManager garageUpgradeCategoryManager;
	
	private Vector3 originalCameraPosition;
	private Vector3 originalCameraEulerRotation;

	void Awake() {
		garageUpgradeCategoryManager = transform.parent.GetComponent<GarageUpgradeCategoryManager>();

		if(garageUpgradeCategoryManager == null) {
			Debug.LogError("[GarageUpgradeCategory] {Awake} " + gameObject.name + " não encontrou algum objeto obrigatório("+ garageUpgradeCategoryManager +")");
		}
		
		if(internGUI != null) {
			internGUI.SetActiveRecursively(false);	
		}
	}
	
	void OnMouseDown() {
		garageUpgradeCategoryManager.FocusCarPart(this);
	}
	
	public Transform GetCameraPosition() {
		// Looked up again on each call, by this object's name, from the player's current car
		// entity.
		cameraPosition = PlayersManager.instance.GetPlayer().GetCarEntity().GetCameraBySectionName(name);
		return cameraPosition;
	}
}
