/*
 * Displays one HongBaoGetInfo record: SetData looks up child widgets once, fills head icon, name
 * and value, shows the win sprite only when IsBest, then activates the object; Hide deactivates
 * it.
 */
using UnityEngine;

public class ItemHongBaoGet : MonoBehaviour
{
    private UISprite win;
    private UISprite head;
    private UILabel labName;
    private UILabel labCount;
    private bool bInit = false;

    public void SetData(HongBaoGetInfo info)
    {
        Init();
        // Null info leaves visibility and earlier contents unchanged.
        if (info == null)
        {
            return;
        }
        head.spriteName = Helper.GetHeadIcon(info.occ, (int)info.occstage);
        win.enabled = info.IsBest;
        labName.text = info.name;
        labCount.text = info.value.ToString();
        this.gameObject.SetActive(true);
    }

    void Init()
    {
        // Child lookup runs only on the first call.
        if (bInit) return;
        bInit = true;
        head = transform.FindChild("head").GetComponent<UISprite>();
        win = transform.FindChild("win").GetComponent<UISprite>();
        labName = transform.FindChild("labName").GetComponent<UILabel>();
        labCount = transform.FindChild("labCount").GetComponent<UILabel>();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

}
