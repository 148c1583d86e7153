/*
 * Checks that the language picked on the first screen, by arrow keys and Return or by a flag
 * click, is applied to LanguageManager's texts, stored under the "language" PlayerPrefs key and
 * back when the game starts again on the same prefs file. The second test then changes it from the
 * garage's options and checks that captions on several screens follow.
 */
using UnityEngine;
using Xunit;

public class LanguageTests
{
	static string Text(string name)
	{
		return GameObject.Find(name).guiText.text;
	}

	[Fact]
	public void LanguageChosenWithArrowsAndReturnIsUsedAndComesBackAfterARestart()
	{
		string prefs = Play.Start();
		// The test expects two RightArrow presses from the starting selection to land on French;
		// Return confirms it and loads "Game".
		Play.Do("key RightArrow", "key RightArrow", "key Return", "wait 2");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(Languages.French, LanguageManager.GetCurrentLanguage());
		Assert.Equal("Choisis", LanguageManager.GetText("CHOOSE"));
		// Writes the choice to the prefs file so that the restart below reads it back.
		PlayerPrefs.Save();

		// Same prefs path: Play.Start resets LanguageManager's statics to English, so French
		// afterwards can only come from the saved key.
		Play.Start(prefs);
		Play.Do("wait 1");
		Assert.Equal(Languages.French, LanguageManager.GetCurrentLanguage());
		Assert.Equal("Choisis", Text("Choose"));
		Assert.Equal((int)Languages.French, PlayerPrefs.GetInt("language"));
	}

	// the Polish flag in "Presentation", back after a restart into the garage; there Options -> Language keeps it, and
	// another flag puts OptionsManager's texts, the GenericLanguage captions, mission names and tabs in that language
	[Fact]
	public void PolishFlagSelectsPolandAndGarageTextsFollowALanguageChange()
	{
		string prefs = Play.Start();
		// A flag click alone, with no OK, already sets the selector's language and the saved key.
		Play.Do("click Flag Polish");
		Assert.Equal(Languages.Poland, LanguageSelector.instance.currentLanguage);
		Assert.Equal((int)Languages.Poland, PlayerPrefs.GetInt("language"));
		PlayerPrefs.Save();

		Play.ToGarage(prefs);
		// the repair's price depends on how the tutorial wrecked the car
		PlayersManager.instance.GetPlayer().AddCash(10000);
		// Once repaired, Back leaves the garage section for the main menu, where the Career
		// caption is shown.
		Play.Do("click Repair Button", "wait 5", "click Garage Back Button", "wait 3");
		Assert.Equal(Languages.Poland, LanguageManager.GetCurrentLanguage());
		Assert.Equal("KARIERA", Text("Career Button Text"));

		Play.Do("click Options Button", "wait 2", "click Language Button", "wait 2");
		Assert.Equal((int)Languages.Poland, PlayerPrefs.GetInt("language"));
		// German is picked and confirmed with OK, which returns to Options.
		Play.Do("click Flag German", "click OK", "wait 2");
		Assert.True(ScreenManager.instance.isVisible("Options"));
		Assert.Equal("Sprache", Text("Language Label"));
		Assert.Equal((int)Languages.German, PlayerPrefs.GetInt("language"));

		Play.Do("click Options Back Button", "wait 2");
		Assert.Equal("KARRIERE", Text("Career Button Text"));
		Play.Do("click Missions Button", "wait 2");
		Assert.Equal("Verdiene 2.500 $ in einer Runde", Text("Mission 1 Text"));
		Play.Do("click Missions Back Button", "wait 2", "click Garage Button", "wait 2", "click Upgrades Button", "wait 3");
		Assert.Equal("Autos", Text("Car Tab Text"));
	}
}
