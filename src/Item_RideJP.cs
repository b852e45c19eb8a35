/*
 * Displays one ride or genie soul entry: the required item with owned and needed counts, a
 * use-count progress bar, and either the accumulated property bonus or the unmet rank or evolution
 * requirement. SetData derives errorType and the tip text from the player's state. TryToUse later
 * reads them and either sends a feed-soul message or shows the tip. RefreshByID reloads the soul
 * and reruns SetData only for the ID last shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class Item_RideJP : MonoBehaviour
{
	private bool bInit;

	private uint mySoulID = 0u;

	private UILabel labPro;

	private UILabel labNum;

	private int showType = 0;

	private Item_Good itemG;

	private UISlider barNum;

	private int errorType = 0;

	private int goodIndex = 0;

	private string strErrorTip = string.Empty;

	/// <summary>
	/// SetData calls this before touching any widget; bInit limits the child lookups to a single
	/// pass.
	/// </summary>
	private void InitComponent()
	{
		if (!bInit)
		{
			bInit = true;
			barNum = base.transform.FindChild("ProgressNum").GetComponent<UISlider>();
			labPro = base.transform.FindChild("LabProA").GetComponent<UILabel>();
			labNum = base.transform.FindChild("LabUseNum").GetComponent<UILabel>();
			itemG = base.transform.FindChild("ItemMyGoods").GetComponent<Item_Good>();
		}
	}

	public void SetData(RideGenieSoul rs, int sType)
	{
		InitComponent();
		// A non-positive Stuffid hides the entry and returns before any state is reset, so
		// errorType and mySoulID keep whatever the previous call left.
		if (rs.Stuffid <= 0)
		{
			Hide();
			return;
		}
		showType = sType;
		errorType = 0;
		strErrorTip = string.Empty;
		mySoulID = rs.SoulID;
		uint sameGoodsNum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(rs.Stuffid);
		goodIndex = rs.Stuffid;
		itemG.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(rs.Stuffid), 0L, false);
		itemG.SetNumShow(rs.StuffCount, (int)sameGoodsNum);
		// errorType 2 is only provisional: the use-count and requirement checks below overwrite
		// it, so the last failing check decides which tip TryToUse shows.
		if (sameGoodsNum < rs.StuffCount)
		{
			errorType = 2;
		}
		int curUseNum = (showType == 1) ? UnitySingleton<PlayerManager>.Instance.MainPlayer.GetRideSoulNum(rs.SoulID) : UnitySingleton<PlayerManager>.Instance.MainPlayer.GetGenieSoulNum(rs.SoulID);
		labNum.text = curUseNum + "/" + rs.MaxUseNum;
		// With 3 uses of a maximum of 10, the label reads "3/10" and the bar is set to 0.3.
		barNum.value = (float)curUseNum / rs.MaxUseNum;
		if (curUseNum >= rs.MaxUseNum)
		{
			errorType = 1;
			strErrorTip = UnitySingleton<DataManager>.Instance.GetString(501413);
		}
		if (showType == 1)
		{
			if (rs.NeedRideRank > 0 && rs.NeedRideRank > UnitySingleton<PlayerManager>.Instance.MainPlayer.GetMyRideRank())
			{
				labPro.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501420), rs.NeedRideRank);
				strErrorTip = string.Format(UnitySingleton<DataManager>.Instance.GetString(501421), rs.NeedRideRank);
				errorType = 3;
			}
			else
			{
				_setPropertyInfo(rs.proList, curUseNum);
			}
		}
		else if (rs.NeedGenieEvoID > 0 && !UnitySingleton<PlayerManager>.Instance.MainPlayer.GenieEvoIsUnlock(rs.NeedGenieEvoID))
		{
			string genieEvoName = UnitySingleton<DataManager>.Instance.GetGenieEvoName(rs.NeedGenieEvoID);
			labPro.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501530), genieEvoName);
			strErrorTip = string.Format(UnitySingleton<DataManager>.Instance.GetString(501531), genieEvoName);
			errorType = 3;
		}
		else
		{
			_setPropertyInfo(rs.proList, curUseNum);
		}
		base.gameObject.SetActive(true);
	}

	private void _setPropertyInfo(List<PropertyBase> proList, int CurUseNum)
	{
		string text = string.Empty;
		for (int i = 0; i < proList.Count; i++)
		{
			// Each property's per-use value is scaled by the current use count, so a value of 5
			// with 3 uses is formatted as 15. Every entry is followed by a space.
			text = text + UnitySingleton<DataManager>.Instance.GetAddtionProFomatString(proList[i].Type, proList[i].Value * CurUseNum) + " ";
		}
		labPro.text = text;
	}

	public void RefreshByID(uint uID)
	{
		if (uID != mySoulID)
		{
			return;
		}
		RideGenieSoul rideGenieSoul = null;
		if (showType == 1)
		{
			rideGenieSoul = UnitySingleton<DataManager>.Instance.GetRideSoulBySoulID(uID);
		}
		else
		{
			rideGenieSoul = UnitySingleton<DataManager>.Instance.GetGenieSoulBySoulID(uID);
		}
		if (rideGenieSoul != null)
		{
			SetData(rideGenieSoul, showType);
		}
	}

	/// <summary>
	/// Only errorType 0 sends a message, and only when showType is 1 or 2. Type 2 shows a fixed
	/// string, while types 1 and 3 show the tip built in SetData.
	/// </summary>
	public void TryToUse()
	{
		switch (errorType)
		{
		case 0:
			switch (showType)
			{
			case 1:
			{
				MSGC2S_RIDES_FEED_SOUL rideMsg = new MSGC2S_RIDES_FEED_SOUL();
				rideMsg.nSoulID = mySoulID;
				UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(rideMsg));
				break;
			}
			case 2:
			{
				MSGC2S_PET_FEED_SOUL petMsg = new MSGC2S_PET_FEED_SOUL();
				petMsg.nSoulID = mySoulID;
				UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(petMsg));
				break;
			}
			}
			break;
		case 2:
			UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, UnitySingleton<DataManager>.Instance.GetString(501422));
			break;
		case 1:
		case 3:
			UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, strErrorTip);
			break;
		}
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
