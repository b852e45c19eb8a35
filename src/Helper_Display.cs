using System;
using UnityEngine;

/// <summary>Helpers of the list rows: number and time strings, server state and head sprites, the supreme level.</summary>
public partial class Helper
{
    /// <summary>Levels above this are supreme levels, shown as the supreme icon and the levels over it.</summary>
    public const int SupremeLevel = 100;

    /// <summary>The number with zeros in front to digits places: IntToString(7, 3) is "007".</summary>
    public static string IntToString(int value, int digits)
    {
        return value.ToString().PadLeft(digits, '0');
    }

    /// <summary>Seconds left as "hh:mm:ss"; 0 or less is "00:00:00".</summary>
    public string SetLastTimeShow(int seconds)
    {
        if (seconds < 0)
            seconds = 0;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>The server list's state sprite: "ServerState_0" (maintenance) and up.</summary>
    public static string GetServerStateSprite(int state)
    {
        return "ServerState_" + state;
    }

    /// <summary>The head of a class at its class stage: "Head_2_1".</summary>
    public static string GetHeadIcon(int occ, int occstage)
    {
        return "Head_" + occ + "_" + occstage;
    }

    /// <summary>A level up to SupremeLevel as pre + level at pos with no icon; above it the supreme icon and pre + the levels over, at supremePos.</summary>
    public static void ShowSupremeLvIcon(int level, UILabel lab, UISprite icon, Vector3 pos, Vector3 supremePos, string pre)
    {
        bool supreme = level > SupremeLevel;
        icon.spriteName = supreme ? "SupremeLv" : string.Empty;
        lab.text = pre + (supreme ? level - SupremeLevel : level);
        lab.transform.localPosition = supreme ? supremePos : pos;
    }

    /// <summary>UTC time of seconds since 1970.</summary>
    public static DateTime GetUTCTime(long seconds)
    {
        return GetServerUTCTime(seconds * 1000);
    }
}
