/*
 * Opens the inscription window on a seeded main player and checks its page and sub-panels end to
 * end: worn slots, sorted bag, gold, upgrade costs and properties, bonus tiers, decompose picks,
 * and scrolling of the soul list. The constructor resets the worn inscriptions, slot levels,
 * inscription bag and decompose picks and sets 500 inscription gold, so each test adds only what
 * it needs before Open. Buttons are pressed through _OnClick with child names, Engine frames let
 * deferred refreshes run, and sent messages are read back from ClientFixture. Dispose closes the
 * window, so the next test opens a new one.
 */
using Games.LogicObj;
using System;
using UnityEngine;
using Xunit;

[Collection("Client")]
public class MoyinTests : IDisposable
{
    /// <summary>
    /// Read once per test instance, so the setup and the test write to the same Player that the
    /// window reads.
    /// </summary>
    readonly Player player = UnitySingleton<PlayerManager>.Instance.MainPlayer;
    UIMoyinSystem ui;

    public MoyinTests()
    {
        player.MoYinEquips.Clear();
        player.MoYinEquips[EQUIP_MOYINPOS.MOYIN_POS_WEAPON] = new MoYinData { ID = 101, GoodIndex = 40001 };
        // Position 2 has no named member here, so it is cast from the number.
        player.MoYinEquips[(EQUIP_MOYINPOS)2] = new MoYinData { ID = 102, GoodIndex = 40002 };
        player.MoYinPosLv.Clear();
        player.MoYinPosLv[1] = 1;
        player.PackageMoYin.Clear();
        // Drops any inscription bag capacity set on this player.
        player.PackageMaxNum.Remove(PackageTYPE.P_MoYin);
        player.Currencies[EMoneyList.ECOIN_MOYIN_GOLD] = 500;
        // The decompose pick list is static, so picks from an earlier test would otherwise carry
        // over.
        UIMoyinFJ.wantFJList.Clear();
    }

    public void Dispose()
    {
        UnitySingleton<UIManager>.Instance.CloseWindowByID(UI_ID_NAME.UIYinji, true);
    }

    /// <summary>Opens the inscription window, which shows its page.</summary>
    void Open()
    {
        // Open returns the window root; the page lives under its UIMoyinSystem child.
        ui = UnitySingleton<UIManager>.Instance.Open(UI_ID_NAME.UIYinji).transform.FindChild("UIMoyinSystem").GetComponent<UIMoyinSystem>();
    }

    /// <summary>
    /// PackegPos is set to the ID, so every bag item has its own position; quality is written to
    /// the add-on values only when positive.
    /// </summary>
    void Bag(int id, int goodIndex, int quality = 0)
    {
        Goods gs = new Goods { ID = (uint)id, GoodIndex = goodIndex, Amount = 1, PackegPos = id };
        if (quality > 0)
            gs.AddValues[(int)EGOODS_ADDON_PRO.EGAP_QUALITY] = quality;
        player.PackageMoYin.Add(gs);
    }

    string Text(string path)
    {
        return ui.transform.FindChild(path).GetComponent<UILabel>().text;
    }

    string Icon(string path)
    {
        return ui.transform.FindChild(path + "/SprIcon").GetComponent<UISprite>().spriteName;
    }

    [Fact]
    public void PageShowsWornSlotsSortedBagGoldAndHelp()
    {
        Bag(201, 40002);
        Bag(202, 40001);
        Bag(203, 40001, 5);
        Open();
        Assert.Equal(101u, ui.transform.FindChild("1/Item_MoyinInfo_1").GetComponent<Item_MoyinInfo>().GIndex);
        Assert.Equal("+1", Text("1/Item_MoyinInfo_1/Item_Good/Lab_left"));
        Assert.Equal(102u, ui.transform.FindChild("1/Item_MoyinInfo_2").GetComponent<Item_MoyinInfo>().GIndex);
        Assert.Equal(0u, ui.transform.FindChild("Item_MoyinInfo_10").GetComponent<Item_MoyinInfo>().GIndex);
        Assert.Equal("Ring", Text("Item_MoyinInfo_10/Lab_Name"));
        // Slot 1 first, the higher quality before the lower.
        Transform row = ui.transform.FindChild("UIMyGoodsPanel/Item_MoyinList_1");
        // Item 203 comes first although it was added last: it has the same goods index as 202 but
        // quality 5.
        Assert.Equal("Item_Goods203 Item_Goods202 Item_Goods201", row.GetChild(0).name + " " + row.GetChild(1).name + " " + row.GetChild(2).name);
        Assert.Equal("Quality_5", row.GetChild(0).FindChild("sprQuan").GetComponent<UISprite>().spriteName);
        Assert.Equal("500", Text("Lab_Currency"));
        Assert.Equal("Icon_MoYinGold", ui.transform.FindChild("sprCurrencyIcon").GetComponent<UISprite>().spriteName);
        // The mark is taken before the click, so Logged searches only newer lines.
        int mark = ClientFixture.Mark;
        ui._OnClick("Btn_Help");
        Assert.True(ClientFixture.Logged(mark, "[Help] Help: Wear inscriptions"));
    }

