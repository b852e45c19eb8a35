/*
 * Builds a tooltip for a goods item that carries YsRuneLv and YsRuneID values. SetThisData writes
 * the name, level, equipped marker, a summed property score, two property lists split by type
 * range, and a decompose count looked up by quality and level. It runs InitComponent first, which
 * caches the child widgets once, guarded by bInit. After the labels are written, the object is
 * toggled off and on and the table is flagged for repositioning. SetSize measures the table, sets
 * the top, middle and bottom heights, shows the scroll bar when content overflows, and resets the
 * scroll panel before calling base.SetSize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;

public class UIGoodsTipFuShi : UIGoodsTipBase
{
    UILabel labPos;//位置
    UILabel labLv;//等级

    GameObject objIsEquip;

    //滚动相关
    UIPanel uiPanel;
    SpringPanel sp;

    //提示表格
    UITable uTable;
    UILabel labBaseProp;//基础属性
    GameObject objExcePro;//额外
    UILabel labExcePro;
    UILabel labFjNum;//分解数量

    /// <summary>
    /// Set on the first InitComponent call, so the FindChild lookups and itemGood.Init run once
    /// however many times data is set.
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
        labLv = tranTop.FindChild("Lab_Lv").GetComponent<UILabel>();
        labPos = tranTop.FindChild("Lab_Pos").GetComponent<UILabel>();
        uiPanel = tranMid.FindChild("Panel").GetComponent<UIPanel>();
        uTable = uiPanel.transform.FindChild("Tabel").GetComponent<UITable>();
        labBaseProp = uTable.transform.FindChild("Item_BasePro/LabPro").GetComponent<UILabel>();
        objExcePro = uTable.transform.FindChild("Item_ExcePro").gameObject;
        labExcePro = objExcePro.transform.FindChild("LabPro").GetComponent<UILabel>();
        labFjNum = uTable.transform.FindChild("Item_FJNum/LabNum").GetComponent<UILabel>();
        sp = uiPanel.GetComponent<SpringPanel>();
        sprProcess = tranMid.FindChild("ProgressB/Foreground").GetComponent<UISprite>();
    }
    /// <summary>
    /// Left empty: this tip gets its content only through SetThisData.
    /// </summary>
    protected override void SetAllData() { }
    /// <summary>
    /// 设置此物品的数据
    /// </summary>
    /// <param name="gd"></param>
    public void SetThisData(GoodsData gd)
    {
        InitComponent();
        // InitComponent runs before the null check, so widgets are cached even when no goods is
        // passed; on null every label keeps its previous text.
        if (gd == null)
            return;
        // At YsRuneLv 3 the name reads as the goods name followed by " + " and a green 3; at 0 or
        // below it is the plain name and the level label is emptied.
        labName.text = gd.YsRuneLv<=0 ? gd.GetName(true) : string.Format("{0} + [96ff00]{1}[-]",gd.GetName(true),gd.YsRuneLv);
        labLv.text = gd.YsRuneLv<=0 ? string.Empty : string.Format(UnitySingleton<DataManager>.Instance.GetString(100061), gd.YsRuneLv);
        //装备状态
        objIsEquip.SetActive(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetYsSkillIDbyRuneID(gd.YsRuneID) == 0? false:true);
      
        itemGood.SetData(gd);

        //提示，基础属性，低阶属性
        string strBaseProp = string.Empty;
        string strLowProp = string.Empty;
        //属性排序
        List<PropertyBase> list = new List<PropertyBase>();                        
        list.AddRange(gd.additionIndex.Values);

        // The score sums every property, including types that fall in neither display range, and
        // is truncated to int when shown, so 12.7 appears as 12.
        float FS = 0;
        for (int i = 0; i < list.Count; i++)
        {
            FS += UnitySingleton<DataManager>.Instance.GetPropertyScore(list[i].Type, list[i].Value);
            string strProp = UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(list[i].Type, list[i].Value);
            // Both bounds are strict: types 7180 to 7199 go to the base list and 7101 to 7177 to
            // the second list, while 7178, 7179 and all other types are scored but not listed.
            if (list[i].Type > 7179 && list[i].Type < 7200)//符石 基础属性
            {
                // A newline is added only between entries, so a single property leaves no trailing
                // newline.
                if (!string.IsNullOrEmpty(strBaseProp))//换行
                {
                    strBaseProp += ("\n" + strProp);
                }
                else
                    strBaseProp += strProp;
            }
            else if (list[i].Type > 7100 && list[i].Type < 7178)//符石 低阶属性
            {
                if (!string.IsNullOrEmpty(strLowProp))//换行
                {
                    strLowProp += ("\n" + strProp);
                }
                else
                    strLowProp += strProp;
            }
        }
        labBaseProp.text = strBaseProp;
        // The second-list row is hidden when no property fell in its range, which shortens the
        // table that SetSize later measures.
        if (string.IsNullOrEmpty(strLowProp))
        {
            objExcePro.SetActive(false);
        }
        else
        {
            labExcePro.text = strLowProp;
            objExcePro.SetActive(true);
        }
        labPos.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(532920),(int)FS);

        // Quality 3 and up reads the table for the quality below, so quality 4 uses the entry for
        // 3; qualities under 3 use their own entry. A null table shows 0.
        YsSkillRuneInfoUpGrade ysRuneInfo = new YsSkillRuneInfoUpGrade();//分解得到的符尘数量用当前品阶-1配置的
        if (gd.Quality >= 3)
        {
             ysRuneInfo = UnitySingleton<DataManager>.Instance.GetYsSkillRuneUpInfoByQuailty(gd.Quality-1);
        }
        else
        {
             ysRuneInfo = UnitySingleton<DataManager>.Instance.GetYsSkillRuneUpInfoByQuailty(gd.Quality);
        }
        labFjNum.text = (ysRuneInfo != null) ? ysRuneInfo.GetUpInfoByLv(gd.YsRuneLv).Decompose.ToString() : 0.ToString();
        // Turning the object off and on again reruns OnDisable and OnEnable on its components, and
        // repositionNow asks the UITable to lay out its rows again on its next update.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        uTable.repositionNow = true;

        
    }
    /// <summary>
    /// 初始化panel起始位置
    /// </summary>
    void InitStartPos()
    {
        // A zero clip offset and the fixed -163 position put the view back at its top, and
        // disabling the SpringPanel stops a running spring from moving it afterwards.
        uiPanel.clipOffset = new Vector2(0,0);
        uiPanel.transform.localPosition = new Vector3(0, -163, 0);
        sp.enabled = false;
    }
    protected override void SetSize()
    {
        NGUITools.UpdateWidgetCollider(uTable.gameObject, false);
        // The top part stands above the middle panel, which starts at -163.
        SetTopSize(160);
        // The bottom height is 10 plus the decompose label's printed height, so 24 pixels of text
        // give 34; with the label disabled it is 10.
        SetBottomSize(!labFjNum.enabled ? 10 : 10 + (int)labFjNum.printedSize.y);
        // Reposition runs immediately rather than waiting for repositionNow, so the bounds
        // measured next reflect the rows as they are now.
        uTable.Reposition();
        uTable.transform.localPosition = new Vector3(0, 185);
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(uTable.transform);
        SetMidSize((int)bounds.size.y);

        //出滚动
        if (bounds.size.y > uiPanel.GetViewSize().y)
        {
            // The bar appears only when the table is taller than the panel's visible area, and
            // here its length is mid_size.
            sprProcess.SetDimensions(mid_size, 6);
            sprProcess.gameObject.SetActive(true);
        }
        else
        {
            sprProcess.gameObject.SetActive(false);
        }
        // The reset comes after all sizes are set, so each opened tip starts scrolled to the top.
        InitStartPos();
        base.SetSize();
    }
}
