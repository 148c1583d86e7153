using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests
{
	static CarEntity Me() { return PlayersManager.instance.GetPlayer().GetCarEntity(); }

	/// <summary>
	/// The nth AI player that has a car, in GetPlayers order; throws when there are fewer.
	/// </summary>
	static CarEntity Enemy(int n) { return PlayersManager.instance.GetPlayers().Where(p => p != null && p.IsIA() && p.GetCarEntity() != null).ElementAt(n).GetCarEntity(); }

	// the enemies stand still, so that none takes an item or hits the player by chance
	static void HoldEnemies()
	{
		foreach (Player enemy in PlayersManager.instance.GetPlayers().Where(p => p != null && p.IsIA() && p.GetCarEntity() != null))
			enemy.GetCarEntity().SetInputEnabled(false);
	}

	// the car is set down on the item (or place) of that name, standing, and a frame of physics runs
	static void Touch(CarEntity car, string name)
	{
		Vector3 at = GameObject.Find(name).transform.position;
		// Put on the ground and stopped, so the item's own height and any earlier speed don't
		// matter.
		car.transform.position = new Vector3(at.x, 0, at.z);
		car.rigidbody.velocity = Vector3.zero;
		Play.Do("wait 0.1");
	}

	// the player's car set 8 m before the object, heading at it with that speed, the accelerator held
	static void DriveInto(string name, float speed)
	{
		Vector3 at = GameObject.Find(name).transform.position;
		// Identity rotation faces +z, straight at the object 8 m ahead.
		Me().transform.position = new Vector3(at.x, 0, at.z - 8);
		Me().transform.rotation = Quaternion.identity;
		Me().rigidbody.velocity = Vector3.forward * speed;
		Play.Do("hold Vertical 1", "wait 1");
	}

	/// <summary>
	/// Shown is judged by the label's x offset, not by its text.
	/// </summary>
	static bool PowerUpLabelShown() { return PowerUpsOverNitro.instance.text.pixelOffset.x < 100; }

	[Fact]
	public void EachItemHasItsEffectAndTimesOut()
	{
		Play.ToTutorialRound();
		HoldEnemies();
		CarEntity me = Me();

		Touch(me, "DoubleDamage 3");
		Assert.Equal(2, me.damageMultiplier);
		Assert.Equal("DOUBLE DAMAGE", PowerUpsOverNitro.instance.text.text);
		// Find sees only active objects and a null Object converts to false, so a taken item fails
		// this.
		Assert.False(GameObject.Find("DoubleDamage 3"));

		Touch(me, "InfiniteNitro 1");
		// Taking another item ends the double damage.
		Assert.Equal(1, me.damageMultiplier);
		Assert.Equal("INFINITE NITRO", PowerUpsOverNitro.instance.text.text);

		// an enemy takes the shield; the player takes it too, 3 s later, as it comes back
		GameObject shield = GameObject.Find("Shield 2");
		Touch(Enemy(0), "Shield 2");
		Assert.True(Enemy(0).isShieldOn);
		Play.Do("wait 3");
		shield.SetActiveRecursively(true);
		Touch(me, "Shield 2");
		Assert.True(me.isShieldOn);

		// the cash of the tutorial shows up as a respawned item would
		GameObject cash = Engine.SceneObjects().First(o => o.name == "Cash 5");
		cash.SetActiveRecursively(true);
		// sliptSceneCash.w counts item cash; a trigger's cash goes to .z.
		float sceneCash = me.player.GetCurrentSceneCash(), itemCash = me.player.sliptSceneCash.w;
		Touch(me, "Cash 5");
		Assert.Equal(sceneCash + 100, me.player.GetCurrentSceneCash());
		Assert.Equal(itemCash + 100, me.player.sliptSceneCash.w);

		// an enemy's EMP stops every other car and shows the player the EMP screen; no item is taken meanwhile
		Touch(Enemy(1), "EMP 4");
		Assert.True(me.GetCarControl().stoppedByEMP && Enemy(0).GetCarControl().stoppedByEMP);
		Assert.False(Enemy(1).GetCarControl().stoppedByEMP);
		Assert.True(ScreenManager.instance.isVisible("EMP Screen"));
		Touch(me, "Trigger Lanchonete");
		// Still there: the stopped player set nothing off.
		Assert.True(GameObject.Find("Trigger Lanchonete"));

		// the enemy's shield ends first: the player's label stays
		Play.Do("wait 7.5");
		Assert.False(Enemy(0).isShieldOn);
		Assert.True(me.isShieldOn);
		Assert.True(PowerUpLabelShown());
		Assert.False(me.GetCarControl().stoppedByEMP);
		Assert.False(ScreenManager.instance.isVisible("EMP Screen"));

		Play.Do("wait 3");
		Assert.False(me.isShieldOn);
		Assert.False(PowerUpLabelShown());
	}

	[Fact]
	public void AnExplosiveTriggerBlowsUpItsPlaceAfterItsQueues()
	{
		Play.ToTutorialRound();
		HoldEnemies();
		CarEntity me = Me(), near = Enemy(0), far = Enemy(1);

		// only the player sets it off
		Touch(near, "Trigger Lanchonete");
		// The enemy's touch leaves the trigger in place.
		Assert.True(GameObject.Find("Trigger Lanchonete"));

		Vector3 place = GameObject.Find("Lanchonete").transform.position;
		// 5 m and 25 m from the place: the blast must reach the first car and not the second.
		near.transform.position = place + new Vector3(5, 0, 0);
		far.transform.position = place + new Vector3(25, 0, 0);
		Mission snackBar = MissionManager.instance.missions.First(m => m.nameReference == "mission_01");
		MissionManager.instance.activeMissions.Add(snackBar);
		float cash = me.player.GetCurrentSceneCash(), triggerCash = me.player.sliptSceneCash.z, nearHealth = near.health, farHealth = far.health;
		Touch(me, "Trigger Lanchonete");
		Assert.Equal(cash + 500, me.player.GetCurrentSceneCash());
		Assert.Equal(triggerCash + 500, me.player.sliptSceneCash.z);
		Assert.True(snackBar.completed);
		Assert.False(GameObject.Find("Trigger Lanchonete"));

		// the first queue of small explosions lasts 1 s, the second 2 s: the main one waits for both
		float start = Time.time;
		// At 1.5 s the second queue still runs, so the near car is unhurt; by 2.5 s the main blast
		// has hit.
		while (Time.time < start + 1.5f)
			Play.Do("wait 0.1");
		Assert.Equal(nearHealth, near.health);
		while (Time.time < start + 2.5f)
			Play.Do("wait 0.1");
		Assert.True(near.health < nearHealth);
		Assert.Equal(farHealth, far.health);

		// thrown up by the blast, the car comes back down to the ground
		Assert.True(near.transform.position.y > 0);
		Play.Do("wait 6");
		Assert.Equal(0, near.transform.position.y);
	}

	[Fact]
	public void NitroDrainsWhileHeldAndRefillsAfter()
	{
		Play.ToTutorialRound();
		HoldEnemies();
		CarEntity me = Me();
		// on a clear lane
		me.transform.position = new Vector3(50, 0, -60);
		me.transform.rotation = Quaternion.identity;
		MeshFilter nitroBar = HealthNitro.instance.nitroMaskMesh;

		// from standing, 1 s at 10 m/s2, twice that with the nitro
		Play.Do("hold Vertical 1", "hold Nitro 1", "wait 1");
		Assert.True(me.rigidbody.velocity.magnitude > 15);
		Assert.True(Camera.mainCamera.fieldOfView > CameraFxManager.instance.fieldOfView);
		// Vertex 2's y is the bar's top; 130 is the full bar, as the end of the test expects.
		float drained = nitroBar.mesh.vertices[2].y;
		Assert.True(drained < 130);

		Play.Do("hold Nitro 0", "hold Vertical 0", "wait 1");
		Assert.Equal(CameraFxManager.instance.fieldOfView, Camera.mainCamera.fieldOfView);
		Assert.True(nitroBar.mesh.vertices[2].y > drained);
		// Five seconds in all after release refill the bar fully.
		Play.Do("wait 4");
		Assert.Equal(130, nitroBar.mesh.vertices[2].y);
	}

	[Fact]
	public void KnockingDownEveryChairCompletesTheDestroyMission()
	{
		Play.ToTutorialRound();
		HoldEnemies();
		CarEntity me = Me();
		Mission chairs = MissionManager.instance.missions.First(m => m.nameReference == "mission_07");
		MissionManager.instance.activeMissions.Add(chairs);

		DriveInto("Chair", 15);
		Assert.Equal(1, me.objectsDestroyed.chairsDestroyed);
		Assert.False(chairs.completed);
		DriveInto("Table", 15);
		Assert.Equal(1, me.objectsDestroyed.tablesDestroyed);
		// The mission completes only once the table falls too.
		Assert.True(chairs.completed);

		// the shop window breaks only when hit fast enough
		Vector3 at = GameObject.Find("Shop Window").transform.position;
		me.transform.position = new Vector3(at.x, 0, at.z - 4);
		me.rigidbody.velocity = Vector3.forward * 4;
		// From 4 m away at 4 m/s, coasting: too slow to break it.
		Play.Do("hold Vertical 0", "wait 1");
		Assert.True(GameObject.Find("Shop Window"));
		DriveInto("Shop Window", 20);
		Assert.False(GameObject.Find("Shop Window"));
	}
}
