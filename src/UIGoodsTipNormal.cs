/*
 * Builds the general goods tooltip. After base.SetAllData, it writes the name and shows either the
 * item icon with its type name or an elder icon with its score. Fashion goods also get occupation,
 * experience and star descriptions. Obtain-source links are offered for goods shown without an
 * instance. SetSize sizes the top by the limit label, the middle from the description label's
 * bounds and the bottom by whether the obtain button is shown, then resets the scroll panel.
 * _OnClickGW swaps the close button for the link list, and the next SetAllData undoes this.
 */
using UnityEngine;
using Games.GlobeDefine;
using Games.LogicObj;

public class UIGoodsTipNormal : UIGoodsTipBase 
{
    UILabel labTypeName;//类型名称
    UILabel labDesc;//描述
    GameObject btnShowWayFrom;//显示获取途径 按钮
    //滚动相关
    UIPanel uiPanel;
    SpringPanel sp;

    GameObject btnCLose;

    UIGoodsWay uiGW;
    /// <summary>
    /// _labTopOcc and labTopOcc are enabled together, and only for fashion goods.
    /// </summary>
    UILabel _labTopOcc;
    UILabel labTopOcc;
    UILabel labTopDesc;

    GameObject elderGoods;
    UISprite elderGoodsSpr;
    UILabel elderGoodslab;

    bool bInit;
    protected override void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        base.InitComponent();
        labName = tranTop.FindChild("Lab_Name").GetComponent<UILabel>();
        labTypeName = tranTop.FindChild("Lab_TypeName").GetComponent<UILabel>();
        itemGood = tranTop.FindChild("ItemMyGoods").GetComponent<Item_Good>();
        itemGood.Init(GoodsPosType.OtherDefault);
        btnCLose = tranTop.FindChild("btnClose").gameObject;
        labLimit = tranTop.FindChild("Lab_LimitTime").GetComponent<UILabel>();
        uiGW = tranTop.FindChild("ObjShowGetWay").GetComponent<UIGoodsWay>();

        _labTopOcc = tranTop.FindChild("_LabOcc").GetComponent<UILabel>();
        labTopOcc = tranTop.FindChild("LabOcc").GetComponent<UILabel>();
        labTopDesc = tranTop.FindChild("LabDesc").GetComponent<UILabel>();

        elderGoods = tranTop.FindChild("ElderGoods").gameObject;
        elderGoodsSpr = elderGoods.transform.FindChild("ElderIcon").GetComponent<UISprite>();
        elderGoodslab = elderGoods.transform.FindChild("Lab_ElderScore").GetComponent<UILabel>();

        uiPanel = tranMid.FindChild("Panel").GetComponent<UIPanel>();
        labDesc = uiPanel.transform.FindChild("Lab_Desc").GetComponent<UILabel>();

