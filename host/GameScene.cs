using UnityEngine;

// "Game": the arena of a round. On the first run GameManager.Awake starts the tutorial round 11 from here;
// a career round is started from the garage (TournamentManager.StartRound -> LoadScene -> InitializeRace).
public static partial class Scenes
{
	// the ten opponents: name, car, paint; their avatars are avatarList[0..9] in order
	static readonly string[] aiNames = { "Buck", "Rosie", "Tex", "Mama Jo", "Duke", "Sparky", "Gunner", "Lulu", "Hank", "Big Al" };
	static readonly CarType[] aiCars = { CarType.OldFord, CarType.Van, CarType.TowTruck, CarType.Jeep, CarType.Torino, CarType.Van, CarType.Jeep, CarType.OldFord, CarType.TowTruck, CarType.Torino };
	// the explosion places the ExplosiveTrigger items name (ExplosionManager.DestroyMision)
	static readonly string[] explosionPlaces = { "Lanchonete", "Posto", "Construção" };

	// the persistent managers object (GameManager keeps it with DontDestroyOnLoad), with a PlayerPrefsManager of the scene before it
	static GameObject Managers()
	{
		GameObject managers = ManagersWithoutGameManager();
		// the see-through paint of the respawn ghost (CarEntity.SetTransparencyIn)
		managers.AddComponent<GameManager>().carTransparencyMaterial = Blank("Car Transparency");
		return managers;
	}

	// every manager but the GameManager, whose Awake starts the round in "Game" and so comes after the arena
	static GameObject ManagersWithoutGameManager()
	{
		// its own object, one a scene: PlayerPrefsManager.Awake takes the instance whatever, so on the kept object the copy a
		// later scene brings (which GameManager.Awake destroys) would leave the instance on a destroyed object
		Obj("PlayerPrefsManager").AddComponent<PlayerPrefsManager>();

		GameObject managers = Obj("GameManager");
		// GameManager.globalMensage: the first GUIText under it
		Text("Global Message", managers);
		// GameManager's kill zone (OnTriggerEnter -> RestartPosition): where a car would fall off the arena's 200 x 200 floor, nothing falling here
		for (int i = 0; i < 4; i++)
		{
			BoxCollider killZone = managers.AddComponent<BoxCollider>();
			killZone.isTrigger = true;
			killZone.center = Quaternion.Euler(0, i * 90, 0) * new Vector3(0, 0, 110);
			killZone.size = i % 2 == 0 ? new Vector3(240, 40, 20) : new Vector3(20, 40, 240);
		}

		PlayersManager players = managers.AddComponent<PlayersManager>();
		players.avatarList = new PlayerAvatar[10];
		for (int i = 0; i < players.avatarList.Length; i++)
			players.avatarList[i] = AvatarOf("Avatar " + (i + 1));
		players.playersInfo = new PlayersManager.PlayerInfo[11];
		// the player: its avatar is replaced by the chosen one (PlayerPrefs "avatar"), a copy so that the avatar screens may change it
		players.playersInfo[0] = new PlayersManager.PlayerInfo { playerName = "You", carType = CarType.Torino, carModel = 0, avatar = AvatarOf("Player Avatar") };
		for (int i = 1; i < players.playersInfo.Length; i++)
			players.playersInfo[i] = new PlayersManager.PlayerInfo { playerName = aiNames[i - 1], carType = aiCars[i - 1], carModel = i % 2, avatar = players.avatarList[i - 1] };
		players.cars = new PlayersManager.Cars();
		players.cars.carsModels = new PlayersManager.CarModel[System.Enum.GetValues(typeof(CarType)).Length];
		for (int i = 0; i < players.cars.carsModels.Length; i++)
		{
			CarType type = (CarType)i;
			PlayersManager.CarModel model = new PlayersManager.CarModel();
			model.carName = type.ToString();
			model.carPrefab = CarPrefab(type);
			model.carMaterial = new PlayersManager.CarModel.CarMaterial[5];
			for (int m = 0; m < model.carMaterial.Length; m++)
				model.carMaterial[m] = new PlayersManager.CarModel.CarMaterial { materialName = type + " Paint " + (m + 1), carBodyMaterial = Blank(type + " Paint " + (m + 1)), carGlassMaterial = Blank(type + " Glass " + (m + 1)), texture = Blank(64, 64) };
			players.cars.carsModels[i] = model;
		}
		// what UnlockedEquipmentScreen shows, by MissionRewardType and reward index
		GameObject unlockedItem = Engine.MakePrefab(Pic("Unlocked Item", null, -64, -64, 128, 128).gameObject);
		players.unlockedEquipment = new PlayersManager.UnlockEquipmentSet[System.Enum.GetValues(typeof(MissionRewardType)).Length];
		for (int i = 0; i < players.unlockedEquipment.Length; i++)
			players.unlockedEquipment[i] = new PlayersManager.UnlockEquipmentSet { type = (MissionRewardType)i, equipments = new GameObject[] { unlockedItem, unlockedItem, unlockedItem, unlockedItem } };

		managers.AddComponent<TournamentManager>().firstPlaceCashBonus = 1000;

		MissionManager missions = managers.AddComponent<MissionManager>();
		MissionManager.Icons icons = missions.icons;
		icons.blueBg = icons.lightGreenBg = icons.darkGreenBg = icons.orangeBg = icons.redBg = icons.violetBg = icons.yellowBg = Blank(64, 64, "Mission Background");
		icons.symbolCash = icons.symbolDestroy = icons.symbolDestroyBurg = icons.symbolDestroyGas = icons.symbolHotDog = icons.symbolDestroyTable = icons.symbolEliminate = icons.symbolPerform = icons.symbolWinRound = Blank(64, 64, "Mission Symbol");

		managers.AddComponent<ReputationManager>();
		managers.AddComponent<ItemManager>();
		// the sound, music and quality options, kept with the managers from scene to scene (a later scene's copy keeps the first)
		managers.AddComponent<PauseManager>();

		// a wrecked car's explosion
		GameObject explosion = ExplosionParticles("Car Explosion");
		managers.AddComponent<ExplosionManager>().destroyCarExplosion = Engine.MakePrefab(explosion);
		return managers;
	}

