/*
 * Hosts the main Moyin window. It holds six sub-panels opened by buttons, ten equipped-slot views
 * and a bag list of Moyin goods. The bag is sorted, split into rows of four and drawn through
 * seven reused row objects inside a wrap content. Other code requests refreshes through the static
 * EquipPosChange, bRefreshPack and bRefreshEquip fields, which FixedUpdate applies and clears.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIMoyinSystem : MonoBehaviour 
{
    /// <summary>
    /// Slot views in itemMoYinEquip; slot value n is drawn by element n-1.
    /// </summary>
    private const int AllMoYinEquipNum = 10;
    /// <summary>
    /// Number of reused bag row objects and also the minimum row count used for layout.
    /// </summary>
    private const int MaxItemNum = 7;

    private bool bInit = false;
    private UISprite sprCurrency;
    private UILabel lab_Currency;
    //other
    private UIMoyinJP uiMoyinJP;
    private UIMoyinQHJD uiMoyinQHJD;
    private UIMoyinZL uiMoyinZL;
    private UIMoyinFJ uiMoyinFJ;
    private UIMoyinTZ uiMoyinTZ;
    private UIMoyinQH uiMoyinQH;
    private Item_MoyinInfo[] itemMoYinEquip = new Item_MoyinInfo[AllMoYinEquipNum];
    private List<Goods> myMoYinShowList = new List<Goods>();

    /// <summary>
    /// A value above 0 names one slot whose view FixedUpdate redraws before resetting it to
    /// MOYIN_POS_UNKNOW.
    /// </summary>
    public static EQUIP_MOYINPOS EquipPosChange = EQUIP_MOYINPOS.MOYIN_POS_UNKNOW;
    public static bool bRefreshPack = false;
    public static bool bRefreshEquip = false;

    private Item_MoyinList[] itemsMoyinList = new Item_MoyinList[MaxItemNum];

    /// <summary>
    /// Goods per bag row.
    /// </summary>
    private int OneLineCount = 4;
    /// <summary>
    /// Row count for the bag: the ceiling of goods over OneLineCount, raised to at least
    /// MaxItemNum.
    /// </summary>
    private int MaxItemLine = 0;
    private UIScrollView panelViewGoods;
    private UIMyWrapContent myWrapGoods;
    private UIPanel uiPanelGoods;
    private SpringPanel springPGoods;
    
    /// <summary>
    /// Caches sub-panels, slot views and bag rows once. Slot views 1 to 6 sit under "1", 7 to 9
    /// under "2", and 10 at the root, and each is told its 1-based slot number.
    /// </summary>
    void InitComponent()
    {
        if (bInit) return;
        bInit = true;
        uiMoyinJP = transform.FindChild("UIMoyinJP").GetComponent<UIMoyinJP>();
        uiMoyinQHJD = transform.FindChild("UIMoyinQHJD").GetComponent<UIMoyinQHJD>();
        uiMoyinZL = transform.FindChild("UIMoyinZL").GetComponent<UIMoyinZL>();
        uiMoyinFJ = transform.FindChild("UIMoyinFJ").GetComponent<UIMoyinFJ>();
        uiMoyinTZ = transform.FindChild("UIMoyinTZ").GetComponent<UIMoyinTZ>();
        uiMoyinQH = transform.FindChild("UIMoyinQH").GetComponent<UIMoyinQH>();
        for (int i = 0; i < AllMoYinEquipNum; i++)
        {
            if (i < 6)
            {
                itemMoYinEquip[i] = transform.FindChild("1/Item_MoyinInfo_" + (i + 1).ToString()).GetComponent<Item_MoyinInfo>();
            }
            if (i >= 6 && i != 9)
            {
                itemMoYinEquip[i] = transform.FindChild("2/Item_MoyinInfo_" + (i + 1).ToString()).GetComponent<Item_MoyinInfo>();
            }
            if (i == 9)
            {
                itemMoYinEquip[i] = transform.FindChild("Item_MoyinInfo_" + (i + 1).ToString()).GetComponent<Item_MoyinInfo>();
            }
            itemMoYinEquip[i].Init(GoodsPosType.UIMoYinEquUI, i + 1, true);
        }

 

        panelViewGoods = transform.FindChild("UIMyGoodsPanel").GetComponent<UIScrollView>();
        uiPanelGoods = panelViewGoods.GetComponent<UIPanel>();
        springPGoods = panelViewGoods.GetComponent<SpringPanel>();
        myWrapGoods = panelViewGoods.GetComponent<UIMyWrapContent>();
        // InitThis runs before the callback is assigned and before the rows are read.
        myWrapGoods.InitThis();
        myWrapGoods.onInitializeItem = OnInitializeItem;
        for (int i = 0; i < MaxItemNum; i++)
        {
            itemsMoyinList[i] = myWrapGoods.transform.FindChild("Item_MoyinList_" + (i + 1)).GetComponent<Item_MoyinList>();
            itemsMoyinList[i].InitMaxNum(OneLineCount, GoodsPosType.UIMoYinPack);
        }

        sprCurrency = transform.FindChild("sprCurrencyIcon").GetComponent<UISprite>();
          
        lab_Currency = transform.FindChild("Lab_Currency").GetComponent<UILabel>();
        sprCurrency.spriteName = GameCurrency.GetCurrencyIcon((int)EMoneyList.ECOIN_MOYIN_GOLD);
    }

    /// <summary>
    /// Closes all sub-panels, then redraws the slots and the bag before activating the window.
    /// </summary>
    public void Show()
    {
        InitComponent();
        HideGameObject();
        SetPosGoodsData();
        SetMyUIData();
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        InitComponent();
        HideGameObject();
        this.gameObject.SetActive(false);
    }

    void HideGameObject()
    {
        uiMoyinJP.Hide();
        uiMoyinQHJD.Hide();
        uiMoyinZL.Hide();
        uiMoyinFJ.Hide();
        uiMoyinTZ.Hide();
        uiMoyinQH.Hide();
    }

    /// <summary>
    /// Polls the static requests once per physics tick; clearing each flag before redrawing means
    /// that several requests within one tick produce one redraw.
    /// </summary>
    void FixedUpdate()
    { 
        if (EquipPosChange > 0)
        {
            ChangeEquip(EquipPosChange);
            EquipPosChange = EQUIP_MOYINPOS.MOYIN_POS_UNKNOW;
        }
        if (bRefreshPack)
        {
            bRefreshPack = false;
            SetMyUIData();
        }
        if (bRefreshEquip)
        {
            bRefreshEquip = false;
            SetPosGoodsData();
        }
    }

    public void _OnClick(string btnName)
    {
        if (btnName.StartsWith("Btn_Type"))
        {
        }
        else 
        {
            switch (btnName)
            {
                case "Btn_Help":
                    UnitySingleton<UIManager>.Instance.ShowHelp(532600,100242);
                    break;
                case "Btn_JP":
                    uiMoyinJP.Show();
                    break;
                case "Btn_QHJD":
                    uiMoyinQHJD.Show();
                    break;
                case "Btn_ZL":
                    uiMoyinZL.Show();
                    break;
                case "Btn_TZ":
                    uiMoyinTZ.Show();
                    break;
                case "Btn_FJ":
                    uiMoyinFJ.Show();
                    break;
                case "Btn_HC":
                    break;
                case "Btn_QH":
                    uiMoyinQH.Show();
                    break;
            }
        }
    }

    /// <summary>
    /// Redraws every slot view: an item if the player has one equipped there, the empty state
    /// otherwise.
    /// </summary>
    void SetPosGoodsData()
    {
        Player mPlayer = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (mPlayer == null)
        {
            return;
        }
        for (EQUIP_MOYINPOS i = EQUIP_MOYINPOS.MOYIN_POS_WEAPON; i < EQUIP_MOYINPOS.MOYIN_POS_SIZE; ++i)
        {
            if (mPlayer.HaveMoYinEquipByPos(i))
            {
                itemMoYinEquip[(int)i - 1].Show(mPlayer.GetMoYinEquipmentByPos(i));
            }
            else
            {
                itemMoYinEquip[(int)i - 1].ShowEmpty();
            }
        }
        mPlayer = null;
    }

    /// <summary>
    /// Redraws the one slot view for EPos, using the same n-1 index as SetPosGoodsData.
    /// </summary>
    void ChangeEquip(EQUIP_MOYINPOS EPos)
    {
        int choisePos = (int)EPos - 1;
        Player mPlayer = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        uint EPGIndex = itemMoYinEquip[(int)EPos - 1].GIndex;
        if (mPlayer.HaveMoYinEquipByPos(EPos))
        {
            itemMoYinEquip[choisePos].Show(mPlayer.GetMoYinEquipmentByPos(EPos));
        }
        else
        {
            itemMoYinEquip[choisePos].ShowEmpty();
        }
        mPlayer = null;
    }


    /// <summary>
    /// Each read first runs CheckRedTip, which sets all three flags to false, then returns their
    /// OR.
    /// </summary>
    public static bool HaveRedTip
    {
        get 
        { 
            CheckRedTip();
            return (HaveUpTip || HaveEquipTip || HaveAddTip);
        }
    }
    private static bool HaveUpTip = false; 
    private static bool HaveEquipTip = false;
    private static bool HaveAddTip = false;

    public static void CheckRedTip()
    {
        HaveUpTip = false;
        HaveEquipTip = false;
        HaveAddTip = false;
    }

    /// <summary>
    /// Sort order for the bag: ascending GetPeiShiPos, then descending quality, step level and
    /// TotalScore, then ascending PackegPos. A null on either side returns 1.
    /// </summary>
    private int ComperPackegPos(Goods a, Goods b)
    {
        if (a == null || b == null)
        {
            return 1;
        }
        if (a.GetPeiShiPos() < b.GetPeiShiPos())
        {
            return -1;
        }
        if (a.GetPeiShiPos() == b.GetPeiShiPos())
        {
            if (a.GetQuality() > b.GetQuality())
            {
                return -1;
            }
            if (a.GetQuality() == b.GetQuality())
            {
                if (a.GetStepLV() > b.GetStepLV())
                {
                    return -1;
                }
                if (a.GetStepLV() == b.GetStepLV())
                {
                    if (a.TotalScore > b.TotalScore)
                    {
                        return -1;
                    }
                    if (a.TotalScore == b.TotalScore)
                    {
                        return a.PackegPos.CompareTo(b.PackegPos);
                    }
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Rebuilds and sorts the bag list, then sizes the rows. For example, 10 goods give 3 rows,
    /// which is raised to 7, and 30 goods give 8 rows.
    /// </summary>
    void SetMyUIData()
    {
        CheckShowGoodsList();
        MaxItemLine = myMoYinShowList.Count % OneLineCount == 0 ? myMoYinShowList.Count / OneLineCount : myMoYinShowList.Count / OneLineCount + 1;
        if (MaxItemLine < MaxItemNum)
        {
            MaxItemLine = MaxItemNum;
        }
        ShowUIListData();
    }

    void CheckShowGoodsList()
    {
        myMoYinShowList.Clear();
        myMoYinShowList.AddRange(UnitySingleton<PlayerManager>.Instance.MainPlayer.PackageMoYin);
        myMoYinShowList.Sort(ComperPackegPos);
    }

    /// <summary>
    /// Refreshes the gold label and lays out the seven row objects. With more than seven rows the
    /// wrap content takes over; otherwise every row is filled, and rows past the goods get empty
    /// lists.
    /// </summary>
    private void ShowUIListData()
    {
        lab_Currency.text = GameCurrency.GetCurrency(EMoneyList.ECOIN_MOYIN_GOLD).ToString();
        #region
        myWrapGoods.maxIndex = 0;
        // One scroll step per row beyond the first; 8 rows give minIndex -7.
        myWrapGoods.minIndex = -MaxItemLine + 1;
        if (MaxItemLine > MaxItemNum)
        {
            myWrapGoods.enabled = true;
            for (int i = 0; i < MaxItemNum; i++)
            {
                itemsMoyinList[i].gameObject.SetActive(true);
                SetItemData(i, i);
                itemsMoyinList[i].transform.localPosition = new Vector3(0f, -myWrapGoods.itemSize * i, 0f);
            }
        }
        else
        {
            for (int i = 0; i < MaxItemNum; i++)
            {
                itemsMoyinList[i].transform.localPosition = new Vector3(0f, -myWrapGoods.itemSize * i, 0f);
                if (i >= MaxItemLine)
                {
                    itemsMoyinList[i].Hide();
                }
                else
                {
                    SetItemData(i, i);
                }
            }
        }
        #endregion
        springPGoods.enabled = false;
        uiPanelGoods.transform.localPosition = new Vector3(290f, 244f, 0f);
        uiPanelGoods.clipOffset = Vector2.zero;
        panelViewGoods.ResetPosition();
    }

    void SetItemData(int itemPos, int LinePos)
    {
        List<Goods> data = new List<Goods>();
        for (int i = 0; i < OneLineCount; i++)
        {
            if (OneLineCount * LinePos + i < myMoYinShowList.Count)
            {
                data.Add(myMoYinShowList[OneLineCount * LinePos + i]);
            }
        }
        itemsMoyinList[itemPos].SetData(data,false);
    }

    /// <summary>
    /// Refills a reused row while scrolling, only when there are more rows than row objects and
    /// after init. A positive realIndex lies above the list and hides the row; otherwise the
    /// absolute value is the line number, and the name suffix gives the 1-based row object.
    /// </summary>
    void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        if (MaxItemLine < (MaxItemNum + 1)) return;
        if (!bInit) return;
        if (go.name.StartsWith("Item_MoyinList_"))
        {
            int itemPos = 0;
            int.TryParse(go.name.Replace("Item_MoyinList_", string.Empty), out itemPos);
            if (realIndex > 0)
            {
                itemsMoyinList[itemPos - 1].gameObject.SetActive(false);
                return;
            }
            int datasPos = Mathf.Abs(realIndex);
            if (MaxItemLine > datasPos)
            {
                SetItemData(itemPos - 1, datasPos);
            }
        }
    }
}
