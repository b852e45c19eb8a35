/*
 * Shows one wing-soul entry: the required material with owned versus needed counts, a use-count
 * bar, and either the bonuses earned so far or a wing-level requirement. SetData records why the
 * soul cannot be fed in errorType, and each later check overwrites an earlier one, so the level
 * check (3) beats the use limit (1), which beats the material shortage (2). TryToUse reads that
 * result to either send a feed request or show the matching tip. RefreshByID reloads the config
 * only for the soul this item holds, so callers can pass any updated ID to every item.
 */
using UnityEngine;
using System.Collections.Generic;

public class Item_WingSoul : MonoBehaviour {
	bool bInit = false;
	uint mySoulID;
	UILabel labPro;
	UILabel labNum;
	Item_Good itemG;
	UISlider barNum;

	int errorType;//0,通过 1，半翅膀使用次数达到上限,2,材料不足，3，翅膀等级不足
	int goodIndex;
	string strErrorTip;
	GameObject objRedTip;
	void InitComponent()
	{
		if(bInit)
			return;
		bInit = true;
		barNum = transform.FindChild("ProgressNum").GetComponent<UISlider>();
		labPro = transform.FindChild("LabProA").GetComponent<UILabel>();
		labNum = transform.FindChild("LabUseNum").GetComponent<UILabel>();
		itemG = transform.FindChild("ItemMyGoods").GetComponent<Item_Good>();
		objRedTip = transform.FindChild("Btn_Use/objRed").gameObject;
	}
	public void SetData(WingSoulInfo rs)
	{
		InitComponent();
		// Returns before errorType and mySoulID are reset, so a hidden item keeps its previous
		// values.
		if(rs.Stuffid <= 0)
		{
			Hide();
			return;
		}
		errorType = 0;
		strErrorTip = string.Empty;
		mySoulID = rs.SoulID;
		uint dwCount = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(rs.Stuffid);
		goodIndex = rs.Stuffid;
		itemG.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(rs.Stuffid),0,false);
		itemG.SetNumShow((int)rs.StuffCount,(int)dwCount);
		if(dwCount < rs.StuffCount)
			errorType = 2;

		uint useNum = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetWingSoulUseNum(rs.SoulID);
		labNum.text = useNum + "/" + rs.MaxUseNum;
		// For example, 3 uses out of 5 fills the bar to 0.6.
		barNum.value = (float)useNum/rs.MaxUseNum;
		if(useNum >= rs.MaxUseNum)
		{
			errorType = 1;
			strErrorTip = UnitySingleton<DataManager>.Instance.GetString(501739);
		}
		
		if(rs.NeedWingLevel > 0 && rs.NeedWingLevel > UnitySingleton<PlayerManager>.Instance.MainPlayer.WingSystemUpLevel)
		{
			labPro.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(501740),rs.NeedWingLevel);
			strErrorTip = string.Format(UnitySingleton<DataManager>.Instance.GetString(501741),rs.NeedWingLevel);
			errorType = 3;
		}
		else
			_setPropertyInfo(rs.proList,useNum);	

		// The red tip appears only when every check passes.
		objRedTip.SetActive(errorType == 0);
		this.gameObject.SetActive(true);
	}
	void _setPropertyInfo(List<wingPropInfo> proList,uint CurUseNum)
	{
		string strInfo = string.Empty;
		for(int i = 0 ; i < proList.Count ; ++i)
		{
			if(!string.IsNullOrEmpty(strInfo))
				strInfo += " ";
			string name = UnitySingleton<DataManager>.Instance.GetAddtionProName(proList[i].Type);
			// The bonus is the per-use value times the uses so far: a value of 10 after 3 uses
			// shows +30, and 0 uses shows +0.
			string value = "+"+UnitySingleton<DataManager>.Instance.GetAddtionProValue(proList[i].Type,(int)(proList[i].Value*CurUseNum),1);
			strInfo += name + value;
		}
		labPro.text = strInfo;
	}
	public void RefreshByID(uint uID)
	{
		if(uID != mySoulID)
			return;
		WingSoulInfo rs = UnitySingleton<DataManager>.Instance.GetWingSoulByID(uID);
		if(rs == null)
			return;
		SetData(rs);
	}
	public void RefreshBySelf()
	{
		// A zero ID means SetData has never stored a soul, so there is nothing to reload.
		if(mySoulID != 0)
			RefreshByID(mySoulID);
	}	
	public void TryToUse()
	{
		switch(errorType)
		{
		case 0:
			MSGC2S_WING_FEED_SOUL Packet = new MSGC2S_WING_FEED_SOUL();
			Packet.nSoulID = mySoulID;
			UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(Packet));
			break;
		case 2:
			// A material shortage never sets strErrorTip, so this case uses its own fixed string.
			UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System,UnitySingleton<DataManager>.Instance.GetString(501422));
			break;
		case 1:
		case 3:
			UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System,strErrorTip);
			break;
		}
	}
	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
}
