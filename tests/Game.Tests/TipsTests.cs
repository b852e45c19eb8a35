/*
 * Tests the item tip windows opened through UIManager: plain goods, runes, inscriptions and moling
 * pieces. The tests check names, limit colours, property and set lines, scores, salvage values and
 * where panels sit. A GoodsData row from the goods table stands for an item that is not held. A
 * Goods object with an ID stands for a held item, and some tips change with it. Tip runs one frame
 * so the opening takes effect, then returns the window's transform. Later shows often reuse that
 * transform, because the same window is refilled. Player fields read by a tip are set before the
 * tip is shown.
 */
using Games;
using Games.LogicObj;
using UnityEngine;
using Xunit;

[Collection("Client")]
public class TipsTests
{
    static UIManager UI { get { return UnitySingleton<UIManager>.Instance; } }
    static Player Me { get { return UnitySingleton<PlayerManager>.Instance.MainPlayer; } }
    /// <summary>
    /// Looks up the goods table row for an item index; the no-row test passes an index with no row.
    /// </summary>
    static GoodsData Row(int index) { return UnitySingleton<GoodsManager>.Instance.GetGoods(index); }

    static Transform Tip(UI_ID_NAME id)
    {
        // Opening is finished on a later frame, so one frame runs before the window is checked.
        Engine.RunFrames(1);
        Assert.True(UI.HasThisUI(id));
        return UI.GetWindow(id).transform;
    }

    static string Lab(Transform t, string path) { return t.FindChild(path).GetComponent<UILabel>().text; }
    static bool Active(Transform t, string path) { return t.FindChild(path).gameObject.activeSelf; }

    [Fact]
    public void PlainTipShowsNameTypeLimitsDescScoreStarsAndWhereToGet()
    {
        // Level 1 and class 2 fail both limits of the row, so each limit is wrapped in the red
        // colour. At level 10 and class 1 the same line is plain.
        Me.byLevel = 1; Me.byOccupation = 2;
        UI.ShowGoodsTip(Row(20001), GoodsPosType.OtherDefault, null);
        Transform tip = Tip(UI_ID_NAME.UIGoodsTipNormal);
        Assert.Equal("[2FA6FF]Iron Sword[-]", Lab(tip, "Top/Lab_Name"));
        Assert.Equal("Equipment", Lab(tip, "Top/Lab_TypeName"));
        Assert.Equal("[FF3030]Level 10[-]  [FF3030]Class: Warrior[-]", Lab(tip, "Top/Lab_LimitTime"));
        Assert.Equal("A plain sword.", Lab(tip, "Mid/Panel/Lab_Desc"));
        Assert.Equal(-215f, tip.FindChild("Mid").localPosition.y);
        Me.byLevel = 10; Me.byOccupation = 1;
        UI.ShowGoodsTip(Row(20001), GoodsPosType.OtherDefault, null);
        Assert.Equal("Level 10  Class: Warrior", Lab(Tip(UI_ID_NAME.UIGoodsTipNormal), "Top/Lab_LimitTime"));

        // This result is read from the transform of the window already open, with no frame run;
        // the test expects the open tip to be refilled at once.
        UI.ShowGoodsTip(Row(61001), GoodsPosType.OtherDefault, null);
        Assert.Equal("Elder score: 300", Lab(tip, "Top/ElderGoods/Lab_ElderScore"));
        Assert.False(Active(tip, "Top/ItemMyGoods"));

        // Owning star 1 shows its line in green and star 2 in grey, followed by the item
        // description.
        Me.fashionData.stars[1] = 1;
        UI.ShowGoodsTip(Row(60001), GoodsPosType.OtherDefault, null);
        Tip(UI_ID_NAME.UIGoodsTipNormal);
        Assert.Equal("EXP bonus +5%", Lab(tip, "Top/LabDesc"));
        Assert.Equal("[3BD13B]Star 1: Attack +20[-]\n[8C8C8C]Star 2: Attack +50[-]\nA festival outfit.", Lab(tip, "Mid/Panel/Lab_Desc"));

        // For an item that is not held, the source list stays hidden and the go button shows.
        // Calling _OnClickGW shows the list, with one source per line, and hides the close button.
        UI.ShowGoodsTip(Row(10001), GoodsPosType.OtherDefault, null);
        Tip(UI_ID_NAME.UIGoodsTipNormal);
        Assert.False(Active(tip, "Top/ObjShowGetWay"));
        Assert.True(Active(tip, "Bottom") && Active(tip, "Bottom/BtnSGo"));
        Assert.False(tip.FindChild("Top/LabDesc").GetComponent<UILabel>().enabled);
        tip.GetComponent<UIGoodsTipNormal>()._OnClickGW();
        Assert.True(Active(tip, "Top/ObjShowGetWay"));
        Assert.False(Active(tip, "Top/btnClose"));
        Assert.Equal("Dropped in the Green Forest\nSold at the general store", Lab(tip, "Top/ObjShowGetWay/Lab_Ways"));
        // An item the player holds offers no sources.
        UI.ShowGoodsTip(new Goods { ID = 9, GoodIndex = 10001, Amount = 2 }, GoodsPosType.OtherDefault, null);
        Tip(UI_ID_NAME.UIGoodsTipNormal);
        Assert.False(Active(tip, "Bottom/BtnSGo"));
        Assert.True(Active(tip, "Top/btnClose"));
    }

