using Games;

/// <summary>
/// The goods tip: the tip that fits the item's kind (rune stone, inscription, moling, or plain
/// goods) shows the item kept here; the other goods tips close.
/// </summary>
public partial class UIManager
{
    static readonly UI_ID_NAME[] goodsTips = { UI_ID_NAME.UIGoodsTipNormal, UI_ID_NAME.UIGoodsTipFuShi, UI_ID_NAME.UIGoodsTipMoling, UI_ID_NAME.UIGoodsTipMoYing };

    /// <summary>The item the goods tip shows; null for a table row only.</summary>
    public Goods tipGoods;
    public GoodsData tipGoodsData;
    public GoodsPosType tipPosType;

    public void ShowGoodsTip(Goods gs, GoodsPosType posType, string strTip)
    {
        if (gs != null)
            OpenGoodsTip(gs, gs.GetGoodsData(), posType);
    }

    public void ShowGoodsTip(GoodsData gd, GoodsPosType posType, string strTip)
    {
        OpenGoodsTip(null, gd, posType);
    }

    /// <summary>
    /// The player lacks the goods: queues the need-goods message (strTip, else "not enough" with its
    /// name and num, the count needed, when above 0) and opens its tip with where to get it.
    /// </summary>
    public void ShowNoGoodTip(int goodIndex, int num, string strTip)
    {
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(goodIndex);
        if (gd == null)
            return;
        DataManager data = UnitySingleton<DataManager>.Instance;
        string text = strTip;
        if (string.IsNullOrEmpty(text))
            text = num > 0 ? string.Format(data.GetString(532002), gd.GetName(true), num) : string.Format(data.GetString(532001), gd.GetName(true));
        Global.AddNeedGoodsMessage(new MyMessageNeedGoodsInfo { text = text });
        ShowGoodsTip(gd, GoodsPosType.OtherDefault, null);
    }

    /// <summary>The moling tip for a moling at a level; molID: the player's moling, 0 for a table preview.</summary>
    public void ShowMolingTip(MolDInfo molInfo, int level, int molID)
    {
        CloseGoodsTips(UI_ID_NAME.UIGoodsTipMoling);
        UIGoodsTipMoling tip = Open(UI_ID_NAME.UIGoodsTipMoling) as UIGoodsTipMoling;
        tip.SetMolingData(molInfo, level, molID);
    }

    void OpenGoodsTip(Goods gs, GoodsData gd, GoodsPosType posType)
    {
        if (gd == null)
            return;
        tipGoods = gs;
        tipGoodsData = gd;
        tipPosType = posType;
        MolDInfo mol = UnitySingleton<DataManager>.Instance.GetMolDInfo(gd.GoodIndex);
        if (mol != null)
        {
            // A moling item from a bag or a table row shows its first level.
            ShowMolingTip(mol, 1, gs == null ? 0 : (int)gs.ID);
            return;
        }
        UI_ID_NAME id = gd.YsRuneID > 0 ? UI_ID_NAME.UIGoodsTipFuShi : gd.MoYinPosType > 0 ? UI_ID_NAME.UIGoodsTipMoYing : UI_ID_NAME.UIGoodsTipNormal;
        CloseGoodsTips(id);
        UIWindow tip = Open(id);
        if (tip is UIGoodsTipFuShi)
            ((UIGoodsTipFuShi)tip).SetThisData(gd);
    }

    void CloseGoodsTips(UI_ID_NAME keep)
    {
        for (int i = 0; i < goodsTips.Length; i++)
        {
            if (goodsTips[i] != keep)
                CloseWindowByID(goodsTips[i]);
        }
    }
}
