/*
 * Fills one activity row from a server entry: SetData looks up the activity's config by its type,
 * shows its icon, name, per-completion points and today's progress, and keeps the config's
 * navigation target so _GoWay can follow it and then close the recharge window.
 */
using UnityEngine;
using scprotocol;
using GameUtils;

public class Item_ActiveRev : MonoBehaviour 
{
    private UISprite icon;
    private UILabel aName;
    private UILabel count;
    private UILabel state;
    private GoWayInfo goWay;
    private bool bInit;

     RevelryActiv reA = null;

    /// <summary>
    /// Looks up the child widgets only on the first call; SetData relies on it before writing any
    /// label or sprite.
    /// </summary>
    void Init()
    {
        if (bInit) return;
        bInit = true;

        icon = transform.FindChild("Spr_Icon").GetComponent<UISprite>();
        aName = transform.FindChild("Lab_name").GetComponent<UILabel>();
        count = transform.FindChild("Lab_Count").GetComponent<UILabel>();
        state = transform.FindChild("Lab_State").GetComponent<UILabel>();
    }

    public void SetData(ActiveServerList ASList)
    {
        Init();

        reA = UnitySingleton<DataManager>.Instance.GetReActInfosByID(ASList.type);
        icon.spriteName = reA.iconName;
        aName.text = UnitySingleton<DataManager>.Instance.GetString(reA.nameID);
        state.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900153), ASList.nPerPoint);
        // Shows progress as current count over daily limit, so 2 and 5 give "2/5".
        count.text = ASList.nCurCount.ToString() + "/" + ASList.nDayCount.ToString();
        goWay = reA.goWay;

        gameObject.SetActive(true);
    }

    public void _GoWay()
    {
        if (goWay != null)
        {
            goWay.GoWay();

            //back
            UnitySingleton<UIManager>.Instance.CloseWindowByID(UI_ID_NAME.UIRechargeSystem, false);

        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
