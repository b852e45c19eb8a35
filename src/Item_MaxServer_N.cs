/*
 * A list entry that shows one zone's name and marks it when its id matches the selected id. Its
 * children are found on the first SetData, so an earlier SetCheck changes nothing.
 */
using UnityEngine;
using Protocol;

public class Item_MaxServer_N : MonoBehaviour
{
    private int nowZoneID;      //选择的区

    private UILabel labname;
    private bool bInit = false;
    private GameObject objCheck = null;

    private void Init()
    {
        if (bInit)
            return;
        bInit = true;
        labname = transform.FindChild("Label").GetComponent<UILabel>();
        objCheck =  transform.FindChild("Check").gameObject;
    }

    //zID区id，cID当前已选的区id
    public void SetData(int zID, int cID)
    {
        Init();
        nowZoneID = zID;
        // Ids -2 and -1 skip the zone lookup and each show a fixed string from DataManager.
        if (nowZoneID == -2)
            labname.text = UnitySingleton<DataManager>.Instance.GetString(100003);
        else if (nowZoneID == -1)
            labname.text = UnitySingleton<DataManager>.Instance.GetString(100004);
        else
        {
            string strZoneName = LoginInfo.GetZoneName(nowZoneID);
            // A missing or empty name blanks the label so text from an earlier SetData does not
            // stay.
            if (!string.IsNullOrEmpty(strZoneName))
                labname.text = strZoneName;
            else
                labname.text = string.Empty;
        }
        SetCheck(cID);
        gameObject.SetActive(true);
    }

    public int GetMyZoneID()
    {
        return nowZoneID;
    }

    public void SetCheck(int cID)
    {
        if (bInit)
            objCheck.SetActive(cID == nowZoneID);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