    [Fact]
    public void RuneTipShowsLevelEquippedPropertiesScoreAndDust()
    {
        // With no rune skills recorded, the rune counts as not equipped and its level label is
        // empty.
        Me.YsRuneSkills.Clear();
        UI.ShowGoodsTip(Row(30001), GoodsPosType.OtherDefault, null);
        Transform tip = Tip(UI_ID_NAME.UIGoodsTipFuShi);
        Assert.Equal("[2FA6FF]Fire Rune[-]", Lab(tip, "Top/Lab_Name"));
        Assert.Equal("", Lab(tip, "Top/Lab_Lv"));
        Assert.False(Active(tip, "Top/IsEquip"));
        Assert.Equal("Skill damage +50", Lab(tip, "Mid/Panel/Tabel/Item_BasePro/LabPro"));
        Assert.Equal("Hit +10", Lab(tip, "Mid/Panel/Tabel/Item_ExcePro/LabPro"));
        Assert.Equal("Score: 170", Lab(tip, "Top/Lab_Pos"));
        Assert.Equal("10", Lab(tip, "Mid/Panel/Tabel/Item_FJNum/LabNum"));
        Assert.Equal(-160f, tip.FindChild("Mid").localPosition.y);

        // An entry in YsRuneSkills makes 30002 show as equipped, with +3 after its name and a rune
        // level of 3.
        Me.YsRuneSkills[2] = 5;
        UI.ShowGoodsTip(Row(30002), GoodsPosType.OtherDefault, null);
        Tip(UI_ID_NAME.UIGoodsTipFuShi);
        Assert.Equal("[C040FF]Blaze Rune[-] + [96ff00]3[-]", Lab(tip, "Top/Lab_Name"));
        Assert.Equal("Rune level 3", Lab(tip, "Top/Lab_Lv"));
        Assert.True(Active(tip, "Top/IsEquip"));
        Assert.Equal("Dodge +15", Lab(tip, "Mid/Panel/Tabel/Item_ExcePro/LabPro"));
        // 7178 scores but is not listed; quality 4 salvages as quality 3.
        Assert.Equal("Score: 250", Lab(tip, "Top/Lab_Pos"));
        Assert.Equal("120", Lab(tip, "Mid/Panel/Tabel/Item_FJNum/LabNum"));
    }

