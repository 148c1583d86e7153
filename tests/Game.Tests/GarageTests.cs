using System;
using UnityEngine;
using Xunit;

// The garage: its sections, the upgrade shop and the repair, reached as a player first gets there (Play.ToGarage)
public class GarageTests
{
	static Player You { get { return PlayersManager.instance.GetPlayer(); } }

	// the stage of that equipment shown on the player's car
	static int Shown(EquipmentType type)
	{
		// This is a 0-based stage, so Engine 2 gives 1; it is -1 when no part of that type is
		// active.
		return Array.FindIndex(You.GetCarEntity().GetCarPartsByType(type), part => part.active);
	}

	static string Caption(string name)
	{
		return GameObject.Find(name).guiText.text;
	}

	static bool CameraAt(Transform place)
	{
		// A tolerance for the float position once the flight is over.
		return Vector3.Distance(Camera.main.transform.position, place.position) < 0.01f;
	}

	// repaired (the garage section), then into the shop with that cash
	static void ToShop(float cash)
	{
		// The damage is added so exactly `cash` is left after the repair; for example, 3000 + 420
		// set, 420 paid, 3000 left.
		You.SetCash(cash + You.GetDamage());
		// The garage opens on the repair screen, so the repair comes before the shop.
		Play.Do("click Repair Button", "wait 4", "click Upgrades Button", "wait 2");
	}

	[Fact]
	public void RepairRestoresTheCarAndReturnsToTheGarage()
	{
		Play.ToGarage();
		CarEntity car = You.GetCarEntity();
		Assert.True(ScreenManager.instance.isVisible("RepairCarScreen"));
		Assert.True(car.health < car.maxHealth);
		// Read before the repair, while the car is still damaged.
		float price = You.GetDamage();
		// The (int) cast drops the cents from the price shown.
		Assert.Equal("$ " + (int)price, Caption("Repair Cost"));

		You.SetCash(5000);
		Play.Do("click Repair Button", "wait 4");

		Assert.Equal(car.maxHealth, car.health);
		Assert.Equal(5000 - price, You.GetCash());
		Assert.Equal("100%", RepairCarScreen.instance.percentText.text);
		Assert.True(ScreenManager.instance.isVisible("Garage"));
		Assert.False(ScreenManager.instance.isVisible("RepairCarScreen"));
	}

	[Fact]
	public void SectionsMoveTheCameraAndShowTheirScreens()
	{
		Play.ToGarage();
		You.SetCash(5000);
		Play.Do("click Repair Button", "wait 4");
		// The HUD shows the cash through float.ToString.
		Assert.Equal(You.GetCash().ToString(), Caption("Garage HUD/Cash"));

		// a part of the car: the camera flies to the car's own place for it
		Play.Do("click Upgrade Categories/Engine", "wait 1");
		Assert.True(CameraAt(You.GetCarEntity().GetCameraBySectionName("Engine")));

		Play.Do("key Escape", "wait 1.5");
		Assert.True(ScreenManager.instance.isVisible("Main Menu"));
		Assert.True(CameraAt(GameObject.Find("Main Menu Camera Position").transform));

		Play.Do("click Career Button", "wait 1.5");
		Assert.True(ScreenManager.instance.isVisible("Career"));
		Assert.False(ScreenManager.instance.isVisible("Main Menu"));
		Assert.True(CameraAt(GameObject.Find("Career Camera Position").transform));
		Play.Do("click Career Back Button", "wait 1.5");
		Assert.True(ScreenManager.instance.isVisible("Main Menu"));

		// How To Play: the next page brings the power-ups in and sends the keys out
		Play.Do("click How To Play Button", "wait 1.5", "click Next Page Button", "wait 1.5");
		Assert.True(ScreenManager.instance.isVisible("How To Play"));
		Assert.Equal(0.5f, GameObject.Find("Power Ups").transform.position.x, 3);
		Assert.Equal(-1f, GameObject.Find("Keys").transform.position.x, 3);
		Play.Do("key Backspace", "wait 1.5");
		Assert.True(ScreenManager.instance.isVisible("Main Menu"));
	}

