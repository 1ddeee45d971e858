using System;
using System.Linq;
using GameServer;
using Start;
using UnityEngine;
using Xunit;

// The battle jobs from the start: the arena (fight and its replay, gift, bought fights), the BattleCore
// replay, the stage map's story fight and sweep, and the rules they rest on.
public class BattleJobTests
{
    const string Main = "MainPage UI/MainPage Panel/Control/";
    const string Arena = "Arena List UI/Arena List UI Panel/";
    const string ArenaTop = Arena + "Add Content/";
    const string Row1 = Arena + "Content 01/Element 01/";
    const string Result = Arena + "Arena Result Content/Arena Result UI Panel";
    const string Money = "Top UI/Top Panel/Content/Money Label";
    const string Stage = "Stage Map UI/Stage Map Panel/";
    const string Reward = "Reward UI/Reward UI Panel/";

    // Logs alice (level 17, the arena's level) on with bob in the arena list, and opens the arena from the main page.
    static Player OpenArena(Session s)
    {
        s.Holds("bob", 1);
        Player alice = s.Holds("alice", 17);
        s.LogOn("alice");
        s.Game.Click(Main + "Arena Btn");
        return alice;
    }

    // Arena: a fight bought for gold, the day's gift, then a fight replayed to its result.
    [Fact]
    public void ArenaBuysAFightTakesTheGiftAndReplaysAFight()
    {
        using var s = new Session();
        Player alice = OpenArena(s);
        Assert.Equal("bob", s.Game.Text(Row1 + "Name Label"));
        Assert.Equal("2", s.Game.Text(ArenaTop + "Rank Label"));

        Assert.Equal("0 / 1", s.Game.Text(ArenaTop + "Buy Label"));
        s.Game.Click(ArenaTop + "Buy Btn");
        Assert.Equal("1 / 1", s.Game.Text(ArenaTop + "Buy Label"));
        Assert.Equal(1, alice.ArenaBuys);
        Assert.Equal(980, alice.Gold);
        Assert.False(Game.Find(ArenaTop + "Buy Btn").GetComponent<UIButton>().isEnabled);

        Assert.True(Game.Find(ArenaTop + "Time Btn").GetComponent<UIButton>().isEnabled);
        s.Game.Click(ArenaTop + "Time Btn");
        Assert.Equal("101000", s.Game.Text(Money));
        Assert.NotEqual(Player.NoTime, alice.ArenaGiftTime);
        Assert.False(Game.Find(ArenaTop + "Time Btn").GetComponent<UIButton>().isEnabled);

        s.Game.Click(Row1 + "Fight Btn");
        Assert.True(s.Manager.FightUI.CheckShow());
        s.Replay(() => Session.Shown(Result));

        Assert.True(Session.Shown(Result + "/Win"));
        Assert.Equal("500", s.Game.Text(Result + "/Content/Money Get Info/Money Content Label"));
        Assert.Equal("1", s.Game.Text(ArenaTop + "Rank Label"));
        Assert.Equal("1 / 11", s.Game.Text(ArenaTop + "Info Label"));     // ten a day and the one bought
        Assert.Equal(1, alice.ArenaRank);
        Assert.Equal(95, alice.Action);
        s.Game.Click(Result + "/Control/Back Btn");
        Assert.False(Session.Shown(Result));
        Assert.True(s.Manager.ArenaUI.CheckShow());
        Assert.Empty(Engine.Exceptions);
    }

