using System.Collections.Generic;
using Start;
using UnityEngine;
using Xunit;

// The game scene: the logon that it takes over from the loader, the main page and the nav bar.
public class MainPageTests
{
    const string Control = "MainPage UI/MainPage Panel/Control/";
    const string Nav1 = "Down UI/Down Panel/Page 1 Content/";
    const string Nav2 = "Down UI/Down Panel/Page 2 Content/";

    // The game scene takes the loader's logon reply (core.Preset) without a second request; ProcNet("logon") opens the
    // main page under the top and bottom bars, and nothing throws on the way.
    [Fact]
    public void LogOnThroughTheGameSceneOpensTheMainPageWithNoScriptException()
    {
        using var s = new Session();
        lock (s.Server.State.Gate) s.Server.State.Create("alice", GameTool.Md5Sum("secret")).Nick = "Alice";
        s.LogOn("alice");

        Assert.Empty(Engine.Exceptions);
        Assert.False(core.Preset);
        Assert.Single(s.ServerLog.ToString().Split('\n'), l => l.StartsWith("POST alice [1,"));
        ZALLARELBaseUIManager m = s.Manager;
        Assert.True(m.MainPageUI.CheckShow() && m.TopUI.CheckShow() && m.DownUI.CheckShow());
        Assert.False(Game.Find("Logon UI").activeSelf);
        Assert.Equal("alice", m.PlayerNet.PersonDataArr[0]);
        Assert.Equal("Alice", s.Game.Text("Top UI/Top Panel/Info/Name Label"));
    }

    // The top bar's stamina cap: the table rises to 120 at level 60 and stays there for the levels above.
    [Fact]
    public void TopBarKeepsTheStaminaCapAboveLevelSixty()
    {
        using var s = new Session();
        GameServer.Player alice = s.Holds("alice", 61);
        s.LogOn("alice");
        Assert.Equal(alice.Action + " / 120", s.Game.Text("Top UI/Top Panel/Content/Action Label"));
    }

    // The main page shows the player's card and skill counts and power, the notice the news; its buttons open their
    // screens (the arena is gated below level 17: the gate's message, nothing sent).
    [Fact]
    public void MainPageShowsThePlayersDataAndItsButtonsOpenTheirScreens()
    {
        using var s = new Session();
        s.LogOn("alice");
        GameServer.Player p = s.Server.State.Players["alice"];
        ZALLARELBaseUIManager m = s.Manager;

        Assert.Equal(p.Cards.Count + "/200", s.Game.Text(Control + "Personal data/Normal 01/Normal Label 01"));
        Assert.Equal(p.Skills.Count + "/200", s.Game.Text(Control + "Personal data/Normal 02/Normal Label 02"));
        Assert.Equal("" + p.Power, s.Game.Text(Control + "Personal data/Normal 03/Normal Label 03"));
        s.Game.Click(Control + "More Btn");
        s.Game.Click(Control + "Content/Activities Btn");
        Assert.Equal(GameServer.Server.NewsText, s.Game.Text("MainPage UI/MainPage Panel/Content/Info Content Label"));

        s.Game.Click(Control + "Combine Btn");
        Assert.True(m.CombineUI.CheckShow());
        s.Game.Click(Control + "Recharge Btn");
        Assert.True(m.VIPUI.ChargeUIToggle.value);
        s.Game.Click(Control + "Arena Btn");
        Assert.True(m.InfoUI.CheckShow() && !m.ArenaUI.CheckShow());
        Assert.Equal("等级17开放竞技场", s.Game.Text("Info UI/Info UI Panel/Stat Label"));
        Assert.DoesNotContain("[13,", s.ServerLog.ToString());
        foreach (var (button, ui) in new (string, ZALLARELBaseUI)[] { ("Enter World Btn", m.StageGlobalUI), ("Gamble Btn", m.GambleUI),
            ("Task Btn", m.TaskUI), ("Friend Btn", m.FriendListUI), ("Mailbox Btn", m.MailUI), ("Bag Btn", m.PropUI) })
        {
            s.Game.Click(Control + button);
            Assert.True(ui.CheckShow() && !m.MainPageUI.CheckShow(), button);
            s.Game.Click(Nav1 + "Content/Main Page Btn");
        }
        s.Game.Click(Control + "More Btn");
        s.Game.Click(Control + "Content/Function Btn");
        Assert.True(m.SetUI.CheckShow());
        Assert.Empty(Engine.Exceptions);
    }

    // The settings screen's volumes are sliders: a volume set there and taken (OK) is the one it shows next time.
    [Fact]
    public void SettingsKeepAVolumeSetOnItsSlider()
    {
        using var s = new Session();
        s.LogOn("alice");
        const string Music = "Set UI/Set Panel/Content/Music Slider";
        s.Game.Click(Control + "More Btn");
        s.Game.Click(Control + "Content/Function Btn");
        Assert.Contains(new KeyValuePair<string, string>(Music, "1"), s.Game.Show(false));
        s.Game.Type(Music, "0.3");
        s.Game.Click("Set UI/Set Panel/Control/OK Btn");
        Assert.False(s.Manager.SetUI.CheckShow());
        s.Game.Click(Control + "Content/Function Btn");
        Assert.Contains(new KeyValuePair<string, string>(Music, "0.3"), s.Game.Show(false));
        Assert.Empty(Engine.Exceptions);
    }

    // Each button of the bottom bar opens its screen; More and Back swap its two pages.
    [Fact]
    public void NavBarButtonsOpenTheirScreens()
    {
        using var s = new Session();
        s.LogOn("alice");
        ZALLARELBaseUIManager m = s.Manager;

        foreach (var (button, ui) in new (string, ZALLARELBaseUI)[] { ("World Btn", m.StageGlobalUI), ("Book Btn", m.CardBookUI),
            ("Tower Btn", m.TDMainUI), ("Mall Btn", m.ShopUI), ("Main Page Btn", m.MainPageUI) })
        {
            s.Game.Click(Nav1 + "Content/" + button);
            Assert.True(ui.CheckShow(), button);
        }
        s.Game.Click(Nav1 + "Control/More Btn");
        Assert.False(Game.Find(Nav1.TrimEnd('/')).activeSelf);
        s.Game.Click(Nav2 + "Content/Friend Btn");
        Assert.True(m.FriendListUI.CheckShow() && !m.MainPageUI.CheckShow());
        s.Game.Click(Nav2 + "Content/System Btn");
        Assert.True(m.InfoUI.CheckShow() && !m.ArenaUI.CheckShow());
        s.Game.Click(Nav2 + "Control/Back Btn");
        Assert.True(Game.Find(Nav1.TrimEnd('/')).activeSelf && !Game.Find(Nav2.TrimEnd('/')).activeSelf);
        Assert.Empty(Engine.Exceptions);
    }
}
