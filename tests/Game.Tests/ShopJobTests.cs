using System;
using System.Linq;
using GameServer;
using Start;
using UnityEngine;
using Xunit;

// The jobs of the shop, the draws, mail, tasks, VIP and charge, friends and the notices, each from the start as the player
// runs them, then the rules they rest on.
public class ShopJobTests
{
    const string Main = "MainPage UI/MainPage Panel/Control/";
    const string Mall = "Down UI/Down Panel/Page 1 Content/Content/Mall Btn";
    const string Shop = "Shop UI/Shop UI Panel/Content/";
    const string Gamble = "Gamble UI/Gamble UI Panel/";
    const string Mail = "Mail UI/Mail UI Panel/";
    const string Task = "Task UI/Task UI Panel/Content/Element Root/";
    const string Friends = "FriendList UI/FriendList Panel/";
    const string Charge = "VIP UI/VIP UI Panel/Control/Recharge/Normal 01/Recharge Content/Back/Recharge UI/";
    const string InfoLabel = "Info UI/Info UI Panel/Stat Label";
    const string Exchange = "Arena List UI/Arena List UI Panel/Content 03/";
    const string Money = "Top UI/Top Panel/Content/Money Label";
    const string Gold = "Top UI/Top Panel/Content/Gold Label";

    // A session whose player is made on the server first (setup changes it there), then logs on.
    static Session LogOn(string name, Action<GameState, Player> setup = null, params string[] others)
    {
        var s = new Session();
        GameState st = s.Server.State;
        foreach (string o in others) st.Create(o, GameTool.Md5Sum("secret")).Nick = o;
        Player p = st.Create(name, GameTool.Md5Sum("secret"));
        setup?.Invoke(st, p);
        s.LogOn(name);
        Engine.Exceptions.Clear();
        return s;
    }

    static Player Server(Session s, string name = "alice") { return s.Server.State.Players[name]; }

    // The requests of a method (its id) the player sent.
    static int Sent(Session s, int method, string name = "alice")
    {
        return s.ServerLog.ToString().Split('\n').Count(l => l.StartsWith("POST " + name + " [" + method + ","));
    }

    static string Info(Session s) { return s.Game.Text(InfoLabel); }

    static void ClearInfo(Session s)
    {
        GameObject label = Game.Find(InfoLabel);
        if (label != null) label.GetComponent<UILabel>().text = string.Empty;
    }

    static InfoText Texts { get { return InfoText.GetInfo(); } }

    static bool Enabled(string button) { return Game.Find(button).GetComponent<UIButton>().isEnabled; }

    static void NoExceptions()
    {
        Assert.Empty(Engine.Exceptions.Select(e => e.ToString()));
    }

    // A gift in the mail, as the server leaves it (type 101, mid 12000 + task type).
    static Message Gift(GameState st, Player p, int mid, int money, int exp, int card)
    {
        st.Mail(p, 101, mid, 0, 0, 0, "", money, 0);
        Message m = p.Messages.Last();
        m.GiftExp = exp;
        m.GiftCard = card;
        return m;
    }

    // ---- the jobs ----------------------------------------------------------------------------------------------------

    [Fact]
    public void ShopBuysAnItem()
    {
        using var s = LogOn("alice");
        s.Game.Click(Mall);
        Assert.Equal("0 / 3", s.Game.Text(Shop + "Element 01/Num Label"));
        s.Game.Click(Shop + "Element 01/Buy Btn");

        Assert.Equal(Texts.INFOTEXT_SHOP_OK_BUY, Info(s));
        Assert.Equal(950, Server(s).Gold);
        Assert.Equal(200, Server(s).Action);
        Assert.Equal("950", s.Game.Text(Gold));
        Assert.Equal("1 / 3", s.Game.Text(Shop + "Element 01/Num Label"));
        NoExceptions();
    }

