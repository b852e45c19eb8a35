using UnityEngine;

public partial class UIManager
{
    // issue 3 replaces this with the help window
    /// <summary>Shows the help text under its title.</summary>
    public void ShowHelp(int textID, int titleID)
    {
        DataManager dm = UnitySingleton<DataManager>.Instance;
        if (LOG.Log)
            Debug.Log("[Help] " + dm.GetString(titleID) + ": " + dm.GetString(textID));
    }
}
