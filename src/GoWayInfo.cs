/// <summary>Where a "go" button leads: the window to open and the page (SpecialType) to open it on.</summary>
public class GoWayInfo
{
    public UI_ID_NAME UIID;
    public int SpecialType;

    public void GoWay()
    {
        if (UIID == UI_ID_NAME.UIRechargeSystem)
            UIRechargeActive.SetGoWayInfo(this);
        UnitySingleton<UIManager>.Instance.Open(UIID);
    }
}