    // Draws: the gamble screen's draw for silver; the arena's exchange (level 17) draws for honour.
    [Fact]
    public void GambleDrawsACardAndTheArenaExchangeBuysWithHonour()
    {
        using var s = LogOn("alice", (st, p) => p.Level = 17, "bob");
        int cards = Server(s).Cards.Count;
        s.Game.Click(Main + "Gamble Btn");
        s.Game.Click(Gamble + "Content/Element 01/Buy Btn");

        Assert.Equal(90000, Server(s).Money);
        Assert.Equal(cards + 1, Server(s).Cards.Count);
        int type = Server(s).Cards.Last().Type;
        Assert.Equal(cards + 1, s.Manager.PlayerNet.CardArr.length);
        Assert.Equal("90000", s.Game.Text(Money));
        int id = s.Manager.PlayerPackData.CardInfoManager.CardIDDict[type];
        Assert.Equal(s.Manager.PlayerPackData.CardInfoManager.GetCardInfo(id).Name, s.Manager.GambleUI.CardShowDataInfo.CardNameLabel.text);

        cards = Server(s).Cards.Count;
        s.Game.Click("Down UI/Down Panel/Page 1 Content/Content/Main Page Btn");
        s.Game.Click(Main + "Arena Btn");
        s.Game.Click("Arena List UI/Arena List UI Panel/Background/Exchange List 02");
        s.Game.Click(Exchange + "Element 01/Buy Btn");
        Assert.Equal(2, Sent(s, 19));
        Assert.Equal(100, Server(s).Honour);
        Assert.Equal(cards + 1, Server(s).Cards.Count);
        Assert.Equal(cards + 1, s.Manager.PlayerNet.CardArr.length);

        // Three rows a page: page 2's first row is the one its Buy Btn buys; page 3 holds the last row only.
        s.Game.Click("Arena List UI/Arena List UI Panel/Control/Page/Down Btn");
        Assert.Equal("4星材料卡碎片", s.Game.Text(Exchange + "Element 01/Name Label"));
        Assert.Equal("50", s.Game.Text(Exchange + "Element 01/Value Label"));
        s.Game.Click(Exchange + "Element 01/Buy Btn");
        Assert.Equal(50, Server(s).Honour);
        s.Game.Click("Arena List UI/Arena List UI Panel/Control/Page/Down Btn");
        Assert.Equal("心法丹材料包", s.Game.Text(Exchange + "Element 01/Name Label"));
        Assert.False(Game.Find(Exchange + "Element 02").activeSelf);
        NoExceptions();
    }

    // Mail: a gift is claimed; the report of bob's won challenge (sent from his own client) replays its fight.
    [Fact]
    public void MailClaimsAGiftAndReplaysAFightReport()
    {
        using var s = LogOn("alice", (st, p) => st.Players["bob"].Cards.ForEach(c => c.Level = 60), "bob");
        s.SecondStart("bob", "[15,[1,3,\"\",2]]");
        Assert.DoesNotContain(Server(s, "bob").Messages, m => m.Type == 1);     // no report to the challenger
        s.Game.Click(Main + "Mailbox Btn");
        Assert.Equal(Texts.INFOTEXT_MAIL_NAME_GIFT, s.Game.Text(Mail + "Content/Element 01/VIP Label"));
        s.Game.Click(Mail + "Content/Element 01/Check Btn");
        s.Game.Click(Mail + "Pop Control/Send Btn");

        Message report = Assert.Single(Server(s).Messages);          // the report is left
        Assert.Equal(1, report.Type);
        Assert.Equal(105000, Server(s).Money);
        Assert.Equal("105000", s.Game.Text(Money));
        Assert.Equal(1, s.Manager.PlayerNet.MessageArr.length);
        Assert.False(Game.Find(Mail + "Content/Element 02").activeSelf);

        s.Game.Click(Mail + "Content/Element 01/Check Btn");
        Assert.Equal("[1C86EE]bob \n[8B5A2B]" + Texts.INFOTEXT_MAIL_INFO_BATTLE_WIN, s.Game.Text(Mail + "Pop Control/Message Label"));
        s.Game.Click(Mail + "Pop Control/Message Label");

        Assert.Equal(1, s.ServerLog.ToString().Split('\n').Count(l => l.StartsWith("POST alice [33,[" + report.Com2 + "]]")));
        Assert.NotNull(s.Manager.PlayerNet.BattleRecord);
        Assert.True(s.Game.RunUntil(() => s.Manager.NowScene == 0 && s.Manager.BaseClass.GUIActive, 3000));
        NoExceptions();
    }

