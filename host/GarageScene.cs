using UnityEngine;

// "Garage": the menus between rounds. Sections the camera flies to, each showing its screen; the upgrade shop;
// the round, avatar and mission lists; options and the language choice. GUI elements are laid out from the
// screen centre, as the scripts' pixelInsets expect.
public static partial class Scenes
{
	// shop tabs in EquipmentType order (ActiveMenu.tabs[(int)type]), with the stages ActiveMenu.names lists
	static readonly string[] shopTabNames = { "Armor", "Engine", "Wheels", "Nitro", "Paint", "Car" };
	/// <summary>
	/// This is the number of GarageUpgradePart a tab gets. Each stage also indexes
	/// tab.initialPositionsEquipments, so a count above that array's length throws while the scene
	/// is built.
	/// </summary>
	static readonly int[] shopTabStages = { 3, 3, 4, 3, 5, 5 };

	static void Garage()
	{
		// PlayersManager's Garage branch (the duplicate of the kept managers) calls UpgradeManager.instance.LoadSavedState
		// in its Awake, which may change the car through ChangeCarManager: these wake first
		GameObject garageManagers = Obj("Garage Managers");
		// Added before Managers() runs, so that both are on the scene when the duplicate
		// PlayersManager wakes.
		garageManagers.AddComponent<UpgradeManager>();
		garageManagers.AddComponent<ChangeCarManager>();

		GameObject managers = Managers();

		// PlayersManager.ChangePlayerCar (the Car tab) clears CarMain.instance.playerCar
		garageManagers.AddComponent<CarMain>();

		GameObject mainCamera = MainCamera();
		mainCamera.AddComponent<BlurEffect>();
		mainCamera.AddComponent<GarageCamera>();
		// This is the same spot as the Main Menu section's camera position, so the first frame
		// already shows the main menu view.
		mainCamera.transform.position = new Vector3(0f, 3f, -8f);

		// where PlayersManager.CreatePlayerCar puts the car (GetAvailablePosition: not at the origin)
		GameObject carSpot = Obj("Car Spot");
		carSpot.transform.position = new Vector3(0f, 0.5f, 0f);
		carSpot.AddComponent<StartPosition>().isPlayerPosition = true;

		GameObject cheats = Obj("Cheats");
		cheats.AddComponent<Cheat>();
		cheats.AddComponent<Cheat1>();

		// the lift the car rises on in the shop
		GameObject liftHolder = Obj("Garage Lift");
		GameObject lift = Obj("Lift", liftHolder);
		Animation liftAnimation = lift.AddComponent<Animation>();
		// playAutomatically is off, so the lift does not rise when the scene wakes.
		liftAnimation.clip = new AnimationClip { name = "GarageLiftAnimation", length = 2f };
		liftAnimation.playAutomatically = false;
		GarageLift garageLift = liftHolder.AddComponent<GarageLift>();
		garageLift.lift = lift;

		// sections: where the camera goes and which screen shows (GarageGUISection.Enable); named as their screens, so that
		// the car's own camera positions ("<section> Camera Position", CarEntity.GetCameraBySectionName) come first
		GameObject sections = Obj("Sections");
		// Main Menu is the only section without a parent section. Every other section points back
		// to it, which is where the Back buttons and Escape lead.
		GarageGUISection mainMenu = GarageSection("Main Menu", sections, SectionType.MainMenu, null, garageLift, new Vector3(0f, 3f, -8f), carSpot);
		GarageGUISection career = GarageSection("Career", sections, SectionType.Career, mainMenu, garageLift, new Vector3(-6f, 3f, -2f), carSpot);
		GarageGUISection garage = GarageSection("Garage", sections, SectionType.Garage, mainMenu, garageLift, new Vector3(3f, 2f, -5f), carSpot);
		// The main menu's "garage" button leads to this shop section, not to the Garage section.
		GarageGUISection shop = GarageSection("Paintjob", sections, SectionType.PaintJob, mainMenu, garageLift, new Vector3(2.5f, 1.5f, -4.5f), carSpot);
		GarageGUISection howToPlay = GarageSection("How To Play", sections, SectionType.HowToPlay, mainMenu, garageLift, new Vector3(0f, 5f, 6f), carSpot);
		GarageGUISection options = GarageSection("Options", sections, SectionType.Options, mainMenu, garageLift, new Vector3(6f, 3f, -2f), carSpot);
		GarageGUISection missions = GarageSection("Missions", sections, SectionType.Missions, mainMenu, garageLift, new Vector3(-4f, 4f, 4f), carSpot);
		GarageGUISection repair = GarageSection("Repair Car", sections, SectionType.RepairCar, mainMenu, garageLift, new Vector3(-2.5f, 1.5f, -4.5f), carSpot);
		GarageGUISection quit = GarageSection("Quit", sections, SectionType.Confimation_Quit, mainMenu, garageLift, new Vector3(0f, 6f, -10f), carSpot);
		// The lift keeps the Garage section, not the shop it rises for.
		garageLift.garageSection = garage;

		// the 3D items of the main menu room, lit when the mouse is over them
		Garage3DItem(mainMenu.gameObject, "Career Board", career, new Vector3(-4f, 2f, 3f));
		// It sits at the car spot's position, so clicking the car on its lift opens the shop.
		Garage3DItem(mainMenu.gameObject, "Car Lift", shop, new Vector3(0f, 0.5f, 0f));

		// the car's parts, clicked in the garage section; named as the car's camera positions ("<part> Camera Position")
		GameObject categories = Obj("Upgrade Categories", garage.gameObject);
		categories.AddComponent<GarageUpgradeCategoryManager>();
		foreach (string category in new[] { "Engine", "Exo Armor", "Tires", "Nitro" })
			Obj(category, categories).AddComponent<GarageUpgradeCategory>();

		GameObject screens = Obj("Screens");
		// At viewport (0.5, 0.5) every child pixelInset is measured from the screen centre.
		// Positions of 2 or -1 elsewhere put a panel a full screen width or more off to the side.
		screens.transform.position = new Vector3(0.5f, 0.5f, 0f);

		// the shop wakes with the scene (SimpleButton's ChangeToSection needs ActiveMenu.instance), then ScreenManager
		// hides every screen; the others wake when first shown
		ShopScreen(screens, mainMenu);

		Obj("ScreenManager").AddComponent<ScreenManager>();

		MainMenuScreen(screens, career, shop, howToPlay, options, missions, quit);
		CareerScreen(screens);
		GarageScreen(screens, shop);
		HowToPlayScreen(screens, howToPlay);
		OptionsScreen(screens);
		AvatarSelectionScreen(screens, options, managers.GetComponentInChildren<PlayersManager>());
		LanguageSelectorScreen(screens);
		MissionsScreen(screens);
		RepairScreen(screens);
		QuitScreen(screens, mainMenu);
		GameObject loadingScreen = Screen("LoadingSceneScreen", screens);
		loadingScreen.AddComponent<LoadingLanguage>().loadingLanguage = Label("Loading Text", loadingScreen, -50, 0, "Loading");

		// the wallet, shown over every section
		GameObject hud = Obj("Garage HUD");
		// The HUD is centred the same way as "Screens", so the cash label at (380, 350) sits near
		// the top right.
		hud.transform.position = new Vector3(0.5f, 0.5f, 0f);

		GarageCameraManager cameraManager = Obj("GarageCameraManager").AddComponent<GarageCameraManager>();
		// Each shadow label is one pixel right of and one pixel below its text, here (381, 349)
		// against (380, 350). The same offset is used throughout.
		cameraManager.cashText = Label("Cash", hud, 380, 350);
		cameraManager.cashTextShadow = Label("Cash Shadow", hud, 381, 349);
		cameraManager.mainMenuSection = mainMenu;
		cameraManager.repairCarSection = repair;
		cameraManager.garageSection = garage;
		cameraManager.garageLift = garageLift;
	}

