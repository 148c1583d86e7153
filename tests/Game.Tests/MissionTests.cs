using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class MissionTests
{
	readonly ITestOutputHelper output;
	public MissionTests(ITestOutputHelper output) { this.output = output; }
	void P(string s) { output.WriteLine(s); }

	[Fact]
	public void Scratch()
	{
		Play.Start();
		var lines = File.ReadAllLines("/tmp/m11_garage.txt");
		foreach (var l in lines.Take(lines.Length - 2)) Play.Do(l);
		Play.Do("click Repair Button", "wait 3", "key Escape", "wait 2", "click Career Button", "wait 2", "click Play Button", "wait 5", "click Resume", "wait 5");
		CarEntity me = PlayersManager.instance.GetPlayer().GetCarEntity();
		P("health " + me.health + "/" + me.maxHealth + " input " + me.GetCarControl().inputEnabled + " pos " + me.transform.position+ " ts " + Time.timeScale + " wallet " + me.player.GetCash());
		Play.Do("hold Vertical 1", "hold Horizontal 1");
		for (int i = 0; i < 3; i++) { Play.Do("wait 0.2"); P(i + " " + me.transform.position + " h " + me.health + " destroyed " + me.isDestroyed()); }
	}
}
