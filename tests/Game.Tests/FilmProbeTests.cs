using System;
using System.Linq;
using GameServer;
using Start;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class FilmProbeTests
{
    readonly ITestOutputHelper Out;
    public FilmProbeTests(ITestOutputHelper o) { Out = o; }

    void Dump(Session s, string what)
    {
        Out.WriteLine("== " + what);
        foreach (var e in Engine.Exceptions) Out.WriteLine(string.Join("\n", e.ToString().Split('\n').Take(10)));
        Engine.Exceptions.Clear();
        var shown = typeof(ZALLARELBaseUIManager).GetFields().Where(f => typeof(ZALLARELBaseUI).IsAssignableFrom(f.FieldType))
            .Select(f => (f.Name, ui: f.GetValue(s.Manager) as ZALLARELBaseUI)).Where(p => p.ui && p.ui.CheckShow()).Select(p => p.Name);
        Out.WriteLine("   shown: " + string.Join(",", shown));
    }

    void Step(Session s, string click)
    {
        try { s.Game.Click(click); } catch (Exception e) { Out.WriteLine("click " + click + ": " + e); }
        Dump(s, click);
    }

    void Labels(Session s, string prefix)
    {
        foreach (var kv in s.Game.Show(false)) if (kv.Key.StartsWith(prefix)) Out.WriteLine("   " + kv.Key + " = " + kv.Value);
    }

    [Fact]
    public void World()
    {
        using var s = new Session();
        Player p = s.Server.State.Create("alice", GameTool.Md5Sum("secret"));
        p.Nick = "alice"; p.Level = 1;
        s.LogOn("alice");
        Dump(s, "logon");
        s.Manager.UseStageMap = false;
        Step(s, "MainPage UI/MainPage Panel/Control/Enter World Btn");
        Labels(s, "World Global UI");
        Step(s, "World Global UI/World Global Panel/Content/Area Btn 01");
        Labels(s, "World Area UI");
        Step(s, "World Area UI/World Area Panel/Stage List/Stage Element 01/Content/Select Btn");
        Labels(s, "World Map UI");
        Step(s, "World Map UI/World Map Panel/Control/Fight Btn");
        Step(s, "Film UI/Film Panel/Skip Btn");
        s.Game.Click("Fight UI/Fight UI Panel/Control/Speed Btn");
        Engine.FrameStep = 0.1f;
        s.Game.RunUntil(() => s.Manager.RewardUI.CheckShow(), 1500);
        Engine.FrameStep = 1f/30f;
        Dump(s, "replayed");
        Labels(s, "Reward UI");
        Step(s, "Reward UI/Reward UI Panel/Control/Back Btn");
        Labels(s, "World Map UI/World Map Panel/Node");
        Step(s, "Top UI/Top Panel/Control/Back Btn");
        Labels(s, "World Area UI");
        Step(s, "Top UI/Top Panel/Control/Back Btn");
        Labels(s, "World Global UI");
        Step(s, "World Global UI/World Global Panel/Content/OnAction/OnAction Btn");
        Step(s, "Top UI/Top Panel/Control/Back Btn");
        Step(s, "Top UI/Top Panel/Control/Back Btn");
        Step(s, "World Global UI/World Global Panel/Content/OnAction/OnActionCancel Btn");
        Labels(s, "World Global UI");
        Step(s, "Top UI/Top Panel/Control/Back Btn");
        Step(s, "Down UI/Down Panel/Page 1 Content/Content/World Btn");
    }

    [Fact]
    public void FightMap()
    {
        using var s = new Session();
        Player p = s.Server.State.Create("alice", GameTool.Md5Sum("secret"));
        p.Nick = "alice"; p.Level = 1;
        s.LogOn("alice");
        Dump(s, "logon");
        s.Manager.UseFightMap = true;
        Step(s, "MainPage UI/MainPage Panel/Control/Enter World Btn");
        Step(s, "Stage Global UI/Stage Global Panel/Control/Stage List 01/Stage Btn 00");
        Step(s, "Stage Map UI/Stage Map Panel/Stage List/Stage Element 01/Content/Select Btn");
        Step(s, "Stage Map UI/Stage Map Panel/Title/Do Btn");
        Labels(s, "Fight Map UI");
        Out.WriteLine(s.ServerLog.ToString().Split('\n').Where(l => l.StartsWith("POST")).LastOrDefault());
        Step(s, "Film UI/Film Panel/Skip Btn");
        s.Game.Click("Fight UI/Fight UI Panel/Control/Speed Btn");
        Engine.FrameStep = 0.1f;
        bool done = s.Game.RunUntil(() => s.Manager.RewardUI.CheckShow(), 1500);
        Engine.FrameStep = 1f/30f;
        Out.WriteLine("reward " + done);
        Dump(s, "replayed");
        Labels(s, "Reward UI");
        Step(s, "Reward UI/Reward UI Panel/Control/Back Btn");
        Labels(s, "Fight Map UI");
        foreach (var l in s.ServerLog.ToString().Split('\n').Where(l => l.StartsWith("POST"))) Out.WriteLine(l.Length > 300 ? l.Substring(0, 300) : l);
    }
}
