/*
 * Exercises the recharge-promotion window: promotion data is pushed through ClientFixture.Server,
 * the window is opened or single row components are built, and the test checks the tabs, labels,
 * red tips and buttons shown and the requests sent back, read as "name json" strings through
 * ClientFixture.WaitSent. Reset puts each test on the same footing: window closed, cached
 * promotion messages dropped, Global.ServerTime set from the real clock, player at level 40 and
 * the sent log cleared. Send has no receipt wait, so it pumps frames with short sleeps while the
 * message crosses threads.
 */
using System;
using Games.Cost;
using scprotocol;
using UnityEngine;
using Xunit;

[Collection("Client")]
public class RechargeTests
{
    static UIManager UI { get { return UnitySingleton<UIManager>.Instance; } }
    /// <summary>
    /// Event start and end times are built from this real clock, matching the server time Reset
    /// sets, so "one hour ago" holds on both sides.
    /// </summary>
    static uint Now { get { return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

    /// <summary>Closes the window and forgets every promotion message, as at a new login.</summary>
    static void Reset()
    {
        UI.CloseWindowByID(UI_ID_NAME.UIRechargeSystem, true);
        Engine.RunFrames(1);
        UIRechargeActive.ClearAllUIData();
        UIFriendRebate.myMsg = null;
        // ServerTime is kept in milliseconds while the messages carry seconds; event visibility is
        // judged against it.
        Global.ServerTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        // Level 40 is above the level 30 the card-flip tab needs, so only the locked-tab test
        // lowers it.
        UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel = 40;
        // Clearing the sent log lets WaitSent find only requests this test caused.
        ClientFixture.ClearSent();
    }

    static Transform Win { get { return UI.GetWindow(UI_ID_NAME.UIRechargeSystem).transform; } }
    static bool Active(string path) { return Win.FindChild(path).gameObject.activeSelf; }
    static T Find<T>(string path) where T : Component { return Win.FindChild(path).GetComponent<T>(); }
    static void Send(object msg)
    {
        ClientFixture.Server.Send(msg);
        // Ten rounds of a 10 ms sleep and two frames give about 100 ms and 20 frames; a message
        // not handled in that time will not have been seen by the assertions.
        for (int i = 0; i < 10; i++) { System.Threading.Thread.Sleep(10); Engine.RunFrames(2); }
    }

    static void Click(string tab) { Win.GetComponent<UIRechargeActive>()._OnClick(tab); }

    /// <summary>
    /// One reward slot is filled and the other four stay zero, since the tier arrays are always
    /// five long.
    /// </summary>
    static AccumulateInfo Tier(int id, uint need, int flag = 0)
    {
        return new AccumulateInfo { nID = id, nNeedRecharge = need, flag = flag, nGoodsIndex = new uint[] { 10001, 0, 0, 0, 0 }, nGoodsCount = new[] { 2, 0, 0, 0, 0 } };
    }

    /// <summary>
    /// Five slots as the reward arrays expect; only the first holds goods, count 3.
    /// </summary>
    static ServerGoods[] Goods5() { return new[] { new ServerGoods { nGoodsIndex = 10001, nGoodsNum = 3 }, new ServerGoods(), new ServerGoods(), new ServerGoods(), new ServerGoods() }; }

    [Fact]
    public void WindowShowsArrivedTabsOpensTheFirstAndFollowsGoWay()
    {
        Reset();
        // nType 1 is the daily recharge (600 against 500, reached) and nType 0 the cumulative one
        // (100 against 500, not reached).
        Send(new MSGS2C_PRE_CUMUINFO { nType = 1, nCurValue = 600, data = new[] { Tier(1, 500), Tier(2, 1000) } });
        Send(new MSGS2C_PRE_CUMUINFO { nType = 0, nCurValue = 100, data = new[] { Tier(3, 500) } });
        UI.Open(UI_ID_NAME.UIRechargeSystem);
        // Opening the window requests the data of the first visible tab, the daily one.
        Assert.Equal("MSGC2S_PRE_QUESTCUMURECHARGEINFO {\"nType\":1}", ClientFixture.WaitSent("MSGC2S_PRE_QUESTCUMURECHARGEINFO"));
        Assert.True(Active("Toggles/Toggle_DayRecharge") && Active("Toggles/Toggle_TRecharge"));
        Assert.False(Active("Toggles/Toggle_DayCost") || Active("Toggles/Toggle_Revelry") || Active("Toggles/Toggle_FFZ"));
        // Hidden tabs take no room, so the cumulative tab moves up to the second place at y -90.
        Assert.Equal(new Vector3(0, -90, 0), Win.FindChild("Toggles/Toggle_TRecharge").localPosition);
        // The daily tab has a reached, unclaimed tier and shows a red tip; the cumulative tab has
        // none.
        Assert.True(Active("Toggles/Toggle_DayRecharge/sprRedTip"));
        Assert.False(Active("Toggles/Toggle_TRecharge/sprRedTip"));
        // A reached amount is drawn in green; the row test later shows red for 300 of 500.
        Assert.Equal("Recharged: [96ff00]600/500[-]", Find<UILabel>("UIRecAcitves/Grid/Item_CR0/LabRechargeInfo").text);
        Assert.Equal("Icon_10001 2", Find<UISprite>("UIRecAcitves/Grid/Item_CR0/ItemRW_1/SprIcon").spriteName + " " + Find<UILabel>("UIRecAcitves/Grid/Item_CR0/ItemRW_1/Lab_N").text);
        // Tier 2 needs 1000 against 600 recharged, so no claim button.
        Assert.False(Active("UIRecAcitves/Grid/Item_CR1/Btn_GetReward"));
        Click("Toggle_TRecharge");
        Assert.Equal("MSGC2S_PRE_QUESTCUMURECHARGEINFO {\"nType\":0}", ClientFixture.WaitSent("MSGC2S_PRE_QUESTCUMURECHARGEINFO"));
        // The cumulative promotion has a single tier, so the second row is hidden.
        Assert.False(Active("UIRecAcitves/Grid/Item_CR1"));
        UI.CloseWindowByID(UI_ID_NAME.UIRechargeSystem);
        // A go-way for the recharge window with the cumulative type opens straight on that tab and
        // requests its data.
        new GoWayInfo { UIID = UI_ID_NAME.UIRechargeSystem, SpecialType = (SpecialGoWay)(int)UIRecAcitve_Type.CumulativeRecharge }.GoWay();
        Assert.Equal("MSGC2S_PRE_QUESTCUMURECHARGEINFO {\"nType\":0}", ClientFixture.WaitSent("MSGC2S_PRE_QUESTCUMURECHARGEINFO"));
        Assert.Equal(Win.FindChild("Toggles/Toggle_TRecharge"), Win.FindChild("Toggles/Toggle_TRecharge/sprCheck").parent);
    }

    [Fact]
    public void PointsEventShowsTiersClaimsAndTasksGoTheirWay()
    {
        Reset();
        // Rewards arrive out of order: 10 already claimed, 80 not reached and 30 reached but
        // unclaimed, with 50 points in an event that began an hour ago.
        Send(new MSGS2C_MC_AQUEST_LIST
        {
            nStartTime = Now - 3600, nEndTime = Now + 3600, nCurTotalPoint = 50,
            rewards = new[] { new RewardServerList { nTargetPoint = 10, isGet = 1, serverGoods = Goods5() }, new RewardServerList { nTargetPoint = 80, serverGoods = Goods5() }, new RewardServerList { nTargetPoint = 30, serverGoods = Goods5() } },
            actives = new[] { new ActiveServerList { type = 2, nPerPoint = 5, nCurCount = 1, nDayCount = 3 } }
        });
        UI.Open(UI_ID_NAME.UIRechargeSystem);
        Assert.True(Active("Toggles/Toggle_Revelry/sprRedTip"));
        // The window opens on the points event, the tab with something to claim.
        Assert.Equal(UIRecAcitve_Type.RevelryActive, UIRechargeActive.wantOpenUI);
        Assert.Equal("Points: 50", Find<UILabel>("UIRevelry/Lab_curCount").text);
        DateTime start = DateTimeOffset.FromUnixTimeSeconds(Now - 3600).UtcDateTime;
        Assert.StartsWith("Event: " + start.Year + "." + start.Month + ".", Find<UILabel>("UIRevelry/Lab_ActiveTime").text);
        // reached and unclaimed first, then unreached, then claimed
        Assert.Equal("Reach 30 points", Find<UILabel>("UIRevelry/Panel/Item_Award1/LabInfo").text);
        Assert.True(Active("UIRevelry/Panel/Item_Award1/Btn_GetReward"));
        Assert.True(Active("UIRevelry/Panel/Item_Award2/IsReach"));
        Assert.True(Active("UIRevelry/Panel/Item_Award3/IsGet"));
        Assert.False(Active("UIRevelry/Panel/Item_Award4"));
        // The task row shows done/daily limit and the points each completion gives.
        Assert.Equal("1/3", Find<UILabel>("UIRevelry/ScrollView/Item_Active1/Lab_Count").text);
        Assert.Equal("+5 points each", Find<UILabel>("UIRevelry/ScrollView/Item_Active1/Lab_State").text);
        Find<Item_Award>("UIRevelry/Panel/Item_Award1")._SendGetMsg();
        Assert.Equal("MSGC2S_MC_AQUEST_GETREWARD {\"nTargetPoint\":30}", ClientFixture.WaitSent("MSGC2S_MC_AQUEST_GETREWARD"));
        // After the server confirms target 30, nothing reached is left unclaimed, so the tab's red
        // tip goes out.
        Send(new MSGS2C_MC_AQUEST_GETREWARD { nTargetPoint = 30 });
        Assert.True(Active("UIRevelry/Panel/Item_Award1/IsGet"));
        Assert.False(Active("UIRevelry/Panel/Item_Award1/Btn_GetReward"));
        Assert.False(Active("Toggles/Toggle_Revelry/sprRedTip"));
        // The dungeon task opens the welfare window and closes the recharge window under it.
        Find<Item_ActiveRev>("UIRevelry/ScrollView/Item_Active1")._GoWay();
        Assert.True(UI.HasThisUI(UI_ID_NAME.UIWelfare));
        Assert.False(UI.HasThisUI(UI_ID_NAME.UIRechargeSystem));
        UI.CloseWindowByID(UI_ID_NAME.UIWelfare);
    }

    [Fact]
    public void PointsEventTabHidesOnceItsEndSecondHasPassed()
    {
        Reset();
        // An end time one second in the past hides the points tab and clears
        // UIRevelry.HaveRevelryActive.
        Send(new MSGS2C_MC_AQUEST_LIST { nStartTime = Now - 7200, nEndTime = Now - 1, rewards = new RewardServerList[0] });
        // bCost set makes this the daily cost promotion, now the first visible tab, so opening
        // asks for cost info; 5 of 500 gives no red tip.
        Send(new MSGS2C_PRE_CUMUINFO { nType = 1, bCost = true, nCurValue = 5, data = new[] { Tier(1, 500) } });
        UI.Open(UI_ID_NAME.UIRechargeSystem);
        Assert.False(Active("Toggles/Toggle_Revelry"));
        Assert.False(UIRevelry.HaveRevelryActive);
        Assert.Equal("MSGC2S_PRE_QUESTCUMUCOSTINFO {\"nType\":1}", ClientFixture.WaitSent("MSGC2S_PRE_QUESTCUMUCOSTINFO"));
        Assert.False(Active("Toggles/Toggle_DayCost/sprRedTip"));
    }

    /// <summary>
    /// Sends the full card-flip state in four messages: counts, cards already turned, the prize
    /// pool and the cumulative flip rewards.
    /// </summary>
    static void SendRollover(int cur, int canBuy)
    {
        Send(new MSGS2C_MC_FFZ_COUNT { nCurCount = cur, nMaxCount = 10, nCardNum = 6, nCanBuyCount = canBuy, nBuyCost = 50, nRechargeAddCount = 2 });
        // One card, position 2, has already been turned.
        Send(new MSGS2C_MC_FFZ_RECEIVE { num = 1, data = new[] { new RollServerCards { position = 2, nGoodsIndex = 10001, nGoodsCount = 1 } } });
        // The second prize entry is default, so only the first prize item is shown.
        Send(new MSGS2C_MC__FFZ_GOODS_SHOW { num = 2, data = new[] { new RollServerGoods { nGoodsIndex = 10001, nGoodsCount = 1 }, new RollServerGoods() } });
        RollServerAward[] awards = new RollServerAward[5];
        int[] counts = { 10, 20, 40, 60, 100 };
        for (int i = 0; i < 5; i++)
            awards[i] = new RollServerAward { nCount = counts[i], nGoodsIndex = 10002, nGoodsCount = 1, ucIsGet = (byte)(i == 0 ? 1 : 0) };
        Send(new MSGS2C_MC__FFZ_CUMU_REWARD { nStartTime = Now - 60, nEndTime = Now + 86400, num = 5, data = awards });
    }

    [Fact]
    public void CardFlipShowsCountsPrizesCardsBarAndBuyPanel()
    {
        Reset();
        SendRollover(30, 2);
        UI.Open(UI_ID_NAME.UIRechargeSystem);
        Assert.Equal(UIRecAcitve_Type.Rollover, UIRechargeActive.wantOpenUI);
        Assert.True(Active("Toggles/Toggle_FFZ/sprRedTip"));
        Assert.Equal("Flips: 30/10", Find<UILabel>("UIRollover/Lab_Count").text);
        Assert.Equal(0.5f, Find<UISprite>("UIRollover/barBg/bar").fillAmount, 3);
        Assert.True(Active("UIRollover/Panel_Good/Item_SG1") && !Active("UIRollover/Panel_Good/Item_SG2"));
        // Position 2 is face up and position 1 still shows its back; six cards leave the second
        // row with two.
        Assert.True(Active("UIRollover/Pane_Card/Item_Cards1/Card2/Item_Goods") && Active("UIRollover/Pane_Card/Item_Cards1/Card1/Spr_Back"));
        Assert.True(Active("UIRollover/Pane_Card/Item_Cards2/Card2") && !Active("UIRollover/Pane_Card/Item_Cards2/Card3"));
        // Reward 1 is claimed, reward 2 (20 flips, reached at 30) awaits a claim, and reward 3 (40
        // flips) is not reached yet.
        Assert.True(Active("UIRollover/myWard/Reward1/IsGet") && Active("UIRollover/myWard/Reward2/sprRedTip") && !Active("UIRollover/myWard/Reward3/sprRedTip"));
        Assert.StartsWith("Event time: ", Find<UILabel>("UIRollover/Lab_Time").text);
        UIRollover panel = Find<UIRollover>("UIRollover");
        panel._Onclick("Btn_Add");
        // The buy panel shows nBuyCost as the price.
        Assert.Equal("50", Find<UILabel>("UIRollover/UIFFZBuyCount/Lab_Cost").text);
        int mark = ClientFixture.Mark;
        panel._Onclick("Btn_Help");
        // The help text carries nRechargeAddCount.
        Assert.True(ClientFixture.Logged(mark, "Each recharge gives 2 more flips."));
        SendRollover(30, 0);
        // With nCanBuyCount 0 the add button hides; pressing it anyway only gives a tip.
        Assert.False(Active("UIRollover/Btn_Add"));
        panel._Onclick("Btn_Add");
        Assert.True(ClientFixture.Logged(mark, "[Tip] No more flips can be bought today"));
        // A face-down card is picked while flips are left, and turns when the server says what was under it.
        Send(new MSGS2C_MC_FFZ_COUNT { nCurCount = 5, nMaxCount = 8, nCardNum = 6 });
        Find<Item_OneCard>("UIRollover/Pane_Card/Item_Cards1/Card1")._OnClick();
        // The new receive list names position 1, so that card turns face up.
        Send(new MSGS2C_MC_FFZ_RECEIVE { num = 2, data = new[] { new RollServerCards { position = 2, nGoodsIndex = 10001, nGoodsCount = 1 }, new RollServerCards { position = 1, nGoodsIndex = 10002, nGoodsCount = 3 } } });
        Assert.True(Active("UIRollover/Pane_Card/Item_Cards1/Card1/Item_Goods") && !Active("UIRollover/Pane_Card/Item_Cards1/Card1/Spr_Back"));
    }

    [Fact]
    public void CardFlipTabStaysLockedBelowItsFunctionLevel()
    {
        Reset();
        SendRollover(10, 0);
        // At level 10 the tab is below its level 30, so CheckRed gives no red tip even with flips
        // to spend.
        UnitySingleton<PlayerManager>.Instance.MainPlayer.byLevel = 10;
        UIRollover.CheckRed();
        Assert.False(UIRollover.HaveRedTip);
        UI.Open(UI_ID_NAME.UIRechargeSystem);
        Assert.False(Active("Toggles/Toggle_FFZ"));
        int mark = ClientFixture.Mark;
        Click("Toggle_FFZ");
        Assert.True(ClientFixture.Logged(mark, "[Tip] Opens at level 30"));
        // The locked panel is never filled, so its count label stays empty.
        Assert.Equal("", Find<UILabel>("UIRollover/Lab_Count").text);
    }

    [Fact]
    public void CumulativeAndSingleRowsClaimByIdAndGem()
    {
        Reset();
        Item_CumulativeR row = new GameObject("Item_CR").AddComponent<Item_CumulativeR>();
        // 300 of 500 shows in red and offers a recharge button instead of a claim.
        row.SetData(Tier(7, 500), 300);
        Assert.Equal("Recharged: [ff0000]300/500[-]", row.transform.FindChild("LabRechargeInfo").GetComponent<UILabel>().text);
        Assert.True(row.transform.FindChild("Btn_Recharge").gameObject.activeSelf);
        // A new total of 500 meets the need, so the claim button appears.
        row.SetNewRecharNum(500);
        Assert.True(row.transform.FindChild("Btn_GetReward").gameObject.activeSelf);
        row.SendGetMsg();
        Assert.Equal("MSGC2S_CFG_GETCUMURECHARGEREWARD {\"nID\":7}", ClientFixture.WaitSent("MSGC2S_CFG_GETCUMURECHARGEREWARD"));
        // A claim result for another id, 8, leaves this row unclaimed; only its own id 7 marks it
        // taken.
        row.MakeGet(8);
        Assert.True(row.transform.FindChild("Btn_GetReward").gameObject.activeSelf);
        row.MakeGet(7);
        Assert.True(row.transform.FindChild("IsGet").gameObject.activeSelf && !row.transform.FindChild("Btn_GetReward").gameObject.activeSelf);

        Item_SingleR single = new GameObject("Item_SR").AddComponent<Item_SingleR>();
        // One remaining claim offers the claim button, and the request names the gem amount.
        single.SetData(new SingleRechargeInfo { gem = 680, remaincount = 1, goods = Goods5() });
        Assert.Equal("680", single.transform.FindChild("labLimit").GetComponent<UILabel>().text);
        Assert.True(single.transform.FindChild("Btn_GetReward").gameObject.activeSelf);
        single._SendMsg();
        Assert.Equal("MSGC2S_MC_RECHARGEGIVE_GETREWARD {\"gem\":680}", ClientFixture.WaitSent("MSGC2S_MC_RECHARGEGIVE_GETREWARD"));
        // With no claims left the row offers recharge instead.
        single.showBtn(0);
        Assert.True(single.transform.FindChild("Btn_Recharge").gameObject.activeSelf);
        UnityEngine.Object.Destroy(row.gameObject);
        UnityEngine.Object.Destroy(single.gameObject);
    }

    [Fact]
    public void InvitationTabBindsClaimsCopiesAndShares()
    {
        Reset();
        UIInvitation_2018_12_11.ClearMsg();
        UnitySingleton<PlayerManager>.Instance.MainPlayer.DisName = "Hero";
        UIInvitation_2018_12_11 tab = new GameObject("UIInvitation").AddComponent<UIInvitation_2018_12_11>();
        // An empty bound code shows the input and the "Bind" label; num 4 is the invited-friends
        // count the tiers are judged against.
        Send(new MSGS2C_INVITECODE_INFO { szSelfInviteCode = "ABC123", szBindInviteCode = "", num = 4 });
        tab.Show();
        Transform t = tab.transform;
        Assert.Equal("ABC123", t.FindChild("My_Code").GetComponent<UILabel>().text);
        Assert.True(t.FindChild("Other_Code/Input").gameObject.activeSelf);
        Assert.Equal("Bind", t.FindChild("Btn_Use/Lab").GetComponent<UILabel>().text);
        Item_InviteReward[] tiers = UIInvitation_2018_12_11.item_InviteRewards;
        // With 4 friends the second tier can be claimed while the third, needing 5, shows
        // progress.
        Assert.Equal("Claim", tiers[1].transform.FindChild("Btn_Receive/_Lab").GetComponent<UILabel>().text);
        Assert.Equal("Invite 5 friends (4/5)", tiers[2].transform.FindChild("Lab_Carry").GetComponent<UILabel>().text);
        Assert.Equal("Icon_700069:2 Icon_700069:4 Icon_700069:8 Icon_700069:10", string.Join(" ", Array.ConvertAll(tiers, r => r.transform.FindChild("Item_Goods/SprIcon").GetComponent<UISprite>().spriteName + ":" + r.transform.FindChild("Item_Goods/Lab_N").GetComponent<UILabel>().text)));
        Assert.True(UIInvitation_2018_12_11.RedTip);

        int mark = ClientFixture.Mark;
        ClientFixture.ClearSent();
        // With no code typed, a tip is logged before any request.
        tab._SendMsg();
        Assert.True(ClientFixture.Logged(mark, "[Tip] Please enter an invitation code"));
        t.FindChild("Other_Code/Input/Lab_Input").GetComponent<UILabel>().text = "XYZ";
        tab._SendMsg();
        Assert.Equal("MSGC2S_INVITECODE_BIND {\"invitecode\":\"XYZ\"}", ClientFixture.WaitSent("MSGC2S_INVITECODE_BIND"));
        // The bind result shows the bound code, hides the input and relabels the button.
        Send(new MSGS2C_INVITECODE_BINDRESULT { szBindInviteCode = "XYZ" });
        Assert.Equal("XYZ", t.FindChild("Other_Code/My_Friend").GetComponent<UILabel>().text);
        Assert.False(t.FindChild("Other_Code/Input").gameObject.activeSelf);
        Assert.Equal("Bound", t.FindChild("Btn_Use/Lab").GetComponent<UILabel>().text);

        tiers[0].Onclick_();
        Assert.Equal("MSGC2S_INVITECODE_GETREWARD {\"seqid\":1}", ClientFixture.WaitSent("MSGC2S_INVITECODE_GETREWARD"));
        // The third tier is not reached, so only a tip is logged.
        tiers[2].Onclick_();
        Assert.True(ClientFixture.Logged(mark, "[Tip] Not enough friends invited yet"));
        tab.CopyText();
        Assert.True(ClientFixture.Logged(mark, "SDK: copy ABC123"));
        // Sharing posts the player's display name and sets UIShare.type to 1.
        tab.OnClick_("Btn_Invite");
        Assert.True(ClientFixture.Logged(mark, "SDK: FBShare Hero"));
        Assert.Equal(1, UIShare.type);
        UnityEngine.Object.Destroy(tab.gameObject);
    }

    [Fact]
    public void InvitationTierStatesFollowTheRewardList()
    {
        UIInvitation_2018_12_11.ClearMsg();
        // Four invited friends and a list in which only seqid 1 is claimed.
        UIInvitation_2018_12_11.Number = 4;
        UIInvitation_2018_12_11.LMsg = new MSGS2C_INVITECODE_REWARDLIST { num = 1, data = new[] { new MyFriendsRebateInfo { seqid = 1, state = 1 } } };
        Assert.Equal(1, UIInvitation_2018_12_11.GetLmsgState(1));
        // A seqid missing from the list is not treated as claimed: 3 gives 0 and 5 gives -1.
        Assert.Equal(0, UIInvitation_2018_12_11.GetLmsgState(3));
        Assert.Equal(-1, UIInvitation_2018_12_11.GetLmsgState(5));
        // Tier 1 can't be claimed again because its list state is 1.
        Assert.False(UIInvitation_2018_12_11.CanGot(1, 4));
        Assert.True(UIInvitation_2018_12_11.CheckRedTip());
        UIInvitation_2018_12_11.LMsg.data = new[] { new MyFriendsRebateInfo { seqid = 1, state = 1 }, new MyFriendsRebateInfo { seqid = 3, state = 1 } };
        UIInvitation_2018_12_11.LMsg.num = 2;
        // With seqid 3 claimed too, no reachable tier is left, so the red tip is off.
        Assert.False(UIInvitation_2018_12_11.CheckRedTip());
        int mark = ClientFixture.Mark;
        Item_InviteReward item = new GameObject("ItemReward").AddComponent<Item_InviteReward>();
        // The row is given the claimed state read from the list, so it shows no red tip and a
        // click only logs a tip.
        item.SetData(1, 1, 4, 700069, 2, UIInvitation_2018_12_11.GetLmsgState(1));
        Assert.False(item.sprRedTip.activeSelf);
        item.Onclick_();
        Assert.True(ClientFixture.Logged(mark, "[Tip] Already claimed"));
        // Cached invitation messages are static, so they are cleared before other tests run.
        UIInvitation_2018_12_11.ClearMsg();
        UnityEngine.Object.Destroy(item.gameObject);
    }
}
