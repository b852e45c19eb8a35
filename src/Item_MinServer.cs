/*
 * Shows one server entry. SetData by zone id looks the server up in LoginInfo and passes the
 * result to the ServerInfo overload. That overload writes the name with a status tag, picks the
 * state sprite and lights one role marker per user. Init caches the label, the state sprite and
 * the Role1 to Role3 children.
 */
using UnityEngine;

public class Item_MinServer : MonoBehaviour
{
    private UILabel labname;
    private UISprite spState;
    private bool bInit = false;
    private GameObject[] objRole = new GameObject[3];

    // Use this for initialization
    void Init()
    {
        if (bInit) return;
        labname = transform.FindChild("Label").GetComponent<UILabel>();
        spState = transform.FindChild("sprState").GetComponent<UISprite>();
        for (int i = 0; i < 3; i++)
        {
            objRole[i] = transform.FindChild("Role" + (i + 1).ToString()).gameObject;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void SetData(int zoneid)
    {
        Init();
        SetData(LoginInfo.GetServerInfo(zoneid));
    }

    public void SetData(ServerInfo info)
    {
        Init();
        if (info == null)
            return;
        name = "MinServer" + info.zoneid;
        string strTag = string.Empty;
        // State 0 takes priority over any sign value; a non-zero sign picks a tag string offset
        // from the base id by the sign.
        if (info.state == 0)
        {
            strTag = DataManager.Instance.GetString(150027);
        }
        else if (info.sign != 0)
        {
            strTag = DataManager.Instance.GetString(150028 + info.sign);
        }
        labname.text = info.szName + strTag;
        spState.spriteName = Helper.GetServerStateSprite(info.state);
        for (int i = 0; i < 3; i++)
        {
            objRole[i].SetActive(false);
        }
        // A userNum above three lights only the three markers; zero or a negative value leaves all
        // of them hidden.
        for (int i = 0; i < info.userNum; i++)
        {
            if (i < objRole.Length)
            {
                objRole[i].SetActive(true);
            }
        }
        info = null;
        Show();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
