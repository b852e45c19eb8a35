using System.Collections.Generic;

/// <summary>The rune decompose screen's list of runes (by id) picked for decomposing.</summary>
public class UITotemDecompose
{
    static List<int> runeList = new List<int>();

    public static bool RuneIsInList(int runeID)
    {
        return runeList.Contains(runeID);
    }

    public static void AddRuneInList(int runeID)
    {
        if (!runeList.Contains(runeID))
            runeList.Add(runeID);
    }

    public static void DelRuneUpList(int runeID)
    {
        runeList.Remove(runeID);
    }
}
