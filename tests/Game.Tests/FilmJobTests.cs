using System;
using GameServer;
using Start;
using UnityEngine;
using Xunit;

// The film and story talk, the world mode (world, area, map screens) and the fight map from the start, and the rules
// they rest on.
public class FilmJobTests
{
    const string Main = "MainPage UI/MainPage Panel/Control/";
    const string Stage = "Stage Map UI/Stage Map Panel/";
    const string Film = "Film UI/Film Panel/";
    const string FilmLabel = Film + "Content/Info Tex/Info Label";

    static Player Holds(Session s, string name, int level)
    {
        Player p = s.Server.State.Create(name, GameTool.Md5Sum("secret"));
        p.Nick = name;
        p.Level = level;
        return p;
    }

    static bool Shown(string path)
    {
        GameObject go = Game.Find(path);
        return go != null && go.activeInHierarchy;
    }

    // Plays the battle on screen at x2 speed, the frames 0.1 s long, until done.
    static void Replay(Session s, Func<bool> done)
    {
        s.Game.Click("Fight UI/Fight UI Panel/Control/Speed Btn");
        float step = Engine.FrameStep;
        Engine.FrameStep = 0.1f;
        try
        {
            Assert.True(s.Game.RunUntil(done, 1500), "the battle did not end");
        }
        finally
        {
            Engine.FrameStep = step;
        }
        s.Game.Settle();
    }

    // The first fight of area 0's first map (its first node has a film, StoryInfo01) stops on the film: Next shows
    // its next line, Skip ends it and the fight plays on to its reward.
    [Fact]
    public void FirstFightOfAMapShowsItsFilmThenFights()
    {
        using var s = new Session();
        Holds(s, "alice", 1);
        s.LogOn("alice");
        s.Game.Click(Main + "Enter World Btn");
        s.Game.Click("Stage Global UI/Stage Global Panel/Control/Stage List 01/Stage Btn 00");
        s.Game.Click(Stage + "Stage List/Stage Element 01/Content/Select Btn");
        s.Game.Click(Stage + "Title/Do Btn");
        s.Game.Click("World Map UI/World Map Panel/Control/Fight Btn");

        Assert.True(s.Manager.FightUI.CheckShow());
        Assert.True(Shown("Film UI"));
        Assert.Equal("北京深情的第1战", s.Game.Text(FilmLabel));
        Assert.Equal("北京刀客", s.Game.Text(Film + "Content/Info Tex/Head Label"));
        Assert.True(s.Manager.BaseClass.battle.GetPause());
        s.Game.Click(Film + "Next Btn");
        Assert.Equal("击败外星人即可通关", s.Game.Text(FilmLabel));
        s.Game.Click(Film + "Skip Btn");
        Assert.False(Shown("Film UI"));
        Assert.False(s.Manager.BaseClass.battle.GetPause());

        Replay(s, () => s.Manager.RewardUI.CheckShow());
        Assert.Empty(Engine.Exceptions);
    }

    // A story reply's talk action (StoryCore type 0: [back, left, right, mid, name, text]) is shown by the film screen
    // (the manager hands StoryCore.OnTalkFunc on to it): the story waits on it, Next lets it go on to its result. A
    // film shown after it runs line by line again.
    [Fact]
    public void StoryTalkIsShownByTheFilmScreenAndWaitsForNext()
    {
        using var s = new Session();
        s.LogOn("alice");
        StoryCore story = s.Manager.BaseClass.story;
        story.SetStory((UnityScript.Lang.Array)core.ProcessJsonToArray(LitJson.JsonMapper.ToObject(
            "[[3,1,0,1,0,-1,0,0],[[0,0,0,[[-1,-1,-1,-1,\"外星人\",\"在北京深情击败外星人\"]]]],[]]")));
        s.Game.Settle();
        Assert.True(Shown("Film UI"));
        Assert.Equal("在北京深情击败外星人", s.Game.Text(FilmLabel));
        Assert.Equal(1, story.GetStat());

        s.Game.Click(Film + "Next Btn");
        Assert.False(Shown("Film UI"));
        Assert.Equal(3, story.GetStat());
        Assert.Equal(3, story.StoryResult);

        s.Manager.FilmUI.ShowFilm(1, 0, false, null);
        s.Game.Settle();
        Assert.True(Shown("Film UI"));
        Assert.Equal("北京深情的第1战", s.Game.Text(FilmLabel));
        s.Game.Click(Film + "Next Btn");
        Assert.Equal("击败外星人即可通关", s.Game.Text(FilmLabel));
        Assert.Empty(Engine.Exceptions);
    }
}
