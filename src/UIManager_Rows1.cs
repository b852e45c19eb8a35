using UnityEngine;

/// <summary>The no-goods tip.</summary>
public partial class UIManager
{
    // issue 3 replaces this with the goods tip
    public void ShowNoGoodTip(int goodIndex, int num, string strTip)
    {
        if (LOG.Log)
            Debug.Log("[GoodsTip] " + UnitySingleton<GoodsManager>.Instance.GetGoodsName(goodIndex, false) + (string.IsNullOrEmpty(strTip) ? "" : " " + strTip));
    }
}
