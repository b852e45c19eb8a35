/*
 * Displays one boss entry on a map. SetData caches the child widgets once, writes the monster's
 * display name and level into the label, and looks up a boss ID. SetBossState then switches
 * between the killed and alive markers using server time and shows the item. SetBossState can be
 * called again later to refresh the markers.
 */
using UnityEngine;

public class Item_MapBoss : MonoBehaviour {
	
	bool bInit;
	
	int myBossID;
	
	UILabel labInfo;
	
	string strMyName;
	
	GameObject objAlive;
	
	GameObject objIsKill;
	
	private void InitComponent ()
	{
		if (bInit)
		{
			return;
		}
		bInit = true;
		labInfo = transform.FindChild("LabInfo").GetComponent<UILabel> ();
		objIsKill = transform.FindChild("ObjKilled").gameObject;
		objAlive = transform.FindChild("Sprite").gameObject;;
	}
	
	public void SetData(MonsterDistribute mdb)
	{
		InitComponent();
		strMyName = mdb.orgname;
		MonsterBase mb = UnitySingleton<DataManager>.Instance.GetMonster(mdb.orgname);
		labInfo.text = mb == null ? string.Empty : UnitySingleton<DataManager>.Instance.GetString(mb.baseProperty.nDisName) + "\nLV."+mdb.level.ToString();
		myBossID = UnitySingleton<DataManager>.Instance.GetMyBossID(mdb.orgname);
		SetBossState();
		
	}
	
	public void SetBossState ()
	{
		// An ID of 0 leaves the markers and the item's active state untouched.
		if (myBossID == 0)
		{
			return;
		}
		
		BossServerInfo bsi = UnitySingleton<ActiveManager>.Instance.GetBossServerData((uint)myBossID);
		// Exactly one marker is active. Killed shows only while endtime is set and still ahead;
		// endtime 0 or a passed endtime shows alive.
		objIsKill.SetActive (bsi.endtime > 0 && Global.ServerTimeForSecond < bsi.endtime);
		objAlive.SetActive (bsi.endtime == 0 || Global.ServerTimeForSecond >= bsi.endtime);
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive (false);
	}
}
