/*
 * Drives one GUI screen through show and hide animations built from the TweenGUI components under
 * it. Awake sorts those tweens into show, hide and visible lists and gives each a back-reference.
 * Show activates the hierarchy and plays the show tweens, whose completion reaches OnCompleteShow
 * and starts the visible tweens. Hide plays the hide tweens, and OnCompleteHide deactivates the
 * hierarchy once none is still running. When blurBackgorund is set, a value tween on the garage
 * camera's blur spread runs in both directions.
 */
using UnityEngine;
using System.Collections;

public class GUIScreen : MonoBehaviour 
{	
	public bool blurBackgorund;
	public bool showInStart;
	public bool onlyShowWhenNextSceneIsLoaded;
	/// <summary>
	/// Set by Show and Hide. It becomes true even when Show is deferred until loading ends.
	/// </summary>
	public bool isActivated;

	private ArrayList showTweenList;
	private ArrayList hideTweenList;
	private ArrayList visibleTweenList;

	public static GUIScreen instance;

	// Use this for initialization
	public virtual void Awake () 
	{
		FindTweenGUIObjects();
	}

	public void OnLevelWasLoaded(int level)
	{
		if(showInStart)
		{
			Show();
		}
	}

	public void Start()
	{
		instance = this;
		if(showInStart)
		{
			Show();
		}
	}

	public virtual void Show () 
	{
		isActivated = true;
		// While the next scene is still loading, Show registers itself as the loading callback and
		// runs again when loading finishes.
		if(onlyShowWhenNextSceneIsLoaded && !LoadingStatus.instance.IsLoaded())
		{
			LoadingStatus.instance.SetFinishCallbackFunction(Show);
		}
		else
		{
			//e.g TweenGUI.TweenAction.Show = SendMessage("ShowMessage") /TweenGUI.TweenAction.Hide = SendMessage("HiddenMessage")
			ApplyTween(TweenGUI.TweenAction.Show);
			if (blurBackgorund && GarageCamera.instance.blurEffect != null)
			{
    			// iTween calls updateBlurEffectSpread by name on this object, with values easing
    			// from 0 to 0.5 over half a second.
    			iTween.ValueTo (this.gameObject, iTween.Hash("from", 0.0f, 
    			                                             "to", 0.5f, 
															 "easeType", iTween.EaseType.easeInOutCirc, 
															 "onUpdate", "updateBlurEffectSpread", 
															 "time", 0.5f));
			}
		}
	}

	public virtual void Hide () 
	{
		isActivated = false;
		//e.g TweenGUI.TweenAction.Show = SendMessage("ShowMessage") /TweenGUI.TweenAction.Hide = SendMessage("HiddenMessage")
		ApplyTween(TweenGUI.TweenAction.Hide);
		if (blurBackgorund && GarageCamera.instance.blurEffect != null)
		{
			iTween.ValueTo (this.gameObject, iTween.Hash("from", 0.5f, 
			                                             "to", 0.0f, 
														 "easeType", iTween.EaseType.easeInOutCirc, 
														 "onUpdate", "updateBlurEffectSpread", 
														 "time", 0.05f));
		}
	}

	public void updateBlurEffectSpread(float value)
	{
		GarageCamera.instance.blurEffect.blurSpread = value;
		if(value == 0){
			GarageCamera.instance.blurEffect.enabled = false;
		} else {
			GarageCamera.instance.blurEffect.enabled = true;
		}
	}

	public virtual void OnCompleteShow()
	{
		ExecuteVisibleTween();
	}

	public virtual void OnCompleteHide()
	{
		// Stopping every iTween on this object and forcing the spread to 0 ends the blur even if
		// the 0.05 s fade has not yet reached 0.
		if(blurBackgorund){
			iTween.Stop(this.gameObject);
			updateBlurEffectSpread(0.0f);
		}

		// Each hide tween clears its own running flag before calling here. Only the call from the
		// last one to finish finds no tween running and deactivates the screen.
		if(!HasHideTweenRunning())
			TurnOff();
	}
	


