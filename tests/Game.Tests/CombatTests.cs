using System.Linq;
using UnityEngine;
using Xunit;

// Driving and combat in the round: crashes between cars, damage, kills, shield, respawn, and the HUD that shows them
public class CombatTests
{
	// the tutorial round with one enemy 14 m in front of the player, facing it; the other enemies parked aside, input off
	static CarEntity FaceOff(out CarEntity player)
	{
		Play.ToTutorialRound();
		player = PlayersManager.instance.GetPlayer().GetCarEntity();
		// Back to the start first, so earlier frames' movement doesn't change the 14 m gap.
		player.GetCarControl().ResetPosition(player.startPosition, player.startRotation);
		CarEntity enemy = null;
		for (int i = 0; i < CarMain.instance.aiCars.Count; i++)
		{
			CarEntity car = CarMain.instance.aiCars[i].GetComponent<CarEntity>();
			// The first AI car is the one faced; the rest are parked 10 m apart from x = 60 on,
			// input off.
			if (enemy == null)
				enemy = car;
			else
			{
				car.SetInputEnabled(false);
				car.GetCarControl().ResetPosition(new Vector3(60 + 10 * i, 0, 0), Quaternion.identity);
			}
		}
		// Turned 180 degrees, so both cars point at each other.
		enemy.GetCarControl().ResetPosition(player.startPosition + player.transform.forward * 14, player.startRotation * Quaternion.Euler(0, 180, 0));
		return enemy;
	}

	static void WaitFor(System.Func<bool> done)
	{
		// At most 50 steps of 0.1 s (5 s); it never fails by itself, the asserts after it do.
		for (int i = 0; i < 50 && !done(); i++)
			Play.Do("wait 0.1");
	}

	[Fact]
	public void HeadOnCrashDamagesBothCarsAndMarksThePlayersHeadOn()
	{
		CarEntity player;
		CarEntity enemy = FaceOff(out player);
		float playerHealth = player.health, enemyHealth = enemy.health;

		Play.Do("hold Vertical 1");
		WaitFor(() => enemy.health < enemyHealth);

		Assert.True(enemy.health < enemyHealth);
		Assert.True(player.health < playerHealth);
		Assert.Equal(SlamType.HeadOn, player.lastSlamType);
	}

	[Fact]
	public void KillGivesTheAttacker400AndTheLastAILossEndsTheRound()
	{
		CarEntity player;
		CarEntity enemy = FaceOff(out player);
		// One point left, so the enemy's own ram wrecks it.
		enemy.health = 1;
		float cash = player.player.GetCurrentSceneCash();

		// the player stands still: the enemy's ram, the player's kill (no slam of the player's own)
		WaitFor(() => enemy.isDestroyed());

		Assert.True(enemy.isDestroyed());
		Assert.Equal(cash + 400, player.player.GetCurrentSceneCash());
		Assert.Contains(enemy, GameManager.instance.carsDestroyedByPlayer);
		Assert.Equal(1, GameManager.instance.detroyedAiCars);
		Assert.False(GameManager.instance.levelFinished);

		foreach (CarControl ai in CarMain.instance.aiCars)
			if (!ai.isDestroyed)
				ai.GetComponent<CarEntity>().DecreaseHealth(1000, false, player);
		Assert.True(GameManager.instance.levelFinished);
	}

	[Fact]
	public void ShieldedCarTakesNoDamage()
	{
		CarEntity player;
		CarEntity enemy = FaceOff(out player);
		enemy.StartItemCoroutine(ItemType.Shield);
		float playerHealth = player.health, enemyHealth = enemy.health;

		Play.Do("hold Vertical 1");
		WaitFor(() => player.health < playerHealth);

		Assert.True(player.health < playerHealth);
		Assert.Equal(enemyHealth, enemy.health);
	}

