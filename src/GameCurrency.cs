/// <summary>
/// The main player's currencies by EMoneyList, and each currency's goods row (icon and name).
/// </summary>
public static partial class GameCurrency
{
    public static uint Gold
    {
        get { return GetCurrency(EMoneyList.EML_GOLD); }
    }

    public static uint Gem
    {
        get { return GetCurrency(EMoneyList.EML_GEM); }
    }

    /// <summary>Bound gems.</summary>
    public static uint Coupons
    {
        get { return GetCurrency(EMoneyList.EML_COUPONS); }
    }

    /// <summary>What the main player has of the currency; 0 with no main player.</summary>
    public static uint GetCurrency(EMoneyList type)
    {
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        if (player == null)
            return 0;
        switch (type)
        {
            case EMoneyList.EML_GOLD:
                return player.pMoney;
            case EMoneyList.EML_GEM:
                return player.pGem;
        }
        uint value;
        return player.Currencies.TryGetValue(type, out value) ? value : 0;
    }

    /// <summary>The goods index of the currency's row; 0 when it has none.</summary>
    public static int GetCurrencyGoodsIndex(int type)
    {
        return UnitySingleton<DataManager>.Instance.GetCurrencyGoodsIndex(type);
    }

    /// <summary>The currency's icon sprite; empty when it has no goods row.</summary>
    public static string GetCurrencyIcon(int type)
    {
        GoodsData gd = UnitySingleton<GoodsManager>.Instance.GetGoods(GetCurrencyGoodsIndex(type));
        return gd == null ? string.Empty : gd.IconName;
    }
}
