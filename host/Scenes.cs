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

	// an empty object at its parent's place
	static GameObject Group(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.transform.localPosition = Vector3.zero;
		return go;
	}

	// a GUITexture at its parent's place, with a blank texture of that size, its pixelInset at x, y from there
	static GUITexture Pic(string name, GameObject parent, float x, float y, int width, int height)
	{
		GUITexture picture = Group(name, parent).AddComponent<GUITexture>();
		picture.texture = new Texture2D(width, height);
		picture.pixelInset = new Rect(x, y, width, height);
		picture.transform.localScale = Vector3.zero;
		return picture;
	}

	// a GUIText at its parent's place, offset by x, y
	static GUIText Label(string name, GameObject parent, float x, float y, string text = "")
	{
		GUIText label = Text(name, parent, text);
		label.pixelOffset = new Vector2(x, y);
		label.transform.localPosition = Vector3.zero;
		return label;
	}

	// a button of that type (SimpleButton, SimpleButtonPause, BackButtonPause): its normal and mouse-over textures, its
	// pixelInset at x, y; the section it changes to and its caption when given
	static T Button<T>(string name, GameObject parent, float x, float y, int width, int height, object type, GarageGUISection section = null, string caption = null) where T : MonoBehaviour
	{
		GUITexture picture = Pic(name, parent, x, y, width, height);
		T button = picture.gameObject.AddComponent<T>();
		typeof(T).GetField("type").SetValue(button, type);
		typeof(T).GetField("normalTexture").SetValue(button, picture.texture);
		typeof(T).GetField("overTexture").SetValue(button, new Texture2D(width, height));
		if (section != null)
			typeof(T).GetField("section").SetValue(button, section);
		if (caption != null)
			Label(name + " Text", picture.gameObject, x + 10, y + 30, caption);
		return button;
	}

	// a GUIScreen under the screens container, found by ScreenManager under its object's name
	static GameObject Screen(string name, GameObject container)
	{
		GameObject screen = Obj(name, container);
		screen.AddComponent<GUIScreen>();
		return screen;
	}
}
