/*
 * Resets a password through TTSDK. The user first requests a verification code for an account and
 * an 11-character phone number, then submits the code and a new password. Once bSendMessageSuccess
 * is set, FixedUpdate consumes it and starts a 60-second cooldown that UpdateClickTime counts down
 * on the button label. SendFindKey validates the fields, hashes and signs the request and posts
 * it. SendChangPW maps the JSON status to either saving the new credentials or an error tip.
 */
using UnityEngine;
using System.Collections;

public class UITTFindPW : MonoBehaviour
{
    /// <summary>
    /// When canOnClick is false a cooldown is running: clickTime holds the seconds left and useTime
    /// the part of the current second still to elapse.
    /// </summary>
    private bool canOnClick = true;
    private int clickTime = 60;
    private float useTime = 1.0f;
    private UIInput iAcc;
    private UIInput iCode;
    private UIInput iPassword;
    private bool bInit = false;
    private UIInput iPhoneNum;
    private UILabel labBtnGetTip;
    /// <summary>
    /// Static, so it can be raised without a reference to this panel; FixedUpdate resets it when it
    /// starts the cooldown.
    /// </summary>
    public static bool bSendMessageSuccess = false;
    private void UpdateClickTime() 
    {
        if (!canOnClick)
        {
            // Each time useTime drops to 0.01 or below, one second comes off clickTime and the
            // label shows the rest, for example 59s after the first second.
            useTime -= Time.deltaTime;
            if (useTime <= 0.01f)
            {
                useTime = 1.0f;
                --clickTime;
                labBtnGetTip.text = clickTime + "s";
                // At zero the counter goes back to 60 and the button shows its normal text again.
                if (clickTime <= 0)
                { 
                    clickTime = 60;
                    canOnClick = true;
                    labBtnGetTip.text = DataManager.Instance.GetString(160212);
                }
            }
        }
    }

