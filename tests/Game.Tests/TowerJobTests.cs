using System;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The tower (TD) mode from the start: the nav bar's Tower button opens the hub (NL2DTDMainUI), an entry opens a
// tower (NL2DTDUI: fight, wipe, buy an attempt) or a money/exp list (NL2DTDListUI), against the server stand-in's
// TD progress (special rows of logon [4], story replies with [0][5] the special index).
public class TowerJobTests
{
    const string Tower = "Down UI/Down Panel/Page 1 Content/Content/Tower Btn";
    const string TD = "TD UI/TD UI Panel/";
    const string Info = "Info UI/Info UI Panel/Stat Label";

    static string Entry(int n) { return "TD Main UI/TD Main UI Panel/Content/Element Content/Element 0" + n + "/Enter Btn"; }
    static string Hub(int n, string label) { return "TD Main UI/TD Main UI Panel/Content/Element Content/Element 0" + n + "/" + label; }

    // A player the server stand-in already holds (nick set, so the logon goes straight in), at a level and VIP.
    static GameServer.Player Player(Session s, int level, int vip)
    {
        GameServer.Player p = s.Server.State.Create("alice", GameTool.Md5Sum("secret"));
        p.Nick = "alice";
        p.Level = level;
        p.Vip = vip;
        return p;
    }

    static int Requests(Session s, string method)
    {
        return s.ServerLog.ToString().Split('\n').Count(l => l.StartsWith("POST alice [" + method + ","));
    }

