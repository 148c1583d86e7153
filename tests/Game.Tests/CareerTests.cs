using UnityEngine;
using Xunit;

// The career's round cards and the avatar selection in the garage, reached as a player first gets there (Play.ToGarage)
public class CareerTests
{
	static string Caption(string name)
	{
		return GameObject.Find(name).guiText.text;
	}

	// a fresh prefs file holding round 1 (index 0) as a finished round: winner, survival time, highest and last cash, cleared
	static string SavedRound1(int winnerId, float time, float highestCash, float lastCash, bool cleared)
	{
		// The round is written to the file before the garage loads, so the cards read it from
		// prefs.
		string prefs = Play.Start();
		PlayerPrefsManager.instance.SaveRound(0, winnerId, time, highestCash, lastCash, cleared);
		PlayerPrefs.Save();
		return prefs;
	}

	[Fact]
	public void LockedRoundStaysInTheGarageRound1StartsTheRace()
	{
		Play.ToGarage();
		Play.Do("key Escape", "wait 2", "click Career Button", "wait 2");
		Assert.Equal(1, MoveRoundTextures.instance.currentRound);

		Play.Do("click Next Round Button", "wait 1", "click Play Button", "wait 2");
		// The card moves on but is locked, so Play leaves the garage loaded.
		Assert.Equal(2, MoveRoundTextures.instance.currentRound);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.Equal(11, TournamentManager.instance.GetCurrentRound());

		Play.Do("key RightArrow", "wait 1", "key LeftArrow", "wait 1", "click Back Round Button", "wait 1");
		Assert.Equal(1, MoveRoundTextures.instance.currentRound);
		Play.Do("key Return", "wait 3");
		Assert.Equal("Game", Application.loadedLevelName);
		// Round indices start at 0: round 1 is index 0.
		Assert.Equal(0, TournamentManager.instance.GetCurrentRound());
		Assert.False(TournamentManager.instance.isTutorial());
	}

	[Fact]
	public void ClearedRoundCardShowsItsSavedWinnerCashAndTime()
	{
		Play.ToGarage(SavedRound1(3, 65.5f, 1500, 900, true));
		Play.Do("key Escape", "wait 2", "click Career Button", "wait 2");
		Player winner = PlayersManager.instance.GetPlayers(3);

		Assert.Equal(winner.GetPlayerName(), Caption("Round 1 Winner Name"));
		Assert.Same(winner.GetAvatar().bigAvatar, GameObject.Find("Round 1 Winner Face").guiTexture.texture);
		// The card's cash is the last cash (900); the total is the highest (1500).
		Assert.Equal("$ 900", Caption("Round 1 Cash"));
		Assert.Equal("1500", Caption("Round 1 Total Cash Value"));
		// 65.5 s reads as minutes, seconds and hundredths: 1:05:50.
		Assert.Equal("1:05:50", Caption("Round 1 Survival Value"));
		// cleared opens round 2, which the carousel starts on; round 3 stays locked
		Assert.Equal("Not played yet", Caption("Round 2 Cash"));
		Assert.Equal(2, MoveRoundTextures.instance.currentRound);
		Assert.Equal("Locked", Caption("Round 3 Cash"));
		Assert.True(GameObject.Find("Round 3 Lock").guiTexture.enabled);
	}

	[Fact]
	public void ChosenAvatarIsSavedTakesOverItsRoundsAndBackKeepsIt()
	{
		// round 1 won by the AI wearing avatar 6; the player starts with avatar 5 (PlayerPrefs default)
		Play.ToGarage(SavedRound1(6, 30f, 100, 100, false));
		PlayerAvatar[] avatars = PlayersManager.instance.avatarList;
		// The avatar setting counts from 1: 5 is avatarList[4], 6 is avatarList[5].
		Assert.Same(avatars[4], PlayersManager.instance.GetPlayer().GetAvatar());

		// the round cards first shown, then Options
		Play.Do("key Escape", "wait 2", "click Career Button", "wait 2", "click Career Back Button", "wait 2");
		Play.Do("click Options Button", "wait 2", "click Avatar Button", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("Avatar Selection"));
		// The carousel counts from 1 as well.
		Assert.Equal(5, MoveAvatarTextures2.instance.GetCurrentAvatar());

		Play.Do("click Next Avatar Button", "wait 1", "click Choose Avatar Button", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("Options"));
		Assert.Equal(6, PlayerPrefs.GetInt("avatar"));
		Assert.Same(avatars[5], PlayersManager.instance.GetPlayer().GetAvatar());
		Assert.Same(avatars[5].bigAvatar, Avatar.instance.playerAvatar.texture);
		// the round won by the face the player took now names the AI that wears the player's old face
		Player oldFace = PlayersManager.instance.GetPlayers(5);
		Assert.Same(oldFace, TournamentManager.instance.RetriveRound(0).winner);
		Assert.Equal(oldFace.GetPlayerName(), GameObject.Find("Screens").transform.Find("Career/Round Cards/Round 1/Round 1 Winner Name").guiText.text);

		// again, by the keys, and back: the saved one stays
		Play.Do("click Avatar Button", "wait 1", "key RightArrow", "wait 1");
		Assert.Equal(7, MoveAvatarTextures2.instance.GetCurrentAvatar());
		// Back drops the unconfirmed 7: prefs, avatar and carousel stay at 6.
		Play.Do("click Avatar Back Button", "wait 1");
		Assert.True(ScreenManager.instance.isVisible("Options"));
		Assert.Equal(6, PlayerPrefs.GetInt("avatar"));
		Assert.Same(avatars[5], PlayersManager.instance.GetPlayer().GetAvatar());
		Assert.Equal(6, MoveAvatarTextures2.instance.GetCurrentAvatar());
	}
}
