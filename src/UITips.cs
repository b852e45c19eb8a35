using UnityEngine;

/// <summary>
/// The floating tip: one line of text that fades after a while.
/// </summary>
public class UITips : UIWindow
{
    const float ShowTime = 2f;

    UILabel labTip;
    float hideTime;

    void Awake()
    {
        labTip = transform.FindChild("Label").GetComponent<UILabel>();
    }

    public void SetTip(TIPS_TYPE type, string text)
    {
        labTip.text = text;
        hideTime = Time.time + ShowTime;
        Debug.Log("[Tip] " + text);
    }

    void Update()
    {
        if (Time.time >= hideTime)
            Hide();
    }
}
