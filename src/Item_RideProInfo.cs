/*
 * Fills one property row with its name and current value. The bonus sprite and a "+" value appear
 * only when the added amount is positive. SetData looks up the child widgets on first use and
 * activates the row; Hide deactivates it.
 */
using UnityEngine;

public class Item_RideProInfo : MonoBehaviour
{
	private bool bInit;

	private UILabel labName;

	private GameObject objSpr;

	private UILabel labCurValue;

	private UILabel labAddValue;

	private void InitComoponent()
	{
		if (!bInit)
		{
			bInit = true;
			labName = base.transform.FindChild("Label_Name").GetComponent<UILabel>();
			labCurValue = base.transform.FindChild("Label_Cur").GetComponent<UILabel>();
			labAddValue = base.transform.FindChild("Label_Add").GetComponent<UILabel>();
			objSpr = base.transform.FindChild("Sprite").gameObject;
		}
	}

	public void SetData(int proIndex, int curV, int AddV)
	{
		InitComoponent();
		base.gameObject.SetActive(true);
		labName.text = UnitySingleton<DataManager>.Instance.GetAddtionProName(proIndex);
		labCurValue.text = UnitySingleton<DataManager>.Instance.GetAddtionProValue(proIndex, curV, 0);
		objSpr.SetActive((AddV > 0) ? true : false);
		labAddValue.text = ((AddV <= 0) ? string.Empty : ("+" + UnitySingleton<DataManager>.Instance.GetAddtionProValue(proIndex, AddV, 0)));
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
