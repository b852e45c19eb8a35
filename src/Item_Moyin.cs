/*
 * Builds the Moyin panels: a row of goods cells, an upgrade slot row with its attribute line, a
 * decomposition panel, and a config list panel. The decomposition cells and their panel share a
 * static selection list and a static currency total, so a click in any cell changes what the panel
 * sends. Both list panels fill five pooled rows inside a UIMyWrapContent and refill them from a
 * line index as the list scrolls. Cells and other code ask for a redraw by setting static flags,
 * which the panels read and clear in FixedUpdate.
 */
using UnityEngine;
using System.Collections.Generic;

//魔音的界面组件
public class Item_MoyinList : MonoBehaviour {
    /// <summary>
    /// InitMaxNum must run before the first SetData or Hide, because InitComponent builds cells
    /// only once, on its first call, from ItemMaxNum and thisGpt.
    /// </summary>
    bool bInit = false;
    GoodsPosType thisGpt;
    Item_Good[] cells;

    public int ItemMaxNum = 0;

    private void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        cells = new Item_Good[ItemMaxNum];
        for (int i = 0; i < ItemMaxNum; i++)
        {
            // Cells are found by the child names Item_myMoy_1 up to Item_myMoy_N, in that order.
            cells[i] = transform.FindChild("Item_myMoy_" + (i + 1)).GetComponent<Item_Good>();
            cells[i].Init(thisGpt, true);
        }
    }

    /// <summary>
    /// Only stores the size and slot type; the cells are built from them later, on the first
    /// SetData or Hide.
    /// </summary>
    public void InitMaxNum(int num, GoodsPosType gpt)
    {
        ItemMaxNum = num;
        thisGpt = gpt;    
    }

    /// <summary>
    /// Slot i shows molList[i]; slots past the end of the list show empty. For example, 3 goods in
    /// an 8-slot row fill slots 0 to 2 and empty slots 3 to 7.
    /// </summary>
    public void SetData(List<Goods> molList, bool isDecompose)
    {
        gameObject.SetActive(true);
        InitComponent();
        for (int i = 0; i < ItemMaxNum; i++)
        {
            //背包有的物品
            if (i < molList.Count)
            {
                //找不到也显示空，分解之后没有这个物品也会请求一次
                if (UnitySingleton<PlayerManager>.Instance.MainPlayer.GetGoods(molList[i].ID) == null)
                {
                    cells[i].ShowEmpty(null);
                    continue;
                }
                cells[i].gameObject.name = "Item_Goods" + molList[i].ID;
                cells[i].SetData(molList[i], molList[i].Amount, false);
                cells[i].SetMoYinGoodsData(molList[i].GoodIndex, 0,(int)molList[i].ID);
            }
                //背包物品没有的显示空
            else
            {
                cells[i].ShowEmpty(null);
            }
        }
    }

    /// <summary>
    /// Unlike the other Hide methods, this keeps the row active and only clears every cell to
    /// empty.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(true);
        InitComponent();
        for (int i = 0; i < ItemMaxNum; i++)
        {
            cells[i].ShowEmpty(null);
        }
    }

}

