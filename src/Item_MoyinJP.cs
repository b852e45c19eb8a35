/*
 * Fills one row from a MoYinJinPoConfigList entry and shows it, or hides the row. The sprite and
 * labels are found once, on the first Show or Hide, so either of them may be called first.
 */
using UnityEngine;

/// <summary>A row of the inscription soul list: the soul's icon, name and description.</summary>
public class Item_MoyinJP : MonoBehaviour
{
    bool bInit = false;
    UISprite sprIcon;
    UILabel lab_Name;
    UILabel lab_Des;

    void Init()
    {
        if (bInit)
            return;
        bInit = true;
        sprIcon = transform.FindChild("SprIcon").GetComponent<UISprite>();
        lab_Name = transform.FindChild("Lab_Name").GetComponent<UILabel>();
        lab_Des = transform.FindChild("Lab_Des").GetComponent<UILabel>();
    }

    public void Show(MoYinJinPoConfigList info)
    {
        Init();
        DataManager dm = UnitySingleton<DataManager>.Instance;
        sprIcon.spriteName = info.Icon;
        // NameID and DesID are text ids, resolved through DataManager's string table each time the
        // row is shown.
        lab_Name.text = dm.GetString(info.NameID);
        lab_Des.text = dm.GetString(info.DesID);
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        Init();
        gameObject.SetActive(false);
    }
}
