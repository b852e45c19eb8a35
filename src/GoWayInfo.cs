using UnityEngine;

/// <summary>Where a "go" button leads: the window UIID, and the page (SpecialType) to open it on.</summary>
public class GoWayInfo
{
    public int OpenType;
    public UI_ID_NAME UIID;
    public SpecialGoWay SpecialType;

    public void GoWay()
    {
        if (LOG.Log)
            Debug.Log("GoWay: " + OpenType + " " + UIID + " " + SpecialType);
        if (UIID == UI_ID_NAME.UIRechargeSystem)
            UIRechargeActive.SetGoWayInfo(this);
        UnitySingleton<UIManager>.Instance.Open(UIID);
    }
}
