using System.Collections.Generic;

/// <summary>The element-rune decompose panel: the runes chosen to decompose, by rune id.</summary>
public class UIYsSkill_FenJie
{
    public static List<uint> CurrChoseFjYsRune = new List<uint>();
}
