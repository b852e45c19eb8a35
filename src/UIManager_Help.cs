/*
 * Opens the UIHelp window and fills it; the integer overload reads the body from the string table
 * and passes it on to the text overload.
 */
using UnityEngine;

public partial class UIManager
{
    /// <summary>Opens the help window with its title and text.</summary>
    public void ShowHelp(string text, int titleID, NGUIText.Alignment align = NGUIText.Alignment.Left)
    {
        UIHelp help = Open(UI_ID_NAME.UIHelp) as UIHelp;
        help.SetHelp(UnitySingleton<DataManager>.Instance.GetString(titleID), text, align);
    }

    public void ShowHelp(int textID, int titleID, NGUIText.Alignment align = NGUIText.Alignment.Left)
    {
        ShowHelp(UnitySingleton<DataManager>.Instance.GetString(textID), titleID, align);
    }
}