    // Tasks: the server's note of a task's gift shows at the logon; the done task's claim takes the gift.
    [Fact]
    public void TaskGiftIsNotedAndClaimed()
    {
        using var s = LogOn("alice", (st, p) =>
        {
            p.Nick = "alice";                                   // an old player: the logon is one request
            p.Used(21);
            p.Counters[21] = 5;
            Gift(st, p, 12021, 200, 100, 3001);
            p.Notes.Add(12021);                                 // the note the server has not sent yet
        });
        Assert.True(Game.Find("Note UI").activeInHierarchy);
        Assert.Contains(s.Manager.PlayerPackData.GiftInfoManager.GiftNoteInfoArr[0].HeadStr, s.Game.Text("Note UI/Note UI Panel/Content/Head Label"));
        s.Game.Click("Note UI/Note UI Panel/Control/Back Btn");
        Assert.False(Game.Find("Note UI").activeInHierarchy);

        s.Game.Click(Main + "Task Btn");
        Assert.Equal("5 / 5", s.Game.Text(Task + "Element 01/Num Label"));
        s.Game.Click(Task + "Element 01/Buy Btn");

        Assert.Equal(1, Server(s).Messages.Count);          // the welcome gift is left
        Assert.Equal(100200, Server(s).Money);
        Assert.Contains(Server(s).Cards, c => c.Type == 3001);
        UnityScript.Lang.Array cards = s.Manager.PlayerNet.CardArr;
        Assert.Contains(Enumerable.Range(0, cards.length), i => Convert.ToInt32(((UnityScript.Lang.Array)cards[i])[0]) == 3001);
        Assert.False(Enabled(Task + "Element 01/Buy Btn"));
        Assert.Equal("100200", s.Game.Text(Money));
        NoExceptions();
    }

    // The shop's Recharge Btn opens the charge screen filled, as the main page's does.
    [Fact]
    public void ShopRechargeOpensTheFilledChargeScreen()
    {
        using var s = LogOn("alice");
        s.Game.Click(Mall);
        s.Game.Click("Shop UI/Shop UI Panel/Recharge Btn");
        Assert.True(s.Manager.VIPUI.ChargeUIToggle.value);
        Assert.Equal("10", s.Game.Text(Charge + "Recharge 02/Recharge Gift 01/Recharge Label"));
        NoExceptions();
    }

    [Fact]
    public void ChargePlacesAnOrderThatStaysUnpaid()
    {
        using var s = LogOn("alice");
        s.Game.Click(Main + "Recharge Btn");
        Assert.Equal("10", s.Game.Text(Charge + "Recharge 02/Recharge Gift 01/Recharge Label"));
        Assert.Equal("0/10", s.Game.Text("VIP UI/VIP UI Panel/Control/VIP/Normal 01/Vip Content/Back/Vip UI/Vip Value Label"));
        s.Game.Click(Charge + "Recharge 02");

        string[] order = Assert.Single(s.Server.State.Orders);
        Assert.Equal(new[] { "alice", "1", "10", "unpaid" }, order.Skip(1));
        Assert.Equal(Texts.INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS, Info(s));
        Assert.Equal(0, Server(s).ChargedGold);
        Assert.Equal(0, Sent(s, 34));
        Assert.False(s.Manager.VIPUI.OnFee);
        NoExceptions();
    }

    [Fact]
    public void FriendsAddMessageAndDelete()
    {
        using var s = LogOn("alice", null, "bob");
        s.Game.Click(Main + "Friend Btn");
        s.Game.Type(Friends + "Control/Add/Name Input", "bob");
        s.Game.Click(Friends + "Control/Add/Add Btn");
        Assert.Equal(new[] { Server(s, "bob").Pid }, Server(s).Friends);
        Assert.Equal("bob", s.Game.Text(Friends + "Content/Element 01/Name Label"));

        s.Game.Click(Friends + "Content/Element 01/Check Btn");
        s.Game.Type(Friends + "Pop Control/Msg Input", "hello");
        s.Game.Click(Friends + "Pop Control/Send Btn");
        Assert.Equal(Texts.INFOTEXT_FRIENDLIST_OK_MESSAGE, Info(s));
        Assert.Contains(Server(s, "bob").Messages, m => m.Type == 23 && m.Text.EndsWith(":hello"));

        s.Game.Click(Friends + "Pop Control/Del Btn");
        Assert.Empty(Server(s).Friends);
        Assert.False(Game.Find(Friends + "Content/Element 01").activeSelf);
        NoExceptions();
    }

