using System.Collections.Generic;

/// <summary>The goods table (Data/Goods.xml), loaded on first use.</summary>
public partial class DataManager
{
    Dictionary<int, GoodsData> goodsTable;
    /// <summary>Goods index of each currency's row, by EMoneyList.</summary>
    Dictionary<int, int> currencyGoods;

    void LoadGoodsTable()
    {
        if (goodsTable != null)
            return;
        goodsTable = new Dictionary<int, GoodsData>();
        currencyGoods = new Dictionary<int, int>();
        GoodsConfig config = LoadTable<GoodsConfig>("Goods") ?? new GoodsConfig();
        for (int i = 0; i < config.goods.Count; i++)
        {
            GoodsData gd = config.goods[i];
            goodsTable[gd.GoodIndex] = gd;
            if (gd.Currency > 0)
                currencyGoods[gd.Currency] = gd.GoodIndex;
        }
    }

    /// <summary>The goods row of the index; null when the table has none.</summary>
    public GoodsData GetGoodsData(int index)
    {
        LoadGoodsTable();
        GoodsData gd;
        return goodsTable.TryGetValue(index, out gd) ? gd : null;
    }

    /// <summary>The index of the goods row that stands for the currency; 0 when none does.</summary>
    public int GetCurrencyGoodsIndex(int currency)
    {
        LoadGoodsTable();
        int index;
        return currencyGoods.TryGetValue(currency, out index) ? index : 0;
    }
}
