/*
 * Garage options row for graphics quality. The left and right arrows, clicked or pressed while the
 * row is highlighted, step through the names in qualitys. Each step applies the level through
 * QualitySettings and records it in PauseManager. Awake takes the starting level from
 * PauseManager, so PauseManager.instance must exist before this component wakes.
 */
using UnityEngine;

public class Quality : MonoBehaviour {
	
	public static Quality instance;

    /// <summary>
    /// Index into qualitys, also passed as the QualitySettings level. Awake overwrites the starting
    /// 1.
    /// </summary>
    public int currentQuality = 1;
	
	/// <summary>
	/// Set in Awake from qualitys.Length, so stepping stops at the last name.
	/// </summary>
	public int qtyQuality; //How many options
		
	public string[] qualitys = new string[]{"low", "high"};

    private bool isSelected = false;

    public GUIText label;
    public GUIText text;
    public GUITexture backButton;
    public GUITexture nextButton;
    public GUITexture selectionArea;
	
	
	public void selectOption(bool selected) {
			
			if (selected)
			{
				label.material.color = OptionsManager.instance.selectedLabel;
                backButton.texture = OptionsManager.instance.selectedLeftArrow;
                nextButton.texture = OptionsManager.instance.selectedRightArrow;
                selectionArea.texture = OptionsManager.instance.selectedAreaTex;
				isSelected = true;
			}
			else
			{
				label.material.color = OptionsManager.instance.unselectedLabel;
                backButton.texture = OptionsManager.instance.unselectedLeftArrow;
                nextButton.texture = OptionsManager.instance.unselectedRightArrow;
                selectionArea.texture = OptionsManager.instance.unselectedAreaTex;         
				isSelected = false;
			}
	}
	
	public void changeColor(){
		
		if (isSelected){
			label.material.color = OptionsManager.instance.selectedLabel;
		}else{
			label.material.color = OptionsManager.instance.unselectedLabel;
		}
		
	}
	
    /// <summary>
    /// Steps up only while below the last index. With two names, 0 becomes 1, the text shows the
    /// translated high and level 1 is applied. At 1 nothing happens. PauseManager then stores 1.
    /// </summary>
    public void increaseQuality()
    {
        if (currentQuality < qtyQuality - 1)
        {
            currentQuality++;
            text.text = LanguageManager.GetText(qualitys[currentQuality].ToLower());
            QualitySettings.SetQualityLevel(currentQuality, true);
			
			PauseManager.instance.currentQualityManager = 1;
        }
    }
	
	/// <summary>
	/// The reverse of increaseQuality: it steps down only above 0 and then stores 0 in
	/// PauseManager.
	/// </summary>
	public void decreaseQuality()
    {
		if (currentQuality > 0)
        {
            currentQuality--;
            text.text = LanguageManager.GetText(qualitys[currentQuality].ToLower());
            QualitySettings.SetQualityLevel(currentQuality, true);
			
			PauseManager.instance.currentQualityManager = 0;
        }
    }

    /// <summary>
    /// Returns a language key. Any index other than 0 counts as high.
    /// </summary>
    public string getQuality()
    {
        if (currentQuality == 0)
        {
            return "low";
        }
        return "high";
    }
		
	void Awake() {
		instance = this;
		qtyQuality = qualitys.Length;
		currentQuality = PauseManager.instance.currentQualityManager;
		text.text = LanguageManager.GetText(qualitys[currentQuality].ToLower());
	}
	
	void Start () {

        
	
	}
	
	// Update is called once per frame
    void Update()
    {
        // A click on an arrow also clears every row's highlight. The arrow keys act only while
        // this row is highlighted.
        if (Input.GetMouseButtonDown (0))
		{
            if (nextButton.HitTest(Input.mousePosition))
            {
                increaseQuality();
                OptionsManager.instance.setSelection("False");
            }
            else if (backButton.HitTest(Input.mousePosition))
            {
                decreaseQuality();
                OptionsManager.instance.setSelection("False");
            }
        }
        else if ((Input.GetKeyDown(KeyCode.RightArrow)) && (isSelected))
        {
            this.increaseQuality();
        }
        else if ((Input.GetKeyDown(KeyCode.LeftArrow)) && (isSelected))
        {
            this.decreaseQuality();
        }
	}
}