    [Fact]
    public void UpgradeShowsSlotCostAndPropertiesAndSendsTheSlot()
    {
        Open();
        ui._OnClick("Btn_QH");
        UIMoyinQH qh = ui.transform.FindChild("UIMoyinQH").GetComponent<UIMoyinQH>();
        // Opening the upgrade panel selects slot position 1.
        Assert.Equal(1, UIMoyinQH.ChoisePos);
        Assert.Equal("Lv.1", Text("UIMoyinQH/Lab_Lv"));
        // Held gold over cost: 500 against slot 1's cost of 100, in the 96ff00 tag; the short case
        // below uses ff0000.
        Assert.Equal("[96ff00]500[-]/100", Text("UIMoyinQH/Lab_Num"));
        Assert.Equal("Level 1", Text("UIMoyinQH/Lab_Des"));
        Assert.Equal("2", Text("UIMoyinQH/Lab_Next"));
        Assert.Equal("Attack +20", Text("UIMoyinQH/Item_MoyinQHAdd1/Lab_Des"));
        Assert.Equal("45", Text("UIMoyinQH/Item_MoyinQHAdd1/Lab_Next"));
        Assert.Equal("Defence +10", Text("UIMoyinQH/Item_MoyinQHAdd2/Lab_Des"));
        ClientFixture.ClearSent();
        // Picking slot 2 changes the cost to 60 and moves the check; Btn_Up then sends type 2.
        ui.transform.FindChild("UIMoyinQH/Panel/Item_MoyinQH2").GetComponent<Item_MoyinQH>()._OnClick("Item_MoyinQH2");
        Assert.Equal("[96ff00]500[-]/60", Text("UIMoyinQH/Lab_Num"));
        Assert.True(ui.transform.FindChild("UIMoyinQH/Panel/Item_MoyinQH2/Check").gameObject.activeSelf);
        qh._OnClick("Btn_Up");
        Assert.Equal("MSGC2S_MOYIN_STRENGTHENING {\"type\":2}", ClientFixture.WaitSent("MSGC2S_MOYIN_STRENGTHENING"));
        // Short of gold: the cost shows red and nothing is sent.
        player.Currencies[EMoneyList.ECOIN_MOYIN_GOLD] = 40;
        // Setting IsRefreshUI and running two frames lets the panel redraw in its own update, with
        // no direct call.
        UIMoyinQH.IsRefreshUI = true;
        Engine.RunFrames(2);
        Assert.Equal("[ff0000]40[-]/60", Text("UIMoyinQH/Lab_Num"));
        qh._OnClick("Btn_Up");
        Assert.Null(ClientFixture.WaitSent("MSGC2S_MOYIN_STRENGTHENING"));
    }

