using UnityEngine;
using Xunit;

// Cheats typed in the garage, the themes of the scenes, and the progress kept in the PlayerPrefs file across a restart
public class ProgressTests
{
	static float Cash() { return PlayersManager.instance.GetPlayer().GetCash(); }

	// what is unlocked of cars, engines, armors, nitros, tires and paint jobs
	static int[] Unlocks()
	{
		PlayerPrefsManager saved = PlayerPrefsManager.instance;
		return new[] { saved.GetCarsAvailable(), saved.GetEngineAvailable(), saved.GetArmorAvailable(),
			saved.GetNitroAvailable(), saved.GetTiresAvailable(), saved.GetPaintJobAvailable() };
	}

	// the theme (or any clip) playing on the main camera, as AudioManager plays it
	static bool Playing(string clip)
	{
		foreach (AudioSource source in Camera.mainCamera.GetComponents<AudioSource>())
			if (source.clip != null && source.clip.name == clip && source.isPlaying)
				return true;
		return false;
	}

	[Fact]
	public void MakeMeRichTypedInTheGarageAddsCashOnce()
	{
		Play.ToGarage();
		float cash = Cash();
		Play.Do("type makemxerich", "wait 1");
		Assert.Equal(cash, Cash());
		Play.Do("type makemerich", "wait 1");
		Assert.Equal(cash + 150000, Cash());
		Play.Do("type makemerich", "wait 1");
		Assert.Equal(cash + 150000, Cash());
	}

	[Fact]
	public void EachSceneAndShopPlaysItsThemeAndButtonsDoNotCutIt()
	{
		AudioManager.currentTheme = null; // as in a new run of the program
		Play.ToGarage();
		Assert.True(Playing("mainmenu"));
		Play.Do("key Escape", "wait 2", "click Garage Button", "wait 2");
		Assert.True(Playing("shop"));
		Assert.False(Playing("mainmenu"));
		Play.Do("click Shop Back Button", "wait 2");
		Assert.True(Playing("mainmenu"));
		Assert.Equal("UI_Click Button", Camera.mainCamera.audio.clip.name);

		Play.Do("click Career Button", "wait 2", "click Play Button", "wait 5");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(Playing("level"));
	}

	[Fact]
	public void TrafficSlamArenaUnlocksEveryPartAndARestartKeepsThemWithTheWallet()
	{
		string prefs = Play.ToGarage();
		Play.Do("type makemerich", "type trafficslamarena", "wait 1");
		Assert.Equal(new[] { 5, 3, 3, 3, 4, 4 }, Unlocks());
		float cash = Cash();
		PlayerPrefs.Save(); // as the host does when its input ends

		Play.Start(prefs);
		Assert.Equal(cash, PlayerPrefsManager.instance.GetCash());
		Assert.Equal(new[] { 5, 3, 3, 3, 4, 4 }, Unlocks());
		Assert.NotNull(PlayerPrefsManager.instance.GetRoundInfo(11));
	}
}
