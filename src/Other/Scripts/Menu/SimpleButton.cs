/*
 * Runs a configurable menu button: type picks what OnMouseDown does. Actions range from loading
 * scenes and starting rounds to switching garage sections, showing or hiding named screens, and
 * quitting. buttonEnable gates hover textures and clicks alike, and SetButtonEnabled also swaps in
 * the normal or disabled texture. With disableWhenClick set, the button disables itself before
 * acting and ignores later clicks until SetButtonEnabled(true) is called. HideScreen buttons find
 * their enclosing GUIScreen once, in Awake.
 */
using UnityEngine;

public class SimpleButton : MonoBehaviour
{    
    public bool teste;
    /// <summary>
    /// Gate read by the hover and click handlers; it is set through SetButtonEnabled.
    /// </summary>
    private bool buttonEnable;
    
    
    public enum Action
    {
        ChangeScene,
        ChangeToSection,
        ChangeToParentSection,
        FullScreen,
        ChooseAvatar,
        ChooseLanguage,
        Resume,
        Quit,
        ConfirmationQuit,
        Garage,
        Options,
        Pause,
        Restart,
        BackToOptions,
        BackToOptions2,
        ChooseUpgrade,
        StartGame,
        RepairCar,
        HideScreen,
        None
    };

    public Texture overTexture;
    public Texture normalTexture;
    public Texture disableTexture;
    public bool disableWhenClick;
    /// <summary>
    /// Target of ChangeToSection and ChooseLanguage.
    /// </summary>
    public GarageGUISection section;
    /// <summary>
    /// ChangeScene acts only on "Garage" and "Game".
    /// </summary>
    public string sceneName;
    public GUIScreenOptions guiScreenOptions;
    public SimpleButton.Action type;
    /// <summary>
    /// Found in Awake for HideScreen buttons. It stays null for other types, or when no GUIScreen
    /// encloses the button.
    /// </summary>
    private GUIScreen parentScreen;

    // Use this for initialization
    public virtual void Awake()
    {
        // Enables the button and shows normalTexture from the start.
        SetButtonEnabled(true);

        if (type == SimpleButton.Action.HideScreen)
        {
            FindParentScreen();
        }

        // Any value set for teste in the Inspector is overwritten here.
        teste = false;
    }

    public void OnMouseOver()
    {
        // Hover textures change only while the button is enabled, so a disabled button keeps
        // disableTexture.
        if (IsButtonEnable())
        {
            guiTexture.texture = overTexture;
        }        
    }

    public void OnMouseExit()
    {
        if (IsButtonEnable())
        {        
            guiTexture.texture = normalTexture;
        }        
    }

    public bool IsButtonEnable()
    {
        return buttonEnable;
    }

    public virtual void SetButtonEnabled(bool enable)
    {
        buttonEnable = enable;

        // Without a GUITexture only the flag changes. A null texture for the new state leaves the
        // current texture showing.
        if (this.guiTexture != null)
        {
            if (IsButtonEnable())
            {
                if (normalTexture != null)
                {
                    guiTexture.texture = normalTexture;
                }
            }
            else
            {
                if (disableTexture != null)
                {
                    guiTexture.texture = disableTexture;
                }
            }
        }
    }

