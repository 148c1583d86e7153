/*
 * Checks how a round begins. In the tutorial round the player and nine enemies must stand on their
 * start positions with their own tags, health and no input, and Escape skips the camera animation
 * and gives every car input. A career round started from the garage holds every car until Resume,
 * runs the garage cameras behind the Get Ready screen, then hands over control; after a restart,
 * skipping the intro hands it over at once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceStartTests
{
	/// <summary>
	/// Cars of every player slot that has one; null players and players without a car are left out,
	/// which the avatar test needs since player 1 gets no car.
	/// </summary>
	static CarEntity[] Cars()
	{
		return PlayersManager.instance.GetPlayers().Where(p => p != null && p.GetCarEntity() != null).Select(p => p.GetCarEntity()).ToArray();
	}

	[Fact]
	public void TutorialRoundPlacesTheCarsAndEscapeStartsTheRace()
	{
		Play.Start();
		// an EnemyAI from "Presentation", where no player's car is, on into the round
		EnemyAI enemyAI = new GameObject("EnemyAI").AddComponent<EnemyAI>();
		// Keeps it alive through the scene load that OK starts.
		Object.DontDestroyOnLoad(enemyAI.gameObject);
		Play.Do("wait 1", "click OK", "wait 1");

		Assert.True(TournamentManager.instance.isTutorial());
		Assert.True(TutorialCameraAnimation.instance.IsRunning());
		Assert.True(ThisIsYouTextLanguage.instance.thisIsYou.enabled);
		CarEntity player = PlayersManager.instance.GetPlayer().GetCarEntity();
		CarEntity[] enemies = Cars().Where(c => c != player).ToArray();
		Assert.Equal(GameObject.Find("Player Start").transform.position, player.transform.position);
		Assert.Equal(300, player.health);
		// Start positions not flagged as the player's; the next lines require each enemy to sit on
		// a different one of them.
		Vector3[] starts = Object.FindObjectsOfType(typeof(StartPosition)).Cast<StartPosition>().Where(s => !s.isPlayerPosition).Select(s => s.transform.position).ToArray();
		Assert.Equal(9, enemies.Length);
		// Distinct enemy positions counted only when they are start positions: 9 means no two
		// enemies share a spot.
		Assert.Equal(9, enemies.Select(c => c.transform.position).Distinct().Count(p => starts.Contains(p)));
		Assert.Equal(9, CarMain.instance.aiCars.Count);
		Assert.All(enemies, c => Assert.True(c.isIA && c.health == 200 && !c.inputEnabled));
		// the AI cars' colliders are theirs, not the player's
		Assert.All(enemies, c => Assert.All(c.GetComponentsInChildren<Collider>(), col => Assert.Equal("IACar", col.tag)));
		Assert.All(player.GetComponentsInChildren<Collider>(), col => Assert.Equal("Player", col.tag));
		// Put on the player's car, the EnemyAI must be chasing after one short wait and must have
		// logged no error with EnemyAI in its stack.
		enemyAI.transform.position = player.transform.position;
		Play.Do("wait 0.1");
		Assert.True(enemyAI.isChasing);
		Assert.DoesNotContain(Engine.Errors, e => e.StackTrace != null && e.StackTrace.Contains("EnemyAI"));

		Assert.NotNull(GameObject.Find("SkipTutorial"));
		Play.Do("key Escape");
		Assert.False(TutorialCameraAnimation.instance.IsRunning());
		Assert.Null(GameObject.Find("SkipTutorial"));
		Assert.False(ThisIsYouTextLanguage.instance.thisIsYou.enabled);
		Assert.All(Cars(), c => Assert.True(c.inputEnabled && !c.freezeMode));

		Vector3 start = player.transform.position;
		Play.Do("hold Vertical 1", "wait 2");
		// Holding Vertical at 1 for 2 seconds must carry the car more than 5 units, so the input
		// really drives it.
		Assert.True(Vector3.Distance(start, player.transform.position) > 5);
	}

	[Fact]
	public void CareerRoundWaitsForResumeThenRunsTheCinematicCamerasUntilGo()
	{
		// the player wears avatar 1, player 1's face: player 1 gets no car
		string prefs = Play.Start();
		PlayerPrefsManager.instance.SetAvatar(1);
		PlayerPrefs.Save();
		Play.ToGarage(prefs);
		Assert.Equal("Garage", Application.loadedLevelName);
		// Loads "Game" directly instead of clicking through Career and Play.
		TournamentManager.instance.StartRound(0);
		Play.Do("wait 3");

		Assert.Equal("Game", Application.loadedLevelName);
		Assert.True(ScreenManager.instance.isVisible("CurrentMissions"));
		// Time stays stopped while the missions panel is shown.
		Assert.Equal(0, Time.timeScale);
		Assert.False(ScreenManager.instance.isVisible("Get Ready Screen"));
		CarEntity player = PlayersManager.instance.GetPlayer().GetCarEntity();
		Assert.Equal(9, CarMain.instance.aiCars.Count);
		Assert.All(Cars(), c => Assert.False(c.inputEnabled));

		Play.Do("click Resume", "wait 1");
		Assert.False(ScreenManager.instance.isVisible("CurrentMissions"));
		Assert.True(ScreenManager.instance.isVisible("Get Ready Screen"));
		Assert.Contains(player.GetGarageCameras(), t => t.camera.enabled);
		Assert.All(Cars(), c => Assert.False(c.inputEnabled));

		// Three seconds later the intro is over: time runs, the garage cameras are off, every car
		// has input and the follow camera is on.
		Play.Do("wait 3");
		Assert.Equal(1, Time.timeScale);
		Assert.All(player.GetGarageCameras(), t => Assert.False(t.camera.enabled));
		Assert.All(Cars(), c => Assert.True(c.inputEnabled));
		Assert.True(CamSmoothFollow.instance.enabled);

		// started again from the pause, the intro skipped before Go: Go at once
		Play.Do("key P", "wait 1.5", "click Pause Restart", "wait 1", "click Restart Continue", "wait 3", "click Resume", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("Get Ready Screen"));
		// Called while Get Ready still shows, it hides that screen and gives every car input at
		// once.
		PlayersManager.instance.SkipInitialRoundAnimation();
		Assert.False(ScreenManager.instance.isVisible("Get Ready Screen"));
		Assert.All(Cars(), c => Assert.True(c.inputEnabled));
	}
}
