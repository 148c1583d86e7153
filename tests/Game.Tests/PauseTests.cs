using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The pause of a round (Escape / P) with its confirmations, and the options of the pause and of the garage
public class PauseTests
{
	static string Text(string name)
	{
		return GameObject.Find(name).guiText.text;
	}

	static int QualityLevel()
	{
		// A private static field read through reflection; if it is renamed, GetField returns null
		// and this line throws.
		return (int)typeof(QualitySettings).GetField("s_Level", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	// the camera's AudioSource playing the theme
	static AudioSource Theme()
	{
		// First throws when no source holds the current theme's clip.
		return Camera.mainCamera.GetComponents<AudioSource>().First(source => source.clip != null && source.clip.name == AudioManager.currentTheme);
	}

	// a fresh prefs file where every mission but the last is done: the round has one active mission
	static string OneMissionLeft()
	{
		string prefs = Play.Start();
		// mission_00 to mission_18 done.
		for (int i = 0; i < 19; i++)
			PlayerPrefsManager.instance.SaveCompletedMission("mission_" + i.ToString("00"));
		PlayerPrefs.Save();
		return prefs;
	}

	[Fact]
	public void EscapePausesTheRoundRestartStartsItAgainGarageLoadsTheGarageWhereMusicMutesTheTheme()
	{
		Play.ToCareerRound(OneMissionLeft());
		Assert.Single(MissionManager.instance.activeMissions);
		Play.Do("key Escape", "wait 1.5");
		Assert.True(ScreenManager.instance.isVisible("Pause"));
		Assert.Equal("Paused", Text("Pause Title"));
		Assert.Equal("Restart", Text("Pause Restart Text"));
		Assert.Equal(MissionManager.RetriveMissionName(MissionManager.instance.activeMissions[0]), Text("Pause/Mission 1/Mission Text 1"));
		// The round is frozen while paused.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(MinimapRadar.instance.isPaused);
		// The cash HUD is hidden during the pause.
		Assert.DoesNotContain("[Cash]", Engine.LastGUI);
		Play.Do("click Pause Resume", "wait 1.5");
		Assert.False(ScreenManager.instance.isVisible("Pause"));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("[Cash]", Engine.LastGUI);

		// Restart: the same round in the arena loaded again, its missions first, nothing kept of the round left
		Player player = PlayersManager.instance.GetPlayer();
		// Round cash that Restart has to drop.
		player.AddSceneCash(500);
		Play.Do("key P", "wait 1.5", "click Pause Restart", "wait 1", "click Restart Continue", "wait 3");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(ScreenManager.instance.isVisible("CurrentMissions"));
		Assert.Equal(0, TournamentManager.instance.GetCurrentRound());
		Assert.Equal(0f, player.GetCurrentSceneCash());
		// The car is back at the round's start position.
		Assert.Equal(new Vector3(0, 0, -30), player.GetCarEntity().transform.position);
		Assert.True(Theme().isPlaying);

		// Garage: Back returns to the pause alone, Continue loads the garage
		Play.Do("click Resume", "wait 5", "key Escape", "wait 1.5", "click Pause Garage", "wait 1", "click Confirmation_Garage Back", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("Pause"));
		// GameObject.Find finds only active objects, so the confirmation is gone or inactive.
		Assert.Null(GameObject.Find("Confirmation_Garage"));
		Play.Do("click Pause Garage", "wait 1", "click Garage Continue", "wait 3");
		Assert.Equal("Garage", Application.loadedLevelName);
		// Time runs again after leaving a paused round.
		Assert.Equal(1f, Time.timeScale);

		// the garage's options: music off mutes the theme, here and in the next round
		Play.Do("key Escape", "wait 2", "click Options Button", "wait 2");
		Assert.Equal("Music", Text("Music Label"));
		Assert.False(Theme().mute);
		Play.Do("click Music CheckBox", "wait 0.5");
		Assert.Equal("Off", Text("Music Text"));
		Assert.True(Theme().mute);
		Play.Do("click Options Back Button", "wait 2", "click Career Button", "wait 2", "click Play Button", "wait 3");
		Assert.Equal("level", AudioManager.currentTheme);
		Assert.True(Theme().mute);
		// Nothing in the whole run may log an error from MissionPause.
		Assert.DoesNotContain(Engine.Errors, e => e.StackTrace != null && e.StackTrace.Contains("MissionPause"));
	}

	[Fact]
	public void RoundOptionsToggleSoundQualityAndLanguage()
	{
		Play.ToCareerRound();
		Play.Do("key Escape", "wait 1.5", "click Pause Options", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("Options"));
		Assert.Equal("On", Text("Sound Text"));

		Play.Do("click Sound CheckBox", "wait 0.5");
		// Sound off both zeroes the listener's volume and mutes the camera's source.
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Camera.mainCamera.audio.mute);
		Assert.Equal("Off", Text("Sound Text"));
		// Down to the language row, Down to the sound row, Return toggles it
		Play.Do("key DownArrow", "key DownArrow", "key Return", "wait 0.5");
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Camera.mainCamera.audio.mute);

		Play.Do("click Quality Next", "wait 0.5");
		// Quality index 1 is "High" and 0 is "Low".
		Assert.Equal(1, QualityLevel());
		Assert.Equal("High", Text("Quality Text"));
		Play.Do("click Quality Back", "wait 0.5");
		Assert.Equal(0, QualityLevel());
		Assert.Equal("Low", Text("Quality Text"));

		// the language row: the choice shows in the options, then in the pause
		Play.Do("click Language Button", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("LanguageSelector"));
		Play.Do("click Flag German", "wait 0.5", "click OK", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("Options"));
		Assert.Equal("Ton", Text("Sound Label"));
		Play.Do("click Options Back", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("Pause"));
		Assert.Equal("Weiter", Text("Pause Resume Text"));
		Assert.Equal("Neustart", Text("Pause Restart Text"));
	}

	[Fact]
	public void EscapeInTheTutorialAsksToQuitYesQuits()
	{
		Play.ToTutorialRound();
		Play.Do("key Escape", "wait 1.5");
		Assert.True(ScreenManager.instance.isVisible("Confirmation_Quit"));
		Assert.False(ScreenManager.instance.isVisible("Pause"));
		Assert.Equal(0f, Time.timeScale);
		Play.Do("key Escape", "wait 1.5");
		Assert.False(ScreenManager.instance.isVisible("Confirmation_Quit"));
		Assert.Equal(1f, Time.timeScale);
		Play.Do("key Escape", "wait 1", "click Quit Yes");
		Assert.True(Engine.QuitRequested);
	}
}
