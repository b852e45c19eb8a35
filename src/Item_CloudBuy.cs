/*
 * Shows one cloud-buy log row with the player's name, the reward time as server time and the
 * rewarded goods with their count, and activates the row on SetData or deactivates it on Hide.
 */
using UnityEngine;
using System;

public class Item_CloudBuy : MonoBehaviour
{
    private bool bInit = false;

    private UILabel labTime;
    private UILabel labName;
    private Item_Good itemBigReward;

    /// <summary>
    /// Caches child components lazily, once, on the first SetData.
    /// </summary>
    void InitComponent()
    {
        if (bInit)
        {
            return;
        }
        bInit = true;

        itemBigReward = transform.FindChild("ItemMyGoods").GetComponent<Item_Good>();
        labTime = transform.FindChild("LabTime").GetComponent<UILabel>();
        labName = transform.FindChild("LabName").GetComponent<UILabel>();
    }

    public void SetData(CloudBuyLogInfo cbli)
    {
        InitComponent();

        gameObject.SetActive(true);
        labName.text = cbli.rolename;

        // The cast comes before the multiply, so the product is computed in 64 bits.
        DateTime time = Helper.GetServerUTCTime((Int64)cbli.rewardtime*1000);
        labTime.text = time.ToString("yyyy-MM-dd HH:mm:ss");

        itemBigReward.SetData(GoodsManager.Instance.GetGoods((int)cbli.speindex), cbli.specount);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
