/*
 * Fills one attribute row with a name, its current value and, only when the increase is positive,
 * a "+" increase next to a shown sprite, all formatted through DataManager. Child widgets are
 * looked up once, on the first SetData call.
 */
using UnityEngine;

public class Item_WingSUpInfo : MonoBehaviour {
	bool bInit = false;
	UILabel labName;
	GameObject objSpr;
	UILabel labCurValue;
	UILabel labAddValue;
	void InitComoponent()
	{
		if(bInit)
			return;
		bInit = true;
		labName = transform.FindChild("Label_Name").GetComponent<UILabel>();
		labCurValue = transform.FindChild("Label_Cur").GetComponent<UILabel>();
		labAddValue = transform.FindChild("Label_Add").GetComponent<UILabel>();
		objSpr = transform.FindChild("Sprite").gameObject;
	}
	public void SetData(int proIndex,int curV,int AddV)
	{
		InitComoponent();
		this.gameObject.SetActive(true);
		labName.text = UnitySingleton<DataManager>.Instance.GetAddtionProName(proIndex)+":";
		labCurValue.text = UnitySingleton<DataManager>.Instance.GetAddtionProValue(proIndex,curV);
		objSpr.SetActive(AddV > 0);
		// A zero or negative increase clears this label, matching the sprite hidden on the line
		// above.
		labAddValue.text = AddV <= 0?string.Empty:"+"+UnitySingleton<DataManager>.Instance.GetAddtionProValue(proIndex,AddV);
	}
	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
}
