/*
 * Drives a row of upgrade slots. It keeps each GarageUpgradePart's state (locked, buy, obtained,
 * equipped) matched to that slot's label, font size, colour and cash icon, and it slides a
 * highlight texture between slots. Input from Update and setCurrentElement goes to ActiveMenu for
 * selection, previews, equipping and purchases. A slide happens in two steps: a Go* method sets a
 * direction flag and tweens an offset, then moveTex draws initialPosition plus that offset each
 * frame, and complete adds the full offset into initialPosition. currentEquipmentStage, index and
 * initialPosition must stay consistent with each other across these calls.
 */
using UnityEngine;

public class ChooseUpgrade : MonoBehaviour {

	/// <summary>
	/// Tab-level new marker. Awake hides it, and unhighlightTab clears it together with isNew.
	/// </summary>
	public GUITexture newTex;
	public bool isNew;
	public GameObject selectTexture;
	/// <summary>
	/// Slots in display order. A slot's position in this array is the stage number used by every
	/// method here and by the price lookups.
	/// </summary>
	public GarageUpgradePart[] upgradeElements;
	/// <summary>
	/// Number of slots the next highlight slide covers. setCurrentElement computes it and complete
	/// resets it to 1, so arrow-key slides move one slot.
	/// </summary>
	public int index;

	public int qtyElements;
	/// <summary>
	/// Current x of the highlight's pixel inset. Outside Awake, only complete changes it, by plus
	/// or minus delta*index, so during a slide it still holds the start position.
	/// </summary>
	public float initialPosition;
	/// <summary>
	/// Slot x positions, 138 apart. setCurrentElement uses them to measure the distance and
	/// direction between two slots.
	/// </summary>
	public float[] initialPositionsEquipments = new float[]{-598f, -460, -322 , -184, -46 };
	public float[] initialPositionsTexts = new float[]{				-542, -404, 	-266,		-128, 		10};
	public float[] initialPositionsCash = new float[]{-593f, -455, -317 , -179, -41 };
	/// <summary>
	/// Index of the selected slot. Update, GoLeft and GoRight keep arrow-key moves within
	/// 0..qtyElements-1.
	/// </summary>
	public int currentEquipmentStage;

	public bool inFocus;
	
	/// <summary>
	/// Direction of the slide in progress. moveTex negates the offset when left is set, and
	/// complete clears whichever flag is set.
	/// </summary>
	public bool left, right;
	/// <summary>
	/// Highlight travel per slot, in pixels.
	/// </summary>
	public const float delta = 118f;
	public int indexOfElementOut = 4;
	
	
	/// <summary>
	/// Runs before any Start, so qtyElements is valid for every loop, the highlight starts at x
	/// -626, and the slide size starts at one slot.
	/// </summary>
	void Awake(){
		newTex.enabled = false;
		initialPosition = -626f;
		qtyElements = upgradeElements.Length;
		index = 1;
		currentEquipmentStage = 0;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

		// Arrow keys act only while this row has focus, and each branch refuses to move past its
		// end of the row.
		if(inFocus){
			
			if(Input.GetKeyDown(KeyCode.RightArrow) && (currentEquipmentStage < qtyElements-1)){
				// Selects the adjacent slot and previews it. It then calls equipUpgrade, which
				// does nothing unless the slot is obtained. Next it clears the new flag in saved
				// prefs and on screen, and clears the tab marker once no new elements remain. The
				// steps after setElement use currentEquipmentStage as it stands at that point.
				ActiveMenu.instance.setElement(currentEquipmentStage+1, ActiveMenu.instance.currentEquipmentType);
				ActiveMenu.instance.previewCar(ActiveMenu.instance.currentEquipmentType, currentEquipmentStage);
				upgradeElements[currentEquipmentStage].equipUpgrade();
				PlayerPrefsManager.instance.RemoveNewElement(ActiveMenu.instance.currentEquipmentType, currentEquipmentStage);
				upgradeElements[currentEquipmentStage].newTex.enabled = false;
				unhighlightTab(ActiveMenu.instance.currentEquipmentType);
			}
			else if(Input.GetKeyDown(KeyCode.LeftArrow) && (currentEquipmentStage > 0)){
				ActiveMenu.instance.setElement(currentEquipmentStage-1, ActiveMenu.instance.currentEquipmentType);
				ActiveMenu.instance.previewCar(ActiveMenu.instance.currentEquipmentType, currentEquipmentStage);
				upgradeElements[currentEquipmentStage].equipUpgrade();
				PlayerPrefsManager.instance.RemoveNewElement(ActiveMenu.instance.currentEquipmentType, currentEquipmentStage);
				upgradeElements[currentEquipmentStage].newTex.enabled = false;
				unhighlightTab(ActiveMenu.instance.currentEquipmentType);
			}
		}
			
		// Enter goes to ActiveMenu.chooseUpgrade only for a buy or obtained slot. Locked and
		// equipped slots ignore it.
		if(Input.GetKeyDown(KeyCode.Return) && inFocus){
			ElementState state = getElementState(currentEquipmentStage);
			if(state == ElementState.buy || state == ElementState.obtained){
				ActiveMenu.instance.chooseUpgrade();
			}
		}
		
	}
	
	
	
