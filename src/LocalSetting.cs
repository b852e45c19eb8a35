using UnityEngine;

/// <summary>
/// Settings kept on the device through PlayerPrefs.
/// </summary>
public partial class LocalSetting
{
    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The player's system settings (sound and music), read once at start.
    /// </summary>
    public static class SysSetting
    {
        public static bool Music = true;
        public static bool Sound = true;

        public static void Init()
        {
            Music = PlayerPrefs.GetInt("SysSetting_Music", 1) == 1;
            Sound = PlayerPrefs.GetInt("SysSetting_Sound", 1) == 1;
        }
    }
}