    public void OnMouseDown()
    {
        //Conditions
        if (!IsButtonEnable()) return;

        // Disabling happens before the action, even for types that end in the warning below.
        if (disableWhenClick)
        {
            SetButtonEnabled(false);
        }
        
        switch (type)
        {
            case SimpleButton.Action.StartGame:                                
                TournamentManager.instance.StartRound(0);
                break;

            case SimpleButton.Action.ChangeScene:
                if (sceneName == "Garage")
                {
                    StartCoroutine(GameManager.LoadScene(sceneName, null, true));
                }
                else if (sceneName == "Game")
                {
                    MoveRoundTextures mrt = transform.root.GetComponentInChildren<MoveRoundTextures>();
                    if (mrt != null)
                    {
                        // The carousel's 1-based selection becomes the 0-based round index.
                        TournamentManager.instance.StartRound(mrt.GetCurrentRound() - 1);
                    }
                    else // Restart, da pausa: o mesmo round de novo, na arena carregada outra vez
                    {
                        AudioManager.StopTheme();
                        // The theme stops before the reload. Once the scene has loaded, the
                        // delegate restarts the round that TournamentManager reports as current.
                        StartCoroutine(GameManager.LoadScene(sceneName, delegate { TournamentManager.instance.StartRound(TournamentManager.instance.GetCurrentRound()); }, true));
                    }
                }
                break;

            case SimpleButton.Action.ChangeToSection:
                // Does nothing when no ActiveMenu exists. Otherwise an open menu is hidden and
                // applySavedState(true) runs before the camera moves to section.
                if (ActiveMenu.instance)
                {
                    if (ActiveMenu.instance.show)
                    {
                        ActiveMenu.instance.HideMenu();
                    }

                    UpgradeManager.instance.applySavedState(true);
                    GarageCameraManager.instance.ChangeSection(section);                    
                }
                break;

            case SimpleButton.Action.ChangeToParentSection:
                GarageCameraManager.instance.ChangeToParentSection();
                break;

            case SimpleButton.Action.ChooseAvatar:
                ScreenManager.instance.ShowScreen("Options");
                MoveAvatarTextures2.instance.Choose();
                MoveAvatarTextures2.instance.Restart();
                break;

            case SimpleButton.Action.FullScreen:
                Screen.fullScreen = !Screen.fullScreen;
                break;

            case SimpleButton.Action.ChooseLanguage:
                
                // Outside the garage the camera change is skipped, but the language is still
                // applied.
                if (GarageCameraManager.instance != null)
                {
                    GarageCameraManager.instance.ChangeSection(section);
                }

                LanguageSelector.instance.ApplyLanguage();                                
                
                if (Avatar.instance != null)
                {
                    Avatar.instance.count = 0;
                }
                break;

            case SimpleButton.Action.Resume:               
                ScreenManager.instance.HideScreen("CurrentMissions");
                // Time scale returns to 1 when the missions screen closes.
                GameManager.instance.SetTimeScale(1f, false);
                break;

            case SimpleButton.Action.Quit:
                // The minimap is marked paused before the quit confirmation opens.
                MinimapRadar.instance.isPaused = true;
                ScreenManager.instance.ShowScreen("Confirmation_Quit");
                break;

            case SimpleButton.Action.ConfirmationQuit:
                Application.Quit();
                break;

            // Garage, Options and Restart hide Pause and open the matching screen; Pause does the
            // reverse for Options.
            case SimpleButton.Action.Garage:
                ScreenManager.instance.HideScreen("Pause");
                ScreenManager.instance.ShowScreen("Confirmation_Garage");
                break;

            case SimpleButton.Action.Options:
                ScreenManager.instance.HideScreen("Pause");
                ScreenManager.instance.ShowScreen("Options");
                break;

            case SimpleButton.Action.Pause:
                ScreenManager.instance.HideScreen("Options");
                ScreenManager.instance.ShowScreen("Pause");
                break;

            case SimpleButton.Action.Restart:
                ScreenManager.instance.HideScreen("Pause");
                ScreenManager.instance.ShowScreen("Confirmation_Restart");
                break;

            case SimpleButton.Action.BackToOptions:
                ScreenManager.instance.ShowScreen("Options");
                Avatar.instance.count = 0;
                break;

            case SimpleButton.Action.BackToOptions2:
                ScreenManager.instance.ShowScreen("Options");
                LanguageSelector.instance.reSetSelection(LanguageManager.GetCurrentLanguage().ToString());
                break;

            case SimpleButton.Action.ChooseUpgrade:
                ActiveMenu.instance.chooseUpgrade();
                break;

            case SimpleButton.Action.RepairCar:
            PlayersManager.instance.ReformingCar();
            break;

            // esconde tela atual
            case SimpleButton.Action.HideScreen:
            if (parentScreen != null)
            {
                parentScreen.Hide();
            }
            break;

            // None, and any type without a case, only logs this warning.
            default:
                Debug.LogWarning("[SimpleButton] {OnMouseDown} Não foi possível identificar tipo do botão pressionado.");
            break;
        }

    }

    private void FindParentScreen()
    {
        // Walks from this object up through its parents and keeps the first GUIScreen found, which
        // may be on the button itself.
        for (Transform t = transform; t != null; t = t.parent)
        {
            if (t.GetComponent("GUIScreen") != null)
            {
                parentScreen = (GUIScreen)t.GetComponent("GUIScreen");
                break;
            }
        }
    }
}
