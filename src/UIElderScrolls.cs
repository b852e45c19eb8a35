using System.Collections.Generic;

/// <summary>The elder scrolls screen's state its rows share: the elder to show, the newly opened one, and the elders that can be upgraded.</summary>
public class UIElderScrolls
{
    public static uint WantShowElderID = 0;
    public static uint NewElderID = 0;
    public static List<uint> BookCanUpList = new List<uint>();
}
