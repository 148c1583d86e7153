/*
 * Drives the garage upgrade screen. It keeps one ChooseUpgrade tab per equipment type, three stat
 * bars, name and description texts, and an equip button. ShowMenu slides the panels in, and on its
 * first showing it flags new and obtained elements and opens the paint job tab through chooseTab.
 * chooseTab reads the equipped stage from PlayerPrefsManager and hands it to setElement, which
 * refreshes the texts and bars. chooseUpgrade spends cash and calls updateCarStatusView to mark
 * and store the equipped element. The tables and the tabs array are all indexed by
 * (int)EquipmentType, so the enum order must match the row order and the tab order.
 */
using UnityEngine;

public class ActiveMenu : MonoBehaviour 
{
	public EquipmentType currentEquipmentType;
	public GUITexture leftArrow;
	public GUITexture rightArrow;
	public Color colorObtained;
	public Color colorEquipped;
	public Color colorBuyable;
	public Color colorUnbuyale;
	public Color colorLocked;
	/// <summary>
	/// Rows are indexed by (int)EquipmentType and columns by element stage; each entry is a key for
	/// LanguageManager.GetText, read by changeTexts as [type, stage]. Empty entries pad types with
	/// fewer than five stages, so a stage must stay below 5.
	/// </summary>
	public string[,] descriptions = new string[,]
	{
		{"upgrades_ArmorDescription1", "upgrades_ArmorDescription2", "upgrades_ArmorDescription3", string.Empty, string.Empty}, 
		{"upgrades_EngineDescription1", "upgrades_EngineDescription2", "upgrades_EngineDescription3", string.Empty, string.Empty},  
		{"upgrades_WheelDescription1", "upgrades_WheelDescription2", "upgrades_WheelDescription3", "upgrades_WheelDescription4", string.Empty}, 
		{"upgrades_NitroDescription1", "upgrades_NitroDescription2", "upgrades_NitroDescription3", string.Empty, string.Empty}, 
		{"upgrades_PaintDescription1", "upgrades_PaintDescription2", "upgrades_PaintDescription3", "upgrades_PaintDescription4", "upgrades_PaintDescription5"}, 
		{"upgrades_CarDescription1", "upgrades_CarDescription2", "upgrades_CarDescription3", "upgrades_CarDescription4", "upgrades_CarDescription5"}	
	};
	
	/// <summary>
	/// Same shape and indexing as descriptions; changeTexts writes the looked-up name into both
	/// nameUpgrade and nameShadow.
	/// </summary>
	public string[,] names = new string[,]
	{
		{"upgrades_ArmorName1", "upgrades_ArmorName2", "upgrades_ArmorName3", string.Empty, string.Empty}, //Armor
		{"upgrades_EngineName1", "upgrades_EngineName2", "upgrades_EngineName3", string.Empty, string.Empty},  //Engine			
		{"upgrades_WheelName1", "upgrades_WheelName2", "upgrades_WheelName3", "upgrades_WheelName4", string.Empty}, //Wheels	
		{"upgrades_NitroName1", "upgrades_NitroName2", "upgrades_NitroName3", string.Empty, string.Empty}, //Nitro
		{"upgrades_PaintName1", "upgrades_PaintName2", "upgrades_PaintName3", "upgrades_PaintName4", "upgrades_PaintName5"}, //PaintJob
		{"upgrades_CarName1", "upgrades_CarName2", "upgrades_CarName3", "upgrades_CarName4", "upgrades_CarName5"}, //Cars
	};
	
