using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the host, as a player does, with a fresh PlayerPrefs file
public static class Play
{
	public static string Start(string prefs = null)
	{
		Engine.Reset();
		prefs = prefs ?? Path.GetTempFileName();
		Program.Start(prefs);
		return prefs;
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}
}
