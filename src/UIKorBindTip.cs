/*
 * Opens the bind window through a GoWayInfo route and then hides this tip.
 */
using UnityEngine;

public class UIKorBindTip : UIWindow
{
    public UIKorBindTip() { }

    public void GoBindUI()
    {
        GoWayInfo goWay = new GoWayInfo();
        goWay.OpenType = 1;
        goWay.UIID = UI_ID_NAME.UIKorBind;
        goWay.SpecialType = SpecialGoWay.KR_BIND;
        goWay.GoWay();

        Hide();
    }


}
