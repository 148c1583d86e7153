// Stand-in for Unity 4's Input, fed by the host and the tests (PressKey, SetAxis, TypeChar, SetMouse), and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public static class Input
	{
		// fed between frames, applied to the next frame
		static HashSet<KeyCode> s_NextKeys = new HashSet<KeyCode>();
		static string s_NextString = "";
		static bool s_NextMouse0;
		static Dictionary<string, float> s_Held = new Dictionary<string, float>();

		// this frame
		static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
		static string s_String = "";
		static bool s_Mouse0;
		static Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static Dictionary<string, float> s_PrevAxes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; private set; }
		public static string inputString { get { return s_String; } }

		// ---- the feed ----
		public static void PressKey(KeyCode k) { s_NextKeys.Add(k); }
		public static void SetAxis(string name, float v) { s_Held[name] = v; }
		public static void TypeChar(char c)
		{
			s_NextString += c.ToString();
			char l = char.ToLowerInvariant(c);
			if (l >= 'a' && l <= 'z') s_NextKeys.Add((KeyCode)l);
			else if (c >= '0' && c <= '9') s_NextKeys.Add((KeyCode)c);
			else if (c == ' ') s_NextKeys.Add(KeyCode.Space);
		}
		public static void SetMouse(Vector3 pos, bool pressButton0)
		{
			mousePosition = pos;
			if (pressButton0) s_NextMouse0 = true;
		}

		internal static void BeginFrame()
		{
			s_Keys = s_NextKeys;
			s_NextKeys = new HashSet<KeyCode>();
			s_String = s_NextString;
			s_NextString = "";
			s_Mouse0 = s_NextMouse0;
			s_NextMouse0 = false;
			s_Axes = new Dictionary<string, float>(s_Held);
		}

		internal static void EndFrame()
		{
			s_Keys.Clear();
			s_String = "";
			s_Mouse0 = false;
			s_PrevAxes = s_Axes;
		}

		internal static void Clear()
		{
			s_NextKeys.Clear(); s_Keys.Clear();
			s_NextString = s_String = "";
			s_NextMouse0 = s_Mouse0 = false;
			s_Held.Clear(); s_Axes.Clear(); s_PrevAxes.Clear();
			mousePosition = Vector3.zero;
		}

		// ---- what the game reads ----
		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }
		/// <summary>
		/// Unlike Unity, where GetKey stays true while a key is held, a fed key lasts only its one
		/// frame, so this acts like a key-down check; a single-character name also matches any
		/// typed character in inputString.
		/// </summary>
		public static bool GetKey(string name)
		{
			if (name.Length == 1 && s_String.Contains(name)) return true;
			KeyCode k;
			return TryKey(name, out k) && s_Keys.Contains(k);
		}
		static bool TryKey(string name, out KeyCode k)
		{
			k = KeyCode.None;
			if (name.Length == 1) { char c = char.ToLowerInvariant(name[0]); if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == ' ') { k = (KeyCode)c; return true; } }
			switch (name)
			{
				case "up": k = KeyCode.UpArrow; return true;
				case "down": k = KeyCode.DownArrow; return true;
				case "left": k = KeyCode.LeftArrow; return true;
				case "right": k = KeyCode.RightArrow; return true;
				case "escape": k = KeyCode.Escape; return true;
				case "return": k = KeyCode.Return; return true;
				case "backspace": k = KeyCode.Backspace; return true;
				case "space": k = KeyCode.Space; return true;
			}
			return false;
		}

		static float Axis(Dictionary<string, float> d, string name) { float v; return d.TryGetValue(name, out v) ? v : 0f; }
		/// <summary>
		/// Gives the fed value at once, with none of the smoothing Unity applies to keyboard axes.
		/// </summary>
		public static float GetAxis(string axisName) { return Axis(s_Axes, axisName); }
		public static bool GetButton(string buttonName) { return Axis(s_Axes, buttonName) != 0f; }
		public static bool GetButtonDown(string buttonName) { return Axis(s_Axes, buttonName) != 0f && Axis(s_PrevAxes, buttonName) == 0f; }
		public static bool GetButtonUp(string buttonName) { return Axis(s_Axes, buttonName) == 0f && Axis(s_PrevAxes, buttonName) != 0f; }

		/// <summary>
		/// Only button 0 is fed; other buttons always give false.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Mouse0; }
	}
}