/// <summary>
/// One slot row of the upgrade panel. CurrPos holds the slot position of the shown goods and is
/// compared with the panel-wide UIMoyinQH.ChoisePos to show the check mark.
/// </summary>
public class Item_MoyinQH : MonoBehaviour
{
    bool bInit = false;
    Item_Good item_Good;
    UILabel lab;
    GameObject objCheck;
    public int CurrPos;

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        item_Good = transform.FindChild("Item_Good").GetComponent<Item_Good>();
        lab = transform.FindChild("lab").GetComponent<UILabel>();
        objCheck = transform.FindChild("Check").gameObject;
    }


    public void Show(Goods gs)
    {
        Init();
        // A null goods leaves the row exactly as it was, including its CurrPos and visibility.
        if (gs == null)
        {
            return;
        }
        CurrPos = (int)gs.GetMoYinPos();
        GoodsData gData = UnitySingleton<GoodsManager>.Instance.GetGoods(gs.GoodIndex);

        // The cell is filled before the null check, so an unknown GoodIndex passes null to the
        // cell while the row is neither labelled nor activated.
        item_Good.SetData(gData, 0, false);

        if (gData == null)
        {
            return;
        }
        
        int addQuality = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_QUALITY);
        string Goodsname = string.Empty;
        // A positive quality bonus picks the coloured name for that bonus; otherwise the plain
        // name is used.
        Goodsname = (addQuality > 0) ? gData.GetNameWithColor(addQuality) : gData.GetName(true);

        // The level comes from the main player's level for the goods' slot type, not from the
        // goods itself.
        uint uLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMoYinPosLvByPos((uint)gData.MoYinPosType);
        lab.text = string.Format("{0}\nLv.{1}", Goodsname, uLv);
        SetCheck();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// A row hidden through Hide has CurrPos 0, so it shows the mark only when ChoisePos is also 0.
    /// </summary>
    public void SetCheck()
    {
        Init();
        objCheck.SetActive(CurrPos == UIMoyinQH.ChoisePos);
    }


    public void _OnClick(string btnName)
    {
        // The row stands under the upgrade panel's Panel; the panel shows the clicked slot.
        transform.parent.parent.GetComponent<UIMoyinQH>().SetCheck(CurrPos);
    }

    public void Hide()
    {
        Init();
        CurrPos = 0;
        gameObject.SetActive(false);
    }
}

/// <summary>
/// One attribute line of the upgrade panel, showing either the current value with the next value,
/// or the current value as the maximum.
/// </summary>
public class Item_MoyinQHAdd : MonoBehaviour
{
    bool bInit = false;
    GameObject icon_Next;
    UILabel lab_Des;
    UILabel lab_Next;
    UILabel lab_Max;

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        lab_Des = transform.FindChild("Lab_Des").GetComponent<UILabel>();
        lab_Next = transform.FindChild("Lab_Next").GetComponent<UILabel>();
        lab_Max = transform.FindChild("Lab_Max").GetComponent<UILabel>();
        icon_Next = transform.FindChild("Icon_Next").gameObject;
    }

    /// <summary>
    /// Every label is cleared first, so nothing from an earlier Show remains. For example, bMax
    /// false, curValue 10, nextValue 15 shows the formatted 10, a raw "15" and the arrow; bMax true
    /// shows the formatted 10 in both Des and Max, with Next empty and the arrow hidden.
    /// </summary>
    public void Show(bool bMax,int type, int curValue, int nextValue)
    {
        Init();
        BaseHide();
        lab_Des.text = UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(type, curValue);
        if(bMax)
        {           
            lab_Max.text = UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(type, curValue);
        }
        else
        {
            lab_Next.text = nextValue.ToString();
            icon_Next.SetActive(true);
        }
        gameObject.SetActive(true);
    }

    /**
     * 设置为空物品
     * @return void
     */
    void BaseHide()
    {
        lab_Des.text = string.Empty;
        lab_Next.text = string.Empty;
        lab_Max.text = string.Empty;
        icon_Next.SetActive(false);
    }

    public void _OnClick(string btnName)
    {

    }

    public void Hide()
    {
        Init();
        gameObject.SetActive(false);
    }
}

#region 魔音分解
//魔音分解UI界面
public class Item_myMoyinFJ : MonoBehaviour
{
    /// <summary>
    /// Zero marks an empty cell; OnClick does nothing while CurID is zero.
    /// </summary>
    uint CurID = 0;
    bool bInit = false;
    GameObject objChose;
    Item_Good goods = new Item_Good();

    /// <summary>
    /// Kept so that a click can look up the decomposition value of the goods when it changes the
    /// selection.
    /// </summary>
    Goods curgds;

