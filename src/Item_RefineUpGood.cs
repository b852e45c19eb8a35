/*
 * Fills one refine-upgrade entry from a GRecastUpG record: it shows the stuff item, how many of it
 * the main player holds and a tip string, then on click hands its upgrade type to the static
 * UIRefine.SelectUpType.
 */
using UnityEngine;

public class Item_RefineUpGood : MonoBehaviour {
	Item_Good itemG;
	UILabel labNum;
	UILabel labTip;
	//>0表示可以选中的按钮
	int UseType=0;
	bool bInit=false;

	void InitComponent()
	{
		if(bInit){
			bInit = true;
			return;							
		}
		
		itemG= transform.FindChild("ItemMyGoods").GetComponent<Item_Good>();		
		labNum=transform.FindChild("LabNum").GetComponent<UILabel>();
		labTip=transform.FindChild("LabTip").GetComponent<UILabel>();
		
	}
	/// <summary>
	/// UseType stays 0 until this runs, so earlier clicks change nothing.
	/// </summary>
	public void SetData(GRecastUpG gd)
	{
		this.InitComponent();
		itemG.SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(gd.stuffID),0, false);
		uint counts=UnitySingleton<PlayerManager>.Instance.MainPlayer.GetSameGoodsNum(gd.stuffID);			
		this.labNum.text=counts.ToString ();
		
		labTip.text=UnitySingleton<DataManager>.Instance.GetString(gd.FunTip);			
		UseType=gd.UpType;
	}

	public void OnClick()
	{
		// Zero or negative UpType leaves the current selection untouched.
		if(UseType>0){
		    UIRefine.SelectUpType=UseType;						    
		}
	}
    public void Hide()
    {
        gameObject.SetActive(false);
    }	
}
