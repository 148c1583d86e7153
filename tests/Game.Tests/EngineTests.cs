using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine behaviour the game's jobs rest on, shown through the game's own scripts
public class EngineTests
{
	// a scene of a "Screens" container holding GUIScreens (no tweens: they show and hide at once), then its ScreenManager;
	// returns the screens' objects once the scene is built
	static GameObject[] ScreensScene(string level, params string[] names)
	{
		GameObject[] screens = new GameObject[names.Length];
		Engine.SceneBuilder = name =>
		{
			if (name != level)
				return;
			GameObject container = new GameObject("Screens");
			for (int i = 0; i < names.Length; i++)
			{
				screens[i] = new GameObject(names[i]);
				screens[i].transform.parent = container.transform;
				screens[i].AddComponent<GUIScreen>();
			}
			new GameObject("ScreenManager").AddComponent<ScreenManager>();
		};
		return screens;
	}

	[Fact]
	public void ScreenManager_ShowsTheScreenUnderItsObjectName_AndHidesTheOthers()
	{
		Engine.Reset();
		GameObject[] screens = ScreensScene("Garage", "Main Menu", "Options");
		Engine.StartLevel("Garage");

		// its Awake finds them all, inactive or not, and hides them
		Assert.All(screens, s => Assert.False(s.activeInHierarchy));

		Assert.True(ScreenManager.instance.ShowScreen("Options"));
		Assert.True(screens[1].activeInHierarchy);
		Assert.True(ScreenManager.instance.isVisible("Options"));

		Assert.True(ScreenManager.instance.ShowScreen("Main Menu"));
		Assert.True(screens[0].activeInHierarchy);
		Assert.False(screens[1].activeInHierarchy);
		Assert.False(ScreenManager.instance.isVisible("Options"));

		Assert.False(ScreenManager.instance.ShowScreen("No Such Screen"));
	}

	[Fact]
	public void ScreenShownForSomeSeconds_HidesAfterThemInScaledTime_AndNotWhilePaused()
	{
		Engine.Reset();
		GameObject[] screens = ScreensScene("Game", "Win Screen");
		Engine.StartLevel("Game");

		ScreenManager.instance.ShowScreen("Win Screen", true, 2f);
		Engine.Run(1.5f);
		Assert.True(screens[0].activeInHierarchy);

		// the pause (GameManager.SetTimeScale(0, true)) holds the coroutine's WaitForSeconds
		Time.timeScale = 0f;
		Engine.Run(5f);
		Assert.True(ScreenManager.instance.isVisible("Win Screen"));

		Time.timeScale = 1f;
		Engine.Run(1f);
		Assert.False(screens[0].activeInHierarchy);
		Assert.False(ScreenManager.instance.isVisible("Win Screen"));
	}

	[Fact]
	public void LoadLevel_KeepsTheGameManager_AndTheNextScenesScreenManagerTakesTheInstance()
	{
		Engine.Reset();
		PlayerPrefs.FilePath = Path.GetTempFileName();
		// each scene brings its managers (GameManager keeps the first with DontDestroyOnLoad and destroys the later copy),
		// its main camera (GameManager plays the scene's theme on it) and its own ScreenManager with its screens
		Engine.SceneBuilder = name =>
		{
			new GameObject("GameManager").AddComponent<GameManager>();
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			GameObject container = new GameObject("Screens");
			GameObject screen = new GameObject(name == "Presentation" ? "LanguageSelector" : "Main Menu");
			screen.transform.parent = container.transform;
			screen.AddComponent<GUIScreen>();
			new GameObject("ScreenManager").AddComponent<ScreenManager>();
		};
		Engine.StartLevel("Presentation");
		GameManager gameManager = GameManager.instance;
		ScreenManager firstScreens = ScreenManager.instance;
		GameObject firstContainer = GameObject.Find("Screens");

		Application.LoadLevel("Garage");
		Engine.Run(0.1f);

		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Same(gameManager, GameManager.instance);
		Assert.True(gameManager != null && gameManager.gameObject.activeInHierarchy);
		Assert.Single(Engine.SceneObjects(), o => o.name == "GameManager");

		// the first scene's objects read as null, so the Garage's ScreenManager took the instance (instance == null)
		Assert.True(firstScreens == null);
		Assert.True(firstContainer == null);
		Assert.NotSame(firstScreens, ScreenManager.instance);
		Assert.True(ScreenManager.instance.ShowScreen("Main Menu"));
		Assert.False(ScreenManager.instance.ShowScreen("LanguageSelector"));
		Assert.Empty(Engine.Errors);
	}
}
