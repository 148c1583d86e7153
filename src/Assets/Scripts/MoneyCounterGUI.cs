/*
 * Draws an on-screen cash counter with the immediate-mode GUI. It shows a background texture with
 * a shadowed label, rotated about the centre of its rectangle, plus a second bonus panel while a
 * bonus is pending. UpdateSettings recomputes every rectangle from a screen anchor on each OnGUI
 * call, so a change of resolution takes effect at once. UpdateBonus shows each bonus for three
 * seconds and then adds it to the main total through UpdateCash.
 */
using UnityEngine;
using System.Collections;

public class MoneyCounterGUI : MonoBehaviour {

	public static MoneyCounterGUI instance;
	public Texture2D textureBG;
	private double currentMoney;
	public GUIStyle textStyle;
	public Color cashTextColor;
	public Color cashShadowColor;
	public float TEXT_SHADOW_OFFSET_X;
	public float TEXT_SHADOW_OFFSET_Y;
	public float rotation;
	private Rect rect;
	private Vector2 pivot;

	public bool bonusActivated;
	public Texture2D textureBGBonus;
	private double currentMoneyBonus;
	public GUIStyle textStyleBonus;
	private Rect rectBonus;
	private Vector2 pivotBonus;

	public AlignmentHorziontal horizontalAlignment = AlignmentHorziontal.Center;
	public AlignmentVertical verticalAlignment = AlignmentVertical.Center;
	public Vector2 textOffSet = new Vector2(0,0);
	public Vector2 pixelOffSet = new Vector2(0,0);
	public Vector2 size = new Vector2(128,128);
	
	public Vector2 textOffSetBonus = new Vector2(0,0);
	public Vector2 pixelOffSetBonus = new Vector2(0,0);
	public Vector2 sizeBonus = new Vector2(128,128);

	public float valor = 0;
	
	private float alpha = 1.0f;
	private Vector2 pos = new Vector2(0,0);
	
	private Vector2 posBonus = new Vector2(0,0);
	
	public void Awake(){
		instance = this;
	}

	/// <summary>
	/// Returns the anchor point for the chosen alignment. On a 1280 by 720 screen, Right and Bottom
	/// give (1280, 720) and Center gives (640, 360).
	/// </summary>
	private Vector2 PositionAlignment(){
		float h = 0;
		float v = 0;
		switch(horizontalAlignment){
		case AlignmentHorziontal.Left:
			h = 0;
			break;
		case AlignmentHorziontal.Right:
			h = Screen.width;
			break;
		case AlignmentHorziontal.Center:
			h = Screen.width/2;
			break;
		}
		switch(verticalAlignment){
		case AlignmentVertical.Top:
			v = 0;
			break;
		case AlignmentVertical.Bottom:
			v = Screen.height;
			break;
		case AlignmentVertical.Center:
			v = Screen.height/2;
			break;
		}
		return new Vector2(h,v);
	}
	
	public void UpdateCash(float cash) {
		currentMoney += cash;
	}

	public IEnumerator UpdateBonus(float cash) {
		currentMoneyBonus += cash;
		bonusActivated = true;
		yield return new WaitForSeconds(3.0f);
		UpdateCash(cash);
		// The flag stays on while other bonuses are still pending. With 50 and then 30 started
		// together, the sum is 80. The first to end sees 80 not equal to 50, leaves the flag on
		// and leaves 30. The second sees 30 equal to 30 and turns it off.
		bonusActivated = currentMoneyBonus != cash;
		currentMoneyBonus -= cash;
	}
	
	public void UpdateSettings(){
		Vector2 align = PositionAlignment();
		pos = new Vector2(align.x + pixelOffSet.x, align.y + pixelOffSet.y);
		
		// The texture rectangle uses half the anchored position, while the labels use the full
		// one. At Center on 1280 by 720 with no offsets, the texture sits at (320, 180) with its
		// pivot at (384, 244), and the label starts at (640, 360).
		rect = new Rect(pos.x * 0.5f,pos.y * 0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + (rect.width * 0.5f),rect.yMin + (rect.height * 0.5f));
		
		posBonus = new Vector2(align.x + pixelOffSetBonus.x, align.y + pixelOffSetBonus.y);
		
		rectBonus = new Rect(posBonus.x * 0.5f,posBonus.y * 0.5f, sizeBonus.x, sizeBonus.y);
		pivotBonus = new Vector2(rectBonus.xMin + (rectBonus.width * 0.5f),rectBonus.yMin + (rectBonus.height * 0.5f));
	}	
	
	public void OnGUI() 
	{  
		// While the game is paused, slowed or finished, nothing is drawn and valor is not added.
		if(Time.timeScale == 0 || MinimapRadar.instance.isPaused || Time.timeScale < 1 || GameManager.instance.levelFinished){
			return;
		}

		UpdateSettings();
		
		// RotateAroundPivot changes GUI.matrix, so the saved matrix is restored after each panel
		// to keep the rotations from stacking.
		Matrix4x4 matrix = GUI.matrix;
		if(bonusActivated){
			GUIUtility.RotateAroundPivot(rotation, pivotBonus);
			GUI.DrawTexture(rectBonus, textureBGBonus);
			GUI.Label(new Rect(posBonus.x + textOffSetBonus.x, 
		               posBonus.y + textOffSetBonus.y, 
		               sizeBonus.x,
		               sizeBonus.y), currentMoneyBonus.ToString(), textStyleBonus);
			GUI.matrix = matrix;
		}
		
		GUIUtility.RotateAroundPivot(rotation, pivot);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		
		
		GUI.DrawTexture(rect, textureBG);
		
		textStyle.normal.textColor = cashShadowColor;
		
		GUI.Label(new Rect(	pos.x + textOffSet.x + TEXT_SHADOW_OFFSET_X, 
		               		pos.y + textOffSet.y + TEXT_SHADOW_OFFSET_Y, 
		              		size.x,
		               		size.y), currentMoney.ToString(), textStyle);
		               		
		textStyle.normal.textColor = cashTextColor;
		
		GUI.Label(new Rect(pos.x + textOffSet.x, 
		               pos.y + textOffSet.y, 
		               size.x,
		               size.y), currentMoney.ToString(), textStyle);
		               		
		GUI.matrix = matrix;
		
		// OnGUI runs once per GUI event, which can be several times a frame. Each call adds valor
		// rounded to a whole number, so 2.6 adds 3.
		UpdateCash(Mathf.Round(valor));
	}
}
