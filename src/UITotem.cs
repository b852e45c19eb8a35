/// <summary>The totem panel's red dot for empty rune slots (a rune could be put in).</summary>
public class UITotem
{
    public static bool TotemEmptyRed = false;
}
