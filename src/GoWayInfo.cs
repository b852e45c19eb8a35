using UnityEngine;

/// <summary>Where a "go" button leads: OpenType 1 opens the window UIID.</summary>
public class GoWayInfo
{
    public int OpenType;
    public UI_ID_NAME UIID;
    public SpecialGoWay SpecialType;

    public void GoWay()
    {
        if (LOG.Log)
            Debug.Log("GoWay: " + OpenType + " " + UIID + " " + SpecialType);
        if (OpenType == 1)
            UnitySingleton<UIManager>.Instance.Open(UIID);
    }
}