    void FixedUpdate() 
    {
        // The flag is consumed once: it is cleared and the button is locked, so the countdown runs
        // from the current clickTime.
        if (bSendMessageSuccess) 
        {
            bSendMessageSuccess = false;
            canOnClick = false;
        }
        UpdateClickTime();
    }
    public void SendGetCode() {
        if (!canOnClick)
            return;
        if (string.IsNullOrEmpty(iAcc.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160241, MessageDisposType.NULL);
            return;
        }
        if (string.IsNullOrEmpty(iPhoneNum.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160246, MessageDisposType.NULL);
            return;
        }
        // The phone number must be exactly 11 characters; its content is not checked to be digits.
        if (iPhoneNum.value.Length != 11)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160210, MessageDisposType.NULL);
            return;
        }
        // Only sends the request; the cooldown starts later, when FixedUpdate sees
        // bSendMessageSuccess.
        TTSDK.GetMobileCode(iPhoneNum.value, 2, iAcc.value);
    }
    private void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        // The input fields are only assigned here, so SendGetCode and SendFindKey need Show to
        // have run first.
        iAcc = transform.FindChild("iAcc").GetComponent<UIInput>();
        iPhoneNum = transform.FindChild("iPhoneNum").GetComponent<UIInput>();
        iPassword = transform.FindChild("iPassword1").GetComponent<UIInput>();
        iCode = transform.FindChild("iCode").GetComponent<UIInput>();
        labBtnGetTip = transform.FindChild("btnGetCode/LabTip").GetComponent<UILabel>();
    }
    public void Show()
    {
        gameObject.SetActive(true);
        InitComponent();
        if (canOnClick)
            labBtnGetTip.text = DataManager.Instance.GetString(160212);
        else {
            labBtnGetTip.text = clickTime + "s";
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void AddCommonInfo(ref WWWForm rForm)
    {
        rForm.AddField("ts", Helper.GetUTCTime().ToString());
        rForm.AddField("gid", TTSDK.gID);
        rForm.AddField("uaid", TTSDK.uaid);
        rForm.AddField("uwid", TTSDK.uwid);
    }

    public void SendFindKey()
    {
        if (string.IsNullOrEmpty(iAcc.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160241, MessageDisposType.NULL);
            return;
        }
        if (string.IsNullOrEmpty(iPhoneNum.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160242, MessageDisposType.NULL);
            return;
        }
        if (iPhoneNum.value.Length != 11)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160210, MessageDisposType.NULL);
            return;
        }
        if (string.IsNullOrEmpty(iCode.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160243, MessageDisposType.NULL);
            return;
        }
        if (string.IsNullOrEmpty(iPassword.value))
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, 160244, MessageDisposType.NULL);
            return;
        }
        // Lengths from 6 to 20 inclusive pass; 5 or 21 characters show the length message.
        if (iPassword.value.Length < 6 || iPassword.value.Length>20)
        {
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, DataManager.Instance.GetString(160237), MessageDisposType.NULL);
            return;
        }
        var form = new WWWForm();
        // Only the MD5 hash of the password is sent, and the same hash is passed on to
        // SendChangPW.
        string strPW = Helper.MD5(iPassword.value);
            // Joins account, phone, code, hashed password, UTC time, the three TTSDK ids and the
            // TTSDK key in this order before hashing; changing the order or any field changes the
            // signature.
            string signstr = Helper.MD5(iAcc.value + iPhoneNum.value + iCode.value + strPW + Helper.GetUTCTime() + TTSDK.gID + TTSDK.uaid + TTSDK.uwid + TTSDK.MystrTTKey);

        form.AddField("name", iAcc.value);
        form.AddField("phone", iPhoneNum.value);
        form.AddField("code", iCode.value);
        form.AddField("pwd", strPW);
        AddCommonInfo(ref form);
        form.AddField("sign", signstr);
        // Started on the App singleton, so the request still completes if this panel is
        // deactivated.
        UnitySingleton<App>.Instance.StartCoroutine(SendChangPW(form, strPW));
    }

    IEnumerator SendChangPW(WWWForm form,string pw)
    {
        string url = string.Empty;
        UnitySingleton<UIManager>.Instance.ShowServerWait(true);
        url = TTSDK.AccountURL + "api/user.php?act=6";
        var _www = new WWW(url, form);
        yield return _www;
        // A transport error shows a generic failure tip and stops without parsing the body.
        if (_www.error != null)
        {
            Debug.LogError("Error Post error " + _www.error);
            UnitySingleton<UIManager>.Instance.ShowServerWait(false, true);
            UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, DataManager.Instance.GetString(160251), MessageDisposType.NULL);
            yield break;
        }
        Hashtable result = MyJson.jsonDecode(_www.text) as Hashtable;
        UnitySingleton<UIManager>.Instance.ShowServerWait(false,true);
        Debug.LogError(_www.text);
        // The reply must decode to a JSON object with an s status; anything else ends silently
        // after the wait indicator is hidden.
        if (result != null && result.Contains("s"))
        {
            string message = result["s"].ToString();
            // Statuses arrive as strings, and codes not listed here produce no message.
            switch (message)
            {
                case "6000":
                    // On success, when d is present its uname and uid go with the hashed password
                    // to TTSDK.changeAccPW; then the login controller is flagged.
                    if (result.ContainsKey("d"))
                    {
                        Hashtable finalInfo = result["d"] as Hashtable;
                         TTSDK.changeAccPW(finalInfo["uname"].ToString() , pw , finalInfo["uid"].ToString());
                    }
                    UITTLoginCtrl.findPWSuccess = true;
                    // A running cooldown then ends at its next one-second tick, because the
                    // decrement yields -1 and the check at zero or below resets it.
                    clickTime = 0;
                    break;
                case "6001":
                case "6002":
                case "6003":
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, DataManager.Instance.GetString(160206), MessageDisposType.NULL);
                    break;
                case "6004":
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, DataManager.Instance.GetString(160223), MessageDisposType.NULL);
                    break;
                case "6005":
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, DataManager.Instance.GetString(160224), MessageDisposType.NULL);
                    break;
                case "6006":
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, DataManager.Instance.GetString(160215), MessageDisposType.NULL);
                    break;
                case "6007":
                    UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, DataManager.Instance.GetString(160225), MessageDisposType.NULL);
                    break;
                case "6008":
                        UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, DataManager.Instance.GetString(160226), MessageDisposType.NULL);
                    break;
            }
        }
    }
}