        sprProcess = tranMid.FindChild("ProgressB/Foreground").GetComponent<UISprite>();
        sp = uiPanel.GetComponent<SpringPanel>();
        btnShowWayFrom = tranBottom.FindChild("BtnSGo").gameObject;
    }
    protected override void SetAllData()
    {
        base.SetAllData();//基础数据在这里面
        // Resets the state _OnClickGW leaves behind: the close button is turned back on and the
        // link list is hidden.
        btnCLose.SetActive(true);
        uiGW.HideLinkWay();//先隐藏
        labName.text = gd.GetName(true);

        // A non-zero ElderScore swaps the regular item icon for the elder icon, using gd.IconName,
        // and clears the type name.
        if (gd.ElderScore != 0)
        {
            labTypeName.text = string.Empty;
            itemGood.gameObject.SetActive(false);
            elderGoods.SetActive(true);
            elderGoodsSpr.spriteName = gd.IconName;
            elderGoodslab.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(532014), gd.ElderScore);
        }
        else
        {
            itemGood.gameObject.SetActive(true);
            elderGoods.SetActive(false);
            labTypeName.text = gd.GetGoodsTypeName();
        }

        // The three top labels are disabled first, so a non-fashion item never shows a previous
        // fashion item's text.
        _labTopOcc.enabled = false;
        labTopDesc.enabled = false;
        labTopOcc.enabled = false;
        string descEx = string.Empty;
        // Fashion details need the main player for the star lookup, so they are skipped when it is
        // null.
        if (gd.IsFashion == 1
            && UnitySingleton<PlayerManager>.Instance.MainPlayer != null) //如果是时装
        {
            _labTopOcc.enabled = true;
            labTopOcc.enabled = true;
            labTopOcc.text = Occupation.GetOccName(gd.OccLimit, gd.OccStagelimit);//规定的职业
            uint fashionID = UnitySingleton<DataManager>.Instance.GetFashionIndex(gd.GoodIndex);
            FashionInfo info = UnitySingleton<DataManager>.Instance.GetFashion(fashionID);
            if (info != null)
            {
                labTopDesc.enabled = true;
                labTopDesc.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(160626), info.Exp);//经验加成
                // Shows the owned star's description followed by the next star's: at star 2 that
                // means stars 2 and 3. A star for which GetStar returns null is left out.
                int star = UnitySingleton<PlayerManager>.Instance.MainPlayer.fashionData.GetMyFashionStar(fashionID);
                FashionStar fStar = info.GetStar(star);
                if (fStar != null)//当前已有的星数
                {
                    descEx = fStar.GetDesc(true);
                }
                fStar = null;
                fStar = info.GetStar(star + 1);
                if (fStar != null)
                {
                    descEx += fStar.GetDesc(false);
                }
            }
        }
        // The fashion star text is placed before the goods description.
        labDesc.text = descEx + gd.DescString;
        // Links are offered only when gs is null and a link string exists. The string is split on
        // the full-width comma '，', so "a，b" gives two entries.
        if (!string.IsNullOrEmpty(gd.LinkListStr) && gs == null)//配置的物品并且能被获得
        {
            uiGW.SetData(gd.LinkListStr.Split('，'));
            btnShowWayFrom.SetActive(true);
        }
        else
        {
            btnShowWayFrom.SetActive(false);
        }
        // The collider is refreshed after the text is set, so it matches the new description size.
        NGUITools.UpdateWidgetCollider(labDesc.gameObject, true);
    }
    /// <summary>
    /// 初始化panel起始位置
    /// </summary>
    void InitStartPos()
    {        
        // A start of -188, a zero clip offset and a disabled SpringPanel put the description back
        // at its top with no leftover spring motion.
        uiPanel.transform.localPosition = new Vector3(0, -188, 0);
        uiPanel.clipOffset = Vector2.zero;
        sp.enabled = false;
    }
    protected override void SetSize()
    {
        // The top is 185, or 215 while the limit label is enabled.
        SetTopSize(!labLimit.enabled ? 185 : 215);
        // Only the description label is measured. From 150 up, 20 is added, so 160 becomes 180.
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(labDesc.transform);

        if (bounds.size.y < 150)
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
            // The bar appears when the description is taller than the visible area, and its length
            // is that visible height.
            sprProcess.SetDimensions((int)uiPanel.GetViewSize().y, 6);
            sprProcess.gameObject.SetActive(true);
        }
        else
        {
            sprProcess.gameObject.SetActive(false);
        }
        // The bottom part holds only the obtain-source button and shows with it.
        tranBottom.gameObject.SetActive(btnShowWayFrom.activeSelf);
        // The bottom is 73 when the obtain button is shown and 0 without it.
        SetBottomSize(btnShowWayFrom.activeSelf ? 73 : 0);
        InitStartPos();
        base.SetSize();
    }
    //点击去哪获得
    public void _OnClickGW()
    {
        // The close button stays hidden while the link list is open, until the next SetAllData
        // turns it back on.
        btnCLose.SetActive(false);
        uiGW.ShowLinkWay();
    }
}
