using System.Collections;
using UnityEngine;

/// <summary>The publisher's account web API (AccountURL in the base config): SMS codes and the
/// account kept after a password reset. Requests are signed with MD5 over their fields and the key.</summary>
public class TTSDK
{
    public const string MystrTTKey = "tt_client_key";
    public static string gID { get { return SDKManager.gm_cid; } }
    public static string uaid { get { return SDKManager.channelID; } }
    public static string uwid { get { return SDKManager.uwid; } }

    /// <summary>From the base config (BaseData).</summary>
    public static string AccountURL = string.Empty;

    /// <summary>Asks the API to text a code to the phone (type 2: password reset); on success the
    /// reset screen starts its countdown.</summary>
    public static void GetMobileCode(string phone, int type, string account)
    {
        long ts = Helper.GetUTCTime();
        WWWForm form = new WWWForm();
        form.AddField("name", account);
        form.AddField("phone", phone);
        form.AddField("type", type);
        form.AddField("ts", ts.ToString());
        form.AddField("gid", gID);
        form.AddField("uaid", uaid);
        form.AddField("uwid", uwid);
        form.AddField("sign", Helper.MD5(account + phone + type + ts + gID + uaid + uwid + MystrTTKey));
        UnitySingleton<App>.Instance.StartCoroutine(SendGetCode(form));
    }

    static IEnumerator SendGetCode(WWWForm form)
    {
        WWW www = new WWW(AccountURL + "api/user.php?act=5", form);
        yield return www;
        if (www.error != null)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160251, MessageDisposType.NULL);
            yield break;
        }
        Hashtable result = MyJson.jsonDecode(www.text) as Hashtable;
        if (result != null && result.Contains("s") && result["s"].ToString() == "6000")
            UITTFindPW.bSendMessageSuccess = true;
        else
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160206, MessageDisposType.NULL);
    }

    /// <summary>Keeps the account's new password (MD5) for the next login.</summary>
    public static void changeAccPW(string uname, string pw, string uid)
    {
        LocalSetting.SetString("TTAccount", uname);
        LocalSetting.SetString("TTPassword", pw);
        LocalSetting.SetString("TTUid", uid);
        if (LOG.Log)
            Debug.Log("TTSDK: password changed for " + uname);
    }
}