	static void Game()
	{
		GameObject managers = ManagersWithoutGameManager();

		// the main camera; CameraFxManager.Awake takes it through Camera.mainCamera
		GameObject mainCamera = MainCamera();
		mainCamera.transform.position = new Vector3(0, 8, -45);
		mainCamera.AddComponent<Vignetting>();
		mainCamera.AddComponent<CamSmoothFollow>();
		mainCamera.AddComponent<MouseOrbit>().enabled = false;
		CameraFxManager cameraFx = mainCamera.AddComponent<CameraFxManager>();
		cameraFx.nitroFx = new CameraFxManager.NitroFx { vignettingValues = new CameraFxManager.VignettingValues() };
		// the whole screen, behind the GUI: it darkens the arena under the screens shown over it (the end of the round)
		GUITexture fade = Pic("Fade", null, 0, 0, 16, 16);
		fade.transform.position = new Vector3(0.5f, 0.5f, -1f);
		fade.transform.localScale = new Vector3(1, 1, 0);
		fade.pixelInset = new Rect(0, 0, 0, 0);
		fade.color = new Color(0, 0, 0, 0);
		fade.gameObject.active = false;
		cameraFx.fade = fade;

		Obj("CarMain").AddComponent<CarMain>();
		Arena();

		// the GUI, laid out from the middle of the screen
		GameObject screens = Obj("Screens");
		screens.transform.position = new Vector3(0.5f, 0.5f, 0f);
		GameScreens(screens, managers.GetComponent<PlayersManager>());
		GameObject hud = Obj("HUD");
		hud.transform.position = screens.transform.position;
		Hud(hud);

		TutorialCameraAnimation tutorial = Obj("TutorialCameraAnimation").AddComponent<TutorialCameraAnimation>();
		tutorial.tutorialSteps = new TutorialStepsScreen[4];
		for (int i = 0; i < tutorial.tutorialSteps.Length; i++)
			tutorial.tutorialSteps[i] = screens.transform.FindChild("Tutorial Step " + (i + 3)).GetComponent<TutorialStepsScreen>();

		// after the screens: its Awake hides them all
		Obj("ScreenManager").AddComponent<ScreenManager>();

		// last: on the first run its Awake starts round 11 with all of the above
		managers.AddComponent<GameManager>().carTransparencyMaterial = Blank("Car Transparency");

		Items();
	}

	// the floor, the start positions, the explosion places and what breaks
	static void Arena()
	{
		GameObject arena = Obj("Arena");
		GameObject floor = Obj("Floor", arena);
		floor.isStatic = true;
		BoxCollider ground = floor.AddComponent<BoxCollider>();
		ground.center = new Vector3(0, -0.5f, 0);
		ground.size = new Vector3(200, 1, 200);

		// one for the player, nine for the others, in a ring facing its middle
		GameObject starts = Obj("Start Positions", arena);
		for (int i = 0; i < 10; i++)
		{
			GameObject start = Obj(i == 0 ? "Player Start" : "Start Position " + i, starts);
			float angle = i * 36f;
			start.transform.position = Quaternion.Euler(0, angle, 0) * new Vector3(0, 0, -30);
			start.transform.rotation = Quaternion.Euler(0, angle, 0);
			start.AddComponent<StartPosition>().isPlayerPosition = i == 0;
		}

		for (int i = 0; i < explosionPlaces.Length; i++)
		{
			GameObject place = Obj(explosionPlaces[i], arena);
			place.transform.position = Quaternion.Euler(0, 60 + i * 120, 0) * new Vector3(0, 0, 60);
			ExplosionTrigger trigger = place.AddComponent<ExplosionTrigger>();
			trigger.explosionName = explosionPlaces[i];
			trigger.explosionRadius = 20;
			trigger.explosionDamage = 2000;
			// two queues of small explosions of different lengths, then the main one (ExplosionTrigger waits for them all)
			ExplosionQueueOf(place, "Small Explosions 1", false, 1);
			ExplosionQueueOf(place, "Small Explosions 2", false, 2);
			ExplosionQueueOf(place, "Main Explosion", true, 1);
		}

		// chairs and tables (missions Destroy 3), poles (Destroy 4)
		Breakable("Chair", arena, ObjectType.Chair, MaterialType.Wood, new Vector3(40, 0, 10));
		Breakable("Table", arena, ObjectType.Table, MaterialType.Wood, new Vector3(42, 0, 14));
		Breakable("Pole", arena, ObjectType.Pole, MaterialType.Iron, new Vector3(-40, 0, 10));
		GameObject trash = Obj("Trash Can", arena);
		trash.transform.position = new Vector3(-42, 0.6f, -12);
		trash.AddComponent<BoxCollider>();
		trash.AddComponent<Rigidbody>().mass = 20;
		trash.AddComponent<SimpleDestructible>();
		// its pivot in the shop behind the pane: DestructibleGlass measures the hit's speed along the contact normal towards it
		GameObject glass = Obj("Shop Window", arena);
		glass.transform.position = new Vector3(0, 1.5f, 70);
		BoxCollider pane = glass.AddComponent<BoxCollider>();
		pane.center = new Vector3(0, 0, -0.5f);
		pane.size = new Vector3(6, 3, 0.2f);
		glass.AddComponent<DestructibleGlass>();

		// a gas cylinder that blows up when a car hits it (ExplosiveObject: its blast is the trigger sphere it turns on)
		GameObject gas = Obj("Gas Cylinder", arena);
		gas.transform.position = new Vector3(-30, 0, 40);
		gas.AddComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
		SphereCollider blast = gas.AddComponent<SphereCollider>();
		blast.isTrigger = true;
		blast.radius = 6;
		blast.enabled = false;
		GameObject gasExplosion = ExplosionParticles("Gas Explosion");
		gas.AddComponent<ExplosiveObject>().explosionParticle = Engine.MakePrefab(gasExplosion);
	}

	// an explosion: particles put on the ground, gone after 5 s (ParticleCollision)
	static GameObject ExplosionParticles(string name)
	{
		GameObject explosion = Obj(name);
		GameObject particles = Obj("Explosion Particles", explosion);
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<ParticleCollision>();
		return explosion;
	}

	static void ExplosionQueueOf(GameObject place, string name, bool main, float time)
	{
		GameObject queue = Obj(name, place);
		ExplosionQueue explosionQueue = queue.AddComponent<ExplosionQueue>();
		explosionQueue.isMainExplosion = main;
		explosionQueue.explosionTime = time;
		for (int i = 0; i < 2; i++)
		{
			GameObject explosion = Obj("Explosion " + (i + 1), queue);
			explosion.AddComponent<Explosion>();
			Obj("Fire", explosion).AddComponent<ParticleEmitter>();
			Obj("Flash", explosion).AddComponent<LensFlare>();
		}
	}