	/// <summary>
	/// Creates a section and its "&lt;name&gt; Camera Position" child, placed at cameraAt and aimed
	/// at lookAt, and wires the shared lift and the parent section into it.
	/// </summary>
	static GarageGUISection GarageSection(string name, GameObject parent, SectionType type, GarageGUISection parentSection, GarageLift lift, Vector3 cameraAt, GameObject lookAt)
	{
		GameObject go = Obj(name, parent);
		Transform cameraPosition = Obj(name + " Camera Position", go).transform;
		cameraPosition.position = cameraAt;
		// cameraAt is a world position, and lookAt must not be null. Every section in this scene
		// aims at the car spot.
		cameraPosition.LookAt(lookAt.transform);
		GarageGUISection section = go.AddComponent<GarageGUISection>();
		section.sectionType = type;
		section.parentSection = parentSection;
		section.garageLift = lift;
		section.cameraPosition = cameraPosition;
		return section;
	}

	/// <summary>
	/// This is a clickable object of the main menu room. The BoxCollider gives the mouse something
	/// to hit, and the child light is the spot the item turns on under the mouse.
	/// </summary>
	static void Garage3DItem(GameObject parent, string name, GarageGUISection section, Vector3 at)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = at;
		go.AddComponent<BoxCollider>();
		Light spot = Obj(name + " Light", go).AddComponent<Light>();
		Garage3DItem item = go.AddComponent<Garage3DItem>();
		item.spotLight = spot;
		item.actionToExecute = ActionType.ChangeToSection;
		item.section = section;
	}

	// ---------- screens ----------

	static void MainMenuScreen(GameObject screens, GarageGUISection career, GarageGUISection shop, GarageGUISection howToPlay, GarageGUISection options, GarageGUISection missions, GarageGUISection quit)
	{
		GameObject screen = Screen("Main Menu", screens);
		// captions are language keys, put in the chosen language by GenericLanguage
		GameObject buttons = Group("Main Menu Buttons", screen);
		buttons.AddComponent<GenericLanguage>();
		// The buttons are 60 pixels apart, from y 150 down to -150. The captions are language
		// keys, not shown text.
		Button<SimpleButton>("Career Button", buttons, -100, 150, 200, 50, SimpleButton.Action.ChangeToSection, career, "career");
		Button<SimpleButton>("Garage Button", buttons, -100, 90, 200, 50, SimpleButton.Action.ChangeToSection, shop, "garage");
		Button<SimpleButton>("How To Play Button", buttons, -100, 30, 200, 50, SimpleButton.Action.ChangeToSection, howToPlay, "how to play");
		Button<SimpleButton>("Options Button", buttons, -100, -30, 200, 50, SimpleButton.Action.ChangeToSection, options, "options");
		Button<SimpleButton>("Missions Button", buttons, -100, -90, 200, 50, SimpleButton.Action.ChangeToSection, missions, "missions");
		Button<SimpleButton>("Quit Button", buttons, -100, -150, 200, 50, SimpleButton.Action.ChangeToSection, quit, "quit");

		// The reputation label sits at y 250, above the top button at 150.
		Label("Reputation", screen, -100, 250).gameObject.AddComponent<ReputationGUI>();

		Pic("Facebook Link", screen, 380, -360, 48, 48).gameObject.AddComponent<ImageLink>().link = "http://www.facebook.com/";
		Pic("Twitter Link", screen, 440, -360, 48, 48).gameObject.AddComponent<ImageLink>().link = "http://twitter.com/";
		GUITexture moreGames = Pic("More Games Button", screen, -500, -360, 160, 48);
		moreGames.gameObject.AddComponent<RedirectSimpleButton>().url = "http://www.example.com/games";
		moreGames.gameObject.AddComponent<MoreGamesLanguage>().moreGames = Label("More Games Text", moreGames.gameObject, -490, -330, "More games");
	}

	static void CareerScreen(GameObject screens)
	{
		GameObject screen = Screen("Career", screens);

		GameObject cards = Group("Round Cards", screen);
		MoveRoundTextures rounds = cards.AddComponent<MoveRoundTextures>();
		// There are eleven round cards. The object names count from 1, while roundNumber counts
		// from 0.
		rounds.arrayRounds = new TweenGUI[11];
		for (int i = 0; i < rounds.arrayRounds.Length; i++)
		{
			string name = "Round " + (i + 1);
			GUITexture card = Pic(name, cards, 0, 0, 300, 255);
			rounds.arrayRounds[i] = CarouselCard(card.gameObject);
			RoundText text = card.gameObject.AddComponent<RoundText>();
			text.roundNumber = i;
			text.cash = Label(name + " Cash", card.gameObject, 0, 0);
			text.lastScore = Label(name + " Last Score", card.gameObject, 0, 0);
			text.round = Label(name + " Title", card.gameObject, 0, 0);
			text.noRound = Label(name + " Number", card.gameObject, 0, 0);
			text.survival = Label(name + " Survival", card.gameObject, 0, 0);
			text.survivalValue = Label(name + " Survival Value", card.gameObject, 0, 0);
			text.totalCash = Label(name + " Total Cash", card.gameObject, 0, 0);
			text.totalCashValue = Label(name + " Total Cash Value", card.gameObject, 0, 0);
			text.winner = Label(name + " Winner", card.gameObject, 0, 0);
			text.winnerName = Label(name + " Winner Name", card.gameObject, 0, 0);
			text.newText = Label(name + " New", card.gameObject, 0, 0);
			text.cashBackground = Pic(name + " Cash Background", card.gameObject, 0, 0, 267, 32);
			text.winnerTex = Pic(name + " Winner Face", card.gameObject, 0, 0, 75, 96);
			text.winnerBackTex = Pic(name + " Winner Background", card.gameObject, 0, 0, 156, 50);
			text.lockedTex = Pic(name + " Lock", card.gameObject, 0, 0, 88, 96);
		}

		// The two arrows share one script and one target, and they differ only in their names and
		// positions.
		foreach (GUITexture arrow in new[] { Arrow("Back Round Button", screen, -420, -20), Arrow("Next Round Button", screen, 380, -20) })
		{
			MoveUsingButtons move = arrow.gameObject.AddComponent<MoveUsingButtons>();
			move.target = cards;
			move.unselectedTex = arrow.texture;
			move.selectedTex = new Texture2D(40, 60);
		}

		// ChangeScene "Game": starts the round of the card in front (MoveRoundTextures under the same root)
		SimpleButton play = Button<SimpleButton>("Play Button", screen, -80, -250, 160, 50, SimpleButton.Action.ChangeScene);
		// This must match the name of a scene in the build, or the load fails.
		play.sceneName = "Game";
		CareerLanguage language = screen.AddComponent<CareerLanguage>();
		language.Play = Label("Play Text", play.gameObject, -60, -220);
		language.PlayShadow = Label("Play Text Shadow", play.gameObject, -59, -221);
		language.tournament = Label("Tournament Title", screen, -100, 300);
		language.tournamentShadow = Label("Tournament Title Shadow", screen, -99, 299);

		Back("Career Back Button", screen);
	}

	static void GarageScreen(GameObject screens, GarageGUISection shop)
	{
		GameObject screen = Screen("Garage", screens);
		GameObject buttons = Group("Garage Buttons", screen);
		buttons.AddComponent<GenericLanguage>();
		Button<SimpleButton>("Upgrades Button", buttons, -100, -250, 200, 50, SimpleButton.Action.ChangeToSection, shop, "upgrades");
		Back("Garage Back Button", screen);
	}

	static void ShopScreen(GameObject screens, GarageGUISection mainMenu)
	{
		GameObject screen = Screen("Paintjob", screens);
		ActiveMenu menu = Group("Shop Menu", screen).AddComponent<ActiveMenu>();
		menu.colorObtained = new Color(0.4f, 0.9f, 0.4f, 1f);
		menu.colorEquipped = new Color(1f, 0.85f, 0.2f, 1f);
		menu.colorBuyable = new Color(1f, 1f, 1f, 1f);
		menu.colorUnbuyale = new Color(0.9f, 0.2f, 0.2f, 1f);
		menu.colorLocked = new Color(0.5f, 0.5f, 0.5f, 1f);

		// the panels ShowMenu slides in (bottom to y 0, right to x 1, left and back button to x 0) and HideMenu out
		GameObject bottom = Group("Shop Bottom Menu", screen);
		// All four panels start off screen: bottom below, right past the right edge, left and back
		// past the left edge.
		bottom.transform.position = new Vector3(0.5f, -1f, 0f);
		GameObject right = Group("Shop Right Menu", screen);
		right.transform.position = new Vector3(2f, 0.5f, 0f);
		GameObject left = Group("Shop Left Menu", screen);
		left.transform.position = new Vector3(-1f, 0.5f, 0f);
		GameObject back = Group("Shop Back", screen);
		back.transform.position = new Vector3(-1f, 0.5f, 0f);
		menu.bottomMenu = bottom;
		menu.rightMenu = right;
		menu.leftMenu = left;
		menu.backButton = back;
		Button<SimpleButton>("Shop Back Button", back, 10, 300, 100, 50, SimpleButton.Action.ChangeToSection, mainMenu);

		// stats bars of the part in front, their captions, its name and description
		menu.upBar = Bar("Up Bar", left, 40);
		menu.middleBar = Bar("Middle Bar", left, 0);
		menu.downBar = Bar("Down Bar", left, -40);
		menu.upBarText = Label("Up Bar Text", left, 20, 65);
		menu.middleBarText = Label("Middle Bar Text", left, 20, 25);
		menu.downBarText = Label("Down Bar Text", left, 20, -15);
		menu.nameUpgrade = Label("Upgrade Name", right, -300, 150);
		menu.nameShadow = Label("Upgrade Name Shadow", right, -299, 149);
		menu.description = Label("Upgrade Description", right, -300, 110);
		menu.lockedText = Label("Locked Text", right, -140, 60);

		// the buy / equip button: ActiveMenu moves it between y 17 (hidden) and 101
		SimpleButton buy = Button<SimpleButton>("Buy Button", right, -177, 17, 144, 70, SimpleButton.Action.ChooseUpgrade);
		buy.guiTexture.pixelInset = new Rect(-177, 17, 144, 70.5f);
		menu.equipButton = buy.guiTexture;
		// the panel it slides down behind (hideEquipButton), in front of it: the mouse there hits the panel
		Pic("Equip Panel", right, -190, 10, 180, 90).transform.localPosition = Vector3.forward;
		menu.equipText = Label("Buy Text", right, -105, 64.5f);
		menu.equipTextShadow = Label("Buy Text Shadow", right, -105, 66);

		// The tab index is the EquipmentType value, so EquipmentType's first six values must run 0
		// to 5 in the order of shopTabNames, and shopTabStages must have as many entries.
		menu.tabs = new ChooseUpgrade[shopTabNames.Length];
		for (int type = 0; type < shopTabNames.Length; type++)
			menu.tabs[type] = ShopTab(bottom, (EquipmentType)type);

		// one caption a paint job; PaintJobsManager hides those not yet available
		GameObject paintJobs = Group("Paint Jobs", screen);
		// There are five captions, as many as the Paint tab's stages. They are 120 pixels apart,
		// from x -300 to 180.
		for (int i = 0; i < 5; i++)
			Label("Paint Job " + (i + 1), paintJobs, -300 + 120 * i, -200);
		paintJobs.AddComponent<PaintJobsManager>();
	}

	// a tab of the shop: its button, its "new" badge, the frame of the part in front and one GarageUpgradePart a stage
	static ChooseUpgrade ShopTab(GameObject bottom, EquipmentType type)
	{
		string name = shopTabNames[(int)type];
		GameObject group = Group(name + " Parts", bottom);
		ChooseUpgrade tab = group.AddComponent<ChooseUpgrade>();
		// Tabs sit 70 pixels apart: Armor at -600, Engine at -530, and so on to Car at -250. Each
		// badge is at tabX + 40.
		float tabX = -600 + 70 * (int)type;
		tab.newTex = Pic(name + " Tab New", group, tabX + 40, 122, 32, 32);
		// The selection frame uses the same inset for every tab. Only the tab's group tells them
		// apart.
		tab.selectTexture = Pic(name + " Select", group, -626, 15, 130, 79).gameObject;

		GUITexture button = Pic(name + " Tab", group, tabX, 76, 59, 72);
		button.gameObject.AddComponent<TabClick>().type = type;
		TabsMouseOver over = button.gameObject.AddComponent<TabsMouseOver>();
		over.selectedTex = new Texture2D(59, 72);
		over.unseletedTex = button.texture;
		over.bottomBg = tab.selectTexture.guiTexture;
		over.text = Label(name + " Tab Text", button.gameObject, tabX + 5, 90);
		// Each tab has its own language script. A type outside these six gets none, and its
		// caption stays as set.
		switch (type)
		{
			case EquipmentType.Tires: button.gameObject.AddComponent<TabsMouseOverLanguage>().tabText = over.text; break;
			case EquipmentType.ExoArmor: button.gameObject.AddComponent<TabsMouseOverLanguage1>().tabText = over.text; break;
			case EquipmentType.Engine: button.gameObject.AddComponent<TabsMouseOverLanguage2>().tabText = over.text; break;
			case EquipmentType.Nitro: button.gameObject.AddComponent<TabsMouseOverLanguage3>().tabText = over.text; break;
			case EquipmentType.Paintjob: button.gameObject.AddComponent<TabsMouseOverLanguage4>().tabText = over.text; break;
			case EquipmentType.Car: button.gameObject.AddComponent<TabsMouseOverLanguage5>().tabText = over.text; break;
		}

		tab.upgradeElements = new GarageUpgradePart[shopTabStages[(int)type]];
		for (int stage = 0; stage < tab.upgradeElements.Length; stage++)
		{
			string partName = name + " " + (stage + 1);
			// The price label steps 118 pixels per stage, from -570 for stage 0 to -98 for stage
			// 4. The cash icon is 40 pixels further left.
			GUITexture picture = Pic(partName, group, tab.initialPositionsEquipments[stage], 17, 118, 75);
			// the first GUIText under the part is its state / price caption (ChooseUpgrade)
			Label(partName + " Price", picture.gameObject, -570 + 118 * stage, 40);
			GarageUpgradePart part = picture.gameObject.AddComponent<GarageUpgradePart>();
			part.equipmentType = type;
			part.equipmentStage = stage;
			// Every part starts locked here, whatever the saved state is.
			part.state = ElementState.locked;
			// Stage 0 gives {2, 3, 4, 0} and stage 4 gives {10, 7, 8, 0}. The first three feed the
			// up, middle and down bars, and the fourth is always 0.
			part.bars = new int[] { 2 + 2 * stage, 3 + stage, 4 + stage, 0 };
			part.cashIcon = Pic(partName + " Cash Icon", picture.gameObject, -610 + 118 * stage, 20, 24, 29);
			part.newTex = Pic(partName + " New", picture.gameObject, tab.initialPositionsEquipments[stage] + 90, 70, 32, 32);
			tab.upgradeElements[stage] = part;
		}
		return tab;
	}

	/// <summary>
	/// The three bars are stacked on one inset: white first, then green, then red. The group is
	/// returned so that ActiveMenu can hold it.
	/// </summary>
	static GameObject Bar(string name, GameObject parent, float y)
	{
		GameObject group = Group(name, parent);
		UpgradeBar bar = group.AddComponent<UpgradeBar>();
		bar.whiteBar = Pic(name + " White", group, 20, y, 133, 12);
		bar.greenBar = Pic(name + " Green", group, 20, y, 133, 12);
		bar.redBar = Pic(name + " Red", group, 20, y, 133, 12);
		return group;
	}

	static void HowToPlayScreen(GameObject screens, GarageGUISection howToPlay)
	{
		GameObject screen = Screen("How To Play", screens);
		HowToPlayLanguage language = screen.AddComponent<HowToPlayLanguage>();
		language.howToPlayText = Label("How To Play Title", screen, -100, 300);
		language.howToPlayText_shadow = Label("How To Play Title Shadow", screen, -99, 299);

		// page 1: the keys; page 2, out at the right until NextButton brings it in: the power-ups
		GameObject keys = Group("Keys", screen);
		language.accelerate = Label("Accelerate", keys, -300, 150);
		language.brake = Label("Brake", keys, -300, 110);
		language.rear = Label("Reverse", keys, -300, 70);
		language.left = Label("Turn Left", keys, -300, 30);
		language.right = Label("Turn Right", keys, -300, -10);
		language.handBreak = Label("Handbrake", keys, -300, -50);
		language.nitro = Label("Nitro", keys, -300, -90);
		language.pause = Label("Pause", keys, -300, -130);
		language.controls = Label("Controls", screen, -300, 200);

		GameObject powerUps = Group("Power Ups", screen);
		powerUps.transform.position = new Vector3(2f, 0.5f, 0f);
		language.cash = Label("Cash Power Up", powerUps, -300, 150);
		language.doubleDamage = Label("Double Damage", powerUps, -300, 110);
		language.electroMagnetic = Label("Electromagnetic Pulse", powerUps, -300, 70);
		language.infiniteNitro = Label("Infinite Nitro", powerUps, -300, 30);
		language.shield = Label("Shield", powerUps, -300, -10);
		language.triggerExplosion = Label("Explosion Trigger", powerUps, -300, -50);
		language.powerUps = Label("Power Ups Title", screen, -300, 200);
		// The title is moved to the power-ups page, so it starts off screen with it.
		language.powerUps.transform.position = new Vector3(2f, 0.5f, 0f);

		NextButton next = Pic("Next Page Button", screen, 380, -250, 100, 50).gameObject.AddComponent<NextButton>();
		// The button changes to its own section. It is a page flip within How To Play, not a way
		// out.
		next.actionToExecute = ActionType.ChangeToSection;
		next.section = howToPlay;
		next.normalTexture = next.guiTexture.texture;
		next.overTexture = new Texture2D(100, 50);
		next.leftBg = Pic("Left Background", screen, -480, -300, 460, 600).gameObject;
		next.rightBg = Pic("Right Background", screen, 20, -300, 460, 600).gameObject;
		next.keys = keys;
		next.controls = language.controls.gameObject;
		next.powerUps = powerUps;
		next.powerUpsText = language.powerUps.gameObject;
		next.page1 = Pic("Page 1", screen, -20, -330, 16, 16).gameObject;
		next.page2 = Pic("Page 2", screen, 4, -330, 16, 16).gameObject;
		// The second page marker also starts off screen, with page 2.
		next.page2.transform.position = new Vector3(2f, 0.5f, 0f);
		next.nextButton = next.gameObject;

		Back("How To Play Back Button", screen);
	}

	static void OptionsScreen(GameObject screens)
	{
		// Built with Obj, not Screen, because Screen adds a GUIScreen (QuitScreen reads it back)
		// and this screen's component is GUIScreenOptions instead.
		GameObject screen = Obj("Options", screens);
		GUIScreenOptions optionsScreen = screen.AddComponent<GUIScreenOptions>();
		optionsScreen.blurBackgorund = true;

		OptionsManager manager = Group("Options Manager", screen).AddComponent<OptionsManager>();
		manager.selectedButtonTex = new Texture2D(100, 40);
		manager.unselectedButtonTex = new Texture2D(100, 40);
		manager.selectedAreaTex = new Texture2D(560, 50);
		manager.unselectedAreaTex = new Texture2D(560, 50);
		manager.selectedCheckBox = new Texture2D(40, 40);
		manager.unselectedCheckBox = new Texture2D(40, 40);
		manager.selectedLeftArrow = new Texture2D(40, 40);
		manager.unselectedLeftArrow = new Texture2D(40, 40);
		manager.selectedRightArrow = new Texture2D(40, 40);
		manager.unselectedRightArrow = new Texture2D(40, 40);
		manager.selectedLabel = new Color(1f, 0.85f, 0.2f, 1f);
		manager.unselectedLabel = new Color(1f, 1f, 1f, 1f);
		manager.optionsLabel = Label("Options Title", screen, -60, 250);
		manager.optionsLabelShadow = Label("Options Title Shadow", screen, -59, 249);
		// the title fades in with the screen: the avatar row is armed when that ends (GUIScreenOptions.OnCompleteShow), after
		// what the frame that showed it did to Avatar.count (ScreenManager.ShowScreen clears it)
		ScreenFade(manager.optionsLabel.gameObject, TweenGUI.TweenAction.Show, 1f);

		// one row each, apart, so that each clicked control's HitTest is its own; the buttons right of the flags' area
		LanguageRow(screen, manager);

		OptionRows(screen, typeof(Sound), typeof(Music), typeof(Quality));

		AvatarRow(screen, optionsScreen);

		Back("Options Back Button", screen);
	}

	// the rows an options screen has in the garage and in a round: the language (its button opens "LanguageSelector")
	static void LanguageRow(GameObject screen, OptionsManager manager)
	{
		GameObject row = Group("Language Row", screen);
		Language language = row.AddComponent<Language>();
		language.selectionArea = Pic("Language Area", row, -300, 115, 560, 50);
		language.label = Label("Language Label", row, -280, 150);
		language.text = Label("Language Text", row, 120, 150);
		language.button = Pic("Language Button", row, 360, 120, 100, 40);
		language.optionsLabel = manager.optionsLabel;
		language.optionsLabelShadow = manager.optionsLabelShadow;
	}

	// the sound, music and quality rows: the garage's Sound, Music and Quality or the round's SoundOnGame, MusicOnGame, QualityOnGame
	static void OptionRows(GameObject screen, params System.Type[] types)
	{
		string[] names = { "Sound", "Music", "Quality" };
		for (int i = 0; i < names.Length; i++)
		{
			// The rows are 60 pixels apart: Sound at y 55, Music at -5, Quality at -65. That fits
			// between the language row at 115 and the avatar row at -125, and each row's label
			// sits 35 pixels above its area.
			float y = 55 - 60 * i;
			GameObject row = Group(names[i] + " Row", screen);
			// Each type must have public fields with exactly these names, since GetField returns
			// null for a missing one and SetValue then throws. The first two types also need
			// "checkBox", and the third needs "backButton" and "nextButton". types must hold at
			// least three entries, in the order Sound, Music, Quality.
			Component option = row.AddComponent(types[i]);
			System.Type type = option.GetType();
			type.GetField("selectionArea").SetValue(option, Pic(names[i] + " Area", row, -300, y, 560, 50));
			type.GetField("label").SetValue(option, Label(names[i] + " Label", row, -280, y + 35));
			type.GetField("text").SetValue(option, Label(names[i] + " Text", row, 120, y + 35));
			if (i < 2)
				type.GetField("checkBox").SetValue(option, Pic(names[i] + " CheckBox", row, 360, y + 5, 40, 40));
			else
			{
				type.GetField("backButton").SetValue(option, Pic("Quality Back", row, 340, y + 5, 40, 40));
				type.GetField("nextButton").SetValue(option, Pic("Quality Next", row, 420, y + 5, 40, 40));
			}
		}
	}

	// and the avatar (its button opens "Avatar Selection")
	static GameObject AvatarRow(GameObject screen, GUIScreenOptions optionsScreen)
	{
		GameObject row = Group("Avatar Row", screen);
		Avatar avatar = row.AddComponent<Avatar>();
		avatar.selectionArea = Pic("Avatar Area", row, -300, -125, 560, 50);
		avatar.label = Label("Avatar Label", row, -280, -90);
		avatar.text = Label("Avatar Text", row, 120, -90);
		avatar.button = Pic("Avatar Button", row, 360, -120, 100, 40);
		avatar.playerAvatar = Pic("Avatar Portrait", row, -460, -160, 75, 96);
		avatar.parentScreen = optionsScreen;
		return row;
	}

	static void AvatarSelectionScreen(GameObject screens, GarageGUISection options, PlayersManager newManagers)
	{
		GameObject screen = Screen("Avatar Selection", screens);
		// the avatars of the kept PlayersManager (the new one is its duplicate, destroyed in its Awake)
		PlayerAvatar[] avatars = PlayersManager.instance != null ? PlayersManager.instance.avatarList : newManagers.avatarList;

		GameObject cards = Group("Avatar Cards", screen);
		MoveAvatarTextures2 carousel = cards.AddComponent<MoveAvatarTextures2>();
		AvatarSelectionLanguage language = screen.AddComponent<AvatarSelectionLanguage>();
		// There are ten cards, whatever the number of avatars. Cards past avatars.Length keep the
		// face's default texture.
		GUIText[] slogans = new GUIText[10];
		carousel.arrayAvatar = new TweenGUI[slogans.Length];
		for (int i = 0; i < slogans.Length; i++)
		{
			string name = "Avatar " + (i + 1);
			GUITexture card = Pic(name, cards, 0, 0, 185, 263);
			carousel.arrayAvatar[i] = CarouselCard(card.gameObject);
			// MoveAvatarTextures2 takes the card's second GUITexture and first GUIText
			GUITexture face = Pic(name + " Face", card.gameObject, 0, 0, 150, 194);
			// avatars comes from the kept manager when one exists, so its length can differ from
			// the new manager's.
			if (i < avatars.Length)
				face.texture = avatars[i].bigAvatar;
			slogans[i] = Label(name + " Slogan", card.gameObject, 0, 0);
		}
		language.avatarSelection_sloganAvatar1 = slogans[0];
		language.avatarSelection_sloganAvatar2 = slogans[1];
		language.avatarSelection_sloganAvatar3 = slogans[2];
		language.avatarSelection_sloganAvatar4 = slogans[3];
		language.avatarSelection_sloganAvatar5 = slogans[4];
		language.avatarSelection_sloganAvatar6 = slogans[5];
		language.avatarSelection_sloganAvatar7 = slogans[6];
		language.avatarSelection_sloganAvatar8 = slogans[7];
		language.avatarSelection_sloganAvatar9 = slogans[8];
		language.avatarSelection_sloganAvatar10 = slogans[9];
		language.avatarSelection = Label("Avatar Title", screen, -60, 300);
		language.avatarSelectionShadow = Label("Avatar Title Shadow", screen, -59, 299);
		// the title fades in and out with the screen: hidden, the screen stays on while it fades out, as the choose
		// button and Return need (they show "Options", then MoveAvatarTextures2.Restart moves the cards' children)
		ScreenFade(language.avatarSelection.gameObject, TweenGUI.TweenAction.Show, 1f);
		ScreenFade(language.avatarSelection.gameObject, TweenGUI.TweenAction.Hide, 0f);

		Arrow("Back Avatar Button", screen, -420, -20).gameObject.AddComponent<MoveUsingButtonsAvatar>().target = cards;
		Arrow("Next Avatar Button", screen, 380, -20).gameObject.AddComponent<MoveUsingButtonsAvatar>().target = cards;

		SimpleButton choose = Button<SimpleButton>("Choose Avatar Button", screen, -80, -250, 160, 50, SimpleButton.Action.ChooseAvatar);
		language.avatarSelection_choose = Label("Choose Avatar Text", choose.gameObject, -60, -220);
		language.avatarSelection_chooseShadow = Label("Choose Avatar Text Shadow", choose.gameObject, -59, -221);

		// in a round (no options section): back to the round's options
		if (options == null)
		{
			// In a round this uses SimpleButton's BackToOptions, because there is no section to go
			// back to.
			Button<SimpleButton>("Avatar Back Button", screen, -500, 300, 100, 50, SimpleButton.Action.BackToOptions);
			return;
		}
		BackButtonAvatar back = Pic("Avatar Back Button", screen, -500, 300, 100, 50).gameObject.AddComponent<BackButtonAvatar>();
		back.actionToExecute = ActionType.ChangeToSection;
		back.section = options;
		back.normalTexture = back.guiTexture.texture;
		back.overTexture = new Texture2D(100, 50);
	}

	// as in "Presentation": 15 flags of 94x73 in LanguageSelector's order, then the OK button as flags[15]
	static void LanguageSelectorScreen(GameObject screens)
	{
		GameObject screen = Screen("LanguageSelector", screens);
		LanguageSelectorLanguage language = screen.AddComponent<LanguageSelectorLanguage>();
		language.choose = Text("Choose", screen, "Choose");
		language.chooseShadow = Text("Choose Shadow", screen, "Choose");
		LanguageSelector selector = screen.AddComponent<LanguageSelector>();
		selector.showScreenName = "Options";
		// flags[15] is assigned after the loop and overwrites whatever sits there, so flagNames
		// must hold exactly 15 names. Sixteen would lose the last flag, and more would run past
		// the array.
		selector.flags = new GUITexture[16];
		for (int i = 0; i < flagNames.Length; i++)
			selector.flags[i] = Flag("Flag " + flagNames[i], screen, 94, 73);
		selector.flags[15] = Flag("OK", screen, 200, 100);
		// below the flags: flagsSetPosition puts its pixelInset at (-65, 0), which from the centre would cover flags 9 and 10
		selector.flags[15].transform.position = new Vector3(0.5f, 0.15f, 0f);
		Label("OK Text", selector.flags[15].gameObject, 35, 50, "OK");
		selector.flags[15].gameObject.AddComponent<GenericLanguage>();
	}

	static void MissionsScreen(GameObject screens)
	{
		GameObject screen = Screen("Missions", screens);
		GameObject list = Group("Mission List", screen);
		MissionScreen missions = list.AddComponent<MissionScreen>();
		missions.texMission = new Texture2D(58, 58);
		missions.texBackGround = new Texture2D(58, 58);
		missions.completedTexture = new Texture2D(58, 58);
		missions.lockedTexture = new Texture2D(58, 58);
		missions.completedGUITexture = Pic("Mission Completed", list, 0, 0, 58, 58);
		// Hidden from the start, because only its texture and position are taken from it.
		missions.completedGUITexture.enabled = false;
		// where MissionScreen.Start writes each name before copying it to the row
		missions.description = Label("Mission Description", list, 0, 0);
		missions.description.enabled = false;

		MissionsInGarageLanguage language = screen.AddComponent<MissionsInGarageLanguage>();
		language.missionsTitle = Label("Missions Title", screen, -60, 300);
		language.missionsTitleShadow = Label("Missions Title Shadow", screen, -59, 299);
		// There are twenty mission rows, each wired to its own language field below.
		GUIText[] texts = new GUIText[20];
		missions.arrayMissions = new TweenGUI[texts.Length];
		for (int i = 0; i < texts.Length; i++)
		{
			string name = "Mission " + (i + 1);
			// MissionScreen takes the row's GUITextures (background, icon, state) and its first GUIText
			GUITexture row = Pic(name, list, 0, 0, 58, 58);
			missions.arrayMissions[i] = CarouselCard(row.gameObject);
			Pic(name + " Icon", row.gameObject, 0, 0, 58, 58);
			Pic(name + " State", row.gameObject, 0, 0, 58, 58);
			texts[i] = Label(name + " Text", row.gameObject, 0, 0);
		}
		language.mission00 = texts[0];
		language.mission01 = texts[1];
		language.mission02 = texts[2];
		language.mission03 = texts[3];
		language.mission04 = texts[4];
		language.mission05 = texts[5];
		language.mission06 = texts[6];
		language.mission07 = texts[7];
		language.mission08 = texts[8];
		language.mission09 = texts[9];
		language.mission10 = texts[10];
		language.mission11 = texts[11];
		language.mission12 = texts[12];
		language.mission13 = texts[13];
		language.mission14 = texts[14];
		language.mission15 = texts[15];
		language.mission16 = texts[16];
		language.mission17 = texts[17];
		language.mission18 = texts[18];
		language.mission19 = texts[19];

		// The Up and Down names are what MoveUsingButtonsMissions tells the two arrows apart by.
		foreach (GUITexture arrow in new[] { Arrow("button_arrow_mission_Up", screen, 300, 100), Arrow("button_arrow_mission_Down", screen, 300, -200) })
		{
			MoveUsingButtonsMissions move = arrow.gameObject.AddComponent<MoveUsingButtonsMissions>();
			move.target = list;
			move.unselectedTex = arrow.texture;
			move.selectedTex = new Texture2D(40, 60);
		}

		Back("Missions Back Button", screen);
	}

	static void RepairScreen(GameObject screens)
	{
		// Built with Obj, not Screen, for the same reason: its screen component is
		// RepairCarScreen.
		GameObject screen = Obj("RepairCarScreen", screens);
		RepairCarScreen repair = screen.AddComponent<RepairCarScreen>();
		repair.progressBar = Pic("Repair Progress Bar", screen, -66, 0, 133, 20);
		repair.percentText = Label("Repair Percent", screen, -20, 60);
		repair.percentTextShadow = Label("Repair Percent Shadow", screen, -19, 59);
		repair.repairCost = Label("Repair Cost", screen, -40, -40);

		GameObject buttons = Group("Repair Buttons", screen);
		buttons.AddComponent<GenericLanguage>();
		// There is no section for this button, since RepairCar does not change the section.
		RepairSimpleButton button = Button<RepairSimpleButton>("Repair Button", buttons, -80, -150, 160, 50, SimpleButton.Action.RepairCar, null, "repair");
		button.buttonTextShadow = Label("Repair Button Text Shadow", button.gameObject, -69, -121, "repair");
	}

	static void QuitScreen(GameObject screens, GarageGUISection mainMenu)
	{
		GameObject screen = Screen("Confirmation_Quit", screens);
		// The quit question blurs what is behind it, as the options screen does.
		screen.GetComponent<GUIScreen>().blurBackgorund = true;
		ConfirmationQuitLanguage language = screen.AddComponent<ConfirmationQuitLanguage>();
		language.question = Label("Quit Question", screen, -200, 100);
		language.questionShadow = Label("Quit Question Shadow", screen, -199, 99);
		SimpleButton yes = Button<SimpleButton>("Yes Button", screen, -200, -50, 150, 50, SimpleButton.Action.ConfirmationQuit);
		language.yes = Label("Yes Text", yes.gameObject, -170, -20);
		language.yesShadow = Label("Yes Text Shadow", yes.gameObject, -169, -21);
		SimpleButton no = Button<SimpleButton>("No Button", screen, 50, -50, 150, 50, SimpleButton.Action.ChangeToSection, mainMenu);
		language.no = Label("No Text", no.gameObject, 80, -20);
		language.noShadow = Label("No Text Shadow", no.gameObject, 81, -21);
	}

	// ---------- pieces ----------

	// the BackButton of a screen: back to its section's parent (Escape does the same)
	static void Back(string name, GameObject screen)
	{
		// Every screen's back button sits at the top left, at (-500, 300).
		BackButton back = Pic(name, screen, -500, 300, 100, 50).gameObject.AddComponent<BackButton>();
		back.actionToExecute = ActionType.ChangeToParentSection;
		back.normalTexture = back.guiTexture.texture;
		back.overTexture = new Texture2D(100, 50);
	}

	// an arrow of the round, avatar and mission lists (MoveUsingButtons*, which tell their arrows apart by name)
	static GUITexture Arrow(string name, GameObject parent, float x, float y)
	{
		return Pic(name, parent, x, y, 40, 60);
	}

	// a TweenGUI of a screen: fades its object to alpha when the screen shows or hides
	static void ScreenFade(GameObject go, TweenGUI.TweenAction action, float alpha)
	{
		// The tween fades to the given alpha over 0.3 seconds. "alpha" and "time" are the keys
		// iTween reads.
		TweenGUI tween = go.AddComponent<TweenGUI>();
		tween.action = action;
		tween.type = iTweenEvent.TweenType.FadeTo;
		tween.values["alpha"] = alpha;
		tween.values["time"] = 0.3f;
	}

	// a card of the round, avatar and mission lists: those scripts keep their cards as TweenGUIs; they are not
	// played with their screen (their lists fade and move them)
	static TweenGUI CarouselCard(GameObject card)
	{
		TweenGUI tween = card.AddComponent<TweenGUI>();
		// The cards stay as they are when their screen shows, and their list script fades and
		// moves them instead.
		tween.showWhenShowParent = false;
		return tween;
	}
}
