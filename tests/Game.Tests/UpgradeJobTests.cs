/*
 * Drives the card and item screens end to end through a Session: each test builds a server-side
 * player, logs on, clicks UI paths, then checks both the server's Player record and the client's
 * labels and arrays. Start creates the account and runs the give callback before the logon, so the
 * cards and items it adds are already held when the client first loads. Row, BagButton and PathOf
 * turn live UI objects into the click paths the Game helper takes. Sent and ClickDisabled detect
 * outcomes from text: requests by scanning the session's server log, refused clicks by the line a
 * click prints to standard output. The rule tests use the same setup, then call PackData and
 * CombineInfo directly instead of clicking.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameServer;
using Start;
using UnityEngine;
using Xunit;

// The card and item jobs from the start: card level up, quality up, reborn, card skill up, skill level up, combine, item
// use and obtain; then the rules they rest on.
public class UpgradeJobTests
{
    /// <summary>
    /// Bottom bar prefix; CardPackBtn and the gate test's Card and Tower buttons are this plus a
    /// button name.
    /// </summary>
    const string Nav = "Down UI/Down Panel/Page 1 Content/Content/";
    const string CardPackBtn = Nav + "CardPack Btn";
    const string BagBtn = "MainPage UI/MainPage Panel/Control/Bag Btn";
    const string InfoLabel = "Info UI/Info UI Panel/Stat Label";
    /// <summary>
    /// Each screen's Content prefix; a test appends a label or child name to read its text.
    /// </summary>
    const string Update = "Card CardUpdate UI/Card CardUpdate Panel/Content/";
    const string Quality = "Card CardQuality UI/Card CardQuality Panel/Content/";
    const string HighQuality = "Card CardHighQuality UI/Card CardHighQuality Panel/Content/";
    const string Reborn = "Card CardReborn UI/Card CardReborn Panel/Content/";
    const string CardSkill = "Card CardSkill UI/Card CardSkill Panel/Content/";
    const string SkillUpdate = "Card SkillUpdate UI/Card SkillUpdate Panel/Content/";

    // A player the server knows before the first logon (so he owns what the test gives him), at that level; then the
    // logon to the main page. The new account window adds the chosen start card (男主角) at place 1.
    static Session Start(out Player p, int level, Action<GameState, Player> give = null)
    {
        // The Session is returned undisposed; every caller takes ownership with a using
        // declaration.
        var s = new Session();
        p = s.Server.State.Create("alice", GameTool.Md5Sum("secret"));
        p.Level = level;
        // give runs after Level is set and before the logon, against the server's GameState, so
        // anything it adds is part of the player the logon loads.
        give?.Invoke(s.Server.State, p);
        s.LogOn("alice");
        return s;
    }

    /// <summary>
    /// Lets a test click a button by its field on a screen object rather than by a hard-coded path.
    /// </summary>
    static string PathOf(ZALLARELButtonUI b) => Game.PathOf(b.Button.gameObject);

    // The shared list's row that shows the card or skill named name: its head (opens it) or select button (picks it).
    static string Row(Session s, string name, bool select)
    {
        // Null rows and rows whose name label is inactive are skipped, so hidden leftover rows
        // never match; with two visible rows of one name the first wins, and First throws when
        // none matches, failing the test at lookup.
        ZALLARELCardInfo row = s.Manager.ListUI.EleShowList.First(e => e != null && e.CardNameLabel != null
            && e.CardNameLabel.gameObject.activeInHierarchy && e.CardNameLabel.text == name);
        return PathOf(select ? row.SelectBtn : row.HeadBtn);
    }

    // The card pack from the bottom bar, then the named card's screen.
    static void OpenCard(Session s, string name)
    {
        s.Game.Click(CardPackBtn);
        // Row reads ListUI.EleShowList as it stands after the pack opens, so the order of these
        // two clicks matters.
        s.Game.Click(Row(s, name, false));
    }

    // A bag screen's button (e.g. "Buy Btn 10003", "Go Btn 13103") on the row its InitData made for that item.
    static string BagButton(GameObject list, string button)
    {
        // Searches only two levels (rows, then their direct children) and returns the first active
        // button of that name; inactive buttons are passed over, and ArgumentException is thrown
        // when none is found.
        foreach (Transform row in list.transform)
            foreach (Transform b in row)
                if (b.name == button && b.gameObject.activeInHierarchy) return Game.PathOf(b.gameObject);
        throw new ArgumentException("no " + button);
    }

    static List<int> CardTypes(Session s)
    {
        UnityScript.Lang.Array cards = s.Manager.PlayerNet.CardArr;
        // Each CardArr entry is itself an array whose element 0 is cast to int as the card type,
        // giving the client-side view to set against the server's p.Cards; after the reborn test,
        // for example, it holds 111.
        return Enumerable.Range(0, cards.length).Select(i => (int)((UnityScript.Lang.Array)cards[i])[0]).ToList();
    }

    /// <summary>
    /// Any user's request counts; the trailing comma keeps method 3 from matching a log line for 30
    /// or 31.
    /// </summary>
    static bool Sent(Session s, int method) => s.ServerLog.ToString().Contains(" [" + method + ",");

    // A click on a disabled button: the start takes none and says so.
    static void ClickDisabled(Session s, string path)
    {
        // The original writer is restored in finally, so a throwing click does not leave Console
        // redirected for later tests.
        TextWriter stdout = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { s.Game.Click(path); }
        finally { Console.SetOut(stdout); }
        // A refused click is recognised only by this printed line; the tests pair it with a Sent
        // or state check to show nothing else happened.
        Assert.Contains("disabled: " + path, printed.ToString());
    }

    // ---- the jobs ----

    [Fact]
    public void CardLevelUpSpendsTheCostCardsAndReachesTheLevelItShowed()
    {
        // One 3004 card at level 21 is worth 80 exp (see the rules test), so the five give the 400
        // the Sum Exp label shows.
        using var s = Start(out Player p, 10, (st, pl) => { for (int i = 0; i < 5; i++) st.AddCard(pl, 3004, 0).Level = 21; });
        OpenCard(s, "女主角");
        s.Game.Click(PathOf(s.Manager.CardInfoUI.UpdateButton));
        ZALLARELCardUpdateUI ui = s.Manager.CardUpdateUI;
        // With no cost card picked the Do button is off, and the log check confirms no request
        // went out.
        ClickDisabled(s, PathOf(ui.DoButton));
        Assert.False(Sent(s, 3));
        // The pack's All takes the five exp cards of its six rows into the five slots: the pick is full and ends.
        s.Game.Click(PathOf(ui.CostCardSelectButtonArr[0]));
        s.Game.Click("List UI/List Panel/Item List/List Bottom/Page/All Btn");
        Assert.True(ui.CheckShow());
        Assert.Equal("经验 +400", s.Game.Text(Update + "Sum Exp Label"));
        Assert.Equal("LV:1 -> 3 / 10", s.Game.Text(Update + "Level Label"));

        // The card keeps exactly the shown sum, 400 exp, and lands on the previewed level 3.
        s.Game.Click(PathOf(ui.DoButton));

        Card card = p.Cards.Single(c => c.Type == 11);
        Assert.Equal(3, card.Level);
        Assert.Equal(400, card.Exp);
        Assert.DoesNotContain(p.Cards, c => c.Type == 3004);
        Assert.DoesNotContain(3004, CardTypes(s));
        Assert.Equal("LV:3 -> 3 / 10", s.Game.Text(Update + "Level Label"));
        Assert.Equal("25 / 300", s.Game.Text(Update + "Card Info/Exp Bar/Exp Label"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void QualityUpPaysTheShownSilverOnBothQualityScreens()
    {
        using var s = Start(out Player p, 5, (st, pl) =>
        {
            st.AddItem(pl, 0, 1);
            st.AddItem(pl, 301, 2);
            // Item 0 feeds the first extra track and item 301 the high track later on; this card
            // at level 5 with both extra tracks at 3 is the one that high track needs.
            Card w = st.AddCard(pl, 9, 0);
            (w.Level, w.Extra[0], w.Extra[1]) = (5, 3, 3);
        });
        OpenCard(s, "女主角");
        s.Game.Click(PathOf(s.Manager.CardInfoUI.EnhanceButton));
        Assert.Equal("10", s.Game.Text(Quality + "Cost Label"));
        s.Game.Click(PathOf(s.Manager.CardQualityUI.AllButton));
        Assert.Equal("30", s.Game.Text(Quality + "Cost Label"));   // ten steps, to the top (2): 10 + 20
        // A second press of All goes back to a single step, so the Do below raises quality by one
        // and costs 10, not 30.
        s.Game.Click(PathOf(s.Manager.CardQualityUI.AllButton));

        s.Game.Click(PathOf(s.Manager.CardQualityUI.DoButton));
        Card card = p.Cards.Single(c => c.Type == 11);
        Assert.Equal(1, card.Quality);
        // Every test measures spending from 100000, the money a freshly created player is checked
        // against here.
        Assert.Equal(100000 - 10, p.Money);
        Assert.Equal("品质：1 / 2", s.Game.Text(Quality + "Quality Label"));
        Assert.Equal("20", s.Game.Text(Quality + "Cost Label"));

        // Tab 2 opens the high quality screen on the same card; its Do takes quality from 1 to 2
        // for the remaining 20, so 30 in total.
        s.Game.Click(PathOf(s.Manager.CardQualityUI.TabGroupButton[2]));
        s.Game.Click(PathOf(s.Manager.CardHighQualityUI.DoButton));
        Assert.Equal(2, card.Quality);
        Assert.Equal(100000 - 30, p.Money);
        Assert.Equal("品质：2 / 2", s.Game.Text(HighQuality + "Quality Label"));
        Assert.Equal((100000 - 30).ToString(), s.Game.Text("Top UI/Top Panel/Content/Money Label"));

        // An extra track: 0.6 of the quality price and its rank's item; the next track's item is short: refused.
        const string Extra = HighQuality + "Card Info/Quality Tex 0";
        Assert.Equal("6", s.Game.Text(Extra + "2/Cost Label"));
        Assert.Equal("[FFB90F]1级心法丹", s.Game.Text(Extra + "2/Item Tex 01/Name Label"));
        Assert.Equal("1/1", s.Game.Text(Extra + "2/Item Tex 01/Value Label"));
        s.Game.Click(Extra + "2/Do Btn");
        Assert.Equal(1, card.Extra[0]);
        Assert.Equal(100000 - 36, p.Money);
        // The single item 0 was spent on that track, which is why the next track shows 0/1 and its
        // Do is refused with money unchanged.
        Assert.DoesNotContain(p.Items, i => i.Type == 0);
        Assert.Equal("0/1", s.Game.Text(Extra + "3/Item Tex 01/Value Label"));
        s.Game.Click(Extra + "3/Do Btn");
        Assert.Equal(0, card.Extra[1]);
        Assert.Equal(100000 - 36, p.Money);

        // A high track of a level 5 card whose extra tracks are at 3: ten times the quality price and its level's items (the
        // start's five 2级心法丹, two of the card's class's 刺客心法丹1); the next track's items are short: refused.
        s.Game.Click(HighQuality + "Card Select Btn");
        // The select button swaps the screen's card for the prepared type 9 card through the
        // shared list.
        s.Game.Click(Row(s, "白富美", true));
        Assert.Equal("100", s.Game.Text(Extra + "5/Cost Label"));
        Assert.Equal("[FFB90F]刺客心法丹1", s.Game.Text(Extra + "5/Item Tex 02/Name Label"));
        Assert.Equal("2/2", s.Game.Text(Extra + "5/Item Tex 02/Value Label"));
        s.Game.Click(Extra + "5/Do Btn");
        Card high = p.Cards.Single(c => c.Type == 9);
        Assert.Equal(1, high.Extra[3]);
        // 36 already spent plus the high track's 100 gives 136.
        Assert.Equal(100000 - 136, p.Money);
        // Both 301 units and the type 1 item are used up, so the next high track's items are
        // short.
        Assert.DoesNotContain(p.Items, i => i.Type == 1 || i.Type == 301);
        Assert.Equal("1 / 1", s.Game.Text(Extra + "5/Quality Label"));
        s.Game.Click(Extra + "6/Do Btn");
        Assert.Equal(0, high.Extra[4]);
        Assert.Equal(100000 - 136, p.Money);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void RebornTurnsAFullLevelCardIntoItsNextForm()
    {
        // Player level 60 is above the reborn gate, and the card sits at 60, the level the Reborn
        // screen shows as its top.
        using var s = Start(out Player p, 60, (st, pl) => st.AddCard(pl, 110, 0).Level = 60);
        OpenCard(s, "豆汁");
        s.Game.Click(PathOf(s.Manager.CardInfoUI.RebornButton));
        Assert.Equal("10", s.Game.Text(Reborn + "Cost Label"));
        Assert.Equal("LV:60 / 60", s.Game.Text(Reborn + "Level Label"));

        s.Game.Click(PathOf(s.Manager.CardRebornUI.DoButton));

        // Reborn swaps type 110 for 111 and keeps level 60, while the shown cap rises to 70.
        Assert.Contains(p.Cards, c => c.Type == 111 && c.Level == 60);
        Assert.DoesNotContain(p.Cards, c => c.Type == 110);
        Assert.Equal(100000 - 10, p.Money);
        Assert.Contains(111, CardTypes(s));
        Assert.Equal("进阶成功", s.Game.Text(InfoLabel));
        Assert.Equal("LV:60 / 70", s.Game.Text(Reborn + "Level Label"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CardSkillUpSpendsACardAndRaisesTheCardsOwnSkill()
    {
        using var s = Start(out Player p, 15, (st, pl) => st.AddCard(pl, 3001, 0));
        OpenCard(s, "女主角");
        s.Game.Click(PathOf(s.Manager.CardInfoUI.UpdateButton));
        // Tab 4 of the update screen opens the card skill screen.
        s.Game.Click(PathOf(s.Manager.CardUpdateUI.TabGroupButton[4]));
        ZALLARELCardSkillUI ui = s.Manager.CardSkillUI;
        Assert.EndsWith("技+0 / 10", s.Game.Text(CardSkill + "Skill Level Label"));
        s.Game.Click(PathOf(ui.CostCardSelectButton));
        s.Game.Click(Row(s, "1星经验卡", true));

        s.Game.Click(PathOf(ui.DoButton));

        // SkillLv goes from 1 to 2 while the label moves from +0 to +1, so the label shows SkillLv
        // minus one.
        Assert.Equal(2, p.Cards.Single(c => c.Type == 11).SkillLv);
        Assert.DoesNotContain(p.Cards, c => c.Type == 3001);
        Assert.Equal(100000 - 10, p.Money);
        Assert.EndsWith("技+1 / 10", s.Game.Text(CardSkill + "Skill Level Label"));
        // After paying 10, the next step is shown at 20.
        Assert.Equal("20", s.Game.Text(CardSkill + "Cost Label"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SkillLevelUpSpendsTheChosenSkillsAndShowsTheNewLevel()
    {
        // Captured by the closure so the test can read the level the server gives this skill after
        // the job.
        Skill target = null;
        using var s = Start(out Player p, 21, (st, pl) =>
        {
            Card card = st.AddCard(pl, 110, 0);
            target = pl.Skills[0];
            // The binding is set on both sides, the slot holding the skill's Uid and the skill
            // holding the card's Uid, with Pos 3 alongside slot index 2.
            card.SkillSlots[2] = target.Uid;
            target.CardUid = card.Uid;
            target.Pos = 3;
        });
        OpenCard(s, "豆汁");
        s.Game.Click(PathOf(s.Manager.CardInfoUI.SkillButton[2]));
        s.Game.Click(PathOf(s.Manager.CardInfoUI.SkillInfoUpdateButton));
        Assert.Equal("1 / 10", s.Game.Text(SkillUpdate + "Skill Info/LV Label"));
        s.Game.Click(Row(s, "火球术", true));
        Assert.Equal("1", s.Game.Text(SkillUpdate + "Sum Num Label"));

        s.Game.Click(PathOf(s.Manager.SkillUpdateUI.DoButton));

        Assert.Equal(2, target.Level);
        // The chosen skill is consumed on the server and in the client's SkillArr, leaving only
        // the upgraded one.
        Assert.Single(p.Skills);
        Assert.Equal(1, s.Manager.PlayerNet.SkillArr.length);
        Assert.Equal("2 / 10", s.Game.Text(SkillUpdate + "Skill Info/LV Label"));
        Assert.Equal("0", s.Game.Text(SkillUpdate + "Sum Num Label"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CombineTurnsSixOneStarCardsIntoAnExpCard()
    {
        // Six type 2 cards: exactly the six the first recipe needs (see the combine rules test).
        using var s = Start(out Player p, 5, (st, pl) => { for (int i = 0; i < 6; i++) st.AddCard(pl, 2, 0); });
        s.Game.Click("MainPage UI/MainPage Panel/Control/Combine Btn");
        ZALLARELCombineUI ui = s.Manager.CombineUI;
        Assert.Equal("100", s.Game.Text("Combine UI/Combine Panel/Content/Cost Label"));
        // Auto fills the cost slots from the pack before Do.
        s.Game.Click(PathOf(ui.AutoButton));

        s.Game.Click(PathOf(ui.DoButton));

        Assert.DoesNotContain(p.Cards, c => c.Type == 2);
        // Single with a predicate asserts that exactly one 3001 card was made.
        Assert.Single(p.Cards, c => c.Type == 3001);
        Assert.Equal(100000 - 100, p.Money);
        Assert.Contains(3001, CardTypes(s));
        Assert.Equal("合成成功", s.Game.Text(InfoLabel));
        Assert.Equal("1星经验卡", s.Game.Text("Combine UI/Combine Panel/Animation/Result Tex/Normal/Card Name Label"));
        Assert.Empty(Engine.Exceptions);
    }

    // Items: fifty fragments of a card give the card; another item's Go shows where it comes from.
    [Fact]
    public void UsingFiftyFragmentsGivesTheirCardAndObtainShowsWhereAnItemComesFrom()
    {
        // 55 fragments, so one use of 50 leaves 5.
        using var s = Start(out Player p, 1, (st, pl) => st.AddItem(pl, 10003, 55));
        s.Game.Click(BagBtn);
        s.Game.Click("Prop UI/Prop UI Panel/Background/Fragment UI Tex 01");
        GameObject list = s.Manager.FragmentUI.ListObject;

        s.Game.Click(BagButton(list, "Buy Btn 10003"));

        Assert.Equal(5, p.Items.Single(i => i.Type == 10003).Num);
        Assert.Contains(p.Cards, c => c.Type == 3);
        Assert.Contains(3, CardTypes(s));
        Assert.Equal("五好女婿", s.Game.Text("Info Get UI/Info Get Panel/Content 00/Animation/Result Tex/Normal/Card Name Label"));
        // The button is looked up again after the use, and Substring cuts its name off the path to
        // reach the sibling Value Label of the same row.
        string row = BagButton(list, "Buy Btn 10003");
        Assert.Equal("5", s.Game.Text(row.Substring(0, row.LastIndexOf('/')) + "/Value Label"));

        // The bag also lists type 13103 items (4 of them, as the last test shows), whose Go button
        // opens ObtainUI.
        s.Game.Click(BagButton(list, "Go Btn 13103"));
        Assert.True(s.Manager.ObtainUI.CheckShow());
        Assert.Equal("[76ee00]3星卡进阶碎片", s.Game.Text("Obtain UI/Obtain UI Panel/Content/Name Label"));
        Assert.Equal("4", s.Game.Text("Obtain UI/Obtain UI Panel/Content/Value Label"));
        Assert.Equal("主线副本", s.Game.Text("Obtain UI/Obtain UI Panel/Element 01/Name Label"));
        Assert.Empty(Engine.Exceptions);
    }

    // ---- the rules ----

    // PackData.CountPackCardSumExp: 10 a star, +5% a level above 1; CountCardLv: the level the star's curve reaches,
    // no higher than the cap.
    [Fact]
    public void CostCardExpAndTheLevelItReachesFollowTheTables()
    {
        // One 3004 card at level 21 and one 3001 card at level 1, so each one's share can be read
        // off.
        using var s = Start(out Player p, 10, (st, pl) => { st.AddCard(pl, 3004, 0).Level = 21; st.AddCard(pl, 3001, 0); });
        PackData pack = s.Manager.PlayerPackData;
        // Finds a pack entry by type, where an entry's element 0 is an array whose own element 0
        // is the type, so the test does not rely on CardPackArr order.
        UnityScript.Lang.Array Entry(int type) => Enumerable.Range(0, pack.CardPackArr.length)
            .Select(i => (UnityScript.Lang.Array)pack.CardPackArr[i]).First(e => (int)((UnityScript.Lang.Array)e[0])[0] == type);

        // 80 is a base of 40 doubled by twenty levels above 1 at 5% each; the 3001 card at level 1
        // adds its plain 10, giving 90, and an empty list gives 0.
        Assert.Equal(80, pack.CountPackCardSumExp(new UnityScript.Lang.Array(new object[] { Entry(3004) })));
        Assert.Equal(90, pack.CountPackCardSumExp(new UnityScript.Lang.Array(new object[] { Entry(3004), Entry(3001) })));
        Assert.Equal(0, pack.CountPackCardSumExp(new UnityScript.Lang.Array()));
        // Boundaries of the curve: 149 exp stays at level 1, 150 reaches 2, 375 reaches 3, and any
        // larger amount stops at the cap 10.
        Assert.Equal(1, pack.CountCardLv(1, 3, 149, 10));
        Assert.Equal(2, pack.CountCardLv(1, 3, 150, 10));
        Assert.Equal(3, pack.CountCardLv(1, 3, 375, 10));
        Assert.Equal(10, pack.CountCardLv(1, 3, 1000000, 10));
    }

    [Fact]
    public void QualityUpWithoutTheSilverIsRefusedAndNothingChanges()
    {
        // 5 money is short of the first step's price of 10.
        using var s = Start(out Player p, 5, (st, pl) => pl.Money = 5);
        OpenCard(s, "女主角");
        s.Game.Click(PathOf(s.Manager.CardInfoUI.EnhanceButton));

        s.Game.Click(PathOf(s.Manager.CardQualityUI.DoButton));

        // Unlike the reborn check, this refusal comes from the server: the request is sent, and
        // money and quality stay as they were.
        Assert.True(Sent(s, 21));
        Assert.Equal(5, p.Money);
        Assert.Equal(0, p.Cards.Single(c => c.Type == 11).Quality);
        Assert.Equal("金钱不够或者已经升满", s.Game.Text(InfoLabel));
        Assert.Equal("品质：0 / 2", s.Game.Text(Quality + "Quality Label"));
    }

    // The level gates (manager.CheckAction, RightDataInfoInner): quality up opens at level 3, reborn at 18, the back
    // row (positions 4 to 6) at 10, the tower at 15; below it the screen stays shut and nothing is sent.
    [Fact]
    public void LevelGatesKeepTheirScreensClosedBelowTheirLevel()
    {
        // Level 2 is below every gate listed, and card 111 is the one tried in the back row.
        using var s = Start(out Player p, 2, (st, pl) => st.AddCard(pl, 111, 0));
        s.Game.Click(Nav + "Card Btn");
        s.Game.Click("Position UI/Position Panel/Content/Card Pos 04/Pos Btn");
        s.Game.Click(Row(s, "豆汁", true));
        Assert.Equal("等级10开放后排", s.Game.Text(InfoLabel));
        Assert.False(Sent(s, 4));
        Assert.Equal(0, p.Cards.Single(c => c.Type == 111).Pos);
        // Besides the server keeping Pos 0, the client's battle slot 4 stays empty.
        Assert.Null(s.Manager.PlayerPackData.BattleCardPackArr[4]);

        s.Game.Click(Nav + "Tower Btn");
        s.Game.Click("TD Main UI/TD Main UI Panel/Content/Element Content/Element 01/Enter Btn");
        Assert.Equal("等级15开放镇妖塔", s.Game.Text(InfoLabel));
        Assert.True(s.Manager.TDMainUI.CheckShow());
        Assert.False(s.Manager.TDUI.CheckShow());

        OpenCard(s, "女主角");
        s.Game.Click(PathOf(s.Manager.CardInfoUI.EnhanceButton));
        Assert.Equal("等级3开放卡牌强化", s.Game.Text(InfoLabel));
        // The && guards against the screen object not existing yet, using Unity's bool conversion
        // on the object before CheckShow is called.
        Assert.False(s.Manager.CardQualityUI && s.Manager.CardQualityUI.CheckShow());

        s.Game.Click(PathOf(s.Manager.CardInfoUI.RebornButton));
        Assert.Equal("等级18开放卡牌进阶", s.Game.Text(InfoLabel));
        Assert.False(s.Manager.CardRebornUI && s.Manager.CardRebornUI.CheckShow());
        Assert.True(s.Manager.CardInfoUI.CheckShow());
    }

    [Fact]
    public void RebornBelowTheCardsTopLevelIsRefusedBeforeSending()
    {
        // Level 59 is one below the 60 the card must reach.
        using var s = Start(out Player p, 60, (st, pl) => st.AddCard(pl, 110, 0).Level = 59);
        OpenCard(s, "豆汁");
        s.Game.Click(PathOf(s.Manager.CardInfoUI.RebornButton));

        s.Game.Click(PathOf(s.Manager.CardRebornUI.DoButton));

        Assert.Equal("无法进阶，需要将目标卡牌升级到满级", s.Game.Text(InfoLabel));
        Assert.False(Sent(s, 22));
        Assert.Contains(p.Cards, c => c.Type == 110);
    }

    // CombineInfo: a recipe needs as many cards as its slots have rules (CheckNeedNum), each card of the slot's id or star
    // (CheckCard); with one short the combine button stays off.
    [Fact]
    public void CombineNeedsEveryCostSlotFilledByAMatchingCard()
    {
        using var s = Start(out Player p, 5, (st, pl) => { for (int i = 0; i < 5; i++) st.AddCard(pl, 2, 0); });
        CombineInfo expCard = s.Manager.PlayerPackData.CombineInfoManager.CombineInfoArr[0];
        CombineInfo douzhi = s.Manager.PlayerPackData.CombineInfoManager.CombineInfoArr[2];
        Assert.Equal(6, expCard.NeedNum);
        Assert.True(expCard.CheckCard(0, 2, 1));
        Assert.False(expCard.CheckCard(0, 7, 2));
        Assert.True(douzhi.CheckCard(5, 111, 5));
        Assert.False(douzhi.CheckCard(5, 103, 5));

        s.Game.Click("MainPage UI/MainPage Panel/Control/Combine Btn");
        ZALLARELCombineUI ui = s.Manager.CombineUI;
        s.Game.Click(PathOf(ui.AutoButton));

        // LeftNum is the count still missing: six needed minus the five cards given is 1.
        Assert.Equal(1, ui.LeftNum);
        ClickDisabled(s, PathOf(ui.DoButton));
        Assert.False(Sent(s, 28));
        Assert.Equal(5, p.Cards.Count(c => c.Type == 2));
    }

    // PackNet.DoUseItem sends only items of type 1000 and up; a prop gives what its text says (1001: 50 action); the bag
    // disables the use of fragments short of the number their card needs.
    [Fact]
    public void APropIsSpentForItsGainAndShortFragmentsCannotBeUsed()
    {
        using var s = Start(out Player p, 1, (st, pl) => st.AddItem(pl, 1001, 2));
        // Started directly as a coroutine, bypassing the bag; Frames gives it time to run, and the
        // error pack stat with no request sent shows the client refused it.
        s.Manager.PlayerNet.StartCoroutine(s.Manager.PlayerNet.DoUseItem(0, 1));
        s.Game.Frames(5);
        Assert.False(Sent(s, 12));
        Assert.Equal(PackStatEnum.PACK_STAT_ERROR, s.Manager.PlayerNet.GetPackStat(true));

        s.Game.Click(BagBtn);
        s.Game.Click(BagButton(s.Manager.PropUI.ListObject, "Buy Btn 1001"));
        // One 1001 prop adds 50 action to the player's 100, and one of the two is left.
        Assert.Equal(150, p.Action);
        Assert.Equal(1, p.Items.Single(i => i.Type == 1001).Num);
        Assert.Equal("使用成功", s.Game.Text(InfoLabel));
        Assert.StartsWith("150 / ", s.Game.Text("Top UI/Top Panel/Content/Action Label"));

        s.Game.Click("Prop UI/Prop UI Panel/Background/Fragment UI Tex 01");
        ClickDisabled(s, BagButton(s.Manager.FragmentUI.ListObject, "Buy Btn 13103"));
        // No use request carrying item 13103 appears in the log, and the server still holds all
        // four.
        Assert.DoesNotContain("[12,[1,13103", s.ServerLog.ToString());
        Assert.Equal(4, p.Items.Single(i => i.Type == 13103).Num);
    }
}
