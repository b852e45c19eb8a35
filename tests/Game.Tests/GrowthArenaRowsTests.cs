/*
 * Drives single list-row components from the growth and cross-server arena screens against the
 * shared data tables and main player. Each test puts rows on fresh GameObjects, seeds player state
 * through the static helpers, calls SetData and then a refresh or action method, and reads the
 * labels, sprites and child flags by path. Outgoing messages are caught through ClientFixture's
 * sent log, and tips through its log marks. Dispose resets the static and singleton state these
 * tests change, so later tests in the Client collection start from the same state.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[Collection("Client")]
public class GrowthArenaRowsTests : IDisposable
{
    /// <summary>Puts back the player and screen state the tests change.</summary>
    public void Dispose()
    {
        Global.ServerTime = 0;
        // Installing a new Player drops every bag, currency, level and count the tests set,
        // instead of undoing each one.
        UnitySingleton<PlayerManager>.Instance.MainPlayer = new Player();
        UIElderScrolls.BookCanUpList.Clear();
        UIElderScrolls.NewElderID = 0;
        UITotem.TotemEmptyRed = false;
        UnitySingleton<TradeManager>.Instance.LeagueNpcStates.Clear();
        // Only the first honour tier is reset because the honour test sets RewardState on that
        // tier alone.
        UnitySingleton<DataManager>.Instance.kfConfig.honorTargets[0].RewardState = 0;
    }

    /// <summary>
    /// Both properties read the singletons on every access, so P picks up the new Player that
    /// Dispose installs.
    /// </summary>
    static DataManager Dm { get { return UnitySingleton<DataManager>.Instance; } }
    static Player P { get { return UnitySingleton<PlayerManager>.Instance.MainPlayer; } }

    /// <summary>
    /// Each call makes a new GameObject named after the component type, so rows don't share
    /// children or state.
    /// </summary>
    static T Row<T>() where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }
    /// <summary>
    /// FindChild takes a slash-separated path; if a child is missing, GetComponent is called on
    /// null and the helper throws, so the test fails.
    /// </summary>
    static UILabel Lab(Component c, string path) { return c.transform.FindChild(path).GetComponent<UILabel>(); }
    static UISprite Spr(Component c, string path) { return c.transform.FindChild(path).GetComponent<UISprite>(); }
    /// <summary>
    /// activeSelf reads the child's own flag, so a child switched on under an inactive parent still
    /// counts as on.
    /// </summary>
    static bool On(Component c, string path) { return c.transform.FindChild(path).gameObject.activeSelf; }
    /// <summary>
    /// Rows declare OnClick with different access, so both public and non-public instance methods
    /// are searched; a row with no OnClick makes GetMethod return null and the Invoke call throw.
    /// </summary>
    static void Click(Component c) { c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(c, null); }

    /// <summary>
    /// Replaces the bag with pairs of goods index and count; Bag(10002, 3, 61001, 1) leaves stacks
    /// with IDs 900 and 902, because the ID is 900 plus the pair's start offset. No arguments
    /// empties the bag, and an odd-length list throws on the last pair.
    /// </summary>
    static void Bag(params int[] indexCount)
    {
        List<Goods> bag = P.GetPackage(PackageTYPE.P_Bag);
        bag.Clear();
        for (int i = 0; i < indexCount.Length; i += 2)
            bag.Add(new Goods { ID = (uint)(900 + i), GoodIndex = indexCount[i], Amount = indexCount[i + 1] });
    }

    /// <summary>
    /// The sent log is cleared before the action runs, so WaitSent finds the named message this
    /// action sent and not one left from earlier.
    /// </summary>
    static string Sent(Action act, string name)
    {
        ClientFixture.ClearSent();
        act();
        return ClientFixture.WaitSent(name);
    }

    /// <summary>
    /// The log mark is taken and pending need-goods tips are cleared before the action, so Logged
    /// only matches lines that the action itself writes.
    /// </summary>
    static bool Tipped(Action act, string text)
    {
        int mark = ClientFixture.Mark;
        Global.ClearAllNeedGoodsMessageTip();
        act();
        return ClientFixture.Logged(mark, text);
    }

    [Fact]
    public void ElderRowShowsStateLockRedAndPicksTheElder()
    {
        ElderInfo dawn = Dm.GetElderByEID(1), moon = Dm.GetElderByEID(2);
        // Completing quest 101 and listing elder 1 as upgradable make the first row read Can
        // activate, with its lock, red tip and check all on.
        UnitySingleton<QuestManager>.Instance.SetQuestState(101, 10, EQuestState.COMPLETED);
        UIElderScrolls.BookCanUpList.Add(1);
        Item_Elder row = Row<Item_Elder>();
        row.SetData(dawn, 1);
        Assert.Equal("Scroll of Dawn|Can activate|Elder_1", Lab(row, "LabAliasName").text + "|" + Lab(row, "LabState").text + "|" + Spr(row, "sprIcon").spriteName);
        Assert.True(On(row, "unlock") && On(row, "RedTip") && On(row, "Check"));
        // Once the player owns elder 1 and it is flagged as the newest, the second SetData shows
        // Activated.
        P.OpenElders.Add(1);
        UIElderScrolls.NewElderID = 1;
        row.SetData(dawn, 2);
        Assert.Equal("Activated", Lab(row, "LabState").text);
        // The chain checks that the lock was on before UpdateLock(1), that the call returns true,
        // and that the lock is off afterwards.
        Assert.True(On(row, "unlock") && row.UpdateLock(1) && !On(row, "unlock"));
        // Clicking stores this row's elder ID in the static that the elder screen reads.
        Click(row);
        Assert.Equal(1u, UIElderScrolls.WantShowElderID);

        // Server time is pinned, in Unix milliseconds, so the second elder's availability doesn't
        // depend on the real clock.
        Global.ServerTime = (ulong)new DateTimeOffset(2026, 12, 15, 0, 0, 0, TimeSpan.Zero).ToUnixTimeMilliseconds();
        Item_Elder moonRow = Row<Item_Elder>();
        moonRow.SetData(moon, 1);
        Assert.Equal("Available this month", Lab(moonRow, "LabState").text);
        Assert.False(On(moonRow, "RedTip"));
        // Adding 20 × 86,400,000 = 1,728,000,000 ms moves the clock twenty days; RefreshState
        // reads the clock again without a new SetData, and the row turns Expired.
        Global.ServerTime += 20 * 86400000UL;
        moonRow.RefreshState();
        Assert.Equal("Expired", Lab(moonRow, "LabState").text);
        // Owning and equipping the elder takes priority over the time-based state and shows
        // Equipped.
        P.OpenElders.Add(2); P.EquipElders.Add(2);
        moonRow.SetData(moon, 1);
        Assert.Equal("Equipped", Lab(moonRow, "LabState").text);
    }

    [Fact]
    public void EnchantRowShowsLevelOfMaxAndRedWhenTheNextLevelIsAffordable()
    {
        ElderInfo dawn = Dm.GetElderByEID(1);
        // Level 25, 150 of this currency and two of goods 10002 afford the first enchant level, so
        // the red tip is on; at 50 currency RefreshLvData switches it off without rebuilding the
        // row.
        P.byLevel = 25;
        P.Currencies[EMoneyList.EML_LILIAN] = 150;
        Bag(10002, 2);
        ItemElderEnchant row = Row<ItemElderEnchant>();
        row.SetData(1, dawn.GetEnchantLvInfo(1, 1));
        // The text is (current/max); nothing is stored for elder 1 yet, so the current level reads
        // 0.
        Assert.Equal("(0/2)", Lab(row, "LabLv").text);
        Assert.True(On(row, "RedTip"));
        P.Currencies[EMoneyList.EML_LILIAN] = 50;
        row.RefreshLvData();
        Assert.False(On(row, "RedTip"));
    }

    [Fact]
    public void EnchantRedNeedsAMaterialWhoseRatioReachesEightyPercentAndThePreEnchant()
    {
        ElderInfo dawn = Dm.GetElderByEID(1);
        P.byLevel = 30;
        P.Currencies[EMoneyList.EML_LILIAN] = 500;
        P.ElderEnchantLv[1] = new Dictionary<int, int> { { 1, 1 } };
        Bag(10002, 3);
        ItemElderEnchant row = Row<ItemElderEnchant>();
        row.SetData(1, dawn.GetEnchantLvInfo(1, 1));
        Assert.Equal("(1/2)", Lab(row, "LabLv").text);
        // Three of goods 10002 alone leave the red tip off; adding one goods 61001 and refreshing
        // turns it on.
        Assert.False(On(row, "RedTip"));
        Bag(10002, 3, 61001, 1);
        row.RefreshLvData();
        Assert.True(On(row, "RedTip"));
        ItemElderEnchant fury = Row<ItemElderEnchant>();
        fury.SetData(1, dawn.GetEnchantLvInfo(2, 1));
        Assert.False(On(fury, "RedTip"));
        P.ElderEnchantLv[1][1] = 2;
        fury.RefreshLvData();
        Assert.True(On(fury, "RedTip"));
    }

    [Fact]
    public void CommandRowsMarkWhatIsReachedAndOpenTheGoodsTip()
    {
        List<ElderCommandInfo> cmds = Dm.GetElderByEID(1).commands;
        Item_ElderPNR wear = Row<Item_ElderPNR>(), upgrade = Row<Item_ElderPNR>(), genie = Row<Item_ElderPNR>();
        // With nothing equipped, the wear command shows the duicha sprite; it switches to duigou
        // once the equip package holds goods 20001.
        wear.SetData(cmds[0]);
        Assert.Contains("Iron Sword", Lab(wear, "LabInfo").text);
        Assert.Equal("duicha", Spr(wear, "sprReach").spriteName);
        List<Goods> equip = P.GetPackage(PackageTYPE.P_Equip);
        // Seeds the equip package, the upgrade level of position 1 and the spirit level; every row
        // is set again so it reads them.
        equip.Add(new Goods { ID = 77, GoodIndex = 20001, PackegPos = 1 });
        P.EquipUpgradeLv[1] = 5;
        P.GenieLevel = 9;
        wear.SetData(cmds[0]);
        upgrade.SetData(cmds[1]);
        genie.SetData(cmds[2]);
        Assert.Equal("duigou", Spr(wear, "sprReach").spriteName);
        Assert.Equal("Upgrade to +5", Lab(upgrade, "LabInfo").text);
        Assert.Equal("duigou", Spr(upgrade, "sprReach").spriteName);
        Assert.Equal("Spirit level 10", Lab(genie, "LabInfo").text);
        // Spirit level 9 is below the 10 this command asks for, so the row stays duicha.
        Assert.Equal("duicha", Spr(genie, "sprReach").spriteName);
        UIManager ui = UnitySingleton<UIManager>.Instance;
        // The tip data is cleared so the null check proves the upgrade row opens no tip; only the
        // wear row has a goods index to show.
        ui.tipGoodsData = null;
        upgrade.ClickEquip();
        Assert.Null(ui.tipGoodsData);
        wear.ClickEquip();
        Assert.Equal(20001, ui.tipGoodsData.GoodIndex);
    }

    [Fact]
    public void SkillMaterialSlotsTakeAndDropMaterialsOrShowTheFixedOnesTip()
    {
        ElderEnchant lv2 = Dm.GetElderByEID(1).GetEnchantLvInfo(1, 2);
        Bag(10002, 2);
        ItemElserSkillG must = Row<ItemElserSkillG>();
        // A fixed material shows held/needed: two of goods 10002 against three needed gives 2/3,
        // and isEnough is false.
        must.SetMustGoodData(lv2.elderUpG[0]);
        Assert.Equal("2/3", Lab(must, "Lab_N").text);
        Assert.False(must.isEnough);
        UnitySingleton<UIManager>.Instance.tipGoodsData = null;
        // Clicking a fixed material opens the goods tip for that material.
        must.OnClick();
        Assert.Equal(10002, UnitySingleton<UIManager>.Instance.tipGoodsData.GoodIndex);

        ItemElserSkillG pick = Row<ItemElserSkillG>();
        // A selectable slot with nothing chosen sets the skill-up screen's UpGoodState to 2 when
        // clicked.
        pick.SetUpGoodListData(lv2.elderUpG);
        pick.OnClick();
        Assert.Equal(2, UIElderSkillUP.UpGoodState);
        // After goods 61001 is chosen, the slot shows 0/1 and upRadio is 2000; a second click
        // drops it, so upRadio returns to 0, the icon hides and UpGoodState becomes 1.
        pick.SetUpGoodInfo(61001);
        Assert.Equal("0/1 2000", Lab(pick, "Lab_N").text + " " + pick.upRadio);
        pick.OnClick();
        Assert.True(UIElderSkillUP.UpGoodState == 1 && pick.upRadio == 0 && !Spr(pick, "SprIcon").enabled);
    }

    [Fact]
    public void RuneSlotsShowLockedEmptyOrFilledAndTellTheTotemScreen()
    {
        P.Currencies[EMoneyList.EML_RUNESS] = 500;
        Item_TotemRune filled = Row<Item_TotemRune>(), locked = Row<Item_TotemRune>(), empty = Row<Item_TotemRune>();
        // The fourth argument locks the slot and the sixth is the level shown in the lock text;
        // the fifth is the position a click reports to the totem screen.
        filled.SetData(5, Dm.GetTotemRuneByIndex(1), 1, false, 2, 0);
        locked.SetData(6, Dm.GetTotemRuneByIndex(1), 1, true, 3, 40);
        // The empty slot's red point follows the TotemEmptyRed static, so the static is set before
        // that SetData call.
        UITotem.TotemEmptyRed = true;
        empty.SetData(0, null, 0, false, 4, 0);
        Assert.Equal("Wolf RuneLV.1", Lab(filled, "LabInfo").text);
        Assert.True(On(filled, "RedP"));
        Assert.Equal("Unlocks at level 40", Lab(locked, "LabInfo").text);
        Assert.True(On(locked, "sprLock") && On(empty, "RedP") && Spr(empty, "sprIcon").spriteName == "Icon_0100");
        // With 300 of this currency instead of 500, the filled slot's red point goes off, so that
        // red point depends on the balance.
        P.Currencies[EMoneyList.EML_RUNESS] = 300;
        filled.SetData(5, Dm.GetTotemRuneByIndex(1), 1, false, 2, 0);
        Assert.False(On(filled, "RedP"));
        // Passing the same first value given to SetData starts the slot's glow particle.
        filled.ShowEffect(5);
        Assert.True(filled.transform.FindChild("bao_glow").GetComponent<ParticleSystem>().isPlaying);
        // The flag is reset first, so the assertion proves that the click set it.
        UIMyTotem.RefreshSelectPos = false;
        Click(filled);
        Assert.True(UIMyTotem.CurSelectPos == 2 && UIMyTotem.RefreshSelectPos);
    }

    [Fact]
    public void DecomposeRowsToggleTheRuneInTheList()
    {
        Item_Totem_D row = Row<Item_Totem_D>();
        row.SetData(new MyTotemRuneInfo { TotemRuneID = 7, TotemRuneIndex = 2, TotemRuneLevel = 1 });
        Assert.Equal("Eagle RuneLV.1", Lab(row, "LabName").text);
        // The expected text comes from the same DataManager formatter, so the test doesn't fix its
        // wording.
        Assert.Equal(Dm.GetAddtionProFomatString(2, 30), Lab(row, "LabPro").text);
        Assert.False(On(row, "ObjCheck"));
        // OnClick adds or removes the rune ID in the decompose list and switches the check mark
        // with it.
        row.OnClick();
        Assert.True(UITotemDecompose.RuneIsInList(7) && On(row, "ObjCheck"));
        row.OnClick();
        Assert.False(UITotemDecompose.RuneIsInList(7) || On(row, "ObjCheck"));
        // After Hide, a click adds nothing; the list is checked for ID 0.
        row.Hide();
        row.OnClick();
        Assert.False(UITotemDecompose.RuneIsInList(0));
    }

    [Fact]
    public void ExchangeRowsBuyOrShowTheFloorOrSigilTip()
    {
        List<TotemExchange> shop = Dm.totemConfig.exchanges;
        Item_TotemExchange free = Row<Item_TotemExchange>(), deep = Row<Item_TotemExchange>();
        // At floor 25 with 300 sigils, the first exchange has no floor line, and the second needs
        // floor 30, shown in red.
        P.m_ThousandOverLayer = 25;
        P.Currencies[EMoneyList.EML_SIGIL] = 300;
        free.SetData(shop[0]);
        deep.SetData(shop[1]);
        Assert.Equal(Dm.GetAddtionProFomatString(1, 50), Lab(free, "Label_Pro").text);
        Assert.Equal("|Needs floor 30", Lab(free, "Label_Need").text + "|" + Lab(deep, "Label_Need").text);
        Assert.Equal(Color.red, Lab(deep, "Label_Need").color);
        // Failed buys log a tip and send nothing; the floor check comes first, and at floor 30 the
        // same row fails on sigils.
        Assert.True(Tipped(deep.TryToBuy, "[Tip] Needs floor 30"));
        P.m_ThousandOverLayer = 30;
        Assert.True(Tipped(deep.TryToBuy, "[Tip] Not enough sigils"));
        // An affordable exchange sends the rune exchange message carrying index 1.
        Assert.Contains("\"nIndex\":1", Sent(free.TryToBuy, "MSGC2S_RUNE_EXCHANGE"));
    }

    [Fact]
    public void FusionRowsSayWhetherTheyAreEnoughAndShowTheNoGoodsTip()
    {
        TotemRuneInfo wolf = Dm.GetTotemRuneByIndex(1);
        Item_TotemMake rune = Row<Item_TotemMake>(), cost = Row<Item_TotemMake>();
        // With 0 as the third argument the count shows a red 0/1; with 9 it shows 1/1 and the row
        // is enough.
        rune.SetTotemShow(1, 1, 0, true);
        Assert.Equal(wolf.GetNameWithQuality() + " Lv.1\n" + Dm.GetAddtionProFomatString(1, 50), Lab(rune, "LabGName").text);
        Assert.Equal("[ff0000]0[-]/1", Lab(rune, "LabGNum").text);
        // GetIsEnough logs the no-goods tip when short, so the false assertion runs inside Tipped
        // to catch that line.
        Assert.True(Tipped(() => Assert.False(rune.GetIsEnough()), "You have no " + wolf.GetNameWithQuality()));
        rune.SetTotemShow(1, 1, 9, true);
        Assert.True(rune.GetIsEnough() && Lab(rune, "LabGNum").text == "1/1");

        P.Currencies[EMoneyList.EML_RUNESS] = 80;
        // A currency cost compares the balance with the cost: 80 of 100 is short and shown red;
        // exactly 100 is enough.
        cost.SetCurrencyShow(wolf.makeCost[0]);
        Assert.Equal("[ff0000]80[-]/100", Lab(cost, "LabGNum").text);
        Assert.True(Tipped(() => Assert.False(cost.GetIsEnough()), "Rune Dust[-]."));
        P.Currencies[EMoneyList.EML_RUNESS] = 100;
        cost.SetCurrencyShow(wolf.makeCost[0]);
        Assert.True(cost.GetIsEnough());
        P.Currencies[EMoneyList.EML_RUNESS] = 0;
        // ShowLock makes the row count as enough even with a zero balance, and turns the lock on.
        cost.ShowLock();
        Assert.True(cost.GetIsEnough() && On(cost, "Lock"));
    }

    [Fact]
    public void WingSoulRowsShowUsesAndBonusAndFeedOrTellWhy()
    {
        Bag(10002, 2);
        // Soul 1 has been used 3 times, so the row reads 3/10.
        P.WingSoulUseNum[1] = 3;
        Item_WingSoul row = Row<Item_WingSoul>(), high = Row<Item_WingSoul>();
        row.SetData(Dm.GetWingSoulByID(1));
        high.SetData(Dm.GetWingSoulByID(2));
        Assert.Equal("3/10", Lab(row, "LabUseNum").text);
        Assert.Equal("Attack+15 Crit Rate+0.6%", Lab(row, "LabProA").text);
        // The use button's red point is on while uses remain and the bag holds the material.
        Assert.True(On(row, "Btn_Use/objRed"));
        Assert.Contains("\"nSoulID\":1", Sent(row.TryToUse, "MSGC2S_WING_FEED_SOUL"));
        Assert.Equal("Needs wing level 10", Lab(high, "LabProA").text);
        // Each failed check logs its own tip instead of sending: wing level too low, soul used up,
        // materials missing.
        Assert.True(Tipped(high.TryToUse, "[Tip] Raise your wings to level 10 first"));
        // At 10 of 10 uses RefreshBySelf reads the counts again and TryToUse reports used up; at 1
        // use with an empty bag it reports missing materials.
        P.WingSoulUseNum[1] = 10;
        row.RefreshBySelf();
        Assert.True(Tipped(row.TryToUse, "[Tip] This wing soul is used up"));
        P.WingSoulUseNum[1] = 1;
        Bag();
        row.RefreshByID(1);
        Assert.True(Tipped(row.TryToUse, "[Tip] Not enough materials"));
    }

    [Fact]
    public void MountAndSpiritSoulRowsFeedOrTellTheRankOrEvolutionNeeded()
    {
        Bag(10002, 5);
        P.RideSoulNum[1] = 2;
        Item_RideJP ride = Row<Item_RideJP>(), rank = Row<Item_RideJP>(), genie = Row<Item_RideJP>(), evo = Row<Item_RideJP>();
        // The second argument selects the soul kind: rows set with 1 send the mount feed message
        // and rows set with 2 send the spirit feed message.
        ride.SetData(Dm.GetRideSoulBySoulID(1), 1);
        rank.SetData(Dm.GetRideSoulBySoulID(2), 1);
        genie.SetData(Dm.GetGenieSoulBySoulID(11), 2);
        evo.SetData(Dm.GetGenieSoulBySoulID(12), 2);
        Assert.Equal("2/10", Lab(ride, "LabUseNum").text);
        // The property label is the formatted text followed by one space.
        Assert.Equal(Dm.GetAddtionProFomatString(1, 10) + " ", Lab(ride, "LabProA").text);
        Assert.Contains("\"nSoulID\":1", Sent(ride.TryToUse, "MSGC2S_RIDES_FEED_SOUL"));
        Assert.Equal("Needs mount rank 3", Lab(rank, "LabProA").text);
        Assert.True(Tipped(rank.TryToUse, "[Tip] Raise your mount to rank 3 first"));
        // No count is stored for spirit soul 11, so it reads 0 of 8.
        Assert.Equal("0/8", Lab(genie, "LabUseNum").text);
        Assert.Contains("\"nSoulID\":11", Sent(genie.TryToUse, "MSGC2S_PET_FEED_SOUL"));
        Assert.Equal("Needs Awakened Spirit", Lab(evo, "LabProA").text);
        Assert.True(Tipped(evo.TryToUse, "[Tip] Unlock Awakened Spirit first"));
        // Unlocking evolution 2 clears the evolution block, but 8 of 8 feeds now give the used-up
        // tip.
        P.GenieEvoUnlocked.Add(2); P.GenieSoulNum[12] = 8;
        evo.RefreshByID(12);
        Assert.True(Tipped(evo.TryToUse, "[Tip] This soul is used up"));
    }

    [Fact]
    public void PropertyRowsShowCurrentValueAndBonus()
    {
        Item_WingSUpInfo wing = Row<Item_WingSUpInfo>();
        // SetData takes the property, current value and bonus: a bonus of 15 fills Label_Add with
        // +15 and shows Sprite; a zero bonus leaves Label_Add empty and Sprite hidden.
        wing.SetData(1, 120, 15);
        Assert.Equal("Attack:|120|+15", Lab(wing, "Label_Name").text + "|" + Lab(wing, "Label_Cur").text + "|" + Lab(wing, "Label_Add").text);
        Assert.True(On(wing, "Sprite"));
        Item_RideProInfo ride = Row<Item_RideProInfo>();
        ride.SetData(2, 40, 0);
        Assert.Equal("Defence|40|", Lab(ride, "Label_Name").text + "|" + Lab(ride, "Label_Cur").text + "|" + Lab(ride, "Label_Add").text);
        Assert.False(On(ride, "Sprite"));
    }

    [Fact]
    public void PetSlotsModelAndTalentRowsShowTheirData()
    {
        Item_PetGood slot = Row<Item_PetGood>();
        // A known goods index gives its icon and +3 strength; the second call, with strength 0 and
        // index 12345, leaves the slot empty with equip ID 0.
        slot.SetData(9, 3, 70002);
        Assert.Equal("PetEquip_2 +3", Spr(slot, "sprIcon").spriteName + " " + Lab(slot, "Lab_Strength").text);
        Assert.False(slot.IsEmpty);
        slot.SetData(9, 0, 12345);
        Assert.True(slot.IsEmpty && slot.GetEquipID() == 0);
        // SetEmpty puts the jiahao_icon sprite on the icon.
        slot.SetEmpty();
        Assert.Equal("jiahao_icon", Spr(slot, "sprIcon").spriteName);

        Item_PetUpInfo model = Row<Item_PetUpInfo>();
        model.SetData(1, 3, 4, 530701, 1.5f, 0.2f);
        Assert.Equal("Swift", Lab(model, "LabCurName").text);
        // The slider value is compared to three decimal places.
        Assert.Equal(0.6f, model.transform.FindChild("proCurStar").GetComponent<UISlider>().value, 3);
        Transform stand = model.transform.FindChild("ModelStar");
        // The model appears later, so the engine is pumped until the stand has a child, with 50 as
        // the limit.
        Engine.RunUntil(() => stand.childCount > 0, 50);
        GameObject fox = stand.GetChild(0).gameObject;
        Assert.True(fox.activeSelf && stand.childCount == 1);
        // Clear hides the model without removing it, and the next SetData shows the same object
        // again instead of adding a second child.
        model.Clear();
        Assert.False(fox.activeSelf);
        model.SetData(1, 3, 4, 530701, 1f, 0f);
        Assert.True(fox.activeSelf && stand.childCount == 1);

        Item_Talents talent = Row<Item_Talents>();
        // This overload shows a decided talent with its red tip and the choice panel hidden;
        // ShowUpEffect then turns the effect on.
        talent.SetData(Dm.growthConfig.talentAdds[0], 2, 4, 3);
        Assert.Equal("Swift", Lab(talent, "SureTalent/LabName").text);
        Assert.True(On(talent, "SureTalent/RedTip") && !On(talent, "TalentChose"));
        talent.ShowUpEffect(1);
        Assert.True(On(talent, "SureTalent/effect"));
        // The two-talent overload shows the choice panel and its need text, hides the decided
        // part, and ShowUpEffect no longer lights the effect.
        talent.SetData(Dm.GetPetTalent(1), Dm.GetPetTalent(2), false, 5);
        Assert.Equal("Sturdy", Lab(talent, "TalentChose/TalentB/LabName").text);
        Assert.Equal("Needs 5 stars", Lab(talent, "TalentChose/LabNeed").text);
        Assert.False(On(talent, "SureTalent"));
        talent.ShowUpEffect(1);
        Assert.False(On(talent, "SureTalent/effect"));
    }

    [Fact]
    public void DailyTargetRowsShowProgressAndClaim()
    {
        KFDayTarget target = Dm.kfConfig.dayTargets[0];
        KFZCDayTarget mine = new KFZCDayTarget { id = 1, curvalue = 2 };
        Item_ZcQuest row = Row<Item_ZcQuest>();
        row.SetData(target, mine);
        // Progress 2 of 3 shows only the not-claimable button and a reward of 50 Icon_Honor.
        Assert.Equal("Bronze|Win 3 arena matches|2/3", Lab(row, "LabName").text + "|" + Lab(row, "LabDes").text + "|" + Lab(row, "Slider/Reduced_value").text);
        Assert.True(On(row, "Btn_NoGet") && !On(row, "Btn_Get") && !On(row, "yetGet"));
        Assert.Equal("50 Icon_Honor", Lab(row, "rewardGoods/Lab_N").text + " " + Spr(row, "rewardGoods/SprIcon").spriteName);
        mine.curvalue = 3;
        // ShowState reads curvalue again; at 3 of 3 the claim button replaces the not-claimable
        // one.
        row.ShowState();
        Assert.True(On(row, "Btn_Get") && !On(row, "Btn_NoGet"));
        // SendMsg sends the day-target reward message carrying the target id.
        Assert.Contains("\"targetid\":1", Sent(row.SendMsg, "MSGC2S_MSERVERARENA_DAYTARGET_REWARD"));
        // isget 1 shows the claimed mark and hides the claim button.
        mine.isget = 1;
        row.ShowState();
        Assert.True(On(row, "yetGet") && !On(row, "Btn_Get"));
    }

    [Fact]
    public void HonourTiersShowStateAndClaimAndRankTiersShowTheirGoods()
    {
        KFSeaHonorTarget tier = Dm.kfConfig.honorTargets[0];
        // RewardState 1 shows the claim button; the tier has no third reward, so Item_Goods3 is
        // hidden.
        tier.RewardState = 1;
        Item_JLGlory honour = Row<Item_JLGlory>();
        honour.SetData(tier);
        Assert.Equal("500 honour|20", Lab(honour, "Lab_Name").text + "|" + Lab(honour, "Item_Goods2/Lab_N").text);
        Assert.False(On(honour, "Item_Goods3"));
        Assert.True(On(honour, "Btn_Get") && !On(honour, "Btn_noGet") && !On(honour, "YesReward"));
        // _OnClick takes the name of the clicked child; Btn_Get sends the honour reward message
        // with the tier id.
        Assert.Contains("\"honortargetid\":1", Sent(() => honour._OnClick("Btn_Get"), "MSGC2S_MSERVERARENA_GETHONORREWARD"));
        // At state 2, UpdateState shows the claimed mark and hides the claim button.
        tier.RewardState = 2;
        honour.UpdateState();
        Assert.True(On(honour, "YesReward") && !On(honour, "Btn_Get"));

        Item_MBGlory rank = Row<Item_MBGlory>();
        // The second rank tier uses the 4BG background and shows gold in its second goods cell;
        // the first tier uses 1BG and has no second cell.
        rank.SetData(Dm.kfConfig.danTargets[1]);
        Assert.Equal("Top 100 rewards", Lab(rank, "Lab_Name").text);
        Assert.Equal("Icon_Gold", Spr(rank, "Item_Goods2/SprIcon").spriteName);
        Assert.True(On(rank, "4BG") && !On(rank, "1BG"));
        rank.SetData(Dm.kfConfig.danTargets[0]);
        Assert.True(On(rank, "1BG") && !On(rank, "4BG"));
        Assert.False(On(rank, "Item_Goods2"));
    }

    [Fact]
    public void LeagueWarQuestRowsShowTheNpcsHealthAndGo()
    {
        TradeManager tm = UnitySingleton<TradeManager>.Instance;
        // NPC 101 at 250 of 1000 HP gives a slider of 0.25; NPC 102 at 0 HP shows die and hides
        // the slider.
        tm.LeagueNpcStates[101] = new TradeLeagueNpcState { nNPCID = 101, ulHP = 250, ulMaxHP = 1000 };
        tm.LeagueNpcStates[102] = new TradeLeagueNpcState { nNPCID = 102, ulHP = 0, ulMaxHP = 1000 };
        tm.MyKFZAttackFlag = 1;
        Item_KFTWQuest east = Row<Item_KFTWQuest>(), west = Row<Item_KFTWQuest>();
        east.Show(Dm.kfConfig.warQuests[0]);
        Assert.Equal("Break the east gate", Lab(east, "LabDes").text);
        Assert.Equal(0.25f, east.transform.FindChild("Slider").GetComponent<UISlider>().value, 3);
        Assert.False(On(east, "die"));
        tm.MyKFZAttackFlag = 0;
        west.Show(Dm.kfConfig.warQuests[1]);
        Assert.Equal("Hold the west gate", Lab(west, "LabDes").text);
        Assert.True(On(west, "die") && !On(west, "Slider"));
        // SendGo sends a move to the NPC of the quest the row was shown with, here 101.
        Assert.Contains("\"nNPCID\":101", Sent(east.SendGo, "MSGC2S_LEAGUE_WAR_MOVE_TO_NPC"));
    }

    [Fact]
    public void TopHundredAndBattleRowsShowTheirFiguresAndBadges()
    {
        Item_MRTrank first = Row<Item_MRTrank>(), seventh = Row<Item_MRTrank>();
        // Rank 1 uses the fst_font sprite and leaves the number label empty; rank 7 writes its
        // number and has no 1BG; the occupation numbers give the class names.
        first.SetData(new KFZCWORLDTOP100 { rank = 1, rolename = "Ayla", occ = 1, occstage = 1, fightpower = 98000, servername = "S1", score = 2400 });
        seventh.SetData(new KFZCWORLDTOP100 { rank = 7, rolename = "Bo", occ = 2, servername = "S3", score = 900 });
        Assert.Equal("fst_font||Berserker|2400", Spr(first, "Icon_Num").spriteName + "|" + Lab(first, "Lab_Num").text + "|" + Lab(first, "Lab_Occ").text + "|" + Lab(first, "Lab_Inte").text);
        Assert.True(On(first, "1BG") && !On(first, "2BG") && !On(seventh, "1BG"));
        Assert.Equal("7|Mage", Lab(seventh, "Lab_Num").text + "|" + Lab(seventh, "Lab_Occ").text);
        // A rank of 0 hides the whole row.
        seventh.SetData(new KFZCWORLDTOP100 { rank = 0 });
        Assert.False(seventh.gameObject.activeSelf);

        Item_TradeBattleM battle = Row<Item_TradeBattleM>();
        battle.SetData(new TradeBattleMInfo { rank = 2, szName = "Cid", knight = 1, kills = 12, dies = 3, assists = 7 });
        // Knight 1 puts the [Knight] prefix before the name.
        Assert.Equal("[Knight]Cid 12", Lab(battle, "Lab_Name").text + " " + Lab(battle, "Lab_Kill").text);
        Item_Kfdzlb gift = Row<Item_Kfdzlb>();
        // Show after Hide makes the gift row active again.
        gift.Hide();
        gift.Show(1);
        Assert.True(gift.gameObject.activeSelf);
    }
}