	// ComplexDestructible gives a rigidbody to each child with a renderer
	static void Breakable(string name, GameObject parent, ObjectType type, MaterialType material, Vector3 position)
	{
		GameObject thing = Obj(name, parent);
		thing.transform.position = position;
		for (int i = 0; i < 2; i++)
		{
			GameObject piece = Obj(name + " Piece " + (i + 1), thing);
			piece.transform.localPosition = new Vector3(0, 0.3f + i * 0.6f, 0);
			BoxRenderer(piece, new Vector3(1, 0.5f, 1));
			piece.AddComponent<BoxCollider>().size = new Vector3(1, 0.5f, 1);
		}
		ComplexDestructible destructible = thing.AddComponent<ComplexDestructible>();
		destructible.objectType = type;
		destructible.materialType = material;
	}

	// the items of the arena: power-ups, cash and the explosion triggers
	static void Items()
	{
		GameObject items = Obj("Items");
		ItemType[] types = { ItemType.InfiniteNitro, ItemType.Shield, ItemType.DoubleDamage, ItemType.EMP, ItemType.Cash, ItemType.Cash };
		for (int i = 0; i < types.Length; i++)
			PlaceItem<Item>(types[i] + " " + (i + 1), items, types[i], Quaternion.Euler(0, 30 + i * 60, 0) * new Vector3(0, 1.5f, 15));
		for (int i = 0; i < explosionPlaces.Length; i++)
		{
			ExplosionTriggerItem trigger = PlaceItem<ExplosionTriggerItem>("Trigger " + explosionPlaces[i], items, ItemType.ExplosiveTrigger, Quaternion.Euler(0, 60 + i * 120, 0) * new Vector3(0, 1.5f, 45));
			trigger.explosionPlace = explosionPlaces[i];
			trigger.triggerOrder = i;
		}
	}

	static T PlaceItem<T>(string name, GameObject parent, ItemType type, Vector3 position) where T : Item
	{
		GameObject go = Obj(name, parent);
		go.transform.position = position;
		SphereCollider sphere = go.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = 1;
		T item = go.AddComponent<T>();
		item.itemType = type;
		item.itemPlane = Obj("Item Plane", go);
		return item;
	}

