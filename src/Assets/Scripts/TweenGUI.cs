/*
 * An iTweenEvent that a GUIScreen registers and starts. Execute plays the tween only on an active
 * object and passes Play the name of the private completion method matching its action. Those Show
 * and Hide methods clear running and forward to the parent screen. The parent uses the flag to
 * tell when every hide tween has finished.
 */
using UnityEngine;

public class TweenGUI : iTweenEvent
{
	private const string ON_COMPLETE_SHOW_FUNCTION_NAME = "OnCompleteShow";
	private const string ON_COMPLETE_HIDE_FUNCTION_NAME = "OnCompleteHide";

	public enum TweenAction
	{
		Show	= 0,
		Hide	= 1,
		Visible	= 2
	}
	
	public TweenAction action;

	public Vector3 initialPosition;

	public bool showWhenShowParent = true;

	protected GUIScreen parentScreen;

	private bool running;

	public void Awake()
	{
		running = false;
	}

	public void Execute()
	{
		if(this != null && gameObject.active ) 
		{
			running = true;

			if(action == TweenAction.Show) 
			{
				this.Play(ON_COMPLETE_SHOW_FUNCTION_NAME);
			}
			else if(action == TweenAction.Hide) 
			{
				// Any legacy Animation still playing is stopped before the hide tween starts.
				if(gameObject.animation != null && gameObject.animation.isPlaying)
				{
					gameObject.animation.Stop();
				}
				this.Play(ON_COMPLETE_HIDE_FUNCTION_NAME);
			}
			else
				this.Play();
		}
		else
		{
			Debug.LogWarning("[TweenGUI] {Execute} Não foi possível iniciar a execução do tween. O objeto gameObject está desativado.");
		}
	}

	public bool IsRunning()
	{
		return running;
	}
	
	public void SetParentScreen(GUIScreen parentScreen)
	{
		this.parentScreen = parentScreen;
	}

	private void OnCompleteShow()
	{
		running = false;
		parentScreen.OnCompleteShow();
	}
	
	private void OnCompleteHide()
	{
		running = false;
		parentScreen.OnCompleteHide();
	}
}
