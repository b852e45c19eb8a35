/*
 * A list entry for one elder. SetData works out a state: 2 if the player has the elder open, 1 if
 * not open but its book quest is completed, 0 otherwise. It then shows the map name, the elder
 * name, the icon and a state text, and refreshes the check mark, the red tip and the lock. For
 * ElderType 4, RefreshState replaces the state text: an elder that is not open is judged by
 * comparing ElderTime with the server year-month, and an open one by whether it is equipped. A
 * click publishes ElderID to UIElderScrolls.WantShowElderID.
 */
using UnityEngine;
using System;

public class Item_Elder : MonoBehaviour 
{
	bool bInit = false;

	UILabel labAliasName = null;
	UILabel labFrom = null;
	UILabel labstate = null;
	UISprite sprIcon = null;
	uint ElderID;
	ElderInfo currEI = null;
	
	GameObject objRed = null;
	GameObject objLock = null;
	GameObject objCheck = null;

	void InitComponent()
	{
		if(bInit == true)
			return;
		bInit = true;

		labAliasName = transform.FindChild("LabAliasName").GetComponent<UILabel>();
		labFrom = transform.FindChild("LabFrom").GetComponent<UILabel>();
		labstate = transform.FindChild("LabState").GetComponent<UILabel>();
		sprIcon = transform.FindChild("sprIcon").GetComponent<UISprite>();
		objCheck = transform.FindChild("Check").gameObject;
		objRed = transform.FindChild("RedTip").gameObject;
		objLock = transform.FindChild("unlock").gameObject;
	}
	
	public void CheckMe(uint cID)
	{
		InitComponent();

		objCheck.SetActive(cID == ElderID);
	}
	
	public void SetData(ElderInfo ei, uint curShowID)
	{
		InitComponent();

		if(ei == null)
			return;
		
		currEI = ei;

		int getSta = 0;
		if(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderIsOpen((int)ei.ElderID) == true)
		{
			getSta = 2;
		}else
		{
			if(UnitySingleton<QuestManager>.Instance.GetQuestState(ei.BookDoingQID, ei.BookDoingQGID) == EQuestState.COMPLETED)
			{
				getSta = 1;
			}
		}
		
		labFrom.text 		= UnitySingleton<DataManager>.Instance.GetString(ei.EMapNameIndex);
		labAliasName.text 	= UnitySingleton<DataManager>.Instance.GetString(ei.ElderNameIndex);
		// State 0 shows nothing. States 1 and 2 each show their own string.
		labstate.text 		= getSta==0?"":(getSta==1?UnitySingleton<DataManager>.Instance.GetString(501038):(UnitySingleton<DataManager>.Instance.GetString(501037)));
		sprIcon.spriteName	= ei.BIconName;
		ElderID 			= ei.ElderID;
		
		CheckMe(curShowID);
		RefreshRedTip();
		
		gameObject.SetActive(true);
		
		// The lock shows unless the elder is open. It also shows for the elder matching
		// UIElderScrolls.NewElderID, until UpdateLock hides it.
		objLock.SetActive(getSta != 2 || (UIElderScrolls.NewElderID == ElderID && ElderID != 0));
		// An open elder with SpecialSkillID 50001 gets another text when VipRealLV is below 4. At
		// VIP 4 or above the method returns here, before RefreshState.
		if(getSta == 2 && ei.SpecialSkillID == 50001)
		{
			if(MyVip.VipRealLV >= 4)
				return;
			labstate.text = UnitySingleton<DataManager>.Instance.GetString(900051);
		}
		RefreshState();
	}

	public void RefreshState()
	{
		//判断是不是月神
		if(currEI == null)
			return;
		
		if(currEI.ElderType != 4)
			return;

		InitComponent();

		if(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderIsOpen((int)currEI.ElderID) == false)
		{
			int nowdate = 0;
			DateTime NowTime = Helper.GetServerUTCTime();
			// Packs the date as year*100+month, so month 3 gives an integer ending in 03 that
			// compares the same way as ElderTime.
			nowdate = NowTime.Year*100+NowTime.Month;

			// Equal means the current month, greater means a later month, and less means a month
			// already past.
			if(currEI.ElderTime == nowdate)
			{
				//CanGet
				labstate.text = UnitySingleton<DataManager>.Instance.GetString(532064);
			}else if(currEI.ElderTime > nowdate)
			{
				//NoTimeGet
				labstate.text = UnitySingleton<DataManager>.Instance.GetString(532068);
			}else
			{
				//TimeDelayed
				labstate.text = UnitySingleton<DataManager>.Instance.GetString(532063);
			}
		}else
		{
			if(UnitySingleton<PlayerManager>.Instance.MainPlayer.GetElderIsEquip((int)currEI.ElderID))
			{
				//Equiped
				labstate.text = UnitySingleton<DataManager>.Instance.GetString(532069);
			}else
			{
				//Not Equiped
				labstate.text = UnitySingleton<DataManager>.Instance.GetString(532070);
			}
		}
	}
	
	public void RefreshRedTip()
	{
		InitComponent();

		if(currEI == null)
		{
			objRed.SetActive(false);
			return;
		}

		if(currEI.ElderType == 4)
		{
			objRed.SetActive(false);
		}else
		{
			// Elders that are not type 4 show the tip when their ID is in
			// UIElderScrolls.BookCanUpList.
			objRed.SetActive(UIElderScrolls.BookCanUpList.Contains(ElderID));
		}
	}
	
	public bool UpdateLock(uint id)
	{
		InitComponent();

		// Returns true when the id matches, so the caller knows which entry was unlocked.
		if(ElderID != 0 && id == ElderID)
		{
			objLock.SetActive(false);
			return true;
		}
		
		return false;
	}
	
	void OnClick()
	{
		if(ElderID > 0)
		{
			UIElderScrolls.WantShowElderID = ElderID;
		}
	}

	public void Hide()
	{
		//Hide显示
		gameObject.SetActive(false);
	}
}
