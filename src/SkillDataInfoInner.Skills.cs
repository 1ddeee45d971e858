/*
 * Writes the game's skill rows into SkillInfoArr. Each line assigns a field of an entry that must
 * already exist, so every id used here, up to 15025, needs an object in its slot. SetSkill gives
 * the ten class skills full rows by direct assignment: name, text, picture, star, class, active
 * flag and eleven level lines. It then hands each fragment skill to SetPlainSkill, which sets only
 * the name, star, class and active flag. Nothing is read back, so running SetSkill again writes
 * the same values.
 */
using UnityEngine;

public partial class SkillDataInfoInner
{
    /// <summary>
    /// Fills the skill table in place: skills 1 to 10, two per class (1-2 武者, 3-4 仙术士, 5-6 刺客,
    /// 7-8 药师, 9-10 祭祀; AreaID holds the class), stars 1 to 3, with one effect line per level 0
    /// to 10 in LVDescribe; then the skills of the skill fragments, 5001-5406 and 15001-15025. A
    /// slot is kept only when its Star is set to 0 or more, so every other slot is dropped.
    /// </summary>
    public virtual void SetSkill()
    {
        //猛击
        SkillInfoArr[1].Name = "猛击";
        // From here, each class skill sets the same fields in the same order. A field added to one
        // row must be added to all ten, because SetPlainSkill rows never get it.
        SkillInfoArr[1].Describe = "对单个敌人造成物理伤害";
        // PicID is the picture number; in all ten rows it equals the skill id, so a new class
        // skill needs its own picture number here.
        SkillInfoArr[1].PicID = 1;
        // Setting Star to 0 or more is what keeps this slot in the table. Within each class pair
        // the stars are 1 and 2, except skill 10, which has 3.
        SkillInfoArr[1].Star = 1;
        // AreaID 0 ties skills 1 and 2 to the first class; the pairs run from 0 to 4, one class
        // per two ids.
        SkillInfoArr[1].AreaID = 0;
        // All ten class skills are active; only the fragment skills from 15001 on pass false.
        SkillInfoArr[1].ActiveType = true;
        // All ten rows get the same label text.
        SkillInfoArr[1].ATDescribe = "当前效果：";
        // LVDescribe needs at least eleven slots (0 to 10), or writing index 10 throws. Level n
        // reads 100 + 10n percent, so level 0 is 100%.
        SkillInfoArr[1].LVDescribe[0] = "效果100%";
        SkillInfoArr[1].LVDescribe[1] = "效果110%";
        SkillInfoArr[1].LVDescribe[2] = "效果120%";
        SkillInfoArr[1].LVDescribe[3] = "效果130%";
        SkillInfoArr[1].LVDescribe[4] = "效果140%";
        SkillInfoArr[1].LVDescribe[5] = "效果150%";
        // Level 6: 100 + 6 × 10 = 160%.
        SkillInfoArr[1].LVDescribe[6] = "效果160%";
        SkillInfoArr[1].LVDescribe[7] = "效果170%";
        SkillInfoArr[1].LVDescribe[8] = "效果180%";
        SkillInfoArr[1].LVDescribe[9] = "效果190%";
        // Level 10 is the last line written, at 200%; any slot past 10 keeps what it held.
        SkillInfoArr[1].LVDescribe[10] = "效果200%";
        //旋风斩
        SkillInfoArr[2].Name = "旋风斩";
        // Skill 2 repeats skill 1's level table exactly; only its name, text, picture number and
        // star differ, and its class stays 0.
        SkillInfoArr[2].Describe = "对前排敌人造成物理伤害";
        SkillInfoArr[2].PicID = 2;
        // Star 2 is the larger star of class 0's pair.
        SkillInfoArr[2].Star = 2;
        SkillInfoArr[2].AreaID = 0;
        SkillInfoArr[2].ActiveType = true;
        SkillInfoArr[2].ATDescribe = "当前效果：";
        SkillInfoArr[2].LVDescribe[0] = "效果100%";
        SkillInfoArr[2].LVDescribe[1] = "效果110%";
        SkillInfoArr[2].LVDescribe[2] = "效果120%";
        SkillInfoArr[2].LVDescribe[3] = "效果130%";
        SkillInfoArr[2].LVDescribe[4] = "效果140%";
        SkillInfoArr[2].LVDescribe[5] = "效果150%";
        SkillInfoArr[2].LVDescribe[6] = "效果160%";
        SkillInfoArr[2].LVDescribe[7] = "效果170%";
        SkillInfoArr[2].LVDescribe[8] = "效果180%";
        SkillInfoArr[2].LVDescribe[9] = "效果190%";
        SkillInfoArr[2].LVDescribe[10] = "效果200%";
        //火球术
        SkillInfoArr[3].Name = "火球术";
        SkillInfoArr[3].Describe = "对单个敌人造成法术伤害";
        SkillInfoArr[3].PicID = 3;
        SkillInfoArr[3].Star = 1;
        // AreaID 1 starts the second class pair, skills 3 and 4.
        SkillInfoArr[3].AreaID = 1;
        SkillInfoArr[3].ActiveType = true;
        SkillInfoArr[3].ATDescribe = "当前效果：";
        SkillInfoArr[3].LVDescribe[0] = "效果100%";
        SkillInfoArr[3].LVDescribe[1] = "效果110%";
        SkillInfoArr[3].LVDescribe[2] = "效果120%";
        SkillInfoArr[3].LVDescribe[3] = "效果130%";
        SkillInfoArr[3].LVDescribe[4] = "效果140%";
        SkillInfoArr[3].LVDescribe[5] = "效果150%";
        SkillInfoArr[3].LVDescribe[6] = "效果160%";
        SkillInfoArr[3].LVDescribe[7] = "效果170%";
        SkillInfoArr[3].LVDescribe[8] = "效果180%";
        SkillInfoArr[3].LVDescribe[9] = "效果190%";
        SkillInfoArr[3].LVDescribe[10] = "效果200%";
        //冰封
        SkillInfoArr[4].Name = "冰封";
        SkillInfoArr[4].Describe = "对全体敌人造成法术伤害";
        SkillInfoArr[4].PicID = 4;
        SkillInfoArr[4].Star = 2;
        SkillInfoArr[4].AreaID = 1;
        SkillInfoArr[4].ActiveType = true;
        SkillInfoArr[4].ATDescribe = "当前效果：";
        SkillInfoArr[4].LVDescribe[0] = "效果100%";
        SkillInfoArr[4].LVDescribe[1] = "效果110%";
        SkillInfoArr[4].LVDescribe[2] = "效果120%";
        SkillInfoArr[4].LVDescribe[3] = "效果130%";
        SkillInfoArr[4].LVDescribe[4] = "效果140%";
        SkillInfoArr[4].LVDescribe[5] = "效果150%";
        SkillInfoArr[4].LVDescribe[6] = "效果160%";
        SkillInfoArr[4].LVDescribe[7] = "效果170%";
        SkillInfoArr[4].LVDescribe[8] = "效果180%";
        SkillInfoArr[4].LVDescribe[9] = "效果190%";
        SkillInfoArr[4].LVDescribe[10] = "效果200%";
        //影袭
        SkillInfoArr[5].Name = "影袭";
        SkillInfoArr[5].Describe = "对后排敌人造成物理伤害";
        SkillInfoArr[5].PicID = 5;
        SkillInfoArr[5].Star = 1;
        // AreaID 2 covers skills 5 and 6.
        SkillInfoArr[5].AreaID = 2;
        SkillInfoArr[5].ActiveType = true;
        SkillInfoArr[5].ATDescribe = "当前效果：";
        SkillInfoArr[5].LVDescribe[0] = "效果100%";
        SkillInfoArr[5].LVDescribe[1] = "效果110%";
        SkillInfoArr[5].LVDescribe[2] = "效果120%";
        SkillInfoArr[5].LVDescribe[3] = "效果130%";
        SkillInfoArr[5].LVDescribe[4] = "效果140%";
        SkillInfoArr[5].LVDescribe[5] = "效果150%";
        SkillInfoArr[5].LVDescribe[6] = "效果160%";
        SkillInfoArr[5].LVDescribe[7] = "效果170%";
        SkillInfoArr[5].LVDescribe[8] = "效果180%";
        SkillInfoArr[5].LVDescribe[9] = "效果190%";
        SkillInfoArr[5].LVDescribe[10] = "效果200%";
        //毒刃
        SkillInfoArr[6].Name = "毒刃";
        SkillInfoArr[6].Describe = "造成物理伤害并使目标中毒";
        SkillInfoArr[6].PicID = 6;
        SkillInfoArr[6].Star = 2;
        SkillInfoArr[6].AreaID = 2;
        SkillInfoArr[6].ActiveType = true;
        SkillInfoArr[6].ATDescribe = "当前效果：";
        SkillInfoArr[6].LVDescribe[0] = "效果100%";
        SkillInfoArr[6].LVDescribe[1] = "效果110%";
        SkillInfoArr[6].LVDescribe[2] = "效果120%";
        SkillInfoArr[6].LVDescribe[3] = "效果130%";
        SkillInfoArr[6].LVDescribe[4] = "效果140%";
        SkillInfoArr[6].LVDescribe[5] = "效果150%";
        SkillInfoArr[6].LVDescribe[6] = "效果160%";
        SkillInfoArr[6].LVDescribe[7] = "效果170%";
        SkillInfoArr[6].LVDescribe[8] = "效果180%";
        SkillInfoArr[6].LVDescribe[9] = "效果190%";
        SkillInfoArr[6].LVDescribe[10] = "效果200%";
        //治愈术
        SkillInfoArr[7].Name = "治愈术";
        SkillInfoArr[7].Describe = "恢复一名队友的生命";
        SkillInfoArr[7].PicID = 7;
        SkillInfoArr[7].Star = 1;
        // AreaID 3 covers skills 7 and 8.
        SkillInfoArr[7].AreaID = 3;
        SkillInfoArr[7].ActiveType = true;
        SkillInfoArr[7].ATDescribe = "当前效果：";
        SkillInfoArr[7].LVDescribe[0] = "效果100%";
        SkillInfoArr[7].LVDescribe[1] = "效果110%";
        SkillInfoArr[7].LVDescribe[2] = "效果120%";
        SkillInfoArr[7].LVDescribe[3] = "效果130%";
        SkillInfoArr[7].LVDescribe[4] = "效果140%";
        SkillInfoArr[7].LVDescribe[5] = "效果150%";
        SkillInfoArr[7].LVDescribe[6] = "效果160%";
        SkillInfoArr[7].LVDescribe[7] = "效果170%";
        SkillInfoArr[7].LVDescribe[8] = "效果180%";
        SkillInfoArr[7].LVDescribe[9] = "效果190%";
        SkillInfoArr[7].LVDescribe[10] = "效果200%";
        //回春
        SkillInfoArr[8].Name = "回春";
        SkillInfoArr[8].Describe = "恢复全体队友的生命";
        SkillInfoArr[8].PicID = 8;
        SkillInfoArr[8].Star = 2;
        SkillInfoArr[8].AreaID = 3;
        SkillInfoArr[8].ActiveType = true;
        SkillInfoArr[8].ATDescribe = "当前效果：";
        SkillInfoArr[8].LVDescribe[0] = "效果100%";
        SkillInfoArr[8].LVDescribe[1] = "效果110%";
        SkillInfoArr[8].LVDescribe[2] = "效果120%";
        SkillInfoArr[8].LVDescribe[3] = "效果130%";
        SkillInfoArr[8].LVDescribe[4] = "效果140%";
        SkillInfoArr[8].LVDescribe[5] = "效果150%";
        SkillInfoArr[8].LVDescribe[6] = "效果160%";
        SkillInfoArr[8].LVDescribe[7] = "效果170%";
        SkillInfoArr[8].LVDescribe[8] = "效果180%";
        SkillInfoArr[8].LVDescribe[9] = "效果190%";
        SkillInfoArr[8].LVDescribe[10] = "效果200%";
        //祈福
        SkillInfoArr[9].Name = "祈福";
        SkillInfoArr[9].Describe = "提升全体队友的防御";
        SkillInfoArr[9].PicID = 9;
        SkillInfoArr[9].Star = 1;
        // AreaID 4 covers skills 9 and 10, the last class.
        SkillInfoArr[9].AreaID = 4;
        SkillInfoArr[9].ActiveType = true;
        SkillInfoArr[9].ATDescribe = "当前效果：";
        SkillInfoArr[9].LVDescribe[0] = "效果100%";
        SkillInfoArr[9].LVDescribe[1] = "效果110%";
        SkillInfoArr[9].LVDescribe[2] = "效果120%";
        SkillInfoArr[9].LVDescribe[3] = "效果130%";
        SkillInfoArr[9].LVDescribe[4] = "效果140%";
        SkillInfoArr[9].LVDescribe[5] = "效果150%";
        SkillInfoArr[9].LVDescribe[6] = "效果160%";
        SkillInfoArr[9].LVDescribe[7] = "效果170%";
        SkillInfoArr[9].LVDescribe[8] = "效果180%";
        SkillInfoArr[9].LVDescribe[9] = "效果190%";
        SkillInfoArr[9].LVDescribe[10] = "效果200%";
        //天罚
        SkillInfoArr[10].Name = "天罚";
        SkillInfoArr[10].Describe = "对全体敌人造成大量法术伤害";
        SkillInfoArr[10].PicID = 10;
        // This is the only star 3 among the class skills, and it is the same star that every
        // fragment skill gets in SetPlainSkill.
        SkillInfoArr[10].Star = 3;
        SkillInfoArr[10].AreaID = 4;
        SkillInfoArr[10].ActiveType = true;
        SkillInfoArr[10].ATDescribe = "当前效果：";
        SkillInfoArr[10].LVDescribe[0] = "效果100%";
        SkillInfoArr[10].LVDescribe[1] = "效果110%";
        SkillInfoArr[10].LVDescribe[2] = "效果120%";
        SkillInfoArr[10].LVDescribe[3] = "效果130%";
        SkillInfoArr[10].LVDescribe[4] = "效果140%";
        SkillInfoArr[10].LVDescribe[5] = "效果150%";
        SkillInfoArr[10].LVDescribe[6] = "效果160%";
        SkillInfoArr[10].LVDescribe[7] = "效果170%";
        SkillInfoArr[10].LVDescribe[8] = "效果180%";
        SkillInfoArr[10].LVDescribe[9] = "效果190%";
        SkillInfoArr[10].LVDescribe[10] = "效果200%";
        // The skills the game's skill fragments give (ShopDataInfoInner.ShopItems.cs slots
        // 1500-1554, named "X(主动)" or "X(被动)"): fragment item 100000 + skill id, as a card
        // fragment is item 10000 + card id (PackData.GetItemType: 10000-99999 card fragments,
        // 100000-199999 skill fragments), which MaxSkillNum 20000 holds. The active ones come in
        // five groups of six by the hundreds, taken as the five classes; no table names the
        // passive ones' class, so each five take one in turn.
        SetPlainSkill(5001, "星爆", true, 0);
        // For the active fragment skills, the id's hundreds digit (0 to 4) is the AreaID passed
        // last. For example, 5302 gives (5302 - 5000) / 100 = 3, so class 3. Each hundred holds
        // the six ids 01 to 06.
        SetPlainSkill(5002, "鹰爪功", true, 0);
        SetPlainSkill(5003, "炉火", true, 0);
        SetPlainSkill(5004, "侃大山", true, 0);
        SetPlainSkill(5005, "寿桃", true, 0);
        SetPlainSkill(5006, "治愈术", true, 0);
        SetPlainSkill(5101, "闷棍", true, 1);
        SetPlainSkill(5102, "鞭挞", true, 1);
        SetPlainSkill(5103, "金钱镖", true, 1);
        SetPlainSkill(5104, "穿刺攻击", true, 1);
        SetPlainSkill(5105, "高节奏", true, 1);
        SetPlainSkill(5106, "汤汁", true, 1);
        SetPlainSkill(5201, "菜刀流", true, 2);
        SetPlainSkill(5202, "雷光斩", true, 2);
        SetPlainSkill(5203, "烈焰突击", true, 2);
        SetPlainSkill(5204, "粉色风暴", true, 2);
        SetPlainSkill(5205, "算命", true, 2);
        SetPlainSkill(5206, "风水", true, 2);
        SetPlainSkill(5301, "伏魔棍法", true, 3);
        SetPlainSkill(5302, "暗杀术", true, 3);
        SetPlainSkill(5303, "炎爆术", true, 3);
        SetPlainSkill(5304, "霞光剑法", true, 3);
        SetPlainSkill(5305, "麻辣川菜", true, 3);
        SetPlainSkill(5306, "熔岩爆", true, 3);
        SetPlainSkill(5401, "讲道理", true, 4);
        SetPlainSkill(5402, "斩杀", true, 4);
        SetPlainSkill(5403, "冰冻术", true, 4);
        SetPlainSkill(5404, "五气朝元", true, 4);
        SetPlainSkill(5405, "水疗术", true, 4);
        SetPlainSkill(5406, "损人利友", true, 4);
        // Passive fragment skills pass false. Their class is (id - 15001) / 5 with integer
        // division, e.g. 15013 gives 12 / 5 = 2.
        SetPlainSkill(15001, "固体", false, 0);
        SetPlainSkill(15002, "铁骨", false, 0);
        SetPlainSkill(15003, "破防", false, 0);
        SetPlainSkill(15004, "鼓舞", false, 0);
        SetPlainSkill(15005, "勇气光环", false, 0);
        // 15006 starts the second group of five, class 1, since (15006 - 15001) / 5 = 1.
        SetPlainSkill(15006, "治愈", false, 1);
        SetPlainSkill(15007, "必闪", false, 1);
        SetPlainSkill(15008, "强击", false, 1);
        SetPlainSkill(15009, "进击", false, 1);
        SetPlainSkill(15010, "寓守于攻", false, 1);
        SetPlainSkill(15011, "强健", false, 2);
        SetPlainSkill(15012, "冲击", false, 2);
        SetPlainSkill(15013, "幸运", false, 2);
        SetPlainSkill(15014, "强健", false, 2);
        SetPlainSkill(15015, "重甲", false, 2);
        SetPlainSkill(15016, "强壮", false, 3);
        SetPlainSkill(15017, "龟息", false, 3);
        SetPlainSkill(15018, "嗜血", false, 3);
        SetPlainSkill(15019, "孤注一掷", false, 3);
        SetPlainSkill(15020, "狂暴", false, 3);
        // 15021 to 15025 close the passive list with class 4. 15025 is the highest id written, so
        // the table must reach it.
        SetPlainSkill(15021, "巨大", false, 4);
        SetPlainSkill(15022, "结实", false, 4);
        SetPlainSkill(15023, "强大", false, 4);
        SetPlainSkill(15024, "矫健", false, 4);
        SetPlainSkill(15025, "魁梧", false, 4);
    }

    /// <summary>
    /// One skill row in plain form: star 3, the highest DefaultMaxSkillStar allows, as the fragments
    /// carry the colour of the highest cards' fragments; picture and level texts stay the defaults.
    /// </summary>
    private void SetPlainSkill(int id, string name, bool active, int areaID)
    {
        // Only these four fields are written. Describe and ATDescribe, like the picture and level
        // texts, keep whatever the slot already holds.
        SkillInfoArr[id].Name = name;
        // Star is fixed at 3 for every call, so a caller cannot choose it. Because it is 0 or
        // more, it also keeps the slot.
        SkillInfoArr[id].Star = 3;
        // areaID is stored as given, with no range check; the calls above pass 0 to 4.
        SkillInfoArr[id].AreaID = areaID;
        // active becomes ActiveType: true for 5001-5406, false for 15001-15025.
        SkillInfoArr[id].ActiveType = active;
    }
}
