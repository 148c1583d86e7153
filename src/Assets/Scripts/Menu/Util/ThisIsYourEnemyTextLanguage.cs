/*
 * Sets the enemy tutorial caption and its shadow to the same localized text. Start runs
 * languageUpdate and then publishes the instance, and languageUpdate can be called again when the
 * language changes.
 */
using UnityEngine;

public class ThisIsYourEnemyTextLanguage : MonoBehaviour {

	public GUIText thisIsYourEnemy;
	public GUIText thisIsYourEnemyShadow;

	public static ThisIsYourEnemyTextLanguage instance;
	// Use this for initialization
	void Start () {
		languageUpdate();
	
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void languageUpdate()
	{
		thisIsYourEnemy.text = LanguageManager.GetText("tutorial_thisIsYourEnemy");
		thisIsYourEnemyShadow.text = LanguageManager.GetText("tutorial_thisIsYourEnemy");
	}
}
