using System;
using System.IO;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

// The loader's jobs from the start: log on and kick, name check, random name, set nick, exit.
public class LoaderJobTests
{
    /// <summary>
    /// Paths inside the new account window, which Session.LogOn fills only when it is open, that
    /// is, for a player with no nick.
    /// </summary>
    const string NameSet = Session.NameWindow + "/Name Set Label";
    const string NameButton = Session.NameWindow + "/Name Button";
    const string StatLabel = "Load UI Root/Stat Label";

    // Types a new player's name and password and clicks Enter: the new account window opens.
    static void EnterAsNewPlayer(Session s, string name)
    {
        // Unlike Session.LogOn, this neither fills the name window nor runs frames to the game
        // scene, so the test stays on the loader.
        s.Game.Type(Session.NameInput, name);
        s.Game.Type(Session.PassInput, "secret");
        s.Game.Click(Session.Enter);
    }

    [Fact]
    public void ASecondLogOnKicksTheFirstClientWhichLogsOnAgain()
    {
        using var s = new Session();
        s.LogOn("alice");
        // A second log on for the same player, made without the first client's cookie; the first
        // client learns of it only on its next request.
        s.SecondStart("alice", "[1,null]");

        s.Game.Click("MainPage UI/MainPage Panel/Control/Mailbox Btn");
        // The mailbox request is answered with the kick reply, and that reply is what opens the
        // kick window.
        Assert.Contains("[[16,-10000],[]]", s.ServerLog.ToString());
        Assert.True(s.Manager.KickUI.CheckShow());

        // Okey logs on again: the last POST is a fresh log on request, and its reply starts with
        // [1,0].
        s.Game.Click("Kick UI/Kick UI Panel/Okey Btn");
        Assert.False(s.Manager.KickUI.CheckShow());
        Assert.True(s.Manager.MainPageUI.CheckShow());
        Assert.StartsWith("POST alice [1,null] -> [[1,0]", s.ServerLog.ToString().Split('\n').Last(l => l.StartsWith("POST")));
        Assert.Empty(Engine.Exceptions);

        // After the restart the log must still hold just the one kick reply, so a single running
        // client is not kicked by its own log on.
        s.Game = Game.Boot(s.Server.BaseUrl, s.Prefs);     // a restart, nobody else on: not kicked
        s.LogOn("alice");
        s.Game.Click("MainPage UI/MainPage Panel/Control/Mailbox Btn");
        Assert.True(s.Manager.MailUI.CheckShow());
        Assert.False(s.Manager.KickUI && s.Manager.KickUI.CheckShow());
        Assert.Single(s.ServerLog.ToString().Split('\n'), l => l.Contains("-10000"));
    }

