/*
 * Draws one stat bar that animates from its current value to the value of a chosen upgrade. A
 * value taken from the garage menu data is compared with currentValue: a higher value shows a
 * white base with a green bar growing to the new length, a lower one shows a red base with the
 * white bar shrinking, and an equal one shows only the white bar. iTween calls updateGreenBar or
 * updateWhiteBar by name each frame to set the animated width.
 */
using UnityEngine;

public class UpgradeBar : MonoBehaviour {
	
	public GUITexture greenBar;
	public GUITexture redBar;
	public GUITexture whiteBar;
	
	private float unit;
	
	
	/// <summary>
	/// Compared against in setValue, which does not change it, so it must be set from outside to
	/// follow the stat.
	/// </summary>
	public int currentValue = 2;
	
	private float maxUnits = 10;
	
	private void Awake(){

		// 133 pixels split over 10 units, giving 13.3 pixels per unit.
		unit = 133  / maxUnits;
	}
		
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	public void setValue(int elementStage, EquipmentType type, int bar){
		
		int value = 0;
		
		//Fist we need to know the next barsValue
		if(type == EquipmentType.Paintjob && elementStage == 4){
			// Stage 4 of the paint job tab reads its bar values from a separate array instead of
			// the tab's upgrade elements.
			value = ActiveMenu.instance.barsLastPaintjob[bar];
		
		} else {		
			value = ActiveMenu.instance.tabs[(int) type].upgradeElements [elementStage].bars [bar];
		}		

		if(value > currentValue){
			
			whiteBar.enabled = true;
			greenBar.enabled = true;
		
			// Going from 2 to 5 units, the white bar is set to 26.6 pixels and the green bar is
			// tweened from 26.6 to 66.5.
			whiteBar.pixelInset = new Rect(whiteBar.pixelInset.x, whiteBar.pixelInset.y, currentValue * unit, whiteBar.pixelInset.height);
			
			// Stops any running tween on this object first, so a new selection does not fight a
			// previous bar animation.
			iTween.Stop(gameObject, "value");
			iTween.ValueTo( gameObject, iTween.Hash( "from", currentValue * unit, "to", value * unit, "onupdate", "updateGreenBar"));
			
			redBar.enabled = false;
		} else if(value < currentValue){
			
			redBar.enabled = true;
			whiteBar.enabled = true;
		
			redBar.pixelInset = new Rect(redBar.pixelInset.x, redBar.pixelInset.y, currentValue * unit, redBar.pixelInset.height);
						
			iTween.Stop(gameObject, "value");
			iTween.ValueTo( gameObject, iTween.Hash( "from", currentValue * unit, "to", value * unit, "onupdate", "updateWhiteBar"));			
			
			greenBar.enabled = false;
			
		} else if(value == currentValue){
			
			whiteBar.enabled = true;
			
			iTween.Stop(gameObject, "value");
			whiteBar.pixelInset = new Rect(whiteBar.pixelInset.x, whiteBar.pixelInset.y, currentValue * unit, whiteBar.pixelInset.height);
			
			greenBar.enabled = false;
			redBar.enabled = false;
		}
		
		
	}
	
		/// <summary>
		/// Receives each tweened width from iTween's onupdate callback.
		/// </summary>
		public void updateGreenBar(float theValue) {
			
			greenBar.pixelInset = new Rect(greenBar.pixelInset.x, greenBar.pixelInset.y, theValue , greenBar.pixelInset.height);
	}
	
		public void updateWhiteBar(float theValue) {
			
			whiteBar.pixelInset = new Rect(whiteBar.pixelInset.x, whiteBar.pixelInset.y, theValue , whiteBar.pixelInset.height);
	}
}
