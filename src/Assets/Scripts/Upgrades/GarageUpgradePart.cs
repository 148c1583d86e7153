/*
 * One upgrade slot. It holds the slot's state, equipment type, stage and stat bars, and on a click
 * it selects and previews itself, equipping itself only when it is already obtained. Paint job
 * slots load their texture shortly after each enable.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (BoxCollider))]
public class GarageUpgradePart : MonoBehaviour {
	public bool isNew;
	public GUITexture newTex;
	/// <summary>
	/// Four stat values, each 5 unless set in the inspector.
	/// </summary>
	public int[] bars = new int[4]{5,5,5,5};
	public ElementState state;
	public EquipmentType equipmentType;
	public int equipmentStage;
	public GUITexture cashIcon;


	void Awake () {
		newTex.enabled = false;
	}
	public void OnEnable () {
		StartCoroutine(SetTexture());
	}

	// Use this for initialization
	void Start () {
	
	}
	
	
	void OnMouseOver() {

	}
	
	void OnMouseExit() {

	}
	
	public void EnableGUI(bool enable) {
		// Layer 0 when enabled and 16 otherwise, applied to this object and every child transform.
		gameObject.layer = enable ? 0: 16;

		Transform[] children = gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform child in children){
			child.gameObject.layer = enable ? 0: 16;
		}
	}
	
	public IEnumerator SetTexture() {
		// Waits 0.1 s after enabling before reading the player's car type.
		yield return new WaitForSeconds(0.1f);
		if(equipmentType == EquipmentType.Paintjob) {
			
			CarType carType = PlayersManager.instance.GetPlayer().GetCarType();
			Texture[] textures = PlayersManager.RetrivePaintJobsTexture(carType);
			guiTexture.texture = textures[equipmentStage];
			
			// A slot using the last texture in the list goes to layer 16; earlier slots go to
			// layer 0.
			if(equipmentStage >= (textures.Length -1)) {
				EnableGUI(false);
			}
			else {
				EnableGUI(true);
			}
		}
	}
	
	
	public void equipUpgrade(){
		// Only an obtained slot equips. The parent row marks it equipped and demotes the rest,
		// then the choice is saved and the stat bars are refreshed.
		if(state == ElementState.obtained){
			((ChooseUpgrade)transform.parent.GetComponent("ChooseUpgrade")).elementEquipped(equipmentStage);
			ActiveMenu.instance.hideEquipButton();
			PlayerPrefsManager.instance.AddEquipmentEquipped(equipmentType, equipmentStage);
			ActiveMenu.instance.updateBarsValue(equipmentType, equipmentStage);
            ActiveMenu.instance.showNewBars(equipmentStage, equipmentType);
		}
	}
	
	
	void OnMouseDown(){
		if(equipmentType == EquipmentType.Paintjob && ActiveMenu.instance.buyPaintjob == false){
			ActiveMenu.instance.fadeSelectTexture();			
		}
		// On the first click, clears the new flag in memory, on screen and in saved prefs, then
		// lets the tab clear its own marker.
		if(isNew){
			isNew = false;
			newTex.enabled = false;
			PlayerPrefsManager.instance.RemoveNewElement(equipmentType, equipmentStage);
				ActiveMenu.instance.tabs[(int)equipmentType].unhighlightTab(equipmentType);
		}
		
		ActiveMenu.instance.setElement(equipmentStage, equipmentType);
		iTween.FadeTo(gameObject, 1, 0.3F);
		ActiveMenu.instance.previewCar(equipmentType, equipmentStage);
		// Runs last, so a buy or locked slot is only selected and previewed.
		equipUpgrade();
    }
}