    [Fact]
    public void AutoUpgradeKeepsSendingUntilTheGoldRunsOut()
    {
        Open();
        ui._OnClick("Btn_QH");
        UIMoyinQH qh = ui.transform.FindChild("UIMoyinQH").GetComponent<UIMoyinQH>();
        ClientFixture.ClearSent();
        // Auto mode keeps sending without further clicks; two waits see two sends.
        qh._OnClick("Btn_Auto");
        Assert.Equal("MSGC2S_MOYIN_STRENGTHENING {\"type\":1}", ClientFixture.WaitSent("MSGC2S_MOYIN_STRENGTHENING"));
        Assert.Equal("MSGC2S_MOYIN_STRENGTHENING {\"type\":1}", ClientFixture.WaitSent("MSGC2S_MOYIN_STRENGTHENING"));
        // 99 is one below slot 1's cost of 100, so auto stops within two frames: Btn_Auto returns,
        // Btn_ConAuto hides and nothing more is sent.
        player.Currencies[EMoneyList.ECOIN_MOYIN_GOLD] = 99;
        Engine.RunFrames(2);
        Assert.True(ui.transform.FindChild("UIMoyinQH/Btn_Auto").gameObject.activeSelf);
        Assert.False(ui.transform.FindChild("UIMoyinQH/Btn_ConAuto").gameObject.activeSelf);
        ClientFixture.ClearSent();
        Assert.Null(ClientFixture.WaitSent("MSGC2S_MOYIN_STRENGTHENING"));
    }

    [Fact]
    public void UpgradeAtTopLevelShowsNoCostAndTheTopProperties()
    {
        // At level 3, slot 1 shows no cost (0/0), Lab_Max holds the level and its property, and
        // the next-value labels are empty.
        player.MoYinPosLv[1] = 3;
        Open();
        ui._OnClick("Btn_QH");
        Assert.Equal("0/0", Text("UIMoyinQH/Lab_Num"));
        Assert.Equal("Level 3", Text("UIMoyinQH/Lab_Max"));
        Assert.Equal("Attack +80", Text("UIMoyinQH/Item_MoyinQHAdd1/Lab_Max"));
        Assert.Equal("", Text("UIMoyinQH/Item_MoyinQHAdd1/Lab_Next"));
    }

    [Fact]
    public void BonusTiersFollowTheSumOfSlotLevels()
    {
        Open();
        ui._OnClick("Btn_QHJD");
        // The text lists reached tiers, then the total and the next tier: 1 alone is below 2; slot
        // 2 at 2 makes 1 + 2 = 3, past tier 2; slot 1 at 3 makes 3 + 2 = 5, past the last tier at
        // 4.
        Assert.Equal("Total slot level 1. Next: Tier at total level 2\nAttack +50", Text("UIMoyinQHJD/Panel/Lab"));
        player.MoYinPosLv[2] = 2;
        ui._OnClick("Btn_QHJD");
        Assert.Equal("Tier at total level 2\nAttack +50\nTotal slot level 3. Next: Tier at total level 4\nAttack +120\nHP +60", Text("UIMoyinQHJD/Panel/Lab"));
        player.MoYinPosLv[1] = 3;
        ui._OnClick("Btn_QHJD");
        Assert.Equal("Tier at total level 4\nAttack +120\nHP +60\nTotal slot level 5. Next: all tiers reached", Text("UIMoyinQHJD/Panel/Lab"));
    }

    [Fact]
    public void DecomposePicksByQualityAndCellAndSendsTheChosen()
    {
        Bag(201, 40001);
        Bag(202, 40002);
        Bag(203, 40001);
        Open();
        ui._OnClick("Btn_FJ");
        UIMoyinFJ fj = ui.transform.FindChild("UIMoyinFJ").GetComponent<UIMoyinFJ>();
        // With no filter all three items count, so 150 is added to the 500 held.
        Assert.Equal("500[3BD13B]+150[-]", Text("UIMoyinFJ/Item_Currency/Label_Num"));
        // Filter S0 keeps the two 40001 items, 70 = 2 × 35; clicking the first cell drops item
        // 201, leaving 35, so only 203 is sent.
        fj._OnClick("Btn_S0");
        Engine.RunFrames(2);
        Assert.Equal("Blue and below", Text("UIMoyinFJ/ItemChoseStage/LabStage"));
        Assert.Equal("500[3BD13B]+70[-]", Text("UIMoyinFJ/Item_Currency/Label_Num"));
        ui.transform.FindChild("UIMoyinFJ/Panel/Item_MoyinFJList_1/Item_myMoyinFJ_1").GetComponent<Item_myMoyinFJ>().OnClick();
        Engine.RunFrames(2);
        Assert.Equal("500[3BD13B]+35[-]", Text("UIMoyinFJ/Item_Currency/Label_Num"));
        ClientFixture.ClearSent();
        fj._OnClick("Btn_Up");
        // The message holds the number of chosen items and their IDs.
        Assert.Equal("MSGC2S_MOYIN_AUTO_DECOMPOSITIOND {\"sum\":1,\"data\":[203]}", ClientFixture.WaitSent("MSGC2S_MOYIN_AUTO_DECOMPOSITIOND"));
    }

