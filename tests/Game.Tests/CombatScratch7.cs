using UnityEngine;
using Xunit;
public class CombatScratch7
{
	[Fact]
	public void S()
	{
		Play.ToTutorialRound();
		CarEntity player = PlayersManager.instance.GetPlayer().GetCarEntity();
		Play.Do("hold Vertical 1", "wait 1", "hold Vertical 0", "hold Restart 1");
		Play.Do("wait 0.1", "hold Restart 0"); for (int i = 0; i < 1; i++) { System.Console.WriteLine("F " + player.transform.position.z.ToString("R") + " x " + player.transform.position.x.ToString("R") + " v " + player.rigidbody.velocity + " restart " + player.restartActivated + " ts " + Time.timeScale); }
		Assert.True(false);
	}
}
