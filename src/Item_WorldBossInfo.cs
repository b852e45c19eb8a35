/*
 * Renders one boss entry in a list: icon, level or name, an interest marker, a selection marker,
 * and a state line showing a countdown, a status string or a level requirement. SetData derives
 * the state from the boss's timed activity or from its server end time. It then overrides that
 * state for boss types 7 and 8, and type 8 reads static values shared by all entries. While a
 * countdown runs, FixedUpdate ticks it once per second and rolls it over to the activity's next
 * time or to a fixed status string. A click publishes the boss ID to one of two windows.
 */
using UnityEngine;

public class Item_WorldBossInfo : MonoBehaviour 
{
	/// <summary>
	/// Shared across all entries and filled elsewhere; the loops below read exactly four elements,
	/// blank variables until the server sends them.
	/// </summary>
	public static MSGS2C_COUNTRY_GETVAR[] countryInfoList1 = { new MSGS2C_COUNTRY_GETVAR(), new MSGS2C_COUNTRY_GETVAR(), new MSGS2C_COUNTRY_GETVAR(), new MSGS2C_COUNTRY_GETVAR() };
	public static MSGS2C_COUNTRY_GETVAR[] countryInfoList2 = { new MSGS2C_COUNTRY_GETVAR(), new MSGS2C_COUNTRY_GETVAR(), new MSGS2C_COUNTRY_GETVAR(), new MSGS2C_COUNTRY_GETVAR() };

	/// <summary>
	/// This class only reads these counters. A value above zero makes type-8 entries with
	/// BMineOrElite 6 on map 1002 (Boss1) or 1402 (Boss2) show a formatted counter line.
	/// </summary>
	public static int SYKS_RANBoss1 = -1;
	public static int SYKS_RANBoss2 = -1;
	//-----------control
	UILabel labLv = null;
	UILabel labName = null;
	UISprite sprIcon = null;
	UILabel labState = null;
	UISprite sprDeath = null;
	GameObject objCare = null;
	GameObject objCheck = null;

	GameObject objMainObj = null;
	//-------------data
	int activeID = 0;
	int CurBossID = 0;
	int CurBossType = 0;
	bool bTimeGo = false;
	int RefreshTime = 0;
	/// <summary>
	/// Seconds left until the next countdown tick, starting at one.
	/// </summary>
	float useTime = 1f;
	//----------process
	bool bInit = false;

	/// <summary>
	/// Finds the children under MainObj once. The level label resizes freely, so SetData can use
	/// its printed width to place the name label after it.
	/// </summary>
	void InitComponent()
	{
		if (bInit)
		{
			return;
		}
		bInit = true;

		objMainObj = transform.FindChild("MainObj").gameObject;
		sprIcon = objMainObj.transform.FindChild("SprIcon").GetComponent<UISprite>();
		labLv = objMainObj.transform.FindChild("LabLv").GetComponent<UILabel>();
		labName = objMainObj.transform.FindChild("LabName").GetComponent<UILabel>();
		labState = objMainObj.transform.FindChild("LabState").GetComponent<UILabel>();
		sprDeath = objMainObj.transform.FindChild("ObjDeath").GetComponent<UISprite>();
		objCare = objMainObj.transform.FindChild("ObjIsCare").gameObject;
		objCheck = objMainObj.transform.FindChild("ObjCheck").gameObject;

		labLv.overflowMethod = UILabel.Overflow.ResizeFreely;
		labLv.transform.localPosition = new Vector3(-65, 28, 0);
	}

