using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The intensify tab of the divine beast window: the gear the beasts wear, the chosen piece with its
/// intensify level, and the beast bag pieces that can feed it.
/// </summary>
public class UIShenShouQH : MonoBehaviour
{
    public static int curEqid = 0;
    /// <summary>A piece picked in the list; the next FixedUpdate makes it the chosen one.</summary>
    public static int wantQHEqId = 0;
    public static bool IsRefreshBase = false;
    public static bool IsRefreshBag = false;
    /// <summary>Opened on curQHEq from elsewhere: the next ShowUI chooses that piece.</summary>
    public bool IsfromUISSInfo = false;
    public SSEquipServer curQHEq;
    List<Item_curEq> items = new List<Item_curEq>();
    List<Item_SSGoods> bagItems = new List<Item_SSGoods>();

    public void ShowUI()
    {
        gameObject.SetActive(true);
        List<SSEquipServer> list = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetALLSSUseEq();
        if (IsfromUISSInfo && curQHEq != null)
            curEqid = (int)curQHEq.EquipID;
        IsfromUISSInfo = false;
        if (list.Find(x => x.EquipID == curEqid) == null)
            curEqid = list.Count > 0 ? (int)list[0].EquipID : 0;
        GameObject org = transform.FindChild("Grid/Item_curEq").gameObject;
        org.SetActive(false);
        for (int i = 0; i < list.Count; i++)
            Helper.GetListItem(items, org, i).SetData(list[i]);
        for (int i = list.Count; i < items.Count; i++)
            items[i].Hide();
        RefreshBase();
        RefreshBag();
    }

    /// <summary>The chosen piece and its intensify level.</summary>
    void RefreshBase()
    {
        SSEquipServer eq = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSUseEqInfoByID(curEqid);
        Item_SSGoods good = transform.FindChild("Base/Item_SSGoods").GetComponent<Item_SSGoods>();
        good.myGoodType(4);
        UILabel lab = transform.FindChild("Base/Lab_lv").GetComponent<UILabel>();
        if (eq == null)
        {
            good.SetData(0, 0, 0);
            lab.text = string.Empty;
            return;
        }
        good.SetData(eq.EquipID, (int)eq.baseIndex, (int)eq.intensifyLevel);
        lab.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900131), eq.intensifyLevel);
    }

    void RefreshBag()
    {
        List<SSEquipServer> list = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSBagInfo();
        GameObject org = transform.FindChild("Bag/Grid/Item_SSGoods").gameObject;
        org.SetActive(false);
        for (int i = 0; i < list.Count; i++)
            Helper.GetListItem(bagItems, org, i).SetData(list[i].EquipID, (int)list[i].baseIndex, (int)list[i].intensifyLevel);
        for (int i = list.Count; i < bagItems.Count; i++)
            bagItems[i].gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (wantQHEqId > 0)
        {
            curEqid = wantQHEqId;
            wantQHEqId = 0;
            for (int i = 0; i < items.Count; i++)
                items[i].SetCheck(curEqid);
        }
        if (IsRefreshBase)
        {
            IsRefreshBase = false;
            RefreshBase();
        }
        if (IsRefreshBag)
        {
            IsRefreshBag = false;
            RefreshBag();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
