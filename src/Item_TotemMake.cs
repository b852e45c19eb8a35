/*
 * Displays one material slot for making a fused totem rune and records whether the requirement is
 * met in isEnough. The slot has three modes: a lock that never blocks, a totem rune requirement
 * shown as 0/1 or 1/1, and a currency cost shown as held/needed. Each display method clears the
 * tip index of the mode it does not use, so at most one of NeedGoodIndex and NeedMolGoodIndex is
 * nonzero afterwards. GetIsEnough returns the flag and, when it is false, raises the no-goods tip
 * for whichever index is set.
 */
using System;
using UnityEngine;

public class Item_TotemMake : MonoBehaviour {

    UILabel labNum;
    UILabel labName;
    GameObject objLock;
    Item_Good itemGood;
    bool bInit = false;
    string strNoMolName = string.Empty;
    /// <summary>
    /// Set by whichever display method ran last; ShowLock sets it to true, so a locked slot never
    /// blocks.
    /// </summary>
    bool isEnough = false;
    int NeedGoodIndex = 0;
    int curTotemRuneID = 0;                 //融合后的图腾符文ID
    int NeedMolGoodIndex = 0;
    void InitComponent()
    {
        if (bInit)
            return;

        bInit = true;
        labName = transform.FindChild("LabGName").GetComponent<UILabel>();
        objLock = transform.FindChild("Lock").gameObject;
        labNum = transform.FindChild("LabGNum").GetComponent<UILabel>();
        itemGood = transform.FindChild("ItemMyGood").GetComponent<Item_Good>();
    }

    public bool GetIsEnough()
    {
        if (!isEnough)
        {
            if (NeedGoodIndex > 0)
                UnitySingleton<UIManager>.Instance.ShowNoGoodTip(NeedGoodIndex, 0, null);

            if (NeedMolGoodIndex > 0)
                UnitySingleton<UIManager>.Instance.ShowNoGoodTip(NeedMolGoodIndex, 0, string.Format(UnitySingleton<DataManager>.Instance.GetString(160100), strNoMolName));
        }

        return isEnough;
    }
    public void ShowLock()
    {
        InitComponent();
        curTotemRuneID = 0;
        isEnough = true;
        objLock.SetActive(true);
        NeedMolGoodIndex = 0;
        NeedGoodIndex = 0;
        labName.text = string.Empty;
        labNum.text = string.Empty;
        itemGood.ShowEmpty(null);
    }
    /// <summary>
    /// 图腾显示
    /// </summary>
    /// <param name="totemIndex">图腾的序号，不是真实图腾符文ID</param>
    /// <param name="TotemLv">图腾等级</param>
    /// <param name="runeID">符文ID</param>
    /// <param name="NeedRune">是图腾界面显示，需要有图腾符文信息显示</param>
    public void SetTotemShow(int totemIndex, int TotemLv,int runeID, bool NeedRune)
    {
        InitComponent();
        curTotemRuneID = runeID;        //符文ID
        NeedGoodIndex = 0;
        objLock.SetActive(false);
        TotemRuneInfo trInfo = UnitySingleton<DataManager>.Instance.GetTotemRuneByIndex(totemIndex);
        if (trInfo != null)
        {
            NeedMolGoodIndex = trInfo.NoTotemTipIndex;
            strNoMolName = trInfo.GetNameWithQuality();
            labName.text = trInfo.GetNameWithQuality();
            itemGood.ShowEmpty(trInfo.iconName);
            // The level suffix is added when a rune is held or the level is positive, e.g. level 3
            // gives "Name Lv.3".
            if(runeID>0 ||TotemLv>0)
                labName.text += " Lv."+TotemLv;
            if (NeedRune)
            {
                // The property lines for the given level are appended under the name with one
                // newline between entries.
                RuneLevelInfo rlInfo = trInfo.GetRuneLevelInfo(TotemLv);
                if (rlInfo != null)
                {
                    string strPro = string.Empty;
                    for (int i = 0; i < rlInfo.proList.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(strPro))
                            strPro += "\n";
                        strPro += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(rlInfo.proList[i].Type, rlInfo.proList[i].Value);
                    }
                    labName.text += "\n" + strPro;
                }
            }
        }
        // Without NeedRune the count stays blank; otherwise a missing rune shows a red 0 through
        // an NGUI color tag.
        if (!NeedRune)
            labNum.text = string.Empty;
        else
            labNum.text = runeID == 0 ? "[ff0000]0[-]/1" : "1/1";
        // The slot counts as satisfied only when a rune ID is present, whether or not trInfo was
        // found.
        isEnough = runeID > 0;
        gameObject.SetActive(true);
    }
    public void SetCurrencyShow(TotemCurrency mc)
    {
        InitComponent();
        curTotemRuneID = 0;
        NeedMolGoodIndex = 0;
        GoodsData goodsInfo = UnitySingleton<GoodsManager>.Instance.GetGoods(GameCurrency.GetCurrencyGoodsIndex(mc.CostType));
        if (goodsInfo == null)
        {
            if (LOG.LogError)
                Debug.LogError("策划没有配置货币 " + mc.CostType + " 的物品显示");
            // When the goods entry is missing, the method returns after logging and leaves the
            // labels, isEnough and NeedGoodIndex from the earlier call.
            return;
        }
        itemGood.SetData(goodsInfo, 0, false);
        labName.text = goodsInfo.GetName(true);
        uint mon = GameCurrency.GetCurrency((EMoneyList)mc.CostType);
        NeedGoodIndex = goodsInfo.GoodIndex;
        // Holding 80 against a CostValue of 100 gives false and the label "[ff0000]80[-]/100";
        // holding 100 gives "100/100".
        isEnough = mon >= mc.CostValue;
        labNum.text = mc.CostValue > mon ? "[ff0000]" + mon + "[-]/" + mc.CostValue : mon+"/" + mc.CostValue;
        gameObject.SetActive(true);
    }
}
