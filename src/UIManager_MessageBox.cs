using Client;
using UnityEngine;

/// <summary>The buttons of the message box: OK only, or OK and Cancel.</summary>
public enum MessageTipType
{
    MessageOK = 0,
    TipCanel = 1,
}

/// <summary>What a message box asks about, handed back to its callback.</summary>
public enum MessageDisposType
{
    NULL = 0,
    BackSlider = 1,
    LoginDelPlayer = 2,
}

/// <summary>The button that closed a message box.</summary>
public enum EBtnType
{
    OK = 0,
    Cancel = 1,
}

namespace Client
{
    /// <summary>Answer of a message box: what it asked, the "don't ask again" check, the button.</summary>
    public delegate void OnMessageEvent(MessageDisposType messageType, bool bCheck, EBtnType Event);
}

/// <summary>The message box and the server-wait mask.</summary>
public partial class UIManager
{
    public void ShowMyMessageTip(MessageTipType type, int textID, MessageDisposType dispType, OnMessageEvent callback = null, string strCheck = null)
    {
        ShowMyMessageTip(type, UnitySingleton<DataManager>.Instance.GetString(textID), dispType, callback, strCheck);
    }

    /// <summary>Shows text with OK (and Cancel for TipCanel); a box with a callback also shows the
    /// "don't ask again" check, labelled strCheck or the default text.</summary>
    public void ShowMyMessageTip(MessageTipType type, string text, MessageDisposType dispType, OnMessageEvent callback = null, string strCheck = null)
    {
        UIMyMessageTip box = Open(UI_ID_NAME.UIMyMessageTip) as UIMyMessageTip;
        box.SetMessage(type, text, dispType, callback, strCheck);
    }

    /// <summary>The mask that blocks input while a request is out; bForce closes it at once.</summary>
    public void ShowServerWait(bool bShow, bool bForce = false)
    {
        if (bShow)
            Open(UI_ID_NAME.UIServerWait);
        else
            CloseWindowByID(UI_ID_NAME.UIServerWait, bForce);
    }
}

/// <summary>The message box window: text, OK, Cancel and the "don't ask again" check.</summary>
public class UIMyMessageTip : UIWindow
{
    OnMessageEvent callback;
    MessageDisposType dispType;
    public bool bCheck;

    public void SetMessage(MessageTipType type, string text, MessageDisposType disp, OnMessageEvent cb, string strCheck)
    {
        callback = cb;
        dispType = disp;
        bCheck = false;
        transform.FindChild("Label").GetComponent<UILabel>().text = text;
        transform.FindChild("btnCancel").gameObject.SetActive(type == MessageTipType.TipCanel);
        transform.FindChild("Check").gameObject.SetActive(cb != null);
        transform.FindChild("Check/sprCheck").gameObject.SetActive(false);
        transform.FindChild("Check/Label").GetComponent<UILabel>().text = strCheck ?? UnitySingleton<DataManager>.Instance.GetString(100201);
        Debug.Log("[Message] " + text);
    }

    public void OnClickCheck()
    {
        bCheck = !bCheck;
        transform.FindChild("Check/sprCheck").gameObject.SetActive(bCheck);
    }

    public void OnClickOK() { Answer(EBtnType.OK); }

    public void OnClickCancel() { Answer(EBtnType.Cancel); }

    void Answer(EBtnType btn)
    {
        OnMessageEvent cb = callback;
        callback = null;
        Hide();
        if (cb != null)
            cb(dispType, bCheck, btn);
    }
}

/// <summary>The mask shown while the client waits for a server's answer.</summary>
public class UIServerWait : UIWindow
{
    public override void Show()
    {
        base.Show();
        Debug.Log("[ServerWait] on");
    }
}