    [Fact]
    public void InscriptionTipWornAndInBagShowsSlotBonusScoreAndSetTiers()
    {
        // The player is set to level 50 so the level 60 requirement further down is shown in red.
        Me.byLevel = 50;
        Me.MoYinEquips.Clear();
        MoYinData worn = new MoYinData { ID = 101, GoodIndex = 40001 };
        // The quality addon of 5 is what the slot frame shows as Quality_5.
        worn.AddValues[(int)EGOODS_ADDON_PRO.EGAP_QUALITY] = 5;
        Me.MoYinEquips[EQUIP_MOYINPOS.MOYIN_POS_WEAPON] = worn;
        // A position level of 1 is what shows as +1 after the worn piece's name.
        Me.MoYinPosLv[1] = 1;
        Me.MoYinPosLv[2] = 1;
        // The worn slot on the inscription page shows the held piece and taps open its tip.
        Transform slot = UI.Open(UI_ID_NAME.UIYinji).transform.FindChild("UIMoyinSystem/1/Item_MoyinInfo_1/Item_Good");
        Assert.Equal("Quality_5", slot.FindChild("sprQuan").GetComponent<UISprite>().spriteName);
        // The slot's handler is private, so reflection calls it; the tip opens once the
        // inscription window is closed and a frame has run.
        typeof(Item_Good).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(slot.GetComponent<Item_Good>(), null);
        UI.CloseWindowByID(UI_ID_NAME.UIYinji, true);
        Transform tip = Tip(UI_ID_NAME.UIGoodsTipMoYing);
        Assert.Equal(-190f, tip.FindChild("Mid").localPosition.y);
        Assert.Equal("[FF9A1E]Warrior Inscription[-] [96ff00]+1[-]", Lab(tip, "Top/Lab_Name"));
        Assert.True(Active(tip, "Top/IsEquip"));
        Assert.Equal("Weapon  Level 40", Lab(tip, "Top/Lab_Base"));
        Assert.Equal("35", Lab(tip, "Mid/Panel/Tabel/Item_FJNum/LabFNum"));
        Assert.Equal("Attack +140\nDefence +70", Lab(tip, "Mid/Panel/Tabel/Item_BasePro/LabBPro"));
        Assert.Equal("Score: 385", Lab(tip, "Top/Lab_Score"));
        // One of the two set pieces is worn, so the 1-piece tier is green and the 2-piece tier is
        // grey.
        Assert.Equal("Warrior's set 1/2\n\n[3BD13B]1 pieces:\nAttack +30[-]\n\n[8C8C8C]2 pieces:\nHP +500\nCrit +20[-]", Lab(tip, "Mid/Panel/Tabel/Item_TaoZhuang/LabTPro"));
        Assert.Equal("Dropped by dungeon bosses.", Lab(tip, "Bottom/Lab_Desc"));

        Goods bag = new Goods { ID = 102, GoodIndex = 40002 };
        bag.AddValues[(int)EGOODS_ADDON_PRO.EGAP_QUALITY] = 5;
        // Shown from the inscription bag, this piece is not marked as worn, and its level 60 is
        // red for a level 50 player.
        UI.ShowGoodsTip(bag, GoodsPosType.UIMoYinPack, null);
        Tip(UI_ID_NAME.UIGoodsTipMoYing);
        Assert.Equal("[FF9A1E]Guardian Inscription[-]", Lab(tip, "Top/Lab_Name"));
        Assert.False(Active(tip, "Top/IsEquip"));
        Assert.Equal("Head  Level [FF3030]60[-]", Lab(tip, "Top/Lab_Base"));
        Assert.Equal("HP +200\nCrit +90", Lab(tip, "Mid/Panel/Tabel/Item_BasePro/LabBPro"));
        Assert.Equal("Score: 310", Lab(tip, "Top/Lab_Score"));
        Assert.StartsWith("Warrior's set 1/2\n\n[8C8C8C]", Lab(tip, "Mid/Panel/Tabel/Item_TaoZhuang/LabTPro"));

        // The bare row has no quality addon. It shows only the HP line, scores 260 instead of 310
        // and counts 0 set pieces.
        UI.ShowGoodsTip(Row(40002), GoodsPosType.OtherDefault, null);
        Tip(UI_ID_NAME.UIGoodsTipMoYing);
        Assert.Equal("Score: 260", Lab(tip, "Top/Lab_Score"));
        Assert.Equal("HP +200", Lab(tip, "Mid/Panel/Tabel/Item_BasePro/LabBPro"));
        Assert.StartsWith("Warrior's set 0/2", Lab(tip, "Mid/Panel/Tabel/Item_TaoZhuang/LabTPro"));
    }

