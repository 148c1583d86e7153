/*
 * Keeps a table of GUIScreen objects by GameObject name, gathered from a main container and an
 * optional additional one, and switches among them. On Awake it deactivates every screen, then
 * shows the one queued through SetShowOnLoadScreenName, if any. ShowScreen hides the shown
 * screens, tracks the new one and can schedule its hiding. HideScreen plays a screen's hide and
 * drops it from the tracked list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenManager : MonoBehaviour 
{
	private Hashtable screens;
	public string screenContainerName = "Screens";
	public string additionalScreenContainerName;

	private ArrayList currentScreen = new ArrayList();

	private GameObject screenContainer;
	private GameObject additionalScreenContainer;

	/// <summary>
	/// Static, so a name queued before a scene load survives until initInstance shows it and clears
	/// it.
	/// </summary>
	private static string showOnLoadScreenName;

	public static ScreenManager instance	= null;

	public void OnLevelWasLoaded(int level){
	}

	public void Awake()
	{
		initManager();
	}
	
	public bool isVisible(string screenName){
		GUIScreen screen = GetScreenByName(screenName);
		return (currentScreen != null && currentScreen.Contains(screen));
	}

	public bool ShowScreen(string screenName, bool hideOtherScreen = true, float automaticallyHideInSeconds = 0) 
	{
		GUIScreen screen = GetScreenByName(screenName);
		if(hideOtherScreen && currentScreen != null)
		{
			// The requested screen is not hidden if already shown. The list is cleared, and it is
			// added back below.
			foreach(GUIScreen screenItem in currentScreen)	
			{
				if(screenItem != screen)
					screenItem.Hide();
			}
			currentScreen.Clear();
		}
		//zera ao abrir a tela de conquistas, para nao dar bug na insercao de novas conquistas
		if (Avatar.instance != null){
			Avatar.instance.count = 0;			
		}
		// The timed hide is scheduled even for an unknown name, in which case HideScreen only logs
		// a warning.
		if(automaticallyHideInSeconds > 0)
		{
			StartCoroutine(HideScreenCoroutine(screenName, automaticallyHideInSeconds));
		}

		if(screen != null)
		{
			currentScreen.Add(screen);
			screen.Show();
			return true;
		}
		return false;
	}

	public IEnumerator HideScreenCoroutine(string screenName, float hideDelay)
	{
		yield return new WaitForSeconds(hideDelay);
		HideScreen(screenName);
	}

	public void HideScreen(string screenName) 
	{
		GUIScreen screen = GetScreenByName(screenName);
		if(screen != null)
		{
			screen.Hide();
			if(currentScreen.Contains(screen))
				currentScreen.Remove(screen);
		}
	}

	public void FindScreens()
	{
		screens = new Hashtable();
		
		FindScreens(screenContainer);
		FindScreens(additionalScreenContainer);
	}	
	

	private void FindScreens(GameObject screenContainerGO)
	{
		if(screenContainerGO)
		{
			GUIScreen[] objectsFinded = screenContainerGO.GetComponentsInChildren<GUIScreen>(true);
			
			if(objectsFinded != null)
			{
				foreach(GUIScreen item in objectsFinded)
				{
					// When two screens share a name, the first one found stays registered.
					if(!screens.ContainsKey(item.gameObject.name))
					{
						screens.Add(item.gameObject.name, item);
					}
				}
			}
		}
	}

	public static void SetShowOnLoadScreenName(string screenName)
	{
		ScreenManager.showOnLoadScreenName = screenName;
	}

	public void initInstance()
	{
		if(screenContainer == null)
		{
			// Containers are looked up by name only once. GameObject.Find returns only active
			// objects, so an inactive container stays null and is skipped.
			screenContainer = GameObject.Find(screenContainerName);
			if(additionalScreenContainerName != null && additionalScreenContainerName != string.Empty)
			{
				additionalScreenContainer = GameObject.Find(additionalScreenContainerName);
			}
		}
		FindScreens();

		HideAll();
		if(showOnLoadScreenName != null)
		{
			ShowScreen(showOnLoadScreenName, true);
			showOnLoadScreenName = null;
		}
	}

	private void initManager()
	{
		if(instance == null){
			instance = this;
		}
		// This calls initInstance on the first manager, so a later manager repeats the scan of
		// that manager's containers instead of its own.
		instance.initInstance();
	}
	
	private void HideAll() 
	{
		// Deactivates directly, without hide tweens or blur fades.
		foreach(DictionaryEntry item in screens)
		{
			((GUIScreen)item.Value).gameObject.SetActiveRecursively(false);
		}
	}

	private GUIScreen GetScreenByName(string screenName)
	{
		// A Hashtable returns null for a missing key, so the cast yields null and the warning
		// fires.
		GUIScreen screen = (GUIScreen)screens[screenName];
		if(screen == null)
		{
			Debug.LogWarning("[ScreenManager] {GetScreenByName} Nenhuma tela com nome " + screenName +" foi encontrada.");
		}
		return screen;
	}
}
