/*
 * Wraps PlayerPrefs. Booleans are stored as ints 1 and 0, so GetBool is true only when the stored
 * int is exactly 1. Strings pass straight through.
 */
using UnityEngine;

/// <summary>
/// Saved values, kept in PlayerPrefs.
/// </summary>
public class GameData
{
    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
