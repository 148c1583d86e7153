using System.IO;
using UnityEngine;
using Xunit;

public class CareerDebugTmp
{
	[Fact]
	public void Dbg()
	{
		var w = new StreamWriter("/tmp/h13dbg.txt"); w.AutoFlush = true;
		var old = System.Console.Out;
		System.Console.SetOut(w);
		try {
		Play.ToGarage();
		Play.Do("look", "key Escape", "wait 2", "look", "click Career Button", "wait 2", "look");
		} finally { System.Console.SetOut(old); w.Close(); }
	}
}
