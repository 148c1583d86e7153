// Stands in for iTweenEvent (iTween's visual editor component): one tween set in the inspector, played on its own object.
using System.Collections;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
	public enum TweenType { MoveTo, MoveFrom, FadeTo, ColorTo }

	public string tweenName = "";
	public TweenType type = TweenType.MoveTo;
	public Hashtable values = new Hashtable();	// the tween's iTween arguments ("x", "y", "position", "alpha", "time", "delay", "easetype"...)

	public void Play()
	{
		PlayTween(null);
	}

	// message is sent to this object when the tween ends
	public void Play(string message)
	{
		PlayTween(message);
	}

	void PlayTween(string message)
	{
		Hashtable args = new Hashtable(values);
		if (tweenName != "")
			args["name"] = tweenName;
		if (message != null)
		{
			args["oncomplete"] = message;
			args["oncompletetarget"] = gameObject;
		}
		switch (type)
		{
		case TweenType.MoveTo: iTween.MoveTo(gameObject, args); break;
		case TweenType.MoveFrom: iTween.MoveFrom(gameObject, args); break;
		case TweenType.FadeTo: iTween.FadeTo(gameObject, args); break;
		case TweenType.ColorTo: iTween.ColorTo(gameObject, args); break;
		}
	}
}
