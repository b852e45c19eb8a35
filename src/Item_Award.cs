/*
 * Shows one points-threshold reward row: SetData reads the row's target points and the player's
 * total points, fills five goods slots and sets which of the not-reached marker, claim button or
 * claimed marker shows. _SendGetMsg asks the server for the reward at this row's target, and
 * FixedUpdate reruns the button state through the shared static message field so the row can
 * change after a reply.
 */
using UnityEngine;
using ProtoBuf;
using scprotocol;

// 奖励物品

public class Item_Award : MonoBehaviour
{

    private UILabel labInfo;
    private GameObject objIsGet;
    private int curPointValue;
    private GameObject btnGet;
    private GameObject objNotReach;
    private bool bInit;
    private int curNeedPoint;
    private bool IsRefreshAwardData;

    private Item_Good[] goods = new Item_Good[5];

    private RewardServerList rewSL;

    /// <summary>
    /// Shared by every row; whenever it is non-null, IsRefreshByMsg marks the row for a button
    /// refresh.
    /// </summary>
    public static MSGS2C_MC_AQUEST_GETREWARD gMsg = new MSGS2C_MC_AQUEST_GETREWARD();

    void Init()
    {
        if (bInit) return;
        bInit = true;

        labInfo = transform.FindChild("LabInfo").GetComponent<UILabel>();
        objIsGet = transform.FindChild("IsGet").gameObject;
        objNotReach = transform.FindChild("IsReach").gameObject;
        btnGet = transform.FindChild("Btn_GetReward").gameObject;

        for (int i = 0; i < 5; i++)
        {
            goods[i] = transform.FindChild("ItemRW_" + (i + 1)).GetComponent<Item_Good>();
        }
    }

    private void IsRefreshByMsg()
    {
        if (gMsg == null)  return;

        if (gMsg != null)
            IsRefreshAwardData = true;
    }



    public void SetData(RewardServerList reSL)
    {
        Init();

        curNeedPoint = reSL.nTargetPoint;
        curPointValue = UnitySingleton<DataManager>.Instance.nCurTotalPoint;
        labInfo.text = string.Format(UnitySingleton<DataManager>.Instance.GetString(900155), reSL.nTargetPoint);

        // A goods index of 0 marks an empty slot; the server list must hold at least five entries.
        for (int i = 0; i < 5; i++)
        {
            if (reSL.serverGoods[i].nGoodsIndex == 0)
            {
                goods[i].ShowEmpty();
            }
            else
            {
                goods[i].SetData(UnitySingleton<GoodsManager>.Instance.GetGoods(reSL.serverGoods[i].nGoodsIndex), reSL.serverGoods[i].nGoodsNum);
            }
        }

        SetBtnShow();

        gameObject.SetActive(true);
    }

    public void _SendGetMsg()
    {
        MSGC2S_MC_AQUEST_GETREWARD msg = new MSGC2S_MC_AQUEST_GETREWARD();
        msg.nTargetPoint = curNeedPoint;

        UnitySingleton<NetManager>.Instance.GetGameNet().Send(MySerializer.Serialize(msg));
    }

    private void SetBtnShow()
    {
        // State comes from DataManager's stored entry for this target, not the one passed to
        // SetData, so a refresh sees a changed isGet. With 80 points and target 100 only the
        // not-reached marker shows; at 100 with isGet 0 only the button shows, and with isGet 1
        // the claimed marker shows.
        rewSL = UnitySingleton<DataManager>.Instance.GetSRewardListByPoint(curNeedPoint);
        objNotReach.SetActive(curPointValue < rewSL.nTargetPoint);
        btnGet.SetActive(curPointValue >= rewSL.nTargetPoint && rewSL.isGet < 1);
        objIsGet.SetActive(rewSL.isGet == 1);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }



    /// <summary>
    /// Checks the flag each physics step and clears it before redrawing, so one mark gives one
    /// redraw.
    /// </summary>
    void FixedUpdate()
    {
        IsRefreshByMsg();

        if (IsRefreshAwardData)
        {
            IsRefreshAwardData = false;
            SetBtnShow();
        }
    }
}
