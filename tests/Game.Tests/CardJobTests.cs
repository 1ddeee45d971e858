using System;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

// The card jobs from the start: card and skill lists, card detail (protect, skill equip), formation, card book; and the
// rules they rest on.
public class CardJobTests
{
    const string Nav = "Down UI/Down Panel/Page 1 Content/Content/";
    const string List = "List UI/List Panel/Item List/List Root/List/";
    const string Info = "Card CardInfo UI/Card CardInfo Panel/";
    const string Pos = "Position UI/Position Panel/Content/";
    const string Book = "Card CardBook UI/Card CardBook Panel/";
    const string InfoLabel = "Info UI/Info UI Panel/Stat Label";
    const string FightMap = "Fight Map UI/Fight Map UI Panel/";

    // A new player on the server (as the first logon makes him) with the cards of the given types added, not placed.
    static GameServer.Player NewPlayer(Session s, params int[] cardTypes)
    {
        lock (s.Server.State.Gate)
        {
            GameServer.Player p = s.Server.State.Create("alice", GameTool.Md5Sum("secret"));
            foreach (int t in cardTypes) s.Server.State.AddCard(p, t, 0);
            return p;
        }
    }

    // The shown list row whose name label reads name.
    static string Row(Session s, string name)
    {
        for (int i = 1; i <= 6; i++)
        {
            GameObject label = Game.Find(List + "List Element " + i + "/Card Name Label");
            if (label != null && label.activeInHierarchy && s.Game.Text(List + "List Element " + i + "/Card Name Label") == name)
                return List + "List Element " + i + "/";
        }
        throw new InvalidOperationException("no row " + name);
    }

    static string[] Names(Session s) => Enumerable.Range(1, 6).Select(i => List + "List Element " + i + "/Card Name Label")
        .Where(p => Game.Find(p) != null && Game.Find(p).activeInHierarchy).Select(p => s.Game.Text(p)).ToArray();

    // The client's copy of a card (PackNet.CardArr, as the last reply left it) by its unique id.
    static Array ClientCard(Session s, int uid) => s.Manager.PlayerNet.CardArr.Cast<Array>().Single(c => Convert.ToInt32(((Array)c[9])[9]) == uid);

    static int Posts(Session s, int method) => s.ServerLog.ToString().Split('\n').Count(l => l.StartsWith("POST alice [" + method + ","));

    // ---- the jobs ----

    // Card list and skill list: the bottom bar's pack lists the player's cards, the formation first in its order; its
    // skill tab lists his skills.
    [Fact]
    public void PackListsTheCardsFormationFirstAndItsSkillTabTheSkills()
    {
        using var s = new Session();
        NewPlayer(s, 112);
        s.LogOn("alice");
        s.Game.Click(Nav + "CardPack Btn");
        Assert.Equal("5/200", s.Game.Text("Card Pack UI/Card Pack Panel/Content/Card Num Label"));
        // Positions 1 (the chosen start card), 2, 3, then the unplaced cards strongest first.
        Assert.Equal(new[] { "男主角", "男主角", "女主角", "豆汁", "男主角" }, Names(s));

        s.Game.Click("AreaFuncTab UI/AreaFuncTab Panel/Control/Tab Btn 02");
        Assert.Equal("2/200", s.Game.Text("Skill Pack UI/Skill Pack Panel/Content/Skill Num Label"));
        Assert.Equal(new[] { "猛击", "火球术" }, Names(s));
        Assert.Empty(Engine.Exceptions);
    }

