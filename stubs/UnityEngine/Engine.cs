// Stand-in for the Unity player loop: the entry points the host and the tests drive.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		public static string[] Levels = { "Presentation", "Garage", "Game" };
		public static Action<string> SceneBuilder;
		public static float FrameStep = 0.02f;
		public static bool QuitRequested;
		public static List<string> LastGUI = new List<string>();
		// exceptions thrown by game code during messages and coroutines (each also printed as one line)
		public static List<Exception> Errors = new List<Exception>();

		internal static string s_PendingLevel;

		public static void StartLevel(string name)
		{
			Application.SetLevel(name);
			Runtime.Build(name);
		}

		public static void RunFrame()
		{
			// Every frame advances by the fixed FrameStep instead of measured wall-clock time as
			// in Unity, so game time depends only on the frame count and timeScale.
			Time.BeginFrame(FrameStep);
			Input.BeginFrame();
			Runtime.UpdateMouseOver();
			Runtime.CallStarts();

			double fdt = Time.fixedDeltaTime;
			int steps = 0;
			while (Time.s_FixedTime + fdt <= Time.s_Time + 1e-5 && steps < 10)
			{
				Time.s_FixedTime += fdt;
				Time.deltaTime = Time.fixedDeltaTime;
				Runtime.CallUpdate("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				steps++;
			}
			if (steps == 10) Time.s_FixedTime = Time.s_Time;
			Time.deltaTime = (float)Time.s_FrameDelta;

			Runtime.CallUpdate("Update");
			Runtime.ResumeCoroutines(0);
			Runtime.CallUpdate("LateUpdate");

			LastGUI = new List<string>();
			Runtime.CallOnGUI();
			Runtime.ResumeCoroutines(2);

			Runtime.ProcessDestroys();
			if (s_PendingLevel != null) LoadPendingLevel();
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			for (int i = 0; i < frames && !QuitRequested; i++) RunFrame();
		}

		static void LoadPendingLevel()
		{
			string name = s_PendingLevel;
			s_PendingLevel = null;
			foreach (GameObject go in new List<GameObject>(Runtime.SceneObjects()))
				if (go.m_Transform.m_Parent == null && !go.m_DontDestroy && !go.m_Destroyed) Runtime.DestroyNow(go);
			Application.SetLevel(name);
			Runtime.Build(name);
			Runtime.SendToAllScene("OnLevelWasLoaded", Application.loadedLevel);
		}

		public static void Reset()
		{
			Runtime.Clear();
			Physics.Clear();
			Input.Clear();
			Time.Clear();
			GUI.ResetState();
			LastGUI = new List<string>();
			Errors.Clear();
			s_PendingLevel = null;
			QuitRequested = false;
			QualitySettings.Clear();
			Screen.fullScreen = false;
			AudioListener.volume = 1f;
			PlayerPrefs.Reload();
		}

		public static GameObject MakePrefab(GameObject go) { return Runtime.MakePrefab(go); }

		public static IEnumerable<GameObject> SceneObjects() { return Runtime.SceneObjects(); }
	}
}