    // The tower: a fight, then its progress and attempts; an attempt bought for gold; the money list's fight.
    [Fact]
    public void TowerFightShowsProgressAndAttemptsAndBuyingSpendsGoldAndTheMoneyListFights()
    {
        using var s = new Session();
        GameServer.Player p = Player(s, 15, 3);
        s.LogOn("alice");
        s.Game.Click(Tower);
        Assert.Equal("2", s.Game.Text(Hub(1, "TD Num Label")));
        s.Game.Click(Entry(1));
        Assert.Equal("镇妖塔 第1关", s.Game.Text(TD + "Content/Describe Head Label"));
        Assert.Equal("0 / 2", s.Game.Text(TD + "Content/TD Num Label"));

        s.Game.Click(TD + "Control/DoTD Btn");
        // The replay, then the result window; its Back returns to the tower (NL2DTDUI.BattleEnd).
        Assert.True(s.Game.RunUntil(() => s.Manager.RewardUI.CheckShow(), 1500));
        Assert.Equal("1500", s.Game.Text("Reward UI/Reward UI Panel/Content/Money Get Info/Money Content Label"));
        s.Game.Click("Reward UI/Reward UI Panel/Control/Back Btn");
        Assert.Equal(0, s.Manager.NowScene);
        Assert.True(s.Manager.TDUI.CheckShow());
        Assert.Equal(0, p.TDPos[0]);
        Assert.Equal("2", s.Game.Text(TD + "Content/Now Stage Num Label"));
        Assert.Equal("镇妖塔 第2关", s.Game.Text(TD + "Content/Describe Head Label"));
        Assert.Equal("1 / 2", s.Game.Text(TD + "Content/TD Num Label"));
        Assert.Equal("1", s.Game.Text(TD + "Content/Top Num Label"));

        s.Game.Click(TD + "Control/Buy Btn");
        Assert.Equal(950, p.Gold);
        Assert.Equal("950", s.Game.Text("Top UI/Top Panel/Content/Gold Label"));
        Assert.Equal("1 / 3", s.Game.Text(TD + "Content/TD Num Label"));
        Assert.Equal("1 / 1", s.Game.Text(TD + "Content/Buy Num Label"));

        s.Game.Click("Top UI/Top Panel/Control/Back Btn");
        Assert.Equal("2", s.Game.Text(Hub(1, "TD Num Label")));

        s.Game.Click(Entry(6));
        const string row = "TD List UI/TD List UI Panel/Content/Element Content/Element 01/";
        Assert.EndsWith("0 / 2", s.Game.Text(row + "Name Label"));
        s.Game.Click(row + "Do Btn");
        Assert.Equal(1, p.TDUsed[3]);
        Assert.StartsWith("坐地收钱·初级", s.Game.Text(row + "Name Label"));
        Assert.EndsWith("1 / 2", s.Game.Text(row + "Name Label"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void NoAttemptLeftRefusesFightAndWipe()
    {
        using var s = new Session();
        GameServer.Player p = Player(s, 15, 0);
        p.TDUsed[0] = 2;
        p.TDPos[0] = 0; p.TDNode[0] = 0; p.TDStar[0] = 3; p.TDBest[0] = 0;
        s.LogOn("alice");
        s.Game.Click(Tower);
        Assert.Equal("0", s.Game.Text(Hub(1, "TD Num Label")));
        s.Game.Click(Entry(1));
        Assert.Equal("2 / 2", s.Game.Text(TD + "Content/TD Num Label"));
        int money = p.Money;

        s.Game.Click(TD + "Control/DoTD Btn");
        s.Game.Click(TD + "Control/Wipe Btn");
        Assert.Equal(2, Requests(s, "6"));
        Assert.Equal(2, p.TDUsed[0]);
        Assert.Equal(0, p.TDPos[0]);
        Assert.Equal(money, p.Money);
        Assert.Equal(0, s.Manager.NowScene);
        Assert.Equal("2 / 2", s.Game.Text(TD + "Content/TD Num Label"));
        Assert.Equal("2", s.Game.Text(TD + "Content/Now Stage Num Label"));
    }

    [Fact]
    public void WipeTakesOnlyAClearedStage()
    {
        using var s = new Session();
        GameServer.Player p = Player(s, 25, 0);
        p.TDPos[1] = 0; p.TDNode[1] = 0; p.TDStar[1] = 3; p.TDBest[1] = 0;
        s.LogOn("alice");
        s.Game.Click(Tower);

        // Tower 0: nothing cleared yet.
        s.Game.Click(Entry(1));
        int money = p.Money;
        s.Game.Click(TD + "Control/Wipe Btn");
        Assert.Equal(0, p.TDUsed[0]);
        Assert.Equal(money, p.Money);
        Assert.Equal("0 / 2", s.Game.Text(TD + "Content/TD Num Label"));

        // Tower 1: its first stage cleared: the wipe takes it again, with its silver (TDDataInfoInner.Towers.cs: 2500).
        s.Game.Click("Top UI/Top Panel/Control/Back Btn");
        s.Game.Click(Entry(2));
        s.Game.Click(TD + "Control/Wipe Btn");
        Assert.Equal(1, p.TDUsed[1]);
        Assert.Equal(money + 2500, p.Money);
        Assert.Equal("1 / 2", s.Game.Text(TD + "Content/TD Num Label"));
        Assert.Equal("2", s.Game.Text(TD + "Content/Now Stage Num Label"));
        Assert.Equal("2500", s.Game.Text("Reward UI/Reward UI Panel/Content/Money Get Info/Money Content Label"));
        s.Game.Click("Reward UI/Reward UI Panel/Control/Back Btn");
        Assert.Equal((money + 2500).ToString(), s.Game.Text("Top UI/Top Panel/Content/Money Label"));
        Assert.True(s.Manager.TDUI.CheckShow());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BuyingIsRefusedShortOfGoldOrPastTheVipLimit()
    {
        using var s = new Session();
        GameServer.Player p = Player(s, 25, 3);
        p.Gold = 40;
        p.TDBuys[0] = 1;
        s.LogOn("alice");
        s.Game.Click(Tower);

        // Tower 0: VIP 3 may buy one a day (EditorValueInfo.cs BuyTDNumArr), and it is bought: the button is off.
        s.Game.Click(Entry(1));
        Assert.Equal("1 / 1", s.Game.Text(TD + "Content/Buy Num Label"));
        s.Game.Click(TD + "Control/Buy Btn");
        Assert.Equal(0, Requests(s, "30"));

        // Tower 1: one to buy, at 50 gold, with 40: refused before any request.
        s.Game.Click("Top UI/Top Panel/Control/Back Btn");
        s.Game.Click(Entry(2));
        Assert.Equal("0 / 1", s.Game.Text(TD + "Content/Buy Num Label"));
        s.Game.Click(TD + "Control/Buy Btn");
        Assert.Equal("元宝不足", s.Game.Text(Info));
        Assert.Equal(0, Requests(s, "30"));
        Assert.Equal(0, p.TDBuys[1]);
        Assert.Equal(40, p.Gold);
    }
}