    /**
     * 初始化控件
     * @return void
     */
    private void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        goods = transform.FindChild("Item_goods").GetComponent<Item_Good>();
        objChose = transform.FindChild("Choice").gameObject;
        objChose.SetActive(false);
    }

    /// <summary>
    /// Forwards slot type, equip position and click flag to the inner goods cell.
    /// </summary>
    public void Init(GoodsPosType iType, int EquipPos, bool bClick = false)
    {
        InitComponent();
        goods.Init(iType, EquipPos, bClick);
    }

    /**
     * 设置物品数据
     * @param [name="Goods"]: [===>(物品类)]
     * @return void
     */
    public void SetData(Goods gds)
    {
        InitComponent();
        curgds = gds;
        CurID = gds.ID;
        goods.SetData(gds, 0, false);
        UpdateChoiceState();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// The mark reflects the static UIMoyinFJ.wantFJList, so after the panel rebuilds that list
    /// this must run again for the cell to match.
    /// </summary>
    public void UpdateChoiceState()
    {
        InitComponent();
        objChose.SetActive(UIMoyinFJ.HaveThisGoodID(CurID));
    }

    /**
     * 设置为空物品
     * @return void
     */
    public void ShowEmpty()
    {
        InitComponent();
        CurID = 0;
        // With CurID cleared, the mark shows only if ID 0 is itself in the selection.
        objChose.SetActive(UIMoyinFJ.HaveThisGoodID(CurID));
        goods.ShowEmpty(null);
    }

    /**
     * 鼠标单击
     * @return void
     */
    public void OnClick()
    {
        InitComponent();
        // Each click toggles the goods in or out of the shared selection; Add and Delete also
        // adjust allAddCurrency. The flag makes the panel's next FixedUpdate redraw the currency
        // label.
        if (CurID != 0)
        {
            if (UIMoyinFJ.HaveThisGoodID(CurID))
            {
                UIMoyinFJ.DeleteThisGoods(CurID,curgds);
            }
            else
            {
                UIMoyinFJ.AddThisGoods(CurID,curgds);
            }
            objChose.SetActive(UIMoyinFJ.HaveThisGoodID(CurID));
            UIMoyinFJ.IsRefreshCurrency = true;
        }
    }

}

/// <summary>
/// Decomposition panel. The main player's Moyin package is split into lines of OneLineCount goods,
/// shown through MaxItemNum pooled rows, and a quality tier preselects goods to decompose.
/// </summary>
public class UIMoyinFJ : MonoBehaviour
{
    bool bInit = false;
    const int MaxItemNum = 5;
    /// <summary>
    /// A copy of the main player's Moyin package, in package order; line n holds entries n*8 to
    /// n*8+7.
    /// </summary>
    List<Goods> myMoYinShowList = new List<Goods>();
    UILabel labCurrency;
    UIPanel uiPanelGoods;
    UIMyWrapContent myWrapGoods;
    UIScrollView panelViewGoods;
    SpringPanel springPGoods;
    GameObject objStage;
    UILabel labCurQ;
    UISprite sprQ;
    GameObject objGou;
    /// <summary>
    /// Sum of MoYinFJNum over every ID in wantFJList; AddThisGoods, DeleteThisGoods and
    /// CheckFJGoodsList keep it in step.
    /// </summary>
    public static int allAddCurrency = 0;
    /// <summary>
    /// Both flags are set from outside, read in FixedUpdate and cleared there, so each request acts
    /// once.
    /// </summary>
    public static bool IsRefreshCurrency = false;
    public static bool IsRefreshUI = false;
    /// <summary>
    /// Quality tier 0 to 3; the selection takes goods whose Quality is at most choseQ + 3.
    /// </summary>
    int choseQ = 1;
    bool IsCheckAutoSell = false;

