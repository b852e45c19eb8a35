/*
 * Drives an event panel from four static server messages: cardsNumMsg (counts), cardsInfoMsg
 * (per-position card goods), showGoodsMsg (a goods list) and rewardMsg (cumulative rewards).
 * ShowUI runs the one-time Init lookup, then rebuilds the card, goods and reward lists from those
 * messages. It fills a wrapped grid of card rows, four cards per row, and a wrapped goods list,
 * then sets the time text, counters, reward slots and progress bar. Other code sets the static
 * wantCheckID, IsRefreshUI and IsRefreshCardInfo, and FixedUpdate applies each one once. curID
 * holds the selected card position, shared by GetOneCardInfoByCardID and the card rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRollover : MonoBehaviour 
{
    /// <summary>
    /// Pool sizes: five goods widgets and five reward slots; MaxItemNumC is the number of card row
    /// widgets.
    /// </summary>
    private const int MaxItemNum = 5;
    private const int MaxItemNumC = 3;
    //进度条
    private UISprite sprBar;
    private UILabel labTime;
    private UILabel labCount;
    private GameObject objAdd;
    //参加界面
    UIPanel uiPanel;
    UIScrollView uiSV;
    UIMyWrapContent uiMW;
    private Item_RollSG[] items = new Item_RollSG[MaxItemNum];

    UIPanel uiPanelC;
    UIScrollView uiSVC;
    UIMyWrapContent uiMWC;
    private Item_RollSC[] CardItems = new Item_RollSC[MaxItemNumC];
    /// <summary>
    /// Cards per row; ShowUI derives the row count from it, and SetItemData derives each row's card
    /// range from it.
    /// </summary>
    private int OneLineCount = 4;

    private Item_FReawrd[] rewardList = new Item_FReawrd[MaxItemNum];
    private UIFFZBuyCount uibc;

    /// <summary>
    /// Stored statically and read by both the static checks and the instance; ClearAllMsg resets
    /// all four.
    /// </summary>
    public static MSGS2C_MC_FFZ_COUNT cardsNumMsg;
    public static MSGS2C_MC_FFZ_RECEIVE cardsInfoMsg;
    public static MSGS2C_MC__FFZ_GOODS_SHOW showGoodsMsg;
    public static MSGS2C_MC__FFZ_CUMU_REWARD rewardMsg;
    private List<RollServerAward> showRewardList = new List<RollServerAward>();
    private List<RollServerGoods> showList = new List<RollServerGoods>();
    private List<RollServerCards> showCardsList = new List<RollServerCards>();
    private bool bInit = false;
    public static bool IsRefreshUI = false;
    public static bool IsRefreshCardInfo = false;
    public static bool IsConClick = false;

    /// <summary>
    /// wantCheckID is a pending selection request, consumed in FixedUpdate; curID is the selected
    /// card position, with 0 meaning none.
    /// </summary>
    public static int wantCheckID = 0;
    public static int curID = 0;
    /// <summary>
    /// Number of card rows, never below MaxItemNumC; set in ShowUI.
    /// </summary>
    private int MaxItemLine;
    public static bool HaveRedTip = false;

    public static void ClearAllMsg()
    {
        cardsNumMsg = null;
        cardsInfoMsg = null;
        showGoodsMsg = null;
        rewardMsg = null;
    }

    public static bool IsMsgNotNull()
    {
        // True only when all four messages are present.
        return cardsNumMsg != null && cardsInfoMsg != null && showGoodsMsg != null && rewardMsg != null;
    }

    public static RollServerCards GetOneCardInfoByCardID()
    {
        if (cardsInfoMsg != null)
        {
            // Returns the first entry whose position equals curID, or null when none matches or
            // the message is absent.
            for (int i = 0; i < cardsInfoMsg.num; ++i)
            {
                if (cardsInfoMsg.data[i].position == curID)
                {
                    return cardsInfoMsg.data[i];
                }
            }
        }
        return null;
    }

    //------------------------
    private void Init()
    {
        // The lookups run once; later calls return at once.
        if (bInit)
            return;
        bInit = true;

        //-------------time
        labTime = transform.FindChild("Lab_Time").GetComponent<UILabel>();
        labCount = transform.FindChild("Lab_Count").GetComponent<UILabel>();

        //-------------参加格
        uiPanel = transform.FindChild("Panel_Good").GetComponent<UIPanel>();
        uiSV = uiPanel.transform.GetComponent<UIScrollView>();
        uiMW = uiPanel.transform.GetComponent<UIMyWrapContent>();
        uiMW.onInitializeItem = OnInitializeItem;
        for (int i = 0; i < MaxItemNum; ++i)
        {
            // Children must be named Item_SG1 to Item_SG5, because OnInitializeItem parses that
            // suffix back into a slot.
            items[i] = uiPanel.transform.FindChild("Item_SG" + (i + 1)).GetComponent<Item_RollSG>();
        }

        //-------------中奖卡牌列表
        uiPanelC = transform.FindChild("Pane_Card").GetComponent<UIPanel>();
        uiSVC = uiPanelC.transform.GetComponent<UIScrollView>();
        uiMWC = uiPanelC.transform.GetComponent<UIMyWrapContent>();
        uiMWC.onInitializeItem = OnInitializeItemC;
        for (int i = 0; i < MaxItemNumC; ++i)
        {
            CardItems[i] = uiPanelC.transform.FindChild("Item_Cards" + (i + 1)).GetComponent<Item_RollSC>();
        }

        //buycount
        for (int i = 0; i < MaxItemNum; ++i)
            rewardList[i] = transform.FindChild("myWard/Reward" + (i + 1)).GetComponent<Item_FReawrd>();

        sprBar = transform.FindChild("barBg/bar").GetComponent<UISprite>();
        uibc = transform.FindChild("UIFFZBuyCount").GetComponent<UIFFZBuyCount>();
        objAdd = transform.FindChild("Btn_Add").gameObject;
    }

    public static void CheckRed()
    {
        HaveRedTip = false;
        // No tip when DataManager reports the function unavailable, or when either message is
        // missing.
        if (!UnitySingleton<DataManager>.Instance.FunctionCanUse(57))
            return;

        if (rewardMsg == null || cardsNumMsg == null)
            return;

        for (int i = 0; i < rewardMsg.num; ++i)
        {
            // The tip is set when any cumulative reward is reached by nCurCount and not taken
            // (ucIsGet 0), or when nCurCount is below nMaxCount.
            if (cardsNumMsg.nCurCount >= rewardMsg.data[i].nCount && rewardMsg.data[i].ucIsGet == 0)
            {
                HaveRedTip = true;
            }
        }

        if(cardsNumMsg.nCurCount < cardsNumMsg.nMaxCount)
        {
            HaveRedTip = true;
        }
    }

    public void ShowUI()
    {
        Init();
        gameObject.SetActive(true);
        //卡牌列表数据抽入通用接口
        AddShowCardsList();

        //获得列表抽取
        AddShowGoodsList();
        // Rows are the ceiling of cards divided by four: 10 cards give 3 rows and 13 give 4. Fewer
        // than three rows is raised to three, so every row widget has a row.
        MaxItemLine = showCardsList.Count % OneLineCount != 0 ? showCardsList.Count / OneLineCount + 1 : showCardsList.Count / OneLineCount;
        if (MaxItemLine < MaxItemNumC)
            MaxItemLine = MaxItemNumC;

        // ShowUIListDataC reads MaxItemLine, so it must follow the computation above.
        ShowUIListDataC();
        ShowUIListData();

        SetBaseData();
    }

    private void SetBaseData()
    {
        if (rewardMsg != null)
        {
            string str = string.Empty;
            // Both strings 900394 and 900395 receive the same range text: start and end in
            // yyyy.MM.dd HH:mm:ss form, joined by a dash.
            str = string.Format(UnitySingleton<DataManager>.Instance.GetString(900394), Helper.GetServerUTCTime(rewardMsg.nStartTime * 1000L).ToString("yyyy.MM.dd HH:mm:ss-") + Helper.GetServerUTCTime(rewardMsg.nEndTime * 1000L).ToString("yyyy.MM.dd HH:mm:ss"));
            if (!string.IsNullOrEmpty(str))
                str += "\n";
            str += string.Format(UnitySingleton<DataManager>.Instance.GetString(900395), Helper.GetServerUTCTime(rewardMsg.nStartTime * 1000L).ToString("yyyy.MM.dd HH:mm:ss-") + Helper.GetServerUTCTime(rewardMsg.nEndTime * 1000L).ToString("yyyy.MM.dd HH:mm:ss"));
            labTime.text = str;
        }
            
        if (cardsNumMsg != null)
            labCount.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900396), cardsNumMsg.nCurCount + "/"+ cardsNumMsg.nMaxCount);

        // The reward list is rebuilt even without cardsNumMsg, but the slots, bar and add button
        // below are only set when that message is present.
        AddShowRewardList();


        if (cardsNumMsg == null)
            return;

        // Shares the counts message with Item_OneCard through its static field.
        Item_OneCard.myMsg = cardsNumMsg;

        // Reads showRewardList[0] to [4], so the filtered reward list must hold at least five
        // entries here; each slot is also given nCurCount.
        for (int i = 0; i < MaxItemNum; ++i)
        {
            rewardList[i].SetData(showRewardList[i], cardsNumMsg.nCurCount);
                
        }

        SetBar();
        // The add button shows only while purchases remain.
        objAdd.SetActive(cardsNumMsg.nCanBuyCount > 0);
    }

    private void SetBar()
    {
        if (rewardMsg == null || cardsNumMsg == null)
            return;

        float timeP;
        float curP;
        float barP;
        int reachedIndex ,j;

        DateTime startTime = Helper.GetServerUTCTime(rewardMsg.nStartTime * 1000);
        DateTime endTime = Helper.GetServerUTCTime(rewardMsg.nEndTime * 1000);

        timeP = endTime.Day - startTime.Day;
        curP = cardsNumMsg.nCurCount;

        barP = 0;
        reachedIndex = -1;

        // reachedIndex ends as the last reward whose nCount the current count meets. The
        // first-threshold fraction is only set when not even data[0] is met.
        for (j = 0; j < rewardMsg.num; j++)
        {
            if (curP >= rewardMsg.data[j].nCount)
            {
                reachedIndex = j;
            }
            else if (curP < rewardMsg.data[0].nCount)
            {
                // Below the first threshold, the bar fills up to its first fifth: a count of 5
                // against 10 gives 0.1.
                barP = (curP / rewardMsg.data[0].nCount) * 0.2f;
            }
        }
        //alltimes
        switch (reachedIndex)
        {
            // Each threshold owns a fifth of the bar, with linear interpolation up to the next
            // one. With thresholds 10, 20, 30, 40 and 50 and a count of 25, reachedIndex is 1 and
            // the bar is 0.4 + 5/10*0.2 = 0.5. Each case reads data up to index reachedIndex + 1.
            case 0:
                barP = 0.2f + (curP - rewardMsg.data[0].nCount) / ((float)rewardMsg.data[1].nCount - rewardMsg.data[0].nCount) * 0.2f;
                break;
            case 1:
                barP = 0.4f + (curP - rewardMsg.data[1].nCount) / ((float)rewardMsg.data[2].nCount - rewardMsg.data[1].nCount) * 0.2f;
                break;
            case 2:
                barP = 0.6f + (curP - rewardMsg.data[2].nCount) / ((float)rewardMsg.data[3].nCount - rewardMsg.data[2].nCount) * 0.2f;
                break;
            case 3:
                barP = 0.8f + (curP - rewardMsg.data[3].nCount) / ((float)rewardMsg.data[4].nCount - rewardMsg.data[3].nCount) * 0.2f;
                break;
            case 4:
                // At or past the fifth threshold, the bar is full.
                barP = 1.0f;
                break;
        }
        sprBar.fillAmount = barP;
    }

    //每次刷新UI的时候需要添加数据
    private void AddShowCardsList()
    {
        // Placeholders for positions 1..nCardNum with no goods. They are rebuilt only when
        // cardsNumMsg exists; otherwise the previous list stays.
        if (cardsNumMsg != null)
        {
            showCardsList.Clear();
            for (int i = 0; i < cardsNumMsg.nCardNum; ++i)
            {
                RollServerCards emptyCard = new RollServerCards();
                emptyCard.position = i + 1;
                emptyCard.nGoodsIndex = 0;
                emptyCard.nGoodsCount = 0;
                showCardsList.Add(emptyCard);
            }
        }

        if (cardsInfoMsg != null && showCardsList.Count != 0)
        {
            for (int i = 0; i < cardsInfoMsg.num ; ++i)
            {
                // An entry at position p fills showCardsList[p-1]; placeholder p-1 has position p,
                // so the check holds for any p in 1..nCardNum. For example, position 3 updates
                // index 2.
                if(cardsInfoMsg.data[i].position == showCardsList[cardsInfoMsg.data[i].position - 1].position)
                {
                    showCardsList[cardsInfoMsg.data[i].position - 1].nGoodsIndex = cardsInfoMsg.data[i].nGoodsIndex;
                    showCardsList[cardsInfoMsg.data[i].position - 1].nGoodsCount = cardsInfoMsg.data[i].nGoodsCount;
                }
            }
        }

    }

    private void AddShowGoodsList()
    {
        showList.Clear();
        if (showGoodsMsg != null)
        {
            for (int i = 0; i < showGoodsMsg.num; ++i)
            {
                // Only goods with a positive nGoodsIndex are listed.
                if(showGoodsMsg.data[i].nGoodsIndex > 0)
                    showList.Add(showGoodsMsg.data[i]);
            }
        }
    }

    private void AddShowRewardList()
    {
        showRewardList.Clear();
        if (rewardMsg != null)
        {
            for(int i = 0 ; i < rewardMsg.num ; ++i)
            {
                // Rewards with nCount 0 are dropped, so showRewardList can be shorter than
                // rewardMsg.num.
                if(rewardMsg.data[i].nCount != 0)
                    showRewardList.Add(rewardMsg.data[i]);
            }
        }
    }

    private void ShowUIListData()
    {
        // More than five goods: realIndex runs from 0 down to minIndex, so 7 goods give minIndex
        // -6.
        if (showList.Count > MaxItemNum)
        {
            uiMW.maxIndex = 0;
            uiMW.minIndex = 1 - showList.Count;

            for (int i = 0; i < MaxItemNum; ++i)
            {
                items[i].gameObject.SetActive(true);
                items[i].SetData(showList[i]);
                items[i].transform.localPosition = new Vector3(0, -uiMW.itemSize * i, 0);
            }
        }
        else 
        { 
            uiMW.minIndex = 1 - showList.Count;

            for (int i = 0; i < MaxItemNum; ++i)
            {
                items[i].transform.localPosition = new Vector3(0, -uiMW.itemSize * i, 0);
                if (i >= showList.Count)
                {
                    // Slots past the goods count are hidden, so 2 goods hide slots 2 to 4.
                    items[i].Hide();
                    continue;
                }

                items[i].SetData(showList[i]);
            }
        }


        // Resetting the scroll view and restoring the fixed panel position and clip offset show
        // the goods list from its top.
        uiSV.ResetPosition();
        uiPanel.transform.localPosition = new Vector3(-292, 153, 0);
        uiPanel.clipOffset = Vector2.zero;
    }

    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Wrap callback: rebinds only past five goods; the slot comes from the Item_SG suffix, and
        // a negative realIndex maps to entry -realIndex.
        if (showList.Count < (MaxItemNum + 1) || !bInit)
            return;

        if (go.name.StartsWith("Item_SG"))
        {
            int index = 0;
            int.TryParse(go.name.Replace("Item_SG", string.Empty), out index);

            if (realIndex > 0)
            {
                items[index - 1].gameObject.SetActive(false);
                return;
            }
            else
            {
                int nPos = Mathf.Abs(realIndex);
                if (showList.Count > nPos)
                    items[index - 1].SetData(showList[nPos]);
            }
        }

    }

    private void ShowUIListDataC()
    {
        uiMWC.maxIndex = 0;
        // Row range runs from 0 down to 1 - MaxItemLine, so 5 rows give minIndex -4.
        uiMWC.minIndex = 1 - MaxItemLine;

        if (MaxItemLine > MaxItemNumC)
        {
            // Wrapping is switched on only when there are more rows than the three row widgets;
            // widget i starts on row i.
            uiMWC.enabled = true;
            for (int i = 0; i < MaxItemNumC; ++i)
            {
                CardItems[i].gameObject.SetActive(true);
                SetItemData(i, i);
                CardItems[i].transform.localPosition = new Vector3(0, -uiMWC.itemSize * i, 0);
            }
        }
        else
        {
            for (int i = 0; i < MaxItemNumC; ++i)
            {
                CardItems[i].transform.localPosition = new Vector3(0, -uiMWC.itemSize * i, 0);
                if (i >= MaxItemLine)
                {
                    CardItems[i].Hide();
                    continue;
                }
                SetItemData(i, i);
            }
        }

        uiSVC.ResetPosition();
        uiPanelC.transform.localPosition = new Vector3(270f, 31f, -120f);
        uiPanelC.clipOffset = Vector2.zero;
    }

    private void SetItemData(int itemPos, int LinePos)
    {
        List<RollServerCards> lineCards = new List<RollServerCards>();
        for (int i = 0; i < OneLineCount; ++i)
        {
            // Row LinePos covers cards 4*LinePos to 4*LinePos+3, clipped to the list. With 10
            // cards, row 1 gets indices 4 to 7 and row 2 gets 8 and 9.
            if (OneLineCount * LinePos + i < showCardsList.Count)
                lineCards.Add(showCardsList[OneLineCount * LinePos + i]);
        }

        CardItems[itemPos].SetData(lineCards);
    }

    //初始化数据
    void OnInitializeItemC(GameObject go, int wrapIndex, int realIndex)
    {
        // Acts only when there are more than three rows. A realIndex above 0 hides the widget;
        // otherwise row -realIndex is shown.
        if (MaxItemLine < (MaxItemNumC + 1) || !bInit)
            return;

        if (go.name.StartsWith("Item_Cards"))
        {
            int index = 0;
            int.TryParse(go.name.Replace("Item_Cards", string.Empty), out index);

            if (realIndex > 0)
            {
                CardItems[index - 1].gameObject.SetActive(false);
                return;
            }
            else
            {
                int nPos = Mathf.Abs(realIndex);
                if (MaxItemLine > nPos)
                {
                    // Rebuilds the card list from the current messages before filling the row, so
                    // a scrolled-in row reflects the latest cardsInfoMsg.
                    AddShowCardsList();
                    SetItemData(index - 1, nPos);
                }
                    
            }
        }
    }

    //------------------------------------------
    #region
    public void _Onclick(string name)
    {
        switch (name)
        {
            case "Btn_Add":
                {
                    // Without counts, or with no purchases left, string 900398 is shown as a
                    // system tip; otherwise the buy-count panel opens with nBuyCost.
                    if (cardsNumMsg == null || cardsNumMsg.nCanBuyCount == 0)
                    {
                        UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(900398));
                    }
                    else
                    {
                        uibc.ShowUI(cardsNumMsg.nBuyCost);
                    }
                }
                break;
            case "Btn_Help":
                {
                    ShowHelp();
                }
                break;
        }
    }
    #endregion

    private void RefreshOneCardInfo(int id)
    {
        for(int i = 0; i < MaxItemNumC; ++i)
        {
            // Every row widget receives the selected position; 0 means no selection.
            CardItems[i].RefreshData(id);
        }
    }

    //帮助说明
    private void ShowHelp()
    {
        // Reads cardsNumMsg with no null check, so the counts message must be present; its
        // nRechargeAddCount fills string 11100219.
        UnitySingleton<UIManager>.Instance.ShowHelp(string.Format(UnitySingleton<DataManager>.Instance.GetString(11100219), cardsNumMsg.nRechargeAddCount), 100242, NGUIText.Alignment.Left);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        // A request for the already selected card clears the selection; any other request selects
        // that card. With curID 3, wantCheckID 3 gives 0 and wantCheckID 5 gives 5. The request is
        // cleared either way.
        if (wantCheckID > 0)
        {
            if (wantCheckID == curID)
                curID = 0;
            else
                curID = wantCheckID;
            wantCheckID = 0;
        }

        // Refreshes the texts, reward slots and bar only; the card and goods lists are not rebuilt
        // here.
        if (IsRefreshUI)
        {
            IsRefreshUI = false;
            SetBaseData();
            SetBar();
        }

        // Runs after the selection update above, so the rows get the curID chosen in this tick.
        if (IsRefreshCardInfo)
        {
            IsRefreshCardInfo = false;
            AddShowCardsList();
            RefreshOneCardInfo(curID);
        }

    }
}
