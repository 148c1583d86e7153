using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ZzArenaRoute
{
	[Fact]
	public void Route()
	{
		StreamWriter w = new StreamWriter("/tmp/h8/route.txt");
		Play.Start();
		string[] cmds = File.ReadAllLines("/tmp/h8/route.in");
		foreach (string c in cmds)
		{
			Play.Do(c);
			CarEntity me = PlayersManager.instance != null && PlayersManager.instance.GetPlayer() != null ? PlayersManager.instance.GetPlayer().GetCarEntity() : null;
			w.WriteLine("> " + c + (me != null ? " pos " + me.transform.position + " fwd " + me.transform.forward + " h " + me.health + " cash " + me.player.GetCurrentSceneCash() + " label " + PowerUpsOverNitro.instance.text.text + " t " + Time.time : ""));
		}
		w.Close();
	}
}
