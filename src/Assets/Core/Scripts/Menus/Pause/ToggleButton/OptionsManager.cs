/*
 * Moves the keyboard highlight through the options rows Language, Sound, Quality and Avatar, one
 * row at a time, and refreshes every row's text for the current language. The sound and quality
 * rows come in a garage form and an in-round form. Each method uses the garage form when its
 * static instance is set and the in-round form otherwise. Rows call setSelection("False") after a
 * mouse action, so the highlight and the index start over.
 */
using UnityEngine;

public class OptionsManager : MonoBehaviour {

    /// <summary>
    /// Index into optionsArray of the highlighted row. A value of -1 means no row is highlighted;
    /// Awake and setSelection("False") set it.
    /// </summary>
    public int itemSelected;

    public Texture selectedButtonTex;
    public Texture selectedAreaTex;
    public Texture unselectedButtonTex;
    public Texture unselectedAreaTex;

    public Texture selectedCheckBox;
    public Texture unselectedCheckBox;

    public Texture selectedLeftArrow;
    public Texture unselectedLeftArrow;
    public Texture selectedRightArrow;
    public Texture unselectedRightArrow;
    
	public GUIText optionsLabel;
	public GUIText optionsLabelShadow;
    
    public Color selectedLabel;
    public Color unselectedLabel;
	
	public static OptionsManager instance;
	
	
    /// <summary>
    /// Sets the order of the rows for the arrow keys. The strings also serve as the case labels in
    /// setSelection.
    /// </summary>
    private string[] optionsArray = new string[] { "Language", "Sound", "Quality", "Avatar" };

    public bool checkClicked = true;

	public PlayerAvatar[] avatarList;
	
    /// <summary>
    /// Clears only the rows next to the new one, because the arrow keys move one step at a time.
    /// For example, "Quality" clears Sound and Avatar. Only "False" changes itemSelected, and an
    /// unknown string does nothing.
    /// </summary>
    public void setSelection(string option)
    {
        switch (option)
        {
            case "Language":
			Language.instance.selectOption(true);
            SelectSound(false);
                break;

            case "Sound":
				Language.instance.selectOption(false);
                SelectSound(true);
                SelectQuality(false);
			break;

            case "Quality":
                SelectSound(false);
				SelectQuality(true);
				Avatar.instance.selectOption(false);
                break;

            case "Avatar":
                SelectQuality(false);
                Avatar.instance.selectOption(true);
                break;

            // Also restarts navigation at the first row: the next Down moves itemSelected from -1
            // to 0, which is Language.
            case "False":
				Language.instance.selectOption(false);
                SelectSound(false);
				SelectQuality(false);
				Avatar.instance.selectOption(false);
				itemSelected = -1;
                break;
        }

    }

    // the sound and quality rows: Sound and Quality in the garage, SoundOnGame and QualityOnGame in a round
    void SelectSound(bool selected)
    {
        if (Sound.instance != null)
            Sound.instance.selectOption(selected);
        else
            SoundOnGame.instance.selectOption(selected);
    }

    void SelectQuality(bool selected)
    {
        if (Quality.instance != null)
            Quality.instance.selectOption(selected);
        else
            QualityOnGame.instance.selectOption(selected);
    }
	
	public void Awake() {
		instance = this;
		itemSelected = -1;
    }

    public void Start() {
		LanguageUpdate();
		// The stored avatar number is treated as 1-based, so avatar 1 reads avatarList[0].
		Avatar.instance.setPlayer(PlayersManager.instance.avatarList[PlayerPrefsManager.instance.GetAvatar() -1].bigAvatar);
	}
	
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
			Avatar.instance.count = 0;
            instance.setSelection("False");
        }
        // Examples: at 3 (Avatar), Down is ignored because 3 is not below 4 - 1. At 0 (Language),
        // Up is ignored. At -1, Up does nothing, so the first key press must be Down.
        if (checkClicked)
        {
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                if (itemSelected < optionsArray.Length - 1)
                {
                    itemSelected++;

                    setSelection(optionsArray[itemSelected]);
                }
            }
            else if (Input.GetKeyDown(KeyCode.UpArrow))
            {
				if (itemSelected > 0)
                {
                    itemSelected--;
                    setSelection(optionsArray[itemSelected]);
                }
            }
        }
	}
	
	public void changeColor(){
		Language.instance.changeColor();
	}
	
	
	public void LanguageUpdate() {
		Language.instance.text.text = LanguageManager.GetText("options_change");
		Language.instance.label.text = LanguageManager.GetText("options_language");
		
		// A set Sound.instance is taken to mean the garage rows Sound, Music and Quality are
		// present; otherwise the in-round rows are relabelled.
		if (Sound.instance != null) {
			Sound.instance.label.text = LanguageManager.GetText("options_sound");
			// getCheckBoxText and getQuality return keys such as on, off, low or high, which are
			// translated here.
			Sound.instance.text.text = LanguageManager.GetText(Sound.instance.getCheckBoxText());
			
			Music.instance.label.text = LanguageManager.GetText("options_music");
			Music.instance.text.text = LanguageManager.GetText(Music.instance.getCheckBoxText());
			
			Quality.instance.label.text = LanguageManager.GetText("options_quality");
			Quality.instance.text.text = LanguageManager.GetText(Quality.instance.getQuality());
		} else {
			SoundOnGame.instance.label.text = LanguageManager.GetText("options_sound");
			SoundOnGame.instance.text.text = LanguageManager.GetText(SoundOnGame.instance.getCheckBoxText());
			
			MusicOnGame.instance.label.text = LanguageManager.GetText("options_music");
			MusicOnGame.instance.text.text = LanguageManager.GetText(MusicOnGame.instance.getCheckBoxText());
			
			QualityOnGame.instance.label.text = LanguageManager.GetText("options_quality");
			QualityOnGame.instance.text.text = LanguageManager.GetText(QualityOnGame.instance.getQuality());
		}
		
		Avatar.instance.text.text = LanguageManager.GetText("options_change");
		Avatar.instance.label.text = LanguageManager.GetText("options_avatar");

		
		optionsLabel.text = LanguageManager.GetText("options");
		optionsLabelShadow.text = LanguageManager.GetText("options");
	}
	
}
