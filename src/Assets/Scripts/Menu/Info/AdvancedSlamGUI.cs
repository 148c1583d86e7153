/*
 * Shows a pop-up for a slam with two layers: a background texture with the localized slam name,
 * and a force-specific texture with the cash amount. UpdateSlam picks the texture and builds the
 * language key, Show tweens sizes, font sizes and alpha in from 1.5 times their size, waits, and
 * then calls Hide to tween them back out. The tween callbacks only store values; OnGUI recomputes
 * the rectangles from them every frame and draws both layers with shared alpha and rotation. All
 * tweens ignore time scale, so the pop-up animates while the game is slowed or paused.
 */
using UnityEngine;
using System.Collections;

public class AdvancedSlamGUI : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the last instance to wake is the one other code reaches.
	/// </summary>
	public static AdvancedSlamGUI instance;
	
	Texture2D texture;
	Texture2D textureB;
	
	string text;
	string textB;
	
	public GUIStyle textStyle;
	public GUIStyle textStyleB;
	
	float textFontSize;
	float textFontSizeB;
	
	/// <summary>
	/// Animated sizes; size and sizeB stay the resting sizes the tweens start from or end at.
	/// </summary>
	Vector2 currentSize;
	Vector2 currentSizeB;
	
	public Vector2 textOffSet = new Vector2(0,0);
	public Vector2 textOffSetB = new Vector2(0,0);
	public float rotation;
	public float rotationB;
	
	/// <summary>
	/// Starts at zero, so nothing is visible until Show fades it in.
	/// </summary>
	float alpha;
	
	public Vector2 size = new Vector2(128,128);
	public Vector2 sizeB = new Vector2(128,128);
	
	public AlignmentHorziontal  horizontalAlignment = AlignmentHorziontal .Center;
	public AlignmentVertical  verticalAlignment = AlignmentVertical.Center;
	
	
	public Vector2 pixelOffSet = new Vector2(0,0);
	public Vector2 pixelOffSetB = new Vector2(0,0);
	
	Rect rect;
	Rect rectB;

	Vector2 pos = new Vector2(0,0);
	Vector2 pivot;
	Vector2 pivotB; 

	/// <summary>
	/// Extra width and height for the name label's rectangle, split evenly on each side.
	/// </summary>
	public Vector2 sizeAdd;
	

	
	public Texture2D slamBackGround;
	public Texture2D slamLight;
	public Texture2D slamHeavy;
	public Texture2D slamVicious;


	public void Awake()
	{
		instance = this;
		
		currentSize = size;
		currentSizeB = sizeB;
		
		// Stores the resting font sizes before any tween changes the styles' font sizes.
		textFontSize = textStyle.fontSize;
		textFontSizeB = textStyleB.fontSize;
		
		texture = slamBackGround;
		textureB = slamLight;
	}
	
	Vector2 ScreenSize() {
			return new Vector2(Screen.width,  Screen.height);
	}
	
	public void UpdateSizeXByTween(float value)
	{
		currentSize.x = value;
	}
	
	public void UpdateSizeYByTween(float value)
	{
		currentSize.y = value;
	}
	
	public void UpdateSizeBXByTween(float value)
	{	
		currentSizeB.x = value;
	}
	
	public void UpdateSizeBYByTween(float value)
	{	
		currentSizeB.y = value;
	}
	
	public void UpdateOffSetXByTween(float value)
	{
		pixelOffSet.x = value;
	}
	public void UpdateOffSetYByTween(float value)
	{
		pixelOffSet.y = value;
	}
	
	public void UpdateRotationByTween(float value)
	{
		rotation = value;
	}
	public void UpdateAlphaByTween(float value)
	{
		alpha = value;
	}
	
	/// <summary>
	/// Font size is an int, so tweened values are truncated, for example 22.9 becomes 22.
	/// </summary>
	public void UpdateFontSizeByTween(float value)
	{
		textStyle.fontSize = (int) value;
	}
	
	public void UpdateFontSizeBByTween(float value)
	{
		textStyleB.fontSize = (int) value;
	}
	
	public void UpdateSlam(SlamTypeForce slamTypeForce, SlamType slamType, float cash){
		// Built in two steps: the force adds a prefix and the slam type adds a suffix, so Heavy
		// with TBone gives "Heavy_TBone".
		string key = string.Empty;

		textB = cash.ToString();
		
		switch(slamTypeForce)
		{
		case SlamTypeForce.Light:
			textureB = slamLight;
			key = "Light_";
		break;
			
		case SlamTypeForce.Heavy:
			textureB = slamHeavy;
			key = "Heavy_";
		break;
			
		case SlamTypeForce.Vicious:
			textureB = slamVicious;
			key = "Vicious_";
		break;
		}
		
		switch(slamType)
		{
		case SlamType.HeadOn:
			key += "HeadOn";
		break;
		case SlamType.HeadTail:
			key += "HeadTail";
		break;
		case SlamType.SideSwipe:
			key += "SideSwipe";
		break;
		case SlamType.TBone:
			key += "TBone";
		break;
			
		case SlamType.Elimination:
			// Elimination replaces the whole key, dropping the force prefix, though the force
			// texture is still chosen.
			key = "Elimination";
		break;
		}

		// The localized text is upper-cased before display.
		text = LanguageManager.GetText(key).ToUpper();
	}

	public IEnumerator Show(SlamTypeForce slamTypeForce, SlamType slamType, float cash)
	{		
		UpdateSlam(slamTypeForce, slamType, cash);

		// Alpha bounces from 0 to 1 while the sizes bounce down from 1.5 times to their resting
		// values.
		iTween.ValueTo( this.gameObject, iTween.Hash("from", 0f, "to", 1f, "onUpdate", "UpdateAlphaByTween", "easeType", iTween.EaseType.easeOutBounce, "ignoreTimeScale", true));
			
		iTween.ValueTo( this.gameObject, iTween.Hash("from", size.x * 1.5, "to", size.x, "onUpdate", "UpdateSizeXByTween", "easeType", iTween.EaseType.easeOutBounce, "ignoreTimeScale", true));
		iTween.ValueTo( this.gameObject, iTween.Hash("from", size.y * 1.5, "to", size.y, "onUpdate", "UpdateSizeYByTween", "easeType", iTween.EaseType.easeOutBounce, "ignoreTimeScale", true));
			
		iTween.ValueTo( this.gameObject, iTween.Hash("from", textFontSize* 1.5, "to", textFontSize, "onUpdate", "UpdateFontSizeByTween", "easeType", iTween.EaseType.easeOutBounce, "ignoreTimeScale", true));
			
		iTween.ValueTo( this.gameObject, iTween.Hash("from", sizeB.x * 1.5, "to", sizeB.x, "onUpdate", "UpdateSizeBXByTween", "easeType", iTween.EaseType.easeInCirc, "ignoreTimeScale", true));
		iTween.ValueTo( this.gameObject, iTween.Hash("from", sizeB.y * 1.5, "to", sizeB.y, "onUpdate", "UpdateSizeBYByTween", "easeType", iTween.EaseType.easeInCirc, "ignoreTimeScale", true));
			
		iTween.ValueTo( this.gameObject, iTween.Hash("from", textFontSizeB * 1.5, "to", textFontSizeB, "onUpdate", "UpdateFontSizeBByTween", "easeType", iTween.EaseType.easeInCirc, "ignoreTimeScale", true));
		
		
		// WaitForSeconds counts scaled time, so waiting 3 * timeScale keeps the pop-up up for
		// about three real seconds at any nonzero time scale.
		yield return new WaitForSeconds(3 * Time.timeScale);
		
		Hide ();
		// Clears the controller's showing flag when a controller exists, after the pop-up starts
		// hiding.
		if (GUISlamControler.instance != null) GUISlamControler.instance.showing = false;
	}
	
	/// <summary>
	/// Each tween runs over half a second, fading alpha to 0 while growing sizes and fonts back to
	/// 1.5 times their resting values.
	/// </summary>
	public void Hide()
	{
		
		//hide
		iTween.ValueTo( this.gameObject, iTween.Hash("time", .5f, "from", 1f, "to", 0f, "onUpdate", "UpdateAlphaByTween", "easeType", iTween.EaseType.easeOutQuad, "ignoreTimeScale", true));
			
		iTween.ValueTo( this.gameObject, iTween.Hash("time", .5f, "from", size.x, "to", size.x * 1.5, "onUpdate", "UpdateSizeXByTween", "easeType", iTween.EaseType.easeOutQuad, "ignoreTimeScale", true));
		iTween.ValueTo( this.gameObject, iTween.Hash("time", .5f, "from", size.y, "to", size.y * 1.5, "onUpdate", "UpdateSizeYByTween", "easeType", iTween.EaseType.easeOutQuad, "ignoreTimeScale", true));
			
		iTween.ValueTo( this.gameObject, iTween.Hash("time", .5f, "from", textFontSize, "to", textFontSize * 1.5, "onUpdate", "UpdateFontSizeByTween", "easeType", iTween.EaseType.easeOutQuad, "ignoreTimeScale", true));
			
		iTween.ValueTo( this.gameObject, iTween.Hash("time", .5f, "from", sizeB.x, "to", sizeB.x * 1.5 , "onUpdate", "UpdateSizeBXByTween", "easeType", iTween.EaseType.easeOutQuad, "ignoreTimeScale", true));
		iTween.ValueTo( this.gameObject, iTween.Hash("time", .5f, "from", sizeB.y, "to", sizeB.y * 1.5 , "onUpdate", "UpdateSizeBYByTween", "easeType", iTween.EaseType.easeOutQuad, "ignoreTimeScale", true));
			
		iTween.ValueTo( this.gameObject, iTween.Hash("time", .5f, "from", textFontSizeB, "to", textFontSizeB * 1.5, "onUpdate", "UpdateFontSizeBByTween", "easeType", iTween.EaseType.easeOutQuad, "ignoreTimeScale", true));
	}

	/// <summary>
	/// Gives the anchor point on screen for the chosen alignment; on a 1024 by 768 screen, centered
	/// on both axes gives (512, 384).
	/// </summary>
	Vector2 PositionAlignment() {
		float zeroW = 0.0f;
		float zeroH = 0.0f;
		
		switch(horizontalAlignment){
		case AlignmentHorziontal .Left:
			zeroW = 0.0f;
		break;
		case AlignmentHorziontal .Right:
			zeroW = Screen.width;
		break;
		case AlignmentHorziontal.Center:
			zeroW = Screen.width/2;
		break;
		}
		
		switch(verticalAlignment){
		case AlignmentVertical.Top:
			zeroH = 0.0f;
		break;
		case AlignmentVertical.Bottom:
			zeroH = Screen.height;
		break;
		case AlignmentVertical.Center:
			zeroH = Screen.height/2;
		break;
		}
		
		return new Vector2(zeroW, zeroH);
	}
	
	
	public void UpdateSettings()
	{
		Vector2 posZero = PositionAlignment();
		
		// The anchor is shifted by pixelOffSet, which a tween can animate.
		pos = new Vector2(posZero.x + pixelOffSet.x, posZero.y + pixelOffSet.y);
		
		// The background is centered on pos; with pos (512, 384) and size 128 by 128 the rectangle
		// is (448, 320, 128, 128).
		rect = new Rect(pos.x - currentSize.x * 0.5f, 
						pos.y - currentSize.y * 0.5f, 
						currentSize.x, 
						currentSize.y);
		
		// The force layer is centered on the same point and then moved by its own offset.
		rectB = new Rect(pos.x - currentSizeB.x * 0.5f + pixelOffSetB.x, 
						pos.y - currentSizeB.y * 0.5f + pixelOffSetB.y, 
						currentSizeB.x, 
						currentSizeB.y);
		
		// Pivots are the centers of the two rectangles, so rotation turns each layer about its
		// middle.
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
		pivotB = new Vector2(rectB.xMin + rectB.width * 0.5f, rectB.yMin + rectB.height * 0.5f);
	}
	
	public void OnGUI()
	{
		// The rectangles are rebuilt every OnGUI call, so tweened sizes and screen size changes
		// show up at once.
		UpdateSettings();
		
		// Saved because the rotations below change GUI.matrix, and restoring it stops them from
		// affecting later GUI drawing.
		Matrix4x4 matrixBackup = GUI.matrix;
		
		GUIUtility.RotateAroundPivot(rotation, pivot);
		GUI.color = new Color(GUI.color.r,GUI.color.g, GUI.color.b,alpha);
		
		GUI.DrawTexture(rect, texture); 
		
		// This rotation adds to the first, so the name label and the force layer are turned by
		// rotation plus rotationB.
		GUIUtility.RotateAroundPivot(rotationB, pivotB);
		// The label uses the resting size, not the tweened one, so only its font size animates.
		GUI.Label(new Rect(pos.x + textOffSet.x - sizeAdd.x/2.0f, pos.y + textOffSet.y - sizeAdd.y/2.0f, size.x + sizeAdd.x, size.y + sizeAdd.y), text, textStyle);
		
		GUI.DrawTexture(rectB, textureB); 
		GUI.Label(new Rect(pos.x + textOffSetB.x, pos.y + textOffSetB.y, sizeB.x, sizeB.y), textB, textStyleB);
		
		GUI.matrix = matrixBackup;
	}
}