	//----------method
	public void SetData(MyBossInfo mbi,int cID)
	{
		InitComponent();
		// Re-enables the content in case Hide turned it off earlier; a null boss hides it again
		// straight away.
		objMainObj.SetActive(true);
		if (mbi == null)
		{
			Hide();
			return;
		}
		CurBossID = mbi.Index;
		CurBossType = mbi.BossType;

		activeID = mbi.SpecialTimeActiveID;
		sprIcon.spriteName = mbi.BossIconName;
		sprDeath.spriteName = mbi.BossIconName;

		// When BMineOrElite is nonzero, the name goes into the level label and the name label is
		// left empty. Otherwise the level text comes first and the name follows.
		labLv.text = mbi.BMineOrElite != 0 ? UnitySingleton<DataManager>.Instance.GetString(mbi.NameIndex) : ("LV." + mbi.BossLv);
		labName.text = mbi.BMineOrElite != 0 ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(mbi.NameIndex);
		// The name starts 15 units right of the level label's x of -65, plus the level text's
		// printed width. For example, a 40-wide level text puts the name at x = -10.
		labName.transform.localPosition = new Vector3(-50 + (int)labLv.printedSize.x, 28);

		BossServerInfo bInfo = UnitySingleton<ActiveManager>.Instance.GetBossServerData((uint)mbi.Index);
		objCare.SetActive(bInfo.bIsinterest == 1);

		// Bosses tied to a timed activity count down to the activity's next time and hide the
		// death sprite. Other bosses count down to the server end time and show the death sprite
		// while waiting.
		if (mbi.SpecialTimeActiveID != 0)
		{
			sprDeath.gameObject.SetActive(false);
			int nextSeconds = UnitySingleton<ActiveManager>.Instance.GetActiveNextTimeByDay(mbi.SpecialTimeActiveID);
			if (nextSeconds > 0)
			{
				bTimeGo = true;
				RefreshTime = Mathf.Abs(nextSeconds);
				labState.text = MySingleton<Helper>.Instance.SetLastTimeShow(RefreshTime);
			}
			else
			{
				labState.text = UnitySingleton<DataManager>.Instance.GetString(98705);
				bTimeGo = false;
			}
		}
		else
		{
			// An end time of 0, or one already reached, means there is nothing to wait for: string
			// 98705 shows and no timer runs. For example, endtime 1000 at server time 940 starts a
			// 60-second countdown.
			if (bInfo.endtime == 0 || Global.ServerTimeForSecond >= bInfo.endtime)
			{
				labState.text = UnitySingleton<DataManager>.Instance.GetString(98705);
				sprDeath.gameObject.SetActive(false);
				bTimeGo = false;
			}
			else
			{
				bTimeGo = true;
				sprDeath.gameObject.SetActive(true);
				RefreshTime = (int)(bInfo.endtime - Global.ServerTimeForSecond);
				labState.text = MySingleton<Helper>.Instance.SetLastTimeShow(RefreshTime);
			}
		}
		labState.color = Color.white;
		// Type 7 replaces the state set above with the boss level, shown in red when the main
		// player is below BossEnterLv, and stops any countdown.
		if (mbi.BossType == 7)
		{
			labState.text = "LV." + mbi.BossLv;
			labState.color = mbi.BossEnterLv <= UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel ? Color.white : Color.red;
			bTimeGo = false;
		}
		// Type 8 rewrites the state according to BMineOrElite. A value of 6 uses the counter for
		// its map, other positive values blank the line, and 0 matches SLScript against the
		// country variables.
		if (mbi.BossType == 8)
		{
			labState.color = Color.white;
			if (mbi.BMineOrElite == 6)
			{
				if (mbi.MapID == 1002)
				{
					// The counter shows only when the boss has a script name and the counter is
					// positive. Otherwise the line is blank and the death sprite shows.
					if (!string.IsNullOrEmpty(mbi.SLScript) && SYKS_RANBoss1 > 0)
					{
						labState.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900290), SYKS_RANBoss1);
						sprDeath.gameObject.SetActive(false);
					}
					else
					{
						labState.text = string.Empty;
						sprDeath.gameObject.SetActive(true);
					}
				}
				if (mbi.MapID == 1402)
				{
					if (!string.IsNullOrEmpty(mbi.SLScript) && SYKS_RANBoss2 > 0)
					{
						labState.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900290), SYKS_RANBoss2);
						sprDeath.gameObject.SetActive(false);
					}
					else
					{
						labState.text = string.Empty;
						sprDeath.gameObject.SetActive(true);
					}
				}
			}
			if (mbi.BMineOrElite > 0 && mbi.BMineOrElite != 6)
			{
				labState.text = string.Empty;
			}
			else if (mbi.BMineOrElite == 0)
			{
				labState.text = UnitySingleton<DataManager>.Instance.GetString(900293);
				sprDeath.gameObject.SetActive(true);
				// The default is string 900293 with the death sprite. Any of the four variables
				// whose name equals SLScript and whose value is positive switches the line to
				// string 98705 and hides the sprite. Only maps 1002 and 1402 are checked.
				if (mbi.MapID == 1002 && countryInfoList1 != null)
				{
					for (int i = 0; i < 4; ++i)
					{
						if (countryInfoList1[i].szVarName == mbi.SLScript && countryInfoList1[i].nValue > 0)
						{
							labState.text = UnitySingleton<DataManager>.Instance.GetString(98705);
							sprDeath.gameObject.SetActive(false);
						}
					}
				}
				if (mbi.MapID == 1402 && countryInfoList2 != null)
				{
					for (int i = 0; i < 4; ++i)
					{
						if (countryInfoList2[i].szVarName == mbi.SLScript && countryInfoList2[i].nValue > 0)
						{
							labState.text = UnitySingleton<DataManager>.Instance.GetString(98705);
							sprDeath.gameObject.SetActive(false);
						}
					}
				}
			}
		}

		// The selection marker is recomputed on every SetData, so RefreshMe updates it too.
		CheckMe(cID);
	}

	void FixedUpdate()
	{
		// UpdateTime subtracts Time.deltaTime, which equals the fixed step inside FixedUpdate, so
		// one second of countdown spans as many calls as fit in a second.
		UpdateTime();
	}

	void UpdateTime()
	{
		if (bTimeGo)
		{
			useTime -= Time.deltaTime;
			// useTime is reset to exactly 1 rather than keeping the overshoot, so at least one
			// second passes between ticks.
			if (useTime <= 0.0001f)
			{
				useTime = 1f;

				//update show time
				RefreshTime --;
				labState.text = MySingleton<Helper>.Instance.SetLastTimeShow(RefreshTime);

				// At zero, activity bosses fetch the next activity time and keep counting if it is
				// positive. Plain bosses stop, hide the death sprite and show string 98705.
				if (RefreshTime <= 0)
				{
					if (activeID != 0)
					{
						int nextSeconds = UnitySingleton<ActiveManager>.Instance.GetActiveNextTimeByDay(activeID);
						if (nextSeconds > 0)
						{
							RefreshTime = Mathf.Abs(nextSeconds);
							labState.text = MySingleton<Helper>.Instance.SetLastTimeShow(RefreshTime);
						}
						else
						{
							labState.text = UnitySingleton<DataManager>.Instance.GetString(98705);
							bTimeGo = false;
						}
					}
					else
					{
						bTimeGo = false;
						sprDeath.gameObject.SetActive(false);
						labState.text = UnitySingleton<DataManager>.Instance.GetString(98705);
					}
				}
			}
		}
	}

	public void CheckMe(int cID)
	{
		objCheck.SetActive(CurBossID == cID);
	}

	public void RefreshMe(int cID)
	{
		// Rebuilds the entry from current boss data for the stored ID. An entry emptied by Hide
		// has ID 0 and stays hidden.
		if (CurBossID != 0)
		{
			SetData(UnitySingleton<DataManager>.Instance.GetMyBOSSInfo(CurBossID), cID);
		}
	}

	void OnClick()
	{
		// Only positive IDs are published. Type 6 writes UIKFBoss.WantShowBossID, and every other
		// type writes UIWorldBoss.WantShowBossID.
		if (CurBossID > 0)
		{
			if (CurBossType == 6)
			{
				UIKFBoss.WantShowBossID = CurBossID;
			}
			else
			{
				UIWorldBoss.WantShowBossID = CurBossID;
			}
		}
	}

	public void Hide()
	{
		// The IDs are cleared so that RefreshMe and OnClick treat the entry as empty.
		CurBossID = 0;
		CurBossType = 0;
		InitComponent();
		objMainObj.SetActive(false);
	}
}
