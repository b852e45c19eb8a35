using System.Collections.Generic;

/// <summary>
/// An item the player holds: its own id, the goods row it was made from, amount, bag position,
/// score and its addon values (such as a quality above its row's).
/// </summary>
public partial class Goods
{
    public uint ID = 0;
    /// <summary>Index of its goods table row.</summary>
    public int GoodIndex = 0;
    public int Amount = 0;
    /// <summary>Place in its bag; in the equipment bag, the equip position.</summary>
    public int PackegPos = 0;
    public int TotalScore = 0;
    /// <summary>Addon values by EGOODS_ADDON_PRO.</summary>
    public Dictionary<int, int> AddValues = new Dictionary<int, int>();

    /// <summary>The goods index it was made from (GoodIndex).</summary>
    public int OrgName
    {
        get { return GoodIndex; }
    }

    public GoodsData GetGoodsData()
    {
        return UnitySingleton<GoodsManager>.Instance.GetGoods(GoodIndex);
    }

    /// <summary>0 when the item has no such addon.</summary>
    public int GetAddValue(EGOODS_ADDON_PRO type)
    {
        int value;
        return AddValues.TryGetValue((int)type, out value) ? value : 0;
    }

    /// <summary>Its quality addon when it has one, else its row's quality.</summary>
    public int GetQuality()
    {
        int quality = GetAddValue(EGOODS_ADDON_PRO.EGAP_QUALITY);
        if (quality > 0)
            return quality;
        GoodsData gd = GetGoodsData();
        return gd == null ? 0 : gd.Quality;
    }

    public int GetStepLV()
    {
        GoodsData gd = GetGoodsData();
        return gd == null ? 0 : gd.StepLv;
    }

    /// <summary>The inscription slot it is worn in; MOYIN_POS_UNKNOW for other goods.</summary>
    public EQUIP_MOYINPOS GetMoYinPos()
    {
        GoodsData gd = GetGoodsData();
        return gd == null ? EQUIP_MOYINPOS.MOYIN_POS_UNKNOW : (EQUIP_MOYINPOS)gd.MoYinPosType;
    }

    /// <summary>The slot the worn piece goes in, as the inscription bag sorts by it.</summary>
    public int GetPeiShiPos()
    {
        return (int)GetMoYinPos();
    }
}
