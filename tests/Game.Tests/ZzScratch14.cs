using UnityEngine;
using Xunit;
public class ZzScratch14
{
	[Fact]
	public void Links()
	{
		Play.ToGarage();
		Play.Do("key Escape", "wait 2", "click Facebook Link", "wait 1");
		System.Console.WriteLine("TW " + GameObject.Find("Twitter Link").guiTexture.color.a + " FB " + GameObject.Find("Facebook Link").guiTexture.color.a + " n " + ImageLink.imageLinks.Count);
		Input.SetMouse(new Vector3(5, 5, 0), false);
		Play.Do("wait 1");
		System.Console.WriteLine("TW " + GameObject.Find("Twitter Link").guiTexture.color.a);
	}
}
