/// <summary>The character select screen, as its rows reach it: the selected character, and bShowDel to open the delete dialog.</summary>
public class UICheckRole
{
    public static uint curSelectID = 0;
    public static bool bShowDel = false;
}
