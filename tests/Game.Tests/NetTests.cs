/*
 * Pushes server-to-client messages through ClientFixture.Server and checks what the client did
 * with each one: static fields on screen classes, the main player's data, window flags and log
 * lines. Every test goes through Recv, which waits for the receipt log line of its own message, so
 * the assertions after it see the handled state. All tests share one client in the "Client"
 * collection, so several reset static flags or lists first and close the windows they open.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Server messages sent by the game server stand-in, through the client's receive path.</summary>
[Collection("Client")]
public class NetTests
{
    /// <summary>
    /// Both properties look the singleton up on every read, so they always reach the instance that
    /// is live at that moment.
    /// </summary>
    static UIManager UI { get { return UnitySingleton<UIManager>.Instance; } }
    static Player Me { get { return UnitySingleton<PlayerManager>.Instance.MainPlayer; } }

    /// <summary>Sends the message and runs frames until the client has handled it; returns the log mark.</summary>
    static int Recv(object msg)
    {
        // The mark is taken before sending, so the receipt of this message always lands after it,
        // however fast it arrives; callers reuse the returned mark to look for other log lines the
        // same message caused.
        int mark = ClientFixture.Mark;
        ClientFixture.Server.Send(msg);
        // The frame comes in on the socket thread: give it real time between frames.
        Assert.True(ClientFixture.Until(() => ClientFixture.Logged(mark, "NetManager: received ")));
        return mark;
    }

    [Fact]
    public void HideUIHidesTheUICameraOnOneOnly()
    {
        UICamera cam = UI.transform.FindChild("Camera").GetComponent<UICamera>();
        // Value 1 disables the UI camera and value 2 enables it again, so the second step also
        // shows the first one can be undone.
        Recv(new MSGS2C_HIDEUI { hide = 1 });
        Assert.False(cam.enabled);
        Recv(new MSGS2C_HIDEUI { hide = 2 });
        Assert.True(cam.enabled);
    }

    [Fact]
    public void QuizKindsReachTheirScreens()
    {
        // The quiz messages are routed by msgtype: 1 fills the rank list, 2 the self info, 4 the
        // support rates, 5 the answer result and 3 a new question.
        Recv(new MSGS2C_MSERVERANSWER_RANKLIST { msgtype = 1, data = { new MServerAnswerRank { rank = 1, name = "Ann", score = 90 } } });
        Assert.Equal("Ann", UIKFQY_Rank.rankMsg.data[0].name);
        Recv(new MSGS2C_MSERVERANSWER_SELFINFO { msgtype = 2, selfrank = 7, gold = 300 });
        Assert.Equal(7, UIKFQY_Rank.myRankIndex);
        Assert.Equal(300, NetManager.kfqy_SelfInfo.gold);
        // Self info sets both the left panel's and the quiz screen's refresh flags in one message.
        Assert.True(UILeft_new.refreshSelfInfo_KFQY && UIKFQA.RefreshGoldCount);
        Recv(new MSGS2C_MSERVERANSWER_SUPPORT { msgtype = 4, rate = { 60, 40 } });
        Assert.Equal(new List<int> { 60, 40 }, UIKFQA.supportRate.rate);
        Recv(new MSGS2C_MSERVERANSWER { msgtype = 5 });
        Assert.True(UIKFQA.AnswerSelectSuccess);
        // A new question drops the last one's answer and rates.
        Recv(new MSGS2C_MSERVERANSWER_QUESTION { msgtype = 3, index = 2, questionid = 41 });
        Assert.Equal(41, UIKFQA.question.questionid);
        Assert.False(UIKFQA.AnswerSelectSuccess);
        Assert.Null(UIKFQA.supportRate);
    }

    [Fact]
    public void QuizUnknownKindChangesNothing()
    {
        // The valid self info sets rank 3 first, so the unknown kind has a known value to leave
        // alone.
        Recv(new MSGS2C_MSERVERANSWER_SELFINFO { msgtype = 2, selfrank = 3 });
        // Same message class with msgtype 9: routing goes by msgtype, so neither the rank screen
        // nor NetManager's copy takes rank 50.
        Recv(new MSGS2C_MSERVERANSWER_SELFINFO { msgtype = 9, selfrank = 50 });
        Assert.Equal(3, UIKFQY_Rank.myRankIndex);
        Assert.Equal(3, NetManager.kfqy_SelfInfo.selfrank);
    }

    [Fact]
    public void DevilSealLevelUpUseAndInfoReachTheScreenAndRefreshRedTips()
    {
        // Info (msgtype 3) replaces the seal list and the used id; the returned mark limits the
        // red-tip search to lines this message caused.
        int mark = Recv(new MSGS2C_SEAL_INFO { msgtype = 3, useid = 1, data = { new SealInfo { sealid = 1, level = 2 } } });
        Assert.Equal(2, UIDevilSealed.sealInfo.data.Find(s => s.sealid == 1).level);
        Assert.True(ClientFixture.Logged(mark, "[RedTip]"));
        // Activation (msgtype 1) adds or updates the named seal's level and also triggers a
        // red-tip check.
        mark = Recv(new MSGS2C_SEAL_ACTIVATE { msgtype = 1, sealid = 2, level = 1 });
        Assert.Equal(1, UIDevilSealed.sealInfo.data.Find(s => s.sealid == 2).level);
        Assert.True(ClientFixture.Logged(mark, "[RedTip]"));
        // Use (msgtype 2) only changes the used seal id; unlike info and activation it logs no
        // red-tip check.
        mark = Recv(new MSGS2C_SEAL_USE { msgtype = 2, sealid = 2 });
        Assert.Equal(2, UIDevilSealed.sealInfo.useid);
        Assert.False(ClientFixture.Logged(mark, "[RedTip]"));
    }

    [Fact]
    public void CharmThumbUpOpensTheWindowAndFlowersRefreshItByType()
    {
        // The thumb-up message opens the charm window itself and its label shows the value as
        // text.
        Recv(new MSGS2C_CHARM_THUMB_UP { msgtype = 1, value = 15 });
        UIWindow win = UI.GetWindow(UI_ID_NAME.UICharmValue);
        UILabel value = win.transform.FindChild("labValue").GetComponent<UILabel>();
        Assert.Equal("15", value.text);
        Recv(new MSGS2C_PLACE_FLOWERS { msgtype = 2, type = 1, value = 12 });
        // One more frame is run before checking, so the window has applied the refresh flags the
        // handler set.
        Engine.RunFrames(1);
        Assert.Equal("12", value.text);
        // Flower type 1 shows the bad effect; type 2 shows the good one and hides the bad one
        // again.
        Assert.True(win.transform.FindChild("EffectBad").gameObject.activeSelf);
        Recv(new MSGS2C_PLACE_FLOWERS { msgtype = 2, type = 2, value = 20 });
        Engine.RunFrames(1);
        Assert.True(win.transform.FindChild("EffectGood").gameObject.activeSelf);
        Assert.False(win.transform.FindChild("EffectBad").gameObject.activeSelf);
        // Closed, the value is kept and nothing is flagged.
        UI.CloseWindowByID(UI_ID_NAME.UICharmValue);
        // With the window closed, the value still reaches UICharmValue.CurrValue but neither
        // refresh flag is raised.
        Recv(new MSGS2C_PLACE_FLOWERS { msgtype = 2, type = 1, value = 9 });
        Assert.Equal(9, UICharmValue.CurrValue);
        Assert.False(UICharmValue.bRefreshbad || UICharmValue.bRefreshgood);
    }

    [Fact]
    public void PokedexKindsChangeThePlayersDataOrFlagTheOpenScreen()
    {
        // Level-up (msgtype 1) and stage (msgtype 4) write the player's per-id tables, here index
        // 3.
        Recv(new MSGS2C_POKEDEX_LEVELUP { msgtype = 1, id = 3, level = 4 });
        Assert.Equal(4, Me.TuJianLevel[3]);
        Recv(new MSGS2C_POKEDEX_STAGE { msgtype = 4, id = 3, stage = 2 });
        Assert.Equal(2, Me.TuJianStage[3]);
        DataManager data = UnitySingleton<DataManager>.Instance;
        // The open message fills DataManager.PokedexDHInfo by id; the buy message then overwrites
        // only id 2, 0 becoming 1, while id 1 keeps 2.
        Recv(new MSGS2C_POKEDEX_BUY_OPEN { msgtype = 5, data = { new PokedexBuyInfo { id = 1, count = 2 }, new PokedexBuyInfo { id = 2, count = 0 } } });
        Recv(new MSGS2C_POKEDEX_BUY { msgtype = 2, id = 2, count = 1 });
        Assert.Equal(2, data.PokedexDHInfo[1]);
        Assert.Equal(1, data.PokedexDHInfo[2]);
        // The flag is cleared by hand so the next step can show msgtype 3 leaves it alone while
        // UITuJian is closed.
        UITuJian.bRefreshFengJieData = false;
        Recv(new MSGS2C_POKEDEX { msgtype = 3 });
        Assert.False(UITuJian.bRefreshFengJieData);
        UI.Open(UI_ID_NAME.UITuJian);
        Recv(new MSGS2C_POKEDEX { msgtype = 3 });
        // Once the screen is open, the same message raises the flag.
        Assert.True(UITuJian.bRefreshFengJieData);
        UI.CloseWindowByID(UI_ID_NAME.UITuJian);
    }

    [Fact]
    public void ElementRunesAreGainedInlaidRemovedIntensifiedAndSkillsActivated()
    {
        // The list is emptied so GetYsRune can only find the runes this test adds.
        Me.YsRunes.Clear();
        Recv(new MSGS2C_ELESKILL_GETRUNE { msgtype = 5, runeid = 11, index = 900, level = 1 });
        Recv(new MSGS2C_ELESKILL_GETRUNE { msgtype = 5, runeid = 12, index = 901, level = 1 });
        // Activating skill 4 gives the inlay steps a skill to put runes in.
        Recv(new MSGS2C_ELESKILL_ACTIVE { msgtype = 6, skillid = 4 });
        Assert.Contains(4, Me.YsSkills);
        Recv(new MSGS2C_ELESKILL_INLAY { msgtype = 1, skillid = 4, pos = 1, runeid = 11 });
        Assert.Equal(4, Me.GetYsRune(11).skillid);
        // Another rune into the same slot sends the first back to the bag.
        Recv(new MSGS2C_ELESKILL_INLAY { msgtype = 1, skillid = 4, pos = 1, runeid = 12 });
        Assert.Equal(0, Me.GetYsRune(11).skillid);
        Recv(new MSGS2C_ELESKILL_INTENSIFY { msgtype = 4, runeid = 12, level = 3 });
        Assert.Equal(3, Me.GetYsRune(12).level);
        // Removal names a skill and slot, not a rune, and clears the skillid of whichever rune
        // sits there, now rune 12.
        Recv(new MSGS2C_ELESKILL_REMOVE { msgtype = 3, skillid = 4, pos = 1 });
        Assert.Equal(0, Me.GetYsRune(12).skillid);
    }

    [Fact]
    public void ElementRuneDecomposeDeletesNamedAndChosenRunesAndShowsTheEssence()
    {
        Me.YsRunes.Clear();
        // Four runes: 21 is named in the message, 22 and 23 are chosen on the decompose screen,
        // and 24 is neither.
        foreach (uint id in new uint[] { 21, 22, 23, 24 })
            Me.YsRunes.Add(new YsRune { id = id });
        UIYsSkill_FenJie.CurrChoseFjYsRune = new List<uint> { 22, 23 };
        UIYsSkill.bRefreshFJReturn = false;
        // The skill window is opened because the decompose screen's refresh flag is only raised
        // while it is open.
        UI.Open(UI_ID_NAME.UISkill);
        int mark = Recv(new MSGS2C_ELESKILL_DECOMPOSE { msgtype = 2, runeid = 21, value = 30 });
        // Both the named rune and the chosen runes are deleted, leaving 24 alone.
        Assert.Equal(new uint[] { 24 }, Me.YsRunes.ConvertAll(r => r.id).ToArray());
        Assert.True(ClientFixture.Logged(mark, "[Tip] Runes decomposed: 30 rune essence gained"));
        Assert.True(UIYsSkill.bRefreshFJReturn);
        UI.CloseWindowByID(UI_ID_NAME.UISkill);
        // The chosen list is static, so it is emptied to keep it out of other tests.
        UIYsSkill_FenJie.CurrChoseFjYsRune.Clear();
    }

    [Fact]
    public void InvitationRewardListAndClaimsKeepTheListAndItsRedTip()
    {
        // The welfare window is closed and all cached invitation state is dropped so the claims
        // start from nothing; Number 1 is the invited-friends count the red tip is checked
        // against.
        UI.CloseWindowByID(UI_ID_NAME.UIWelfare);
        UIInvitation_2018_12_11.LMsg = null;
        UIInvitation_2018_12_11.infoMsg = null;
        UIInvitation_2018_12_11.Number = 1;
        // A claim with no list received yet is dropped and does not create one.
        Recv(new MSGS2C_INVITECODE_GETREWARDRESULT { seqid = 1 });
        Assert.Null(UIInvitation_2018_12_11.LMsg);
        // An empty list is started by the claim.
        Recv(new MSGS2C_INVITECODE_REWARDLIST { num = 0 });
        // After an empty list (num 0), claiming seqid 4 appends an entry with state 1, so num
        // becomes 1.
        Recv(new MSGS2C_INVITECODE_GETREWARDRESULT { seqid = 4 });
        Assert.Equal(1, UIInvitation_2018_12_11.LMsg.num);
        Assert.Equal(1, UIInvitation_2018_12_11.LMsg.data[0].state);
        // Tier 1 is unclaimed (state 0) in the new list, which raises the red tip.
        Recv(new MSGS2C_INVITECODE_REWARDLIST { num = 2, data = new[] { new MyFriendsRebateInfo { seqid = 1, state = 0 }, new MyFriendsRebateInfo { seqid = 3, state = 1 } } });
        Assert.True(UIInvitation_2018_12_11.RedTip);
        // Claiming an existing seqid sets its state to 1 in place: num stays 2 and, with nothing
        // left to claim, the red tip goes out.
        Recv(new MSGS2C_INVITECODE_GETREWARDRESULT { seqid = 1 });
        Assert.Equal(2, UIInvitation_2018_12_11.LMsg.num);
        Assert.Equal(1, UIInvitation_2018_12_11.LMsg.data[0].state);
        Assert.False(UIInvitation_2018_12_11.RedTip);
        // A tier not in the list is appended claimed; with the welfare window open it refreshes.
        UIWelfare.ReSetRedTipShow = UIInvitation_2018_12_11.IsRefreshUI = false;
        UI.Open(UI_ID_NAME.UIWelfare);
        // Seqid 5 is not in the two-entry list, so it is appended at index 2 and num becomes 3.
        Recv(new MSGS2C_INVITECODE_GETREWARDRESULT { seqid = 5 });
        Assert.Equal(3, UIInvitation_2018_12_11.LMsg.num);
        Assert.Equal(5, UIInvitation_2018_12_11.LMsg.data[2].seqid);
        Assert.True(UIWelfare.ReSetRedTipShow && UIInvitation_2018_12_11.IsRefreshUI);
        UI.CloseWindowByID(UI_ID_NAME.UIWelfare);
    }

    [Fact]
    public void InvitationAddRewardReachesTheFriendRebatePage()
    {
        UIFriendRebate.IsRefreshList = false;
        // The added-reward message is stored on the friend rebate page and raises both its list
        // refresh and its red tip.
        Recv(new MSGS2C_INVITECODE_ADDREWARD { num = 1, data = new[] { new MyFriendsRebateInfo { seqid = 1, state = 0 } } });
        Assert.Equal(1, UIFriendRebate.addMsg.num);
        Assert.True(UIFriendRebate.IsRefreshList && UIFriendRebate.HaveRedTip);
    }

    [Fact]
    public void InscriptionFeedUpgradeAndDecomposeFlagTheOpenScreens()
    {
        // The result the stand-in sent on connect waited for the texts.
        Assert.True(ClientFixture.Logged(0, "[Tip] Decomposed: 70 inscription experience gained"));
        UIMoyinJP.IsRefreshUI = UIMoyinQH.IsRefreshUI = UIMoyinFJ.IsRefreshUI = false;
        // With UIYinji closed, the feed message does not raise the feed screen's flag.
        Recv(new MSGS2C_MOYIN_FEED_SOULING { msgtype = 1 });
        Assert.False(UIMoyinJP.IsRefreshUI);
        UI.Open(UI_ID_NAME.UIYinji);
        Recv(new MSGS2C_MOYIN_FEED_SOULING { msgtype = 1 });
        Assert.True(UIMoyinJP.IsRefreshUI);
        Recv(new MSGS2C_MOYIN_QIANGHUA { msgtype = 2 });
        Assert.True(UIMoyinQH.IsRefreshUI);
        // A decomposition that gains no experience shows no tip and raises no flag.
        int mark = Recv(new MSGS2C_MOYIN_DECOMPOSITION { msgtype = 3, addMoYinExp = 0 });
        Assert.False(ClientFixture.Logged(mark, "[Tip]") || UIMoyinFJ.IsRefreshUI);
        mark = Recv(new MSGS2C_MOYIN_DECOMPOSITION { msgtype = 3, addMoYinExp = 50 });
        // The tip and the amount are looked for separately, so only their presence is checked, not
        // the exact wording.
        Assert.True(ClientFixture.Logged(mark, "[Tip] ") && ClientFixture.Logged(mark, "50"));
        Assert.True(UIMoyinFJ.IsRefreshUI && UIMoyinFJ.IsRefreshCurrency && UIMoyinSystem.bRefreshPack);
        UI.CloseWindowByID(UI_ID_NAME.UIYinji);
    }
}
