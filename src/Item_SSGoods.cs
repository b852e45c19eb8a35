using UnityEngine;

/// <summary>
/// A divine beast item icon: icon, quality frame and "+level". A click asks the divine beast
/// window for the piece's tip.
/// </summary>
public class Item_SSGoods : MonoBehaviour
{
    uint equipID = 0;
    int goodType = 0;

    /// <summary>4 marks a worn piece, looked up among the beasts' gear; any other is a beast bag piece.</summary>
    public void myGoodType(int type)
    {
        goodType = type;
    }

    /// <summary>A goods index without a row shows the slot empty.</summary>
    public void SetData(uint id, int baseIndex, int intensifyLevel)
    {
        equipID = id;
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(baseIndex);
        UISprite icon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        UISprite quan = transform.FindChild("sprQuan").GetComponent<UISprite>();
        icon.enabled = quan.enabled = gd != null;
        transform.FindChild("Lab_left").GetComponent<UILabel>().text = gd != null && intensifyLevel > 0 ? "+" + intensifyLevel : string.Empty;
        if (gd == null)
            return;
        icon.spriteName = gd.IconName;
        Helper.SetGoodQualityName(quan, gd.Quality);
    }

    void OnClick()
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        SSEquipServer eq = goodType == 4 ? player.GetSSUseEqInfoByID((int)equipID) : player.GetSSBagInfo().Find(x => x.EquipID == equipID);
        if (eq != null)
            UIShenShou.wantshowEQ = eq;
    }
}
