/*
 * Sets every control and power-up caption on the how-to-play screen from LanguageManager keys, one
 * key per label. The body text and its shadow read the same key, so they stay identical.
 */
using UnityEngine;

public class HowToPlayLanguage : MonoBehaviour {

	public GUIText pause;
	public GUIText rear;
	public GUIText handBreak;
	public GUIText nitro;
	public GUIText accelerate;
	public GUIText left;
	public GUIText right;
	public GUIText brake;
	public GUIText cash;
	public GUIText doubleDamage;
	public GUIText electroMagnetic;
	public GUIText infiniteNitro;
	public GUIText shield;
	public GUIText triggerExplosion;
	public GUIText powerUps;
	public GUIText controls;
	public GUIText howToPlayText;
	public GUIText howToPlayText_shadow;
												   
	/// <summary>
	/// Assigned after the first update in Start, so LanguageUpdate can be rerun through it only
	/// once that has happened.
	/// </summary>
	public static HowToPlayLanguage instance;

	// Use this for initialization
	void Start () {
		LanguageUpdate();	
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each call overwrites all eighteen labels in order. An unassigned label field throws a
	/// NullReferenceException and leaves every label after it unchanged.
	/// </summary>
	public void LanguageUpdate()
	{
		pause.text = LanguageManager.GetText("howToPlay_pause");
		rear.text = LanguageManager.GetText("howToPlay_rear");
		// The handBreak field reads the howToPlay_handBrake key.
		handBreak.text = LanguageManager.GetText("howToPlay_handBrake");
		nitro.text = LanguageManager.GetText("howToPlay_nitro");
		accelerate.text = LanguageManager.GetText("howToPlay_accelerate");
		left.text = LanguageManager.GetText("howToPlay_left");
		right.text = LanguageManager.GetText("howToPlay_right");
		brake.text = LanguageManager.GetText("howToPlay_brake");
		cash.text = LanguageManager.GetText("howToPlay_cash");
		doubleDamage.text = LanguageManager.GetText("howToPlay_doubleDamage");
		electroMagnetic.text = LanguageManager.GetText("howToPlay_electroMagnetic");
		infiniteNitro.text = LanguageManager.GetText("howToPlay_infiniteNitro");
		shield.text = LanguageManager.GetText("howToPlay_shield");
		triggerExplosion.text = LanguageManager.GetText("howToPlay_triggerExplosion");
		controls.text = LanguageManager.GetText("howToPlay_controls");
		powerUps.text = LanguageManager.GetText("howToPlay_powerUps");
		howToPlayText.text = LanguageManager.GetText("howToPlayText");
		howToPlayText_shadow.text = LanguageManager.GetText("howToPlayText");
	}
}
