/*
 * Clicking a tab applies the saved upgrade state and switches ActiveMenu to this tab's equipment
 * type. It then snaps the parent row's highlight to its stored x at y 15.
 */
using UnityEngine;

public class TabClick : MonoBehaviour {
	public EquipmentType type;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		UpgradeManager.instance.applySavedState(true);
		ActiveMenu.instance.chooseTab(type);
		getChooseUpgrade().selectTexture.guiTexture.pixelInset = new Rect(getChooseUpgrade().initialPosition, 15, 130, 79);
	}
	private ChooseUpgrade getChooseUpgrade(){
		return transform.parent.GetComponent("ChooseUpgrade") as ChooseUpgrade; 
	}
}
