using UnityEngine;

/// <summary>
/// Shows the queued "goods needed" messages one at a time; OK moves to the next.
/// </summary>
public class UITipNeedGoods : UIWindow
{
    UILabel labText;

    void Awake()
    {
        labText = transform.FindChild("Label").GetComponent<UILabel>();
    }

    public override void Show()
    {
        base.Show();
        MyMessageNeedGoodsInfo info = Global.GetOneNeedGoodsMessage();
        if (info != null)
        {
            labText.text = info.text;
            Debug.Log("[NeedGoods] " + info.text);
        }
    }

    public void OnClickOK()
    {
        if (Global.HaveNextNeedGoodsMessage())
            Show();
        else
            Hide();
    }
}