	// the in-game screens, found by ScreenManager under these names
	static void GameScreens(GameObject screens, PlayersManager players)
	{
		// the missions of the round, before a career round (time stopped until Resume)
		GameObject missions = Group("CurrentMissions", screens);
		missions.AddComponent<MissionGUIScreen>();
		MissionsInGameLanguage missionsLanguage = missions.AddComponent<MissionsInGameLanguage>();
		missionsLanguage.missionsTitle = Label("Missions Title", missions, 0, 200);
		missionsLanguage.missionsTitleShadow = Label("Missions Title Shadow", missions, 2, 198);
		MissionRows(missions, 0);
		SimpleButton resume = Button<SimpleButton>("Resume", missions, -100, -175, 200, 50, SimpleButton.Action.Resume);
		missionsLanguage.resumeButton = Label("Resume Text", resume.gameObject, 0, -130);
		missionsLanguage.resumeButtonShadow = Label("Resume Text Shadow", resume.gameObject, 2, -132);

		// "GET READY" while the cinematic cameras run, before GO
		GenericScreen("Get Ready Screen", screens, "Get ready");

		// the tutorial steps TutorialCameraAnimation shows one after the other, with their texts
		TutorialStep<SkipTutorialSteps3Language>(screens, 3);
		TutorialStep<SkipTutorialSteps4Language>(screens, 4);
		TutorialStep<SkipTutorialSteps5Language>(screens, 5);
		TutorialStep<SkipTutorialSteps6Language>(screens, 6);

		// pause (Escape in a career round) and its confirmations
		GameObject pause = Group("Pause", screens);
		pause.AddComponent<GUIScreen>();
		PauseLanguage pauseLanguage = pause.AddComponent<PauseLanguage>();
		pauseLanguage.pause = Label("Pause Title", pause, 0, 200);
		pauseLanguage.pauseShadow = Label("Pause Title Shadow", pause, 2, 198);
		// right of the buttons: the round's missions and their ticks (GameManager and BackButtonPause refresh them)
		MissionRows(pause, 310);
		SimpleButtonPause pauseResume = Button<SimpleButtonPause>("Pause Resume", pause, -100, 75, 200, 50, SimpleButtonPause.Action.Resume);
		pauseLanguage.resume = Label("Pause Resume Text", pauseResume.gameObject, 0, 120);
		pauseLanguage.resumeShadow = Label("Pause Resume Text Shadow", pauseResume.gameObject, 2, 118);
		SimpleButton pauseRestart = Button<SimpleButton>("Pause Restart", pause, -100, 5, 200, 50, SimpleButton.Action.Restart);
		pauseLanguage.restart = Label("Pause Restart Text", pauseRestart.gameObject, 0, 50);
		pauseLanguage.restartShadow = Label("Pause Restart Text Shadow", pauseRestart.gameObject, 2, 48);
		SimpleButton pauseGarage = Button<SimpleButton>("Pause Garage", pause, -100, -65, 200, 50, SimpleButton.Action.Garage);
		pauseLanguage.garage = Label("Pause Garage Text", pauseGarage.gameObject, 0, -20);
		pauseLanguage.garageShadow = Label("Pause Garage Text Shadow", pauseGarage.gameObject, 2, -22);
		SimpleButton pauseOptions = Button<SimpleButton>("Pause Options", pause, -100, -135, 200, 50, SimpleButton.Action.Options);
		Label("Pause Options Text", pauseOptions.gameObject, 0, -90, "Options");
		pauseOptions.gameObject.AddComponent<GenericLanguage>();
		SimpleButton pauseQuit = Button<SimpleButton>("Pause Quit", pause, -100, -205, 200, 50, SimpleButton.Action.Quit);
		pauseLanguage.quit = Label("Pause Quit Text", pauseQuit.gameObject, 0, -160);
		pauseLanguage.quitShadow = Label("Pause Quit Text Shadow", pauseQuit.gameObject, 2, -162);

		GameObject confirmGarage = Confirmation("Confirmation_Garage", screens, out pauseLanguage.warningTittleGarageText, out pauseLanguage.warningTittleGarageTextShadow, out pauseLanguage.confirmationGarageText, out pauseLanguage.warningGarageText);
		FadeOut(confirmGarage);
		SimpleButton toGarage = Button<SimpleButton>("Garage Continue", confirmGarage, -100, -145, 200, 50, SimpleButton.Action.ChangeScene);
		toGarage.sceneName = "Garage";
		pauseLanguage.continueGarage = Label("Garage Continue Text", toGarage.gameObject, 0, -100);
		pauseLanguage.continueGarageShadow = Label("Garage Continue Text Shadow", toGarage.gameObject, 2, -102);

		GameObject confirmRestart = Confirmation("Confirmation_Restart", screens, out pauseLanguage.warningTittleRestartText, out pauseLanguage.warningTittleRestartTextShadow, out pauseLanguage.confirmationRestartText, out pauseLanguage.warningRestartText);
		FadeOut(confirmRestart);
		// "Game" from the arena: SimpleButton loads it again and starts the same round
		SimpleButton restartContinue = Button<SimpleButton>("Restart Continue", confirmRestart, -100, -145, 200, 50, SimpleButton.Action.ChangeScene);
		restartContinue.sceneName = "Game";
		pauseLanguage.continueRestart = Label("Restart Continue Text", restartContinue.gameObject, 0, -100);
		pauseLanguage.continueRestartShadow = Label("Restart Continue Text Shadow", restartContinue.gameObject, 2, -102);

		// quit: from the pause of a career round, or Escape in the tutorial
		GameObject confirmQuit = Confirmation("Confirmation_Quit", screens, out pauseLanguage.warningTittleQuitText, out pauseLanguage.warningTittleQuitTextShadow, out pauseLanguage.confirmationQuitText, out pauseLanguage.warningQuitText);
		ConfirmationQuitLanguage quitLanguage = confirmQuit.AddComponent<ConfirmationQuitLanguage>();
		quitLanguage.question = Label("Quit Question", confirmQuit, 0, 60);
		quitLanguage.questionShadow = Label("Quit Question Shadow", confirmQuit, 2, 58);
		SimpleButtonPause quitYes = Button<SimpleButtonPause>("Quit Yes", confirmQuit, -220, -145, 200, 50, SimpleButtonPause.Action.ConfirmationQuit);
		quitLanguage.yes = Label("Quit Yes Text", quitYes.gameObject, -120, -100);
		quitLanguage.yesShadow = Label("Quit Yes Text Shadow", quitYes.gameObject, -118, -102);
		SimpleButtonPause quitNo = Button<SimpleButtonPause>("Quit No", confirmQuit, 20, -145, 200, 50, SimpleButtonPause.Action.Quit);
		quitLanguage.no = Label("Quit No Text", quitNo.gameObject, 120, -100);
		quitLanguage.noShadow = Label("Quit No Text Shadow", quitNo.gameObject, 122, -102);
		// PauseLanguage fills a "Continue" caption for this screen too; Yes / No are the ones shown
		pauseLanguage.continueQuit = Label("Quit Continue Text", quitYes.gameObject, -120, -80);
		pauseLanguage.continueQuitShadow = Label("Quit Continue Text Shadow", quitYes.gameObject, -118, -82);
		pauseLanguage.continueQuit.enabled = false;
		pauseLanguage.continueQuitShadow.enabled = false;

		RoundOptionsScreens(screens, players);

		GameObject emp = Group("EMP Screen", screens);
		emp.AddComponent<GUIScreen>();
		Pic("EMP Flash", emp, -512, -384, 1024, 768);

		GenericScreen("Win Screen", screens, "You win");
		GenericScreen("Loose Screen", screens, "You lose");

		// what the missions of the round unlocked (ReputationManager.EndRoundReputation)
		GameObject unlocked = Group("UnlockedScreen", screens);
		unlocked.AddComponent<GUIScreen>();
		UnlockedEquipmentScreen unlockedScreen = unlocked.AddComponent<UnlockedEquipmentScreen>();
		unlockedScreen.unlockedBackground = Pic("Unlocked Background", unlocked, -250, -150, 500, 300);
		unlockedScreen.mainText = Label("Unlocked Text", unlocked, 0, 0);
		unlockedScreen.congratulationsText = Label("Congratulations", unlocked, 0, 120);
		unlockedScreen.congratulationsShadow = Label("Congratulations Shadow", unlocked, 2, 118);
		unlockedScreen.blueBg = unlockedScreen.lightGreenBg = unlockedScreen.darkGreenBg = unlockedScreen.orangeBg = unlockedScreen.redBg = unlockedScreen.violetBg = unlockedScreen.yellowBg = Blank(500, 300);
		unlockedScreen.camera3dObjects = Obj("Unlocked Camera", unlocked).AddComponent<Camera>();
		GameObject unlockedParent = Obj("Unlocked Object", unlocked);
		unlockedParent.AddComponent<Animation>();
		unlockedScreen.objectParentTransform = unlockedParent.transform;

		// the end of the round: ReputationManager shows it once the stars are counted
		EndRoundScreen(screens);

		GameObject loading = Group("LoadingSceneScreen", screens);
		loading.AddComponent<GUIScreen>();
		loading.AddComponent<LoadingLanguage>().loadingLanguage = Label("Loading Text", loading, 0, 0);
	}

