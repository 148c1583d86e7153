/*
 * Fills the garage missions screen with localized text: the title goes on both its main and shadow
 * labels, and twenty mission labels are filled from keys mission_00 to mission_19.
 */
using UnityEngine;

public class MissionsInGarageLanguage : MonoBehaviour {

    public GUIText missionsTitle;
    public GUIText missionsTitleShadow;

    public GUIText mission00;
    public GUIText mission01;
    public GUIText mission02;
    public GUIText mission03;
    public GUIText mission04;
    public GUIText mission05;
    public GUIText mission06;
    public GUIText mission07;
    public GUIText mission08;
    public GUIText mission09;
    public GUIText mission10;
    public GUIText mission11;
    public GUIText mission12;
    public GUIText mission13;
    public GUIText mission14;
    public GUIText mission15;
    public GUIText mission16;
    public GUIText mission17;
    public GUIText mission18;
    public GUIText mission19;

    public static MissionsInGarageLanguage instance;

    private void Start()
    {
        // Unlike AvatarSelectionLanguage, instance is set here before the first update.
        instance = this;
        languageUpdate();
    }

    /// <summary>
    /// Each call rewrites all 22 labels; field missionNN always takes key mission_NN, so adding a
    /// mission label means adding both a field and its line here.
    /// </summary>
    public void languageUpdate() {
        missionsTitle.text = LanguageManager.GetText("mission_missionsTitle");
        missionsTitleShadow.text = LanguageManager.GetText("mission_missionsTitle");
															   
        // Keys are zero-padded two-digit numbers matching the field names; an unassigned field
        // ends the update with an exception at that line, leaving later labels unchanged.
        mission00.text = LanguageManager.GetText("mission_00");
        mission01.text = LanguageManager.GetText("mission_01");
        mission02.text = LanguageManager.GetText("mission_02");
        mission03.text = LanguageManager.GetText("mission_03");
        mission04.text = LanguageManager.GetText("mission_04");
        mission05.text = LanguageManager.GetText("mission_05");
        mission06.text = LanguageManager.GetText("mission_06");
        mission07.text = LanguageManager.GetText("mission_07");
        mission08.text = LanguageManager.GetText("mission_08");
        mission09.text = LanguageManager.GetText("mission_09");
        mission10.text = LanguageManager.GetText("mission_10");
        mission11.text = LanguageManager.GetText("mission_11");
        mission12.text = LanguageManager.GetText("mission_12");
        mission13.text = LanguageManager.GetText("mission_13");
        mission14.text = LanguageManager.GetText("mission_14");
        mission15.text = LanguageManager.GetText("mission_15");
        mission16.text = LanguageManager.GetText("mission_16");
        mission17.text = LanguageManager.GetText("mission_17");
        mission18.text = LanguageManager.GetText("mission_18");
        mission19.text = LanguageManager.GetText("mission_19");
    }
}
