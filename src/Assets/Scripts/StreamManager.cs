/*
 * Copies the local player's name and cash to and from PlayerPrefs under fixed keys; SaveTest calls
 * PlayerPrefs.Save to write pending values to disk.
 */
using UnityEngine;

public class StreamManager
{
    public static void SaveGame()
    {
        PlayerPrefs.SetString("PlayerName", PlayersManager.instance.GetPlayer().GetPlayerName());
        PlayerPrefs.SetFloat("PlayerCash", PlayersManager.instance.GetPlayer().GetCash());
    }

    public static void LoadGame()
    {
        PlayersManager.instance.GetPlayer().SetPlayerName(PlayerPrefs.GetString("PlayerName"));
        // Missing keys come back as PlayerPrefs defaults.
        PlayersManager.instance.GetPlayer().SetCash(PlayerPrefs.GetFloat("PlayerCash"));

    }

    public static void SaveTest()
    {
        PlayerPrefs.Save();
    }

    public static void LoadTest()
    {
    }
}