	/// <summary>
	/// Three label keys per type, in the same row order; chooseTab sends column 0, 1 and 2 to the
	/// up, middle and down bar texts.
	/// </summary>
	public string[,] properties = new string[,]
	{
		{"upgrades_ArmorBarUp", "upgrades_ArmorBarMiddle", "upgrades_ArmorBarDown"},  //Armor
		{"upgrades_EngineBarUp", "upgrades_EngineBarMiddle", "upgrades_EngineBarDown"},  //Engine
		{"upgrades_WheelBarUp", "upgrades_WheelBarMiddle", "upgrades_WheelBarDown"},	//Wheels	
		{"upgrades_NitroBarUp", "upgrades_NitroBarMiddle", "upgrades_NitroBarDown"},	//Nitro
		{"upgrades_PaintBarUp", "upgrades_PaintBarMiddle", "upgrades_PaintBarDown"},   //paintJob
		{"upgrades_CarBarUp", "upgrades_CarBarMiddle", "upgrades_CarBarDown"}   //Car
	};
	
	
	
	/// <summary>
	/// True while the menu is on screen. ShowMenu only does its one-time setup while this is false,
	/// and GarageCameraManager reads it to decide whether to hide the menu on Escape.
	/// </summary>
	public bool show;
	/// <summary>
	/// Set the first time updateCarStatusView runs for a paint job. Until then chooseTab briefly
	/// shows stage 0 of the paint job tab before it shows the equipped stage.
	/// </summary>
	public bool buyPaintjob = false;
	public bool firstPaintjob = true;
	public int[] barsLastPaintjob = new int[]{7,9,10};
	/// <summary>
	/// Copied from tabs.Length in Awake. Every loop that casts i to EquipmentType stops here, so
	/// only the first qtyTabs types are covered.
	/// </summary>
	public int qtyTabs;
	/// <summary>
	/// The stage column being shown. chooseUpgrade uses it for the price lookup and
	/// updateCarStatusView uses it as the element to equip.
	/// </summary>
	public int currentElementStage;

	public GameObject bottomMenu;
	public GameObject rightMenu;
	public GameObject leftMenu;
	public GameObject backButton;
	/// <summary>
	/// Set in Awake, so if more than one ActiveMenu exists the last one to wake is the one other
	/// scripts reach.
	/// </summary>
	public static ActiveMenu instance;
	CarEntity carentity;
	
	// Bar parts 
	public GameObject upBar;
	public GameObject middleBar;
	public GameObject downBar;
	public GUIText upBarText;
	public GUIText middleBarText;
	public GUIText downBarText;
	public GUIText description;
	public GUIText nameUpgrade;
	public GUIText nameShadow;
	public ChooseUpgrade[] tabs;
	
	//Equip 
	public GUITexture equipButton;
	public GUIText equipText;
	public GUIText equipTextShadow;
	public GUIText lockedText;

	/// <summary>
	/// Starting on Paintjob means the first chooseTab call in ShowMenu unselects and then reselects
	/// the same paint job tab.
	/// </summary>
	void Awake()
	{
		currentEquipmentType = EquipmentType.Paintjob;
		show = false;
		qtyTabs = tabs.Length;
		instance = this;
	}
	
	void Start()
	{
		
	}
	
	/// <summary>
	/// Records the type and stage, tells that tab which element is current, then refreshes the
	/// name, the description and all three bars for it.
	/// </summary>
	public void setElement(int elementStage, EquipmentType type)
	{
		currentEquipmentType = type;
		currentElementStage = elementStage;
		tabs[(int)type].setCurrentElement(elementStage);
		changeTexts(type, elementStage);
		showNewBars(elementStage, type);
	}
	
	/// <summary>
	/// The object is activated first and then faded to full alpha over 0.1 s; HideLockedText undoes
	/// both steps.
	/// </summary>
	public void ShowLockedText()
	{
		lockedText.gameObject.SetActiveRecursively(true);
		iTween.FadeTo(lockedText.gameObject, iTween.Hash("alpha", 1, "time", 0.1f));
	}
	
	public void HideLockedText()
	{
		// When the fade finishes, iTween calls DeactivateLockedText by its string name, so
		// renaming that method silently stops the deactivation.
		iTween.FadeTo(lockedText.gameObject, iTween.Hash("alpha", 0, "time", 0.1f, "oncompletetarget", gameObject, "oncomplete", "DeactivateLockedText"));
	}
	
