using UnityEngine;

/// <summary>
/// Shows one fight property row: a localized name, a description and the main player's current
/// value for that property.
/// </summary>
public class Item_RoleProHelp : MonoBehaviour
{
	private bool bInit;

	private UILabel labInfo;

	private UILabel LabDesc;

	private UILabel labValue;

	private void InitComponent()
	{
		// The three labels are looked up once under this transform on the first SetData call, so
		// they stay null until then.
		if (!bInit)
		{
			bInit = true;
			labInfo = base.transform.FindChild("LabPropertyInfo").GetComponent<UILabel>();
			LabDesc = base.transform.FindChild("LabPropertyDesc").GetComponent<UILabel>();
			labValue = base.transform.FindChild("LabPropertyValue").GetComponent<UILabel>();
		}
	}

	public void SetData(GameBasePropertyInfo gbpi)
	{
		InitComponent();
		labInfo.text = UnitySingleton<DataManager>.Instance.GetString(gbpi.NameIndex);
		LabDesc.text = UnitySingleton<DataManager>.Instance.GetString(gbpi.DescIndex);
		if (gbpi.ServerAddID > 0)
		{
			if (gbpi.isFloat == 1)
			{
				float fValue = gbpi.FloatScale * UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightPropertyF(gbpi.ServerAddID);
				// The raw value is multiplied by FloatScale first; with ShowPercent set to 1, "P1"
				// multiplies by 100 and keeps one decimal, so 0.125 shows as about 12.5%.
				labValue.text = ((gbpi.ShowPercent != 1) ? fValue.ToString() : fValue.ToString("P1"));
			}
			else
			{
				labValue.text = UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightProperty(gbpi.ServerAddID).ToString();
			}
		}
		// A second server ID turns the value into a range, for example "100-150".
		if (gbpi.ServerAddID2 > 0)
		{
			labValue.text += "-";
			if (gbpi.isFloat == 1)
			{
				float fValue2 = gbpi.FloatScale * UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightPropertyF(gbpi.ServerAddID2);
				labValue.text += ((gbpi.ShowPercent != 1) ? fValue2.ToString() : fValue2.ToString("P1"));
			}
			else
			{
				labValue.text += UnitySingleton<PlayerManager>.Instance.MainPlayer.GetPlayerFightProperty(gbpi.ServerAddID2).ToString();
			}
		}
		// Filling the row also makes it visible; Hide turns it off again.
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