    [Fact]
    public void ABannedWordInTheNameIsRefusedAndNothingIsSent()
    {
        using var s = new Session();
        // Console output is captured because the refusal shows only as the loader's printed "name
        // error"; the finally puts the real writer back even if the click throws.
        TextWriter stdout = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            EnterAsNewPlayer(s, "我是管理员");
        }
        finally
        {
            Console.SetOut(stdout);
        }
        Assert.Contains("name error", printed.ToString());
        // The name is refused on the client: no request is sent and the server creates no player.
        Assert.DoesNotContain("POST", s.ServerLog.ToString());
        Assert.Empty(s.Server.State.Players);
    }

    [Fact]
    public void RandButtonFillsTheNameWindowWithANewRandomName()
    {
        using var s = new Session();
        EnterAsNewPlayer(s, "bob");
        string first = s.Game.Text(NameSet);
        s.Game.Click(Session.NameWindow + "/Rand Button");
        string name = s.Game.Text(NameSet);

        NameRandom r = s.Game.Loader.NRand;
        Assert.NotEqual(first, name);
        // The name must be one of the first MaxFrontNum fronts followed by one of the first
        // MaxBackNum backs.
        Assert.Contains(r.FrontString.Take(r.MaxFrontNum), f => name.StartsWith(f) && r.BackString.Take(r.MaxBackNum).Contains(name.Substring(f.Length)));
    }

    [Fact]
    public void ANewPlayerChoosesNickAndStartCardThenEntersTheGame()
    {
        using var s = new Session();
        EnterAsNewPlayer(s, "bob");
        Assert.True(Game.Find(Session.NameWindow).activeInHierarchy);
        Assert.Equal("账号创建", s.Game.Text(StatLabel));

        s.Game.Click(Session.NameWindow + "/Girl Button");
        Assert.True(Game.Find(Session.NameWindow + "/Girl").activeSelf);
        Assert.False(Game.Find(Session.NameWindow + "/Boy").activeSelf);
        s.Game.Type(NameSet, "Bobby");
        s.Game.Click(NameButton);
        s.Game.RunUntil(() => Game.Find("Load UI Root") == null && Game.Find("Data Logic Root") != null, 600);
        s.Game.Settle();

        GameServer.Player p = s.Server.State.Players["bob"];
        Assert.Equal("Bobby", p.Nick);
        // Choosing the girl gives the new player a start card of type 11 at position 1, sent as
        // the log on request [1,[1]].
        Assert.Contains(p.Cards, c => c.Type == 11 && c.Pos == 1);
        Assert.Contains("POST bob [1,[1]]", s.ServerLog.ToString());
        Assert.Equal("Bobby", s.Game.Text("Top UI/Top Panel/Info/Name Label"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ATakenOrBannedNickIsRefusedAndTheWindowStays()
    {
        using var s = new Session();
        // The second client creates carol and gives her the nick Hero with command 32, so bob's
        // try at Hero is refused by the server.
        s.SecondStart("carol", "[1,null]");
        s.SecondStart("carol", "[32,[\"Hero\",1]]");
        EnterAsNewPlayer(s, "bob");

        s.Game.Type(NameSet, "Hero");
        s.Game.Click(NameButton);
        // After the refusal, bob's nick on the server stays the empty string.
        Assert.Equal("昵称重复:1", s.Game.Text(StatLabel));
        Assert.Equal("", s.Server.State.Players["bob"].Nick);

        s.Game.Type(NameSet, "GM小王");
        s.Game.Click(NameButton);
        Assert.Equal("非许可命名", s.Game.Text(StatLabel));
        // Only one command 32 from bob reaches the server, so "GM小王" is refused by the client
        // before any request is sent.
        Assert.Single(s.ServerLog.ToString().Split('\n'), l => l.StartsWith("POST bob [32,"));
        Assert.True(Game.Find(Session.NameWindow).activeInHierarchy);
        Assert.NotNull(Game.Find("Load UI Root"));
    }

    // The loader's More button calls the Android activity's "More" (none here): the click ends quietly.
    [Fact]
    public void TheLoadersMoreButtonCallsTheActivity()
    {
        using var s = new Session();
        s.Game.Click("Load UI Root/More/More Button");
        Assert.Empty(Engine.Exceptions);
    }

    // Exit: the loader's back key opens its exit window, the game's Back on the main page its exit screen; Cancel
    // closes each, OK quits.
    [Fact]
    public void TheLoadersAndTheGamesExitWindowsQuitOnOk()
    {
        using var s = new Session();
        // On the loader, Escape opens its own exit window; in the game, the top bar's Back on the
        // main page opens the game's exit screen instead.
        s.Game.Key("Escape");
        Assert.True(Game.Find("Load UI Root/Exit").activeInHierarchy);
        s.Game.Click("Load UI Root/Exit/Cancel Button");
        Assert.False(Game.Find("Load UI Root/Exit").activeSelf);
        Assert.False(Engine.QuitRequested);
        s.Game.Key("Escape");
        s.Game.Click("Load UI Root/Exit/OK Button");
        Assert.True(Engine.QuitRequested);

        s.Game = Game.Boot(s.Server.BaseUrl, s.Prefs);     // the next start
        s.LogOn("alice");
        s.Game.Click("Top UI/Top Panel/Control/Back Btn");
        Assert.True(s.Manager.ExitUI.CheckShow());
        s.Game.Click("Exit UI/Exit UI Panel/Cancel Btn");
        Assert.False(s.Manager.ExitUI.CheckShow());
        Assert.False(Engine.QuitRequested);
        s.Game.Click("Top UI/Top Panel/Control/Back Btn");
        s.Game.Click("Exit UI/Exit UI Panel/Okey Btn");
        Assert.True(Engine.QuitRequested);
        Assert.Empty(Engine.Exceptions);
    }
}
