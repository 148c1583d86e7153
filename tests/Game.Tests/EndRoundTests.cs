using System.Linq;
using UnityEngine;
using Xunit;

// The end of a career round: win or loss, the reputation overlay, the unlocked rewards, the results, back to the garage
public class EndRoundTests
{
	/// <summary>
	/// Read on each use, so it is always the player of the run that is going at that moment.
	/// </summary>
	static Player You { get { return PlayersManager.instance.GetPlayer(); } }

	static void WaitFor(string screen)
	{
		// At most 120 checks half a second apart, so 60 s of game time, then the assert fails with
		// the screen's name as its message.
		for (int i = 0; i < 120 && !ScreenManager.instance.isVisible(screen); i++)
			Play.Do("wait 0.5");
		Assert.True(ScreenManager.instance.isVisible(screen), screen);
	}

	static string UnlockedText()
	{
		return GameObject.Find("Unlocked Text").guiText.text;
	}

	[Fact]
	public void RoundRanksTheRichestFirst_TiesInTheSameOrderEachTime()
	{
		Round round = new Round(3);
		// Slot 0 stays empty so that each player's id matches its index; only slots 1 to 3 enter
		// the rank.
		Player[] players = new Player[4];
		for (int id = 1; id < players.Length; id++)
		{
			players[id] = new Player(id, "AI " + id, CarType.Van, 0, new PlayerAvatar()); // an opponent: no money counter or mission
			round.AddToRank(players[id]);
		}
		players[2].AddSceneCash(900);
		players[3].AddSceneCash(400);
		// 900 > 400 > 0, so the player with no round cash comes last.
		Assert.Equal(new[] { players[2], players[3], players[1] }, round.GetRank().Cast<Player>());

		// the rank follows the round cash as it changes; a tie keeps its order from call to call
		players[1].AddSceneCash(900);
		// Players 1 and 2 now tie at 900, and player 1 must come first.
		Assert.Equal(new[] { players[1], players[2], players[3] }, round.GetRank().Cast<Player>());
		// The same call again must give the same order for the tie.
		Assert.Equal(new[] { players[1], players[2], players[3] }, round.GetRank().Cast<Player>());
		Assert.Same(players[1], round.GetFirst());
		// ToArray gives the players in rank order too.
		Assert.Equal(new[] { players[1], players[2], players[3] }, round.ToArray());
	}

	// round 1 started on a prefs file holding what the test sets first
	static string ToRound1(System.Action<PlayerPrefsManager> saved)
	{
		string prefs = Play.Start();
		saved(PlayerPrefsManager.instance);
		// Written to the file before ToCareerRound restarts the program on it; without this the
		// values set above would not be read.
		PlayerPrefs.Save();
		return Play.ToCareerRound(prefs);
	}

