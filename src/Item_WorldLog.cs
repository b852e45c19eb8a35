/*
 * Shows one line of a world drop log, formatted from the time, player, map, monster and item
 * names. The row keeps the dropped item so that a click on the link inside the label can open that
 * item's tooltip.
 */
using UnityEngine;

public class Item_WorldLog : MonoBehaviour
{
    Goods gs;
    //control
    bool bInit = false;
    UILabel labInfo = null;
    GameObject objInTop = null;

	public void SetData(MyServerWorldLogInfo info)
	{
		InitComponent();
		gameObject.SetActive(true);

		gs = info.gs;
		objInTop.SetActive(info.dropTop == 1);
		// Top entries show the InTop marker and narrow the label from 1059 to 974 to leave room
		// for it.
		labInfo.width = info.dropTop != 1 ? 1059 : 974;

		string sTime = Helper.GetUTCTime(info.time).ToString("yyyy-MM-dd HH:mm:ss");
		string mapName = UnitySingleton<DataManager>.Instance.GetString(info.mapNameID);
		string monName = UnitySingleton<DataManager>.Instance.GetString(info.monsterNameID);
		string itemName = UnitySingleton<GoodsManager>.Instance.GetGoodsName(info.gs.OrgName, true);
		labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(801373),sTime, info.playerName, mapName, monName, itemName);
	}

	void InitComponent()
	{
		if (bInit)
		{
			return;
		}
		bInit = true;

		labInfo = transform.FindChild("LabInfo").GetComponent<UILabel>();
        objInTop = transform.FindChild("InTop").gameObject;
    }

	//method
	void OnClick()
	{
		if (labInfo != null)
		{
			// Takes the link under the last click position. Only the link ShowMyGood opens the
			// stored item, and Hide clears the item, so a hidden row opens nothing.
			string url = labInfo.GetUrlAtPosition(UICamera.lastWorldPosition);
			
			if(string.IsNullOrEmpty(url))
			{
				return;
			}
			if (url.Equals("ShowMyGood") && gs != null)
			{
			    UnitySingleton<UIManager>.Instance.ShowGoodsTip(gs, GoodsPosType.OtherDefault, null);
			}
		}
    }

    public void Hide()
    {
        gs = null;
        gameObject.SetActive(false);
    }
}