	// what the player sees: a blip on the radar for each other car; a slam's cash shown as a bonus, then moved into the counter
	[Fact]
	public void HudShowsABlipForEachOtherCarAndASlamsCashAsABonusThenInTheCounter()
	{
		CarEntity player;
		FaceOff(out player);
		Play.Do("wait 0.1");
		Assert.Equal(CarMain.instance.aiCars.Count, Engine.LastGUI.Count(drawn => drawn == "[Blip]"));
		// Each HUD label in LastGUI is followed by its value.
		Assert.Equal("0", Engine.LastGUI[Engine.LastGUI.IndexOf("[Cash]") + 1]);

		Play.Do("hold Vertical 1");
		WaitFor(() => Engine.LastGUI.Contains("[Cash Bonus]"));
		// Throttle released before reading, so no later slam changes the bonus.
		Play.Do("hold Vertical 0", "wait 0.1");
		string bonus = Engine.LastGUI[Engine.LastGUI.IndexOf("[Cash Bonus]") + 1];
		Assert.NotEqual("0", bonus);
		Assert.Equal("0", Engine.LastGUI[Engine.LastGUI.IndexOf("[Cash]") + 1]);
		Play.Do("wait 3");
		Assert.DoesNotContain("[Cash Bonus]", Engine.LastGUI);
		Assert.Equal(bonus, Engine.LastGUI[Engine.LastGUI.IndexOf("[Cash]") + 1]);
	}

	// the "Restart" button, the kill zone and 5 s upside down all put the car back at its start, a ghost for a while
	[Fact]
	public void RestartPutsTheCarBackAtItsStartPosition()
	{
		Play.ToTutorialRound();
		CarEntity player = PlayersManager.instance.GetPlayer().GetCarEntity();
		GameObject body = player.GetComponentInChildren<BoxCollider>().gameObject;
		// each part its own texture, as the real art has
		Renderer[] parts = player.carPartsTransform.GetComponentsInChildren<Renderer>();
		// The material getter gives each renderer its own copy, so each part keeps its own
		// texture.
		Texture[] textures = parts.Select(part => part.material.mainTexture = new Texture2D(8, 8)).ToArray();

		Play.Do("hold Vertical 1", "wait 1", "hold Vertical 0", "hold Restart 1", "wait 0.1", "hold Restart 0");
		Assert.Equal(player.startPosition, player.transform.position);
		// Layer 14 while a ghost, back to 10 after restartTimer; the extra 0.5 s gives slack.
		Assert.Equal(14, body.layer);
		// the ghost: each part see-through in its own texture; the shared transparent material left as it is
		Assert.Equal(textures, parts.Select(part => part.material.mainTexture));
		Assert.Null(GameManager.instance.carTransparencyMaterial.mainTexture);
		Play.Do("wait " + (GameManager.instance.restartTimer + 0.5f));
		Assert.Equal(10, body.layer);

		// rolling off the floor's edge into GameManager's kill zone
		player.transform.position = new Vector3(0, 0, 95);
		player.rigidbody.velocity = new Vector3(0, 0, 20);
		Play.Do("wait 1");
		Assert.Equal(player.startPosition, player.transform.position);

		// Upside down about z; 5.5 s passes the 5 s limit.
		player.transform.rotation = Quaternion.Euler(0, 0, 180);
		Play.Do("wait 5.5");
		Assert.Equal(player.startPosition, player.transform.position);
		Assert.True(player.transform.up.y > 0.9f);
	}

	// the tutorial won with the hood on (the enemies wrecked at once); the hood, put back in the garage without its Rigidbody,
	// comes loose under rams in career round 1 (its joint brings one), breaks off and comes to rest: its physics go at
	// DestroyableCarPart's first or second check
	[Fact]
	public void HoodBrokenOffInACareerRoundComesToRest()
	{
		Play.ToTutorialRound();
		foreach (CarControl ai in CarMain.instance.aiCars)
			ai.GetComponent<CarEntity>().DecreaseHealth(1000, false, null);
		// Wrecking every AI ends the tutorial; the clicks then lead into career round 1.
		Play.Do("wait 10", "click EndRound Continue", "wait 5", "click Career Button", "wait 2", "click Play Button", "wait 3", "click Resume", "wait 5");
		CarEntity player = PlayersManager.instance.GetPlayer().GetCarEntity();
		DestroyableCarPart hood = player.GetComponentInChildren<DestroyableCarPart>();
		CarEntity enemy = CarMain.instance.aiCars[0].GetComponent<CarEntity>();
		// Up to 10 side rams, each from 14 m to the right, turned -90 degrees to face the player.
		for (int i = 0; i < 10 && hood.transform.parent != null; i++)
		{
			player.GetCarControl().ResetPosition(player.startPosition, player.startRotation);
			enemy.GetCarControl().ResetPosition(player.startPosition + player.transform.right * 14, player.startRotation * Quaternion.Euler(0, -90, 0));
			Play.Do("wait 2");
		}
		Assert.Null(hood.transform.parent);
		Play.Do("wait 11");
		Assert.Null(hood.rigidbody);
		// Nothing may log an error along the way.
		Assert.Empty(Engine.Errors);
	}
}
