/*
 * Options entry for the player's avatar. It shows the current portrait and switches the label,
 * button and area between OptionsManager's selected and unselected styles. When activated, it
 * opens the Avatar Selection screen. Activation comes from a click on the button, or Return while
 * the entry is selected, and only while parentScreen is active.
 */
using UnityEngine;

public class Avatar : MonoBehaviour
{
    public GUIText label;
    public GUIText text;
    public GUITexture button, selectionArea;
    public GUITexture playerAvatar;
    public static Avatar instance;
    public GUIScreen parentScreen;
    public bool optionsScreen = false;	
    /// <summary>
    /// Stays 0 or 1 once countPP has run: countPP caps it at 1, and changeAvatar resets it to 0.
    /// </summary>
    public int count = 0;

    private bool isSelected = false;

    public void selectOption(bool selected)
    {
        if (selected)
        {
            label.material.color = OptionsManager.instance.selectedLabel;
            button.texture = OptionsManager.instance.selectedButtonTex;
            selectionArea.texture = OptionsManager.instance.selectedAreaTex;
            isSelected = true;
        }
        else
        {
            label.material.color = OptionsManager.instance.unselectedLabel;
            button.texture = OptionsManager.instance.unselectedButtonTex;
            selectionArea.texture = OptionsManager.instance.unselectedAreaTex;
            isSelected = false;
        }
    }

    /// <summary>
    /// Reapplies the label colour for the stored selection state without touching the textures.
    /// </summary>
    public void changeColor()
    {
        if (isSelected)
        {
            label.material.color = OptionsManager.instance.selectedLabel;
        }
        else
        {
            label.material.color = OptionsManager.instance.unselectedLabel;
        }
    }

    public void setPlayer(Texture tex)
    {
        playerAvatar.texture = tex;
    }

    public void changeAvatar()
    {
		// Opens the screen only when count is odd, which means 1 after countPP; with count 0 the
		// call just leaves it at 0.
		if(count%2 != 0)
		{
			ScreenManager.instance.ShowScreen("Avatar Selection", true);
		}
		count = 0;
    }

    /// <summary>
    /// A call from 0 gives 1; from 1 it goes to 2 and straight back to 1, so count stays 1 until
    /// changeAvatar resets it.
    /// </summary>
    public void countPP()
    {
        count++;
        if (count == 2)
        {
            count = 1;
        }
    }

    private void Awake()
    {
        optionsScreen = false;
        instance = this;
    }


    private void Start()
    {
    }


    public void OptionsOn()
    {
        optionsScreen = true;
    }

    public void OptionsOff()
    {
        optionsScreen = false;
    }

    private void OnMouseDown()
    {
    }

    private void Update()
    {
        if (parentScreen.isActivated)
        {
            if (Input.GetMouseButtonDown(0) && button.HitTest(Input.mousePosition))
            {
                changeAvatar();
            }
            else if (Input.GetKeyDown(KeyCode.Return) && isSelected == true)
            {
                changeAvatar();
            }
        }
    }
}
