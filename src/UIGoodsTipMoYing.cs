/*
 * Builds a tooltip for a goods item that has a MoYin position, showing its level limit, score,
 * properties, decompose count and set bonuses. After base.SetAllData, SetAllData takes one of two
 * paths. With a goods instance (gs), it reads the quality addon, the equipped state, the
 * position-strengthening bonus and the worn set pieces from the main player. Without one, it shows
 * the configured base values and a grayed set list with a count of 0. Both paths end by toggling
 * the object and flagging the UITable. SetSize then measures the table, sets section heights from
 * the limit and description labels, shows the scroll bar on overflow and resets the scroll
 * position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Games.ProtoTable;
using Games.LogicObj;

public class UIGoodsTipMoYing : UIGoodsTipBase 
{
    UILabel labBase;//位置 & 装备等级
    UILabel labScore;//魔印评分
    GameObject objIsEquip;

    /// <summary>
    /// Set to 1 when the main player's level is below gd.LevelLimit and to 0 otherwise; no other
    /// value is assigned in this class.
    /// </summary>
    int EquipErrorType;//1是基础错误 2等级错误

    //滚动相关
    UIPanel uiPanel;
    SpringPanel sp;

    //提示表格
    UITable uTable;
    UILabel labBPro;//基础属性
    UILabel labFNum;//分解数量

    GameObject objLabTPro;
    UILabel labTPro; //套装属性
    UILabel LabDesc;    //最底下的注意事项：满级魔印还可能有哪些页面

    /// <summary>
    /// Guards InitComponent so the child lookups and itemGood.Init run once per instance.
    /// </summary>
    bool bInit;
    protected override void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        base.InitComponent();
        labName = tranTop.FindChild("Lab_Name").GetComponent<UILabel>();
        itemGood = tranTop.FindChild("ItemMyGoods").GetComponent<Item_Good>();
        itemGood.Init(GoodsPosType.OtherDefault);
        objIsEquip = tranTop.FindChild("IsEquip").gameObject;
        labBase = tranTop.FindChild("Lab_Base").GetComponent<UILabel>();
        labScore = tranTop.FindChild("Lab_Score").GetComponent<UILabel>();
        // labLimit is inherited rather than declared here; its enabled state later picks the top
        // height in SetSize.
        labLimit = tranTop.FindChild("Lab_LimitTime").GetComponent<UILabel>();

        uiPanel = tranMid.FindChild("Panel").GetComponent<UIPanel>();
        uTable = uiPanel.transform.FindChild("Tabel").GetComponent<UITable>();
        labBPro = uTable.transform.FindChild("Item_BasePro/LabBPro").GetComponent<UILabel>();
        labFNum = uTable.transform.FindChild("Item_FJNum/LabFNum").GetComponent<UILabel>();
        objLabTPro = uTable.transform.FindChild("Item_TaoZhuang").gameObject;
        labTPro = objLabTPro.transform.FindChild("LabTPro").GetComponent<UILabel>();

        sp = uiPanel.GetComponent<SpringPanel>();
        sprProcess = tranMid.FindChild("ProgressB/Foreground").GetComponent<UISprite>();
        LabDesc = tranBottom.FindChild("Lab_Desc").GetComponent<UILabel>();
    }
    protected override void SetAllData()
    {
        base.SetAllData();
        // A null gs means only configured data is shown, which takes the else branch below.
        isRealGood = gs == null ? false : true;
        itemGood.SetData(gd);
        Player mainPlayer = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        // Compares the main player's byLevel with the limit; when the player is lower, only the
        // level number inside the same format string is colored red.
        if (mainPlayer.byLevel < gd.LevelLimit)//不满足装备等级
        {
            EquipErrorType = 1;
            labBase.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(532615), gd.GetGoodsMoYinPosName(), MyColor.SetColor(Helper.SupremeLvOtherNum((uint)gd.LevelLimit), EMyColor.Red));
        }
        else
        {
            EquipErrorType = 0;
            labBase.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(532615), gd.GetGoodsMoYinPosName(), Helper.SupremeLvOtherNum((uint)gd.LevelLimit));
        }
        labFNum.text = gd.MoYinFJNum.ToString();
        if (isRealGood)
        {
            // A quality addon of 0 or less leaves labName unchanged here.
            int quality = gs.GetAddValue(EGOODS_ADDON_PRO.EGAP_QUALITY);
            if (quality > 0)
            {
                labName.text = gd.GetNameWithColor(quality);
            }

            // The equipped state is checked by gs.ID and drives four things below: the marker, the
            // name suffix, the strengthening bonus and the set coloring.
            bool isEquip = UnitySingleton<PlayerManager>.Instance.MainPlayer.BInMoYinEquip(gs.ID);//这件魔印是否在装备上
            objIsEquip.SetActive(isEquip);


            //属性排序
            List<PropertyBase> list = new List<PropertyBase>();
            list.AddRange(gd.additionIndex.Values);
            float fs = 0;
            Dictionary<int,int> dicProp = new Dictionary<int,int>();//魔印位置强化属性

            // The strengthening level belongs to the position and is read whether or not this item
            // is worn; only an equipped item gets the name suffix, so level 5 appends a green +5.
            uint nPosLv = mainPlayer.GetMoYinPosLvByPos((uint)gd.MoYinPosType);
            if (nPosLv > 0)
            {
                if (isEquip)
                {
                    labName.text = labName.text + " [96ff00]+" + nPosLv + "[-]";
                }
                MoYinUpgradePosUpInfoList cfg = UnitySingleton<DataManager>.Instance.GetMoYinPosConfigByPosLv(gd.MoYinPosType, (int)nPosLv);
                for (int i = 0; i < cfg.Property.Count; i++)
                {
                    // Dictionary.Add throws on a repeated key, so the position config must list
                    // each property type only once.
                    dicProp.Add(cfg.Property[i].Type, cfg.Property[i].Value);
                }
            }

            string strBProp = string.Empty;
            // Each property is scored with the same value it is displayed with, so the score and
            // the list stay consistent.
            for (int i = 0; i < list.Count; i++)
            {
                if (!string.IsNullOrEmpty(strBProp))
                {
                    strBProp += "\n";
                }
                int value = list[i].Value;
                // The bonus is added only for an equipped item, only for types strictly between
                // EGOODSADDON_MOYIN_MIN and EGOODSADDON_MOYIN_MAX, and only if the position config
                // lists that type. A base of 100 with a bonus of 20 then shows and scores as 120.
                if (isEquip)
                {
                    if (list[i].Type > (int)EGOODS_ADDON_PRO.EGOODSADDON_MOYIN_MIN && list[i].Type < (int)EGOODS_ADDON_PRO.EGOODSADDON_MOYIN_MAX)//需要加上位置强化属性
                    {
                        if (dicProp.ContainsKey(list[i].Type))
                        {
                            value += dicProp[list[i].Type];
                        }
                    }
                }
                fs += UnitySingleton<DataManager>.Instance.GetPropertyScore(list[i].Type, value);
                strBProp += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(list[i].Type, value);
            }
            labBPro.text = strBProp;
            // The summed score is truncated to int, so 87.9 shows as 87.
            labScore.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(532616), (int)fs);

            // The set row is cleared and hidden first, so an item with suit ID 0 or no suit config
            // never keeps a previous item's set text.
            labTPro.text = string.Empty;
            objLabTPro.SetActive(false);
            if (gd.MoYinSuitID != 0)
            {
                MoYinSuitInfo info = UnitySingleton<DataManager>.Instance.GetMoYinSuitInfoConfig(gd.MoYinSuitID);
                if (info != null)
                {
                    int nWornCount = 0;//符合条件的个数
                    Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
                    // Walks every position from MOYIN_POS_WEAPON up to but not including
                    // MOYIN_POS_SIZE and counts those whose worn goods share this suit ID. The
                    // count does not depend on whether this item itself is worn.
                    for (EQUIP_MOYINPOS moyin = EQUIP_MOYINPOS.MOYIN_POS_WEAPON; moyin < EQUIP_MOYINPOS.MOYIN_POS_SIZE; moyin++)
                    {
                        MoYinData moYinData;
                        if (player.HaveMoYinEquipByPos(moyin))
                        {
                            moYinData = player.GetMoYinEquipmentByPos(moyin);
                            // Worn entries whose goods GoodsManager does not return are skipped
                            // rather than counted.
                            GoodsData pieceData = UnitySingleton<GoodsManager>.Instance.GetGoods(moYinData.GoodIndex);
                            if (pieceData != null && pieceData.MoYinSuitID == info.SuitID)//如果含有
                            {
                                nWornCount++;
                            }
                        }
                    }                   

                    string strSuit = string.Empty;
                    // Each tier is its count header followed by one property per line, and tiers
                    // are separated by a blank line.
                    for (int i = 0; i < info.MoYinSuitInfoAddList.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(strSuit))
                        {
                            strSuit += "\n\n";
                        }
                        string strSingle = string.Empty;
                        strSingle = string.Format(UnitySingleton<DataManager>.Instance.GetString(501756), info.MoYinSuitInfoAddList[i].Count);
                        for (int j = 0; j < info.MoYinSuitInfoAddList[i].Property.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(strSingle))
                            {
                                strSingle += "\n";
                            }
                            strSingle += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(info.MoYinSuitInfoAddList[i].Property[j].Type, info.MoYinSuitInfoAddList[i].Property[j].Value);
                        }
                        // For an equipped item, a tier turns green once the worn count reaches its
                        // count and is gray otherwise. With 3 pieces worn, a 2-piece tier is green
                        // and a 4-piece tier is gray.
                        if (isEquip)
                        {
                            if (nWornCount >= info.MoYinSuitInfoAddList[i].Count)//满足加成人数
                            {
                                strSingle = MyColor.SetColor(strSingle, EMyColor.Green);
                            }
                            else
                            {
                                strSingle = MyColor.SetColor(strSingle, EMyColor.GRAY);
                            }
                            strSuit += strSingle;
                        }
                        else
                        {                           
                            strSuit += strSingle;
                        }
                    }
                    // For an unequipped item, the tiers are left uncolored in the loop and the
                    // whole list is grayed at once here.
                    if (!isEquip)
                    {
                        strSuit = MyColor.SetColor(strSuit, EMyColor.GRAY);
                    }
                    // The header counts the worn pieces out of the set size.
                    string title = UnitySingleton<DataManager>.Instance.GetString(info.DesID)+(nWornCount + "/"
                        + info.MoYinSuitInfoCompose.Count + "\n\n");
                    // Title and list are written together, and the row is shown only after both
                    // are built.
                    labTPro.text = title + strSuit;
                    objLabTPro.SetActive(true);
                }
            }
        }
        else
        {
            objIsEquip.SetActive(false);
            // The config-only path shows no equipped marker and uses gd.GetName(true) and the
            // configured MoYinBaseScore in place of a summed score.
            labName.text = gd.GetName(true);
            labScore.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(532616),gd.MoYinBaseScore);
            string strBProp = string.Empty;
            // Properties here come from gd.addInfo rather than additionIndex and receive no
            // position bonus.
            for (int i = 0; i < gd.addInfo.Count; i++)
            {
                if (!string.IsNullOrEmpty(strBProp))
                {
                    strBProp += "\n";
                }
                strBProp += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(gd.addInfo[i].Type, gd.addInfo[i].Value);
            }
            labBPro.text = strBProp;

            labTPro.text = string.Empty;
            objLabTPro.SetActive(false);
            // Builds the same set text as above but without a worn count: every tier is grayed and
            // the title always reads 0 out of the set size.
            if (gd.MoYinSuitID != 0)
            {
                MoYinSuitInfo info = UnitySingleton<DataManager>.Instance.GetMoYinSuitInfoConfig(gd.MoYinSuitID);
                if (info != null)
                {                  

                    string strSuit = string.Empty;
                    for (int i = 0; i < info.MoYinSuitInfoAddList.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(strSuit))
                        {
                            strSuit += "\n\n";
                        }
                        string strSingle = string.Empty;
                        strSingle = string.Format(UnitySingleton<DataManager>.Instance.GetString(501756), info.MoYinSuitInfoAddList[i].Count);
                        for (int j = 0; j < info.MoYinSuitInfoAddList[i].Property.Count; j++)
                        {
                            if (!string.IsNullOrEmpty(strSingle))
                            {
                                strSingle += "\n";
                            }
                            strSingle += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(info.MoYinSuitInfoAddList[i].Property[j].Type, info.MoYinSuitInfoAddList[i].Property[j].Value);
                        }
                        strSuit += strSingle;                        
                    }
                    strSuit = MyColor.SetColor(strSuit, EMyColor.GRAY);
                    string title = UnitySingleton<DataManager>.Instance.GetString(info.DesID) + ("0" + "/"
                        + info.MoYinSuitInfoCompose.Count + "\n\n");
                    labTPro.text = title + strSuit;
                    objLabTPro.SetActive(true);
                }
            }
        }


        // Written on both paths; SetSize sizes the bottom section from this label.
        LabDesc.text = UnitySingleton<DataManager>.Instance.GetString(gd.MoYinHQTJ);

        // Toggling reruns OnDisable and OnEnable on the components, and repositionNow makes the
        // table lay out again on its next update.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        uTable.repositionNow = true;
    }
    /// <summary>
    /// 初始化panel起始位置
    /// </summary>
    void InitStartPos()
    {
        // Zero clip offset, the -163 start and a disabled SpringPanel make the view start at its
        // top with no leftover spring motion.
        uiPanel.clipOffset = new Vector2(0, 0);
        uiPanel.transform.localPosition = new Vector3(0, -163, 0);
        sp.enabled = false;
    }
    protected override void SetSize()
    {
        NGUITools.UpdateWidgetCollider(uTable.gameObject, false);
        // The top part stands above the middle panel, which starts at -163; it grows by 30 while
        // the limit label is enabled, as in the plain tip.
        SetTopSize(!labLimit.enabled ? 160 : 190);
        // With the description enabled the bottom is 85 + printed height − 12, which is 73 plus
        // the text height, so 40 pixels of text give 113; when disabled it is a flat 73.
        SetBottomSize(!LabDesc.enabled ? 73 : 85 + (int)LabDesc.printedSize.y-12);
        // Laid out immediately, so the bounds measured just after match the rows as they are now
        // shown or hidden.
        uTable.Reposition();
        uTable.transform.localPosition = new Vector3(0, 185);
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(uTable.transform);
        // The middle takes the table's full measured height, with no padding.
        SetMidSize((int)bounds.size.y);

        //出滚动
        if (bounds.size.y > uiPanel.GetViewSize().y)
        {
            // Here the bar length is the panel's visible height rather than mid_size.
            sprProcess.SetDimensions((int)uiPanel.GetViewSize().y, 6);
            sprProcess.gameObject.SetActive(true);
        }
        else
        {
            sprProcess.gameObject.SetActive(false);
        }
        InitStartPos();
        base.SetSize();
    }
}
