/*
 * Shows one piece of worn equipment: its goods icon through a child Item_SSGoods, a
 * quality-coloured name, and a highlight when its id matches UIShenShouQH.curEqid. Clicking a
 * different piece sets wantQHEqId and both refresh flags on UIShenShouQH. RefreshMe fetches the
 * worn equipment again by id and redraws it.
 */
using UnityEngine;

public class Item_curEq : MonoBehaviour
{
    int EqThis = 0;
    UILabel eqName = null;
    GoodsData curEq = null;
    bool bInit = false;
    Item_SSGoods myGood = null;
    GameObject objcheck = null;
    void Init()
    {
        if (bInit) return;
        bInit = true;
        myGood = transform.FindChild("Item_SSgood").GetComponent<Item_SSGoods>();
        // The goods type is set once, when the child component is first found.
        myGood.myGoodType(4);
        eqName = transform.FindChild("Lab_name").GetComponent<UILabel>();
        objcheck = transform.FindChild("light").gameObject;
    }
    public void SetData(SSEquipServer myEq)
    {
        Init();
        EqThis = (int)myEq.EquipID;

        curEq = UnitySingleton<GoodsManager>.Instance.GetGoods((int)myEq.baseIndex);
        myGood.SetData(myEq.EquipID, (int)myEq.baseIndex, (int)myEq.intensifyLevel);
        // Example: intensifyLevel 3 fills the equipLanID format with "+3". Level 0 uses the plain
        // TextName instead.
        if (myEq.intensifyLevel > 0)
        {
            eqName.text = MyColor.SetColor(string.Format(UnitySingleton<DataManager>.Instance.GetString(curEq.equipLanID), "+" + myEq.intensifyLevel.ToString())
                , (EMyColor)myEq.Quality);
        }
        else
            eqName.text = MyColor.SetColor(UnitySingleton<DataManager>.Instance.GetString(curEq.TextName), (EMyColor)myEq.Quality);
        SetCheck(UIShenShouQH.curEqid);
        // Reactivates an item that Hide turned off.
        gameObject.SetActive(true);
    }
    public void OnClick()
    {
        if (EqThis > 0)
        {
            // A click on the piece already selected sets nothing.
            if (EqThis == UIShenShouQH.curEqid)
                return;
            UIShenShouQH.wantQHEqId = EqThis;
            UIShenShouQH.IsRefreshBase = true;
            UIShenShouQH.IsRefreshBag = true;
        }
    }
    public void RefreshMe()
    {
        if (EqThis > 0)
        {
            SSEquipServer wornEq = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSUseEqInfoByID(EqThis);
            // If the id is no longer worn, the item keeps its old display.
            if (wornEq != null)
            {
                SetData(wornEq);
            }
        }

    }
    public void SetCheck(int cID)
    {
        if (bInit)
            objcheck.SetActive(EqThis == cID);
    }
    public void Hide()
    {
        // A zero id makes OnClick and RefreshMe do nothing until SetData runs again.
        EqThis = 0;
        gameObject.SetActive(false);
    }
}
