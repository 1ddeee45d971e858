using System;
using System.Collections;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

// The server stand-in hands out the cards and skills of the game's own tables (CardDataInfoInner.2.cs,
// SkillDataInfoInner.3.cs), of the stars the game's draw, shop and fragment tables name, and battle scripts in the
// shape BattleCore reads.
public class AlignTests
{
    static IEnumerator Then(MonoBehaviour host, IEnumerator e, Action after)
    {
        yield return host.StartCoroutine(e);
        after();
    }

    // Runs one of PackNet's requests as the screens do and returns the reply's game data.
    static Array Do(Session s, IEnumerator request)
    {
        bool done = false;
        s.Manager.StartCoroutine(Then(s.Manager, request, () => done = true));
        Assert.True(s.Game.RunUntil(() => done, 600));
        Assert.Equal(PackStatEnum.PACK_STAT_SUCCESS, s.Manager.PlayerNet.GetPackStat(true));
        return s.Manager.PlayerNet.LastDataArr;
    }

    static CardInfoContent Card(Session s, object id) => s.Manager.PlayerPackData.CardInfoManager.GetCardInfo(Convert.ToInt32(id));

    [Fact]
    public void DrawsShopAndFragmentsGiveTheGamesCards()
    {
        using var s = new Session();
        s.LogOn("alice");
        GameServer.Player p = s.Server.State.Players["alice"];
        lock (s.Server.State.Gate)
        {
            p.Gold = 10000;
            s.Server.State.AddItem(p, 10112, 80);    // 6星豆汁碎片
            s.Server.State.AddItem(p, 105001, 20);   // 星爆(主动)
        }
        var skills = s.Manager.PlayerPackData.SkillInfoManager;
        Assert.All(p.Skills, k => Assert.NotNull(skills.GetSkill(k.Type)));

        // 传奇十连抽: "4星英雄卡，小概率掉落5星英雄卡".
        Array got = (Array)Do(s, s.Manager.PlayerNet.DoGambleBuy(5))[2];
        int[] stars = got.Cast<Array>().Select(g => Card(s, g[1]).Star).ToArray();
        Assert.Equal(new[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 5 }, stars);

        Do(s, s.Manager.PlayerNet.DoShopBuy(3));    // 3星经验卡
        Assert.Equal("3星经验卡", Card(s, p.Cards.Last().Type).Name);

        Assert.Equal(112, Convert.ToInt32(((Array)((Array)Do(s, s.Manager.PlayerNet.DoUseItem(0, 10112))[2])[0])[1]));
        Assert.Equal(6, Card(s, 112).Star);
        Do(s, s.Manager.PlayerNet.DoUseItem(0, 105001));
        Assert.Equal("星爆", skills.GetSkill(p.Skills.Last().Type).Name);

        Assert.All(p.Cards, c => Assert.NotNull(Card(s, c.Type)));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ArenaScriptHasTheShapeBattleCoreReads()
    {
        using var s = new Session();
        s.LogOn("alice");
        GameServer.Player bob;
        lock (s.Server.State.Gate) bob = s.Server.State.Create("bob", "x");
        Do(s, s.Manager.PlayerNet.DoArenaBattle(bob.ArenaRank));
        Array script = (Array)s.Manager.PlayerNet.BattleResultArr[1];

        // Cards [pos, card id, hp, battle number]: the challenger at 1-6, the other side at 7-12, all in the card table.
        foreach (Array c in ((Array)script[0]))
        {
            Assert.InRange(Convert.ToInt32(c[0]), 1, 12);
            Assert.NotNull(Card(s, c[1]));
        }
        // Actions [_, src, skill, [[dest, kill, hp change, _]], sp]: no skill -1, which BattleCore plays as a stun.
        foreach (Array turn in ((Array)script[1]))
            foreach (Array a in turn)
                Assert.True(Convert.ToInt32(a[2]) >= 0);
        Assert.True(((Array)script[2]).length >= 6);
    }
}