    [Fact]
    public void MolingTipShowsLevelPropertiesAndDescription()
    {
        Me.MolEquipIDs.Clear();
        Me.MolEquipIDs.Add(7);
        // The moling id 7 is in MolEquipIDs, so the tip marks the piece as equipped and shows the
        // level passed in, 2.
        UI.ShowMolingTip(UnitySingleton<DataManager>.Instance.GetMolDInfo(50001), 2, 7);
        Transform tip = Tip(UI_ID_NAME.UIGoodsTipMoling);
        Assert.Equal("[C040FF]Flame Spirit[-]", Lab(tip, "Top/Lab_Name"));
        Assert.Equal("Level 2", Lab(tip, "Top/Lab_Lv"));
        Assert.Equal("Worn on the weapon", Lab(tip, "Top/Lab_Pos"));
        Assert.Equal(-160f, tip.FindChild("Mid").localPosition.y);
        Assert.Equal("Attack +90", Lab(tip, "Mid/Panel/Tabel/Item_MolPro/LabPro"));
        Assert.Equal("Keeps a skill slot of the demon weapon.", Lab(tip, "Mid/Panel/Tabel/Item_Desc/Lab_Desc"));
        Assert.True(Active(tip, "Top/IsEquip"));

        // A moling index sent through the general goods tip opens the moling window, not the
        // inscription tip.
        UI.ShowGoodsTip(Row(50002), GoodsPosType.OtherDefault, null);
        Tip(UI_ID_NAME.UIGoodsTipMoling);
        Assert.Equal("No properties", Lab(tip, "Mid/Panel/Tabel/Item_MolPro/LabPro"));
        Assert.Equal("Prayer", Lab(tip, "Top/Lab_Pos"));
        Assert.Equal("60", Lab(tip, "Mid/Panel/Tabel/Item_DeExp/LabExp"));
        Assert.False(Active(tip, "Mid/Panel/Tabel/Item_Desc/Lab_Desc"));
        // With no description the middle part still holds the property and salvage rows.
        Assert.Equal(-380f, tip.FindChild("Bottom").localPosition.y);
        Assert.False(Active(tip, "Top/IsEquip"));
        Assert.False(UI.HasThisUI(UI_ID_NAME.UIGoodsTipMoYing));
    }

    [Fact]
    public void ItemWithNoRowShowsNothingAndThrowsNothing()
    {
        // With an id of 0 the moling window still opens. The next lines close the other tips so
        // the later HasThisUI check sees only what the no-row calls do.
        UI.ShowMolingTip(UnitySingleton<DataManager>.Instance.GetMolDInfo(50001), 1, 0);
        Engine.RunFrames(1);
        foreach (UI_ID_NAME id in new[] { UI_ID_NAME.UIGoodsTipNormal, UI_ID_NAME.UIGoodsTipFuShi, UI_ID_NAME.UIGoodsTipMoYing })
            UI.CloseWindowByID(id);
        int mark = ClientFixture.Mark;
        // Index 99999 has no row. Each call must return without opening a tip or logging a
        // shortfall.
        UI.ShowGoodsTip(Row(99999), GoodsPosType.OtherDefault, null);
        UI.ShowGoodsTip(new Goods { ID = 1, GoodIndex = 99999 }, GoodsPosType.OtherDefault, null);
        UI.ShowNoGoodTip(99999, 0, null);
        UIGoodsTipMoling mol = (UIGoodsTipMoling)UI.GetWindow(UI_ID_NAME.UIGoodsTipMoling);
        // A null info and then level 9 for 50002 follow; the test expects the level label to still
        // read Level 1 afterwards.
        mol.SetMolingData(null, 1, 0);
        mol.SetMolingData(UnitySingleton<DataManager>.Instance.GetMolDInfo(50002), 9, 0);
        Engine.RunFrames(1);
        Assert.Equal("Level 1", Lab(mol.transform, "Top/Lab_Lv"));
        Assert.False(UI.HasThisUI(UI_ID_NAME.UIGoodsTipNormal));
        Assert.False(ClientFixture.Logged(mark, "[NeedGoods]"));
    }

    [Fact]
    public void NoGoodTipQueuesTheShortfallAndOpensTheGoodsTip()
    {
        // Starts from an empty queue of shortfall messages.
        Global.ClearAllNeedGoodsMessageTip();
        int mark = ClientFixture.Mark;
        // For the gold currency item, the shortfall is logged and the goods tip opens with the
        // currency's description.
        UI.ShowNoGoodTip(GameCurrency.GetCurrencyGoodsIndex((int)EMoneyList.EML_GOLD), 0, null);
        Assert.True(ClientFixture.Logged(mark, "[NeedGoods] Not enough [FFFFFF]Gold[-]."));
        Assert.Equal("Gold.", Lab(Tip(UI_ID_NAME.UIGoodsTipNormal), "Mid/Panel/Lab_Desc"));
        // Passing a count and custom text still logs the goods tip for 10002, with its name in
        // quality colour.
        UI.ShowNoGoodTip(10002, 3, "Need 3 stones");
        Engine.RunFrames(1);
        Assert.True(ClientFixture.Logged(mark, "[GoodsTip] [3BD13B]Upgrade Stone[-]"));
    }
}