	/// <summary>
	/// Keeps the paint job tab's select texture colour and only forces its alpha to 1. chooseTab
	/// calls this whenever a tab other than the paint job is opened.
	/// </summary>
	public void fadeSelectTexture()
	{
		// Set the select texture alpha value to full.
		
		Color temp = tabs[(int)EquipmentType.Paintjob].selectTexture.guiTexture.color;
		tabs[(int)EquipmentType.Paintjob].selectTexture.guiTexture.color = new Color(temp.r, temp.g, temp.b, 1);
	}
	
	/// <summary>
	/// The last argument, 0, 1 or 2, picks which of the three stats each bar shows. Each UpgradeBar
	/// is found by its component name string.
	/// </summary>
	public void showNewBars(int elementStage, EquipmentType type)
	{
		(upBar.GetComponent("UpgradeBar") as UpgradeBar).setValue(elementStage, type, 0);
		(middleBar.GetComponent("UpgradeBar") as UpgradeBar).setValue(elementStage, type, 1);
		(downBar.GetComponent("UpgradeBar") as UpgradeBar).setValue(elementStage, type, 2);
	}
	
	/// <summary>
	/// Acts only when the button sits exactly at y 101, its shown position, so calls while it is
	/// hidden or still moving do nothing. All three tweens move down by 84 px in 0.1 s (101→17,
	/// 148.5→64.5, 150→66), which keeps the text and shadow lined up with the button.
	/// </summary>
	public void hideEquipButton()
	{		
		if(equipButton.guiTexture.pixelInset.y == 101)
		{	
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 101, "to", 17, "onupdate", "moveEquipButton", "time", 0.1f));
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 148.5, "to", 64.5, "onupdate", "moveEquipText", "time", 0.1f));
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 150, "to", 66, "onupdate", "moveEquipShadow", "time", 0.1f));
		}
	}
	
	/// <summary>
	/// Mirror of hideEquipButton: it acts only from the exact hidden y of 17 and moves all three
	/// items up by 84 px.
	/// </summary>
	public void showEquipButton()
	{
		if(equipButton.guiTexture.pixelInset.y == 17)
		{						
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 17, "to", 101, "onupdate", "moveEquipButton", "time", 0.1f));
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 64.5, "to", 148.5, "onupdate", "moveEquipText", "time", 0.1f));
			iTween.ValueTo(this.gameObject, iTween.Hash("from", 66, "to", 150, "onupdate", "moveEquipShadow", "time", 0.1f));
		}
	}
	
	/// <summary>
	/// iTween onupdate callback; only y comes from the tween, while x, width and height stay fixed.
	/// </summary>
	public void moveEquipButton(float theValue)
	{
		equipButton.guiTexture.pixelInset = new Rect(-177, theValue, 144, 70.5f);
	}
	
	public void moveEquipText(float theValue)
	{
		equipText.guiText.pixelOffset = new Vector2(-105, theValue);
	}
	
	public void moveEquipShadow(float theValue)
	{
		equipTextShadow.guiText.pixelOffset = new Vector2(-105, theValue);
	}
		
	public void changeTextEquip(string text)
	{
		equipText.text = text;
		equipTextShadow.text = text;
	}
	
	public bool IsEnableToChangeTab()
	{
		return GameManager.instance.IsObjectAvailable(currentEquipmentType, currentElementStage);
	}
	
	/// <summary>
	/// The interface sound plays even when the purchase fails. When cash is below the price nothing
	/// else happens, so the caller gets no result to check.
	/// </summary>
	public void chooseUpgrade()
	{
		AudioManager.PlayInterfaceSound("Game_Car");
		
		float equipmentPrice = EquipmentsPrices.RetriveEquipmentPrice(currentEquipmentType, currentElementStage);
		
		//Verify if player has enough money to buy the element
		if(PlayersManager.instance.GetPlayer().GetCash() >= equipmentPrice)
		{
			// Armor, engine, tires and nitro are applied through the car's upgrades. Paint jobs
			// and cars are instead stored in PlayerPrefsManager as both obtained and equipped.
			if(currentEquipmentType != EquipmentType.Paintjob && currentEquipmentType != EquipmentType.Car)
			{
				PlayersManager.instance.GetPlayer().GetCarUpgrades().UpdateCarWithEquipment((int)currentEquipmentType, currentElementStage);
								
				PlayersManager.instance.GetPlayer().SpendCash(equipmentPrice);
			}
			else
			{
				PlayerPrefsManager.instance.AddObtainedEquipment(currentEquipmentType, currentElementStage);
				PlayerPrefsManager.instance.AddEquipmentEquipped(currentEquipmentType, currentElementStage);
				PlayersManager.instance.GetPlayer().SpendCash(equipmentPrice);
			}
			GarageCameraManager.instance.updateCash();
			
			updateCarStatusView();
		}
	}
	
	/// <summary>
	/// Both branches run the same three refresh calls; the first branch also sets buyPaintjob,
	/// which switches chooseTab to its plain branch from then on. The equipped stage is then stored
	/// again, even for paint jobs and cars that chooseUpgrade already stored.
	/// </summary>
	public void updateCarStatusView()
	{
		if(!buyPaintjob && currentEquipmentType == EquipmentType.Paintjob)
		{
			buyPaintjob = true;
			updateBarsValue(currentEquipmentType, currentElementStage);
			showNewBars(currentElementStage, currentEquipmentType);
			changeTexts(currentEquipmentType, currentElementStage);
		}
		else
		{
			updateBarsValue(currentEquipmentType, currentElementStage);
			showNewBars(currentElementStage, currentEquipmentType);
			changeTexts(currentEquipmentType, currentElementStage);
		}
		
		tabs[(int)currentEquipmentType].elementEquipped(currentElementStage);
		hideEquipButton();
		
		PlayerPrefsManager.instance.AddEquipmentEquipped(currentEquipmentType, currentElementStage);
	}

	/// <summary>
	/// Copies the element's first three bar values into the bars' currentValue and nothing more, so
	/// showNewBars has to follow for the change to show. bars must hold at least three entries.
	/// </summary>
	public void updateBarsValue(EquipmentType type, int elementStage)
	{
		int[] bars = tabs[(int)type].upgradeElements[elementStage].bars;
		
		(upBar.GetComponent("UpgradeBar") as UpgradeBar).currentValue = bars[0];
		(middleBar.GetComponent("UpgradeBar") as UpgradeBar).currentValue = bars[1];
		(downBar.GetComponent("UpgradeBar") as UpgradeBar).currentValue = bars[2];
	}
	
	/// <summary>
	/// Special case: when stage 1 of the paint job is shown and the stored equipped car is above 0,
	/// the alternate "_1" keys are used. Every other case reads from the names and descriptions
	/// tables.
	/// </summary>
	public void changeTexts(EquipmentType type, int elementStage)
	{	
		if(type == EquipmentType.Paintjob && PlayerPrefsManager.instance.GetEquipmentEquippedByType(EquipmentType.Car) > 0 && elementStage == 1)
		{
			description.text = LanguageManager.GetText("upgrades_PaintDescription2_1");
			nameUpgrade.text = LanguageManager.GetText("upgrades_PaintName2_1");
			nameShadow.text = LanguageManager.GetText("upgrades_PaintName2_1");
		}
		else
		{
			description.text = LanguageManager.GetText(descriptions[(int)type, elementStage]);
			nameUpgrade.text = LanguageManager.GetText(names[(int)type, elementStage]);
			nameShadow.text = LanguageManager.GetText(names[(int)type, elementStage]);
		}
	}
	
	/// <summary>
	/// Starts at 1 and is replaced by the available count for each type the switch lists; the value
	/// is passed to CreateElements.
	/// </summary>
	public void chooseTab(EquipmentType type)
	{
		int currentElement = 1;
		
		switch(type)
		{
			case EquipmentType.Engine:
			{
				currentElement = PlayerPrefsManager.instance.GetEngineAvailable();
			}
			break;
				
			case EquipmentType.ExoArmor:
			{
				currentElement = PlayerPrefsManager.instance.GetArmorAvailable();
			}
			break;
			
			case EquipmentType.Nitro:
			{
				currentElement = PlayerPrefsManager.instance.GetNitroAvailable();
			}
			break;
			
			case EquipmentType.Paintjob:
			{
				currentElement = PlayerPrefsManager.instance.GetPaintJobAvailable();
			}
			break;
			
			case EquipmentType.Tires:
			{
				currentElement = PlayerPrefsManager.instance.GetTiresAvailable();
			}
			break;
			
			case EquipmentType.Car:
			{
				currentElement = PlayerPrefsManager.instance.GetCarsAvailable();
			}
			break;
		}
		
		// Must run before currentEquipmentType is overwritten, because selectTab unselects the tab
		// found through the old value.
		selectTab(type);
		
		currentEquipmentType = type;
		
		if(type != EquipmentType.Paintjob)
		{
			fadeSelectTexture();
		}

		tabs[(int)type].ShowElements(); //Os textos das pecas so sao achados com a aba ativa
		tabs[(int)type].CreateElements(type, currentElement);
		
		// Before the first paint job purchase, stage 0's bars and texts are shown first. The bar
		// values are then overwritten with the equipped stage, and setElement below redraws
		// everything for that stage.
		if(currentEquipmentType == EquipmentType.Paintjob && !buyPaintjob)
		{
			updateBarsValue(EquipmentType.Paintjob, 0);
			changeTexts(currentEquipmentType, 0);
			showNewBars(0, currentEquipmentType);
			firstPaintjob = true;
			
			// The stored equipped stage is used directly as an index into upgradeElements and is
			// marked equipped on top of any obtained state that setAllNewElements gave it.
			currentElementStage = PlayerPrefsManager.instance.GetEquipmentEquippedByType(currentEquipmentType);
			updateBarsValue(currentEquipmentType, currentElementStage);
			tabs[(int)type].upgradeElements[currentElementStage].state = ElementState.equipped;
		}
		else
		{
			currentElementStage = PlayerPrefsManager.instance.GetEquipmentEquippedByType(currentEquipmentType);
			updateBarsValue(currentEquipmentType, currentElementStage);
			tabs[(int)type].upgradeElements[currentElementStage].state = ElementState.equipped;
		}
		
		// Makes the equipped element the current one, so the tab always opens on what the player
		// has equipped.
		setElement(PlayerPrefsManager.instance.GetEquipmentEquippedByType(currentEquipmentType), currentEquipmentType);
		
		//Switch the current tab on
		for(int i = 0; i < qtyTabs; i++) 
		{
			if(i == (int)type)
			{
				tabs[i].ShowElements();
			}
			else
			{
				tabs[i].HideElements();
			}
		}
		
		//Change the texts in the bars
		upBarText.text = LanguageManager.GetText(properties[(int)type, 0]);
		middleBarText.text = LanguageManager.GetText(properties[(int)type, 1]);
		downBarText.text = LanguageManager.GetText(properties[(int)type, 2]);
	}
	
	public TabsMouseOver getTab(EquipmentType type)
	{
		return tabs[(int)type].GetComponentInChildren<TabsMouseOver>();
	}
	
	public int getCurrentElement(EquipmentType type)
	{
		return tabs[(int)type].currentEquipmentStage;
	}
	
	/// <summary>
	/// A tab without a TabsMouseOver child is skipped, and its inFocus flag is left unchanged.
	/// </summary>
	public void selectTab(EquipmentType type)
	{
		// unselect the current tab
		TabsMouseOver currentTab = tabs[(int)currentEquipmentType].GetComponentInChildren<TabsMouseOver>();
		if(currentTab)
		{
			currentTab.UnselectTab();
			currentTab.inFocus = false;
			tabs[(int)currentEquipmentType].inFocus = false;
		}
		
		// select the new tab
		TabsMouseOver newTab = tabs[(int)type].GetComponentInChildren<TabsMouseOver>();
		if(newTab)
		{
			newTab.SelectTab();
			newTab.inFocus = true;
			tabs[(int)type].inFocus = true;
		}
	}
		
	/// <summary>
	/// Only sets flags and never clears them; a tab with no new elements keeps whatever isNew value
	/// it already had.
	/// </summary>
	public void highlightTabs()
	{
		for(int i = 0; i < qtyTabs; i++)
		{
			if(PlayerPrefsManager.instance.GetNewElements((EquipmentType)i) != null)
			{
				tabs[i].isNew = true;
				tabs[i].newTex.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// The panels tween onto the screen on every call. The one-time setup runs setAllNewElements
	/// before chooseTab, so element states are in place before the paint job tab is built.
	/// </summary>
	public void ShowMenu()
	{
		iTween.MoveTo(bottomMenu, iTween.Hash("y", 0, "time", .5f));
		iTween.MoveTo(rightMenu, iTween.Hash("x", 1, "time", .5f));
		iTween.MoveTo(backButton, iTween.Hash("x", 0, "time", .5f));
		iTween.MoveTo(leftMenu, iTween.Hash("x", 0, "time", .5f));

		if(!show)
		{
			setAllNewElements();
			highlightTabs();
			
			chooseTab(EquipmentType.Paintjob);
			show = true;
		}
	}

	
	/// <summary>
	/// These tweens pass no time, so they use iTween's default duration rather than the 0.5 s that
	/// ShowMenu uses.
	/// </summary>
	public void HideMenu()
	{
		tabs[(int)currentEquipmentType].inFocus = false;
		
		iTween.MoveTo(bottomMenu, iTween.Hash("y", -1));
		iTween.MoveTo(rightMenu, iTween.Hash("x", 2));
		iTween.MoveTo(backButton, iTween.Hash("x", -1));
		iTween.MoveTo(leftMenu, iTween.Hash("x", -1));
		show = false;
	}
	
	/// <summary>
	/// For each type index below qtyTabs, marks the element indices PlayerPrefsManager lists as
	/// new, then sets every obtained index to obtained. The obtained array is read without a null
	/// check, so it must be an array, even an empty one.
	/// </summary>
	public void setAllNewElements()
	{
		for(int i = 0; i < qtyTabs; i++)
		{
			EquipmentType type = (EquipmentType)i;
			int[] newElements = PlayerPrefsManager.instance.GetNewElements(type);
			
			if(newElements != null)
			{
				foreach(int current in newElements)
				{
					tabs[(int)type].upgradeElements[current].isNew = true;
				}
			}
			
			int[] elementsObtained = PlayerPrefsManager.instance.GetObtainedEquipmentsByType(type);
			for(int j = 0; j < elementsObtained.Length; j++)
			{
				tabs[(int)type].upgradeElements[elementsObtained[j]].state = ElementState.obtained;
			}
		}
	}
	
	/// <summary>
	/// Only changes what is shown on the car and buys nothing. A paint job takes the body and glass
	/// materials at that stage from the current car type's model; a car change casts the stage to
	/// CarType.
	/// </summary>
	public void previewCar(EquipmentType type, int elementStage)
	{
		AudioManager.PlayInterfaceSound("Game_Back a car");
		
		if(type == EquipmentType.Paintjob)
		{
			int currentCar = (int)PlayersManager.instance.GetPlayer().GetCarType();
			PlayersManager.instance.GetPlayer().SetPaintJob(PlayersManager.instance.cars.carsModels[currentCar].carMaterial[elementStage].carBodyMaterial, PlayersManager.instance.cars.carsModels[currentCar].carMaterial[elementStage].carGlassMaterial);

			PlayersManager.instance.SetPlayerCurrentModel(elementStage);
		}
		else if(type == EquipmentType.Car)
		{
			ChangeCarManager.instance.ChangeCar((CarType)elementStage, true, true);		
		}
		else
		{
			PlayersManager.instance.GetPlayer().GetCarUpgrades().PreviewCar((int)type, elementStage);
		}
	}

	private void DeactivateLockedText()
	{
		lockedText.gameObject.SetActiveRecursively(false);
	}
}
