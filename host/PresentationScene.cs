using UnityEngine;

// "Presentation": the language choice, then the load of "Game" once the LanguageSelector screen is hidden.
public static partial class Scenes
{
	// the flags in LanguageSelector's order (flagsArray), then its OK button as flags[15]
	static readonly string[] flagNames = { "English", "Spanish", "French", "PortugueseBR", "German", "Sweden", "Italian", "Indonesian", "Polish", "Russian", "Dutch", "Turkish", "EnglishUK", "SpanishARG", "SpanishMEX" };

	static void Presentation()
	{
		GameObject mainCamera = MainCamera();

		// the points PresentationManager's camera animation moves to
		GameObject cameras = Obj("Cameras");
		for (int i = 0; i < 3; i++)
		{
			GameObject point = Obj("Camera " + (i + 1), cameras);
			point.transform.position = new Vector3(i * 10f - 10f, 5f, -20f);
			point.AddComponent<Camera>();
		}

		GameObject screens = Obj("Screens");

		GameObject selectorScreen = Screen("LanguageSelector", screens);
		LanguageSelectorLanguage selectorLanguage = selectorScreen.AddComponent<LanguageSelectorLanguage>();
		selectorLanguage.choose = Text("Choose", selectorScreen, "Choose");
		selectorLanguage.chooseShadow = Text("Choose Shadow", selectorScreen, "Choose");
		LanguageSelector selector = selectorScreen.AddComponent<LanguageSelector>();
		selector.flags = new GUITexture[16];
		for (int i = 0; i < flagNames.Length; i++)
			selector.flags[i] = Flag("Flag " + flagNames[i], selectorScreen, 94, 73);
		// the OK button: not 73 high, so that checkSize leaves it where flagsSetPosition puts it (an inset from its own
		// position, below the three rows of flags, so that HitTest finds no flag under it)
		selector.flags[15] = Flag("OK", selectorScreen, 200, 100);
		selector.flags[15].transform.position = new Vector3(0.5f, 0.15f, 0f);
		GUIText okText = Text("OK Text", selector.flags[15].gameObject, "OK");
		okText.transform.position = new Vector3(0.5f, 0.15f, 1f);
		okText.pixelOffset = new Vector2(35, 50);
		selector.flags[15].gameObject.AddComponent<GenericLanguage>();

		// LanguageSelector.setSelection saves through PlayerPrefsManager.instance; after LanguageSelector, whose Awake asks
		// LanguageManager first, so that the first run finds no "language" yet and takes the system's (Awake writes 0 when missing)
		Obj("PlayerPrefsManager").AddComponent<PlayerPrefsManager>();

		GameObject loadingScreen = Screen("LoadingSceneScreen", screens);
		loadingScreen.AddComponent<LoadingLanguage>().loadingLanguage = Text("Loading Text", loadingScreen, "Loading");
		GUIText percentage = Text("Percentage", loadingScreen);

		// Return on the LanguageSelector sets Avatar.instance.count (its Awake sets the instance; off, as it has no options screen here)
		Obj("Avatar").AddComponent<Avatar>().enabled = false;

		PresentationManager presentation = Obj("PresentationManager").AddComponent<PresentationManager>();
		presentation.camerasHolder = cameras;
		presentation.mainCamera = mainCamera.camera;

		Obj("ScreenManager").AddComponent<ScreenManager>();

		// after PresentationManager, whose Start shows the LanguageSelector screen
		LoadingStatus loading = Obj("LoadingStatus").AddComponent<LoadingStatus>();
		loading.percentageText = percentage;
		loading.nextScene = "Game";
		loading.waitForSceneToHide = "LanguageSelector";
		loading.autoLoad = false;
		loading.loadSceneWhenReady = true;
	}

	// a GUITexture laid out from the centre of the screen, as LanguageSelector's pixelInsets expect
	static GUITexture Flag(string name, GameObject parent, int width, int height)
	{
		GUITexture flag = Pic(name, parent, 0, 0, width, height);
		flag.transform.position = new Vector3(0.5f, 0.5f, 0f);
		return flag;
	}
}
