using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void Explore()
	{
		Play.ToGarage();
		Play.Do("key Escape", "wait 2", "click Career Button", "wait 2", "click Play Button", "wait 3", "click Resume", "wait 5");
		System.Console.WriteLine("T " + Time.timeScale + " " + PlayersManager.instance.GetPlayer().GetCarEntity().isDestroyed());
		Play.Do("key Escape", "wait 0.5");
		System.Console.WriteLine("T " + Time.timeScale + " " + MinimapRadar.instance.isPaused + " " + PlayersManager.instance.GetPlayer().GetCarEntity().isDestroyed());
		Play.Do("look");
	}
}
