/*
 * Raises a tab on hover and lowers it on exit, unless the tab has focus. Each raise or lower runs
 * three 0.05 s tweens of 25 px each: the tab texture between y 76 and 101, its label between 90
 * and 115, and its new marker between 122 and 147. ok blocks the next hover raise until the
 * texture tween calls complete.
 */
using UnityEngine;

public class TabsMouseOver : MonoBehaviour {
	public EquipmentType type;
	public Texture selectedTex;
	public Texture unseletedTex;
	public GUITexture bottomBg;
	public bool isSelected = false;
	public bool inFocus = false;
	public bool ok;
	public GUIText text;
	// Use this for initialization
	void Start () {
		ok = true;
		// The type is copied from the TabClick on the same object, so the two always match.
		type = ((TabClick)GetComponent("TabClick")).type;
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void OnMouseOver(){
		// ok goes false here and returns to true only in complete, so hovering mid-tween does not
		// restart the raise.
		if(!inFocus && ok){
			ok = false;
			SelectTab();
		}
	}
	
	public void OnMouseExit(){
		if(!inFocus){
			UnselectTab();
		}
	}
	
	public void MoveUp(){
		iTween.ValueTo(gameObject, iTween.Hash("from", 76f, "to", 101f, "onupdate", "moveTex", "time", 0.05f, "oncomplete", "complete"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 90f, "to", 115f, "onupdate", "moveText", "time", 0.05f));
		iTween.ValueTo(gameObject, iTween.Hash("from", 122f, "to", 147f, "onupdate", "moveNewTex", "time", 0.05f));
	}
	
	public void MoveDown(){
		iTween.ValueTo(gameObject, iTween.Hash("from", 101f, "to", 76f, "onupdate", "moveTex", "time", 0.05f, "oncomplete", "complete"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 115f, "to", 90f, "onupdate", "moveText", "time", 0.05f));
		iTween.ValueTo(gameObject, iTween.Hash("from", 147, "to", 122f, "onupdate", "moveNewTex", "time", 0.05f));
	}
	
	public void complete() {
		ok = true;
	}
	
	public void SelectTab() {
		// isSelected makes raise and lower alternate, so repeated calls do not stack 25 px moves.
		if(!isSelected) {
			MoveUp();
			guiTexture.texture = selectedTex;
			isSelected = true;
		}
	}
	public void UnselectTab() {
		if(isSelected) {			
			MoveDown();
			guiTexture.texture = unseletedTex;
			isSelected = false;
		}
	}
	
	public void moveNewTex (float theValue) {
		// Moves the new marker of the ActiveMenu tab at this type's index, keeping its x and a 32
		// by 32 size.
		ActiveMenu.instance.tabs[(int)type].newTex.guiTexture.pixelInset = new Rect(ActiveMenu.instance.tabs[(int)type].newTex.guiTexture.pixelInset.x, theValue, 32, 32);
	}
	public void moveTex (float theValue) {
		guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x, theValue, 59, 72);
	}
	
	public void moveText (float theValue) {
		text.pixelOffset = new Vector2(text.pixelOffset.x, theValue);
	}
}
