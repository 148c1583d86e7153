/*
 * Fills the avatar selection screen's labels with LanguageManager strings. The title and the
 * choose prompt each go to both a main text and its shadow, and the ten slogans are uppercased.
 */
using UnityEngine;

public class AvatarSelectionLanguage : MonoBehaviour
{
    public GUIText avatarSelection;
    public GUIText avatarSelectionShadow;

    public GUIText avatarSelection_choose;
    public GUIText avatarSelection_chooseShadow;

    public GUIText avatarSelection_sloganAvatar1;
    public GUIText avatarSelection_sloganAvatar2;
    public GUIText avatarSelection_sloganAvatar3;
    public GUIText avatarSelection_sloganAvatar4;
    public GUIText avatarSelection_sloganAvatar5;
    public GUIText avatarSelection_sloganAvatar6;
    public GUIText avatarSelection_sloganAvatar7;
    public GUIText avatarSelection_sloganAvatar8;
    public GUIText avatarSelection_sloganAvatar9;
    public GUIText avatarSelection_sloganAvatar10;

    public static AvatarSelectionLanguage instance;

    /// <summary>
    /// The text is filled before instance is assigned, so instance is still null while
    /// LanguageUpdate first runs.
    /// </summary>
    private void Start()
    {
        LanguageUpdate();
        instance = this;
    }

    private void Update()
    {
    }

    /// <summary>
    /// Overwrites every label on each call, so it can be called again to show another language; an
    /// unassigned field ends the update with an exception at that line.
    /// </summary>
    public void LanguageUpdate()
    {
        avatarSelection.text = LanguageManager.GetText("avatarSelection");
        avatarSelectionShadow.text = LanguageManager.GetText("avatarSelection");

        avatarSelection_choose.text = LanguageManager.GetText("choose");
        avatarSelection_chooseShadow.text = LanguageManager.GetText("choose");

        // Slogan keys match the field numbers 1 to 10; ToUpper without arguments uses the current
        // culture.
        avatarSelection_sloganAvatar1.text = LanguageManager.GetText("avatarSelection_sloganAvatar1").ToUpper();
        avatarSelection_sloganAvatar2.text = LanguageManager.GetText("avatarSelection_sloganAvatar2").ToUpper();
        avatarSelection_sloganAvatar3.text = LanguageManager.GetText("avatarSelection_sloganAvatar3").ToUpper();
        avatarSelection_sloganAvatar4.text = LanguageManager.GetText("avatarSelection_sloganAvatar4").ToUpper();
        avatarSelection_sloganAvatar5.text = LanguageManager.GetText("avatarSelection_sloganAvatar5").ToUpper();
        avatarSelection_sloganAvatar6.text = LanguageManager.GetText("avatarSelection_sloganAvatar6").ToUpper();
        avatarSelection_sloganAvatar7.text = LanguageManager.GetText("avatarSelection_sloganAvatar7").ToUpper();
        avatarSelection_sloganAvatar8.text = LanguageManager.GetText("avatarSelection_sloganAvatar8").ToUpper();
        avatarSelection_sloganAvatar9.text = LanguageManager.GetText("avatarSelection_sloganAvatar9").ToUpper();
        avatarSelection_sloganAvatar10.text = LanguageManager.GetText("avatarSelection_sloganAvatar10").ToUpper();
    }
}