    // Card detail and protect: a row's head opens the card; Protect locks it on the server, and the card screen marks it.
    [Fact]
    public void CardScreenShowsTheCardAndProtectLocksIt()
    {
        using var s = new Session();
        GameServer.Player p = NewPlayer(s);
        s.LogOn("alice");
        s.Game.Click(Nav + "CardPack Btn");
        s.Game.Click(Row(s, "女主角") + "Head Btn");
        Assert.Equal("女主角", s.Game.Text(Info + "Content/Card Info/Card Name Label"));
        Assert.False(Game.Find(Info + "Control/Protect Btn/New").activeSelf);

        s.Game.Click(Info + "Control/Protect Btn");
        GameServer.Card girl = p.Cards.Single(c => c.Type == 11);
        Assert.Equal(1, girl.Protect);
        Assert.Equal(1, Convert.ToInt32(((Array)ClientCard(s, girl.Uid)[9])[4]));
        Assert.True(Game.Find(Info + "Control/Protect Btn/New").activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    // A card's Up/Down: from the formation (before any list was filled) and from the pack, they show the card before or
    // after it in that list.
    [Fact]
    public void CardScreenUpAndDownShowTheNeighbouringCard()
    {
        using var s = new Session();
        NewPlayer(s, 112);
        s.LogOn("alice");
        s.Game.Click(Nav + "Card Btn");
        s.Game.Click(Pos + "Card Pos 03/Card Info/Head Btn");
        Assert.Equal("女主角", s.Game.Text(Info + "Content/Card Info/Card Name Label"));
        Assert.Empty(Engine.Exceptions);

        s.Game.Click("Top UI/Top Panel/Control/Back Btn");
        s.Game.Click(Nav + "CardPack Btn");
        s.Game.Click(Row(s, "女主角") + "Head Btn");
        s.Game.Click(Info + "Control/Down Btn");
        Assert.Equal("豆汁", s.Game.Text(Info + "Content/Card Info/Card Name Label"));
        s.Game.Click(Info + "Control/Up Btn");
        Assert.Equal("女主角", s.Game.Text(Info + "Content/Card Info/Card Name Label"));
        Assert.Empty(Engine.Exceptions);
    }

    // Skill equip: slot 3's Change opens the skill pack's pick; the picked skill is equipped in that slot. Uninstall sends
    // the unequip form (the skill with no card): the skill leaves the card.
    [Fact]
    public void ChangeEquipsThePickedSkillInTheSlotAndUninstallTakesItOff()
    {
        using var s = new Session();
        GameServer.Player p = NewPlayer(s);
        s.LogOn("alice");
        GameServer.Card card = p.Cards.Single(c => c.Pos == 1);
        s.Game.Click(Nav + "CardPack Btn");
        s.Game.Click(List + "List Element 1/Head Btn");
        s.Game.Click(Info + "Control/Skill Btn 03");
        s.Game.Click(Info + "SkillInfo/Control/Change Btn");
        s.Game.Click(Row(s, "猛击") + "Stat Group/Select Btn");

        GameServer.Skill skill = p.Skills.Single(k => k.Type == 1);
        Assert.Equal((card.Uid, 3), (skill.CardUid, skill.Pos));
        Assert.Equal(skill.Uid, card.SkillSlots[2]);
        Assert.Equal(skill.Uid, Convert.ToInt32(((Array)((Array)ClientCard(s, card.Uid)[10])[2])[7]));
        Assert.Equal("猛击", s.Game.Text(Info + "Content/Card Info 01/SkillInfo 03/Card Name Label"));
        // The card's own skills keep their own level.
        Assert.Equal("1 / 10", s.Game.Text(Info + "Content/Card Info 01/SkillInfo 01/LV Label"));
        // Slot 2's cap comes from the card's star (3 stars: (3 - 1) * 2), though slot 3 was the one last checked.
        Assert.Equal("1 / 4", s.Game.Text(Info + "Content/Card Info 01/SkillInfo 02/LV Label"));
        Assert.Equal("当前效果：效果110%", s.Game.Text(Info + "Content/Card Info 01/SkillInfo 02/AT Info Label"));
        Assert.True(Game.Find(Info + "SkillInfo/Control/Uninstall Btn").activeInHierarchy);

        s.Game.Click(Info + "SkillInfo/Control/Uninstall Btn");
        Assert.Equal((-1, -1, -1), (skill.CardUid, skill.Pos, card.SkillSlots[2]));
        Assert.Empty((Array)((Array)ClientCard(s, card.Uid)[10])[2]);
        Assert.False(Game.Find(Info + "SkillInfo/Control/Uninstall Btn").activeInHierarchy);
        Assert.Empty(Engine.Exceptions);
    }

    // Formation: the bottom bar's card button opens the formation; a position's pick puts the picked card there and the
    // card that was there goes back to the pack. Del sends a card with no position: it leaves the formation and its
    // leadership with it.
    [Fact]
    public void FormationPutsThePickedCardAtThePositionAndDelTakesOneOut()
    {
        using var s = new Session();
        GameServer.Player p = NewPlayer(s, 111);
        s.LogOn("alice");
        GameServer.Card old = p.Cards.Single(c => c.Pos == 1), picked = p.Cards.Single(c => c.Type == 111);
        s.Game.Click(Nav + "Card Btn");
        Assert.Equal("领导力：30 / 60", s.Game.Text(Pos + "Leadership Label"));
        s.Game.Click(Pos + "Card Pos 01/Pos Btn");
        s.Game.Click(Row(s, "豆汁") + "Stat Group/Select Btn");

        Assert.Equal((1, 0), (picked.Pos, old.Pos));
        Assert.Equal(1, Convert.ToInt32(ClientCard(s, picked.Uid)[6]));
        Assert.True(s.Manager.PositionUI.CheckShow());
        Assert.Equal("豆汁", s.Game.Text(Pos + "Card Pos 01/Card Info/Card Name Label"));
        Assert.Equal("领导力：42 / 60", s.Game.Text(Pos + "Leadership Label"));     // 3 stars: 10, 5 stars: 22

        GameServer.Card second = p.Cards.Single(c => c.Pos == 2);
        s.Game.Click(Pos + "Card Pos 02/Del Btn");
        Assert.Equal(0, second.Pos);
        Assert.Null(s.Manager.PlayerPackData.BattleCardPackArr[2]);
        Assert.False(Game.Find(Pos + "Card Pos 02/Del Btn").activeInHierarchy);
        Assert.Equal("领导力：32 / 60", s.Game.Text(Pos + "Leadership Label"));
        Assert.Empty(Engine.Exceptions);
    }

    // Card book: area 上海's first page counts the player's start cards; its 2-star form's drop opens its map.
    [Fact]
    public void CardBookCountsOwnedCardsAndOpensTheDropMap()
    {
        using var s = new Session();
        GameServer.Player p = NewPlayer(s);
        p.Records[1] = new[] { 3, 1 };
        s.LogOn("alice");
        s.Game.Click(Nav + "Book Btn");
        s.Game.Click(Book + "Main Window/Control/Head/Area/Area Btn 02");
        string page = Book + "Main Window/Content/Element 01/";
        Assert.Equal("3", s.Game.Text(page + "Head Btn/Label"));     // cards 1, 2, 3 of the page: three 1s (男主角)
        s.Game.Click(page + "Head Btn");
        Assert.Equal("男主角", s.Game.Text(Book + "Info Window/Content/Card Info/Card Name Label"));
        s.Game.Click(Book + "Info Window/Control/Element 02/Head Btn");
        string drop = Book + "Info Window/Drop Content/Element 01/";
        Assert.Equal("北京", s.Game.Text(drop + "Area Name Label"));
        s.Game.Click(drop + "Enter Btn");
        Assert.True(s.Manager.WorldMapUI.CheckShow());
        Assert.Equal(1, s.Manager.WorldMapUI.MapID);
        Assert.False(s.Manager.CardBookUI.CheckShow());
        Assert.Empty(Engine.Exceptions);
    }

    // Card book: every page of the five areas opens its info window on its first form and its second.
    [Fact]
    public void CardBookOpensEveryPageOnAllAreas()
    {
        using var s = new Session();
        NewPlayer(s);
        s.LogOn("alice");
        s.Game.Click(Nav + "Book Btn");
        for (int area = 1; area <= 5; area++)
        {
            s.Game.Click(Book + "Main Window/Control/Head/Area/Area Btn 0" + area);
            for (int page = 1; page <= 6; page++)
            {
                s.Game.Click(Book + "Main Window/Content/Element 0" + page + "/Head Btn");
                s.Game.Click(Book + "Info Window/Control/Element 02/Head Btn");
                Assert.NotEqual("", s.Game.Text(Book + "Info Window/Content/Card Info/Card Name Label"));
                s.Game.Click("Top UI/Top Panel/Control/Back Btn");
            }
        }
        Assert.Empty(Engine.Exceptions);
    }

    // ---- the rules they rest on ----

    // Formation on the fight map (the map screen of the manager's UseFightMap mode, the start's --map fight): in a run left
    // part way, a card dragged onto another place takes it, and that card takes its old one; one dropped on its own stays.
    [Fact]
    public void FightMapDragSwapsTwoPositions()
    {
        using var s = new Session();
        GameServer.Player p = NewPlayer(s);
        p.Save[0] = GameServer.J.A(0, 1, 0, 0, 0);     // map 1, node 0 fought
        s.LogOn("alice");
        GameServer.Card first = p.Cards.Single(c => c.Pos == 1), third = p.Cards.Single(c => c.Pos == 3);
        s.Manager.UseFightMap = true;
        s.Game.Click("MainPage UI/MainPage Panel/Control/Enter World Btn");
        s.Game.Click("Stage Global UI/Stage Global Panel/Control/Stage List 01/Stage Btn 00");
        s.Game.Click("Stage Map UI/Stage Map Panel/Stage List/Stage Element 01/Content/Select Btn");
        s.Game.Click("Stage Map UI/Stage Map Panel/Title/Do Btn");
        Assert.True(s.Manager.FightMapUI.CheckShow());
        s.Game.Click(FightMap + "Control/Fight Pause Btn");     // the next fight waits
        string card1 = FightMap + "Content/CardPos Btn 01", card3 = FightMap + "Content/CardPos Btn 03";
        Assert.Equal("女主角", s.Game.Text(card3 + "/Card Name Label"));

        s.Game.Drag(card1, card1);
        Assert.Equal(0, Posts(s, 4));
        s.Game.Drag(card1, card3);

        Assert.Equal((3, 1), (first.Pos, third.Pos));
        Assert.Equal(1, Posts(s, 4));
        Assert.Equal("女主角", s.Game.Text(card1 + "/Card Name Label"));
        Assert.Equal("男主角", s.Game.Text(card3 + "/Card Name Label"));
        Assert.Equal(0, Posts(s, 6));
        Assert.Empty(Engine.Exceptions);
    }

    // A pick that would take the formation's leadership over the player's limit (60 at level 1) is refused, unsent.
    [Fact]
    public void PickOverTheLeadershipLimitIsRefused()
    {
        using var s = new Session();
        GameServer.Player p = NewPlayer(s, 112);
        p.Cards.Single(c => c.Pos == 2).Type = 209;     // 6 stars: formation 10 + 28 + 10 = 48
        s.LogOn("alice");
        s.Game.Click(Nav + "Card Btn");
        Assert.Equal("领导力：48 / 60", s.Game.Text(Pos + "Leadership Label"));
        s.Game.Click(Pos + "Card Pos 03/Pos Btn");
        s.Game.Click(Row(s, "豆汁") + "Stat Group/Select Btn");     // 48 - 10 + 28 = 66

        Assert.Equal("领导力不足", s.Game.Text(InfoLabel));
        Assert.Equal(0, Posts(s, 4));
        Assert.Equal(0, p.Cards.Single(c => c.Type == 112).Pos);
        Assert.Equal("领导力：48 / 60", s.Game.Text(Pos + "Leadership Label"));
    }

    // A protected card stays in the pack but is left out of a cost pick (the level up's).
    [Fact]
    public void ProtectedCardIsLeftOutOfTheCostPick()
    {
        using var s = new Session();
        GameServer.Player p = NewPlayer(s, 3001, 3001);
        p.Cards.Last().Protect = 1;
        s.LogOn("alice");
        s.Game.Click(Nav + "CardPack Btn");
        Assert.Equal(2, Names(s).Count(n => n == "1星经验卡"));
        s.Game.Click(Row(s, "女主角") + "Head Btn");
        s.Game.Click(Info + "Control/Update Btn");
        s.Game.Click("Card CardUpdate UI/Card CardUpdate Panel/Content/Cost Card 01/Cost Card Select Btn 01");

        Assert.Equal("COSTLIST", s.Manager.CardPackUI.ModeType);
        Assert.Equal(1, Names(s).Count(n => n == "1星经验卡"));
        Assert.Empty(Engine.Exceptions);
    }

    // A refused protect (the card is gone from the server) tells the player and leaves the card as it was.
    [Fact]
    public void RefusedProtectShowsTheError()
    {
        using var s = new Session();
        GameServer.Player p = NewPlayer(s);
        s.LogOn("alice");
        s.Game.Click(Nav + "CardPack Btn");
        s.Game.Click(Row(s, "女主角") + "Head Btn");
        lock (s.Server.State.Gate) p.Cards.RemoveAll(c => c.Type == 11);
        s.Game.Click(Info + "Control/Protect Btn");

        Assert.Equal("保护操作失败", s.Game.Text(InfoLabel));
        Assert.False(Game.Find(Info + "Control/Protect Btn/New").activeSelf);
    }

    // A drop's Enter works only for a map the player has won.
    [Fact]
    public void BookDropOffersNoEnterForAMapNotWon()
    {
        using var s = new Session();
        NewPlayer(s);
        s.LogOn("alice");
        s.Game.Click(Nav + "Book Btn");
        s.Game.Click(Book + "Main Window/Control/Head/Area/Area Btn 02");
        s.Game.Click(Book + "Main Window/Content/Element 01/Head Btn");
        s.Game.Click(Book + "Info Window/Control/Element 02/Head Btn");

        Assert.Equal("北京", s.Game.Text(Book + "Info Window/Drop Content/Element 01/Area Name Label"));
        Assert.False(Game.Find(Book + "Info Window/Drop Content/Element 01/Enter Btn").GetComponent<UIButton>().isEnabled);
        s.Game.Click(Book + "Info Window/Drop Content/Element 01/Enter Btn");
        Assert.False(s.Manager.WorldMapUI.CheckShow());
        Assert.True(s.Manager.CardBookUI.CheckShow());
    }
}
