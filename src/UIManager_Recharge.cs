using UnityEngine;

public partial class UIManager
{
    // issue 3 replaces this with the help window
    public void ShowHelp(string text, int titleID, NGUIText.Alignment align = NGUIText.Alignment.Left)
    {
        if (LOG.Log)
            Debug.Log("[Help] " + text);
    }

    public void ShowHelp(int textID, int titleID, NGUIText.Alignment align = NGUIText.Alignment.Left)
    {
        ShowHelp(UnitySingleton<DataManager>.Instance.GetString(textID), titleID, align);
    }
}
