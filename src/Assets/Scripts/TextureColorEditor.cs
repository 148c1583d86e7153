/*
 * A slider drawn on each OnGUI call sets the GUITexture's blue channel between 0 and 1. left and
 * top serve as the slider's width and height.
 */
using UnityEngine;

public class TextureColorEditor : MonoBehaviour {

	public float value;
	public float x;
	public float y;
	public float left;
	public float top;

	public void Start()
	{
		Color color = guiTexture.color;
		value = color.b;
	}

	public void OnGUI () {
		value = GUI.HorizontalSlider(new Rect(x,y,left,top), value, 0, 1);
		Color color = guiTexture.color;
		guiTexture.color = new Color(color.r,color.g,value, color.a);
	}
}
