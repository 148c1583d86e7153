using UnityEngine;

// The scenes Unity loaded, built in code: only what the scripts look up, art as blank placeholders.
// One file a scene (PresentationScene.cs, GameScene.cs, GarageScene.cs); these are their shared pieces.
public static partial class Scenes
{
	public static void Build(string name)
	{
		switch (name)
		{
			case "Presentation": Presentation(); break;
			case "Garage": Garage(); break;
			case "Game": Game(); break;
		}
	}

	// an empty object, under parent when given
	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	// the scene's camera (Camera.main) with the listener
	static GameObject MainCamera()
	{
		GameObject mainCamera = Obj("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<AudioListener>();
		return mainCamera;
	}

	// a GUIText showing text
	static GUIText Text(string name, GameObject parent, string text = "")
	{
		GUIText guiText = Obj(name, parent).AddComponent<GUIText>();
		guiText.text = text;
		return guiText;
	}

	// a GUITexture with a blank texture of that size, its pixel rect at x, y
	static GUITexture Picture(string name, GameObject parent, int width = 64, int height = 64, float x = 0, float y = 0)
	{
		GUITexture picture = Obj(name, parent).AddComponent<GUITexture>();
		picture.texture = new Texture2D(width, height);
		picture.pixelInset = new Rect(x, y, width, height);
		return picture;
	}

	// a GUIScreen under the screens container, found by ScreenManager under its object's name
	static GameObject Screen(string name, GameObject container)
	{
		GameObject screen = Obj(name, container);
		screen.AddComponent<GUIScreen>();
		return screen;
	}
}
