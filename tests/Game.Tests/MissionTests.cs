using System.Linq;
using UnityEngine;
using Xunit;

// Missions: their progress from the round's events, the completion window and rewards, what a restart keeps, the garage list
public class MissionTests
{
	/// <summary>
	/// First throws when no mission has that name.
	/// </summary>
	static Mission M(string name) { return MissionManager.instance.missions.First(m => m.nameReference == name); }

	static CarEntity Me() { return PlayersManager.instance.GetPlayer().GetCarEntity(); }

	// the enemies still and out of the way, so that only what the test does happens
	static CarEntity[] ParkEnemies()
	{
		CarEntity[] enemies = CarMain.instance.aiCars.Cast<CarControl>().Select(c => c.GetComponent<CarEntity>()).ToArray();
		for (int i = 0; i < enemies.Length; i++)
		{
			// Input off so the enemies neither drive nor attack.
			enemies[i].SetInputEnabled(false);
			// Each enemy parked 10 apart along x, far from the arena's middle.
			enemies[i].GetCarControl().ResetPosition(new Vector3(-80 + 10 * i, 0, -70), Quaternion.identity);
		}
		return enemies;
	}

	// a fresh prefs file with what a player would have earned before
	static string Saved(System.Action<PlayerPrefsManager> earned)
	{
		string prefs = Play.Start();
		earned(PlayerPrefsManager.instance);
		PlayerPrefs.Save();
		return prefs;
	}

	[Fact]
	public void TheRoundsTriggerKillsAndCashCompleteTheActiveMissionsShowThemAndPayThatKeepsAfterARestart()
	{
		// two wheel missions already paid (Tires 3 of 4): the third wheel reward must reach the fourth tire
		string prefs = Play.ToCareerRound(Saved(p => p.AddUnlockedEquipment(EquipmentType.Tires, 3)));
		Assert.Equal(new[] { "mission_00", "mission_01", "mission_02" }, MissionManager.instance.activeMissions.Select(m => m.nameReference));
		// the round's panel (CurrentMissions, closed by Resume) listed them
		Assert.Equal("Eliminate 3 enemies", Engine.SceneObjects().First(o => o.name == "Mission Text 3").guiText.text);
		CarEntity[] enemies = ParkEnemies();
		CarEntity me = Me();
		int armor = PlayerPrefsManager.instance.GetArmorAvailable();
		float wallet = me.player.GetCash();

		// the snack bar's trigger: Destroy 0, a new wheel, the window with the mission's name
		Vector3 trigger = GameObject.Find("Trigger Lanchonete").transform.position;
		// At ground height on the trigger, and with no speed so the car stays inside it.
		me.transform.position = new Vector3(trigger.x, 0, trigger.z);
		me.rigidbody.velocity = Vector3.zero;
		Play.Do("wait 0.1");
		Assert.True(M("mission_01").completed);
		Assert.Equal(4, PlayerPrefsManager.instance.GetTiresAvailable());
		// Index 3, the fourth tire, is marked new.
		Assert.Contains(3, PlayerPrefsManager.instance.GetNewElements(EquipmentType.Tires));
		Play.Do("wait 0.5");
		Assert.Contains("Blow up the snack bar", Engine.LastGUI);

		// the player's kills: the third completes "Eliminate 3 enemies" (a new armor); the round cash reaching $2,500
		// completes "Earn $2,500" (+5000 in the wallet)
		for (int kill = 1; kill <= 7; kill++)
		{
			enemies[kill].DecreaseHealth(1000, false, me);
			// Each mission must turn complete on exactly the kill that meets its count or its
			// cash, not before.
			Assert.Equal(kill >= 3, M("mission_02").completed);
			Assert.Equal(me.player.GetCurrentSceneCash() >= 2500, M("mission_00").completed);
		}
		Assert.Equal(armor + 1, PlayerPrefsManager.instance.GetArmorAvailable());
		// Only "Earn $2,500" pays cash.
		Assert.Equal(wallet + 5000, me.player.GetCash());
		Assert.Equal(3, MissionManager.instance.completedMissions.Count);

		// Saved so that the restart reads the completed missions from the file.
		PlayerPrefs.Save();
		Play.ToTutorialRound(prefs);
		Assert.True(M("mission_00").completed && M("mission_01").completed && M("mission_02").completed);
		Assert.False(M("mission_03").completed);
	}

	[Fact]
	public void TheGarageListMarksAndScrollsTheMissionsAndTheNextOnesHeadOnsCount()
	{
		// The first three missions done, so the head-on mission is among the round's active ones.
		Play.ToGarage(Saved(p => { p.SaveCompletedMission("mission_00"); p.SaveCompletedMission("mission_01"); p.SaveCompletedMission("mission_02"); }));
		PlayersManager.instance.GetPlayer().AddCash(1000); // the repair, as Play.ToCareerRound does
		Play.Do("click Repair Button", "wait 3", "key Escape", "wait 2", "click Missions Button", "wait 2");
		MissionScreen list = MissionScreen.instance;
		Assert.Equal(list.completedTexture, GameObject.Find("Mission 3 State").guiTexture.texture);
		// Mission 6 is still open, mission 7 is locked.
		Assert.NotEqual(list.lockedTexture, GameObject.Find("Mission 6 State").guiTexture.texture);
		Assert.Equal(list.lockedTexture, GameObject.Find("Mission 7 State").guiTexture.texture);

		GUITexture first = GameObject.Find("Mission 1").guiTexture;
		float y = first.pixelInset.y;
		// Two steps down, one by the arrow button and one by the key, 67 pixels each: 134 in all.
		Play.Do("click button_arrow_mission_Down", "wait 1", "key DownArrow", "wait 1");
		Assert.Equal(3, list.currentMission);
		Assert.Equal(y + 134, first.pixelInset.y, 3);
		Play.Do("click button_arrow_mission_Up", "wait 1");
		Assert.Equal(y + 67, first.pixelInset.y, 3);

		// a career round with "Perform 3 head-on slams" active: the player drives head-on into three enemies in turn
		Play.Do("key Escape", "wait 2", "click Career Button", "wait 2", "click Play Button", "wait 3");
		Assert.Equal("Perform 3 head-on slams", GameObject.Find("Mission Text 3").guiText.text);
		Play.Do("click Resume", "wait 5");
		CarEntity[] enemies = ParkEnemies();
		CarEntity me = Me();
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(i, M("mission_05").currentValue);
			me.GetCarControl().ResetPosition(Vector3.zero, Quaternion.identity);
			// 12 apart, turned 180 degrees, so the two cars face each other.
			enemies[i].GetCarControl().ResetPosition(new Vector3(0, 0, 12), Quaternion.Euler(0, 180, 0));
			enemies[i].SetInputEnabled(true);
			Play.Do("hold Vertical 1", "wait 1.5", "hold Vertical 0");
			enemies[i].SetInputEnabled(false);
			// Back to its parked slot, as in ParkEnemies, before the next pass.
			enemies[i].GetCarControl().ResetPosition(new Vector3(-80 + 10 * i, 0, -70), Quaternion.identity);
		}
		Assert.True(M("mission_05").completed);
		// The head-on mission's reward is the second paint job.
		Assert.Equal(2, PlayerPrefsManager.instance.GetPaintJobAvailable());
	}
}
