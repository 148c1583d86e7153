/*
 * Reads commands from standard input, echoes each one, and drives the engine with them. Start
 * points PlayerPrefs at a file, registers Scenes.Build as the scene builder, loads "Presentation"
 * and runs its first frame. Most commands feed one input and then run a frame; "hold" sets an axis
 * without running one, and "wait" runs the engine for that many seconds. The loop stops at end of
 * input or when Engine.QuitRequested is set, and then the prefs are saved.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

// The start: does Unity's part of loading the scenes, running the frames and feeding the mouse and keys.
public static class Program
{
	public static void Main(string[] args)
	{
		// With no argument, "player.prefs" is used, relative to the working directory; Start turns
		// it into a full path.
		Start(args.Length > 0 ? args[0] : "player.prefs");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Command(line);
		}
		PlayerPrefs.Save();
	}

	// PlayerPrefs in that file, then the first scene
	public static void Start(string prefsPath)
	{
		PlayerPrefs.FilePath = Path.GetFullPath(prefsPath);
		Engine.SceneBuilder = Scenes.Build;
		Engine.StartLevel("Presentation");
		Engine.RunFrame();
	}

	public static void Command(string line)
	{
		// At most two parts, so the rest of the line stays whole: "type" keeps its spaces, and
		// "hold" splits it again.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "click": Click(arg); break;
			case "key":
				KeyCode key;
				// The parse ignores case, and an unknown key falls through to the usage text.
				if (!Enum.TryParse(arg, true, out key)) goto default;
				Input.PressKey(key);
				Engine.RunFrame();
				break;
			case "hold":
				string[] hold = arg.Split(' ');
				float value;
				// The invariant culture makes "0.5" parse whatever the machine's locale is.
				if (hold.Length < 2 || !float.TryParse(hold[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value)) goto default;
				Input.SetAxis(hold[0], value);
				break;
			case "type":
				// One frame runs per character, so each one arrives in its own frame.
				foreach (char c in arg)
				{
					Input.TypeChar(c);
					Engine.RunFrame();
				}
				break;
			case "wait":
				float seconds;
				if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) goto default;
				Engine.Run(seconds);
				break;
			case "look": Look(); break;
			default: Console.WriteLine("commands: click NAME, key KEY, hold NAME VALUE, type TEXT, wait SECONDS, look"); break;
		}
	}

	static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		// the mouse on NAME's GUIElement presses what it hits there: the topmost enabled GUIElement (the highest z, NAME's on
		// a tie), as GUILayer.HitTest picks it
		GUIElement element = target.GetComponent<GUIElement>();
		if (element != null)
		{
			Input.SetMouse(element.GetScreenRect().center, true);
			foreach (GUIElement hit in GameObject.FindObjectsOfType(typeof(GUIElement)))
				if (hit.enabled && hit.HitTest(Input.mousePosition) && hit.transform.position.z > element.transform.position.z)
					element = hit;
			target = element.gameObject;
		}
		// Both messages go to the chosen element's object, and then a single frame runs.
		target.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
		Engine.RunFrame();
	}

	static void Look()
	{
		var objects = Engine.SceneObjects().Where(o => o.activeInHierarchy).ToList();
		Console.WriteLine("screens: " + string.Join(", ", objects.Where(o => o.GetComponent<GUIScreen>() != null).Select(o => o.name)));
		foreach (GameObject o in objects)
		{
			GUIText text = o.GetComponent<GUIText>();
			// Alpha 0 skips texts that have faded out.
			if (text != null && text.enabled && text.material.color.a > 0 && !string.IsNullOrEmpty(text.text))
				Console.WriteLine(o.name + ": " + text.text.Replace("\n", " / "));
			TextMesh mesh = o.GetComponent<TextMesh>();
			if (mesh != null && !string.IsNullOrEmpty(mesh.text))
				Console.WriteLine(o.name + ": " + mesh.text.Replace("\n", " / "));
		}
		foreach (string drawn in Engine.LastGUI)
			Console.WriteLine("gui: " + drawn);
		if (Camera.main != null)
			foreach (AudioSource source in Camera.main.GetComponents<AudioSource>())
				if (source.isPlaying && source.loop)
					Console.WriteLine("music: " + source.clip.name);
	}
}