	[Fact]
	public void BuyingAPartSpendsItsPriceAndSavesItObtainedAndEquipped()
	{
		Play.ToGarage();
		// Unlocks Engine 2 and a second paint before the shop opens, so both are on sale.
		PlayerPrefsManager.instance.IncreaseEngineAvailable();
		PlayerPrefsManager.instance.IncreasePaintJobAvailable();
		ToShop(3000);

		// a click on the part shows it on the car, the buy button buys it
		Play.Do("click Engine Tab", "wait 1", "click Engine Parts/Engine 2", "wait 1");
		Assert.Equal(1, Shown(EquipmentType.Engine));
		Play.Do("click Buy Button", "wait 1");
		// 3000 - 2000 (Engine 2's price, also shown below) = 1000.
		Assert.Equal(1000, You.GetCash());
		Assert.Equal("1000", Caption("Garage HUD/Cash"));
		Assert.True(PlayerPrefsManager.instance.IsEquipmentBuyed(EquipmentType.Engine, 1));
		Assert.Equal(1, PlayerPrefsManager.instance.GetEquipmentEquippedByType(EquipmentType.Engine));
		Assert.Equal(LanguageManager.GetText("upgrades_Equipped"), Caption("Engine 2 Price"));

		// the paint: the arrow previews it, Return buys it
		Play.Do("click Paint Tab", "wait 1", "key RightArrow", "wait 0.5");
		string paintName = ActiveMenu.instance.nameUpgrade.text;
		Play.Do("key Return", "wait 1");
		// 1000 - 500 for the second paint.
		Assert.Equal(500, You.GetCash());
		Assert.Equal(paintName, ActiveMenu.instance.nameUpgrade.text); // the bought paint's name, not the next one's
		Assert.True(PlayerPrefsManager.instance.IsEquipmentBuyed(EquipmentType.Paintjob, 1));
		Assert.Equal(1, PlayerPrefsManager.instance.GetEquipmentEquippedByType(EquipmentType.Paintjob));
		Material paint = PlayersManager.instance.cars.carsModels[(int)You.GetCarType()].carMaterial[1].carBodyMaterial;
		// StartsWith because renderer.material is an instance whose name gets a suffix.
		Assert.StartsWith(paint.name, You.GetCarEntity().GetComponentInChildren<CarPart>().renderer.material.name);
	}

	[Fact]
	public void TooLittleCashOrALockedPartBuysNothing()
	{
		Play.ToGarage();
		// Engine 2 unlocked (and new), Engine 3 still locked
		PlayerPrefsManager.instance.IncreaseEngineAvailable();
		// 1000 is less than Engine 2's 2000.
		ToShop(1000);
		Play.Do("click Engine Tab", "wait 1");
		ChooseUpgrade tab = ActiveMenu.instance.tabs[(int)EquipmentType.Engine];
		Assert.True(tab.newTex.enabled && tab.upgradeElements[1].newTex.enabled);

		// RightArrow selects Engine 2 and Return tries to buy it; selecting it is enough to clear
		// both "new" marks even though the buy fails.
		Play.Do("key RightArrow", "wait 0.5", "key Return", "wait 0.5");
		Assert.False(tab.newTex.enabled || tab.upgradeElements[1].newTex.enabled);
		Assert.Equal(1000, You.GetCash());
		Assert.False(PlayerPrefsManager.instance.IsEquipmentBuyed(EquipmentType.Engine, 1));

		You.SetCash(10000);
		// The second RightArrow reaches the locked Engine 3; both Return and the Buy button are
		// tried.
		Play.Do("key RightArrow", "wait 0.5", "key Return", "click Buy Button", "wait 0.5");
		Assert.Equal(ElementState.locked, tab.getCurrentState());
		Assert.Equal(10000, You.GetCash());
		Assert.False(PlayerPrefsManager.instance.IsEquipmentBuyed(EquipmentType.Engine, 2));
		// 0 means the first engine is still equipped.
		Assert.Equal(0, PlayerPrefsManager.instance.GetEquipmentEquippedByType(EquipmentType.Engine));
	}

	[Fact]
	public void LeavingTheShopAndRestartingPutTheSavedPartsBack()
	{
		string prefs = Play.ToGarage();
		// Called twice: Engines 2 and 3 unlocked.
		PlayerPrefsManager.instance.IncreaseEngineAvailable();
		PlayerPrefsManager.instance.IncreaseEngineAvailable();
		ToShop(10000);
		// Buys Engine 3 (stage 2), then only previews Engine 2.
		Play.Do("click Engine Tab", "wait 1", "click Engine Parts/Engine 3", "wait 1", "click Buy Button", "wait 1");
		Play.Do("click Engine Parts/Engine 2", "wait 1");
		Assert.Equal(1, Shown(EquipmentType.Engine));

		// Leaving the shop puts the equipped part back on the car, not the previewed one.
		Play.Do("key Escape", "wait 2");
		Assert.Equal(2, Shown(EquipmentType.Engine));

		// a new run: the saved engine on the car, and in the shop the part bought obtained, the one skipped for sale
		Play.ToGarage(prefs);
		Assert.Equal(2, Shown(EquipmentType.Engine));
		ToShop(10000);
		Play.Do("click Engine Tab", "wait 1");
		Assert.Equal(LanguageManager.GetText("upgrades_Obtained"), Caption("Engine 1 Price"));
		Assert.Equal("2000", Caption("Engine 2 Price"));
		Assert.Equal(LanguageManager.GetText("upgrades_Equipped"), Caption("Engine 3 Price"));
	}
}