	private bool HasShowTweenRunning()
	{
		for(int i = 0; i < showTweenList.Count; i++)
		{
			if(((TweenGUI)showTweenList[i]).IsRunning())
				return true;
		}
		return false;
	}

	private bool HasHideTweenRunning()
	{
		if(hideTweenList != null)
		{
			for(int i = 0; i < hideTweenList.Count; i++)
			{
				if(((TweenGUI)hideTweenList[i]).IsRunning())
					return true;
			}
		}
		return false;
	}

	private void TurnOff()
	{
		// Unity's overloaded null test skips a screen whose component or object was destroyed
		// before the callback arrived.
		if(this != null && gameObject != null)
			gameObject.SetActiveRecursively(false);
	}

	private void TurnOn()
	{
		gameObject.SetActiveRecursively(true);
	}

	private void FindTweenGUIObjects()
	{
		// The true argument includes inactive children, which matters because hidden screens are
		// kept deactivated.
		TweenGUI[] tweenGUIObjs = this.GetComponentsInChildren<TweenGUI>(true);

		showTweenList = new ArrayList();
		hideTweenList = new ArrayList();
		visibleTweenList = new ArrayList();
		for (int i = 0; i < tweenGUIObjs.Length; i++)
		{
			tweenGUIObjs[i].SetParentScreen(this);
			switch (tweenGUIObjs[i].action)
			{
				case TweenGUI.TweenAction.Show:
					showTweenList.Add(tweenGUIObjs[i]);
					continue;
				case TweenGUI.TweenAction.Hide:
					hideTweenList.Add(tweenGUIObjs[i]);
					continue;
				case TweenGUI.TweenAction.Visible:
					visibleTweenList.Add(tweenGUIObjs[i]);
					continue;
				default:
					Debug.LogWarning("[GUIScreen] {FindTweenGUIObjects} Não foi possível identificar tipo do Tween pelo nome(" + 
						(tweenGUIObjs[i].tweenName.ToLower().Trim() != string.Empty ? tweenGUIObjs[i].tweenName.ToLower() : "nome do tween não foi identificado") + 
						"). Objeto:" + tweenGUIObjs[i].name);
					continue;
			}
		}
	}

	private void ApplyTween(TweenGUI.TweenAction action)
	{ 
		//always turn on because probably will have any Tween animation playing.
		if(action == TweenGUI.TweenAction.Show)
		    TurnOn();

		// Visible has no case below, so it leaves the list null and only logs a warning.
		ArrayList tweenList = null;
		switch(action) 
		{
			case TweenGUI.TweenAction.Show:
			{
				tweenList = showTweenList;
				break;
			}
			case TweenGUI.TweenAction.Hide:
			{
				tweenList = hideTweenList;
				break;
			}
		}

		if(tweenList != null)
		{
			if(tweenList.Count > 0)
			{
				for(int i = 0; i < tweenList.Count; i++)
				{
					TweenGUI tween = (TweenGUI)tweenList[i];
					// Tweens with showWhenShowParent cleared are not started from here.
					if(tween.showWhenShowParent)
						tween.Execute();
				}
			}
			else
			{
				// With no tweens of this kind, the completion step runs at once. A screen without
				// tweens still starts its visible tweens or is switched off.
				if(action == TweenGUI.TweenAction.Show)
		    		OnCompleteShow();
				else
		    		OnCompleteHide();
			}
		}			
		else
		{
			Debug.LogWarning("[GUIScreen] {ApplyTween} Nenhum tween foi aplicado. Variável tweenList é nula(action: " + action + "). GUIScreen: " + gameObject.name);
		}
	}

	private void ExecuteVisibleTween()
	{		
		foreach(TweenGUI tween in visibleTweenList) {
			tween.Execute();
		}
	}
}
