/*
 * Drives a loading screen that tracks how far a scene has streamed, shows it as a percentage, and
 * loads that scene when it is ready. Each frame Update reads the stream progress. When
 * loadSceneWhenReady is set and IsLoaded is true, Update runs a one-shot callback, fades out,
 * starts loading the scene and disables itself. ChangeScene loads early on request, but only once
 * IsLoaded is true.
 */
using UnityEngine;

public class LoadingStatus : MonoBehaviour {
	
	public GUIText percentageText;
	public string nextScene;
	public bool autoLoad;
	public string waitForSceneToHide;
	
	public static LoadingStatus instance;

	public GameObject loadingSubtitle;
	
	public bool loadSceneWhenReady = true;

	float sceneLoadingPercentage;
	bool hided;
	
	System.Action callbackFunction;
	
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () 
	{

		// A value of 1 means the scene has fully streamed; below that, the screen is shown.
		sceneLoadingPercentage = Application.GetStreamProgressForLevel(nextScene);
		
		if( loadingSubtitle != null && sceneLoadingPercentage == 1F )
		{
			loadingSubtitle.active = false;
		}
		
		if(sceneLoadingPercentage < 1f)
		{
			Show();
		}

		// With autoLoad set, a scene that is already loaded is entered at once in Start.
		if( loadSceneWhenReady && autoLoad )
		{
			ChangeScene();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		sceneLoadingPercentage = Application.GetStreamProgressForLevel(nextScene);
		
		if( loadingSubtitle != null && sceneLoadingPercentage == 1F )
		{
			loadingSubtitle.active = false;
		}
		
		if( loadSceneWhenReady && IsLoaded() )
		{
			// The callback is cleared after it runs, so it fires only once.
			if( callbackFunction != null )
			{
				callbackFunction();
				callbackFunction = null;
			}
				
			Hide();
			StartCoroutine( GameManager.LoadScene(nextScene, null, true) );
			// Disabling the component stops Update, so the load is started only once.
			this.enabled = false;
		}

		// Rounded up, so 0.423 shows as "43%".
		percentageText.text = Mathf.Ceil(sceneLoadingPercentage * 100.0f).ToString() +"%";
	}
	
	public void SetFinishCallbackFunction( System.Action callbackFunction )
	{
		this.callbackFunction = callbackFunction;
	}

	public bool IsLoaded()
	{
		// When a screen name is given, loading also waits until that screen is no longer visible.
		if(waitForSceneToHide != null)
			return (sceneLoadingPercentage == 1.0f) && !ScreenManager.instance.isVisible (waitForSceneToHide);
		else
			return (sceneLoadingPercentage == 1.0f);
	}
	
	void Show()
	{
		hided = false;
		// Fades to full opacity with zero duration, so the screen appears at once.
		iTween.FadeTo( this.gameObject, 1F, 0F);
	}
	
	void Hide()
	{
		// The flag stops repeated calls from restarting the one-second fade out.
		if( !hided )
		{
			hided = true;
			iTween.FadeTo( this.gameObject, 0F, 1F);
		}
	}
	
	public void ChangeScene()
	{
		if(IsLoaded())
		{
			StartCoroutine( GameManager.LoadScene(nextScene, null, true) );
			this.enabled = false;
		}
	}
}
