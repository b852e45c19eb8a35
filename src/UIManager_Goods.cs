/// <summary>
/// The goods tip: the tip that fits the item's kind (rune stone, inscription, or plain goods) shows
/// the item kept here.
/// </summary>
public partial class UIManager
{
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

    void OpenGoodsTip(Goods gs, GoodsData gd, GoodsPosType posType)
    {
        if (gd == null)
            return;
        tipGoods = gs;
        tipGoodsData = gd;
        tipPosType = posType;
        if (gd.YsRuneID > 0)
            Open(UI_ID_NAME.UIGoodsTipFuShi);
        else if (gd.MoYinPosType > 0)
            Open(UI_ID_NAME.UIGoodsTipMoYing);
        else
            Open(UI_ID_NAME.UIGoodsTipNormal);
    }
}