    // The battle script of an arena reply, with cards of the built-in table, replayed by
    // BattleCore to its end: each hit lands, the card killed goes, the result is the script's and the callback runs.
    [Fact]
    public void BattleCoreReplaysAnArenaBattleScriptToItsEnd()
    {
        using var s = new Session();
        s.LogOn("alice");
        @base b = s.Manager.PlayerNet.BaseClass;
        var script = (UnityScript.Lang.Array)core.ProcessJsonToArray(LitJson.JsonMapper.ToObject(
            "[[[1,1,500,1],[7,11,300,1]],[[[null,7,1,[[1,0,-50,0]],0],[null,1,1,[[7,1,-300,0]],0]]],[1,1,30,1,1,25]]"));
        UnityScript.Lang.Array reported = null;
        b.SetBattleData(script);
        b.StartCoroutine(b.StartBattle(r => reported = r));
        s.Game.Frames(2);
        BattleCardControl first = b.battle.GetBattleCardObject(1).GetComponent<BattleCardControl>();
        Assert.Equal(500, first.HpControl.HP);

        Assert.True(s.Game.RunUntil(() => !b.battle.GetBattleCardObject(7), 600));
        Assert.Equal(450, first.HpControl.HP);
        Assert.True(s.Game.RunUntil(() => reported != null, 600));
        Assert.Equal(4, b.battle.GetStat());
        Assert.True(b.battle.ResultWin);
        Assert.Equal(25, b.battle.ResultScore);
        Assert.Empty(Engine.Exceptions);
    }

    // The stage list's first stage, its first map's title panel.
    static void OpenStageTitle(Session s)
    {
        s.Game.Click(Main + "Enter World Btn");
        s.Game.Click("Stage Global UI/Stage Global Panel/Control/Stage List 01/Stage Btn 00");
        s.Game.Click(Stage + "Stage List/Stage Element 01/Content/Select Btn");
    }

    // A map's nodes are fought one after another on the map screen (map 1: 第1战, 第2战, 头目, StoryInfo01), each
    // with its reward; a map left mid-run goes on from the node reached, and the map is won after its last node.
    [Fact]
    public void StoryFightsOfTheStageMapGoNodeByNodeToTheMapWon()
    {
        const string FightInfo = "World Map UI/World Map Panel/Content/Fight Info Label";
        using var s = new Session();
        Player alice = s.Holds("alice", 1);
        s.LogOn("alice");
        OpenStageTitle(s);
        s.Game.Click(Stage + "Title/Do Btn");
        Assert.True(s.Manager.WorldMapUI.CheckShow());
        Assert.Equal("北京深情的第1战", s.Game.Text(FightInfo));

        s.Game.Click("World Map UI/World Map Panel/Control/Fight Btn");
        Assert.True(s.Manager.FightUI.CheckShow());
        s.Game.Click("Film UI/Film Panel/Skip Btn"); // the map's first fight opens on its first node's film (StoryInfo01)
        s.Replay(() => s.Manager.RewardUI.CheckShow());
        Assert.Equal("10", s.Game.Text(Reward + "Content/Exp Get Info/Exp Content Label"));
        Assert.Equal("120", s.Game.Text(Reward + "Content/Money Get Info/Money Content Label"));
        Assert.False(alice.Records.ContainsKey(1));

        s.Game.Click(Reward + "Control/Back Btn");
        Assert.True(s.Manager.WorldMapUI.CheckShow());
        Assert.False(s.Manager.FightUI.CheckShow());
        Assert.Equal("100120", s.Game.Text(Money));
        Assert.Equal("北京深情的第2战", s.Game.Text(FightInfo));

        s.Game.Click("Top UI/Top Panel/Control/Back Btn"); // leaves the map mid-run for the stage map, then enters it again
        Assert.False(s.Manager.WorldMapUI.CheckShow());
        s.Game.Click(Stage + "Stage List/Stage Element 01/Content/Select Btn");
        s.Game.Click(Stage + "Title/Do Btn");
        Assert.Equal("北京深情的第2战", s.Game.Text(FightInfo));

        foreach (string next in new[] { "北京深情的头目", "北京深情的第1战" })
        {
            s.Game.Click("World Map UI/World Map Panel/Control/Fight Btn");
            s.Replay(() => s.Manager.RewardUI.CheckShow());
            s.Game.Click(Reward + "Control/Back Btn");
            Assert.Equal(next, s.Game.Text(FightInfo));
        }
        Assert.True(alice.Records.ContainsKey(1));
        Assert.Empty(Engine.Exceptions);
    }

