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
		Play.ToTutorialRound();
		CarEntity me = PlayersManager.instance.GetPlayer().GetCarEntity();
		P("trigger at " + GameObject.Find("Trigger Lanchonete").transform.position + " me " + me.transform.position + " " + me.transform.forward + " input " + me.GetCarControl().inputEnabled);
		Play.Do("hold Vertical 1", "hold Horizontal 1");
		for (int i = 0; i < 30; i++) { Play.Do("wait 0.2"); P(i + " " + me.transform.position + " fwd " + me.transform.forward + " v " + me.rigidbody.velocity.magnitude); }
	}
}
