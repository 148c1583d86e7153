/*
 * Slides a localized power-up name and its shadow in from the side when an item is picked up, and
 * out when it ends. GetPowerUpName sets the text and color, then starts the slide-in. turn blocks
 * a second slide-in until HidePowerUpName has run, so a new name arriving while one is shown only
 * swaps the text.
 */
using UnityEngine;

public class PowerUpsOverNitro : MonoBehaviour {

	public GUIText text;
	public GUIText shadow;
	
	public static PowerUpsOverNitro instance;

	private Vector2 originalTextsPositions;

    public bool turn = true;

    void Start()
    {
        gameObject.active = true;
        text.material.color = Color.white;
        // Stored before the texts are moved off screen, so the slide-in has a position to return
        // to.
        originalTextsPositions = text.pixelOffset;
        SetTextsOutsideScreen();
    }
	
	void Awake() {
		instance = this;
	}
	
	void SetTextsOutsideScreen() {
		text.pixelOffset = new Vector2(100, text.pixelOffset.y);
		shadow.pixelOffset = new Vector2(100, shadow.pixelOffset.y);
	}
	
	void ActivateWithAnimation() {
	    if (turn)
	    {
	        // Stops any running slide so the old and new tweens do not both drive the offsets.
	        iTween.Stop(this.gameObject);

	        iTween.ValueTo(this.gameObject, iTween.Hash("from", text.pixelOffset.x,
	                                                    "to", originalTextsPositions.x,
	                                                    "time", 0.5f,
	                                                    "easeType", iTween.EaseType.easeOutExpo,
	                                                    "ignoretimescale", true,
	                                                    "onUpdate", "UpdatePixelOffsets"));
	    }
	    turn = false;
	}
	
	/// <summary>
	/// Called by iTween on every step of the value tween; moves text and shadow together so they
	/// stay aligned.
	/// </summary>
	public void UpdatePixelOffsets(float value) {
		text.pixelOffset = new Vector2(value, text.pixelOffset.y);
		shadow.pixelOffset = new Vector2(value, shadow.pixelOffset.y);
	}
	
	private string currentItemName;
	private ItemType itemType;
	
	public void HidePowerUpName(string powerUpName) {
		// Matches against the enum name stored by GetPowerUpName; Unity's null comparison also
		// treats a destroyed component as null, so calls after destruction do nothing.
		if(this != null && powerUpName == currentItemName) {
			HidePowerUpName();	
		}
	}
	
	public void HidePowerUpName() {
		if(this != null) {
			iTween.Stop(this.gameObject);
			
			iTween.ValueTo(this.gameObject, iTween.Hash("from", text.pixelOffset.x, 
											"to", 150,
											"time", 0.5f,
											"easeType", iTween.EaseType.easeOutExpo,
											"ignoretimescale", true,
											"onUpdate", "UpdatePixelOffsets"));
            turn = true;
		}
	}
	
	public void GetPowerUpName(ItemType itemType) {
		this.currentItemName = itemType.ToString();
		this.itemType = itemType;
		// The lowercased enum name is the localization key.
		text.text = LanguageManager.GetText(itemType.ToString().ToLower()).ToUpper();
		shadow.text = LanguageManager.GetText(itemType.ToString().ToLower()).ToUpper();
		UpdateTextColor();
		ActivateWithAnimation();
	}
	
	void UpdateTextColor() {
		// Only four types get a color; others keep the previous color, and the shadow is never
		// recolored.
		switch(itemType) {
			case ItemType.InfiniteNitro: {
				text.material.color = new Color(0.96f, 0.29f, 0.23f);
				break;
			}
			case ItemType.Shield: {
				text.material.color = new Color(0.34f, 0.80f, 1f);
				break;
			}
			case ItemType.DoubleDamage: {
				text.material.color = new Color(0.74f, 0.467f, 0.847f);
				break;	
			}
			case ItemType.EMP: {
				text.material.color = new Color(0.988f, 0.878f, 0.17f);
				break;	
			}
		}
	}
}