    // Mid-run (above level 1) a node's Skip Btn passes the run's next node without a fight or reward; a skip of
    // the last node wins the map.
    [Fact]
    public void NodeSkipMovesTheRunOnAndWinsTheMapAtItsLast()
    {
        const string Map = "World Map UI/World Map Panel/";
        using var s = new Session();
        Player alice = s.Holds("alice", 2);
        s.LogOn("alice");
        OpenStageTitle(s);
        s.Game.Click(Stage + "Title/Do Btn");
        s.Game.Click(Map + "Control/Fight Btn");
        s.Game.Click("Film UI/Film Panel/Skip Btn");
        s.Replay(() => s.Manager.RewardUI.CheckShow());
        s.Game.Click(Reward + "Control/Back Btn");
        Assert.Equal("北京深情的第2战", s.Game.Text(Map + "Content/Fight Info Label"));

        foreach (string next in new[] { "北京深情的头目", "北京深情的第1战" })
        {
            s.Game.Click(Map + "Node List/Node 01");
            s.Game.Click(Map + "Info/Skip Btn");
            Assert.Equal(next, s.Game.Text(Map + "Content/Fight Info Label"));
        }
        Assert.Equal(100120, alice.Money);
        Assert.True(alice.Records.ContainsKey(1));
        Assert.Empty(Engine.Exceptions);
    }

    // A map's node info shows the formation's attack, the card stored first in the pack included: three level-1
    // cards of 366 each.
    [Fact]
    public void NodeInfoCountsTheAttackOfEveryFormationCard()
    {
        using var s = new Session();
        Player alice = s.Holds("alice", 1);
        alice.Cards[0].Pos = 1;
        s.LogOn("alice");
        OpenStageTitle(s);
        s.Game.Click(Stage + "Title/Do Btn");
        s.Game.Click("World Map UI/World Map Panel/Control/Info Btn");
        Assert.Equal("1098", s.Game.Text("World Map UI/World Map Panel/Info/Info Back 02/Strokes Label 02"));
    }

