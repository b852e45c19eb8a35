/*
 * Handles server-to-client messages for several game features: invitation rewards, a UI-hide
 * switch, a cross-server quiz, seals, charm value, an illustrated collection, element-skill runes
 * and a mark system. Each handler deserializes the command body with MySerializer. The data then
 * goes to a UI class, the main player or DataManager, or it sets a static refresh flag on a UI
 * class. Several handlers read the same body twice: once as a header type to get msgtype, then
 * again as the specific message type that case expects. An unlisted msgtype matches no case, and
 * nothing happens.
 */
using Debug = UnityEngine.Debug;
using UnityEngine;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Timers;

using ProtoBuf;
using System.Text;

public partial class NetManager : UnitySingleton<NetManager>, IManager
{
    #region 操作相关

    /// <summary>
    /// Stores the full invitation reward list in UIInvitation_2018_12_11.LMsg. The claim handler
    /// below patches this list later. The UI is only flagged for refresh while UIWelfare is open,
    /// but the red tip is always recomputed.
    /// </summary>
    void OnInviteShowListMsg(CmdInfo cmd)
    {
        MSGS2C_INVITECODE_REWARDLIST data = MySerializer.Deserialize<MSGS2C_INVITECODE_REWARDLIST>(cmd.body);
        if (data == null)
            return;
        UIInvitation_2018_12_11.LMsg = data;
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIWelfare))
            UIInvitation_2018_12_11.IsRefreshUI = true;
        UIInvitation_2018_12_11.CheckRedTip();
    }

    /// <summary>
    /// Stores the added-reward message on UIFriendRebate and flags its list for refresh. It then
    /// recomputes both the friend-rebate and recharge-activity red tips.
    /// </summary>
    void OnInviteAddRewardMsg(CmdInfo cmd)
    {
        MSGS2C_INVITECODE_ADDREWARD data = MySerializer.Deserialize<MSGS2C_INVITECODE_ADDREWARD>(cmd.body);
        if (data == null)
            return;
        UIFriendRebate.addMsg = data;
        UIFriendRebate.IsRefreshList = true;
        UIFriendRebate.CheckRedTip();
        UIRechargeActive.CheckRed();
    }

    /// <summary>
    /// Marks one invitation reward as claimed (state 1) in the cached LMsg list, matched by seqid.
    /// If seqid is not already in the list, it appends a new entry. Nothing is patched when LMsg
    /// has not been received yet.
    /// </summary>
    void OnInviteGetRetrueMsg(CmdInfo cmd)
    {
        MSGS2C_INVITECODE_GETREWARDRESULT data = MySerializer.Deserialize<MSGS2C_INVITECODE_GETREWARDRESULT>(cmd.body);
        if (data == null)
            return;
        if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIWelfare))
        {
            UIWelfare.ReSetRedTipShow = true;
            UIInvitation_2018_12_11.IsRefreshUI = true;
        }
        if (UIInvitation_2018_12_11.LMsg != null)
        {
            // The loop scans the first num entries. A match sets state and stops. If the last
            // index is reached without a match, the else-branch grows the array by one.
            if (UIInvitation_2018_12_11.LMsg.num > 0)
            {
                for (int i = 0; i < UIInvitation_2018_12_11.LMsg.num; i++)
                {
                    if (UIInvitation_2018_12_11.LMsg.data[i].seqid == data.seqid)
                    {
                        UIInvitation_2018_12_11.LMsg.data[i].state = 1;
                        break;
                    }
                    else if (i == UIInvitation_2018_12_11.LMsg.num - 1)
                    {
                        // Example: num is 3 and no seqid matches. At i == 2, num becomes 4,
                        // newData gets length 4, and entries 0..2 are copied. A new entry with
                        // state 1 goes in slot 3.
                        UIInvitation_2018_12_11.LMsg.num++;
                        MyFriendsRebateInfo[] newData = new MyFriendsRebateInfo[i + 2];
                        for (int j = 0; j < i + 2; ++j)
                        {
                            // Only indices up to i are copied. Slot i + 1 is filled just below
                            // with the new entry.
                            if (j < i + 1)
                                newData[j] = UIInvitation_2018_12_11.LMsg.data[j];
                        }
                        newData[i + 1] = new MyFriendsRebateInfo
                        {
                            seqid = data.seqid,
                            state = 1
                        };
                        UIInvitation_2018_12_11.LMsg.data = newData;
                        // This break is needed because num was just incremented. Without it, the
                        // loop would continue into the new index.
                        break;
                    }
                }
            }
            else
            {
                // When num is 0 or less, the list is replaced by a single claimed entry.
                UIInvitation_2018_12_11.LMsg.num = 1;
                UIInvitation_2018_12_11.LMsg.data = new MyFriendsRebateInfo[]
                {
                    new MyFriendsRebateInfo
                    {
                        seqid=data.seqid,
                        state=1
                    }
                };
            }
        }
        UIInvitation_2018_12_11.CheckRedTip();
    }


    /// <summary>
    /// A hide value of 1 hides the UI camera; any other value shows it again.
    /// </summary>
    void OnHideUIMsg(CmdInfo cmd)
    {
        MSGS2C_HIDEUI data = MySerializer.Deserialize<MSGS2C_HIDEUI>(cmd.body);
        if (data == null)
            return;

        if (data.hide == 1)
        {
            UnitySingleton<UIManager>.Instance.HideUICamera();
        }
        else {
            UnitySingleton<UIManager>.Instance.ShowUICamera();
        }
    }

    #endregion

    #region 跨服硝烟

    /// <summary>
    /// Reads only msgtype from the header type, then routes to a sub-handler. Each sub-handler
    /// re-deserializes cmd.body as its own type. Case 5 takes no payload.
    /// </summary>
    void OnKFQYMSG(CmdInfo cmd)
    {
        MSGS2C_MSERVERANSWER data = MySerializer.Deserialize<MSGS2C_MSERVERANSWER>(cmd.body);
        switch (data.msgtype)
        {
            case 1: KFQY_RankList(cmd); break;
            case 2: KFQY_SelfInfo(cmd); break;
            case 3: KFQY_Question(cmd); break;
            case 4: KFQY_Support(cmd); break;
            case 5: KFQY_QA_AnswerSuccess(); break;
        }
    }

    /// <summary>
    /// Hands the rank list straight to the rank UI's response method.
    /// </summary>
    void KFQY_RankList(CmdInfo cmd)
    {
        MSGS2C_MSERVERANSWER_RANKLIST data = MySerializer.Deserialize<MSGS2C_MSERVERANSWER_RANKLIST>(cmd.body);
        UIKFQY_Rank.S2C_Response(data);
    }
    /// <summary>
    /// Caches the player's own info in kfqy_SelfInfo and copies selfrank into the rank UI. It then
    /// flags the left panel and the gold display for refresh.
    /// </summary>
    void KFQY_SelfInfo(CmdInfo cmd)
    {
        MSGS2C_MSERVERANSWER_SELFINFO data = MySerializer.Deserialize<MSGS2C_MSERVERANSWER_SELFINFO>(cmd.body);
        kfqy_SelfInfo = data;
        UIKFQY_Rank.myRankIndex = data.selfrank;
        UILeft_new.refreshSelfInfo_KFQY = true;
        UIKFQA.RefreshGoldCount = true;
    }
    /// <summary>
    /// Passes the received question to the quiz UI.
    /// </summary>
    void KFQY_Question(CmdInfo cmd)
    {
        MSGS2C_MSERVERANSWER_QUESTION data = MySerializer.Deserialize<MSGS2C_MSERVERANSWER_QUESTION>(cmd.body);
        UIKFQA.S2C_QuestionGet(data);
    }

    /// <summary>
    /// Passes the answer support rates to the quiz UI.
    /// </summary>
    void KFQY_Support(CmdInfo cmd)
    {
        MSGS2C_MSERVERANSWER_SUPPORT data = MySerializer.Deserialize<MSGS2C_MSERVERANSWER_SUPPORT>(cmd.body);
        UIKFQA.S2C_AnswerSupportRate(data);
    }

    /// <summary>
    /// Only sets a flag. The answer message carries no data that is read here.
    /// </summary>
    void KFQY_QA_AnswerSuccess()
    {
        UIKFQA.AnswerSelectSuccess = true;
    }


    #endregion

    #region 恶魔封印

    /// <summary>
    /// msgtype 1 is level-up, 2 is use and 3 is info. Each case re-parses the body as its own seal
    /// message type.
    /// </summary>
    void OnSealMSG(CmdInfo cmd)
    {
        MSGS2C_SEAL data = MySerializer.Deserialize<MSGS2C_SEAL>(cmd.body);
        switch (data.msgtype)
        {
            case 1: Seal_LevelUp(cmd); break;
            case 2: Seal_Use(cmd); break;
            case 3: Seal_Info(cmd); break;
        }
    }

    /// <summary>
    /// After the seal info is applied, all UI red tips are refreshed, because seal state can change
    /// which tips apply.
    /// </summary>
    void Seal_Info(CmdInfo cmd)
    {
        MSGS2C_SEAL_INFO data = MySerializer.Deserialize<MSGS2C_SEAL_INFO>(cmd.body);
        UIDevilSealed.S2C_SealInfo(data);
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }
    /// <summary>
    /// Applies the upgrade result, then refreshes all red tips, as Seal_Info does.
    /// </summary>
    void Seal_LevelUp(CmdInfo cmd)
    {
        MSGS2C_SEAL_ACTIVATE data = MySerializer.Deserialize<MSGS2C_SEAL_ACTIVATE>(cmd.body);
        UIDevilSealed.S2C_Upgrade(data);
        UnitySingleton<UIManager>.Instance.ShowAllUIRedTip();
    }

    /// <summary>
    /// Unlike the other two seal cases, using a seal does not trigger a red-tip refresh.
    /// </summary>
    void Seal_Use(CmdInfo cmd)
    {
        MSGS2C_SEAL_USE data = MySerializer.Deserialize<MSGS2C_SEAL_USE>(cmd.body);
        UIDevilSealed.S2C_Use(data);
    }

    #endregion

    #region 魅力值

    /// <summary>
    /// Case 1 sets the current charm value and always opens UICharmValue. Case 2 sets the value but
    /// only flags a refresh if that UI is already open. Type 1 selects the bad refresh flag; any
    /// other type selects the good one.
    /// </summary>
    void OnCharmValueMSG(CmdInfo cmd)
    {
        MSGS2C_CHARM data = MySerializer.Deserialize<MSGS2C_CHARM>(cmd.body);
        switch (data.msgtype)
        {
            case 1:
                MSGS2C_CHARM_THUMB_UP thumb = MySerializer.Deserialize<MSGS2C_CHARM_THUMB_UP>(cmd.body);
                UICharmValue.CurrValue = thumb.value;
                UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UICharmValue);
                break;
            case 2:
                MSGS2C_PLACE_FLOWERS flowers = MySerializer.Deserialize<MSGS2C_PLACE_FLOWERS>(cmd.body);
                UICharmValue.CurrValue = flowers.value;
                if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UICharmValue))
                {
                    if (flowers.type == 1)
                        UICharmValue.bRefreshbad = true;
                    else
                        UICharmValue.bRefreshgood = true;
                }
                break;
        }
    }

    #endregion

    #region 图鉴

    /// <summary>
    /// Cases 1 and 4 update the main player's collection level or stage. Cases 2 and 5 update
    /// exchange data in DataManager. Case 3 reads no payload and only flags the collection UI when
    /// it is open.
    /// </summary>
    void OnTuJianMSG(CmdInfo cmd)
    {
        MSGS2C_POKEDEX data = MySerializer.Deserialize<MSGS2C_POKEDEX>(cmd.body);
        switch (data.msgtype)
        {
            case 1:
                MSGS2C_POKEDEX_LEVELUP levelup = MySerializer.Deserialize<MSGS2C_POKEDEX_LEVELUP>(cmd.body);
                UnitySingleton<PlayerManager>.Instance.MainPlayer.ChangeTuJianInfo(levelup);
                break;
            case 2:
                MSGS2C_POKEDEX_BUY buy = MySerializer.Deserialize<MSGS2C_POKEDEX_BUY>(cmd.body);
                UnitySingleton<DataManager>.Instance.ChengePokedexDHInfo(buy);
                break;
            case 3:
                if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UITuJian))
                {
                    UITuJian.bRefreshFengJieData = true;
                }
                break;
            case 4:
                MSGS2C_POKEDEX_STAGE stage = MySerializer.Deserialize<MSGS2C_POKEDEX_STAGE>(cmd.body);
                UnitySingleton<PlayerManager>.Instance.MainPlayer.ChangeTuJianStageInfo(stage);
                break;
            case 5:
                MSGS2C_POKEDEX_BUY_OPEN buy_open = MySerializer.Deserialize<MSGS2C_POKEDEX_BUY_OPEN>(cmd.body);
                UnitySingleton<DataManager>.Instance.InitPokedexDHInfo(buy_open);
                break;
        }
    }

    #endregion

    #region 元素技能

    /// <summary>
    /// Routes element-skill results by msgtype. Most cases pass the specific message to a
    /// main-player method that applies it.
    /// </summary>
    void OnYsSkillMSG(CmdInfo cmd)
    {
        MSGS2C_ELESKILL data = MySerializer.Deserialize<MSGS2C_ELESKILL>(cmd.body);
        switch (data.msgtype)
        {
            case 1:
                MSGS2C_ELESKILL_INLAY inlay = MySerializer.Deserialize<MSGS2C_ELESKILL_INLAY>(cmd.body);
                UnitySingleton<PlayerManager>.Instance.MainPlayer.YsFuShiXQReturn(inlay);
                break;
            case 2:
                MSGS2C_ELESKILL_DECOMPOSE decompose = MySerializer.Deserialize<MSGS2C_ELESKILL_DECOMPOSE>(cmd.body);
                // A runeid of 0 means no single rune to delete.
                if (decompose.runeid != 0)
                {
                    UnitySingleton<PlayerManager>.Instance.MainPlayer.DeleteYsRune(decompose.runeid);
                }
                // Every rune currently selected in the decompose UI is also removed from the
                // player. So that selection must still hold the decomposed runes when this reply
                // arrives.
                for (int i = 0; i < UIYsSkill_FenJie.CurrChoseFjYsRune.Count; i++)
                {
                    UnitySingleton<PlayerManager>.Instance.MainPlayer.DeleteYsRune(UIYsSkill_FenJie.CurrChoseFjYsRune[i]);
                }
                // Shows a system tip built from string 532926 with the decompose value inserted as
                // the format argument.
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, string.Format(UnitySingleton<DataManager>.Instance.GetString(532926), decompose.value));
                if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UISkill))
                    UIYsSkill.bRefreshFJReturn = true;
                break;
            case 3:
                MSGS2C_ELESKILL_REMOVE remove = MySerializer.Deserialize<MSGS2C_ELESKILL_REMOVE>(cmd.body);
                UnitySingleton<PlayerManager>.Instance.MainPlayer.YsFuShiZCReturn(remove);
                break;
            case 4:
                MSGS2C_ELESKILL_INTENSIFY qianghua = MySerializer.Deserialize<MSGS2C_ELESKILL_INTENSIFY>(cmd.body);
                UnitySingleton<PlayerManager>.Instance.MainPlayer.QhRuneReturn(qianghua);
                break;
            case 5:
                MSGS2C_ELESKILL_GETRUNE getRune = MySerializer.Deserialize<MSGS2C_ELESKILL_GETRUNE>(cmd.body);
                UnitySingleton<PlayerManager>.Instance.MainPlayer.GetNewYsRune(getRune);
                break;
            case 6:
                MSGS2C_ELESKILL_ACTIVE active = MySerializer.Deserialize<MSGS2C_ELESKILL_ACTIVE>(cmd.body);
                UnitySingleton<PlayerManager>.Instance.MainPlayer.GetNewYsSkill(active);
                break;
        }
    }

    #endregion

    #region 无形

    /// <summary>
    /// Each case returns early when its message fails to deserialize. The UIYinji refresh flags are
    /// only set while that UI is open.
    /// </summary>
    void OnMoYinMSG(CmdInfo cmd)
    {
        MSGS2C_MOYIN data = MySerializer.Deserialize<MSGS2C_MOYIN>(cmd.body);
        switch (data.msgtype)
        {
            case 1:
                MSGS2C_MOYIN_FEED_SOULING jinghua = MySerializer.Deserialize<MSGS2C_MOYIN_FEED_SOULING>(cmd.body);
                if (jinghua == null)
                    return;
                if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIYinji))
                    UIMoyinJP.IsRefreshUI = true;
                break;
            case 2:
                MSGS2C_MOYIN_QIANGHUA qh = MySerializer.Deserialize<MSGS2C_MOYIN_QIANGHUA>(cmd.body);
                if (qh == null)
                    return;
                if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIYinji))
                    UIMoyinQH.IsRefreshUI = true;
                break;
            case 3:
                MSGS2C_MOYIN_DECOMPOSITION fenjie = MySerializer.Deserialize<MSGS2C_MOYIN_DECOMPOSITION>(cmd.body);
                // A decompose reply with no positive experience gain shows no tip and sets no
                // refresh flags.
                if (fenjie == null || fenjie.addMoYinExp <= 0)
                    return;
                // The tip text comes from string 532633, formatted with the gained experience.
                UnitySingleton<UIManager>.Instance.ShowTip(TIPS_TYPE._System, string.Format(UnitySingleton<DataManager>.Instance.GetString(532633), fenjie.addMoYinExp));
                if (UnitySingleton<UIManager>.Instance.HasThisUI(UI_ID_NAME.UIYinji))
                {
                    UIMoyinSystem.bRefreshPack = true;
                    UIMoyinFJ.IsRefreshCurrency = true;
                    UIMoyinFJ.IsRefreshUI = true;
                }
                break;
        }
    }


    #endregion

    #region delegate methods

    /// <summary>
    /// Handler signature taking a CmdInfo. The On…MSG handlers above all match it.
    /// </summary>
    public delegate void OnMessageEventHandler(CmdInfo e);

    #endregion
}
