// Stand-in for the game's server, written for this project (the real server is not rebuilt).
// The game methods (ids of base.cs NetStrToNetID): each changes the player's state as its
// parameters say and answers gameData in the shape PackNet.UpdateNetData reads for it. The
// server's own tables (prices, what a shop or draw slot gives) are small and written here from
// the client's display tables (ShopDataInfoInner.ShopItems.cs, GambleDataInfoInner.cs,
// CombineDataInfoInner.cs), and the card ids they give are the client's own (CardDataInfoInner.Cards.cs):
// the server is a program of its own and does not reference the game, so the few numbers it needs
// are copied below with the table they come from. What no table names is marked "stand-in".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
    public struct Reply
    {
        public int Code;
        public JsonArray Data;

        public Reply(int code, JsonArray data)
        {
            Code = code;
            Data = data;
        }
    }

    public static class Handlers
    {
        public const int Kicked = -10000;   // PackNet opens the kick window for a result <= -10000
        public const int Refused = -1;      // unknown method, bad parameters, refused CD key
        public const int BadLogon = -2;     // no such player, or another password
        public const int NotAllowed = -3;   // not enough money/gold/items, no such card, skill or target

        // The experience cards of 1 to 4 stars: 3001 and 3002 are the "经验卡" of the client's task
        // table (EditorValueInfo.cs TaskInfoArr[].CardIDArr), 3003 and 3004 follow them
        // (CardDataInfoInner.Cards.cs SetPlainCard 3001-3004).
        private static int ExpCard(int star) { return 3000 + star; }
        // The draws' cards by the stars GambleDataInfoInner.cs names, from the client's card table
        // (CardDataInfoInner.Cards.cs): its 3-star monster (UsefulID 1), 3-star heroes (the start
        // cards), the 4-star heroes, and the 5-star heroes (the cards of the per-card fragments,
        // ShopDataInfoInner.ShopItems.cs slots 1101-1130, item id - 10000).
        private static readonly int[] ThreeStarMonsters = { 14 };
        private static readonly int[] ThreeStarHeroes = { 1, 11 };
        private static readonly int[] FourStarHeroes = { 110, 207, 307, 401 };
        private static readonly int[] FiveStarHeroes = { 3, 5, 9, 12, 15, 18, 103, 106, 109, 111, 115, 118, 203, 206, 208, 212, 215, 218,
            303, 306, 308, 312, 315, 318, 402, 406, 409, 412, 415, 418 };
        // The 6-star fragments (ShopDataInfoInner.ShopItems.cs slots 1131-1135, Num 80).
        private static readonly int[] SixStarFragments = { 10006, 10112, 10209, 10309, 10403 };

        private static Reply Ok(JsonArray data) { return new Reply(0, data); }
        private static Reply Fail(int code) { return new Reply(code, new JsonArray()); }

        public static Reply Handle(GameState st, string name, string pass, int id, JsonArray prm, ref int session)
        {
            if (name.Length == 0) return Fail(BadLogon);
            st.Players.TryGetValue(name, out Player p);
            if (id == 1) return Logon(st, p, name, pass, ref session);
            if (p == null || p.Pass != pass) return Fail(BadLogon);
            if (session > 0 && session < p.Session) return Fail(Kicked);
            switch (id)
            {
                case 2: return Ok(p.CardList());
                case 3: return LevelUpCard(p, prm);
                case 4: return ChangePosCard(p, prm);
                case 6: return Story(st, p, prm);
                case 7: return Ok(p.SkillList());
                case 8: return LevelUpSkill(p, prm);
                case 9: return ChangePosSkill(p, prm);
                case 12: return UseItem(st, p, prm);
                case 13: return Ok(p.BattleData());
                case 14: return Ok(EnemyList(st, p, J.Int(prm, 3, 0)));
                case 15: return Battle(st, p, prm);
                case 16: return Ok(p.MessageList());
                case 17: return MessageAction(st, p, prm);
                case 18: return Shop(st, p, prm);
                case 19: return Gamble(st, p, prm);
                case 20: return SkillUpCard(p, prm);
                case 21: return QualityUpCard(p, prm);
                case 22: return RebornCard(p, prm);
                case 23: return Friend(st, p, prm);
                case 24: return Ok(FriendList(st, p));
                case 27: return Ok(J.List(st.Players.Values.Where(x => x != p && !p.Friends.Contains(x.Pid)).Take(20), x => x.FriendRow()));
                case 28: return CombineCard(st, p, prm);
                case 29: return BattleGift(p, prm);
                case 30: return BuyUseNum(p, prm);
                case 31: return CardProtect(p, prm);
                case 32: return ChangeNick(st, p, prm);
                case 33: return FightRecord(st, prm);
                case 34: return Ok(J.A(J.Int(prm, 0, 0), J.Int(prm, 1, 0), 0, p.Row()));
                case 35: return StorySet(p, prm);
                case 991: return FeeOrder(st, p, prm);
                case 992: return Fail(Refused);     // no CD key is valid here
            }
            return Fail(Refused);                   // 5 (TD) is the old no-database mode; unknown ids
        }

        /// <summary>
        /// Logon: the first logon of a name creates the player with that password (hash); another
        /// password later gets BadLogon. Answers the ten sections PackNet and load.cs read.
        /// Kick: the form carries no session token, so each logon hands out a new
        /// session as a cookie (Server), which the client's HTTP stack keeps; a request from an older
        /// session of the player (a client logged on since) answers -10000. A restart logs on anew,
        /// so it is not kicked; a request without a session is not told apart.
        /// </summary>
        private static Reply Logon(GameState st, Player p, string name, string pass, ref int session)
        {
            if (p == null) p = st.Create(name, pass);
            else if (p.Pass != pass) return Fail(BadLogon);
            session = p.Session = st.NewSession();
            return Ok(J.A(p.Row(), p.CardList(), p.Save.DeepClone(), p.SkillList(), p.SpecialList(), J.A(),
                FriendList(st, p), p.RecordList(), p.SpecialRecordList(), p.ItemList()));
        }

        private static Reply ChangeNick(GameState st, Player p, JsonArray prm)
        {
            string nick = J.Str(prm, 0);
            if (string.IsNullOrEmpty(nick)) return Fail(Refused);
            // [1] != 0 tells load.cs the nick is taken.
            if (st.Players.Values.Any(x => x != p && x.Nick == nick)) return Ok(J.A(nick, 1, p.Row()));
            bool first = p.Nick.Length == 0;
            p.Nick = nick;
            if (first)
            {
                // The chosen start card (1 boy, 11 girl) takes formation slot 1.
                int init = J.Int(prm, 1, 1) == 11 ? 11 : 1;
                p.Sex = init == 11 ? 1 : 0;
                foreach (Card c in p.Cards.Where(c => c.Pos == 1)) c.Pos = 0;
                st.AddCard(p, init, 1);
            }
            return Ok(J.A(nick, 0, p.Row()));
        }

        // ---- cards and skills ------------------------------------------------------------------

        /// <summary>A card named by its unique id, or by its index in the list when the id is negative.</summary>
        private static Card CardAt(Player p, int num, int uid)
        {
            if (uid >= 0) return p.Cards.Find(c => c.Uid == uid);
            return num >= 0 && num < p.Cards.Count ? p.Cards[num] : null;
        }

        private static Skill SkillAt(Player p, int num, int uid)
        {
            if (uid >= 0) return p.Skills.Find(s => s.Uid == uid);
            return num >= 0 && num < p.Skills.Count ? p.Skills[num] : null;
        }

        /// <summary>The cost cards named by index and id lists (slots with both negative are empty); null when one is missing, repeated or locked.</summary>
        private static List<Card> CostCards(Player p, List<int> nums, List<int> uids)
        {
            List<Card> r = new List<Card>();
            for (int i = 0; i < Math.Max(nums.Count, uids.Count); i++)
            {
                int num = i < nums.Count ? nums[i] : -1, uid = i < uids.Count ? uids[i] : -1;
                if (num < 0 && uid < 0) continue;
                Card c = CardAt(p, num, uid);
                if (c == null || c.Protect != 0 || r.Contains(c)) return null;
                r.Add(c);
            }
            return r;
        }

        private static List<Skill> CostSkills(Player p, List<int> nums, List<int> uids)
        {
            List<Skill> r = new List<Skill>();
            for (int i = 0; i < Math.Max(nums.Count, uids.Count); i++)
            {
                int num = i < nums.Count ? nums[i] : -1, uid = i < uids.Count ? uids[i] : -1;
                if (num < 0 && uid < 0) continue;
                Skill s = SkillAt(p, num, uid);
                if (s == null || s.Protect != 0 || r.Contains(s)) return null;
                r.Add(s);
            }
            return r;
        }

        private static void Unequip(Player p, Skill s)
        {
            Card c = p.Cards.Find(x => x.Uid == s.CardUid);
            if (c != null && s.Pos >= 1 && s.Pos <= 4 && c.SkillSlots[s.Pos - 1] == s.Uid) c.SkillSlots[s.Pos - 1] = -1;
            s.CardUid = -1;
            s.Pos = -1;
        }

        private static void RemoveCard(Player p, Card c)
        {
            foreach (Skill s in p.Skills.Where(s => s.CardUid == c.Uid)) Unequip(p, s);
            p.Cards.Remove(c);
        }

        private static void RemoveSkill(Player p, Skill s)
        {
            Unequip(p, s);
            p.Skills.Remove(s);
        }

        // The cards' stars, from the client's card table (CardDataInfoInner.Cards.cs): its own rows, the
        // exp cards, the 4- and 6-star forms of the heroes; its other heroes are 5-star.
        private static readonly Dictionary<int, int> Stars = new Dictionary<int, int> { { 1, 3 }, { 2, 1 }, { 4, 1 }, { 7, 2 }, { 8, 2 },
            { 10, 2 }, { 11, 3 }, { 13, 2 }, { 14, 3 }, { 16, 4 }, { 17, 5 }, { 3001, 1 }, { 3002, 2 }, { 3003, 3 }, { 3004, 4 },
            { 110, 4 }, { 207, 4 }, { 307, 4 }, { 401, 4 }, { 6, 6 }, { 112, 6 }, { 209, 6 }, { 309, 6 }, { 403, 6 } };
        private static int Star(int type) { return Stars.TryGetValue(type, out int star) ? star : 5; }

        /// <summary>The exp a card of that star has at level lv: the client's curve (PlayerDataInfoInner.SetData, stars 1 to 6).</summary>
        private static int LevelExp(int star, int lv)
        {
            double[] k = { 75, 112.5, 150, 180, 210, 240 };
            return lv <= 1 ? 0 : (int)(k[Math.Max(1, Math.Min(6, star)) - 1] * (lv - 1) * (lv + 2) / 4);
        }

        /// <summary>
        /// Card exp counts from level 1 (the client reads it so: PackData.CountCardLv); the level follows
        /// the curve up to the card's top level (CardDataInfoInner.Cards.cs: 20 + 10 a star) and maxLv.
        /// </summary>
        private static void AddCardExp(Card c, int exp, int maxLv = 100)
        {
            c.Exp += exp;
            int star = Star(c.Type), top = Math.Min(maxLv, 20 + 10 * star);
            while (c.Level < top && c.Exp >= LevelExp(star, c.Level + 1)) c.Level++;
        }

        private static void AddPlayerExp(Player p, int exp)
        {
            p.Exp += exp;
            while (p.Level < 100 && p.Exp >= 80 * p.Level)
            {
                p.Exp -= 80 * p.Level;
                p.Level++;
            }
        }

        private static JsonArray CardsSkillsPlayer(Player p) { return J.A(p.CardList(), p.SkillList(), p.Row()); }

        /// <summary>
        /// levelupcard [num, [costNums], id, [costIds]]: the cost cards go, the target gains their exp
        /// (the client's PackData.CountPackCardSumExp: 10 a star, +5% a level above 1) and levels up to
        /// the player's level.
        /// </summary>
        private static Reply LevelUpCard(Player p, JsonArray prm)
        {
            Card t = CardAt(p, J.Int(prm, 0, -1), J.Int(prm, 2, -1));
            List<Card> costs = CostCards(p, J.Ints(prm, 1), J.Ints(prm, 3));
            if (t == null || costs == null || costs.Count == 0 || costs.Contains(t)) return Fail(NotAllowed);
            int exp = costs.Sum(c => (int)Math.Floor((1 + 0.05f * (c.Level - 1)) * (10 * Star(c.Type))));
            foreach (Card c in costs) RemoveCard(p, c);
            AddCardExp(t, exp, p.Level);
            return Ok(CardsSkillsPlayer(p));
        }

        /// <summary>changeposcard [num, pos, id]: pos 1..6 places the card (a card already there takes its old slot); -1 takes it out.</summary>
        private static Reply ChangePosCard(Player p, JsonArray prm)
        {
            Card c = CardAt(p, J.Int(prm, 0, -1), J.Int(prm, 2, -1));
            int pos = J.Int(prm, 1, -1);
            if (c == null || pos > 6) return Fail(NotAllowed);
            if (pos < 1) c.Pos = 0;
            else
            {
                Card other = p.Cards.Find(x => x != c && x.Pos == pos);
                if (other != null) other.Pos = c.Pos;
                c.Pos = pos;
            }
            return Ok(J.A(p.CardList(), p.Row()));
        }

        /// <summary>levelupskill [num, [costNums], -1, id, [costIds]]: the cost skills go, the target gains a level each (up to 10).</summary>
        private static Reply LevelUpSkill(Player p, JsonArray prm)
        {
            Skill t = SkillAt(p, J.Int(prm, 0, -1), J.Int(prm, 3, -1));
            List<Skill> costs = CostSkills(p, J.Ints(prm, 1), J.Ints(prm, 4));
            if (t == null || costs == null || costs.Count == 0 || costs.Contains(t)) return Fail(NotAllowed);
            foreach (Skill s in costs) RemoveSkill(p, s);
            t.Level = Math.Min(10, t.Level + costs.Count);
            return Ok(CardsSkillsPlayer(p));
        }

        /// <summary>changeposskill: unequip [num, -1, 0, id, -1]; equip [num, cardNum, slot 1..4, id, cardId].</summary>
        private static Reply ChangePosSkill(Player p, JsonArray prm)
        {
            Skill s = SkillAt(p, J.Int(prm, 0, -1), J.Int(prm, 3, -1));
            if (s == null) return Fail(NotAllowed);
            int cardNum = J.Int(prm, 1, -1), cardUid = J.Int(prm, 4, -1), pos = J.Int(prm, 2, 0);
            if (cardNum < 0 && cardUid < 0) Unequip(p, s);
            else
            {
                Card c = CardAt(p, cardNum, cardUid);
                if (c == null || pos < 1 || pos > 4) return Fail(NotAllowed);
                Unequip(p, s);
                Skill old = p.Skills.Find(x => x.Uid == c.SkillSlots[pos - 1]);
                if (old != null) Unequip(p, old);
                c.SkillSlots[pos - 1] = s.Uid;
                s.CardUid = c.Uid;
                s.Pos = pos;
            }
            return Ok(CardsSkillsPlayer(p));
        }

        /// <summary>
        /// skillupcard [card, cost, cardId, costId]: the cost card goes, the target's own skill rises a
        /// level (SkillLv is the level + 1; up to level 10) for the client's price (CardDataInfo.GetSkillCost:
        /// 10 + 10 a level, silver).
        /// </summary>
        private static Reply SkillUpCard(Player p, JsonArray prm)
        {
            Card t = CardAt(p, J.Int(prm, 0, -1), J.Int(prm, 2, -1));
            Card c = CardAt(p, J.Int(prm, 1, -1), J.Int(prm, 3, -1));
            if (t == null || c == null || t == c || c.Protect != 0 || t.SkillLv > 10 || !Pay(p, 1, 10 * t.SkillLv)) return Fail(NotAllowed);
            RemoveCard(p, c);
            t.SkillLv++;
            return Ok(J.A(J.Int(prm, 0, -1), J.Int(prm, 1, -1), p.Row(), p.CardList(), p.SkillList(), p.ItemList()));
        }

        // The extra tracks' item by rank (a rank is ten levels) and its count by level in the rank (the client's
        // ShopDataInfoInner.ShopItems.cs ItemCardQualityCostCommon, the same for the three tracks).
        private static readonly int[] ExtraItems = { 0, 1, 1, 2, 2, 3, 3, 3, 3, 3 };
        private static readonly int[][] ExtraItemNums = { new[] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 3 }, new[] { 2, 2, 2, 2, 2, 3, 3, 3, 3, 4 },
            new[] { 3, 3, 3, 3, 3, 4, 4, 4, 4, 5 }, new[] { 4, 4, 4, 4, 4, 5, 5, 5, 5, 6 }, new[] { 5, 5, 5, 5, 5, 6, 6, 6, 6, 7 },
            new[] { 10, 10, 10, 10, 10, 12, 12, 12, 12, 15 }, new[] { 15, 15, 15, 15, 15, 15, 15, 15, 15, 20 },
            new[] { 20, 20, 20, 20, 20, 20, 20, 20, 20, 20 }, new[] { 30, 30, 30, 30, 30, 30, 30, 30, 35, 35 },
            new[] { 40, 40, 40, 40, 40, 50, 50, 50, 60, 60 } };
        // The high tracks' items by level (a rank is a level: RankLen 1; the client's ItemCardQualityCostHigh, the same for
        // the three tracks and the five classes but for the class's own ids: class c has 100 * c + 101..104 for 101..104):
        // the ids four levels each (level 16 too takes the last), their counts two levels each.
        private static readonly int[][] HighItems = { new[] { 1, 101 }, new[] { 1, 101, 102 }, new[] { 101, 102, 103 }, new[] { 102, 103, 104 } };
        private static readonly int[][] HighItemNums = { new[] { 5, 2 }, new[] { 10, 3 }, new[] { 20, 5, 2 }, new[] { 20, 8, 3 }, new[] { 12, 6, 5 },
            new[] { 17, 8, 7 }, new[] { 14, 12, 12 }, new[] { 18, 15, 15 }, new[] { 50, 45, 15 } };
        // A card's class (the client's CardDataInfoInner.Cards.cs ClassID): the five in turn by threes of its id in the hundred
        // (x01-x03 0, x04-x06 1, ..., x16-x18 0 again), but for these.
        private static readonly Dictionary<int, int> Classes = new Dictionary<int, int> { { 4, 2 }, { 8, 1 }, { 10, 4 }, { 11, 1 }, { 13, 2 },
            { 14, 0 }, { 16, 4 }, { 17, 1 }, { 3004, 0 } };

        /// <summary>
        /// qualityupcard [type, num, id, sub]: type 0/1 one step, 10/11 ten steps; sub -1 the main
        /// quality, 0..2 an extra track, 3..5 a high track. The main quality goes up to twice the card's level
        /// (PackData.GetCardMaxQuality), at the client's price (CardDataInfo.GetQualityCost: 10 + 10
        /// a quality level each step, silver for types 0/10, gold for 1/11), all the steps or none.
        /// An extra track goes up to the card's level and to five a level of its high track (sub + 3), at 0.6 of that
        /// price (CardQualityExtraLevelCostFactor, cut to an int), all the steps or none, and takes the item the high
        /// quality screen shows: its current level's (ExtraItems), for the ten steps too. A high track goes up to a fifth
        /// of the card's level (CardQualityHighExtraLevelNum) and to a third of its extra track's level (sub - 3;
        /// CardQualityHighExtraMainRequest), at ten times the quality price (CardQualityHighExtraLevelCostFactor), all the
        /// steps or none, and takes the items its current level shows (HighItems, HighItemNums: the card's class's ids),
        /// for the ten steps too.
        /// </summary>
        private static Reply QualityUpCard(Player p, JsonArray prm)
        {
            int type = J.Int(prm, 0, 0), sub = J.Int(prm, 3, -1);
            Card c = CardAt(p, J.Int(prm, 1, -1), J.Int(prm, 2, -1));
            if (c == null || sub < -1 || sub > 5) return Fail(NotAllowed);
            bool gold = type % 10 == 1;
            if (sub < 0)
            {
                int up = Math.Min(type >= 10 ? 10 : 1, 2 * c.Level - c.Quality);
                if (up < 1 || !Pay(p, gold ? 0 : 1, QualityPrice(c.Quality, up))) return Fail(NotAllowed);
                c.Quality += up;
                return Ok(J.A(type, J.Int(prm, 1, -1), c.Uid, p.Row(), p.CardList(), p.SkillList(), p.ItemList()));
            }
            int now = c.Extra[sub], cls = Classes.TryGetValue(c.Type, out int k) ? k : (c.Type % 100 - 1) / 3 % 5;
            int top = sub < 3 ? Math.Min(c.Level, 5 * (c.Extra[sub + 3] + 1)) : Math.Min(c.Level / 5, c.Extra[sub - 3] / 3);
            int steps = Math.Min(type >= 10 ? 10 : 1, top - now);
            int[] ids = sub < 3 ? new[] { ExtraItems[now / 10] } : HighItems[Math.Min(now / 4, 3)];
            int[] nums = sub < 3 ? new[] { ExtraItemNums[now / 10][now % 10] } : HighItemNums[now / 2];
            Item[] its = ids.Select(id => p.Items.Find(i => i.Type == (id > 100 ? id + 100 * cls : id))).ToArray();
            if (steps < 1 || its.Where((it, n) => it == null || it.Num < nums[n]).Any()
                || !Pay(p, gold ? 0 : 1, (int)(QualityPrice(now, steps) * (sub < 3 ? 0.6f : 10f))))
                return Fail(NotAllowed);
            for (int n = 0; n < its.Length; n++) if ((its[n].Num -= nums[n]) <= 0) p.Items.Remove(its[n]);
            c.Extra[sub] += steps;
            return Ok(J.A(type, J.Int(prm, 1, -1), c.Uid, p.Row(), p.CardList(), p.SkillList(), p.ItemList()));
        }

        // The client's quality price (CardDataInfo.GetQualityCost): 10 + 10 a level each step, from level now.
        private static int QualityPrice(int now, int steps) { return steps * (20 + 10 * (2 * now + steps - 1)) / 2; }

        // The heroes' next forms (the client's CardDataInfoInner.Cards.cs RebornID).
        private static readonly Dictionary<int, int> Forms = new Dictionary<int, int> { { 110, 111 }, { 207, 208 }, { 307, 308 }, { 401, 402 } };

        /// <summary>
        /// reborncard [kind + 10*goldSteps, num, [costNums], id, [costIds], sub]: the cost cards go
        /// (10 gold a gold step). Kind 0 is the advance: a card with a next form, at its top level,
        /// becomes that form for the client's reborn price (RebornCost.Cost, 10 silver; its table asks
        /// for no cost cards). Kind 1 sets equip slot sub (0..5) for cost cards or gold.
        /// </summary>
        private static Reply RebornCard(Player p, JsonArray prm)
        {
            int type = J.Int(prm, 0, 0), kind = type % 10, goldCost = 10 * (type / 10), sub = J.Int(prm, 5, -1);
            Card t = CardAt(p, J.Int(prm, 1, -1), J.Int(prm, 3, -1));
            List<Card> costs = CostCards(p, J.Ints(prm, 2), J.Ints(prm, 4));
            if (t == null || costs == null || costs.Contains(t) || p.Gold < goldCost || kind > 1) return Fail(NotAllowed);
            if (kind == 0)
            {
                if (!Forms.TryGetValue(t.Type, out int form) || t.Level < 20 + 10 * Star(t.Type) || !Pay(p, 1, 10)) return Fail(NotAllowed);
                t.Type = form;
                t.Exp = LevelExp(Star(form), t.Level);
                t.Reborn++;
            }
            else
            {
                if (sub < 0 || sub > 5 || (costs.Count == 0 && goldCost == 0)) return Fail(NotAllowed);
                t.EquipBits |= 1 << (2 * sub);
            }
            p.Gold -= goldCost;
            foreach (Card c in costs) RemoveCard(p, c);
            return Ok(J.A(type, p.Row(), p.CardList(), p.SkillList(), p.ItemList()));
        }

        // The recipes' six cost cards (the client's CombineDataInfoInner.cs): recipes 0 and 1 any six
        // cards of 1 and 2 stars, 2..6 these six cards.
        private static readonly int[][] RecipeCards = { null, null, new[] { 103, 106, 109, 115, 118, 111 }, new[] { 3, 9, 12, 15, 18, 5 },
            new[] { 203, 206, 212, 215, 218, 208 }, new[] { 303, 306, 312, 315, 318, 308 }, new[] { 406, 409, 412, 415, 418, 402 } };

        /// <summary>
        /// combinecard [recipe, goldType, [costNums], [costIds]]: the cost cards go, the recipe's
        /// silver is paid and its card is added. Recipes 0 and 1 give the 1- and 2-star exp cards,
        /// 2..6 the 6-star cards the client's recipes name (card ids from the matching 6-star fragments).
        /// The cost cards must be the six the recipe asks for.
        /// </summary>
        private static Reply CombineCard(GameState st, Player p, JsonArray prm)
        {
            int recipe = J.Int(prm, 0, -1);
            int[] prices = { 100, 500, 100000, 100000, 100000, 100000, 100000 };
            int[] results = { ExpCard(1), ExpCard(2), 112, 6, 209, 309, 403 };
            List<Card> costs = CostCards(p, J.Ints(prm, 2), J.Ints(prm, 3));
            if (recipe < 0 || recipe >= prices.Length || costs == null || costs.Count != 6 || p.Money < prices[recipe]) return Fail(NotAllowed);
            if (recipe < 2 ? costs.Any(c => Star(c.Type) != recipe + 1) : !costs.Select(c => c.Type).OrderBy(x => x).SequenceEqual(RecipeCards[recipe].OrderBy(x => x)))
                return Fail(NotAllowed);
            p.Money -= prices[recipe];
            foreach (Card c in costs) RemoveCard(p, c);
            st.AddCard(p, results[recipe], 0);
            return Ok(J.A(recipe, J.Int(prm, 1, 0), J.A(J.A("CARD", results[recipe], 1)), p.Row(), p.CardList(), p.SkillList(), p.ItemList()));
        }

        /// <summary>cardprotect [num, lock 0/1, id].</summary>
        private static Reply CardProtect(Player p, JsonArray prm)
        {
            Card c = CardAt(p, J.Int(prm, 0, -1), J.Int(prm, 2, -1));
            if (c == null) return Fail(NotAllowed);
            c.Protect = J.Int(prm, 1, 0) != 0 ? 1 : 0;
            return Ok(J.A(p.CardList(), p.SkillList()));
        }

        // ---- items, shop, draws ----------------------------------------------------------------

        private static bool Pay(Player p, int costType, int cost)
        {
            if (costType == 0 && p.Gold >= cost) p.Gold -= cost;
            else if (costType == 1 && p.Money >= cost) p.Money -= cost;
            else if (costType == 2 && p.Honour >= cost) p.Honour -= cost;
            else return false;
            return true;
        }

        /// <summary>
        /// useitem [num, type, 0, -1, -1, -1]: a card fragment (10000..99999, not the 131xx star
        /// materials) spends 50 (80 for the 6-star ones) and gives the card (type = id - 10000); a
        /// skill fragment (100000..199999) spends 20 and gives the skill (type = id - 100000: the
        /// client's skill table, SkillDataInfoInner.Skills.cs, holds 5001-5406 and 15001-15025 for
        /// ShopDataInfoInner.ShopItems.cs's fragments 105001-105406 and 115001-115025); any other item spends one,
        /// and the props give what their text in the client's item table says (ShopDataInfoInner.ShopItems.cs:
        /// 1001 "使用后获得50点行动力", 1002 "使用后获得100元宝").
        /// </summary>
        private static Reply UseItem(GameState st, Player p, JsonArray prm)
        {
            int type = J.Int(prm, 1, -1);
            Item it = p.Items.Find(i => i.Type == type);
            if (it == null || it.Num < 1) return Fail(NotAllowed);
            JsonArray got = new JsonArray();
            if (type >= 10000 && type < 100000 && type / 100 != 131)
            {
                int need = SixStarFragments.Contains(type) ? 80 : 50;
                if (it.Num < need) return Fail(NotAllowed);
                it.Num -= need;
                st.AddCard(p, type - 10000, 0);
                got.Add(J.A("CARD", type - 10000, 1));
            }
            else if (type >= 100000 && type < 200000)
            {
                if (it.Num < 20) return Fail(NotAllowed);
                it.Num -= 20;
                st.AddSkill(p, type - 100000);
                got.Add(J.A("SKILL", type - 100000, 1));
            }
            else
            {
                it.Num -= 1;
                if (type == 1001) p.Action += 50;
                else if (type == 1002) p.Gold += 100;
            }
            if (it.Num <= 0) p.Items.Remove(it);
            return Ok(J.A(J.Int(prm, 0, -1), type, got, p.Row(), p.CardList(), p.SkillList(), p.ItemList()));
        }

        /// <summary>shop [buyid]: the ten goods of the client's shop table, at its prices (cost type 0 gold, 1 silver).</summary>
        private static Reply Shop(GameState st, Player p, JsonArray prm)
        {
            int id = J.Int(prm, 0, -1);
            int[][] table = { new[] { 0, 50 }, new[] { 0, 10 }, new[] { 1, 20000 }, new[] { 0, 30 }, new[] { 0, 50 },
                new[] { 0, 60 }, new[] { 0, 100 }, new[] { 0, 150 }, new[] { 0, 100 }, new[] { 0, 200 } };
            if (id < 0 || id >= table.Length) return Fail(NotAllowed);
            if (p.Used(ShopCounter(id)) >= CounterLimit(ShopCounter(id))) return Fail(NotAllowed);
            if (!Pay(p, table[id][0], table[id][1])) return Fail(NotAllowed);
            switch (id)
            {
                case 0: p.Action += 100; break;
                case 1: p.Money += 25000; break;
                case 2: case 3: case 4: st.AddCard(p, ExpCard(id), 0); break;   // "获得1张N星经验卡", N = 2, 3, 4
                case 5: st.AddItem(p, 1, 15); break;
                case 6: st.AddItem(p, 2, 20); break;
                case 7: st.AddItem(p, 3, 25); break;
                case 8: st.AddItem(p, 13104, 10); break;
                case 9: st.AddItem(p, 13105, 10); break;
            }
            return Ok(J.A(id, 0, p.Row(), p.CardList(), p.SkillList(), p.ItemList()));
        }

        /// <summary>
        /// gamble [buyid]: the twenty draws of the client's table at its prices (cost type 0 gold,
        /// 1 silver, 2 honour). Card draws go in turn through the cards of the star the table names
        /// (0 and 3: 3-star monsters; 1, 4, 6, 7: 3-star heroes; 2, 5: 4-star heroes), and each
        /// tenth draw of a player ("小概率") gives one a star higher from the hero draws; the
        /// material draws give the items the table names.
        /// </summary>
        private static Reply Gamble(GameState st, Player p, JsonArray prm)
        {
            int id = J.Int(prm, 0, -1);
            int[][] table = { new[] { 1, 10000 }, new[] { 0, 98 }, new[] { 0, 298 }, new[] { 1, 90000 }, new[] { 0, 882 },
                new[] { 0, 2682 }, new[] { 2, 100 }, new[] { 2, 900 }, new[] { 2, 10 }, new[] { 2, 50 }, new[] { 2, 70 },
                new[] { 2, 150 }, new[] { 2, 50 }, new[] { 2, 50 }, new[] { 2, 50 }, new[] { 2, 50 }, new[] { 2, 50 },
                new[] { 2, 50 }, new[] { 2, 90 }, new[] { 2, 90 } };
            if (id < 0 || id >= table.Length) return Fail(NotAllowed);
            if (GambleCounter(id) > 0 && p.Used(GambleCounter(id)) >= CounterLimit(GambleCounter(id))) return Fail(NotAllowed);
            if (!Pay(p, table[id][0], table[id][1])) return Fail(NotAllowed);
            JsonArray got = new JsonArray();
            if (id <= 7)
            {
                int n = id == 3 || id == 4 || id == 5 || id == 7 ? 10 : 1;
                int[] pool = id == 0 || id == 3 ? ThreeStarMonsters : id == 2 || id == 5 ? FourStarHeroes : ThreeStarHeroes;
                int[] rare = id == 0 || id == 3 ? ThreeStarMonsters : id == 2 || id == 5 ? FiveStarHeroes : FourStarHeroes;
                for (int i = 0; i < n; i++)
                {
                    int draw = p.Draws++;
                    int type = draw % 10 == 9 ? rare[draw / 10 % rare.Length] : pool[draw % pool.Length];
                    st.AddCard(p, type, 0);
                    got.Add(J.A("CARD", type, 1));
                }
            }
            else
            {
                int item, num;
                if (id <= 11) { item = 13103 + (id - 8); num = new[] { 4, 2, 1, 1 }[id - 8]; }
                else if (id == 12) { item = p.Draws++ % 4; num = 1; }
                else if (id <= 17) { item = (id - 12) * 100 + 1 + p.Draws++ % 4; num = 1; }
                else { item = (id == 18 ? 105001 : 115001) + p.Draws++ % 6; num = 10; }
                st.AddItem(p, item, num);
                got.Add(J.A("ITEM", item, num));
            }
            return Ok(J.A(id, 0, got, p.Row(), p.CardList(), p.SkillList(), p.ItemList()));
        }

        // ---- story -----------------------------------------------------------------------------

        /// <summary>
        /// story [ctype, mapID, node, posArr]: ctype -1 resets the map run; ctype%1000 == 0 fights
        /// the run's next node (the one after the save's [0][2] on this map, else the first) with the placed
        /// cards against their mirror images (strength 0.6 + 0.1 * (mapID % 10)); a win before the target node
        /// (the map's last) keeps the run at it (the target in the map save's [3]), a win at the target wins the map and ends the run;
        /// ctype%1000 == 2 sweeps a map that has a record. Reply: [result [outcome 3 map won / 1 loss /
        /// 0 node won or reset, star, _, map, node, -1 (no TD row), 0, 0], action queue (one battle, type 3),
        /// rewards, save, player, cards, skills, records, special records, items].
        /// </summary>
        private static Reply Story(GameState st, Player p, JsonArray prm)
        {
            int ctype = J.Int(prm, 0, 0), map = J.Int(prm, 1, -1), node = J.Int(prm, 2, 0);
            if (map < 0) return Fail(Refused);
            if (map >= Player.TDMapBase && map < Player.TDMapBase + Player.TDMapNum) return TDStory(p, ctype, map, node);
            JsonArray queue = new JsonArray(), change = new JsonArray();
            int outcome = 0, star = 0;
            if (ctype < 0)
            {
                p.Save[0] = J.A(0, -1, -1, -1, -1);
            }
            else if (ctype % 1000 == 2)
            {
                if (!p.Records.TryGetValue(map, out int[] rec)) return Fail(NotAllowed);
                star = rec[0];
                outcome = 3;
                change.Add(Win(p, map, node, star));
            }
            else if (ctype % 1000 == 0)
            {
                List<Card> placed = p.Placed().ToList();
                if (placed.Count == 0) return Fail(NotAllowed);
                JsonArray run = (JsonArray)p.Save[0];
                int target = node;
                node = J.Int(run, 1, -1) == map ? J.Int(run, 2, -1) + 1 : 0;
                JsonArray script = Fight.Run(placed, placed, 0.6 + 0.1 * (map % 10), out bool win, out int alive);
                queue.Add(J.A(0, 3, 0, script));
                outcome = win ? node < target ? 0 : 3 : 1;
                if (win)
                {
                    if (outcome == 3) star = alive == placed.Count ? 3 : 2 * alive >= placed.Count ? 2 : 1;
                    change.Add(Win(p, map, node, star));
                    p.Save[0] = outcome == 0 ? J.A(0, map, node, 0, 0) : J.A(0, -1, -1, -1, -1);
                    p.Save[1][3] = target;
                }
            }
            else return Fail(Refused);
            return Ok(J.A(J.A(outcome, star, 0, map, node, -1, 0, 0), queue, change, p.Save.DeepClone(), p.Row(),
                p.CardList(), p.SkillList(), p.RecordList(), J.A(), p.ItemList()));
        }

        /// <summary>A won (or swept) node: silver, exp for the player and the placed cards, and the map record when it wins the map (star > 0).</summary>
        private static JsonArray Win(Player p, int map, int node, int star)
        {
            int money = 100 + 20 * (map % 10), exp = 10 + Math.Max(0, node);
            p.Money += money;
            AddPlayerExp(p, exp);
            foreach (Card c in p.Placed()) AddCardExp(c, 20);
            if (star > 0) Record(p, map, star);
            // A reward entry the reward window reads: [[kind, sub, amount], ...].
            return J.A(J.A(J.A("MONEY", 0, money), J.A("DATA", 0, exp)));
        }

        /// <summary>A map won: its record's best star and its wins.</summary>
        private static void Record(Player p, int map, int star)
        {
            if (p.Records.TryGetValue(map, out int[] rec))
            {
                rec[0] = Math.Max(rec[0], star);
                rec[1]++;
            }
            else p.Records[map] = new[] { star, 1 };
        }

        // The TD stages' rewards, [index][stage] (TDDataInfoInner.Towers.cs TDNodeContentArr[].Money and .Exp).
        private static readonly int[][] TDMoney = { new[] { 1500, 1700, 1900 }, new[] { 2500, 2700, 2900 }, new[] { 2800, 3000, 3200 },
            new[] { 5000, 6000, 7000 }, new[] { 10000, 11000, 12000 }, new[] { 15000, 16000, 17000 }, new[] { 500, 600, 700 },
            new[] { 1000, 1100, 1200 }, new[] { 1500, 1600, 1700 }, new[] { 3200, 3400, 3600 }, new[] { 3500, 3700, 3900 } };
        private static readonly int[][] TDExp = { new[] { 150, 170, 190 }, new[] { 250, 270, 290 }, new[] { 280, 300, 320 },
            new[] { 50, 60, 70 }, new[] { 100, 110, 120 }, new[] { 150, 160, 170 }, new[] { 500, 600, 700 },
            new[] { 1000, 1100, 1200 }, new[] { 1500, 1600, 1700 }, new[] { 320, 340, 360 }, new[] { 350, 370, 390 } };
        // Attempts a day: TDDataInfoInner.Towers.cs TDDoneMaxNum (2 for every stage; VIPDataInfo's TDNumArr adds 0 at every
        // VIP level) plus those bought. Price of one more (TDBuyCostArr, gold; -1: none to buy) and how many a VIP
        // level may buy (EditorValueInfo.cs BuyTDNumArr: 0,0,0,1,1,1,...,5, i.e. vip / 3, for the towers only).
        private const int TDDoneMax = 2;
        private static readonly int[] TDBuyCost = { 50, 50, 50, -1, -1, -1, -1, -1, -1, 50, 50 };
        private static int TDBuyMax(Player p, int idx) { return TDBuyCost[idx] < 0 ? 0 : p.Vip / 3; }

        /// <summary>
        /// story on a TD map (5900 + index; NL2DTDUI.DoFight and NL2DTDListUI.DoBattle send [ctype, map, target
        /// stage, null]): each fight or wipe uses one of the day's attempts, and none is left refuses. A fight
        /// (ctype%1000 == 0) fights the next stage of the run (up to the target), against the placed cards'
        /// mirror images (strength 0.6 + 0.1 * stage); a win clears it. A wipe (2) takes the last stage cleared
        /// again without a fight, and is refused while none is. Reply as Story's, with the special index in
        /// [0][5] and the attempts used and bought in [0][6] and [0][7], and [3] the TD row's new progress
        /// (PackNet writes it into SpecialArr[index][1]).
        /// </summary>
        private static Reply TDStory(Player p, int ctype, int map, int target)
        {
            int idx = map - Player.TDMapBase;
            if (ctype < 0 || p.TDUsed[idx] >= TDDoneMax + p.TDBuys[idx]) return Fail(NotAllowed);
            JsonArray queue = new JsonArray(), change = new JsonArray();
            int outcome = 3, star, stage;
            if (ctype % 1000 == 2)
            {
                stage = p.TDPos[idx];
                if (stage < 0) return Fail(NotAllowed);
                star = p.TDStar[idx];
            }
            else if (ctype % 1000 == 0)
            {
                stage = p.TDPos[idx] + 1;
                List<Card> placed = p.Placed().ToList();
                if (stage > target || placed.Count == 0) return Fail(NotAllowed);
                JsonArray script = Fight.Run(placed, placed, 0.6 + 0.1 * stage, out bool win, out int alive);
                queue.Add(J.A(0, 3, 0, script));
                outcome = win ? 3 : 1;
                star = win ? (alive == placed.Count ? 3 : 2 * alive >= placed.Count ? 2 : 1) : 0;
                p.TDNode[idx] = stage;
            }
            else return Fail(Refused);
            p.TDUsed[idx]++;
            if (outcome == 3)
            {
                p.TDPos[idx] = stage;
                p.TDStar[idx] = star;
                p.TDBest[idx] = Math.Max(p.TDBest[idx], stage);
                int money = TDMoney[idx][stage], exp = TDExp[idx][stage];
                p.Money += money;
                AddPlayerExp(p, exp);
                foreach (Card c in p.Placed()) AddCardExp(c, 20);
                change.Add(J.A(J.A(J.A("MONEY", 0, money), J.A("DATA", 0, exp))));
            }
            return Ok(J.A(J.A(outcome, star, 0, map, stage, idx, p.TDUsed[idx], p.TDBuys[idx]), queue, change, p.TDProgress(idx), p.Row(),
                p.CardList(), p.SkillList(), p.RecordList(), p.SpecialRecordList(), p.ItemList()));
        }

        /// <summary>
        /// storyset [main, sub, param]: keeps param under (main, sub) in the save's [6]; reply [.., .., .., [0, save], player].
        /// [0, 50, _] (the map screen's node skip, GoSkipFight) moves a run on past its next node as a won node fight does,
        /// with no fight and no reward; past the run's last node (the map save's [3], kept by Story) the map is won (one star).
        /// </summary>
        private static Reply StorySet(Player p, JsonArray prm)
        {
            int main = J.Int(prm, 0, 0), sub = J.Int(prm, 1, 0), param = J.Int(prm, 2, 0);
            int map = J.Int((JsonArray)p.Save[0], 1, -1), node = J.Int((JsonArray)p.Save[0], 2, -1) + 1;
            if (main == 0 && sub == 50 && map >= 0)
            {
                bool last = node >= J.Int((JsonArray)p.Save[1], 3, 0);
                p.Save[0] = last ? J.A(0, -1, -1, -1, -1) : J.A(0, map, node, 0, 0);
                if (last) Record(p, map, 1);
            }
            JsonArray sets = (JsonArray)p.Save[6];
            JsonArray entry = sets.OfType<JsonArray>().FirstOrDefault(e => J.Int(e, 0, -1) == main && J.Int(e, 1, -1) == sub);
            if (entry != null) entry[2] = param;
            else sets.Add(J.A(main, sub, param));
            return Ok(J.A(main, sub, param, J.A(0, p.Save.DeepClone()), p.Row()));
        }

        /// <summary>
        /// buyusenum: [0, TD index 0..10] buys one more attempt of a tower at its price (TDBuyCost), as many as the
        /// VIP level allows (TDBuyMax); [1, 3] (arena) one more use for 20 gold (stand-in price). Reply [player, special].
        /// </summary>
        private static Reply BuyUseNum(Player p, JsonArray prm)
        {
            int type = J.Int(prm, 0, -1), sub = J.Int(prm, 1, -1);
            if (!(type == 0 && sub >= 0 && sub < Player.TDMapNum) && type != 1) return Fail(Refused);
            if (type == 0 && p.TDBuys[sub] >= TDBuyMax(p, sub)) return Fail(NotAllowed);
            if (!Pay(p, 0, type == 0 ? TDBuyCost[sub] : 20)) return Fail(NotAllowed);
            if (type == 0) p.TDBuys[sub]++;
            else
            {
                p.ArenaBuys++;
                p.Counters[51] = p.Used(51);    // the arena's counter row, which carries the buys, is listed from now on
            }
            return Ok(J.A(p.Row(), p.SpecialList()));
        }

        // ---- arena -----------------------------------------------------------------------------

        /// <summary>getenemylist [0, 3, -1, top]: top 1 the ten best ranks; top 0 the five others nearest in rank.</summary>
        private static JsonArray EnemyList(GameState st, Player p, int top)
        {
            IEnumerable<Player> list = top == 1
                ? st.Players.Values.OrderBy(x => x.ArenaRank).Take(10)
                : st.Players.Values.Where(x => x != p).OrderBy(x => Math.Abs(x.ArenaRank - p.ArenaRank)).Take(5).OrderBy(x => x.ArenaRank);
            return J.List(list, x => x.EnemyRow());
        }

        /// <summary>
        /// battle [1, 3, "", rank]: fights the player at that rank (5 action); a win over a better
        /// rank swaps the ranks. The defender gets a battle mail as ZALLARELMailUI reads it (type 1):
        /// the challenger's name, com1 1 if he won ("成功挑战你", else "挑战你失败了"), com2 the fight
        /// id (getfightrecord). The challenger gets none: the screen words a report for the defender only.
        /// Reply [[win, _, [action, silver, gold, honour, friend, exp], _, _, _, player], script].
        /// </summary>
        private static Reply Battle(GameState st, Player p, JsonArray prm)
        {
            int rank = J.Int(prm, 3, -1);
            Player e = st.Players.Values.FirstOrDefault(x => x.ArenaRank == rank);
            List<Card> mine = p.Placed().ToList(), theirs = e != null ? e.Placed().ToList() : null;
            if (e == null || e == p || p.Action < 5 || mine.Count == 0 || theirs.Count == 0) return Fail(NotAllowed);
            JsonArray script = Fight.Run(mine, theirs, 1.0, out bool win, out int alive);
            int money = win ? 500 : 100, honour = win ? 20 : 5, exp = win ? 10 : 5;
            p.Action -= 5;
            p.ArenaUses++;
            p.Money += money;
            p.Honour += honour;
            AddPlayerExp(p, exp);
            if (win)
            {
                p.ArenaWins++;
                e.ArenaLosses++;
                if (e.ArenaRank < p.ArenaRank)
                {
                    e.ArenaRank = p.ArenaRank;
                    p.ArenaRank = rank;
                }
            }
            else
            {
                p.ArenaLosses++;
                e.ArenaWins++;
            }
            int fid = st.NewFightId();
            st.Fights[fid] = Server.Json(script);
            st.Mail(e, 1, 0, 0, win ? 1 : 0, fid, p.ShownName, 0, 0);
            return Ok(J.A(J.A(win ? 1 : 0, 0, J.A(-5, money, 0, honour, 0, exp), 0, 0, 0, p.Row()), script));
        }

        /// <summary>getbattlegift [0, 0]: the arena reward (1000 silver, 50 honour), once per 22:00-to-22:00 day.</summary>
        private static Reply BattleGift(Player p, JsonArray prm)
        {
            DateTime now = DateTime.Now;
            DateTime day = now.Date.AddHours(22);
            if (now < day) day = day.AddDays(-1);
            DateTime last;
            bool open = p.ArenaGiftTime == Player.NoTime
                || !DateTime.TryParseExact(p.ArenaGiftTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out last)
                || last < day;
            if (!open) return Fail(NotAllowed);
            p.Money += 1000;
            p.Honour += 50;
            p.ArenaGiftTime = GameState.Now();
            return Ok(J.A(J.Int(prm, 0, 0), J.Int(prm, 1, 0), J.A(J.A("MONEY", 0, 1000)), p.Row(), p.BattleData()));
        }

        /// <summary>getfightrecord [fid]: [fid, _, [fid, battle script]].</summary>
        private static Reply FightRecord(GameState st, JsonArray prm)
        {
            int fid = J.Int(prm, 0, -1);
            if (!st.Fights.TryGetValue(fid, out string script)) return Fail(NotAllowed);
            return Ok(J.A(fid, 0, J.A(fid, JsonNode.Parse(script))));
        }

        // ---- mail and friends ------------------------------------------------------------------

        /// <summary>
        /// message [mid, action, 0, 0]: 1 deletes, 0 accepts; either way the message goes and a
        /// gift it carries (silver, gold, exp, a card) is given (the client's gift button sends the delete form).
        /// </summary>
        private static Reply MessageAction(GameState st, Player p, JsonArray prm)
        {
            int mid = J.Int(prm, 0, -1), action = J.Int(prm, 1, 1);
            Message m = p.Messages.Find(x => x.Id == mid);
            if (m == null) return Fail(NotAllowed);
            p.Messages.Remove(m);
            p.Money += m.GiftMoney;
            p.Gold += m.GiftGold;
            AddPlayerExp(p, m.GiftExp);
            if (m.GiftCard > 0) st.AddCard(p, m.GiftCard, 0);
            return Ok(J.A(mid, action, J.A(mid, action, 0, 0, p.Row(), p.CardList(), p.SkillList(), p.ItemList())));
        }

        private static JsonArray FriendList(GameState st, Player p)
        {
            return J.List(p.Friends.Select(st.Find).Where(x => x != null), x => x.FriendRow());
        }

        /// <summary>friend [0, name, name] adds, [1, name, name] deletes, [2, name, text] mails the player (type 23); reply [kind, name, friends].</summary>
        private static Reply Friend(GameState st, Player p, JsonArray prm)
        {
            int kind = J.Int(prm, 0, -1);
            string name = J.Str(prm, 1);
            Player o = st.FindByName(name);
            if (o == null || o == p) return Fail(NotAllowed);
            if (kind == 0) { if (!p.Friends.Contains(o.Pid)) p.Friends.Add(o.Pid); }
            else if (kind == 1) { if (!p.Friends.Remove(o.Pid)) return Fail(NotAllowed); }
            else if (kind == 2) st.Mail(o, 23, p.Pid, 0, 0, 0, p.ShownName + ":" + (J.Str(prm, 2) ?? ""), 0, 0);
            else return Fail(Refused);
            return Ok(J.A(kind, name, FriendList(st, p)));
        }

        // ---- counters, daily tasks and gift notes ------------------------------------------------

        // The daily limits (CheckNum) of the client's counter table (CounterDataInfoInner.cs): shop goods 0-9 are
        // counters 1-10, the arena's draws 6-19 counters 60-73 (the others have none).
        private static int ShopCounter(int buyId) { return buyId + 1; }
        private static int GambleCounter(int gambleId) { return gambleId >= 6 && gambleId <= 19 ? 60 + gambleId - 6 : 0; }
        private static int CounterLimit(int counter)
        {
            int[] shop = { 3, 3, 2, 2, 2, 5, 5, 5, 10, 10 };
            int[] gamble = { 10, 1, 10, 10, 10, 10, 5, 5, 5, 5, 5, 5, 10, 10 };
            if (counter >= 1 && counter <= 10) return shop[counter - 1];
            if (counter >= 60 && counter <= 73) return gamble[counter - 60];
            return int.MaxValue;
        }

        // The daily tasks of the client's task table (EditorValueInfo.cs TaskDataInfoInner.SetData): type (a counter
        // id), count to reach, and the reward: silver, exp and the first reward card.
        private static readonly int[][] Tasks = {
            new[] { 21, 5, 200, 100, 3001 }, new[] { 22, 5, 200, 100, 3001 }, new[] { 23, 5, 200, 100, 3001 },
            new[] { 31, 5, 200, 100, 3001 }, new[] { 32, 5, 430, 145, 3002 }, new[] { 34, 5, 430, 145, 3002 },
            new[] { 51, 5, 430, 145, 3002 }, new[] { 35, 5, 430, 145, 3002 }, new[] { 36, 5, 430, 145, 3002 } };

        /// <summary>
        /// After an accepted request of the player: the counters it counts go up (shop and draw goods, card level
        /// up 21, quality up 22, skill level up 23, story fights 31, the towers 34-36, arena fights 51); a task
        /// counter that reaches its count mails the task's gift (type 101, mid 12000 + type: what ZALLARELTaskUI
        /// claims) and leaves a "Gift" note (gift note 0, the daily task, GiftData.cs). Answers the info section
        /// of the reply: ["Counter", _, _, _, [player counters, common counters]] and the notes ["Gift", mid, note, level]
        /// (PackNet.ProcNetInfoData).
        /// </summary>
        public static JsonArray Info(GameState st, string name, int id, JsonArray prm)
        {
            if (!st.Players.TryGetValue(name ?? "", out Player p)) return null;
            int counter = 0, map = J.Int(prm, 1, -1);
            switch (id)
            {
                case 3: counter = 21; break;
                case 21: counter = 22; break;
                case 8: counter = 23; break;
                case 6: if (J.Int(prm, 0, 0) >= 0) counter = map == Player.TDMapBase ? 34 : map == Player.TDMapBase + 1 ? 35 : map == Player.TDMapBase + 2 ? 36 : map < Player.TDMapBase ? 31 : 0; break;
                case 15: counter = 51; break;
                case 18: counter = ShopCounter(J.Int(prm, 0, -1)); break;
                case 19: counter = GambleCounter(J.Int(prm, 0, -1)); break;
            }
            if (counter > 0)
            {
                int used = p.Used(counter) + 1;
                p.Counters[counter] = used;
                foreach (int[] t in Tasks)
                    if (t[0] == counter && used == t[1])
                    {
                        st.Mail(p, 101, 12000 + t[0], 0, 0, 0, "", t[2], 0);
                        p.Messages[p.Messages.Count - 1].GiftExp = t[3];
                        p.Messages[p.Messages.Count - 1].GiftCard = t[4];
                        p.Notes.Add(12000 + t[0]);
                    }
            }
            JsonArray info = J.A(J.A("Counter", 0, 0, 0, J.A(p.CounterList(), J.A())));
            foreach (int mid in p.Notes) info.Add(J.A("Gift", mid, 0, 0));
            p.Notes.Clear();
            return info;
        }

        // ---- payment ---------------------------------------------------------------------------

        /// <summary>addfeeorder [package, rmb]: [0, order key]. The order is kept and never paid.</summary>
        private static Reply FeeOrder(GameState st, Player p, JsonArray prm)
        {
            string key = "L" + p.Pid + "-" + (st.Orders.Count + 1);
            st.Orders.Add(new[] { key, p.Name, J.Int(prm, 0, -1).ToString(), J.Int(prm, 1, 0).ToString(), "unpaid" });
            return Ok(J.A(0, key));
        }
    }

    /// <summary>
    /// A plain deterministic fight in the battle-script shape BattleCore.PrepareBattleObject
    /// reads: [cards [[pos, cardType, hp, 1]], turns [[action]], result [win, first turn 1,
    /// max turns, 1, 1, score]]. Side A stands at 1..6, side B at 7..12. Each turn every living
    /// card of A, then of B, slot by slot, hits the first living card of the other side; an action
    /// is [null, src, AttackSkill, [[dest, 1 if it kills, -damage, 0]], 0], AttackSkill a skill of the client's
    /// skill table (BattleCore looks every action's skill up in SkillManager.SkillObjectSet; -1 plays as a stun).
    /// It ends when a side is gone or after MaxTurns; A wins only if B is gone.
    /// </summary>
    public static class Fight
    {
        public const int MaxTurns = 30;
        public const int AttackSkill = 1;                // SkillDataInfoInner.Skills.cs: the start card 1's first skill

        private sealed class F
        {
            public int Pos, Type, MaxHp, Hp, Atk;
        }

        public static JsonArray Run(List<Card> a, List<Card> b, double bFactor, out bool win, out int aliveA)
        {
            List<F> sa = a.Select(c => new F { Pos = c.Pos, Type = c.Type, MaxHp = c.Hp, Hp = c.Hp, Atk = c.Attack }).ToList();
            List<F> sb = b.Select(c => new F { Pos = c.Pos + 6, Type = c.Type, MaxHp = (int)(c.Hp * bFactor), Atk = (int)(c.Attack * bFactor) }).ToList();
            foreach (F f in sb) f.Hp = f.MaxHp;
            JsonArray cards = J.List(sa.Concat(sb), f => J.A(f.Pos, f.Type, f.MaxHp, 1));
            JsonArray turns = new JsonArray();
            int score = 0;
            for (int t = 0; t < MaxTurns && sa.Any(f => f.Hp > 0) && sb.Any(f => f.Hp > 0); t++)
            {
                JsonArray turn = new JsonArray();
                foreach (List<F>[] sides in new[] { new[] { sa, sb }, new[] { sb, sa } })
                {
                    foreach (F src in sides[0].OrderBy(f => f.Pos))
                    {
                        F dest = sides[1].Where(f => f.Hp > 0).OrderBy(f => f.Pos).FirstOrDefault();
                        if (src.Hp <= 0 || dest == null) continue;
                        int dmg = Math.Min(src.Atk, dest.Hp);
                        dest.Hp -= dmg;
                        if (sides[0] == sa) score += dmg;
                        turn.Add(J.A(null, src.Pos, AttackSkill, J.A(J.A(dest.Pos, dest.Hp <= 0 ? 1 : 0, -dmg, 0)), 0));
                    }
                }
                turns.Add(turn);
            }
            win = sb.All(f => f.Hp <= 0);
            aliveA = sa.Count(f => f.Hp > 0);
            return J.A(cards, turns, J.A(win ? 1 : 0, 1, MaxTurns, 1, 1, score / 10));
        }
    }
}
