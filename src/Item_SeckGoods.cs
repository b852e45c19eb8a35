/*
 * Shows one seckill mall entry. SetData finds the child widgets once, looks up the goods
 * definition by index, fills the icon, name, prices, VIP requirement and remaining counts, then
 * activates the object. Hide deactivates it.
 */
using UnityEngine;

public class Item_SeckGoods : MonoBehaviour
{
	private UILabel labVip;
	private UILabel labLimit;

	private UILabel labPrice;

	private bool bInit;

	private Item_Good itemGoods;

	private UILabel labPriceNow;

	private UILabel labGoodsName;

	private UISprite currencyIcon;

	public SeckillMallGoods curGoods;
	
	private void Init()
	{
		// The bInit guard means SetData can be called many times and the child widgets are only
		// searched for the first time.
		if (bInit)
		{
			return;
		}
		bInit = true;
		itemGoods = transform.FindChild("Item_Goods").GetComponent<Item_Good>();
		labGoodsName = transform.FindChild("LabName").GetComponent<UILabel>();
		currencyIcon = transform.FindChild("SprCurrency").GetComponent<UISprite>();
		labPrice = transform.FindChild("LabPrice").GetComponent<UILabel>();
		labPriceNow = transform.FindChild("LabPriceNow").GetComponent<UILabel>();
		labVip = transform.FindChild("LabVip").GetComponent<UILabel>();
		labLimit = transform.FindChild("LabLimit").GetComponent<UILabel> ();
	}

	public void SetData(SeckillMallGoods goodInfo)
	{
		Init();
		curGoods = goodInfo;
		GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods((int)goodInfo.nGoodsIndex);
		// If the index has no goods definition, curGoods is still replaced, but the labels keep
		// their earlier values and the active state does not change.
		if (data == null)
		{
			return;
		}
		itemGoods.SetData(data, goodInfo.nGoodsCount, false);
		labGoodsName.text = data.GetName(true);
		currencyIcon.spriteName = GameCurrency.GetCurrencyIcon(goodInfo.nPriceType);
		// The original price is wrapped in NGUI strikethrough markup.
		labPrice.text = string.Format("[s]{0}[/s]" , goodInfo.nOrigPrice);
		labPriceNow.text = goodInfo.nNowPrice.ToString();
		// The label is cleared first so an earlier item's VIP text does not stay when this item
		// has no VIP limit.
		labVip.text = string.Empty;
		if (goodInfo.nVipLimit > 0)
		{
			labVip.text = string.Format ( UnitySingleton<DataManager>.Instance.GetString(150281) , goodInfo.nVipLimit );
			// Red means the player's VIP level is below the requirement. For example, a limit of 5
			// with level 3 is red, and an equal level is green.
			labVip.color = goodInfo.nVipLimit > MyVip.VipRealLV ? Color.red : Color.green;
		}
		// The looked-up format string gets the player's remaining count first and the server's
		// remaining count second.
		labLimit.text = string.Format (UnitySingleton<DataManager>.Instance.GetString(531905) , goodInfo.nPlayerRemainCount , goodInfo.nServerRemainCount );
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