	/// <summary>
	/// Linear scan that returns true at the first slot flagged new, and false for an empty row.
	/// </summary>
	public bool hasNewElements(){
		for(int i = 0; i < qtyElements; i++){
			if(upgradeElements[i].isNew){
				return true;
			}
		}
		return false;
	}

	public void unhighlightTab(EquipmentType type){
		// A null result means no new elements remain for the type, so the tab's marker is cleared.
		// Any non-null result leaves the marker as it is.
		if(PlayerPrefsManager.instance.GetNewElements(type) == null){
			isNew = false;
			newTex.enabled = false;
		}		
	}
	
	/// <summary>
	/// Re-syncs ActiveMenu and the equip button with the current slot. The car status view
	/// refreshes only when that slot is obtained.
	/// </summary>
	public void keyboardAndArrowMovements(EquipmentType type){
			ActiveMenu.instance.setElement(currentEquipmentStage, type);
			setEquipButton(currentEquipmentStage);
			ActiveMenu.instance.previewCar(type, currentEquipmentStage);
				if(upgradeElements[currentEquipmentStage].state == ElementState.obtained){
					ActiveMenu.instance.updateCarStatusView();
				}
	}
	

	public void GoLeft() {
		if(currentEquipmentStage > 0){
			left = true;
			// Tweens an offset from 0 to delta*index over 0.2 s, calling moveTex on each step and
			// complete at the end. With index 1 this is a 118 px slide.
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", (delta * index), "onupdate", "moveTex", "time", 0.2f, "oncomplete", "complete"));
		}
	}
	
	
	
	public void GoRight() {
		if(currentEquipmentStage < qtyElements-1){
			right = true;
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", (delta * index), "onupdate", "moveTex", "time", 0.2f, "oncomplete", "complete"));
		}
	}
	
	public void GoRightClick() {
		right = true;
		// Uses a speed of 1000 instead of a fixed time, so the slide takes longer as index grows.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", (delta * index), "onupdate", "moveTex", "speed", 1000f, "oncomplete", "complete"));
	}
	
	public void GoLeftClick() {
		if(currentEquipmentStage > 0){
			left = true;
			iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", (delta * index), "onupdate", "moveTex", "speed", 1000f, "oncomplete", "complete"));
		}
	}
	
	/// <summary>
	/// Recolours every slot label on each step, then places the highlight at initialPosition plus
	/// the signed offset. For example, at -626 sliding left with an offset of 50, the inset x is
	/// -676.
	/// </summary>
	public void moveTex(float theValue) {
		changeColor();

		if(left){
			theValue *= -1;
		}
		
		selectTexture.guiTexture.pixelInset = new Rect(initialPosition + theValue, selectTexture.guiTexture.pixelInset.y, 130, 79);
	}
		
