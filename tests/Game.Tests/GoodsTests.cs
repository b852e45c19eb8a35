/*
 * Checks that currency readers take their amounts from the main player's money field and currency
 * map, that goods lookups resolve names and return null for an unknown index, and that the item
 * slot component draws its icon, quality frame and count from goods data.
 */
using UnityEngine;
using Xunit;

[Collection("Client")]
public class GoodsTests
{
    [Fact]
    public void CurrenciesComeFromTheMainPlayerAndTheirGoodsRows()
    {
        // Writes go to the shared main player singleton; the Client collection keeps these tests
        // from running in parallel with others that use it.
        Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
        player.pMoney = 1200;
        player.Currencies[EMoneyList.ECOIN_MOYIN_GOLD] = 35;
        Assert.Equal(1200u, GameCurrency.Gold);
        Assert.Equal(35u, GameCurrency.GetCurrency(EMoneyList.ECOIN_MOYIN_GOLD));
        // A currency never put in the map reads as zero instead of throwing.
        Assert.Equal(0u, GameCurrency.GetCurrency(EMoneyList.EML_SIGIL));
        Assert.Equal("Icon_MoYinGold", GameCurrency.GetCurrencyIcon((int)EMoneyList.ECOIN_MOYIN_GOLD));
        Assert.Equal("Gem", UnitySingleton<GoodsManager>.Instance.GetGoodsName(GameCurrency.GetCurrencyGoodsIndex((int)EMoneyList.EML_GEM), false));
        Assert.Null(UnitySingleton<GoodsManager>.Instance.GetGoods(99999));
    }

    [Fact]
    public void ItemSlotShowsIconQualityAddonCountAndShortfall()
    {
        Item_Good slot = new GameObject("Item_Goods").AddComponent<Item_Good>();
        Goods gs = new Goods { ID = 7, GoodIndex = 40001, Amount = 3 };
        gs.AddValues[(int)EGOODS_ADDON_PRO.EGAP_QUALITY] = 5;
        slot.SetData(gs, gs.Amount, false);
        Assert.Equal("Icon_40001", slot.transform.FindChild("SprIcon").GetComponent<UISprite>().spriteName);
        Assert.Equal("Quality_5", slot.transform.FindChild("sprQuan").GetComponent<UISprite>().spriteName);
        UILabel num = slot.transform.FindChild("Lab_N").GetComponent<UILabel>();
        Assert.Equal("3", num.text);
        // Setting the slot from goods data with a count of 1 leaves the count label empty.
        slot.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(10002), 1);
        Assert.Equal("", num.text);
        // With 2 held against 5 needed, the held number is wrapped in the ff0000 colour tag and
        // followed by /5.
        slot.SetNumShow(5, 2);
        Assert.Equal("[ff0000]2[-]/5", num.text);
        // Null data hides the icon and clears the count instead of throwing.
        slot.SetData((GoodsData)null, 4);
        Assert.False(slot.transform.FindChild("SprIcon").GetComponent<UISprite>().enabled);
        Assert.Equal("", num.text);
    }
}
