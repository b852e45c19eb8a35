using System;
using UnityEngine;

/// <summary>
/// Shared helpers: asset names, screen size and time strings.
/// </summary>
public partial class Helper
{
    /// <summary>
    /// Bundle file name of an asset: "b.uicommon.unity3d" for a base asset named "uicommon".
    /// </summary>
    public static string GetABFormat(AssetType type, string name)
    {
        return GetAssetTypePre(type) + "." + name.ToLower() + ".unity3d";
    }

    static string GetAssetTypePre(AssetType type)
    {
        switch (type)
        {
            case AssetType.UI: return "u";
            case AssetType.Model: return "m";
            case AssetType.Texture: return "t";
            default: return "b";
        }
    }

    /// <summary>
    /// Scales a screen wider than CONST.SCREEN_W_MAX down to that width, keeping its aspect ratio.
    /// </summary>
    public static void GetNormalScreen(ref int width, ref int height)
    {
        if (width > CONST.SCREEN_W_MAX)
        {
            height = (int)((long)height * CONST.SCREEN_W_MAX / width);
            width = CONST.SCREEN_W_MAX;
        }
    }

    /// <summary>
    /// Local time now, "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    public static string GetTime()
    {
        return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }
}
