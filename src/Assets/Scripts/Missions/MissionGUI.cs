/*
 * Shows a timed mission message: Awake registers it with MissionManager and hides it, and the
 * coroutine sets the text, shows it, waits time seconds, then hides it again.
 */
using UnityEngine;
using System.Collections;

public class MissionGUI : MonoBehaviour {

	public GUIText text;
	
	public void Awake()
	{
		text = guiText;
		MissionManager.instance.missionGUI = this;
		gameObject.SetActiveRecursively(false);
	}

    public IEnumerator ShowCompleteMission(string message, float time=3)
    {
		text.text = message;
		gameObject.SetActiveRecursively(true);
		yield return new WaitForSeconds(time);
		gameObject.SetActiveRecursively(false);
	}
}
