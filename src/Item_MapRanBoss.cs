/*
 * Places a random boss marker on a map view. It shows the item, resolves the boss record, sets the
 * name label, and maps world x/z to local x/y.
 */
using UnityEngine;

public class Item_MapRanBoss : MonoBehaviour
{
	bool bInit;
	
	UILabel labName;
	
	Transform curPos;
	
	MyBossInfo curInfo = new MyBossInfo ();
	
	private void Init ()
	{
		if (bInit)
		{
			return;
		}
		bInit = true;
		labName = transform.FindChild("LabInfo").GetComponent<UILabel> ();
		curPos =transform;
	}
	
	public void SetData (RandomBossInfo info, float mapSacle)
	{
		Init ();
		gameObject.SetActive (true);
		// A baseIndex of 0 keeps the previous curInfo, which starts as an empty record.
		if (info.baseIndex != 0)
		{
			curInfo = UnitySingleton<DataManager>.Instance.GetMyBOSSInfo (info.baseIndex);
		}
		
		if (curInfo == null)
		{
			return;
		}
		
		labName.text = UnitySingleton<DataManager>.Instance.GetString (curInfo.NameIndex);
		
		Vector3 pos = new Vector3 ();
		pos.x = info.posx;
		pos.y = info.posz;
		
		// For example, posx 200, posz 100 and scale 4 give (50, 25). z is set afterwards, so it is
		// not scaled.
		pos /= mapSacle;
		
		pos.z = -30;
		curPos.localPosition = pos;
	}
	
	public void Hide ()
	{
		gameObject.SetActive (false);
	}
}
