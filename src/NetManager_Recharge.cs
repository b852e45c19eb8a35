/*
 * Each handler deserializes the frame body into its message and returns with no effect when that
 * gives null. Otherwise it stores the message in static fields the matching window reads and
 * raises that window's refresh flag, so the window redraws on its own update. Most handlers also
 * recompute the recharge window's red dots.
 */
using System.Collections.Generic;
using Games.Cost;

/// <summary>The recharge promotions' and invitation code's server messages: each is kept where its screen reads it.</summary>
public partial class NetManager
{
    void OnRevelryList(CmdInfo cmd)
    {
        MSGS2C_MC_AQUEST_LIST data = MySerializer.Deserialize<MSGS2C_MC_AQUEST_LIST>(cmd.body);
        if (data == null)
            return;
        // RevelryMsg keeps the whole message for the page, while the fields below are copied into
        // DataManager for code that reads them there.
        UIRevelry.RevelryMsg = data;
        DataManager dm = UnitySingleton<DataManager>.Instance;
        dm.nStartTime = data.nStartTime;
        dm.nEndTime = data.nEndTime;
        dm.nCurTotalPoint = data.nCurTotalPoint;
        // The lists are new and owned by DataManager, but they hold the same row objects as the
        // message's arrays.
        dm.SerRewardList = new List<RewardServerList>(data.rewards);
        dm.SerActiveList = new List<ActiveServerList>(data.actives);
        UIRevelry.IsRefreshUI = true;
        UIRechargeActive.CheckRed();
        UIRechargeActive.bRefreshRed = true;
    }

    void OnRevelryGetReward(CmdInfo cmd)
    {
        MSGS2C_MC_AQUEST_GETREWARD data = MySerializer.Deserialize<MSGS2C_MC_AQUEST_GETREWARD>(cmd.body);
        if (data == null)
            return;
        Item_Award.gMsg = data;
        // The claimed tier is found by its target point and marked taken in DataManager's list; a
        // point that matches no tier changes nothing.
        RewardServerList reward = UnitySingleton<DataManager>.Instance.GetSRewardListByPoint(data.nTargetPoint);
        if (reward != null)
            reward.isGet = 1;
        UIRechargeActive.CheckRed();
        UIRechargeActive.bRefreshRed = true;
    }

    void OnRolloverCount(CmdInfo cmd)
    {
        MSGS2C_MC_FFZ_COUNT data = MySerializer.Deserialize<MSGS2C_MC_FFZ_COUNT>(cmd.body);
        if (data == null)
            return;
        UIRollover.cardsNumMsg = data;
        OnRolloverChanged(false);
    }

    void OnRolloverReceive(CmdInfo cmd)
    {
        MSGS2C_MC_FFZ_RECEIVE data = MySerializer.Deserialize<MSGS2C_MC_FFZ_RECEIVE>(cmd.body);
        if (data == null)
            return;
        UIRollover.cardsInfoMsg = data;
        OnRolloverChanged(true);
    }

    void OnRolloverGoods(CmdInfo cmd)
    {
        MSGS2C_MC__FFZ_GOODS_SHOW data = MySerializer.Deserialize<MSGS2C_MC__FFZ_GOODS_SHOW>(cmd.body);
        if (data == null)
            return;
        UIRollover.showGoodsMsg = data;
        OnRolloverChanged(false);
    }

    void OnRolloverReward(CmdInfo cmd)
    {
        MSGS2C_MC__FFZ_CUMU_REWARD data = MySerializer.Deserialize<MSGS2C_MC__FFZ_CUMU_REWARD>(cmd.body);
        if (data == null)
            return;
        UIRollover.rewardMsg = data;
        OnRolloverChanged(false);
    }

    /// <summary>The card-flip page redraws once all four messages are in; the red dots follow.</summary>
    void OnRolloverChanged(bool cards)
    {
        if (UIRollover.IsMsgNotNull())
        {
            UIRollover.IsRefreshUI = true;
            // OR-ing keeps a pending card refresh: a count, goods or reward message that arrives
            // after a receive message does not cancel it.
            UIRollover.IsRefreshCardInfo |= cards;
        }
        UIRechargeActive.CheckRed();
        UIRechargeActive.bRefreshRed = true;
    }

    void OnCumuInfo(CmdInfo cmd)
    {
        MSGS2C_PRE_CUMUINFO data = MySerializer.Deserialize<MSGS2C_PRE_CUMUINFO>(cmd.body);
        if (data == null)
            return;
        // SetMsg files the message by its bCost and nType, so this one handler serves all four
        // tier pages.
        UIRecActives.SetMsg(data);
        UIRecActives.IsRefreshUI = true;
        UIRechargeActive.CheckRed();
        UIRechargeActive.bRefreshRed = true;
    }

    void OnInviteInfo(CmdInfo cmd)
    {
        MSGS2C_INVITECODE_INFO data = MySerializer.Deserialize<MSGS2C_INVITECODE_INFO>(cmd.body);
        if (data == null)
            return;
        UIInvitation_2018_12_11.infoMsg = data;
        UIInvitation_2018_12_11.IsRefreshUI = true;
        // Only the info message recomputes the invitation red tip; the bind result just stores the
        // message and sets the flag that window reads.
        UIInvitation_2018_12_11.CheckRedTip();
    }

    void OnInviteBindResult(CmdInfo cmd)
    {
        MSGS2C_INVITECODE_BINDRESULT data = MySerializer.Deserialize<MSGS2C_INVITECODE_BINDRESULT>(cmd.body);
        if (data == null)
            return;
        UIInvitation_2018_12_11.rMsg = data;
        UIInvitation_2018_12_11.IsBangDing = true;
    }
}