    [Fact]
    public void DecomposeWithNothingChosenOnlyTips()
    {
        Open();
        ui._OnClick("Btn_FJ");
        ClientFixture.ClearSent();
        int mark = ClientFixture.Mark;
        // With nothing picked Btn_Up only logs a tip; the null WaitSent shows that no message went
        // out.
        ui.transform.FindChild("UIMoyinFJ").GetComponent<UIMoyinFJ>()._OnClick("Btn_Up");
        Assert.True(ClientFixture.Logged(mark, "[Tip] Pick inscriptions to decompose first."));
        Assert.Null(ClientFixture.WaitSent("MSGC2S_MOYIN_AUTO_DECOMPOSITIOND"));
    }

    [Fact]
    public void ScrollingTheDecomposeBagRebindsRows()
    {
        // Forty 40001 items fill the first five lines, and the one 40002 item is alone on the
        // sixth, so the list needs scrolling.
        for (int i = 0; i < 40; i++)
            Bag(300 + i, 40001);
        Bag(340, 40002);
        Open();
        ui._OnClick("Btn_FJ");
        Assert.Equal("Icon_40001", Icon("UIMoyinFJ/Panel/Item_MoyinFJList_1/Item_myMoyinFJ_1/Item_goods"));
        ui.transform.FindChild("UIMoyinFJ/Panel").GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, 300f, 0f));
        Engine.RunFrames(1);
        // The top row went below the fifth and now holds the sixth line: the one Guardian Inscription.
        Assert.Equal("Icon_40002", Icon("UIMoyinFJ/Panel/Item_MoyinFJList_1/Item_myMoyinFJ_1/Item_goods"));
        // The recycled row is moved to the sixth line's place at y -500 instead of a new row being
        // made.
        Assert.Equal(-500f, ui.transform.FindChild("UIMoyinFJ/Panel/Item_MoyinFJList_1").localPosition.y);
    }

    [Fact]
    public void SoulListShowsTheConfigAndScrolls()
    {
        Open();
        ui._OnClick("Btn_JP");
        Assert.Equal("Weapon", Text("UIMoyinJP/UIPanel_JP/Item_MoyinJP_1/Lab_Name"));
        Assert.Equal("Chest", Text("UIMoyinJP/UIPanel_JP/Item_MoyinJP_5/Lab_Name"));
        Assert.Equal("Feed souls to this slot to strengthen it.", Text("UIMoyinJP/UIPanel_JP/Item_MoyinJP_1/Lab_Des"));
        // Scrolling binds row 1 to a later slot, Hands, with the Icon_JP_6 icon.
        ui.transform.FindChild("UIMoyinJP/UIPanel_JP").GetComponent<UIScrollView>().MoveRelative(new Vector3(0f, 300f, 0f));
        Engine.RunFrames(1);
        Assert.Equal("Hands", Text("UIMoyinJP/UIPanel_JP/Item_MoyinJP_1/Lab_Name"));
        Assert.Equal("Icon_JP_6", ui.transform.FindChild("UIMoyinJP/UIPanel_JP/Item_MoyinJP_1/SprIcon").GetComponent<UISprite>().spriteName);
        // The soul-fed result refreshes the rows where they stand.
        int mark = ClientFixture.Mark;
        // Until polls for the received-message log line, so the frames are pumped only after the
        // message has been handled; Hands still in row 1 shows the list did not return to the top.
        ClientFixture.Server.Send(new MSGS2C_MOYIN_FEED_SOULING { msgtype = 1 });
        Assert.True(ClientFixture.Until(() => ClientFixture.Logged(mark, "NetManager: received MSGS2C_MOYIN")));
        Engine.RunFrames(2);
        Assert.Equal("Hands", Text("UIMoyinJP/UIPanel_JP/Item_MoyinJP_1/Lab_Name"));
    }
}
