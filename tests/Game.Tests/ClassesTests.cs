using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the game's own classes (issue 3) carry for its jobs, through their callers where there are some
public class ClassesTests
{
	// an opponent: AddSceneCash gives no money counter or mission for it
	static Player Opponent(int id, float roundCash = 0)
	{
		Player player = new Player(id, "AI " + id, CarType.Van, 0, new PlayerAvatar());
		player.AddSceneCash(roundCash);
		return player;
	}

	[Fact]
	public void Wallet_StartsAt500_AndIsKeptInThePlayerPrefsFile()
	{
		string prefs = Play.Start();
		Player you = new Player(0, "You", CarType.Torino, 0, new PlayerAvatar());
		Assert.Equal(500, you.GetCash());
		you.AddCash(1000);
		// SpendCash takes what it is asked: the shop and the repair check the wallet first (GarageTests)
		you.SpendCash(300);
		Assert.Equal(1200, you.GetCash());

		PlayerPrefs.Save(); // as the host does when its input ends
		Play.Start(prefs);
		Assert.Equal(1200, new Player(0, "You", CarType.Torino, 0, new PlayerAvatar()).GetCash());
	}

	[Fact]
	public void AddSceneCash_FillsTheSlotOfItsCategory_AndTheRoundCash()
	{
		Player player = Opponent(1);
		player.AddSceneCash(400);     // a wrecked car (CarEntity.DecreaseHealth)
		player.AddSceneCash(20, 1);   // an object crushed
		player.AddSceneCash(500, 2);  // the explosion bonus (ItemManager)
		player.AddSceneCash(100, 3);  // cash found (CarEntity.ActiveCash)
		player.AddSceneCash(50);

		// EndRoundScreenDescription shows x wrecked cars, y objects crushed, z explosion bonus, w cash found
		Assert.Equal(new Vector4(450, 20, 500, 100), player.sliptSceneCash);
		Assert.Equal(1070, player.GetCurrentSceneCash());

		player.RestartCurrentSceneCash();
		Assert.Equal(Vector4.zero, player.sliptSceneCash);
		Assert.Equal(0, player.GetCurrentSceneCash());
	}

	[Fact]
	public void RoundRanksTheRichestFirst()
	{
		Round round = new Round(3);
		Player poor = Opponent(1, 100), rich = Opponent(2, 900), middle = Opponent(3, 400);
		round.AddToRank(poor);
		round.AddToRank(rich);
		round.AddToRank(middle);

		Assert.Same(rich, round.GetFirst());
		Assert.Equal(new[] { rich, middle, poor }, round.GetRank().Cast<Player>());

		// the rank follows the round cash as it changes
		poor.AddSceneCash(1000);
		Assert.Same(poor, round.GetFirst());
	}

	[Fact]
	public void EquipmentPrice_StockPartIsFree_AndGrowsWithTheStage()
	{
		// the stages each shop tab lists (ActiveMenu.names), in EquipmentType order
		int[] stages = { 3, 3, 4, 3, 5, 5 };
		foreach (EquipmentType type in Enum.GetValues(typeof(EquipmentType)))
		{
			Assert.Equal(0, EquipmentsPrices.RetriveEquipmentPrice(type, 0));
			for (int stage = 1; stage < stages[(int)type]; stage++)
				Assert.True(EquipmentsPrices.RetriveEquipmentPrice(type, stage) > EquipmentsPrices.RetriveEquipmentPrice(type, stage - 1), type + " stage " + stage);
		}
	}

	[Fact]
	public void ChosenLanguage_TextsReadBackInIt_WhateverTheKeysCase()
	{
		Play.Start();
		GUIText choose = GameObject.Find("Choose").guiText;
		try
		{
			Play.Do("click Flag PortugueseBR", "click OK");
			Assert.Equal(Languages.PortugueseBR, LanguageManager.GetCurrentLanguage());
			Assert.Equal("Escolha", choose.text);
			Assert.Equal("Carreira", LanguageManager.GetText("CAREER"));

			LanguageManager.LoadLanguageFile(Languages.German);
			Assert.Equal("Karriere", LanguageManager.GetText("Career"));
		}
		finally
		{
			// LanguageManager is static: the next test starts as a new run would, in English
			LanguageManager.LoadLanguageFile(Languages.English);
		}
	}
}