    // The elite list's stages open on their own maps (filed under the stage's id, 100 on): with 北京精英 won,
    // the second, 上海精英, lists its map, which is fought from its first node.
    [Fact]
    public void EliteStageListsItsMapsAndFightsOne()
    {
        const string FightInfo = "World Map UI/World Map Panel/Content/Fight Info Label";
        using var s = new Session();
        s.Holds("alice", 12).Records[200] = new[] { 3, 1 };
        s.LogOn("alice");
        s.Game.Click(Main + "Enter World Btn");
        s.Game.Click("Stage Global UI/Stage Global Panel/Control/Type/Type Btn 02");
        s.Game.Click("Stage Global UI/Stage Global Panel/Control/Stage List 02/Stage Btn 01");
        Assert.Equal("0 / 3", s.Game.Text(Stage + "Control/Star Label"));
        s.Game.Click(Stage + "Stage List/Stage Element 01/Content/Select Btn");
        s.Game.Click(Stage + "Title/Do Btn");
        Assert.Equal("上海精英的第1战", s.Game.Text(FightInfo));

        s.Game.Click("World Map UI/World Map Panel/Control/Fight Btn");
        s.Replay(() => s.Manager.RewardUI.CheckShow());
        s.Game.Click(Reward + "Control/Back Btn");
        Assert.Equal("上海精英的第2战", s.Game.Text(FightInfo));
        s.Game.Click("Top UI/Top Panel/Control/Back Btn");
        Assert.Equal("上海精英", s.Game.Text(Stage + "Content/Area Name Label"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SweepOfAWonMapShowsItsReward()
    {
        using var s = new Session();
        Player alice = s.Holds("alice", 1);
        alice.Records[1] = new[] { 3, 1 };
        s.LogOn("alice");
        OpenStageTitle(s);

        s.Game.Click(Stage + "Title/Sweep Btn");
        Assert.True(s.Manager.RewardUI.CheckShow());
        Assert.Equal("120", s.Game.Text(Reward + "Content/Money Get Info/Money Content Label"));
        Assert.Equal(100120, alice.Money);
        Assert.Equal(2, alice.Records[1][1]);
        Assert.Empty(Engine.Exceptions);
    }

    // The title's sweep: open with three stars (or from VIP 3), shown but closed with fewer.
    [Fact]
    public void SweepNeedsThreeStarsBelowVip3()
    {
        using var s = new Session();
        Player alice = s.Holds("alice", 1);
        alice.Records[1] = new[] { 2, 1 };
        s.LogOn("alice");
        OpenStageTitle(s);

        Assert.False(Game.Find(Stage + "Title/Sweep Btn").GetComponent<UIButton>().isEnabled);
        s.Game.Click(Stage + "Title/Sweep Btn");
        Assert.DoesNotContain("POST alice [6,", s.ServerLog.ToString());
        Assert.False(s.Manager.RewardUI.CheckShow());
        Assert.Equal(100000, alice.Money);
    }

    // PackNet.DoStoryFight's command: a sweep is 2, auto adds 1000 and bonus 10000; a negative command (the reset of a
    // map's run) is -1 at node 1 whatever the flags.
    [Fact]
    public void StoryCommandEncodesSweepAutoAndBonus()
    {
        using var s = new Session();
        s.LogOn("alice");
        PackNet net = s.Manager.PlayerNet;
        string Sent(System.Collections.IEnumerator request)
        {
            net.StartCoroutine(request);
            s.Game.Settle();
            string post = s.ServerLog.ToString().Split('\n').Last(l => l.StartsWith("POST"));
            return post.Substring(0, post.IndexOf(" -> "));
        }

        Assert.Equal("POST alice [6,[11002,1,3,null]]", Sent(net.DoStoryFight(3, 1, true, true, true, true, null)));
        Assert.Equal("POST alice [6,[-1,1,1,null]]", Sent(net.DoStoryFight(-1, 1, false, false, true, true, null)));
        Assert.Equal("POST alice [6,[1000,1,3,null]]", Sent(net.DoStoryFight(3, 1, false, true, true, false, null)));
    }

    // The guide: a new player's first guide (GuideDataInfoInner flag 1) points him from the main page over the stage list
    // to the map screen's fight, after the help page of each screen's first visit, and is done once the story fight is
    // sent (Guide.CheckRequest); the preface (flag 0) has closed itself at the logon.
    [Fact]
    public void FirstGuideLeadsToTheFirstStoryFight()
    {
        const string Help = "Help UI/Help Panel/";
        const string Focus = "Guide UI/Guide Panel/Focus";
        using var s = new Session();
        s.LogOn("alice");
        Guide guide = s.Manager.GuideUI.GameGuide;
        Assert.Equal(1, guide.GetUserServerFlag(0));
        Assert.True(Session.Shown(Help + "Content/Help UI 00"));

        s.Game.Click(Help + "Close Btn");
        Assert.True(Session.Shown(Focus));
        Assert.StartsWith("欢迎进入困难模式的天朝仙境", s.Game.Text(Focus + "/Info Tex/Info Label"));
        s.Game.Click(Main + "Enter World Btn");
        s.Game.Click(Help + "Close Btn");
        Assert.StartsWith("呀，北京的路况", s.Game.Text(Focus + "/Info Tex/Info Label"));
        s.Game.Click("Stage Global UI/Stage Global Panel/Control/Stage List 01/Stage Btn 00");
        Assert.False(Session.Shown(Focus));
        s.Game.Click(Stage + "Stage List/Stage Element 01/Content/Select Btn");
        s.Game.Click(Stage + "Title/Do Btn");
        s.Game.Click(Help + "Close Btn");
        Assert.True(Session.Shown(Focus));
        Assert.StartsWith("嘻嘻，这点小困难", s.Game.Text(Focus + "/Info Tex/Info Label"));
        Assert.Equal(0, guide.GetUserServerFlag(1));

        s.Game.Click("World Map UI/World Map Panel/Control/Fight Btn");
        Assert.Equal(1, guide.GetUserServerFlag(1));
        Assert.Equal(1, Convert.ToInt32(core.GetUserServerData(UserServerDataEnum.USERSERVER_DATA_GUIDE)[1]));
        Assert.False(Session.Shown(Focus));
        Assert.Empty(Engine.Exceptions);
    }
}
