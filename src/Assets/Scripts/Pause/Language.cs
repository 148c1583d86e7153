/*
 * An Options-screen row that opens the language picker: clicking its button, or pressing Enter
 * while the row is highlighted, hides the Options screen and shows the LanguageSelector screen.
 * selectOption and changeColor restyle the row from colours and textures held by
 * OptionsManager.instance, so that instance must exist before either is called.
 */
using UnityEngine;

public class Language: MonoBehaviour {

	public bool isSelected;

	public GUIText label;
	public GUIText text;

	public GUITexture button;
	public GUITexture selectionArea;
	public GUIText optionsLabel;
	public GUIText optionsLabelShadow;

	public static Language instance;


	public void selectOption(bool selected){
		if(selected){
			label.material.color = OptionsManager.instance.selectedLabel;
			button.texture = OptionsManager.instance.selectedButtonTex;
			selectionArea.texture = OptionsManager.instance.selectedAreaTex;
			isSelected = true;
		}
		else{
			label.material.color = OptionsManager.instance.unselectedLabel;
			button.texture = OptionsManager.instance.unselectedButtonTex;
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

	public void changeLanguage (){
		ScreenManager.instance.HideScreen("Options");
		ScreenManager.instance.ShowScreen("LanguageSelector");	
	}

	void Awake() {
		instance = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The click test does not need the highlight, while Enter acts only when isSelected is
		// true. Both paths then pass "False" to OptionsManager.setSelection.
		if (Input.GetMouseButtonDown (0) && button.HitTest (Input.mousePosition)) {
			changeLanguage();
			OptionsManager.instance.setSelection("False");
		} else if (Input.GetKeyDown(KeyCode.Return) && isSelected){
			changeLanguage();
			OptionsManager.instance.setSelection("False");
		}
	}
}
