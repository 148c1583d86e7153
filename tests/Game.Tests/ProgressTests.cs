using System.Linq;
using UnityEngine;
using Xunit;

// Cheats typed in the garage, the themes of the scenes, the garage's links, the loading screen, and the progress kept in the
// PlayerPrefs file across a restart
public class ProgressTests
{
	/// <summary>
	/// Reads the wallet live from the player, not from the saved prefs.
	/// </summary>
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
		// A near miss of the cheat must add nothing.
		Play.Do("type makemxerich", "wait 1");
		Assert.Equal(cash, Cash());
		Play.Do("type makemerich", "wait 1");
		Assert.Equal(cash + 150000, Cash());
		// A second entry of the cheat adds nothing: it pays out once.
		Play.Do("type makemerich", "wait 1");
		Assert.Equal(cash + 150000, Cash());
	}

	[Fact]
	public void EachSceneAndShopPlaysItsThemeAndButtonsDoNotCutIt()
	{
		// The field is static and survives between tests, so clear it or the garage's theme could
		// count as already playing.
		AudioManager.currentTheme = null; // as in a new run of the program
		Play.ToGarage();
		Assert.True(Playing("mainmenu"));
		Play.Do("key Escape", "wait 2", "click Garage Button", "wait 2");
		Assert.True(Playing("shop"));
		Assert.False(Playing("mainmenu"));
		Play.Do("click Shop Back Button", "wait 2");
		Assert.True(Playing("mainmenu"));
		// The click sound plays on the camera's own source while the theme keeps playing on
		// another.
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
		// Expected unlock counts after the cheat, in the order of Unlocks().
		Assert.Equal(new[] { 5, 3, 3, 3, 4, 4 }, Unlocks());
		float cash = Cash();
		PlayerPrefs.Save(); // as the host does when its input ends

		// Restarting from the same prefs file, so these values come back only from what was saved.
		Play.Start(prefs);
		Assert.Equal(cash, PlayerPrefsManager.instance.GetCash());
		Assert.Equal(new[] { 5, 3, 3, 3, 4, 4 }, Unlocks());
		Assert.NotNull(PlayerPrefsManager.instance.GetRoundInfo(11));
	}

	// each link opens its own url (the stand-in's Application.OpenURL prints it); the "More Games" caption, over its
	// button, takes the click and opens nothing
	[Fact]
	public void GarageLinksOpenTheirOwnUrlsAndTheMoreGamesCaptionNone()
	{
		Play.ToGarage();
		Play.Do("key Escape", "wait 2");
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter printed = new System.IO.StringWriter();
		// The finally restores the console even when a click throws, so later tests don't write
		// into this buffer.
		System.Console.SetOut(printed);
		// The caption is clicked first; only three OpenURL lines are expected, so it must open
		// nothing.
		try { Play.Do("click More Games Text", "click Facebook Link", "click Twitter Link", "click More Games Button"); }
		finally { System.Console.SetOut(console); }

		Assert.Equal(new[] { "OpenURL " + GameObject.Find("Facebook Link").GetComponent<ImageLink>().link,
			"OpenURL " + GameObject.Find("Twitter Link").GetComponent<ImageLink>().link,
			"OpenURL " + GameObject.Find("More Games Button").GetComponent<RedirectSimpleButton>().url },
			printed.ToString().Split('\n').Select(line => line.Trim()).Where(line => line.StartsWith("OpenURL")));

		// a garage loaded again lists its own links in place of the destroyed ones
		int links = ImageLink.imageLinks.Count;
		// Career round, pause, back to the garage: the garage scene loads a second time.
		Play.Do("click Career Button", "wait 2", "click Play Button", "wait 3", "click Resume", "wait 5", "key Escape", "wait 1", "click Pause Garage", "wait 1", "click Garage Continue", "wait 5", "key Escape", "wait 2", "click Facebook Link");
		Assert.Equal("Garage", Application.loadedLevelName);
		// Equal counts mean the reload replaced its links rather than adding to them.
		Assert.Equal(links, ImageLink.imageLinks.Count);
	}

	// "LoadingSceneScreen" shows its text while the next scene loads: after the language (Presentation -> Game) and after
	// Play in the career (Garage -> Game); Play on a locked round loads nothing and shows none
	[Fact]
	public void LoadingScreenShowsWhileTheNextSceneLoadsAndNotForALockedRound()
	{
		Play.Start();
		Play.Do("wait 1", "click OK");
		Assert.True(ScreenManager.instance.isVisible("LoadingSceneScreen"));
		Assert.Equal("Presentation", Application.loadedLevelName);
		Assert.StartsWith("Loading", GameObject.Find("Loading Text").guiText.text);

		Play.ToGarage();
		// Play on the next round is refused, so no loading screen appears and the scene stays the
		// garage.
		Play.Do("key Escape", "wait 2", "click Career Button", "wait 2", "click Next Round Button", "wait 1", "click Play Button");
		Assert.False(ScreenManager.instance.isVisible("LoadingSceneScreen"));
		Play.Do("wait 3");
		Assert.Equal("Garage", Application.loadedLevelName);

		// Back on the playable round, Play shows the loading screen before the scene changes.
		Play.Do("click Back Round Button", "wait 1", "click Play Button");
		Assert.True(ScreenManager.instance.isVisible("LoadingSceneScreen"));
		Assert.StartsWith("Loading", GameObject.Find("Loading Text").guiText.text);
		Assert.Equal("Garage", Application.loadedLevelName);
		Play.Do("wait 3");
		Assert.Equal("Game", Application.loadedLevelName);

		// the load that waits for a streaming scene, started through "Presentation"'s manager (no GameManager there)
		Play.Start();
		PresentationManager.instance.StartCoroutine(GameManager.LoadSceneWhenReady(PresentationManager.instance, "Game"));
		Play.Do("wait 1");
		Assert.Equal("Game", Application.loadedLevelName);
	}
}
