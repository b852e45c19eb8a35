/*
 * Binds a list entry's child labels and two Item_Good slots by child name the first time it is
 * shown, then shows or hides the entry by switching its GameObject on or off.
 */
using UnityEngine;

public class Item_Kfdzlb : MonoBehaviour {

	private  UILabel labLv;
	private UILabel labTime;
	private UILabel labNull;
	private UILabel labJGName;
	private UILabel labFSName;
	/// <summary>
	/// Guard that makes Init run once, so repeated Show calls do not repeat the FindChild lookups.
	/// </summary>
	private bool bInit = false;
	private UILabel labFSNameTM;
	private UILabel labJGNameTM;
	Item_Good[] item_Good = new Item_Good[2];

	private void Init() {

		if (bInit)
			return;
		bInit = true;

		labLv = this.transform.FindChild ("LabLv").GetComponent<UILabel> ();
		labTime = this.transform.FindChild ("LabTime").GetComponent<UILabel> ();
		labJGName = this.transform.FindChild ("LabJGName").GetComponent<UILabel> ();
		labJGNameTM = this.transform.FindChild ("LabJGNameTM").GetComponent<UILabel> ();
		labFSName = this.transform.FindChild ("LabFSName").GetComponent<UILabel> ();
		labFSNameTM = this.transform.FindChild ("LabFSNameTM").GetComponent<UILabel> ();
		labNull = this.transform.FindChild ("LabNull").GetComponent<UILabel> ();
	
	
		for (int i = 0; i < 2; ++i)
		{
			// The i + 1 offset maps index 0 to child "ItemGoods1" and index 1 to "ItemGoods2".
			item_Good [i] = this.transform.FindChild ("ItemGoods" + (i + 1)).GetComponent<Item_Good> ();
		}
	}

	public  void Show(int Type)
	{
		Init ();
		this.gameObject.SetActive(true);

	}  
	
	void FixedUpdate()
	{
	}

	/// <summary>
	/// Hide does not call Init, so the fields stay unbound if Show was never called.
	/// </summary>
	public void Hide() {
		this.gameObject.SetActive(false);
	}


}
