/*
 * Shows an event panel with a date range, the player's point total, a reward list and an activity
 * list, all read from DataManager. Show, or the static IsRefreshUI flag polled in FixedUpdate,
 * leads to ShowUI. ShowUI runs the one-time Init lookup of child widgets, copies DataManager
 * values in SetBaseData, reorders the rewards and fills two scrolling lists. Each list has five
 * pooled item widgets. When there are more entries, UIMyWrapContent calls back so a widget can be
 * rebound to the entry at its scrolled position. The static members let other code check the event
 * window and the red tip without an instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRevelry : MonoBehaviour
{
    private const int MaxAwardItemNum = 5;
    private const int MaxActiveItemNum = 5;
    /// <summary>
    /// Only checked for null, by HaveRevelryActive.
    /// </summary>
    public static MSGS2C_MC_AQUEST_LIST RevelryMsg = new MSGS2C_MC_AQUEST_LIST();
    public static bool HaveRevelryRedTip = false;
    /// <summary>
    /// Point total copied in SetBaseData; Sort compares reward targets against it, so it must be
    /// set before sorting.
    /// </summary>
    private static int curPoint = 0;

    //上部分
    private List<RewardServerList> showAwardList = new List<RewardServerList>();
    /// <summary>
    /// Pooled widgets bound by position: child Item_Award1 goes in slot 0, up to Item_Award5 in
    /// slot 4.
    /// </summary>
    private Item_Award[] items_Award = new Item_Award[MaxAwardItemNum];
    //下部分
    private List<ActiveServerList> showActiveList = new List<ActiveServerList>();
    private Item_ActiveRev[] items_ActRev = new Item_ActiveRev[MaxActiveItemNum];

    /// <summary>
    /// True only while RevelryMsg exists and server time lies within nStartTime..nEndTime, both
    /// ends included. For example, start 100 and end 200 give true at 100 and at 200, and false at
    /// 201.
    /// </summary>
    public static bool HaveRevelryActive {
        get {
            if (RevelryMsg == null)
                return false;

            if (UnitySingleton<DataManager>.Instance.nEndTime < Global.ServerTimeForSecond)
                return false;

            if (UnitySingleton<DataManager>.Instance.nStartTime > Global.ServerTimeForSecond)
                return false;

            return true;
        }
    }


    private bool bInit = false;
    private UILabel curCount;
    private UILabel activTime;

    private UIRecAcitve_Type curShowType;

    //-----------------启动时初始化--------------------
    private void Init()
    {
        // The lookups run once; later calls return at once, so both Show and ShowUI can call Init.
        if (bInit)
            return;
        bInit = true;

        curCount = transform.FindChild("Lab_curCount").GetComponent<UILabel>();
        activTime = transform.FindChild("Lab_ActiveTime").GetComponent<UILabel>();

        //panel
        uPanelAward = transform.FindChild("Panel").GetComponent<UIPanel>();
        panelViewAward = uPanelAward.GetComponent<UIScrollView>();
        myWrapAward = uPanelAward.GetComponent<UIMyWrapContent>();
        myWrapAward.InitThis();
        myWrapAward.onInitializeItem = OnInitializeItemAwa;
        springPAward = uPanelAward.GetComponent<SpringPanel>();

        for (int i = 0; i < MaxAwardItemNum; ++i)
        {
            // Children must be named Item_Award1 to Item_Award5, because the wrap callback parses
            // that number back out of the name to find the slot.
            items_Award[i] = uPanelAward.transform.FindChild("Item_Award" + (i + 1)).GetComponent<Item_Award>();
        }

        //下部
        uPanelAct = transform.FindChild("ScrollView").GetComponent<UIPanel>();
        panelViewAct = uPanelAct.GetComponent<UIScrollView>();
        myWrapAct = uPanelAct.GetComponent<UIMyWrapContent>();
        myWrapAct.InitThis();
        myWrapAct.onInitializeItem = OnInitializeItemAct;
        springPAct = uPanelAct.GetComponent<SpringPanel>();
        for (int i = 0; i < MaxActiveItemNum; ++i)
        {
            items_ActRev[i] = uPanelAct.transform.FindChild("Item_Active" + (i + 1)).GetComponent<Item_ActiveRev>();
        }
    }

    //登陆时检测
    public static void CheckRevelryRed()
    {
        // The tip is cleared first, so a missing list leaves it false.
        HaveRevelryRedTip = false;

        List<RewardServerList> showAwardList = UnitySingleton<DataManager>.Instance.SerRewardList;
        if (showAwardList == null)
            return;

        for (int i = 0; i < showAwardList.Count; ++i )
        {
            // Any reward whose target is reached but not yet claimed (isGet 0) sets the tip. For
            // example, 120 points against a target of 100 with isGet 0 does.
            if (UnitySingleton<DataManager>.Instance.nCurTotalPoint >= showAwardList[i].nTargetPoint && showAwardList[i].isGet == 0)
                HaveRevelryRedTip = true;
        }
    }
    //显示
    public void Show(UIRecAcitve_Type sType)
    {
        gameObject.SetActive(true);
        Init();

        curShowType = sType;
        ShowUI();
    }

    public void ShowUI()
    {
        // ShowUI is public and is also reached from FixedUpdate, so it does not rely on Show
        // having run Init.
        Init();
        //活动时间
        SetBaseData();

        // Sort reads curPoint, so SetBaseData must run first. showAwardList refers to DataManager's
        // SerRewardList, so that list is reordered in place.
        showAwardList.Sort(Sort);

        ShowAwardListData();

        ShowActiveListData();

        gameObject.SetActive(true);
    }

    private void SetBaseData()
    {
        uint startTimes = UnitySingleton<DataManager>.Instance.nStartTime;
        uint endTimes = UnitySingleton<DataManager>.Instance.nEndTime;
        // Times are in seconds, and Helper.GetServerUTCTime is given milliseconds; the long
        // literal makes the product a long, so it cannot wrap as a uint.
        DateTime startUTC = Helper.GetServerUTCTime(startTimes * 1000L);
        DateTime endUTC = Helper.GetServerUTCTime(endTimes * 1000L);
        // Only year, month and day are used; string 900156 receives start year, month, day, then
        // end year, month, day.
        activTime.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900156), startUTC.Year, startUTC.Month, startUTC.Day, endUTC.Year, endUTC.Month, endUTC.Day);

        //活动详情
        showAwardList = UnitySingleton<DataManager>.Instance.SerRewardList;
        showActiveList = UnitySingleton<DataManager>.Instance.SerActiveList;

        curPoint = UnitySingleton<DataManager>.Instance.nCurTotalPoint;
        curCount.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900151), curPoint);
    }

    /// <summary>
    /// Order: unclaimed and reached by ascending target, then unclaimed and unreached by ascending
    /// target, then claimed (isGet 1) by ascending target. With curPoint 50, targets 30 and 80
    /// unclaimed and 10 claimed sort as 30, 80, 10.
    /// </summary>
    private int Sort(RewardServerList reSLA, RewardServerList reSLB)
    {
        // Equal isGet and equal target count as a tie. List.Sort is not stable, so tied entries
        // may swap places.
        if (reSLA.isGet == reSLB.isGet && reSLA.nTargetPoint == reSLB.nTargetPoint)
            return 0;
        // Between two unclaimed rewards, the reached one comes first. A case that does not return
        // -1 here, such as A unreached against B reached, ends at the final return 1.
        if (reSLA.isGet == 0 && reSLB.isGet == 0)
        {
            if (reSLA.nTargetPoint <= curPoint && reSLB.nTargetPoint <= curPoint)
            {
                if (reSLA.nTargetPoint < reSLB.nTargetPoint)
                    return -1;
            }
            else if (reSLA.nTargetPoint <= curPoint && reSLB.nTargetPoint > curPoint)
            {
                return -1;
            }
            else if (reSLA.nTargetPoint > curPoint && reSLB.nTargetPoint > curPoint)
            {
                if (reSLA.nTargetPoint < reSLB.nTargetPoint)
                    return -1;
            }
        }
        else if (reSLA.isGet == 0 && reSLB.isGet != 0)
        {
            return -1;
        }
        else if (reSLA.isGet == 1 && reSLB.isGet == 1)
        {
            if (reSLA.nTargetPoint < reSLB.nTargetPoint)
                return -1;
        }

        // Fallback for every case that does not put A first, including A claimed against B
        // unclaimed.
        return 1;
    }

    //---------------------上部分------------------
    UIScrollView panelViewAward = null;
    UIPanel uPanelAward = null;
    UIMyWrapContent myWrapAward;
    SpringPanel springPAward = null;

    //数据绑定
    private void ShowAwardListData()
    {
        // More entries than widgets: the wrap content scrolls realIndex from 0 down to minIndex,
        // one value per entry. With 8 rewards, minIndex is -7.
        if (showAwardList.Count > MaxAwardItemNum)
        {
            myWrapAward.maxIndex = 0;
            myWrapAward.minIndex = 1 - showAwardList.Count;

            for (int i = 0; i < MaxAwardItemNum; ++i)
            {
                items_Award[i].gameObject.SetActive(true);
                items_Award[i].SetData(showAwardList[i]);
                // Widgets are stacked one itemSize apart, downward from the panel origin.
                items_Award[i].transform.localPosition = new Vector3(0, -myWrapAward.itemSize * i, 0);
            }
        }
        else
        {
            // Five or fewer entries: widget i shows entry i, and slots past the count are hidden.
            // For example, 3 rewards hide slots 3 and 4.
            myWrapAward.minIndex = 1 - showAwardList.Count;

            for (int i = 0; i < MaxAwardItemNum; ++i)
            {
                items_Award[i].transform.localPosition = new Vector3(0, -myWrapAward.itemSize * i, 0);
                if (i >= showAwardList.Count)
                {
                    items_Award[i].Hide();
                    continue;
                }

                items_Award[i].SetData(showAwardList[i]);
            }
        }

        // Stopping the spring, resetting the scroll view and restoring the fixed panel position
        // and clip offset put the list back at its top after each refresh.
        springPAward.enabled = false;
        panelViewAward.ResetPosition();

        uPanelAward.transform.localPosition = new Vector3(185f, 245f);
        uPanelAward.clipOffset = Vector2.zero;
    }

    //初始化数据
    void OnInitializeItemAwa(GameObject go, int wrapIndex, int realIndex)
    {
        // Wrap callback; it rebinds only when there are more than five entries, matching the
        // wrapped branch of ShowAwardListData.
        if (showAwardList.Count < (MaxAwardItemNum + 1) || !bInit)
            return;

        if (go.name.StartsWith("Item_Award"))
        {
            int index = 0;
            // The slot comes from the name suffix: Item_Award3 gives 3, which is slot index 2.
            int.TryParse(go.name.Replace("Item_Award", string.Empty), out index);

            // A positive realIndex lies above the first entry, so that widget is hidden.
            if (realIndex > 0)
            {
                items_Award[index - 1].gameObject.SetActive(false);
                return;
            }
            else
            {
                // realIndex counts down from 0, so the entry index is its absolute value. For
                // example, realIndex -6 binds showAwardList[6].
                int nPos = Mathf.Abs(realIndex);
                if (showAwardList.Count > nPos)
                    items_Award[index - 1].SetData(showAwardList[nPos]);
            }
        }

    }

    //----------------------下部分--------------------
    private UIScrollView panelViewAct = null;
    private UIPanel uPanelAct = null;
    private UIMyWrapContent myWrapAct;
    private SpringPanel springPAct = null;

    //数据绑定
    private void ShowActiveListData()
    {
        // Same scheme as the award list, applied to showActiveList and items_ActRev.
        if (showActiveList.Count > MaxActiveItemNum)
        {
            myWrapAct.maxIndex = 0;
            myWrapAct.minIndex = 1 - showActiveList.Count;

            for (int i = 0; i < MaxActiveItemNum; ++i)
            {
                items_ActRev[i].gameObject.SetActive(true);
                items_ActRev[i].SetData(showActiveList[i]);
                items_ActRev[i].transform.localPosition = new Vector3(0, -myWrapAct.itemSize * i, 0);
            }
        }
        else
        {
            myWrapAct.minIndex = 1 - showActiveList.Count;

            for (int i = 0; i < MaxActiveItemNum; ++i)
            {
                items_ActRev[i].transform.localPosition = new Vector3(0, -myWrapAct.itemSize * i, 0);
                if (i >= showActiveList.Count)
                {
                    items_ActRev[i].Hide();
                    continue;
                }
                items_ActRev[i].SetData(showActiveList[i]);
            }
        }

        springPAct.enabled = false;
        panelViewAct.ResetPosition();

        // Fixed panel position and zero clip offset show the activity list from its top.
        uPanelAct.transform.localPosition = new Vector3(-374f, 192.3f);
        uPanelAct.clipOffset = Vector2.zero;
    }

    //初始化数据
    void OnInitializeItemAct(GameObject go, int wrapIndex, int realIndex)
    {
        // Rebinds only past five entries; the slot comes from the Item_ActiveN suffix and the
        // entry from -realIndex, as in OnInitializeItemAwa.
        if (showActiveList.Count < (MaxActiveItemNum + 1) || !bInit)
            return;

        if (go.name.StartsWith("Item_Active"))
        {
            int index = 0;
            int.TryParse(go.name.Replace("Item_Active", string.Empty), out index);

            if (realIndex > 0)
            {
                items_ActRev[index - 1].gameObject.SetActive(false);
                return;
            }
            else
            {
                int nPos = Mathf.Abs(realIndex);
                if (showActiveList.Count > nPos)
                    items_ActRev[index - 1].SetData(showActiveList[nPos]);
            }
        }

    }

    //------------------------------------------
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        // Other code sets the static flag. The rebuild runs once, on the next physics tick while
        // this object is active, and the flag is cleared before ShowUI.
        if(IsRefreshUI)
        {
            IsRefreshUI = false;
            ShowUI();               
            

        }
    }
    public static bool IsRefreshUI = false;

}
