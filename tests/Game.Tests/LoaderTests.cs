/*
 * Each test starts a fresh Session and drives the loader through clicks, then reads labels, the
 * server log and the loader's state. The last test boots a second Game on the same server URL and
 * prefs, so the saved name must come back from those prefs.
 */
using Start;
using UnityEngine;
using Xunit;

// The loader scene: server list, name check, logon into the game scene, the saved name.
public class LoaderTests
{
    [Fact]
    public void ServerListShowsTheStandInsServer()
    {
        using var s = new Session();
        Assert.Equal("1区-Local", s.Game.Text("Load UI Root/Server/Panel/Top Server/Name Label"));
        Assert.True(Game.Find(Session.Enter).activeInHierarchy);
    }

    [Fact]
    public void EmptyNameIsRefusedAndNothingIsSent()
    {
        using var s = new Session();
        s.Game.Click(Session.Enter);
        // The empty name is refused before any request, so the log holds no POST line.
        Assert.DoesNotContain("POST", s.ServerLog.ToString());
        Assert.False(s.Game.Loader.OnLoad);
        Assert.NotNull(Game.Find("Load UI Root"));
    }

    [Fact]
    public void LogOnLoadsTheGameSceneAndTheNameIsSavedForTheNextStart()
    {
        using var s = new Session();
        s.LogOn("alice");
        Assert.Null(Game.Find("Load UI Root"));
        Assert.True(s.Manager.CheckInited());
        Assert.Contains("POST", s.ServerLog.ToString());

        // Sharing s.Prefs with a new boot checks what was stored, not what the first game holds.
        Game again = Game.Boot(s.Server.BaseUrl, s.Prefs);
        Assert.Equal("alice", again.Text(Session.NameInput));
    }
}
