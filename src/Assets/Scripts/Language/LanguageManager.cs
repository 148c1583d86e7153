using UnityEngine;
using System.Collections.Generic;

// Tabela de textos da lingua atual: Resources/Languages/<Languages>.txt, uma linha "chave=valor" ("\n" no valor quebra a linha)
public static class LanguageManager
{
	private static Languages currentLanguage = Languages.English;
	private static Dictionary<string, string> texts;

	// Antes da primeira carga, a lingua salva (ou a do sistema)
	public static Languages GetCurrentLanguage()
	{
		if (texts == null)
		{
			LangPlayerPrefCheck();
		}
		return currentLanguage;
	}

	// Procura a chave sem diferenciar maiusculas; chave ausente volta a propria chave
	public static string GetText(string key)
	{
		if (texts == null)
		{
			LangPlayerPrefCheck();
		}

		string text;
		if (texts.TryGetValue(key, out text))
		{
			return text;
		}

		Debug.LogWarning("[LanguageManager] key not found in " + currentLanguage + ": " + key);
		return key;
	}

	// Carrega a lingua, torna-a atual e avisa os GenericLanguage
	public static void LoadLanguageFile(Languages language)
	{
		ReadFile(language);
		NotificationCenter.defaultCenter.postNotification(new Notification(NotificationType.OnLanguageUpdate));
	}

	// Lingua salva em PlayerPrefs ("language", indice do enum); na primeira vez, a lingua do sistema
	public static void LangPlayerPrefCheck()
	{
		if (!PlayerPrefs.HasKey(PlayerPrefsManager.LANGUAGE))
		{
			PlayerPrefs.SetInt(PlayerPrefsManager.LANGUAGE, (int)SystemLanguageToLanguages(Application.systemLanguage));
		}
		LoadLanguageFile((Languages)PlayerPrefs.GetInt(PlayerPrefsManager.LANGUAGE));
	}

	private static Languages SystemLanguageToLanguages(SystemLanguage systemLanguage)
	{
		switch (systemLanguage)
		{
			case SystemLanguage.Spanish: return Languages.Spanish;
			case SystemLanguage.French: return Languages.French;
			case SystemLanguage.Portuguese: return Languages.PortugueseBR;
			case SystemLanguage.German: return Languages.German;
			case SystemLanguage.Swedish: return Languages.Sweden;
			case SystemLanguage.Italian: return Languages.Italian;
			case SystemLanguage.Indonesian: return Languages.Indonesian;
			case SystemLanguage.Polish: return Languages.Poland;
			case SystemLanguage.Russian: return Languages.Russian;
			case SystemLanguage.Dutch: return Languages.Dutch;
			case SystemLanguage.Turkish: return Languages.Turkish;
			default: return Languages.English;
		}
	}

	private static void ReadFile(Languages language)
	{
		currentLanguage = language;
		texts = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);

		TextAsset file = Resources.Load("Languages/" + language) as TextAsset;
		if (file == null)
		{
			Debug.LogError("[LanguageManager] Resources/Languages/" + language + ".txt not found");
			return;
		}

		foreach (string line in file.text.Split('\n'))
		{
			int separator = line.IndexOf('=');
			if (separator > 0)
			{
				texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).TrimEnd('\r').Replace("\\n", "\n");
			}
		}
	}
}
