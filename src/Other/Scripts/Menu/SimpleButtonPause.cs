/*
 * Handles the in-game pause and tutorial buttons. Hover swaps overTexture and normalTexture, and a
 * click acts by type: it resumes play, toggles the tutorial quit prompt, quits, skips the
 * tutorial, or opens the garage or restart confirmation. Options and Pause have no case, so clicks
 * on them do nothing.
 */
using UnityEngine;

public class SimpleButtonPause : MonoBehaviour {

    public enum Action
    {
        Resume,
        Quit,
        ConfirmationQuit,
        Garage,
        Options,
        Pause,
        Restart,
        SkipTutorial
    };

    public Texture overTexture;
    public Texture normalTexture;
    public GarageGUISection section;
	public string sceneName;
    public SimpleButtonPause.Action type;
    public bool pausedByButton = false;

    /// <summary>
    /// Set in Awake, so it refers to the last of these buttons to wake.
    /// </summary>
    public static SimpleButtonPause instance;

    // Use this for initialization
    void Awake()
    {
        instance = this;
        // Reset on wake, whatever value was set in the Inspector.
        pausedByButton = false;
    }

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseOver()
    {
    	this.guiTexture.texture = overTexture;
    }
    
    void OnMouseExit()
    {
    	this.guiTexture.texture = normalTexture;
    }
    
    void OnMouseDown()
    {
        switch (type)
        {
            case SimpleButtonPause.Action.SkipTutorial:
                TutorialCameraAnimation.instance.SkipAnimation();
                break;

            case SimpleButtonPause.Action.Resume:
                // Resume closes both pause screens and restores each pause state this file
                // touches: time scale, GameManager.paused and the minimap flag.
                ScreenManager.instance.HideScreen("Pause");
                ScreenManager.instance.HideScreen("Confirmation_Quit");
                GameManager.instance.SetTimeScale(1f, false);
                GameManager.instance.paused = false;
                MinimapRadar.instance.isPaused = false;
                break;

            case SimpleButtonPause.Action.Quit:
                // Quit acts only in the tutorial, where it toggles. MinimapRadar's isPaused tells
                // whether the prompt is open, so a second click unpauses and hides it. Outside the
                // tutorial the click does nothing.
                if (TournamentManager.instance.isTutorial())
                {
                    if (MinimapRadar.instance.isPaused)
                    {
                        GameManager.instance.UnpauseGame();
                        ScreenManager.instance.HideScreen("Confirmation_Quit");
                    }
                    else
                    {
                        GameManager.instance.PauseGame();
                        ScreenManager.instance.ShowScreen("Confirmation_Quit", false);                        
                    }

                }
                break;

            case SimpleButtonPause.Action.ConfirmationQuit:
                Application.Quit();
                break;

            case SimpleButtonPause.Action.Garage:
                // Unlike SimpleButton, these open the confirmation without hiding Pause.
                ScreenManager.instance.ShowScreen("Confirmation_Garage");
                break;

            case SimpleButtonPause.Action.Restart:
                ScreenManager.instance.ShowScreen("Confirmation_Restart");
                break;
        }
        
    }

}
