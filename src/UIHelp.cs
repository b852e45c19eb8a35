using UnityEngine;

/// <summary>
/// The help window: a title and a text.
/// </summary>
public class UIHelp : UIWindow
{
    public void SetHelp(string title, string text, NGUIText.Alignment align)
    {
        transform.FindChild("Lab_Title").GetComponent<UILabel>().text = title;
        UILabel content = transform.FindChild("Lab_Content").GetComponent<UILabel>();
        content.text = text;
        content.alignment = align;
        Debug.Log("[Help] " + title + ": " + text);
    }
}