	[Fact]
	public void WonRoundIsSavedClearedPaysTheWalletShowsEachRewardAndRaisesTheReputationForGood()
	{
		// one star short of "Amateur"; round 1's missions: earn $2,500 (money), snack bar, eliminate 3 (armor)
		string prefs = ToRound1(saved => saved.SetReputationStars(2));
		float wallet = You.GetCash();

		// Iterates over a copy, so the loop does not run over aiCars while the kills may change
		// it.
		foreach (CarControl ai in CarMain.instance.aiCars.ToArray())
			ai.GetComponent<CarEntity>().DecreaseHealth(100000, false, You.GetCarEntity());
		You.GetCarEntity().DecreaseHealth(100000, false, null); // wrecked right after: the round still ends once
		Play.Do("wait 1");
		Assert.True(ScreenManager.instance.isVisible("Win Screen"));
		Assert.Equal("level_complete", AudioManager.currentTheme);
		// Index 0 is round 1.
		Assert.True(PlayerPrefsManager.instance.GetRoundInfo(0).cleaned);

		// the stars of the two missions: the first one raises the level in the overlay
		bool levelUp = false;
		// The overlay comes and goes, so the GUI is sampled every half second for up to 30 s
		// rather than checked once.
		for (int i = 0; i < 60 && !ScreenManager.instance.isVisible("UnlockedScreen"); i++)
		{
			Play.Do("wait 0.5");
			// |= keeps a match seen in any single frame.
			levelUp |= Engine.LastGUI.Contains(LanguageManager.GetText("NewReputation") + "\n" + LanguageManager.GetText("Reputation_01"));
		}
		Assert.True(levelUp);
		Assert.Equal(LanguageManager.GetText("NewArmor_unlocked_0"), UnlockedText());
		// The next reward replaces the armor one after this wait.
		Play.Do("wait 5");
		Assert.Equal(LanguageManager.GetText("Money_unlocked_0"), UnlockedText());

		// the results: the rank as the round holds it, the winner first
		WaitFor("EndRound");
		Round round = TournamentManager.instance.RetriveRound(0);
		Player[] rank = round.GetRank().Cast<Player>().ToArray();
		Transform[] lines = ((EndRoundScreen)Object.FindObjectOfType(typeof(EndRoundScreen))).arrayPlayers;
		// Lines past the rank's length are not compared; each line's first GUIText holds the name.
		Assert.Equal(rank.Select(p => p.GetPlayerName()), lines.Take(rank.Length).Select(line => line.GetComponentsInChildren<GUIText>()[0].text));
		Assert.Same(You, rank[0]);

		// once the fade is over, the round's cash (the first place's bonus in it) and the mission's $5,000 are in the wallet; round 2 open
		Play.Do("wait 2", "click EndRound Continue", "wait 3");
		Assert.Equal("Garage", Application.loadedLevelName);
		// For example, with a wallet of 1,000 and a lastCash of 3,000 the result is 1,000 + 5,000
		// + 3,000 = 9,000.
		Assert.Equal(wallet + 5000 + round.lastCash, You.GetCash());
		// Index 1 is round 2; NeverPlayed means it is open to play.
		Assert.Equal(RoundStatus.NeverPlayed, TournamentManager.instance.RetriveRound(1).GetRoundStatus());

		// a new run: the reputation loaded again in "Game"
		PlayerPrefs.Save();
		Play.ToTutorialRound(prefs);
		Assert.Equal(1, ReputationManager.instance.currentReputation.id);
		Assert.Equal(2, ReputationManager.instance.nextReputation.id);
		// Two saved stars plus one per mission: the first reaches level 1, and the second is left
		// as level 1's only star.
		Assert.Equal(1, ReputationManager.instance.stars);
	}

	[Fact]
	public void LostRoundStaysUnclearedCompletesNoWinMissionAndWatchesTheCarsLeft()
	{
		// missions 0-12 done: "win without power-ups" and "win without explosion triggers" are this round's
		ToRound1(saved => { for (int i = 0; i <= 12; i++) saved.SaveCompletedMission("mission_" + i.ToString("00")); });
		float wallet = You.GetCash();

		You.GetCarEntity().DecreaseHealth(100000, false, null);
		Play.Do("wait 1");
		Assert.True(ScreenManager.instance.isVisible("Loose Screen"));
		Assert.Equal("level_failed", AudioManager.currentTheme);
		// These are the round's two win missions; a loss must complete neither of them.
		Assert.False(PlayerPrefsManager.instance.IsMissionCompleted("mission_13"));
		Assert.False(PlayerPrefsManager.instance.IsMissionCompleted("mission_15"));

		// after the fade, the camera goes from one car left to the next
		WaitFor("EndRound");
		Play.Do("wait 2");
		MouseOrbit orbit = Camera.mainCamera.GetComponent<MouseOrbit>();
		Transform first = orbit.target;
		// The camera must be following an enemy that is still running.
		Assert.True(orbit.enabled && first.GetComponent<CarEntity>().isIA && !first.GetComponent<CarEntity>().isDestroyed());
		// 3.5 s is enough for the camera to move on to another car.
		Play.Do("wait 3.5");
		Assert.NotSame(first, orbit.target);

		// only the player's round cash goes to the wallet; round 2 stays locked
		Play.Do("click EndRound Continue", "wait 3");
		// No mission pays here, so only the round cash is added.
		Assert.Equal(wallet + TournamentManager.instance.RetriveRound(0).lastCash, You.GetCash());
		Assert.False(PlayerPrefsManager.instance.GetRoundInfo(0).cleaned);
		Assert.Equal(RoundStatus.Block, TournamentManager.instance.RetriveRound(1).GetRoundStatus());
	}
}
