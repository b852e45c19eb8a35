/*
 * A list entry for one enchant of an elder. SetData stores the enchant ID, the elder ID and the
 * max level, and shows the name. RefreshLvData then shows the level as current/max and decides
 * whether the red tip appears. The red tip is shown only when a next level exists and the role
 * level, the prerequisite enchant level, the LiLian currency and the upgrade materials are all
 * enough. InitComponent looks up child widgets once, on the first call, so any public method can
 * be called first.
 */
using UnityEngine;

public class ItemElderEnchant : MonoBehaviour 
{
	public int ElderEnchantID;

	int maxLv;
	bool bInit = false;
	int elderID;
	UILabel labLv;
	UILabel labName;
	GameObject objRed;
	GameObject objCheck;

	void InitComponent()
	{
		if(bInit == true)
			return;
		bInit = true;
		
		labName 	= transform.FindChild("LabName").GetComponent<UILabel>();
		labLv 		= transform.FindChild("LabLv").GetComponent<UILabel>();

		objCheck 	= transform.FindChild("tranCheck").gameObject;
		objRed		= transform.FindChild("RedTip").gameObject;

	}

	public void SetCheck(bool bcheck)
	{
		InitComponent();

		objCheck.SetActive(bcheck);
	}
	
	public void SetData(int eID, ElderEnchant ee)
	{
		InitComponent();

		labName.text = UnitySingleton<DataManager>.Instance.GetString(ee.NameIndex);
		ElderEnchantID = ee.EnchantID;
		elderID = eID;
		maxLv = ee.MaxLv;

		RefreshLvData();
		
		gameObject.SetActive(true);

		SetCheck(false);
	}
	
	//刷新等级数据
	public void RefreshLvData()
	{
		ElderInfo ei = UnitySingleton<DataManager>.Instance.GetElderByEID((uint)elderID);
		// The tip is cleared first, so every early return below leaves it hidden.
		objRed.SetActive(false);

		int currlv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderEnchantLv(elderID, ElderEnchantID);
		// For example, level 3 of 10 shows "(3/10)".
		labLv.text = "("+currlv.ToString()+"/"+maxLv.ToString()+")";

		int mylv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderEnchantLv(elderID, ElderEnchantID);
		ElderEnchant thisEE = ei.GetEnchantLvInfo(ElderEnchantID, mylv);
		// A nonzero level with no level record stops the check.
		if(thisEE == null && mylv > 0)
			return;

		ElderEnchant nextEE = ei.GetEnchantLvInfo(ElderEnchantID, mylv+1);
		if(thisEE == null && nextEE == null)
			return;

		// With no record for the next level, for example at the max level, there is nothing to
		// upgrade to.
		if(nextEE == null)
			return;

		//如果等级限制没有达到
		if(nextEE.NeedRoleLevel > 0 && UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel < nextEE.NeedRoleLevel)
			return;

		//需要前置词条
		if(nextEE.PreEnchantID > 0)
		{
			int preLv = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderEnchantLv(elderID, nextEE.PreEnchantID);
			if(preLv < nextEE.PreEnchantLv)
				return;
		}
		
		//如果材料和铜钱达到的话可以提升了
#region elder
		//查看铜钱
		uint currllmoney = GameCurrency.GetCurrency(EMoneyList.EML_LILIAN);
		if(currllmoney < nextEE.NeedLiLian)
			return;

		if(nextEE.elderUpG.Count == 1)
		{
			uint got = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(nextEE.elderUpG[0].GoodIndex);
			if(got < nextEE.elderUpG[0].UpStuffCount)
				return;
		}
		else if(nextEE.elderUpG.Count > 1)
		{
			// With several materials, one of them is enough: its count must be met and BaseRatio
			// plus its added ratio must reach 8000. For example, 6000+2000 passes and 7000+500
			// fails. An empty list skips the material check.
			bool bCanUp = false;
			for(int i = 0 ; i < nextEE.elderUpG.Count ; i++)
			{
				uint got = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(nextEE.elderUpG[i].GoodIndex);
				if(got < nextEE.elderUpG[i].UpStuffCount)
					continue;

				if(nextEE.BaseRatio+nextEE.elderUpG[i].UpaDDStuffRatio >= 8000)
				{
					bCanUp = true;
					break;
				}
			}

			if(bCanUp == false)
				return;
		}
#endregion

		objRed.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
