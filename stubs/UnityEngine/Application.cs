// Stand-in for Unity 4's static services: Application, Time, PlayerPrefs (kept in a file), Resources (files next to the program), Debug, Screen, QualitySettings, LayerMask.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Dutch = 9, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Polish = 27, Portuguese = 28,
		Russian = 30, Spanish = 34, Swedish = 35, Turkish = 37
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }
		/// <summary>
		/// Always English here, whereas Unity reports the language of the device's operating
		/// system.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		internal static void SetLevel(string name)
		{
			loadedLevelName = name;
			loadedLevel = Array.IndexOf(Engine.Levels, name);
		}

		// takes effect at the end of the frame
		public static void LoadLevel(string name)
		{
			if (Array.IndexOf(Engine.Levels, name) < 0) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			Engine.s_PendingLevel = name;
		}

		/// <summary>
		/// Always true and full progress here, as if every level were already streamed; Unity
		/// reports the real streaming state.
		/// </summary>
		public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
		public static float GetStreamProgressForLevel(string levelName) { return 1f; }

		public static void Quit()
		{
			// Only sets the flag that Engine.Run checks and saves the prefs, where Unity closes
			// the player.
			Engine.QuitRequested = true;
			PlayerPrefs.Save();
		}
		/// <summary>
		/// Only prints the URL, where Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Time
	{
		internal static double s_Time, s_FixedTime, s_Realtime, s_FrameDelta;
		static float s_TimeScale = 1f;

		public static float time { get { return (float)s_Time; } }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		internal static int frameCount { get; private set; }
		public static float realtimeSinceStartup { get { return (float)s_Realtime; } }
		public static float timeScale
		{
			get { return s_TimeScale; }
			set { if (value < 0f) { Debug.LogError("Time.timeScale is out of range."); return; } s_TimeScale = value; }
		}

		internal static void BeginFrame(float step)
		{
			frameCount++;
			s_Realtime += step;
			s_FrameDelta = step * s_TimeScale;
			s_Time += s_FrameDelta;
			deltaTime = (float)s_FrameDelta;
		}

		internal static void Clear()
		{
			s_Time = s_FixedTime = s_Realtime = s_FrameDelta = 0;
			s_TimeScale = 1f;
			deltaTime = 0f;
			fixedDeltaTime = 0.02f;
			frameCount = 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors print just like Log, with no severity or stack trace, unlike Unity's
		/// console.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
	}

	// kept in the file PlayerPrefs.FilePath: one "type<TAB>key<TAB>value" a line
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values = new Dictionary<string, object>();
		static string s_FilePath;

		public static string FilePath
		{
			get { return s_FilePath; }
			set { s_FilePath = value; Reload(); }
		}

		internal static void Reload()
		{
			s_Values.Clear();
			if (s_FilePath == null || !File.Exists(s_FilePath)) return;
			foreach (string line in File.ReadAllLines(s_FilePath, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "i") { int i; if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) s_Values[key] = i; }
				else if (parts[0] == "f") { float f; if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) s_Values[key] = f; }
				else if (parts[0] == "s") s_Values[key] = value;
			}
		}

		public static void Save()
		{
			if (s_FilePath == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in s_Values)
			{
				string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
				string value = p.Value is float ? ((float)p.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(s_FilePath));
			if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(s_FilePath, sb.ToString(), Encoding.UTF8);
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		public static void SetInt(string key, int value) { s_Values[key] = value; }
		public static void SetFloat(string key, float value) { s_Values[key] = value; }
		public static void SetString(string key, string value) { s_Values[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return s_Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return s_Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return s_Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
	}

	// assets from the files under the "Resources" folder next to the program
	public static class Resources
	{
		static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		static Object Load(string path, Type systemTypeInstance)
		{
			string full = Path.Combine(Root, path.Replace('/', Path.DirectorySeparatorChar));
			string dir = Path.GetDirectoryName(full), name = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir))
			{
				if (Path.GetFileNameWithoutExtension(file) != name) continue;
				Object o = LoadFile(file);
				if (o != null && systemTypeInstance.IsInstanceOfType(o)) return o;
			}
			return null;
		}

		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			List<Object> l = new List<Object>();
			string dir = Path.Combine(Root, path.Replace('/', Path.DirectorySeparatorChar));
			if (Directory.Exists(dir))
			{
				string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					Object o = LoadFile(file);
					if (o != null && systemTypeInstance.IsInstanceOfType(o)) l.Add(o);
				}
			}
			else
			{
				Object o = Load(path, systemTypeInstance);
				if (o != null) l.Add(o);
			}
			return l.ToArray();
		}

		static Object LoadFile(string file)
		{
			Object o;
			if (s_Cache.TryGetValue(file, out o) && o) return o;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			string name = Path.GetFileNameWithoutExtension(file);
			switch (ext)
			{
				case ".wav": case ".mp3": case ".ogg": case ".aif": case ".aiff":
					// The clip holds no audio data and has zero length, unlike a clip Unity
					// imports.
					o = new AudioClip(name, 0f);
					break;
				case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd":
					int w = 0, h = 0;
					byte[] head = File.ReadAllBytes(file);
					// Only PNG gives a size, from its header's width and height fields; every
					// other image format loads as a 0 by 0 texture, where Unity reports the real
					// size.
					if (ext == ".png" && head.Length >= 24)
					{
						w = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
						h = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
					}
					o = new Texture2D(w, h);
					o.name = name;
					break;
				case ".txt": case ".bytes": case ".xml": case ".json": case ".csv": case ".html": case ".htm":
					o = new TextAsset(name, File.ReadAllBytes(file));
					break;
				default:
					return null;
			}
			s_Cache[file] = o;
			return o;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768 at 60 Hz, where Unity reports the real window and display.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool fullScreen { get; set; }
		public static Resolution currentResolution
		{
			get { Resolution r = new Resolution(); r.width = width; r.height = height; r.refreshRate = 60; return r; }
		}
	}

	public static class QualitySettings
	{
		static readonly string[] s_Names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		const int DefaultLevel = 3;
		static int s_Level = DefaultLevel;

		/// <summary>
		/// Only stores the clamped index and changes no rendering settings, unlike Unity.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_Level = Math.Max(0, Math.Min(s_Names.Length - 1, index)); }
		internal static void Clear() { s_Level = DefaultLevel; }
	}

	public struct LayerMask
	{
		// Unity's built-in layers and the project's named layer that the code looks up
		static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int> {
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "GarageMenuButton", 8 } };

		public static int NameToLayer(string layerName) { int l; return s_Layers.TryGetValue(layerName, out l) ? l : -1; }
	}
}
