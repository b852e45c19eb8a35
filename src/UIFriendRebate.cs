using UnityEngine;

/// <summary>
/// The friends' rebate page of the recharge window: the rebate rewards the server sent (myMsg),
/// with a red dot while one is unclaimed.
/// </summary>
public class UIFriendRebate : MonoBehaviour
{
    public static MSGS2C_INVITECODE_ADDREWARD myMsg;
    public static bool IsRefreshList;
    public static bool HaveRedTip;

    /// <summary>A rebate list from the server replaces the one kept.</summary>
    public static MSGS2C_INVITECODE_ADDREWARD addMsg
    {
        get { return myMsg; }
        set { myMsg = value; }
    }

    public static void CheckRedTip()
    {
        HaveRedTip = false;
        for (int i = 0; myMsg != null && i < myMsg.num; i++)
            if (myMsg.data[i].state == 0)
                HaveRedTip = true;
    }

    public void ShowUI()
    {
        gameObject.SetActive(true);
        int count = 0;
        for (int i = 0; myMsg != null && i < myMsg.num; i++)
            if (myMsg.data[i].state == 0)
                count++;
        transform.FindChild("Lab_Count").GetComponent<UILabel>().text = count.ToString();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (IsRefreshList)
        {
            IsRefreshList = false;
            ShowUI();
        }
    }
}
