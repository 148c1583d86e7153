using UnityEngine;

public class GUIScreenOptions : GUIScreen
{ 
	/// <summary>
	/// This replaces the base method and does not call it, so this screen's visible tweens are
	/// never started.
	/// </summary>
	public override void OnCompleteShow()
	{
		Language.instance.changeColor();
		if (Sound.instance != null) // the garage's rows (a round's SoundOnGame and QualityOnGame keep no colour to restore)
		{
			Sound.instance.changeColor();
			Quality.instance.changeColor();
		}
		Avatar.instance.changeColor();
		Avatar.instance.countPP(); // arms the avatar row once the screen has shown (ScreenManager.ShowScreen disarms it)
	}
	
}
