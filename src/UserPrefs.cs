/*
 * Booleans are stored as the ints 1 and 0.
 */
using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs. Episode and level are one-based.
/// </summary>
public static class UserPrefs
{
    public static bool isIgnoreAds
    {
        // Only a stored 1 reads true; no key or any other value reads false.
        get { return PlayerPrefs.GetInt("isIgnoreAds", 0) == 1; }
        set { PlayerPrefs.SetInt("isIgnoreAds", value ? 1 : 0); }
    }

    public static int totalCoins
    {
        get { return PlayerPrefs.GetInt("totalCoins", 0); }
        set { PlayerPrefs.SetInt("totalCoins", value); }
    }

    public static int currentEpisode
    {
        // Episode and level default to 1, so unset values select the first row and column of
        // Constants.timePerLevel.
        get { return PlayerPrefs.GetInt("currentEpisode", 1); }
        set { PlayerPrefs.SetInt("currentEpisode", value); }
    }

    public static int currentLevel
    {
        get { return PlayerPrefs.GetInt("currentLevel", 1); }
        set { PlayerPrefs.SetInt("currentLevel", value); }
    }
}
