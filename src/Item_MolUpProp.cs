using UnityEngine;

public class Item_MolUpProp : MonoBehaviour {

	private GameObject objUp;
	private UILabel labProInfo;
	private UILabel labProNext;
	/// <summary>
	/// Set on the first InitComponent call so the child lookups run only once.
	/// </summary>
	private bool bInit;
	
	/// <summary>
	/// Show calls this first, so the labels and arrow are found before any use, whatever the call
	/// order.
	/// </summary>
	private void InitComponent()
	{
		if(bInit )
		{
			return;
		}
		
		bInit = true;
		
		labProInfo = transform.FindChild("LabPro").GetComponent<UILabel>();
		labProNext = transform.FindChild("LabNext").GetComponent<UILabel>();
		objUp = transform.FindChild("Sprite").gameObject;
	}
	
	public void Show(int propType,int preValue,int nextValue)
	{
		InitComponent();
		labProInfo.text = DataManager.Instance.GetAddtionProFomatString(propType,preValue);
		// Arrow and next value appear only on a strict increase: 10 to 12 shows them, while 12 to
		// 12 hides the arrow and clears the text.
		if(preValue < nextValue)
		{
			objUp.SetActive(true);
			labProNext.text = DataManager.Instance.GetAddtionProValue(propType,nextValue, 1);
		}
		else
		{
			objUp.SetActive(false);
			labProNext.text = string.Empty;
		}
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
