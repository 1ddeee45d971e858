using System;
using System.Linq;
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

    // The stage list's first stage, its first map's title, then the map screen (Do Btn).
    static void OpenFirstMap(Session s)
    {
        s.Game.Click(Main + "Enter World Btn");
        s.Game.Click("Stage Global UI/Stage Global Panel/Control/Stage List 01/Stage Btn 00");
        s.Game.Click(Stage + "Stage List/Stage Element 01/Content/Select Btn");
        s.Game.Click(Stage + "Title/Do Btn");
    }

    static int StoryRequests(Session s)
    {
        return s.ServerLog.ToString().Split('\n').Count(l => l.StartsWith("POST alice [6,"));
    }

    // The first fight of area 0's first map (its first node has a film, StoryInfo01) stops on the film: Next shows
    // its next line, Skip ends it and the fight plays on to its reward.
    [Fact]
    public void FirstFightOfAMapShowsItsFilmThenFights()
    {
        using var s = new Session();
        s.Holds("alice", 1);
        s.LogOn("alice");
        OpenFirstMap(s);
        s.Game.Click("World Map UI/World Map Panel/Control/Fight Btn");

        Assert.True(s.Manager.FightUI.CheckShow());
        Assert.True(Session.Shown("Film UI"));
        Assert.Equal("北京深情的第1战", s.Game.Text(FilmLabel));
        Assert.Equal("北京刀客", s.Game.Text(Film + "Content/Info Tex/Head Label"));
        Assert.True(s.Manager.BaseClass.battle.GetPause());
        s.Game.Click(Film + "Next Btn");
        Assert.Equal("击败外星人即可通关", s.Game.Text(FilmLabel));
        s.Game.Click(Film + "Skip Btn");
        Assert.False(Session.Shown("Film UI"));
        Assert.False(s.Manager.BaseClass.battle.GetPause());

        s.Replay(() => s.Manager.RewardUI.CheckShow());
        Assert.Empty(Engine.Exceptions);
    }

    // The film plays before the fights of a map not won yet: a won map's fight goes on at once.
    [Fact]
    public void AWonMapFightsWithoutItsFilm()
    {
        using var s = new Session();
        s.Holds("alice", 1).Records[1] = new[] { 1, 1 };
        s.LogOn("alice");
        OpenFirstMap(s);
        s.Game.Click("World Map UI/World Map Panel/Control/Fight Btn");

        Assert.True(s.Manager.FightUI.CheckShow());
        Assert.False(Session.Shown("Film UI"));
        Assert.False(s.Manager.BaseClass.battle.GetPause());
    }

    // The settings' Film Btn (always the film) is saved by OK and shown on the next opening; after a restart a won map's
    // fight plays its film.
    [Fact]
    public void TheFilmSettingIsSavedAndAppliedAfterARestart()
    {
        const string Set = "Set UI/Set Panel/";
        using var s = new Session();
        s.Holds("alice", 1).Records[1] = new[] { 1, 1 };
        s.LogOn("alice");
        s.Game.Click(Main + "More Btn");
        s.Game.Click(Main + "Content/Function Btn");
        s.Game.Click(Set + "Content/Film Btn");
        s.Game.Click(Set + "Control/OK Btn");
        s.Game.Click(Main + "Content/Function Btn");
        Assert.True(Game.Find(Set + "Content/Film Btn").GetComponent<UIToggle>().value);

        s.Game = Game.Boot(s.Server.BaseUrl, s.Prefs);
        s.LogOn("alice");
        OpenFirstMap(s);
        s.Game.Click("World Map UI/World Map Panel/Control/Fight Btn");
        Assert.True(Session.Shown("Film UI"));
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
        Assert.True(Session.Shown("Film UI"));
        Assert.Equal("在北京深情击败外星人", s.Game.Text(FilmLabel));
        Assert.Equal(1, story.GetStat());

        s.Game.Click(Film + "Next Btn");
        Assert.False(Session.Shown("Film UI"));
        Assert.Equal(3, story.GetStat());
        Assert.Equal(3, story.StoryResult);

        s.Manager.FilmUI.ShowFilm(1, 0, false, null);
        s.Game.Settle();
        Assert.True(Session.Shown("Film UI"));
        Assert.Equal("北京深情的第1战", s.Game.Text(FilmLabel));
        s.Game.Click(Film + "Next Btn");
        Assert.Equal("击败外星人即可通关", s.Game.Text(FilmLabel));
        Assert.Empty(Engine.Exceptions);
    }

    // World mode (the manager's UseStageMap off, as the inspector would set it): the main page's World button opens the
    // world, an area (only the areas with a map open at the player's level), its map on the map screen; the top bar's
    // back goes back the same way; the bottom bar's World button opens the world too.
    [Fact]
    public void WorldModeOpensTheWorldAnAreaAndAMap()
    {
        const string Global = "World Global UI/World Global Panel/Content/";
        const string Back = "Top UI/Top Panel/Control/Back Btn";
        using var s = new Session();
        s.Holds("alice", 1);
        s.LogOn("alice");
        s.Manager.UseStageMap = false;

        s.Game.Click(Main + "Enter World Btn");
        Assert.True(s.Manager.WorldGlobalUI.CheckShow());
        Assert.Equal("北京", s.Game.Text(Global + "Area Btn 01/Label"));
        Assert.False(Session.Shown(Global + "Area Btn 02"));
        s.Game.Click(Global + "Area Btn 01");
        Assert.True(s.Manager.WorldAreaUI.CheckShow());
        Assert.Equal("外星人", s.Game.Text("World Area UI/World Area Panel/Stage List/Stage Element 01/Content/Name Label"));
        s.Game.Click("World Area UI/World Area Panel/Stage List/Stage Element 01/Content/Select Btn");
        Assert.True(s.Manager.WorldMapUI.CheckShow());
        Assert.False(s.Manager.WorldAreaUI.CheckShow());
        Assert.Equal("外星人", s.Game.Text("World Map UI/World Map Panel/Content/Map Name Label"));

        s.Game.Click(Back);
        Assert.True(s.Manager.WorldAreaUI.CheckShow());
        s.Game.Click(Back);
        Assert.True(s.Manager.WorldGlobalUI.CheckShow());
        s.Game.Click(Back);
        Assert.True(s.Manager.MainPageUI.CheckShow());
        s.Game.Click("Down UI/Down Panel/Page 1 Content/Content/World Btn");
        Assert.True(s.Manager.WorldGlobalUI.CheckShow());
        Assert.Empty(Engine.Exceptions);
    }

    // The fight map (the manager's UseFightMap on): the map's Do button opens it and its countdown starts the map's
    // first fight at once; each node won hands back to the fight map, whose countdown fights the next, and the last
    // node's reward shows the map won. Its back leads back to the fight map.
    [Fact]
    public void FightMapFightsNodeAfterNodeToTheMapWon()
    {
        using var s = new Session();
        Player alice = s.Holds("alice", 1);
        s.LogOn("alice");
        s.Manager.UseFightMap = true;
        OpenFirstMap(s);

        Assert.True(s.Manager.FightMapUI.CheckShow());
        Assert.True(s.Manager.FightUI.CheckShow());
        Assert.Equal(1, StoryRequests(s));
        s.Game.Click(Film + "Skip Btn");
        s.Replay(() => StoryRequests(s) == 2);
        Assert.False(alice.Records.ContainsKey(1));
        s.Replay(() => s.Manager.RewardUI.CheckShow());
        Assert.Equal(3, StoryRequests(s));
        Assert.True(Session.Shown("Reward UI/Reward UI Panel/Win"));
        Assert.True(alice.Records.ContainsKey(1));

        s.Game.Click("Reward UI/Reward UI Panel/Control/Back Btn");
        Assert.True(s.Manager.FightMapUI.CheckShow());
        Assert.False(s.Manager.StageMapUI.CheckShow());
        Assert.Empty(Engine.Exceptions);
    }

    // The fight map's fight needs a card placed: with none, it tells so and sends nothing.
    [Fact]
    public void FightMapWithNoCardPlacedSendsNoFight()
    {
        using var s = new Session();
        foreach (Card c in s.Holds("alice", 1).Cards) c.Pos = 0;
        s.LogOn("alice");
        s.Manager.UseFightMap = true;
        OpenFirstMap(s);

        Assert.Equal(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_FIGHTEMPTY, s.Game.Text("Info UI/Info UI Panel/Stat Label"));
        Assert.Equal(0, StoryRequests(s));
        Assert.False(s.Manager.FightUI.CheckShow());
    }
}
