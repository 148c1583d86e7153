/*
 * Localizes every GUIText and TextMesh under this object. Awake saves each non-empty text,
 * lowercased, as its language key. Start subscribes to language change notifications and applies
 * the current language. Each update looks up every stored key and can upper-case the result.
 */
using UnityEngine;
using System.Collections;


public class GenericLanguage : MonoBehaviour
{
	private Hashtable guiTextHashtable;
	private Hashtable textMeshHashtable;
	
	public bool upperCaseTexts = true;
	
	public void Awake()
	{
		guiTextHashtable = new Hashtable();
		textMeshHashtable = new Hashtable();
		
		GUIText[] guiTextArray = GetComponentsInChildren<GUIText>();

		foreach(GUIText guiText in guiTextArray)
		{
			// Empty texts are skipped, so they are never translated.
			if( guiText.text == string.Empty )
			{
				continue;
			}
			// Keys are saved before translation overwrites the text, so later language changes
			// still look up the original key.
			guiTextHashtable.Add( guiText, guiText.text.ToLower() );
		}
		
		
		TextMesh[] textMeshArray = GetComponentsInChildren<TextMesh>();

		foreach(TextMesh textMesh in textMeshArray)
		{
			if( textMesh.text == string.Empty )
			{
				continue;
			}
			textMeshHashtable.Add( textMesh, textMesh.text.ToLower() );
		}
	}
	
	private void Start()
	{
		NotificationCenter.defaultCenter.addListener (new OnNotificationDelegate (UpdateLanguage), NotificationType.OnLanguageUpdate);
		UpdateLanguage();
	}
	
	public void UpdateLanguage(Notification note = null)
	{
		// Unity's equality check treats a destroyed component as null, so a notification arriving
		// after destruction does nothing.
		if( this == null )
		{
			return;
		}

		foreach(DictionaryEntry entry in guiTextHashtable)
		{
			if( entry.Key != null )
			{
				(entry.Key as GUIText).text = LanguageManager.GetText( entry.Value as string );
			
				if( upperCaseTexts )
				{
					(entry.Key as GUIText).text = (entry.Key as GUIText).text.ToUpper();
				}
			}
		}
		
		foreach(DictionaryEntry entry in textMeshHashtable)
		{
			if( entry.Key != null )
			{
				(entry.Key as TextMesh).text = LanguageManager.GetText( entry.Value as string );
			
				if( upperCaseTexts )
				{
					(entry.Key as TextMesh).text = (entry.Key as TextMesh).text.ToUpper();
				}
			}
		}
	}
}
