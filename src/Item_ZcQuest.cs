/*
 * Fills and updates one daily-target row. SetData caches the server progress record and the target
 * definition, looks up the child widgets once through Init, then fills the name, description,
 * reward and progress bar before calling ShowState to pick which of three state objects is
 * visible. SendMsg requests the reward for the cached target ID.
 */
using UnityEngine;

public class Item_ZcQuest : MonoBehaviour {
	
	int currQID;
	int needValue;

	UILabel labDes;
	UILabel labName;
	UISlider slider;
	GameObject noGet;
	UILabel labSlider;
	GameObject btnGet;
	GameObject yesGet;

	/// <summary>
	/// Keeps the child lookups in Init to a single run, since ShowState also calls Init.
	/// </summary>
	bool bInit = false;
	Item_Good endGoods;
	KFZCDayTarget Curr;

	void Init()
	{
		if(bInit == true)
			return ;
		bInit = true;
		labDes = transform.FindChild("LabDes").GetComponent<UILabel>();
		slider = transform.FindChild("Slider").GetComponent<UISlider>();
		labName = transform.FindChild("LabName").GetComponent<UILabel>();
		endGoods = transform.FindChild("rewardGoods").GetComponent<Item_Good>();
		labSlider = slider.transform.FindChild ("Reduced_value").GetComponent<UILabel> ();

		btnGet = transform.FindChild ("Btn_Get").gameObject;
		yesGet = transform.FindChild ("yetGet").gameObject;
		noGet = transform.FindChild ("Btn_NoGet").gameObject;
	}

	public void SetData(KFDayTarget qInfo , KFZCDayTarget msgInfo)
	{
		// Null input returns before anything is cached, so the row keeps its earlier contents.
		if(qInfo == null || msgInfo == null)
			return ;

        Curr = msgInfo;
        currQID = qInfo.ID;
		Init();

        switch (qInfo.Lv)
        {
            case 1:
                labName.text = UnitySingleton<DataManager>.Instance.GetString(532032);
                break;
            case 2:
                labName.text = UnitySingleton<DataManager>.Instance.GetString(532033);
                break;
            case 3:
                labName.text = UnitySingleton<DataManager>.Instance.GetString(532034);
                break;
            default:
                labName.text = "";
                break;
        }
        // The localized template's first placeholder receives the required value.
        labDes.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(qInfo.needDes), qInfo.NeedValue);
		
		endGoods.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(qInfo.RewardGoodsID), qInfo.RewardHonor, false);

		needValue = qInfo.NeedValue;
		labSlider.text = msgInfo.curvalue + "/" + qInfo.NeedValue;
		// The float cast avoids integer division, so 3 of 10 gives 0.3 rather than 0.
		slider.value = ((float)msgInfo.curvalue / qInfo.NeedValue);
		ShowState();
	}

	public void ShowState()
	{
		Init();
		if(Curr == null)
			return ;
		// An isget of zero means not yet claimed: the claim button shows once curvalue reaches
		// needValue and the locked button shows before that. Any other value shows only the
		// claimed marker.
		if(Curr.isget == 0)
		{
			yesGet.SetActive(false);
			btnGet.SetActive(Curr.curvalue >= needValue);
			noGet.SetActive(Curr.curvalue < needValue);
		}
		else
		{
			yesGet.SetActive(true);
			btnGet.SetActive(false);
			noGet.SetActive(false);
			
		}
	}
	public void SendMsg()
	{

		MSGC2S_MSERVERARENA_DAYTARGET_REWARD msg = new MSGC2S_MSERVERARENA_DAYTARGET_REWARD();
		// Uses the ID cached by the last SetData call that got past its null check.
		msg.targetid = currQID;

		UnitySingleton<NetManager>.Instance.GetGameNet().Send( MySerializer.Serialize(msg));
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