    [Fact]
    public void LevelUpNoticeShowsTheNewLevel()
    {
        using var s = LogOn("alice", (st, p) => Gift(st, p, 12000, 0, 80, 0));
        s.Game.Click(Main + "Mailbox Btn");
        s.Game.Click(Mail + "Content/Element 02/Check Btn");
        s.Game.Click(Mail + "Pop Control/Send Btn");

        Assert.Equal(2, Server(s).Level);
        Assert.True(Game.Find("Levelup UI").activeInHierarchy);
        const string c = "Levelup UI/Levelup UI Panel/Content/";
        Assert.Equal("1", s.Game.Text(c + "Level Info/Src Label"));
        Assert.Equal("2", s.Game.Text(c + "Level Info/Dest Label"));
        Assert.Equal(s.Manager.PlayerPackData.RightInfoManager.GetLevelActionStr(1, 2), s.Game.Text(c + "Right/Info Label"));
        s.Game.Click("Levelup UI/Levelup UI Panel/Control/Back Btn");
        Assert.False(Game.Find("Levelup UI").activeInHierarchy);
        NoExceptions();
    }

    [Fact]
    public void OnlineNoticeAfterAnHour()
    {
        using var s = LogOn("alice");
        float step = Engine.FrameStep;
        try
        {
            Engine.FrameStep = 60f;         // a minute a frame
            Assert.True(s.Game.RunUntil(() => Game.Find("Online UI").activeInHierarchy, 70));
            Assert.Equal(s.Manager.OnlineUI.ContentList[0] + 1 + s.Manager.OnlineUI.ContentList[1], s.Game.Text("Online UI/Online UI Panel/Info Label"));
            Assert.Equal(1, Convert.ToInt32(s.Manager.GetInfoTime()[0]) / 100);
            s.Game.Frames(2);
            Assert.False(Game.Find("Online UI").activeInHierarchy);
        }
        finally
        {
            Engine.FrameStep = step;
        }
        NoExceptions();
    }

    // ---- the rules ---------------------------------------------------------------------------------------------------

    // The shop checks the price against the gold or silver held and sends nothing when it is short; the server refuses
    // what is past the day's limit.
    [Fact]
    public void ShopRefusesWhatCannotBePaidOrIsPastTheLimit()
    {
        using var s = LogOn("alice", (st, p) => { p.Gold = 20; p.Money = 100; p.Used(1); p.Counters[2] = 3; });
        s.Game.Click(Mall);
        s.Game.Click(Shop + "Element 01/Buy Btn");          // 50 gold
        Assert.Equal(Texts.INFOTEXT_SHOP_ERROR_NOGOLD, Info(s));
        s.Game.Click(Shop + "Element 03/Buy Btn");          // 20000 silver
        Assert.Equal(Texts.INFOTEXT_SHOP_ERROR_NOMONEY, Info(s));
        Assert.Equal(0, Sent(s, 18));

        s.Game.Click(Shop + "Element 02/Buy Btn");          // 10 gold, three bought today
        Assert.Equal(1, Sent(s, 18));
        Assert.Equal(Texts.INFOTEXT_SHOP_ERROR_BUY, Info(s));
        Assert.Equal(20, Server(s).Gold);
        Assert.Equal("3 / 3", s.Game.Text(Shop + "Element 02/Num Label"));
        NoExceptions();
    }

