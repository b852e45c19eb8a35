/*
 * A list entry that labels a zone with the block of server numbers it covers and marks it when it
 * is the selected zone. Init finds the child label and mark on the first SetData, so SetCheck does
 * nothing before that.
 */
using UnityEngine;
using Protocol;

public class Item_MaxServer_Min : MonoBehaviour
{
    private const int OneMaxServerNum = 10;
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
        objCheck = transform.FindChild("check").gameObject;
    }

    //zID区id，cID当前已选的区id
    public void SetData(int zID, int cID)
    {
        Init();
        nowZoneID = zID;
        // Zones cover OneMaxServerNum numbers each from 1 up; zID 2 shows 21 and 30.
        labname.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(500242),
                                    (zID * OneMaxServerNum + 1).ToString(),
                                    ((zID + 1) * OneMaxServerNum).ToString());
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
