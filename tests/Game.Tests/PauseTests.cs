using UnityEngine;
using Xunit;

public class PauseTests
{
	[Fact]
	public void Explore()
	{
		Play.ToCareerRound();
		CarEntity car = PlayersManager.instance.GetPlayer().GetCarEntity();
		Play.Do("hold Vertical 1", "wait 1", "hold Vertical 0");
		System.Console.WriteLine("T " + Time.time + " " + Time.timeScale + " " + car.health + " " + car.transform.position + " " + Object.FindObjectsOfType(typeof(CarEntity)).Length);
		Play.Do("key Escape", "wait 1", "click Pause Options", "wait 1", "click Avatar Button", "wait 1", "look", "click Next Avatar Button", "wait 1", "click Choose Avatar Button", "wait 1", "look");
		System.Console.WriteLine("A " + PlayerPrefsManager.instance.GetAvatar());
		Play.Do("click Language Button", "wait 1", "look", "click Flag German", "wait 0.5", "click OK", "wait 1", "look", "click Options Back", "wait 1", "look");
		Play.Do("click Pause Restart", "wait 1", "click Restart Continue", "wait 3", "click Resume", "wait 0.2");
		car = PlayersManager.instance.GetPlayer().GetCarEntity();
		System.Console.WriteLine("T " + Time.time + " " + Time.timeScale + " " + car.health + " " + car.transform.position + " " + Object.FindObjectsOfType(typeof(CarEntity)).Length);
		Play.Do("wait 5", "key Escape", "wait 1", "click Pause Garage", "wait 1", "look", "click Garage Continue", "wait 3", "look");
		System.Console.WriteLine("T " + Time.time + " " + Time.timeScale + " " + Application.loadedLevelName);
		foreach (var e in Engine.Errors) System.Console.WriteLine("ERR " + e.Message + e.StackTrace);
	}
}
