using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	[Fact]
	public void Scratch()
	{
		Play.Start();
		Play.Do("wait 2", "click Flag English", "click OK", "wait 5");
		Dump();
		Application.LoadLevel("Garage");
		Play.Do("wait 3");
		Dump();
		Play.Do("click Career Button", "wait 2");
		Dump();
		Assert.True(false);
	}
	static void Dump()
	{
		foreach (AudioSource s in Camera.mainCamera.GetComponents<AudioSource>())
			Console.WriteLine("SRC " + (s.clip == null ? "null" : s.clip.name) + " " + s.isPlaying + " loop " + s.loop);
		foreach (GameObject o in Engine.SceneObjects())
			foreach (AudioSource s in o.GetComponents<AudioSource>())
				Console.WriteLine("ANY " + o.name + " " + (s.clip == null ? "null" : s.clip.name) + " " + s.isPlaying + " " + (Camera.mainCamera.gameObject == o));
		Console.WriteLine("THEME " + AudioManager.currentTheme + " level " + Application.loadedLevelName);
	}
}
