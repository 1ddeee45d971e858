using System;
using System.IO;
using Start;
using UnityEngine;
using Xunit;

// The engine is one process-wide world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The server stand-in on a free port and a fresh start of the game against it, as the README's commands run them.
public sealed class Session : IDisposable
{
    public const string Enter = "Load UI Root/Login/Enter Button";
    public const string NameInput = "Load UI Root/Login/Input/Name Label";
    public const string PassInput = "Load UI Root/Login/Input/Password Input";

    public readonly GameServer.Server Server;
    public readonly StringWriter ServerLog = new StringWriter();
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
    public Game Game;

    public Session()
    {
        Server = GameServer.Server.Start(0);
        Server.Log = TextWriter.Synchronized(ServerLog);
        Game = Game.Boot(Server.BaseUrl, Prefs);
        Engine.Exceptions.Clear();
    }

    public const string NameWindow = "Load UI Root/Name Window";

    // Types a name and password into the loader and clicks Enter (a new player then takes his name as nick in the
    // new account window), then runs frames until the game scene is up.
    public void LogOn(string name, string password = "secret")
    {
        Game.Type(NameInput, name);
        Game.Type(PassInput, password);
        Game.Click(Enter);
        GameObject window = Game.Find(NameWindow);
        if (window != null && window.activeInHierarchy)
        {
            Game.Type(NameWindow + "/Name Set Label", name);
            Game.Click(NameWindow + "/Name Button");
        }
        Game.RunUntil(() => Game.Find("Load UI Root") == null && Game.Find("Data Logic Root") != null, 600);
        Game.Settle();
    }

    // A player the server stand-in already holds, with his nick set (no new account window) at that level.
    public GameServer.Player Holds(string name, int level)
    {
        GameServer.Player p = Server.State.Create(name, GameTool.Md5Sum("secret"));
        p.Nick = name;
        p.Level = level;
        return p;
    }

    // Plays the battle on screen at the fight screen's x2 speed (its Speed button) until done, the frames 0.1 s long.
    public void Replay(Func<bool> done)
    {
        Game.Click("Fight UI/Fight UI Panel/Control/Speed Btn");
        float step = Engine.FrameStep;
        Engine.FrameStep = 0.1f;
        try
        {
            Assert.True(Game.RunUntil(done, 1500), "the battle did not end");
        }
        finally
        {
            Engine.FrameStep = step;
        }
        Game.Settle();
    }

    public static bool Shown(string path)
    {
        GameObject go = Game.Find(path);
        return go != null && go.activeInHierarchy;
    }

    // What a second start of the game sends: the player's request (core.RequestServer's form values), without the
    // first's session cookie.
    public string SecondStart(string name, string command)
    {
        int session = 0;
        return Server.Request(name, GameTool.Md5Sum("secret"), command, "[-1,-1]", ref session);
    }

    public ZALLARELBaseUIManager Manager => GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();

    public void Dispose()
    {
        Server.Stop();
        File.Delete(Prefs);
    }
}
