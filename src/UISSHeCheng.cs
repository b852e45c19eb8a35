using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fusion tab of the divine beast window: five material slots, as many open as the fusion set
/// takes. An empty slot opens the put list of beast bag pieces that fit the set.
/// </summary>
public class UISSHeCheng : MonoBehaviour
{
    static UISSHeCheng inst;
    /// <summary>The pieces put in, by slot 1 to 5.</summary>
    public static Dictionary<int, SSEquipServer> UpGoodList = new Dictionary<int, SSEquipServer>();
    public static SSHeChengSetInfo CurrChildSetInfo;
    /// <summary>Raised by a put list entry; the next FixedUpdate closes the put list.</summary>
    public static bool bHideMe = false;
    Item_SSFU[] slots;
    UISSHCFuGood putList;

    void Init()
    {
        if (slots != null)
            return;
        slots = new Item_SSFU[5];
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i] = transform.FindChild("FuGoods/Item_SSFU" + (i + 1)).GetComponent<Item_SSFU>();
            slots[i].IntPos(i + 1);
        }
        putList = transform.FindChild("UISSHCFuGood").GetComponent<UISSHCFuGood>();
    }

    /// <summary>Shows the slots emptied for the current set (the first one when none is chosen).</summary>
    public void ShowUI()
    {
        Init();
        inst = this;
        gameObject.SetActive(true);
        List<SSHeChengSetInfo> sets = UnitySingleton<DataManager>.Instance.dogzConfig.heChengInfos;
        if (CurrChildSetInfo == null && sets.Count > 0)
            CurrChildSetInfo = sets[0];
        UpGoodList.Clear();
        int openCount = CurrChildSetInfo != null ? CurrChildSetInfo.Num : 0;
        for (int i = 0; i < slots.Length; i++)
        {
            if (i < openCount)
                slots[i].ShowEmpty();
            else
                slots[i].ShowLock();
        }
        putList.gameObject.SetActive(false);
    }

    /// <summary>Opens the put list for the slot; with nothing to put in, a tip says so.</summary>
    public static void ShowPutList(List<SSEquipServer> list, int pos)
    {
        if (list.Count == 0)
        {
            UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(900141));
            return;
        }
        UISSHCFuGood.itemPos = pos;
        inst.putList.Show(list);
    }

    public static void PutInGoodsByPos(SSEquipServer gd, int pos)
    {
        UpGoodList[pos] = gd;
        inst.slots[pos - 1].SetGoods(gd);
    }

    public static void DelUpGood(uint id)
    {
        foreach (KeyValuePair<int, SSEquipServer> kv in UpGoodList)
        {
            if (kv.Value.EquipID == id)
            {
                UpGoodList.Remove(kv.Key);
                return;
            }
        }
    }

    void FixedUpdate()
    {
        if (bHideMe)
        {
            bHideMe = false;
            putList.gameObject.SetActive(false);
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
