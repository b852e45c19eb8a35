using UnityEngine;

/// <summary>
/// Shows the queued messages one at a time; OK moves to the next.
/// </summary>
public class UIMessageTip : UIWindow
{
    UILabel labText;

    void Awake()
    {
        labText = transform.FindChild("Label").GetComponent<UILabel>();
    }

    public void SetMessage(MyMessageInfo info)
    {
        labText.text = info.text;
        Debug.Log("[Message] " + info.text);
    }

    public void OnClickOK()
    {
        UnitySingleton<UIManager>.Instance.TryToShowMessageTip(true);
    }
}
