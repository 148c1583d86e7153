/*
 * Fills guiT with the uppercased localized respawn prompt on Awake; languageUpdate can be called
 * again to refresh it.
 */
using UnityEngine;

public class RespawnLanguage : MonoBehaviour
{

    public GUIText guiT;

    public static RespawnLanguage instance;

    public void Awake()
    {
        instance = this;
        languageUpdate();
    }

    public void languageUpdate() {
        guiT.text = LanguageManager.GetText("press_r_to_respawn").ToUpper();
    }
}
