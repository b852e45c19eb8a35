using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The beast tab of the divine beast window: the beasts, and the chosen beast's name and its five
/// gear slots; OpenBag shows the beast bag pieces that fit a slot.
/// </summary>
public class UISSInfo : MonoBehaviour
{
    public static int CurSSid = 0;
    public static int wantShowSSID = 0;
    public static bool IsRefreshUI = false;
    /// <summary>True when an unlocked beast has an empty slot that a beast bag piece fits.</summary>
    public static bool HaveEQTip = false;
    /// <summary>Shown inside UIShenShou: each refresh also refreshes the window's red dots.</summary>
    public bool forUIshenshou = false;
    List<Item_SSInfo> items = new List<Item_SSInfo>();
    List<Item_SSGoods> bagItems = new List<Item_SSGoods>();

    public static void CheckEQTip()
    {
        HaveEQTip = false;
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return;
        foreach (ShenShouServerInfo ssi in player.ssInfos.Values)
        {
            for (int pos = 1; pos <= 5; ++pos)
            {
                if (ssi.isOpen == 1 && !ssi.dicEquip.ContainsKey(pos) && GetBagByPos(pos).Count > 0)
                    HaveEQTip = true;
            }
        }
    }

    /// <summary>The beast bag pieces worn in the slot.</summary>
    static List<SSEquipServer> GetBagByPos(int pos)
    {
        return UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSBagInfo().FindAll(x =>
        {
            GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods((int)x.baseIndex);
            return gd != null && gd.EquipPos == pos;
        });
    }

    /// <summary>Shows the beasts with the chosen one (the first when none is) and its gear.</summary>
    public void ShowUI()
    {
        gameObject.SetActive(true);
        List<SSInfoThis> list = UnitySingleton<DataManager>.Instance.dogzConfig.dogzInfos;
        SSInfoThis cur = UnitySingleton<DataManager>.Instance.GetOneSSInfo(CurSSid);
        if (cur == null && list.Count > 0)
            cur = list[0];
        CurSSid = cur != null ? cur.id : 0;
        GameObject org = transform.FindChild("Grid/Item_SSInfo").gameObject;
        org.SetActive(false);
        for (int i = 0; i < list.Count; i++)
            Helper.GetListItem(items, org, i).SetData(list[i]);
        for (int i = list.Count; i < items.Count; i++)
            items[i].Hide();
        transform.FindChild("Info/Lab_name").GetComponent<UILabel>().text = cur != null ? UnitySingleton<DataManager>.Instance.GetString(cur.nameID) : string.Empty;
        ShenShouServerInfo ssi = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSSInfos(CurSSid);
        for (int pos = 1; pos <= 5; ++pos)
        {
            Item_SSGoods slot = transform.FindChild("Info/Equip" + pos).GetComponent<Item_SSGoods>();
            slot.myGoodType(4);
            SSEquipServer eq = ssi != null && ssi.dicEquip.ContainsKey(pos) ? ssi.dicEquip[pos] : null;
            if (eq != null)
                slot.SetData(eq.EquipID, (int)eq.baseIndex, (int)eq.intensifyLevel);
            else
                slot.SetData(0, 0, 0);
        }
        if (forUIshenshou)
            UIShenShou.IsRefreshRed = true;
    }

    /// <summary>Shows the beast bag pieces that fit the gear slot.</summary>
    public void OpenBag(int pos)
    {
        List<SSEquipServer> list = GetBagByPos(pos);
        Transform bag = transform.FindChild("Bag");
        bag.gameObject.SetActive(true);
        GameObject org = bag.FindChild("Grid/Item_SSGoods").gameObject;
        org.SetActive(false);
        for (int i = 0; i < list.Count; i++)
            Helper.GetListItem(bagItems, org, i).SetData(list[i].EquipID, (int)list[i].baseIndex, (int)list[i].intensifyLevel);
        for (int i = list.Count; i < bagItems.Count; i++)
            bagItems[i].gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (!IsRefreshUI)
            return;
        IsRefreshUI = false;
        if (wantShowSSID > 0)
            CurSSid = wantShowSSID;
        wantShowSSID = 0;
        ShowUI();
    }

    /// <summary>Hides the tab and closes its bag.</summary>
    public void Hide()
    {
        transform.FindChild("Bag").gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