    //魔音分解的道具
    public static List<uint> wantFJList = new List<uint>();
    Item_MoyinFJList[] itemsMoyinFJList = new Item_MoyinFJList[MaxItemNum];
    int MaxItemLine = 0;
    int OneLineCount = 8;

    //物品是不是存在列表
    public static bool HaveThisGoodID(uint ID)
    {
        return wantFJList.Contains(ID);
    }

    /// <summary>
    /// A repeated ID returns early, so each goods counts once in the sum.
    /// </summary>
    public static void AddThisGoods(uint ID, Goods gds)
    {
        if (wantFJList.Contains(ID))
        {
            return;
        }
        GoodsData gData = UnitySingleton<GoodsManager>.Instance.GetGoods(gds.GoodIndex);
        allAddCurrency += gData.MoYinFJNum;
        wantFJList.Add(ID);
    }

    public static void DeleteThisGoods(uint ID, Goods gds)
    {
        if (!wantFJList.Contains(ID))
        {
            return;
        }
        GoodsData gData = UnitySingleton<GoodsManager>.Instance.GetGoods(gds.GoodIndex);
        allAddCurrency -= gData.MoYinFJNum;
        wantFJList.Remove(ID);
    }

    /**
     * 初始化控件
     * @return void
     */
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        panelViewGoods = transform.FindChild("Panel").GetComponent<UIScrollView>();
        uiPanelGoods = panelViewGoods.GetComponent<UIPanel>();
        springPGoods = panelViewGoods.GetComponent<SpringPanel>();
        myWrapGoods = panelViewGoods.GetComponent<UIMyWrapContent>();
        // The wrap content is prepared before the callback is attached and before the rows under
        // it are looked up.
        myWrapGoods.InitThis();
        myWrapGoods.onInitializeItem = OnInitializeItem;
        for (int i = 0; i < MaxItemNum; i++)
        {
            itemsMoyinFJList[i] = myWrapGoods.transform.FindChild("Item_MoyinFJList_" + (i + 1)).GetComponent<Item_MoyinFJList>();
            // Each pooled row is set to hold OneLineCount cells of the decomposition slot type.
            itemsMoyinFJList[i].InitMaxNum(OneLineCount, GoodsPosType.UIMoYinFJ);
        }
        labCurrency = transform.FindChild("Item_Currency/Label_Num").GetComponent<UILabel>();
        objStage = transform.FindChild("ObjStage").gameObject;
        labCurQ = transform.FindChild("ItemChoseStage/LabStage").GetComponent<UILabel>();
        sprQ = transform.FindChild("ItemChoseStage/sprFZ").GetComponent<UISprite>();
        objGou = transform.FindChild("ObjCheckStarOne/ObjChecrOne").gameObject;
    }

    public void Show()
    {
        Init();
        SetMyUIData();
        SetBaseData();
        gameObject.SetActive(true);
    }


    private void SetBaseData()
    {
        uint currency = GameCurrency.GetCurrency(EMoneyList.ECOIN_MOYIN_GOLD);
        if (allAddCurrency > 0)
        {
            // For example, 120 held and 35 to gain shows 120 followed by a green +35.
            labCurrency.text = string.Format(currency + MyColor.SetColor("+" + allAddCurrency, EMyColor.Green));
        }
        else
        {
            labCurrency.text = currency.ToString();
        }
        SetCheckQualityByBtnIndex(choseQ);
        objGou.SetActive(IsCheckAutoSell);
    }

    private void SetCheckQualityByBtnIndex(int index)
    {
        // Indexes outside 0 to 3 leave the label text as it was.
        switch (index)
        {
            case 0:
                labCurQ.text = UnitySingleton<DataManager>.Instance.GetString(532624);
                break;
            case 1:
                labCurQ.text = UnitySingleton<DataManager>.Instance.GetString(532625);
                break;
            case 2:
                labCurQ.text = UnitySingleton<DataManager>.Instance.GetString(532626);
                break;
            case 3:
                labCurQ.text = UnitySingleton<DataManager>.Instance.GetString(532627);
                break;
        }
    }

    private void CheckFJGoodsList()
    {
        // Any selection made by clicking is discarded here and rebuilt from the tier. For example,
        // with choseQ 1 every goods of Quality 4 or lower is selected.
        wantFJList.Clear();
        allAddCurrency = 0;
        for (int index = 0; index < myMoYinShowList.Count; index++ )
        {
            GoodsData gData = UnitySingleton<GoodsManager>.Instance.GetGoods(myMoYinShowList[index].GoodIndex);
            if (choseQ + 3 >= gData.Quality)
            {
                allAddCurrency += gData.MoYinFJNum;
                wantFJList.Add(myMoYinShowList[index].ID);
            }
        }
    }

    private void SetMyUIData()
    {
        CheckShowGoodsList();
        CheckFJGoodsList();
        MaxItemLine = 0;
        //计算行数
        MaxItemLine = myMoYinShowList.Count % OneLineCount != 0 ? (myMoYinShowList.Count / OneLineCount + 1) : myMoYinShowList.Count / OneLineCount;
        if(MaxItemLine < MaxItemNum)
        {
            MaxItemLine = MaxItemNum;
        }
        ShowUIListData();
        
    }

    //检查展示列表
    private void CheckShowGoodsList()
    {
        myMoYinShowList.Clear();
        myMoYinShowList.AddRange(UnitySingleton<PlayerManager>.Instance.MainPlayer.PackageMoYin);
    }

    //显示面板
    private void ShowUIListData()
    {
        myWrapGoods.maxIndex = 0;
        myWrapGoods.minIndex = -((MaxItemLine - 1));
        if (MaxItemLine > MaxItemNum)
        {
            myWrapGoods.enabled = true;
            for (int i = 0; i < MaxItemNum; i++)
            {
                itemsMoyinFJList[i].gameObject.SetActive(true);
                SetItemData(i, i);
                itemsMoyinFJList[i].transform.localPosition = new Vector3(0, -myWrapGoods.itemSize * i, 0);
            }
        }
        else
        {
            for (int i = 0; i < MaxItemNum; i++)
            {
                itemsMoyinFJList[i].transform.localPosition = new Vector3(0, -myWrapGoods.itemSize * i, 0);
                if (i < MaxItemLine)
                    SetItemData(i, i);
                else
                    itemsMoyinFJList[i].Hide();
            }
        }
        // The spring is stopped and the panel, clip offset and scroll view are reset, so each
        // rebuild starts at the top.
        springPGoods.enabled = false;
        uiPanelGoods.transform.localPosition = new Vector3(-364f, 178f, 0f);
        uiPanelGoods.clipOffset = Vector2.zero;
        panelViewGoods.ResetPosition();
    }

    private void SetItemData(int itemPos, int LinePos)
    {
        List<Goods> thisLines = new List<Goods>();
        for (int i = 0; i < OneLineCount; i++)
        {
            if (OneLineCount * LinePos + i < myMoYinShowList.Count)
            {
                thisLines.Add(myMoYinShowList[OneLineCount * LinePos + i]);
            }
        }
        itemsMoyinFJList[itemPos].SetData(thisLines);
    }

    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Recycling only acts when rows are fewer than lines, and only after Init has found the
        // rows.
        if (MaxItemLine <= MaxItemNum)
            return;
        if (!bInit)
            return;
        if (go.name.StartsWith("Item_MoyinFJList_"))
        {
            int wextIndex = 0;
            //获取对象
            int.TryParse(go.name.Replace("Item_MoyinFJList_", string.Empty), out wextIndex);
            //不满行显示空
            if (realIndex > 0)
            {
                itemsMoyinFJList[wextIndex - 1].gameObject.SetActive(false);
                return;
            }
            //通过最大索引求出索引的绝对值作为最大行
            int MaxLineIndex = Mathf.Abs(realIndex);
            if (MaxItemLine > MaxLineIndex)
            {
                SetItemData(wextIndex - 1, MaxLineIndex);
            }
        }
    }

    public void Hide()
    {
        // Only the total is reset; wantFJList keeps its IDs until CheckFJGoodsList next runs.
        allAddCurrency = 0;
        Init();
        gameObject.SetActive(false);
    }

    public void _OnClick(string btnName)
    {
        if (btnName.StartsWith("Btn_S"))
        {
            // Btn_S followed by a number picks a tier: it closes the tier list, reselects goods by
            // quality, redraws the rows and asks for a currency redraw.
            int index = int.Parse(btnName.Replace("Btn_S", string.Empty));
            sprQ.flip = UIBasicSprite.Flip.Nothing;
            objStage.SetActive(false);
            choseQ = index;
            IsRefreshCurrency = true;
            SetMyUIData();
            return;
        }
        switch (btnName)
        {
            case "ItemChoseStage":
                sprQ.flip = UIBasicSprite.Flip.Horizontally;
                objStage.SetActive(true);
                break;
            case "ObjCheckStarOne":
                // The auto flag follows the check mark's current state and flips it.
                if (objGou.activeSelf)
                {
                    IsCheckAutoSell = false;
                }
                else
                {
                    IsCheckAutoSell = true;
                }
                objGou.SetActive(IsCheckAutoSell);
                break;
            case "Btn_Up":
                // An empty selection shows a tip instead of sending.
                if (wantFJList.Count == 0)
                {
                    UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(532628));
                    return;
                }
                _SendMsg();
                break;
            case "BtnClose":
                Hide();
                break;
            case "SpriteClose":
                sprQ.flip = UIBasicSprite.Flip.Nothing;
                objStage.SetActive(false);
                break;
            
            default:
                return;
        }
    }

    private void _SendMsg()
    {
        // Sends every selected ID in one message, with sum equal to the list count; any zero ID
        // stays 0 in the array.
        MSGC2S_MOYIN_AUTO_DECOMPOSITIOND msgData = new MSGC2S_MOYIN_AUTO_DECOMPOSITIOND();
        msgData.sum = wantFJList.Count;
        uint[] goodsIDs = new uint[msgData.sum];
        for(int index = 0;index < wantFJList.Count;index++)
        {
            if (wantFJList[index] > 0)
                goodsIDs[index] = wantFJList[index];
        }
        msgData.data = goodsIDs;
        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msgData));
        
    }

    private void FixedUpdate()
    {
        if (IsRefreshCurrency)
        {
            IsRefreshCurrency = false;
            SetBaseData();
        }
        if (IsRefreshUI)
        {
            IsRefreshUI = false;
            Hide();
        }

        // While auto is on and the Moyin package is full, a message is sent on every fixed step
        // for as long as the package stays full.
        if (IsCheckAutoSell && UnitySingleton<PlayerManager>.Instance.MainPlayer.PackegIsFull(PackageTYPE.P_MoYin))
        {
            _SendMsg();
        }
    }

}
#endregion