	/// <summary>
	/// Commits the whole slide. With initialPosition -626, index 2 and right set, the new
	/// initialPosition is -626 + 236 = -390. Resetting index to 1 makes the next Go* call a
	/// one-slot move.
	/// </summary>
	public void complete() {
		if(left){
			left = false;
			initialPosition -= delta*index;
		}
		if(right){
			right = false;
			initialPosition += delta*index;
		}
		
		index = 1;

		changeColor();
	}

	/// <summary>
	/// Label colours follow state. Buy slots are split by whether the player's cash covers the
	/// price for ActiveMenu's current equipment type.
	/// </summary>
	public void changeColor() {
		for(int i = 0; i < qtyElements; i++){
			ElementState state = getElementState(i);
			switch (state){
				case ElementState.equipped:
					upgradeElements[i].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorEquipped;
					break;
				case ElementState.obtained:
					upgradeElements[i].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorObtained;
					break;
				case ElementState.buy:
					float priceToBy = EquipmentsPrices.RetriveEquipmentPrice(ActiveMenu.instance.currentEquipmentType, i);
					if(PlayersManager.instance.GetPlayer().GetCash() >= priceToBy){
						upgradeElements[i].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorBuyable;
					}
					else{
						upgradeElements[i].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorUnbuyale;
					}
					break;
				case ElementState.locked:
					upgradeElements[i].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorLocked;
					break;
			}
		}
	}

	/// <summary>
	/// Unlocks the leading itensAvaliable slots: each locked slot below that count becomes buy and
	/// shows its marker if it is flagged new. Bought or equipped slots are never downgraded. Every
	/// slot then has its visuals rebuilt. For example, with 5 slots and itensAvaliable 3, locked
	/// slots 0-2 become buy and slots 3-4 keep their state.
	/// </summary>
	public void CreateElements(EquipmentType type, int itensAvaliable){
		for(int i = 0; i < qtyElements; i++){
			if(i < itensAvaliable){
				if(upgradeElements[i].state == ElementState.locked){
					if(upgradeElements[i].isNew){
						highlightElement(type, i);
					}
					upgradeElements[i].state = ElementState.buy;
				}
			}
			
			setElementState(i);
		}
	}
	
	public void highlightElement(EquipmentType type, int i){
		upgradeElements[i].isNew = true;
		upgradeElements[i].newTex.enabled = true;
	}
	
	
	/// <summary>
	/// Re-applies the visuals for the slot's current state. Each element* method writes that same
	/// state back, so the state itself does not change here.
	/// </summary>
	private void setElementState(int i){
		
		ElementState state = getElementState(i);
		switch (state){
	
			case ElementState.equipped:
				elementEquipped(i);
				break;
			case ElementState.obtained:
				elementObtained(i);
				break;
			case ElementState.buy:
				elementBuy(i);
				break;
			case ElementState.locked:
				elementLocked(i);
				break;
		}
	}
	
