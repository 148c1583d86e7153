/*
 * A music on/off checkbox row for the Options screen. Its checked state mirrors
 * PauseManager.instance.isCheckedMusic: Start reads that flag and every toggle writes it back,
 * while the box texture and a localized on/off label follow. Highlighting uses the same
 * OptionsManager colours and textures as the other option rows.
 */
using UnityEngine;

public class Music: MonoBehaviour {

	public bool isChecked;
	public bool isSelected;
	
	public GUIText label;
	public GUIText text;
	
	public GUITexture checkBox;
	public GUITexture selectionArea;

	public static Music instance;
	
	public void selectOption(bool selected){
		if(selected){
			label.material.color = OptionsManager.instance.selectedLabel;
			selectionArea.texture = OptionsManager.instance.selectedAreaTex;
			isSelected = true;
		}
		else{
			label.material.color = OptionsManager.instance.unselectedLabel;
			selectionArea.texture = OptionsManager.instance.unselectedAreaTex;
			isSelected = false;
		}
		
	}
	
	public void changeColor(){
		if(isSelected){
			label.material.color = OptionsManager.instance.selectedLabel;
		}
		else{
			label.material.color = OptionsManager.instance.unselectedLabel;
		}
	}
	
	//select or unselect the checkbox and and change its look
	public void selectCheckBox(){
		if(isChecked){
			checkBox.texture = OptionsManager.instance.unselectedCheckBox;
			text.text = LanguageManager.GetText("off");
			isChecked = false;
			PauseManager.instance.isCheckedMusic = false;
		} else {
			checkBox.texture = OptionsManager.instance.selectedCheckBox;
			text.text = LanguageManager.GetText("on");
			isChecked = true;
			PauseManager.instance.isCheckedMusic = true;
		}
	}
	
	/// <summary>
	/// Returns the untranslated keys "on" or "off", the same keys that selectCheckBox looks up
	/// through LanguageManager.GetText.
	/// </summary>
	public string getCheckBoxText(){
		if(isChecked){
			return "on";
		}
		else
			return "off";
		
	}
	void Awake() {
		instance = this;
	}
	// Use this for initialization
	void Start () {
		if(PauseManager.instance.isCheckedMusic){
			isChecked = true;
			checkBox.texture = OptionsManager.instance.selectedCheckBox;
			text.text = LanguageManager.GetText("on");
			
		}
		else{
			checkBox.texture = OptionsManager.instance.unselectedCheckBox;
			text.text = LanguageManager.GetText("off");
			isChecked = false;
			// Only the unchecked branch clears isSelected; the checked branch leaves whatever
			// value isSelected already has.
			isSelected = false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// A click on the box toggles even when the row is not highlighted and also passes "False"
		// to OptionsManager.setSelection. Enter toggles only a highlighted row and makes no such
		// call.
		if (Input.GetMouseButtonDown (0) && checkBox.HitTest (Input.mousePosition)) {
			selectCheckBox();
			OptionsManager.instance.setSelection("False");
		} else if (Input.GetKeyDown(KeyCode.Return) && isSelected){
			selectCheckBox();
		}
	}
	
}
