/*
 * Drives the strengthening panel for equipped Moyin items. Show caches child widgets once, lists
 * the player's equipped items by slot in a wrapped scroll list and selects the first one.
 * ShowInfoData draws the selected slot's level, upgrade cost and up to three property rows.
 * Pressing up sends one strengthening request. Auto mode sends one request every 0.2 s from
 * FixedUpdate until the Moyin gold balance drops below the stored cost. The static ChoisePos and
 * IsRefreshUI let the row items and other code change the selection or ask for a redraw.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIMoyinQH : MonoBehaviour 
{
    /// <summary>
    /// Number of pooled list row objects; the wrap content reuses them when there are more equipped
    /// items than rows.
    /// </summary>
    private const int MAXNUM = 5;
    /// <summary>
    /// Number of property rows on the detail side; properties past this count are not shown.
    /// </summary>
    private const int MAXADD = 3;

    private bool bInit = false;
    private UIMyWrapContent uiWrap;
    private SpringPanel springP;
    private UIScrollView uiScrollViewSe;
    private UIPanel panelSe;

    /// <summary>
    /// Pooled rows named Item_MoyinQH1..5 under Panel; the digit in each name is its 1-based index
    /// here.
    /// </summary>
    private Item_MoyinQH[] item_MoyinQH = new Item_MoyinQH[MAXNUM];
    private List<Goods> showList = new List<Goods>();

    private Item_Good currItem_Good;
    private Item_MoyinQHAdd[] item_MoyinQHAdd = new Item_MoyinQHAdd[MAXADD];
    private GameObject objNoChiose;
    private UILabel lab_Lv;
    private UILabel lab_Num;
    private UILabel lab_Des;
    private UILabel lab_Next;
    private UILabel lab_Max;
    private GameObject icon_Next;
    private GameObject FrameOther;
    /// <summary>
    /// Static request flag polled in FixedUpdate, which clears it and redraws the detail side.
    /// </summary>
    public static bool IsRefreshUI = false;
    private bool IsAutoQH = false;
    private GameObject objAuto;
    private GameObject objConAuto;
    /// <summary>
    /// Slot value of the selected item; 0 means nothing is selected, and ShowInfoData and _SendMsg
    /// do nothing in that case.
    /// </summary>
    public static int ChoisePos = 0;
    /// <summary>
    /// Upgrade cost for the selected slot's current level, set by ShowInfoData and read by _SendMsg
    /// and FixedUpdate to decide whether a request is affordable.
    /// </summary>
    private int needQHCount = 0;

    /// <summary>
    /// Countdown in seconds until the next automatic request; it is reset only when it fires, so
    /// stopping and resuming auto mode continues from the remaining time.
    /// </summary>
    private float AutoUseTime = 0.2f;
    private bool bTimeGo = false;
    

    /// <summary>
    /// Looks up every child widget one time; the bInit guard lets Show and Hide both call it
    /// without repeating the lookups.
    /// </summary>
    void Init()
    {
        if (bInit) return;
        bInit = true;
        uiWrap = transform.FindChild("Panel").GetComponent<UIMyWrapContent>();
        springP = transform.FindChild("Panel").GetComponent<SpringPanel>();
        uiScrollViewSe = transform.FindChild("Panel").GetComponent<UIScrollView>();
        panelSe = transform.FindChild("Panel").GetComponent<UIPanel>();
        for (int i = 0; i < MAXNUM; i++)
        {
            item_MoyinQH[i] = transform.FindChild("Panel/Item_MoyinQH" + (i + 1).ToString()).GetComponent<Item_MoyinQH>();
        }
        uiWrap.onInitializeItem = OnInitializeItem;

        currItem_Good = transform.FindChild("Item_Good").GetComponent<Item_Good>();
        for (int i = 0; i < MAXADD; i++)
        {
            item_MoyinQHAdd[i] = transform.FindChild("Item_MoyinQHAdd" + (i + 1).ToString()).GetComponent<Item_MoyinQHAdd>();
        }
        lab_Lv = transform.FindChild("Lab_Lv").GetComponent<UILabel>();
        lab_Num = transform.FindChild("Lab_Num").GetComponent<UILabel>();
        lab_Des = transform.FindChild("Lab_Des").GetComponent<UILabel>();
        lab_Next = transform.FindChild("Lab_Next").GetComponent<UILabel>();
        lab_Max = transform.FindChild("Lab_Max").GetComponent<UILabel>();
        icon_Next = transform.FindChild("Icon_Next").gameObject;
        objNoChiose = transform.FindChild("ObjNoChiose").gameObject;
        FrameOther = transform.FindChild("FrameOther").gameObject;

        objAuto = transform.FindChild("Btn_Auto").gameObject;
        objConAuto = transform.FindChild("Btn_ConAuto").gameObject;
        objConAuto.SetActive(false);
    }
    
    /// <summary>
    /// Wrap callback that fills a reused row. minIndex is negative and maxIndex is 0, so realIndex
    /// runs 0, -1, -2 and so on, and its absolute value is the index into showList. For example,
    /// with 6 items, realIndex -6 gives index 6, which is past the end, so that row is hidden.
    /// </summary>
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (go.name.StartsWith("Item_MoyinQH"))
        {
            int itemPos = 0;
            // Reads the 1-based row number from the name suffix, so "Item_MoyinQH3" maps to
            // item_MoyinQH[2].
            int.TryParse(go.name.Replace("Item_MoyinQH", string.Empty), out itemPos);
            int datasPos = Mathf.Abs(realIndex);
            if (datasPos > showList.Count - 1)
            {
                item_MoyinQH[itemPos - 1].Hide();
            }
            else
            {
                item_MoyinQH[itemPos - 1].Show(showList[datasPos]);
            }
        }
    }
    /// <summary>
    /// Rebuilds the list from the player's equipped items in slot order, lays out the rows, resets
    /// the scroll and selects the first listed slot.
    /// </summary>
    public void ShowRank()
    {
        Player mPlayer = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (mPlayer == null)
        {
            return ;
        }
        showList.Clear();
        for (EQUIP_MOYINPOS i = EQUIP_MOYINPOS.MOYIN_POS_WEAPON; i < EQUIP_MOYINPOS.MOYIN_POS_SIZE; ++i)
        {
            if (mPlayer.HaveMoYinEquipByPos(i))
            {
                showList.Add(mPlayer.GetMoYinEquipmentByPos(i));
            }
        }
        // One scroll step per item beyond the first; 7 items give minIndex -6.
        uiWrap.minIndex = -showList.Count + 1;
        if (showList.Count > MAXNUM)
        {
            uiWrap.maxIndex = 0;
            uiWrap.minIndex = -showList.Count + 1;
            for (int i = 0; i < MAXNUM; i++)
            {
                item_MoyinQH[i].Show(showList[i]);
                // Stacks rows downward, one itemSize apart, before the scroll view is reset.
                item_MoyinQH[i].transform.localPosition = new Vector3(0.0f, -uiWrap.itemSize * i, 0f);
            }
        }
        else
        {
            uiWrap.minIndex = -showList.Count + 1;
            for (int i = 0; i < MAXNUM; i++)
            {
                item_MoyinQH[i].transform.localPosition = new Vector3(0.0f, -uiWrap.itemSize * i, 0f);
                if (i < showList.Count)
                {
                    item_MoyinQH[i].Show(showList[i]);
                }
                else
                {
                    item_MoyinQH[i].Hide();
                }
            }
        }
        panelSe.transform.localPosition = new Vector3(-302.0f, 115f, 0f);
        panelSe.clipOffset = Vector2.zero;
        uiScrollViewSe.ResetPosition();
        // Disabling the spring stops a leftover scroll animation from moving the panel away from
        // the position that was just reset.
        springP.enabled = false;

        if (showList.Count > 0)
        {
            ChoisePos = (int)showList[0].GetMoYinPos();
            ShowInfoData();
        }
        else
        {
            BaseHide();
        }
    }

    /// <summary>
    /// Redraws the detail side for ChoisePos. It clears the fields first through BaseHide, then
    /// fills level, cost, the next level or max text, and property rows using the slot's level
    /// table.
    /// </summary>
    void ShowInfoData()
    {
        if (ChoisePos <= 0)
        {
            return;
        }
        Goods goods = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMoYinEquipmentByPos((EQUIP_MOYINPOS)ChoisePos);
        if (goods == null)
        {
            return;
        }
        GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(goods.GoodIndex);
        if(data == null)
        {
            return;
        }
        BaseHide();
        FrameOther.SetActive(true);
        currItem_Good.SetData(data, 0);
        currItem_Good.gameObject.SetActive(true);

        objNoChiose.SetActive(false);
        uint myLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMoYinPosLvByPos((uint)data.MoYinPosType);
        lab_Lv.text = "Lv." + myLv;
        MoYinUpgradePosList MoyinPosList = UnitySingleton<DataManager>.Instance.GetMoYinPosConfigByPos(ChoisePos);
        // A config with pos 0 stops the redraw here, after the icon and level have already been
        // filled.
        if (MoyinPosList.pos == 0) return;
        MoYinUpgradePosUpInfoList MoyinUpInfo;
        // At or above the table's max level there is no cost to show, so the counter reads 0/0 and
        // only the max text is set.
        if (MoyinPosList.MaxLv <= myLv)
        {
            lab_Num.text = "0/0";
            lab_Max.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(532632), myLv);
        }
        else
        {
            MoyinUpInfo = MoyinPosList.GetMoYinPosConfigByLv((int)myLv);
            uint myhave = GameCurrency.GetCurrency((EMoneyList)MoyinUpInfo.NeedCoinType);
            needQHCount = (int)MoyinUpInfo.NeedCoinNum;
            // Shows held/needed with NGUI color tags: red when the balance is short and green
            // otherwise. For example, holding 50 of 120 shows a red 50 followed by /120.
            lab_Num.text = myhave < MoyinUpInfo.NeedCoinNum ? string.Format("{0}/{1}", "[ff0000]" + Helper.GetNumShowString(myhave) + "[-]", needQHCount) : string.Format("{0}/{1}", "[96ff00]" + Helper.GetNumShowString(myhave) + "[-]", needQHCount);
            lab_Des.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(532632), myLv);
            lab_Next.text = (myLv + 1).ToString();
            icon_Next.SetActive(true);
        }

        List<PropertyBase> listPro = new List<PropertyBase>();
        foreach (var prop in data.additionIndex.Values)
        {
            // Keeps only properties whose type lies strictly between the Moyin min and max
            // markers.
            if (prop.Type > (int)EGOODS_ADDON_PRO.EGOODSADDON_MOYIN_MIN && prop.Type < (int)EGOODS_ADDON_PRO.EGOODSADDON_MOYIN_MAX)
            {
                listPro.Add(prop);
            }
        }


        MoYinUpgradePosUpInfoList lvConig = MoyinPosList.GetMoYinPosConfigByLv((int)myLv);
        // Stays a default-constructed entry at max level, because no next-level row is read.
        MoYinUpgradePosUpInfoList nextLvCong = new MoYinUpgradePosUpInfoList();
        if (MoyinPosList.MaxLv > myLv)
        {
            nextLvCong = MoyinPosList.GetMoYinPosConfigByLv((int)myLv + 1);
        }
        for (int i = 0; i < listPro.Count; i++)
        {
            if (i < MAXADD)
            {
                if (MoyinPosList.MaxLv <= myLv)
                {
                    // At max level the row is flagged as maxed and the next value is 0; otherwise
                    // it gets both the current and the next-level value for the same property
                    // type.
                    item_MoyinQHAdd[i].Show(true, listPro[i].Type, lvConig.GetProperty(listPro[i].Type), 0);
                }
                else
                {
                    item_MoyinQHAdd[i].Show(false, listPro[i].Type, lvConig.GetProperty(listPro[i].Type), nextLvCong.GetProperty(listPro[i].Type));
                }
            }
        }

        for (int i = 0; i < MAXNUM; i++)
        {
            // Lets every row update its selected state against the new ChoisePos.
            item_MoyinQH[i].SetCheck();
        }
    }

    /// <summary>
    /// Called with a slot value; picking the slot that is already selected is ignored, so no redraw
    /// happens.
    /// </summary>
    public void SetCheck(int choise)
    {
        if (ChoisePos == choise) return;
        ChoisePos = choise;
        ShowInfoData();
    }


    public void Show()
    { 
        Init();
        ShowRank();
        this.gameObject.SetActive(true);
    }
    /// <summary>
    /// Resets the selection, cost and auto mode, and restores the buttons, so the next Show starts
    /// clean.
    /// </summary>
    public void Hide()
    {
        Init();
        ChoisePos = 0;
        needQHCount = 0;
        IsAutoQH = false;
        objAuto.SetActive(true);
        objConAuto.SetActive(false);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends one strengthening request for the selected slot, only when a slot is chosen and the
    /// Moyin gold balance covers needQHCount.
    /// </summary>
    void _SendMsg()
    {
        if (ChoisePos <= 0) return;
        if (GameCurrency.GetCurrency(EMoneyList.ECOIN_MOYIN_GOLD) < needQHCount) return;
        MSGC2S_MOYIN_STRENGTHENING cs = new MSGC2S_MOYIN_STRENGTHENING();
        cs.type = ChoisePos;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(cs));
    }

    void BaseHide()
    {
        lab_Lv.text = string.Empty;
        lab_Num.text = string.Empty;
        lab_Des.text = string.Empty;
        lab_Next.text = string.Empty;
        lab_Max.text = string.Empty;
        icon_Next.SetActive(false);
        currItem_Good.gameObject.SetActive(false); 
        objNoChiose.SetActive(true);
        for (int i = 0; i < MAXADD; i++)
        {
            item_MoyinQHAdd[i].Hide();
        }
        FrameOther.SetActive(false);
    }


    public void _OnClick(string btnName)
    {
        switch (btnName)
        {
            case "Btn_Up":
                _SendMsg();
                break;
            case "Btn_Auto":
                IsAutoQH = true;
                // Starts the countdown that AutoTime checks; the stop button only clears IsAutoQH,
                // which is enough because AutoTime runs only while IsAutoQH is set.
                bTimeGo = true;
                objAuto.SetActive(false);
                objConAuto.SetActive(true);
                break;
            case "Btn_ConAuto":
                IsAutoQH = false;
                objAuto.SetActive(true);
                objConAuto.SetActive(false);
                break;
        }
    }


    /// <summary>
    /// Counts down by the fixed step each physics tick. When the countdown reaches about zero it
    /// reloads 0.2 s and sends one request; with a 0.02 s step that is one send every 10 ticks.
    /// </summary>
    void AutoTime()
    {
        if (!bTimeGo) return;
        AutoUseTime -= Time.fixedDeltaTime;
        if (AutoUseTime <= Mathf.Epsilon)
        {
            AutoUseTime = 0.2f;
            _SendMsg();
        }
    }

    void FixedUpdate()
    {
        if (IsAutoQH)
        {
            // Auto mode switches itself off and restores the start button as soon as the balance
            // cannot pay for the next upgrade.
            if (GameCurrency.GetCurrency(EMoneyList.ECOIN_MOYIN_GOLD) < needQHCount)
            {
                IsAutoQH = false;
                objAuto.SetActive(true);
                objConAuto.SetActive(false);
                return;
            }
            AutoTime();
        }
        if (IsRefreshUI)
        {
            IsRefreshUI = false;
            ShowInfoData();
        }
    }
    
}
