/*
 * Shows a tooltip for one level of a MolDInfo entry. SetMolingData first runs InitComponent, which
 * caches the widgets once, then looks up that level's data. It writes the quality-colored name,
 * the level, a position text chosen by whether the level has properties, the property list, the
 * swallow-experience row and an optional description. It marks the entry equipped when molID is
 * positive and the main player has it on. SetSize sizes only the top and middle sections, hides
 * the bottom entirely and resets the scroll panel before calling base.SetSize.
 */
using UnityEngine;
using Games;
using Games.GlobeDefine;
using Games.ProtoTable;
using Games.LogicObj;
using System;

//魔灵物品的Tips界面(成长界面里面点击魔灵属性，显示的提示将属性Tips区分出来)
public class UIGoodsTipMoling : UIGoodsTipBase
{
    UILabel labPos;//位置 & 装备等级
    UILabel labLv;//等级

    GameObject objIsEquip;

    //滚动相关
    UIPanel uiPanel;
    SpringPanel sp;

    //提示表格
    UITable uTable;
    GameObject objFJ;
    UILabel labProp;//属性
    UILabel labFJ;//分解数量
    UILabel labDesc;//底部提示 比如说 魔武技能孔备用

    /// <summary>
    /// Guards InitComponent so the lookups and itemGood.Init run once.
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
        uiPanel = tranMid.FindChild("Panel").GetComponent<UIPanel>();
        uTable = uiPanel.transform.FindChild("Tabel").GetComponent<UITable>();
        objFJ = uTable.transform.FindChild("Item_DeExp").gameObject;
        labFJ = objFJ.transform.FindChild("LabExp").GetComponent<UILabel>();
        labProp = uTable.transform.FindChild("Item_MolPro/LabPro").GetComponent<UILabel>();
        labDesc = uTable.transform.FindChild("Item_Desc/Lab_Desc").GetComponent<UILabel>();
        labLv = tranTop.FindChild("Lab_Lv").GetComponent<UILabel>();
        labPos = tranTop.FindChild("Lab_Pos").GetComponent<UILabel>();
        sp = uiPanel.GetComponent<SpringPanel>();
        sprProcess = tranMid.FindChild("ProgressB/Foreground").GetComponent<UISprite>();
    }
    /// <summary>
    /// A no-op: content arrives only through SetMolingData.
    /// </summary>
    protected override void SetAllData() { }
    public void SetMolingData(MolDInfo molInfo, int level,int molID)
    {
        InitComponent();
        // A null molInfo, or a level with no info, returns after InitComponent and leaves the
        // previous content in place.
        if (molInfo == null)
            return;
        MolLevelInfo levelInfo = molInfo.GetLevelInfo(level);
        if (levelInfo == null)
            return;

        // The experience row is shown only when the level has zero or one property.
        objFJ.SetActive(levelInfo.propList.Count <= 1);
        labFJ.text = levelInfo.swallowExp.ToString();
        // With no properties the list is just the fallback text 150352 and the loop adds nothing;
        // otherwise the property lines are joined by newlines.
        string strAdd = levelInfo.propList.Count > 0 ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(150352);
        for (int i = 0; i < levelInfo.propList.Count; i++)
        {
            if (!string.IsNullOrEmpty(strAdd))
            {
                strAdd += "\n";
            }
            strAdd += UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(levelInfo.propList[i].Type, levelInfo.propList[i].Value);
        }
        labLv.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(503100),level);
        int posTextIndex;
        // There are three cases: with properties and MolEquipType 0 the text is 503101, with
        // properties and any other type it is 503102, and with no properties it is 503103.
        if (levelInfo.propList.Count > 0)
        {
            if (molInfo.MolEquipType == 0)
            {
                posTextIndex = 503101;
            }
            else
            {
                posTextIndex = 503102; ;
            }
        }
        else
        {
            posTextIndex = 503103;//祷告
        }

        // A positive Quality is cast directly to EMyColor to color the name; 0 or below shows the
        // name uncolored.
        if (molInfo.Quality > 0)
        {
            labName.text = (MyColor.GetColor(UnitySingleton<DataManager>.Instance.GetString(molInfo.TextNameIndex), (EMyColor)molInfo.Quality));
        }
        else
        {
            labName.text = (UnitySingleton<DataManager>.Instance.GetString(molInfo.TextNameIndex));
        }
        itemGood.ShowMyMolInfo(molInfo.Index, level, molID);
        labPos.text = UnitySingleton<DataManager>.Instance.GetString(posTextIndex);
        labProp.text = strAdd;
        // The description row is hidden when LabDesc is 0 or below, and its text is fetched only
        // when the row is shown.
        labDesc.gameObject.SetActive(molInfo.LabDesc > 0);
        if (molInfo.LabDesc > 0)//有提示描述再加载
            labDesc.text = UnitySingleton<DataManager>.Instance.GetString(molInfo.LabDesc);
        // A molID of 0 or less keeps the marker off without asking the main player.
        objIsEquip.SetActive(molID > 0 && UnitySingleton<PlayerManager>.Instance.MainPlayer.MolingIsEquipOnMol(molID));
        
        // Toggling reruns OnDisable and OnEnable on the components, and repositionNow asks the
        // UITable to lay out again on its next update.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        uTable.repositionNow = true;
    }
    /// <summary>
    /// 初始化panel起始位置
    /// </summary>
    void InitStartPos()
    {
        // Zero clip offset, the -163 start and a disabled SpringPanel put the view back at its
        // top.
        uiPanel.clipOffset = new Vector2(0, 0);
        uiPanel.transform.localPosition = new Vector3(0, -163, 0);
        sp.enabled = false;
    }
    protected override void SetSize()
    {
        NGUITools.UpdateWidgetCollider(uTable.gameObject, false);
        // The top part stands above the middle panel, which starts at -163.
        SetTopSize(160);
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(uTable.transform);
        // Height is measured from the table's rows; from 150 up, 20 extra is added for padding,
        // e.g. 180 becomes 200.
        if (bounds.size.y < 150 )
        {
            SetMidSize((int)bounds.size.y);
        }
        else
        {
            SetMidSize((int)bounds.size.y + 20);
        }
        //出滚动
        if (bounds.size.y > uiPanel.GetViewSize().y)
        {
            // The bar length is the panel's visible height.
            sprProcess.SetDimensions((int)uiPanel.GetViewSize().y, 6);            
            sprProcess.gameObject.SetActive(true);
        }
        else
        {
            sprProcess.gameObject.SetActive(false);
        }
        // This tip has no bottom section, so it is hidden and given a height of 0 before
        // base.SetSize runs.
        tranBottom.gameObject.SetActive(false);
        SetBottomSize(0);        
        InitStartPos();
        base.SetSize();
    }
}