    // A ten-draw shows its ten cards in the result panel; a draw the silver does not cover is not sent.
    [Fact]
    public void GambleShowsTenDrawsAndRefusesWithoutSilver()
    {
        using var s = LogOn("alice");
        s.Game.Click(Main + "Gamble Btn");
        s.Game.Click(Gamble + "Content/Element 04/Buy Btn");          // ten draws, 90000 silver
        Assert.True(Game.Find(Gamble + "Gamble Result Content").activeSelf);
        Assert.Equal(10, s.Manager.PlayerNet.GambleArr.length);
        Assert.Equal(Enumerable.Range(1, 10).Select(i => s.Manager.GambleUI.ItemNameLabel[i - 1].text).ToArray(),
            Server(s).Cards.Skip(Server(s).Cards.Count - 10).Select(c => s.Manager.PlayerPackData.CardInfoManager.GetCardInfo(s.Manager.PlayerPackData.CardInfoManager.CardIDDict[c.Type]).Name).ToArray());

        s.Game.Click(Gamble + "Content/Element 01/Buy Btn");          // 10000 silver, 10000 left
        ClearInfo(s);
        s.Game.Click(Gamble + "Content/Element 01/Buy Btn");
        Assert.Equal(Texts.INFOTEXT_GAMBLE_ERROR_NOMONEY, Info(s));
        Assert.Equal(2, Sent(s, 19));
        Assert.Equal(0, Server(s).Money);
        NoExceptions();
    }

    // A task's claim button works only when its count is reached and its gift from today is in the mail.
    [Fact]
    public void TaskClaimNeedsTheCountAndTodaysGift()
    {
        using var s = LogOn("alice", (st, p) =>
        {
            p.Used(21);
            p.Counters[21] = 5;                                 // done, gift today
            Gift(st, p, 12021, 200, 100, 3001);
            p.Counters[22] = 5;                                 // done, no gift
            p.Counters[23] = 4;                                 // not done, gift
            Gift(st, p, 12023, 200, 100, 3001);
            p.Counters[31] = 5;                                 // done, gift from yesterday
            Gift(st, p, 12031, 200, 100, 3001).Time = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss");
        });
        s.Game.Click(Main + "Task Btn");
        Assert.True(Enabled(Task + "Element 01/Buy Btn"));
        Assert.False(Enabled(Task + "Element 02/Buy Btn"));
        Assert.False(Enabled(Task + "Element 03/Buy Btn"));
        Assert.False(Enabled(Task + "Element 04/Buy Btn"));
        Assert.Equal("4 / 5", s.Game.Text(Task + "Element 03/Num Label"));
        s.Game.Click(Task + "Element 03/Buy Btn");
        Assert.Equal(0, Sent(s, 17));
        NoExceptions();
    }

    // Task page 2 lists the later tasks (6 to 9 of 9, five a page) and its claim takes the task shown.
    [Fact]
    public void TaskPageTwoShowsAndClaimsTheLaterTasks()
    {
        using var s = LogOn("alice", (st, p) =>
        {
            p.Used(35);
            p.Counters[35] = 5;                                 // the 8th task, page 2 row 3
            Gift(st, p, 12035, 200, 100, 3001);
        });
        s.Game.Click(Main + "Task Btn");
        s.Game.Click("Task UI/Task UI Panel/Control/Page/Down Btn");
        Assert.Equal("2 / 2", s.Game.Text("Task UI/Task UI Panel/Control/Page/Page Label"));
        Assert.Equal("每日挑战汉子的证明并战斗5次", s.Game.Text(Task + "Element 03/Name Label"));
        s.Game.Click(Task + "Element 03/Buy Btn");
        Assert.Equal(100200, Server(s).Money);
        NoExceptions();
    }

    // A friend request for a name no player has is refused and the list stays empty; an empty name sends nothing.
    [Fact]
    public void FriendRequestForAnUnknownNameIsRefused()
    {
        using var s = LogOn("alice");
        s.Game.Click(Main + "Friend Btn");
        s.Game.Click(Friends + "Control/Add/Add Btn");
        Assert.Equal(0, Sent(s, 23));
        s.Game.Type(Friends + "Control/Add/Name Input", "nobody");
        s.Game.Click(Friends + "Control/Add/Add Btn");
        Assert.Equal(1, Sent(s, 23));
        Assert.Equal(Texts.INFOTEXT_FRIENDLIST_ERROR_REQADD, Info(s));
        Assert.Empty(Server(s).Friends);
        NoExceptions();
    }
}
