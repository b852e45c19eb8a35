/// <summary>
/// Looks up the goods table rows by goods index.
/// </summary>
public partial class GoodsManager : UnitySingleton<GoodsManager>, IManager
{
    /// <summary>The goods row of the index; null when there is none.</summary>
    public GoodsData GetGoods(int index)
    {
        return UnitySingleton<DataManager>.Instance.GetGoodsData(index);
    }

    /// <summary>The goods' name (in its quality colour when bColor); empty when there is no row.</summary>
    public string GetGoodsName(int index, bool bColor)
    {
        GoodsData gd = GetGoods(index);
        return gd == null ? string.Empty : gd.GetName(bColor);
    }
}
