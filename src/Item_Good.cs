using UnityEngine;

/// <summary>
/// The item slot screens use: the goods' icon in its quality frame, its count (or have/need), a
/// bind mark and a level; tapping it opens the goods tip unless its screen turned that off.
/// </summary>
public class Item_Good : MonoBehaviour
{
    bool bInit = false;
    UISprite sprIcon;
    UISprite sprQuan;
    UILabel labNum;
    UILabel labLv;
    GameObject objBind;

    GoodsPosType posType = GoodsPosType.OtherDefault;
    bool bClick = true;
    Goods curGoods;
    GoodsData curData;

    void InitComponent()
    {
        if (bInit)
            return;
        bInit = true;
        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        sprQuan = transform.FindChild("sprQuan").GetComponent<UISprite>();
        labNum = transform.FindChild("Lab_N").GetComponent<UILabel>();
        labLv = transform.FindChild("Lab_left").GetComponent<UILabel>();
        objBind = transform.FindChild("SprBL").gameObject;
    }

    public void Init(GoodsPosType type, bool click)
    {
        Init(type, 0, click);
    }

    /// <summary>Where the slot sits (pos: the equip slot it stands for); click says whether tapping it opens the goods tip.</summary>
    public void Init(GoodsPosType type, int pos = 0, bool click = false)
    {
        InitComponent();
        posType = type;
        bClick = click;
    }

    /// <summary>Shows a table row; num above 1 is shown as the count. A null row shows the slot empty.</summary>
    public void SetData(GoodsData gd, long num = 0, bool bBind = false)
    {
        gameObject.SetActive(true);
        ShowEmpty(null);
        if (gd == null)
            return;
        curData = gd;
        ShowIcon(gd.IconName, gd.Quality);
        labNum.text = num > 1 ? num.ToString() : string.Empty;
        objBind.SetActive(bBind);
    }

    /// <summary>Shows an item the player holds, in its own quality.</summary>
    public void SetData(Goods gs, long num = 0, bool bBind = false)
    {
        SetData(gs == null ? null : gs.GetGoodsData(), num, bBind);
        if (gs == null || curData == null)
            return;
        curGoods = gs;
        Helper.SetGoodQualityName(sprQuan, gs.GetQuality());
    }

    /// <summary>Clears the slot; iconName, when given, stays shown as its placeholder.</summary>
    public void ShowEmpty(string iconName = null)
    {
        InitComponent();
        curGoods = null;
        curData = null;
        sprIcon.enabled = !string.IsNullOrEmpty(iconName);
        sprIcon.spriteName = iconName;
        sprQuan.enabled = false;
        labNum.text = string.Empty;
        labLv.text = string.Empty;
        objBind.SetActive(false);
    }

    /// <summary>The count as have/need, have in red when short: "[ff0000]2[-]/5".</summary>
    public void SetNumShow(long need, long have)
    {
        InitComponent();
        labNum.text = have < need ? "[ff0000]" + have + "[-]/" + need : have + "/" + need;
    }

    /// <summary>An inscription from the bag: its row, its slot level (shown as +lv) and the item's id, which the tip shows.</summary>
    public void SetMoYinGoodsData(int goodIndex, int lv, int goodsID)
    {
        Goods gs = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetGoods((uint)goodsID);
        if (gs != null)
            SetData(gs, gs.Amount, false);
        else
            SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(goodIndex), 0, false);
        labLv.text = lv > 0 ? "+" + lv : string.Empty;
    }

    /// <summary>A moling (molID: the player's one, 0 for a table preview): its goods row's icon and quality with its level.</summary>
    public void ShowMyMolInfo(int molIndex, int level, int molID)
    {
        SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(molIndex), 0, false);
        labLv.text = "Lv." + level;
    }

    void ShowIcon(string iconName, int quality)
    {
        sprIcon.enabled = true;
        sprIcon.spriteName = iconName;
        sprQuan.enabled = true;
        Helper.SetGoodQualityName(sprQuan, quality);
    }

    void OnClick()
    {
        if (!bClick)
            return;
        if (curGoods != null)
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(curGoods, posType, null);
        else if (curData != null)
            UnitySingleton<UIManager>.Instance.ShowGoodsTip(curData, posType, null);
    }
}
