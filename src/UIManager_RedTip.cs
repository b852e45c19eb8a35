using UnityEngine;

/// <summary>The red dots of the main screen's buttons.</summary>
public partial class UIManager
{
    /// <summary>Raised when every red dot is to be checked again; the main screen clears it.</summary>
    public bool bShowAllRedTip = false;

    public void ShowAllUIRedTip()
    {
        bShowAllRedTip = true;
        if (LOG.Log)
            Debug.Log("[RedTip] check all");
    }
}
