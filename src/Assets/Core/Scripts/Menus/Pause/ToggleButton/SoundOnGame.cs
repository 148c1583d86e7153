/*
 * In-round options row for overall sound. It flips PauseManager's sound flag from a check box and
 * reports on or off for relabelling. Unlike the garage row, its flag belongs to each instance and
 * it does not touch the theme.
 */
using UnityEngine;

public class SoundOnGame : MonoBehaviour {

	public static SoundOnGame instance;
		
    public bool isSelected;
	
    /// <summary>
    /// Set from PauseManager in Start, then flipped by selectCheckBox.
    /// </summary>
    public bool isChecked = true;
	
    public GUIText label;
    public GUIText text;
    public GUITexture checkBox;
    public GUITexture selectionArea;
	

	public void selectOption(bool selected) {
			
			if (selected)
			{
				label.material.color = OptionsManager.instance.selectedLabel;
				selectionArea.texture = OptionsManager.instance.selectedAreaTex;
				isSelected = true;
			}
			else
			{
				label.material.color = OptionsManager.instance.unselectedLabel;
				selectionArea.texture = OptionsManager.instance.unselectedAreaTex;         
				isSelected = false;
			}
	}
	
	
	/// <summary>
	/// Writes the shared flag, which PauseManager's Update turns into listener volume 0 or 1 on the
	/// next frame.
	/// </summary>
	public void selectCheckBox() {
		if (isChecked)
		{
			checkBox.texture = OptionsManager.instance.unselectedCheckBox;
			text.text = LanguageManager.GetText("off");
			isChecked = false;
			
			PauseManager.instance.isChecked = false;
		}
		else
		{
			checkBox.texture = OptionsManager.instance.selectedCheckBox;
			text.text = LanguageManager.GetText("on");
			isChecked = true;
			
			PauseManager.instance.isChecked = true;
		}
	}
	
	public string getCheckBoxText()
    {
        if (isChecked)
        {
            return "on";
        }
        else
        {
            return "off";
        }
    }

    private void Awake()
    {
		instance = this;
    }      

    // Use this for initialization
    void Start()
    {
        // Syncs the box with the shared sound flag and starts the row unhighlighted.
        if (PauseManager.instance.isChecked)
        {
			checkBox.texture = OptionsManager.instance.selectedCheckBox;
			text.text = LanguageManager.GetText("on");
			isChecked = true;
			isChecked = true;
			isSelected = false;
		}else{		
			checkBox.texture = OptionsManager.instance.unselectedCheckBox;
			text.text = LanguageManager.GetText("off");	
			isChecked = false;
			isChecked = false;
			isSelected = false;
		}
    }

    // Update is called once per frame
    void Update()
    {
        // A click on the box toggles it and resets the options highlight. Return acts only while
        // this row is highlighted, and not in the same frame as a click.
        if ((Input.GetMouseButtonDown(0))
            && (checkBox.HitTest(Input.mousePosition)))
        {
            selectCheckBox();
            OptionsManager.instance.setSelection("False");
        }
        else if ((Input.GetKeyDown(KeyCode.Return)) && (isSelected))
        {
            this.selectCheckBox();
        }
    }
	
	
}