#region 魔音精魄
/// <summary>
/// Lists the config entries of moYinPosTypeInfo through five pooled rows inside a wrap content.
/// </summary>
public class UIMoyinJP : MonoBehaviour
{
    bool bInit = false;
    Item_MoyinJP[] item_MoyinJP = new Item_MoyinJP[MaxItemSkillNum];

    const int MaxItemSkillNum = 5;

    List<MoYinJinPoConfigList> showList = new List<MoYinJinPoConfigList>();

    UIMyWrapContent uiWrap;
    SpringPanel springPanel;
    UIScrollView uiScrollView;
    UIPanel uiPanel;

    /// <summary>
    /// Read and cleared in FixedUpdate, where it rebinds the visible rows once.
    /// </summary>
    public static bool IsRefreshUI = false;

    public static int CurrCheckSkillID = 0;

    #region
    /**
     * 初始化控件
     * @return void
     */
    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        uiScrollView = transform.FindChild("UIPanel_JP").GetComponent<UIScrollView>();
        uiPanel = uiScrollView.GetComponent<UIPanel>();
        springPanel = uiScrollView.GetComponent<SpringPanel>();
        uiWrap = uiScrollView.GetComponent<UIMyWrapContent>();
        uiWrap.InitThis();
        uiWrap.onInitializeItem = OnInitializeItem;
        for (int i = 0; i < MaxItemSkillNum; i++)
        {
            item_MoyinJP[i] = uiScrollView.transform.FindChild("Item_MoyinJP_" + (i + 1)).GetComponent<Item_MoyinJP>();
        }
    }

    public void Show()
    {
        Init();
        SetMySkillUIData();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        Init();
        gameObject.SetActive(false);
    }

    public void _OnClick(string btnName)
    {

    }


    private void SetMySkillUIData()
    {
        showList.Clear();
        showList.AddRange(UnitySingleton<DataManager>.Instance.moYinConfig.moYinJinPoConfig.moYinPosTypeInfo);
        // The wrap range runs from 0 down to -(Count - 1), one line per config entry.
        uiWrap.minIndex = -(showList.Count - 1);
        uiWrap.maxIndex = 0;
        // With more entries than rows, the rows start on entries 0 to 4; otherwise the extra rows
        // are hidden.
        if (showList.Count > MaxItemSkillNum)
        {
            for (int i = 0; i < MaxItemSkillNum; i++)
            {
                item_MoyinJP[i].Show(showList[i]);
                item_MoyinJP[i].transform.localPosition = new Vector3(0, -uiWrap.itemSize * i, 0);
            }
        }
        else
        {
            for (int i = 0; i < MaxItemSkillNum; i++)
            {
                item_MoyinJP[i].transform.localPosition = new Vector3(0, -uiWrap.itemSize * i, 0);
                if (i >= showList.Count)
                {
                    item_MoyinJP[i].Hide();
                }
                else
                {
                    item_MoyinJP[i].Show(showList[i]);
                }
            }
        }
        // The panel position, clip offset and scroll are reset, and the spring is stopped, so the
        // list starts at the top.
        uiPanel.transform.localPosition = new Vector3(0, 94f, 0f);
        uiPanel.clipOffset = new Vector2(-2f, 0f);
        uiScrollView.ResetPosition();
        springPanel.enabled = false;
    }
    #endregion

    #region
    private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        
        if (go.name.StartsWith("Item_MoyinJP_"))
        {
            int iIndex = 0;
            
            // The row number comes from the name; Item_MoyinJP_2 is item_MoyinJP[1].
            int.TryParse(go.name.Replace("Item_MoyinJP_", string.Empty), out iIndex);
            // The absolute value of realIndex is the entry index; any index past the last entry
            // hides the row.
            int iReal = Mathf.Abs(realIndex);
            if (iReal > showList.Count - 1)
            {
                item_MoyinJP[iIndex - 1].Hide();
                return;
            }
            item_MoyinJP[iIndex - 1].Show(showList[iReal]);
        }
    }


    void RefreshAllItem()
    {
        // Rebinds the five pooled rows to the lines they stand at (laid out by SetMySkillUIData,
        // moved by the wrap content), wherever the list is scrolled to.
        for (int i = 0; i < MaxItemSkillNum; i++)
        {
            // realIndex is rebuilt from the row's height; a row at y = -3 * itemSize gives -3 and
            // shows showList[3].
            OnInitializeItem(item_MoyinJP[i].gameObject, i, (int)System.Math.Round(item_MoyinJP[i].transform.localPosition.y / uiWrap.itemSize));
        }
    }

    private void FixedUpdate()
    {
        if (IsRefreshUI)
        {
            IsRefreshUI = false;
            RefreshAllItem();
        }
    }
    #endregion
}
#endregion
