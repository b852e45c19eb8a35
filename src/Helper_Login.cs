using System;
using System.Text;

/// <summary>Bundle names, the Korean login key, UTC time and MD5.</summary>
public partial class Helper
{
    public static string GetAssetBundleName(AssetType type, string name)
    {
        return GetABFormat(type, name);
    }

    /// <summary>This device's guest login key, made once and kept; the bind links it to the account.</summary>
    public static string GetLoginKeyKor()
    {
        string key = LocalSetting.GetString("LoginKeyKor");
        if (string.IsNullOrEmpty(key))
        {
            key = Guid.NewGuid().ToString("N");
            LocalSetting.SetString("LoginKeyKor", key);
        }
        return key;
    }

    /// <summary>Seconds since 1970-01-01 UTC.</summary>
    public static long GetUTCTime()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    /// <summary>Lower-case hex MD5 of the UTF-8 text.</summary>
    public static string MD5(string text)
    {
        return Convert.ToHexString(System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }
}
