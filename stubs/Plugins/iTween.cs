// Stands in for iTween (Pixelplacement's tweening library): the tweens the game's code calls, run over frames by a component on their target.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// the curves the game's code asks for (Robert Penner's equations); easeOutExpo is the default
	public enum EaseType
	{
		/// <summary>
		/// Only these curves exist here. Real iTween also has the other cubic, sine and expo
		/// variants, quart, quint, back, elastic, spring and punch, and naming one of those makes
		/// Enum.Parse throw.
		/// </summary>
		linear,
		easeInQuad, easeOutQuad, easeInOutQuad,
		easeInCubic,
		easeOutSine, easeInOutSine,
		easeOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc,
		easeInBounce, easeOutBounce, easeInOutBounce
	}

	public enum LoopType { none, loop, pingPong }

	string type;          // "move", "rotate", "color" or "value"; a running tween stops an older running one of its type on the object (not "value")
	string method;        // "to", "add" (RotateAdd), "fade" (FadeTo)
	string id;            // the "name" argument
	Dictionary<string, object> args;
	float time, delay, runtime, lastRealTime;
	EaseType easeType;
	LoopType loopType;
	bool ignoreTimeScale, started, reverse, stopped;
	float[] from, to;
	int valueKind;        // ValueTo: 0 float, 1 Vector3, 2 Color, 3 Rect

	public static Hashtable Hash(params object[] args)
	{
		if (args.Length % 2 != 0)
		{
			Debug.LogError("Tween Error: Hash requires an even number of arguments!");
			return null;
		}
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		// islocal, path, looktarget and orienttopath are ignored here, so the object always moves
		// in world space on a straight line; real iTween honours them.
		Launch(target, Args(args), "move", "to");
	}

	// jumps to the given position now, then moves back to where the object was
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		if (target == null) return;
		Dictionary<string, object> a = Args(args);
		Vector3 original = target.transform.position;
		target.transform.position = TargetPosition(a, original);
		a.Remove("x"); a.Remove("y"); a.Remove("z");
		a["position"] = original;
		Launch(target, a, "move", "to");
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		RotateTo(target, Hash("rotation", rotation, "time", time));
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		// Always tweens world euler angles; islocal is ignored here, whereas real iTween rotates
		// localEulerAngles when it is true.
		Launch(target, Args(args), "rotate", "to");
	}

	// adds "amount" (euler degrees) to the object's local rotation
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, Args(args), "rotate", "add");
	}

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		FadeTo(target, Hash("alpha", alpha, "time", time));
	}

	// alpha of the GUITexture, GUIText or renderer material; children too unless "includechildren" is false
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, Args(args), "color", "fade");
	}

	// "color", or "r" / "g" / "b" / "a" alone
	public static void ColorTo(GameObject target, Hashtable args)
	{
		// A Light on the object is not recoloured here, unlike real iTween, which tweens light
		// colour too.
		Launch(target, Args(args), "color", "to");
	}

	// "from" -> "to" (float, Vector3, Color or Rect), each value sent to "onupdate"
	public static void ValueTo(GameObject target, Hashtable args)
	{
		// A missing from or to counts as 0 here, and a Vector2 reaches Convert.ToSingle and
		// throws. Real iTween logs an error and skips the tween when onupdate, from or to is
		// missing, and it tweens Vector2.
		Launch(target, Args(args), "value", "to");
	}

	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.TweenHalt();
	}

	public static void Stop(GameObject target, string type)
	{
		if (target == null) return;
		// Compares the whole stored type, ignoring case. Real iTween compares the given string
		// with the start of type plus method, so "moveto" also stops a MoveTo there.
		foreach (iTween tween in target.GetComponents<iTween>())
			if (string.Equals(tween.type, type, StringComparison.OrdinalIgnoreCase))
				tween.TweenHalt();
	}

	public static void StopByName(GameObject target, string name)
	{
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>())
			if (tween.id == name)
				tween.TweenHalt();
	}

	// keys match whatever their case
	static Dictionary<string, object> Args(Hashtable table)
	{
		Dictionary<string, object> a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		if (table != null)
			foreach (DictionaryEntry entry in table)
				a[entry.Key.ToString()] = entry.Value;
		return a;
	}

	static void Launch(GameObject target, Dictionary<string, object> args, string type, string method)
	{
		if (target == null) return;
		if (type == "color" && (!args.ContainsKey("includechildren") || (bool)args["includechildren"]))
		{
			foreach (Transform child in target.transform)
			{
				// the children's tweens send no messages: only the one on the target does
				Dictionary<string, object> childArgs = new Dictionary<string, object>(args, StringComparer.OrdinalIgnoreCase);
				foreach (string key in new string[] { "onupdate", "onupdatetarget", "oncomplete", "oncompletetarget", "oncompleteparams" })
					childArgs.Remove(key);
				Launch(child.gameObject, childArgs, type, method);
			}
		}

		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.method = method;
		tween.args = args;
		tween.id = args.ContainsKey("name") ? (string)args["name"] : null;
		tween.time = args.ContainsKey("time") ? Float(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Float(args["delay"]) : 0f;
		tween.easeType = EaseType.easeOutExpo;
		if (args.ContainsKey("easetype"))
		{
			object e = args["easetype"];
			tween.easeType = e is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)e, true) : (EaseType)e;
		}
		// A looptype given as a string throws InvalidCastException here, though easetype may be a
		// string; real iTween parses both.
		tween.loopType = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.lastRealTime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		if (stopped) return;
		float step = Time.deltaTime;
		if (ignoreTimeScale)
		{
			step = Time.realtimeSinceStartup - lastRealTime;
			lastRealTime = Time.realtimeSinceStartup;
		}
		if (!started)
		{
			delay -= step;
			if (delay > 0.0001f) return;
			step = Math.Max(0f, -delay);
			TweenBegin();
		}

		runtime += step;
		if (runtime < time - 0.0001f)	// a sum of float frame steps falls a hair short of the time
		{
			float percentage = runtime / time;
			float f = Ease(easeType, reverse ? 1f - percentage : percentage);
			float[] v = new float[from.Length];
			for (int i = 0; i < v.Length; i++)
				v[i] = from[i] + (to[i] - from[i]) * f;
			TweenApply(v);
			return;
		}

		// the end of a run: the end value exactly, then oncomplete
		TweenApply(reverse ? from : to);
		if (stopped) return;
		TweenCallback("oncomplete");
		if (stopped) return;
		if (loopType == LoopType.none)
		{
			TweenHalt();
			return;
		}
		runtime = 0f;
		if (loopType == LoopType.pingPong)
			reverse = !reverse;
	}

	// takes the start values when the tween starts running (after its delay)
	void TweenBegin()
	{
		started = true;
		if (type != "value")
			foreach (iTween other in GetComponents<iTween>())
				if (other != this && other.started && !other.stopped && other.type == type)
					other.TweenHalt();

		switch (type)
		{
		case "move":
			Vector3 position = transform.position;
			from = V(position);
			to = V(TargetPosition(args, position));
			break;
		case "rotate":
			if (method == "add")
			{
				Vector3 local = transform.localEulerAngles;
				Vector3 amount = args.ContainsKey("amount") ? (Vector3)args["amount"] : Vector3.zero;
				from = V(local);
				to = V(local + amount);
			}
			else
			{
				Vector3 euler = transform.eulerAngles;
				Vector3 rotation = euler;
				if (args.ContainsKey("rotation"))
					rotation = args["rotation"] is Transform ? ((Transform)args["rotation"]).eulerAngles : (Vector3)args["rotation"];
				if (args.ContainsKey("x")) rotation.x = Float(args["x"]);
				if (args.ContainsKey("y")) rotation.y = Float(args["y"]);
				if (args.ContainsKey("z")) rotation.z = Float(args["z"]);
				from = V(euler);
				to = V(rotation);
				for (int i = 0; i < 3; i++)
				{
					// the shorter way round
					float d = (to[i] - from[i]) % 360f;
					if (d > 180f) d -= 360f;
					else if (d < -180f) d += 360f;
					to[i] = from[i] + d;
				}
			}
			break;
		case "color":
			Color color = GetColor(gameObject);
			Color end = color;
			if (method == "fade")
			{
				if (args.ContainsKey("alpha")) end.a = Float(args["alpha"]);
			}
			else
			{
				if (args.ContainsKey("color")) end = (Color)args["color"];
				if (args.ContainsKey("r")) end.r = Float(args["r"]);
				if (args.ContainsKey("g")) end.g = Float(args["g"]);
				if (args.ContainsKey("b")) end.b = Float(args["b"]);
				if (args.ContainsKey("a")) end.a = Float(args["a"]);
			}
			from = C(color);
			to = C(end);
			break;
		case "value":
			object a = args.ContainsKey("from") ? args["from"] : 0f;
			object b = args.ContainsKey("to") ? args["to"] : 0f;
			if (a is Vector3) { valueKind = 1; from = V((Vector3)a); to = V((Vector3)b); }
			else if (a is Color) { valueKind = 2; from = C((Color)a); to = C((Color)b); }
			else if (a is Rect)
			{
				valueKind = 3;
				Rect ra = (Rect)a, rb = (Rect)b;
				from = new float[] { ra.x, ra.y, ra.width, ra.height };
				to = new float[] { rb.x, rb.y, rb.width, rb.height };
			}
			else { valueKind = 0; from = new float[] { Float(a) }; to = new float[] { Float(b) }; }
			break;
		}

		if (args.ContainsKey("speed"))
		{
			float distance = 0f;
			for (int i = 0; i < from.Length; i++)
				distance += (to[i] - from[i]) * (to[i] - from[i]);
			time = (float)Math.Sqrt(distance) / Float(args["speed"]);
		}
	}

	void TweenApply(float[] v)
	{
		switch (type)
		{
		case "move":
			transform.position = new Vector3(v[0], v[1], v[2]);
			TweenCallback("onupdate");
			break;
		case "rotate":
			if (method == "add")
				transform.localEulerAngles = new Vector3(v[0], v[1], v[2]);
			else
				transform.eulerAngles = new Vector3(v[0], v[1], v[2]);
			TweenCallback("onupdate");
			break;
		case "color":
			SetColor(gameObject, new Color(v[0], v[1], v[2], v[3]));
			TweenCallback("onupdate");
			break;
		case "value":
			object value;
			if (valueKind == 1) value = new Vector3(v[0], v[1], v[2]);
			else if (valueKind == 2) value = new Color(v[0], v[1], v[2], v[3]);
			else if (valueKind == 3) value = new Rect(v[0], v[1], v[2], v[3]);
			else value = v[0];
			TweenCallback("onupdate", value);
			break;
		}
	}

	// sends args[key] by name to args[key + "target"], or to this object
	void TweenCallback(string key, object value = null)
	{
		// Only string method names are sent, and onstart and onupdateparams are never read; real
		// iTween also fires onstart and passes the other params.
		if (!args.ContainsKey(key) || !(args[key] is string)) return;
		GameObject receiver = gameObject;
		if (args.ContainsKey(key + "target"))
			receiver = args[key + "target"] as GameObject;
		if (receiver == null) return;
		if (key == "oncomplete" && args.ContainsKey("oncompleteparams"))
			value = args["oncompleteparams"];
		if (value != null)
			receiver.SendMessage((string)args[key], value, SendMessageOptions.DontRequireReceiver);
		else
			receiver.SendMessage((string)args[key], SendMessageOptions.DontRequireReceiver);
	}

	void TweenHalt()
	{
		if (stopped) return;
		stopped = true;
		Destroy(this);
	}

	static Vector3 TargetPosition(Dictionary<string, object> args, Vector3 current)
	{
		Vector3 p = current;
		if (args.ContainsKey("position"))
			p = args["position"] is Transform ? ((Transform)args["position"]).position : (Vector3)args["position"];
		if (args.ContainsKey("x")) p.x = Float(args["x"]);
		if (args.ContainsKey("y")) p.y = Float(args["y"]);
		if (args.ContainsKey("z")) p.z = Float(args["z"]);
		return p;
	}

	// GUITexture, else GUIText (its material), else the renderer's material
	static Color GetColor(GameObject go)
	{
		GUITexture texture = go.GetComponent<GUITexture>();
		if (texture != null) return texture.color;
		GUIText text = go.GetComponent<GUIText>();
		if (text != null) return text.material.color;
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null) return renderer.material.color;
		return Color.white;
	}

	static void SetColor(GameObject go, Color color)
	{
		GUITexture texture = go.GetComponent<GUITexture>();
		if (texture != null) { texture.color = color; return; }
		GUIText text = go.GetComponent<GUIText>();
		if (text != null) { text.material.color = color; return; }
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null) renderer.material.color = color;
	}

	static float Float(object o) { return Convert.ToSingle(o); }
	static float[] V(Vector3 v) { return new float[] { v.x, v.y, v.z }; }
	static float[] C(Color c) { return new float[] { c.r, c.g, c.b, c.a }; }

	// eased fraction of the way for t in 0..1
	static float Ease(EaseType ease, float t)
	{
		float v;
		switch (ease)
		{
		case EaseType.easeInQuad: return t * t;
		case EaseType.easeOutQuad: return -t * (t - 2f);
		case EaseType.easeInOutQuad:
			v = t * 2f;
			if (v < 1f) return 0.5f * v * v;
			v -= 1f;
			return -0.5f * (v * (v - 2f) - 1f);
		case EaseType.easeInCubic: return t * t * t;
		case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
		case EaseType.easeInOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
		case EaseType.easeOutExpo: return 1f - (float)Math.Pow(2, -10 * t);
		case EaseType.easeInCirc: return -((float)Math.Sqrt(1f - t * t) - 1f);
		case EaseType.easeOutCirc:
			v = t - 1f;
			return (float)Math.Sqrt(1f - v * v);
		case EaseType.easeInOutCirc:
			v = t * 2f;
			if (v < 1f) return -0.5f * ((float)Math.Sqrt(1f - v * v) - 1f);
			v -= 2f;
			return 0.5f * ((float)Math.Sqrt(1f - v * v) + 1f);
		case EaseType.easeOutBounce: return OutBounce(t);
		case EaseType.easeInBounce: return 1f - OutBounce(1f - t);
		case EaseType.easeInOutBounce:
			if (t < 0.5f) return (1f - OutBounce(1f - t * 2f)) * 0.5f;
			return OutBounce(t * 2f - 1f) * 0.5f + 0.5f;
		default: return t;
		}
	}

	static float OutBounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
