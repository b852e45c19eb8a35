/*
 * One requirement row for an elder. SetData branches on eci.Type. Types 13, 14 and 15 check weapon
 * upgrade, armor upgrade and GenieLevel against myValue. Other types treat myValue as a goods
 * index and compare the good equipped in that good's slot by StepLv and Quality. The check result
 * picks one of two sprite names. ClickEquip shows the goods tip only for rows marked clickable.
 */
using UnityEngine;
using System;

public class Item_ElderPNR : MonoBehaviour 
{
	bool bCanClick = false;
	uint goodsIndex = 0;
	UILabel labDesc = null;
	UILabel labInfo = null;
	UISprite  sprReach = null;
	
	bool bInit = false;

	void InitComponent()
	{
		if(bInit == true)
			return;
		bInit = true;

		labDesc = transform.FindChild("LabDesc").GetComponent<UILabel>();
		labInfo = transform.FindChild("LabInfo").GetComponent<UILabel>();
		sprReach = transform.FindChild("sprReach").GetComponent<UISprite>();
	}

	public void SetData(ElderCommandInfo eci)
	{
		InitComponent();

		labDesc.text = UnitySingleton<DataManager>.Instance.GetString(eci.DescID);
		// Only types 3 to 12 are clickable. Types below 3 still take the goods branch but cannot
		// open a tip.
		bCanClick = eci.Type >= 13 || eci.Type < 3? false:true;
		if(eci.Type >= 13)
		{
			bool bReach= false;
			
			switch(eci.Type)
			{
			case 13:
				bReach = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyWeaponEquipIsUpgradeLevel(eci.myValue);
				labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500138), eci.myValue);
				break;

			case 14:
				bReach = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyArmorEquipIsUpgradeLevel(eci.myValue);
				labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500138), eci.myValue);
				break;

			case 15:
				bReach = UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieLevel >= eci.myValue;
				labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500139), eci.myValue);
				break;
			}
			// A type of 13 or more with no matching case leaves bReach false and the info text
			// unchanged.
			sprReach.spriteName 	= bReach?"duigou":"duicha";
		}else
		{
			goodsIndex = (uint)eci.myValue;
			
			GoodsData data = UnitySingleton<GoodsManager>.Instance.GetGoods(eci.myValue);
			if(data != null)
			{
				labInfo.text = "[u]"+data.GetName(true)+"[/u]";

				Goods mygood = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetEquipment(data.EquipPos);
				if(mygood != null)
				{
					GoodsData mygooddata = UnitySingleton<GoodsManager>.Instance.GetGoods(mygood.OrgName);
					// Both StepLv and Quality must be at least the required values. For example, a
					// required StepLv 5 and quality 3 against an equipped StepLv 6 and quality 2
					// is not reached.
					bool bReach = mygooddata.StepLv >= data.StepLv && (!(mygooddata.Quality < data.Quality));
					sprReach.spriteName = bReach?"duigou":"duicha";
				}else
				{
					// Nothing equipped in that slot counts as not reached.
					sprReach.spriteName 	= "duicha";
				}
			}
		}
			
		gameObject.SetActive(true);
	}

	public void ClickEquip()
	{
		if(bCanClick == true && goodsIndex > 0)
		{
			UnitySingleton<UIManager>.Instance.ShowGoodsTip(UnitySingleton<GoodsManager>.Instance.GetGoods((int)goodsIndex), GoodsPosType.OtherDefault, null);
		}
	}

	public void Hide()
	{
		//Hide显示
		gameObject.SetActive(false);
	}
}
