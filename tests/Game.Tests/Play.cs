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
		// Fixes Unity's random sequence, so the AI and spawns repeat from run to run.
		UnityEngine.Random.seed = 1; // the same run every time
		// as a new run of the program: LanguageManager's statics as they start (English, no table read yet)
		typeof(LanguageManager).GetField("texts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		typeof(LanguageManager).GetField("currentLanguage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, Languages.English);
		UnlockedManager.unlockedItens.Clear(); // the rewards still to show of a round left unfinished
		// GetTempFileName creates a new empty file, so a fresh run starts with no saved prefs.
		prefs = prefs ?? Path.GetTempFileName();
		Program.Start(prefs);
		// The path is returned so that a later Start can restart on the same saved prefs.
		return prefs;
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	// a fresh start to the garage, the way a player first gets there: the language, the tutorial round skipped with
	// Escape until the player's car is wrecked (the enemies' doing), then "Continue"
	public static string ToGarage(string prefs = null)
	{
		prefs = Start(prefs);
		Do("wait 1", "click OK", "wait 2", "key Escape");
		// Up to 240 s for the enemies to wreck the car and end the round.
		for (int i = 0; i < 240 && !ScreenManager.instance.isVisible("EndRound"); i++)
			Do("wait 1");
		Do("click EndRound Continue");
		// Up to 10 s for the Garage level to load.
		for (int i = 0; i < 20 && Application.loadedLevelName != "Garage"; i++)
			Do("wait 0.5");
		Do("wait 2");
		return prefs;
	}

	// round 1 of the career running, started from the garage as a player does: the car repaired first (the tutorial's cash
	// may not pay for it, so some is given), the round's missions closed with Resume, the start's cameras over
	public static string ToCareerRound(string prefs = null)
	{
		prefs = ToGarage(prefs);
		PlayersManager.instance.GetPlayer().AddCash(1000);
		Do("click Repair Button", "wait 3", "key Escape", "wait 2", "click Career Button", "wait 2", "click Play Button", "wait 3", "click Resume", "wait 5");
		return prefs;
	}

	// the quickest running round: a fresh start, the language, the tutorial's camera animation skipped with Escape;
	// the tutorial round 11 then runs with all the enemies in the arena
	public static string ToTutorialRound(string prefs = null)
	{
		prefs = Start(prefs);
		Do("wait 1", "click OK", "wait 2", "key Escape", "wait 1");
		return prefs;
	}
}