	// the round's three missions that MissionPause fills (background, symbol, text), with the ticks it shows for those done;
	// x from the middle of the screen. The last built is MissionPause.instance, whose ticks GameManager refreshes
	static void MissionRows(GameObject screen, float x)
	{
		MissionPause missionPause = screen.AddComponent<MissionPause>();
		GUITexture[] backgrounds = new GUITexture[3], symbols = new GUITexture[3];
		GUIText[] missionTexts = new GUIText[3];
		Transform[] completed = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject row = Group("Mission " + (i + 1), screen);
			backgrounds[i] = Pic("Mission Background " + (i + 1), row, x - 200, 100 - i * 70, 400, 60);
			symbols[i] = Pic("Mission Symbol " + (i + 1), row, x - 190, 106 - i * 70, 48, 48);
			missionTexts[i] = Label("Mission Text " + (i + 1), row, x - 130, 130 - i * 70);
			completed[i] = Pic("Mission Completed " + (i + 1), row, x + 150, 106 - i * 70, 48, 48).transform;
			completed[i].gameObject.active = false;
		}
		missionPause.backgroundMissionOne = backgrounds[0];
		missionPause.backgroundMissionTwo = backgrounds[1];
		missionPause.backgroundMissionThree = backgrounds[2];
		missionPause.symbolMissionOne = symbols[0];
		missionPause.symbolMissionTwo = symbols[1];
		missionPause.symbolMissionThree = symbols[2];
		missionPause.missionTextOne = missionTexts[0];
		missionPause.missionTextTwo = missionTexts[1];
		missionPause.missionTextThree = missionTexts[2];
		missionPause.missionCompletedOneTexture = completed[0];
		missionPause.missionCompletedTwoTexture = completed[1];
		missionPause.missionCompletedThreeTexture = completed[2];
		missionPause.completedTexture = Blank(48, 48);
	}

	// Options from the pause, laid out from the screen centre as the garage's: its rows, with the round's own sound, music and
	// quality (SoundOnGame, MusicOnGame, QualityOnGame, which leave the garage's theme alone), and the "Avatar Selection" and
	// "LanguageSelector" screens its avatar and language rows open. Awake with the scene (ChangeOptionsOnGame reads the
	// MoveAvatarTextures2 of the avatar screen, built after the options, whose Avatar it sets)
	static void RoundOptionsScreens(GameObject screens, PlayersManager players)
	{
		GameObject centred = Obj("Options Screens", screens);
		centred.transform.position = new Vector3(0.5f, 0.5f, 0f);

		GameObject screen = Obj("Options", centred);
		GUIScreenOptions optionsScreen = screen.AddComponent<GUIScreenOptions>();
		OptionsManager manager = Group("Options Manager", screen).AddComponent<OptionsManager>();
		manager.selectedButtonTex = Blank(100, 40);
		manager.unselectedButtonTex = Blank(100, 40);
		manager.selectedAreaTex = Blank(560, 50);
		manager.unselectedAreaTex = Blank(560, 50);
		manager.selectedCheckBox = Blank(40, 40, "Checked");
		manager.unselectedCheckBox = Blank(40, 40, "Unchecked");
		manager.selectedLeftArrow = manager.unselectedLeftArrow = manager.selectedRightArrow = manager.unselectedRightArrow = Blank(40, 40);
		manager.selectedLabel = new Color(1f, 0.85f, 0.2f, 1f);
		manager.unselectedLabel = Color.white;
		manager.optionsLabel = Label("Options Title", screen, -60, 250);
		manager.optionsLabelShadow = Label("Options Title Shadow", screen, -59, 249);
		// as in the garage: the avatar row is armed when the title's fade ends (GUIScreenOptions.OnCompleteShow); the pause stops time
		ScreenFade(manager.optionsLabel.gameObject, TweenGUI.TweenAction.Show, 1f);
		manager.optionsLabel.GetComponent<TweenGUI>().values["ignoretimescale"] = true;

		LanguageRow(screen, manager);

		OptionRows(screen, typeof(SoundOnGame), typeof(MusicOnGame), typeof(QualityOnGame));

		AvatarRow(screen, optionsScreen).AddComponent<ChangeOptionsOnGame>();

		SimpleButton backToPause = Button<SimpleButton>("Options Back", screen, -100, -205, 200, 50, SimpleButton.Action.Pause);
		Label("Options Back Text", backToPause.gameObject, 0, -160, "Back");
		backToPause.gameObject.AddComponent<GenericLanguage>();

		AvatarSelectionScreen(centred, null, players);
		foreach (TweenGUI tween in centred.transform.FindChild("Avatar Selection").GetComponentsInChildren<TweenGUI>(true))
			tween.values["ignoretimescale"] = true;
		LanguageSelectorScreen(centred);
	}

	// the end of the round: the rank (EndRoundScreen), the round's cash by kind (EndRoundScreenDescription) and their titles;
	// rank and cash fill themselves in their Awake, so they wait inactive until the screen first shows
	static void EndRoundScreen(GameObject screens)
	{
		GameObject endRound = Group("EndRound", screens);
		endRound.AddComponent<GUIScreen>();
		EndRoundScreenLanguage language = endRound.AddComponent<EndRoundScreenLanguage>();
		language.tournament = Label("Tournament", endRound, -300, 300);
		language.tournamentShadow = Label("Tournament Shadow", endRound, -298, 298);
		language.round = Label("Round", endRound, -100, 300);
		language.roundShadow = Label("Round Shadow", endRound, -98, 298);
		language.roundWinner = Label("Round Winner", endRound, -300, 250);
		language.roundWinnerShadow = Label("Round Winner Shadow", endRound, -298, 248);
		language.lastScore = Label("Last Score", endRound, 100, 250);
		// above the screen (y 1) until EndRoundScreen moves it to y 0 on a new high score (its hit_type): then 220 above the middle
		language.newHighScore = Label("New High Score", endRound, 100, 604);
		language.newHighScore.transform.position = new Vector3(0.5f, 1f, 1f);
		FadeOut(endRound);

		GameObject rank = Group("Rank", endRound);
		EndRoundScreen ranking = rank.AddComponent<EndRoundScreen>();
		ranking.endRoundPlayerWinner = RankLine("Winner Line", 2);
		ranking.endRoundPlayer = RankLine("Player Line", 4);
		ranking.hit_type = language.newHighScore.transform;
		ranking.arrayPlayers = new Transform[11];
		ranking.playerName = Label("Winner Name", rank, -300, 200);
		ranking.playerName2 = Label("Last Player Name", rank, -300, -200);
		ranking.totalScore = Label("Total Score", rank, 100, 200);
		ranking.redFont = ranking.fontRedMaterialRe = ranking.fontRedMaterialBd = Blank("Red Font");
		rank.active = false;

		// the labels of the cash lines: GenericLanguage keys
		GameObject captions = Group("Cash Captions", endRound);
		Label("Wrecked Cars Caption", captions, 150, -80, "Wrecked cars");
		Label("Objects Crushed Caption", captions, 150, -105, "Objects crushed");
		Label("Explosion Bonus Caption", captions, 150, -140, "Explosion bonus");
		Label("Cash Found Caption", captions, 150, -172, "Cash found");
		Label("Total Caption", captions, 150, 200, "Total");
		captions.AddComponent<GenericLanguage>();

		GameObject cash = Group("Cash Lines", endRound);
		EndRoundScreenDescription description = cash.AddComponent<EndRoundScreenDescription>();
		description.wreckedCarsText = Label("Wrecked Cars", cash, 300, -80);
		description.objectsCrushedText = Label("Objects Crushed", cash, 300, -105);
		description.explosionBonusText = Label("Explosion Bonus", cash, 300, -140);
		description.cashFoundText = Label("Cash Found", cash, 300, -172);
		description.roundNumberText = Label("Round Number", cash, 0, 300);
		description.roundNumberShadowText = Label("Round Number Shadow", cash, 2, 298);
		Transform puff = Engine.MakePrefab(Pic("Puff", null, 0, 0, 18, 18).gameObject).transform;
		description.objectsDestroyed = description.enemysDestroyed = description.itensFound = description.explosionFound = description.itensCashFound = puff;
		description.arrayObjectsDestroyed = new Transform[200];
		description.arrayenemysDestroyed = new Transform[20];
		description.arrayItensFound = new Transform[100];
		description.arraycashFound = new Transform[100];
		description.arrayexplosionFound = new Transform[100];
		Texture2D icon = Blank(30, 28, "Icon");
		description.chairsDestroyedTexture = description.tablesDestroyedTexture = description.polesDestroyedTexture = description.trashesDestroyedTexture = description.toiletDestroyedTexture = description.contructionHouseDestroyedTexture = icon;
		description.pipesDestroyedTexture = description.fencesDestroyedTexture = description.cavaleteDestroyedTexture = description.gasBombDestroyedTexture = description.parkDestroyedTexture = description.constructionDestroyedTexture = icon;
		description.coneDestroyedTexture = description.shoppingKartTexture = icon;
		description.iconTorino = description.iconTruck = description.iconVan = description.iconHotRod = description.iconJeep = icon;
		description.iconDouble = description.iconShield = description.iconNitro = description.iconEmp = description.iconTrigger = description.iconCash = icon;
		description.iconGas = description.iconBurger = description.iconContruction = description.item = description.explosion = description.cash = icon;
		cash.active = false;

		SimpleButton endToGarage = Button<SimpleButton>("EndRound Continue", endRound, -100, -325, 200, 50, SimpleButton.Action.ChangeScene);
		endToGarage.sceneName = "Garage";
		Label("EndRound Continue Text", endToGarage.gameObject, 0, -280, "Continue");
		endToGarage.gameObject.AddComponent<GenericLanguage>();
	}

	// a line of the rank: the avatar, then its texts (name, place, place shadow, cash)
	static Transform RankLine(string name, int texts)
	{
		GUITexture line = Pic(name, null, 0, 0, 36, 36);
		string[] names = { "Name", "Place", "Place Shadow", "Cash" };
		for (int i = 0; i < texts; i++)
			Label(names[i], line.gameObject, 0, 0);
		return Engine.MakePrefab(line.gameObject).transform;
	}

	// the hide tween of a screen whose button loads a scene: the button's coroutine (GameManager.LoadScene) waits 0.5 s
	// after showing "LoadingSceneScreen", which hides this screen; the screen stays on while it fades
	static void FadeOut(GameObject screen)
	{
		TweenGUI tween = Obj("Fade Out", screen).AddComponent<TweenGUI>();
		tween.action = TweenGUI.TweenAction.Hide;
		tween.type = iTweenEvent.TweenType.FadeTo;
		tween.values["alpha"] = 0f;
		tween.values["time"] = 0.6f;
		// also hidden with time stopped (a confirmation's Back to the pause)
		tween.values["ignoretimescale"] = true;
	}

	// a tutorial step screen with its two texts
	static T TutorialStep<T>(GameObject screens, int step) where T : MonoBehaviour
	{
		GameObject screen = Group("Tutorial Step " + step, screens);
		screen.AddComponent<TutorialStepsScreen>();
		T language = screen.AddComponent<T>();
		GUIText text = Label("Step Text", screen, 0, -200);
		GUIText shadow = Label("Step Text Shadow", screen, 2, -202);
		typeof(T).GetField("step").SetValue(language, text);
		typeof(T).GetField("stepShadow").SetValue(language, shadow);
		return language;
	}

	// a screen of one text translated by GenericLanguage (its lower-cased text is the key)
	static GameObject GenericScreen(string name, GameObject screens, string text)
	{
		GameObject screen = Group(name, screens);
		screen.AddComponent<GUIScreen>();
		Label(name + " Text", screen, 0, 100, text);
		Label(name + " Text Shadow", screen, 2, 98, text);
		screen.AddComponent<GenericLanguage>();
		return screen;
	}

	// a confirmation screen: warning title, question and warning (PauseLanguage), and the way back to the pause
	static GameObject Confirmation(string name, GameObject screens, out GUIText title, out GUIText titleShadow, out GUIText question, out GUIText warning)
	{
		GameObject screen = Group(name, screens);
		screen.AddComponent<GUIScreen>();
		title = Label(name + " Title", screen, 0, 200);
		titleShadow = Label(name + " Title Shadow", screen, 2, 198);
		question = Label(name + " Question", screen, 0, 100);
		warning = Label(name + " Warning", screen, 0, 20);
		Button<BackButtonPause>(name + " Back", screen, -100, -225, 200, 50, BackButtonPause.Action.BackToPause);
		return screen;
	}

	// the HUD of a round: health and nitro, cash, radar, power-up names, slams, respawn, tutorial texts
	static void Hud(GameObject hud)
	{
		MinimapRadar radar = Obj("MinimapRadar", hud).AddComponent<MinimapRadar>();
		radar.radarBG = Blank(200, 200, "Radar");
		radar.radarBG2 = Blank(200, 200, "Radar Frame");
		radar.blip = Blank(16, 16, "Blip");
		radar.mapScale = 1;
		radar.mapSizePercent = 20;
		radar.radarLocation = MinimapRadar.radarLocationValues.bottomLeft;

		GameObject healthNitro = Obj("HealthNitro", hud);
		HealthNitro bars = healthNitro.AddComponent<HealthNitro>();
		bars.nitroParticleSystem = Obj("Nitro Full", healthNitro).AddComponent<ParticleSystem>();
		bars.healthMaskMesh = MaskMesh("Health Mask", healthNitro);
		bars.nitroMaskMesh = MaskMesh("Nitro Mask", healthNitro);
		bars.healthColor = Color.green;
		bars.nitroColor = Color.red;

		GameObject healthNitroPaused = Obj("HealthNitroPaused", hud);
		healthNitroPaused.AddComponent<HealthNitroPaused>().nitroMaxParticle = Obj("Nitro Max", healthNitroPaused).AddComponent<ParticleSystem>();

		MoneyCounterGUI money = Obj("MoneyCounterGUI", hud).AddComponent<MoneyCounterGUI>();
		money.textureBG = Blank(128, 64, "Cash");
		money.textureBGBonus = Blank(128, 64, "Cash Bonus");
		money.textStyle = new GUIStyle();
		money.textStyleBonus = new GUIStyle();
		money.horizontalAlignment = AlignmentHorziontal.Right;
		money.verticalAlignment = AlignmentVertical.Top;
		money.pixelOffSet = new Vector2(-300, 40);
		money.pixelOffSetBonus = new Vector2(-300, 120);
		money.cashTextColor = Color.green;
		money.cashShadowColor = Color.black;

		GameObject powerUps = Obj("PowerUpsOverNitro", hud);
		PowerUpsOverNitro powerUpNames = powerUps.AddComponent<PowerUpsOverNitro>();
		// from the right edge: PowerUpsOverNitro slides them out past it (x offset 100, 150) and back in to these offsets
		powerUpNames.text = Label("PowerUp Name", powerUps, -250, -300);
		powerUpNames.shadow = Label("PowerUp Name Shadow", powerUps, -248, -302);
		powerUpNames.text.transform.position = powerUpNames.shadow.transform.position = new Vector3(1f, 0.5f, 1f);

		AdvancedSlamGUI slam = Obj("AdvancedSlamGUI", hud).AddComponent<AdvancedSlamGUI>();
		slam.textStyle = new GUIStyle();
		slam.textStyleB = new GUIStyle();
		slam.slamBackGround = Blank(256, 128, "Slam");
		slam.slamLight = Blank(128, 64, "Light Slam");
		slam.slamHeavy = Blank(128, 64, "Heavy Slam");
		slam.slamVicious = Blank(128, 64, "Vicious Slam");
		slam.verticalAlignment = AlignmentVertical.Top;
		slam.pixelOffSet = new Vector2(0, 150);
		GUISlamControler slams = Obj("GUISlamControler", hud).AddComponent<GUISlamControler>();
		slams.slamShow = slam;

		CompletedMissionScreenManager completedMissions = Obj("CompletedMissionScreenManager", hud).AddComponent<CompletedMissionScreenManager>();
		completedMissions.backGround = Blank(512, 128, "Mission Completed");
		completedMissions.backGround2 = Blank(400, 96, "Mission Completed Name");
		completedMissions.textStyle = new GUIStyle();
		completedMissions.backStar = Blank(64, 64, "Star Back");
		completedMissions.star = Blank(64, 64, "Star");

		GameObject respawn = Obj("RespawnMessage", hud);
		respawn.transform.position = new Vector3(0.5f, 0.3f, 0);
		respawn.AddComponent<GUIText>();
		RespawnMessage respawnMessage = respawn.AddComponent<RespawnMessage>();
		respawnMessage.threshold = 1;
		respawn.AddComponent<RespawnLanguage>().guiT = respawn.guiText;

		// the tutorial's "This is you" / "This is your enemy": off until TutorialCameraAnimation shows them
		ThisIsYouTextLanguage thisIsYou = Group("This Is You", hud).AddComponent<ThisIsYouTextLanguage>();
		thisIsYou.thisIsYou = Label("This Is You Text", thisIsYou.gameObject, 0, 150);
		thisIsYou.thisIsYouShadow = Label("This Is You Text Shadow", thisIsYou.gameObject, 2, 148);
		thisIsYou.thisIsYou.enabled = thisIsYou.thisIsYouShadow.enabled = false;
		ThisIsYourEnemyTextLanguage thisIsYourEnemy = Group("This Is Your Enemy", hud).AddComponent<ThisIsYourEnemyTextLanguage>();
		thisIsYourEnemy.thisIsYourEnemy = Label("This Is Your Enemy Text", thisIsYourEnemy.gameObject, 0, 150);
		thisIsYourEnemy.thisIsYourEnemyShadow = Label("This Is Your Enemy Text Shadow", thisIsYourEnemy.gameObject, 2, 148);
		thisIsYourEnemy.thisIsYourEnemy.enabled = thisIsYourEnemy.thisIsYourEnemyShadow.enabled = false;

		// the tutorial's skip button, there only when the round to come is the tutorial
		SimpleButtonPause skip = Button<SimpleButtonPause>("SkipTutorial", hud, 250, -355, 200, 50, SimpleButtonPause.Action.SkipTutorial);
		SkipTutorialLanguage skipLanguage = skip.gameObject.AddComponent<SkipTutorialLanguage>();
		skipLanguage.skip = Label("Skip Text", skip.gameObject, 400, -310);
		skipLanguage.skipShadow = Label("Skip Text Shadow", skip.gameObject, 402, -312);
		skip.gameObject.active = TournamentManager.instance == null || TournamentManager.instance.isTutorial();

		// the end of the round: fades and the cameras over the cars that are left (on an active object: it runs coroutines)
		Obj("EndRound Event", hud).AddComponent<EndRound>();

		// the stars of the missions done, at the end of the round (ReputationManager.EndRoundReputation)
		ReputationScreenManager reputation = Group("ReputationScreenManager", hud).AddComponent<ReputationScreenManager>();
		reputation.star = Pic("Reputation Star", reputation.gameObject, 0, 0, 64, 64);
		reputation.backStar = reputation.frontStar = reputation.particleTexture = Blank(64, 64, "Star");
		reputation.starsBackGround = reputation.missionBackGround = reputation.missionAreaBackGround = reputation.levelUpBackGround = Blank(256, 128, "Reputation");
		reputation.mainFontStyle = new GUIStyle();
		reputation.missionFontStyle = new GUIStyle();
		reputation.starsFontStyle = new GUIStyle();
	}

	// the car of one CarType: what CarEntity, CarControl, CarSounds, CarDamage2 and the rest look up
	static GameObject CarPrefab(CarType type)
	{
		GameObject car = Obj("Car " + type);
		car.AddComponent<Rigidbody>().mass = 1500;
		// CarControl drives the car and pulls it back down itself
		car.rigidbody.useGravity = false;

		// two levels down, as Item and ExplosiveObject read the car from collider.transform.parent.parent
		GameObject colliders = Obj("Colliders", car);
		BoxCollider body = Obj("Body1", colliders).AddComponent<BoxCollider>();
		body.center = new Vector3(0, 0.8f, 0);
		body.size = new Vector3(2, 1.4f, 4.4f);
		body.gameObject.layer = 10;

		// the painted parts (Player.SetPaintJob: first material the paint, the others the glass) and the equipment stages
		GameObject parts = Obj("Car Parts", car);
		MeshFilter bodyMesh = PaintedPart("Body", parts, CarPartType.Body);
		MeshFilter hood = PaintedPart("Hood", parts, CarPartType.Hood);
		hood.transform.localPosition = new Vector3(0, 1, 1.6f);
		hood.gameObject.AddComponent<Rigidbody>();
		hood.gameObject.AddComponent<ConfigurableJoint>();
		hood.gameObject.AddComponent<DestroyableCarPart>();
		PaintedPart("TailGate", parts, CarPartType.TailGate).transform.localPosition = new Vector3(0, 1, -2f);
		Stages("Engine", parts, 3);
		Stages("ExoArmor", parts, 3);
		Stages("Nitro", parts, 3);
		Stages("Tires", parts, 4);
		GameObject empParts = Obj("Car Parts EMP", car);
		BoxRenderer(Obj("EMP Body", empParts), Vector3.one);

		CarEntity entity = car.AddComponent<CarEntity>();
		entity.carPartsTransform = parts.transform;
		entity.carPartsEmp = empParts.transform;
		entity.nitroLeftParticle = Obj("Nitro Left", car).AddComponent<ParticleSystem>();
		entity.nitroRightParticle = Obj("Nitro Right", car).AddComponent<ParticleSystem>();
		GameObject damage = Obj("Damage Particles", car);
		foreach (string particle in new string[] { "Fire", "Smoke", "Sparks" })
			Obj(particle, damage).AddComponent<ParticleSystem>();
		entity.particleDamageHolder = damage.transform;

		// the garage's camera positions, also the cinematic cameras before a career round
		GameObject cameras = Obj("Cameras Garage", car);
		string[] sections = { "Engine", "Exo Armor", "Tires", "Nitro", "Paintjob" };
		Transform[] cameraPositions = new Transform[sections.Length];
		for (int i = 0; i < sections.Length; i++)
		{
			GameObject position = Obj(sections[i] + " Camera Position", cameras);
			position.transform.localPosition = Quaternion.Euler(0, 45 + i * 70, 0) * new Vector3(0, 1.5f, 6);
			position.transform.LookAt(car.transform.position + Vector3.up);
			position.AddComponent<Camera>();
			cameraPositions[i] = position.transform;
		}

		GameObject healthBar = Obj("Health Bar", car);
		healthBar.transform.localPosition = new Vector3(0, 2.5f, 0);
		BoxRenderer(healthBar, new Vector3(1, 0.1f, 0.01f));
		healthBar.AddComponent<HealthBar>().lookAt = true;

		foreach (bool rear in new bool[] { false, true })
		{
			GameObject light = Obj(rear ? "Rear Light" : "Front Light", car);
			light.transform.localPosition = new Vector3(0, 0.8f, rear ? -2.2f : 2.2f);
			light.AddComponent<LensFlare>();
			light.AddComponent<CarFlare>().isRear = rear;
		}

		car.AddComponent<CarControl>();
		car.AddComponent<CarVisuals>();
		car.AddComponent<CarDamage2>().optionalMeshList = new MeshFilter[] { bodyMesh };
		CarSounds sounds = car.AddComponent<CarSounds>();
		sounds.crashSound = Obj("Crash Sound", car).AddComponent<AudioSource>();
		sounds.engineSound = Obj("Engine Sound", car).AddComponent<AudioSource>();
		sounds.nitroSound = Obj("Nitro Sound", car).AddComponent<AudioSource>();
		sounds.skidmarkSound = Obj("Skidmark Sound", car).AddComponent<AudioSource>();
		CarCinematicCameras cinematic = car.AddComponent<CarCinematicCameras>();
		cinematic.garageCameras = cameraPositions;
		cinematic.carEntity = entity;
		return Engine.MakePrefab(car);
	}

	// a painted part: a small mesh and its renderer (paint and glass)
	static MeshFilter PaintedPart(string name, GameObject parent, CarPartType type)
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<CarPart>().carPart = type;
		MeshRenderer renderer = BoxRenderer(go, new Vector3(2, 1, 4));
		renderer.materials = new Material[] { Blank(name + " Paint"), Blank(name + " Glass") };
		return go.GetComponent<MeshFilter>();
	}

	// the stages of one equipment (CarEntity.GetCarPartsByType): only the equipped one shows
	static void Stages(string name, GameObject parts, int count)
	{
		GameObject group = Obj(name, parts);
		for (int i = 0; i < count; i++)
		{
			GameObject stage = Obj(name + " " + i, group);
			BoxRenderer(stage, new Vector3(0.5f, 0.5f, 0.5f));
			stage.active = i == 0;
		}
	}

	// a box mesh with a renderer and a blank material
	static MeshRenderer BoxRenderer(GameObject go, Vector3 size)
	{
		go.AddComponent<MeshFilter>().mesh = BoxMesh(size);
		MeshRenderer renderer = go.AddComponent<MeshRenderer>();
		renderer.material = Blank(go.name);
		return renderer;
	}

	static Mesh BoxMesh(Vector3 size)
	{
		Mesh mesh = new Mesh();
		Vector3 e = size * 0.5f;
		mesh.vertices = new Vector3[] {
			new Vector3(-e.x, -e.y, -e.z), new Vector3(e.x, -e.y, -e.z), new Vector3(e.x, e.y, -e.z), new Vector3(-e.x, e.y, -e.z),
			new Vector3(-e.x, -e.y, e.z), new Vector3(e.x, -e.y, e.z), new Vector3(e.x, e.y, e.z), new Vector3(-e.x, e.y, e.z) };
		mesh.triangles = new int[] { 0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 3, 6, 2, 3, 7, 6, 0, 4, 7, 0, 7, 3, 1, 2, 6, 1, 6, 5 };
		mesh.RecalculateBounds();
		return mesh;
	}

	// HealthNitro's mask: a mesh it rewrites
	static MeshFilter MaskMesh(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		MeshFilter filter = go.AddComponent<MeshFilter>();
		filter.mesh = new Mesh();
		go.AddComponent<MeshRenderer>().material = Blank(name);
		return filter;
	}

	static PlayerAvatar AvatarOf(string name)
	{
		PlayerAvatar avatar = new PlayerAvatar();
		avatar.bigAvatar = Blank(256, 256);
		avatar.bigAvatar.name = name;
		avatar.smallAvatar = Blank(64, 64);
		avatar.smallAvatar.name = name + " Small";
		return avatar;
	}

	static Texture2D Blank(int width, int height, string name = "")
	{
		Texture2D texture = new Texture2D(width, height);
		texture.name = name;
		return texture;
	}

	static Material Blank(string name)
	{
		Material material = new Material(Shader.Find("Diffuse"));
		material.name = name;
		return material;
	}
}
