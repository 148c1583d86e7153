/*
 * Shows the current-missions screen with its completed-mission markers refreshed, and hides it
 * again when Escape is pressed.
 */
using UnityEngine;

public class MissionGUIScreen : GUIScreen 
{
	public override void Show()
	{
		base.Show ();
		MissionPause.instance.HideMissonCompleteTexture();
		MissionPause.instance.ShowMissonCompleteTexture();
	}
	
	
	
	/// Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {			
			ScreenManager.instance.HideScreen("CurrentMissions");
        }
    }
}
