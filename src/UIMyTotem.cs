/// <summary>The totem screen's picked rune slot (from 1) and the flag that it changed.</summary>
public class UIMyTotem
{
    public static int CurSelectPos = 1;
    public static bool RefreshSelectPos = false;
}
