using UnityEngine;

/// <summary>
/// One card of the card-flip grid: its back until turned, then the goods under it. A click picks
/// it (UIRollover.wantCheckID); a face-down card can be picked only while flips are left (myMsg).
/// </summary>
public class Item_OneCard : MonoBehaviour
{
    public static MSGS2C_MC_FFZ_COUNT myMsg;
    RollServerCards card;

    public void SetData(RollServerCards c)
    {
        card = c;
        bool turned = c.nGoodsIndex > 0;
        transform.FindChild("Spr_Back").gameObject.SetActive(!turned);
        Item_Good good = transform.FindChild("Item_Goods").GetComponent<Item_Good>();
        good.gameObject.SetActive(turned);
        if (turned)
            good.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(c.nGoodsIndex), c.nGoodsCount);
        SetCheck(UIRollover.curID);
        gameObject.SetActive(true);
    }

    public void SetCheck(int id)
    {
        if (card != null)
            transform.FindChild("Spr_Check").gameObject.SetActive(card.position == id);
    }

    /// <summary>Rebinds the card from info when info is for its position; otherwise only marks it.</summary>
    public void Refresh(int id, RollServerCards info)
    {
        if (card != null && info != null && info.position == card.position)
            SetData(info);
        else
            SetCheck(id);
    }

    public void _OnClick()
    {
        if (card.nGoodsIndex == 0 && (myMsg == null || myMsg.nCurCount >= myMsg.nMaxCount))
            return;
        UIRollover.wantCheckID = card.position;
        UIRollover.IsRefreshCardInfo = true;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