	/// <summary>
	/// Returns -1 when no slot is equipped.
	/// </summary>
	private int findEquippedElement(){
		for(int i = 0; i < qtyElements; i++){
			if(upgradeElements[i].state == ElementState.equipped){
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Demotes every other equipped slot to obtained, so after elementEquipped only the given slot
	/// shows as equipped.
	/// </summary>
	private void unequipAllExcept(int index){
		for(int i = 0; i < qtyElements; i++){
			if(upgradeElements[i].state == ElementState.equipped && i != index){
				elementObtained(i);
			}
		}	
	}
	
	public void elementEquipped(int index){

		// Only the last slot gets this nudge: if its label sits at one of the five listed x
		// positions, it moves 8 px left. Because the match is exact, the nudge happens once, and
		// elementBuy moves a label at a shifted position 8 px back.
		if(index == upgradeElements.Length - 1){
			float xPosition = upgradeElements[index].GetComponentInChildren<GUIText>().pixelOffset.x;
			float yPosition = upgradeElements[index].GetComponentInChildren<GUIText>().pixelOffset.y;
			if(xPosition == -562 || xPosition == -444 || xPosition == -326 || xPosition == -208 || xPosition == -90){
				upgradeElements[index].GetComponentInChildren<GUIText>().pixelOffset = new Vector2(xPosition-8, yPosition);
			}
		}


		upgradeElements[index].cashIcon.enabled = false;
		upgradeElements[index].GetComponentInChildren<GUIText>().fontSize = 15;
		upgradeElements[index].GetComponentInChildren<GUIText>().text = LanguageManager.GetText("upgrades_Equipped");
		upgradeElements[index].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorEquipped;
		unequipAllExcept(index);
		upgradeElements[index].state = ElementState.equipped;
	}
	
	public void elementObtained(int index){
		upgradeElements[index].cashIcon.enabled = false;
		upgradeElements[index].GetComponentInChildren<GUIText>().fontSize = 15;
		upgradeElements[index].GetComponentInChildren<GUIText>().text = LanguageManager.GetText("upgrades_Obtained");
		upgradeElements[index].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorObtained;
		upgradeElements[index].state = ElementState.obtained;
	}
	
	public void elementBuy(int index){
		// The icon moves 5 px left only when it sits at one of the listed x positions, so repeated
		// calls do not keep moving it. Its size stays 24 by 29.
		float iconX = upgradeElements[index].cashIcon.pixelInset.x;
		float iconY = upgradeElements[index].cashIcon.pixelInset.y;
	
		if(iconX == -610 || iconX == -492 || iconX == -374 || iconX == -256 || iconX == -138){
			upgradeElements[index].cashIcon.pixelInset = new Rect (iconX - 5, iconY, 24, 29);
		}

		upgradeElements[index].cashIcon.enabled = true;
		upgradeElements[index].GetComponentInChildren<GUIText>().fontSize = 22;
		
		// The price comes from ActiveMenu's current equipment type, not from the slot's own
		// equipmentType field.
		float priceToBy = EquipmentsPrices.RetriveEquipmentPrice(ActiveMenu.instance.currentEquipmentType, index);
		
		upgradeElements[index].GetComponentInChildren<GUIText>().text = priceToBy.ToString();
		upgradeElements[index].state = ElementState.buy;

		float xPosition = upgradeElements[index].GetComponentInChildren<GUIText>().pixelOffset.x;
		float yPosition = upgradeElements[index].GetComponentInChildren<GUIText>().pixelOffset.y;
		// Reverses the 8 px left shift that elementEquipped applies: a label at -570 returns to
		// -562.
		if(xPosition == -570 || xPosition == -452 || xPosition == -334 || xPosition == -216 || xPosition == -98){
			upgradeElements[index].GetComponentInChildren<GUIText>().pixelOffset = new Vector2(xPosition+8, yPosition);
		}

		// Cash exactly equal to the price counts as buyable.
		if(PlayersManager.instance.GetPlayer().GetCash() >= priceToBy)
			upgradeElements[index].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorBuyable;
		else
			upgradeElements[index].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorUnbuyale;
		
	}
	
	public void elementLocked(int index){
		upgradeElements[index].cashIcon.enabled = false;
		upgradeElements[index].GetComponentInChildren<GUIText>().fontSize = 15;
		upgradeElements[index].GetComponentInChildren<GUIText>().text = LanguageManager.GetText("upgrades_Locked");
		upgradeElements[index].GetComponentInChildren<GUIText>().material.color = ActiveMenu.instance.colorLocked;
		upgradeElements[index].state = ElementState.locked;
	}
	
	/// <summary>
	/// Locked slots drop to 0.25 alpha and all others go fully opaque; the RGB values are kept.
	/// </summary>
	private void changeAlpha(int i){
		Color color = upgradeElements[i].GetComponent<GUITexture>().color;
		if(upgradeElements[i].state == ElementState.locked){
			upgradeElements[i].GetComponent<GUITexture>().color = new Color(color.r, color.g, color.b, .25f);
		}
		else{
			upgradeElements[i].GetComponent<GUITexture>().color = new Color(color.r, color.g, color.b, 1);
		}
	}
	//Chamado na hora de mudar de aba
	public void ShowElements(){
		// Reactivates each slot and fades it in. Locked slots stop at 0.45 alpha and fade without
		// their children; other slots reach full alpha together with their children.
		for(int i = 0; i < qtyElements; i++){
			upgradeElements[i].gameObject.active = true;
			
			float alpha;
			bool includeChildren;
			if(upgradeElements[i].state == ElementState.locked){
				alpha = 0.45f;
				includeChildren = false;
			}
			else{
				alpha = 1;
				includeChildren = true;
			}
			
			iTween.FadeTo(upgradeElements[i].gameObject, iTween.Hash("alpha",alpha,"time",.2f,"includechildren", includeChildren));
		}
	}
	
	//Chamado na hora de mudar de aba
	public void HideElements(){
		for(int i = 0; i < qtyElements; i++){
			// Starts the fade to zero and deactivates the object in the same pass.
			iTween.FadeTo(upgradeElements[i].gameObject, iTween.Hash("alpha",0,"time",.2f));
			upgradeElements[i].gameObject.active = false;
		}
	}
	
	//Chamado apenas no cursor up
	public void setCurrentElement(int i){
		// If a slide is still running, its value tween is stopped and complete commits the full
		// pending move. The highlight therefore lands on the old target before the new distance is
		// measured.
		if(left || right){
			iTween.Stop(gameObject, "value");
			complete();
		}
		setEquipButton(i);
		setElementState(i);
		// Slot count between the target and the current slot. Positions are 138 apart and delta is
		// 118, so truncating the ratio gives the count: slot 0 to 2 gives 276/118 = 2.34, cast to
		// 2, and 0 to 4 gives 4.68, cast to 4.
		index = (int)(Mathf.Abs(initialPositionsEquipments[i] - initialPositionsEquipments[currentEquipmentStage]) / delta);
		// While ActiveMenu.show is false, the highlight snaps to initialPosition before the slide
		// starts.
		if(!ActiveMenu.instance.show){
			selectTexture.guiTexture.pixelInset = new Rect(initialPosition, selectTexture.guiTexture.pixelInset.y, 130, 79);
		}
		// Direction comes from the positions of the old and new slot. Choosing the same slot just
		// snaps the highlight in place.
		if(initialPositionsEquipments[i] > initialPositionsEquipments[currentEquipmentStage]){
			GoRightClick();
		}
		else if(initialPositionsEquipments[i] < initialPositionsEquipments[currentEquipmentStage]){
			GoLeftClick();
		}
		else{
			selectTexture.guiTexture.pixelInset = new Rect(initialPosition, selectTexture.guiTexture.pixelInset.y, 130, 79);
		}
		// Assigned last, because index, the direction and GoLeftClick's bound check all read the
		// previous stage.
		currentEquipmentStage = i;
		
	}
	
	/// <summary>
	/// Resets the locked-text label on every call. Locked shows that text and hides the equip
	/// button; equipped hides both. Buy labels the button with the buy text and shows it. Obtained
	/// only hides the locked text and leaves the button unchanged.
	/// </summary>
	public void setEquipButton(int i) {
		ElementState state = upgradeElements[i].state;
		ActiveMenu.instance.lockedText.text = LanguageManager.GetText("upgrades_Locked");
		if(state == ElementState.locked || state == ElementState.equipped) {
			if(state == ElementState.locked) {
				ActiveMenu.instance.ShowLockedText();
			}
			else {
				ActiveMenu.instance.HideLockedText();
			}
			ActiveMenu.instance.hideEquipButton();
		}
		else if(state == ElementState.buy) {
			ActiveMenu.instance.HideLockedText();
			ActiveMenu.instance.changeTextEquip(LanguageManager.GetText("upgrades_Buy"));
			ActiveMenu.instance.showEquipButton();
		}
		else if(state == ElementState.obtained){
			ActiveMenu.instance.HideLockedText();
		}
	}
	
	private GUITexture getGuiTexture(int i){
		return upgradeElements[i].GetComponentInChildren<GUITexture>();
	}
	
	/// <summary>
	/// i must lie within the slot array.
	/// </summary>
	public ElementState getElementState(int i){
		return upgradeElements[i].state;
	}
	
	public ElementState getCurrentState(){
		return getElementState(currentEquipmentStage);
	}
}
