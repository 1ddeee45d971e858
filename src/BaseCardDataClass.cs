/*
 * Holds a card's fixed data as plain serializable fields. The fields cover its identity, level
 * range, price and resource use, a base value and a float factor for each stat, and the IDs of
 * four skills. SetData refills an existing instance in place from another one, so holders of the
 * reference see the new values.
 */
using System;

[Serializable]
public class BaseCardDataClass
{
    public string Name;
    public int ID;
    public string ShowName;
    public int Type;
    public int Star;
    public int StartLevel;
    public int MaxLevel;
    public int Price;
    public int Exp;
    public int ResUse;
    public int BaseHP;
    public int BaseAttack;
    public int BaseMagic;
    public int BaseDefense;
    public int BaseResist;
    public int BaseCritRate;
    public int BaseCritResistRate;
    public int BaseHitRate;
    public int BaseDodgeRate;
    public int BaseHeal;
    public float HpFactor;
    public float AttackFactor;
    public float MagicFactor;
    public float DefenseFactor;
    public float ResistFactor;
    public float CritRateFactor;
    public float CritResistRateFactor;
    public float HitRateFactor;
    public float DodgeRateFactor;
    public float HealFactor;
    /// <summary>
    /// The four skill IDs are what CardData passes to SkillManager.GetSkillData to find the
    /// matching skill objects.
    /// </summary>
    public int AttackSkillID;
    public int SpellSkillID;
    public int TeamSkillID;
    public int SpecialSkillID;

    /// <summary>
    /// Only the two strings need setting, so that they start empty rather than null; every numeric
    /// field starts at zero.
    /// </summary>
    public BaseCardDataClass()
    {
        Name = string.Empty;
        ShowName = string.Empty;
    }

    /// <summary>
    /// Copies each field one by one from cardBase. A field added to the class must also be added
    /// here, or SetData leaves it unchanged. cardBase must not be null, because the first read
    /// would throw.
    /// </summary>
    public virtual void SetData(BaseCardDataClass cardBase)
    {
        Name = cardBase.Name;
        ID = cardBase.ID;
        ShowName = cardBase.ShowName;
        Type = cardBase.Type;
        Star = cardBase.Star;
        StartLevel = cardBase.StartLevel;
        MaxLevel = cardBase.MaxLevel;
        Price = cardBase.Price;
        Exp = cardBase.Exp;
        ResUse = cardBase.ResUse;
        BaseHP = cardBase.BaseHP;
        BaseAttack = cardBase.BaseAttack;
        BaseMagic = cardBase.BaseMagic;
        BaseDefense = cardBase.BaseDefense;
        BaseResist = cardBase.BaseResist;
        BaseCritRate = cardBase.BaseCritRate;
        BaseCritResistRate = cardBase.BaseCritResistRate;
        BaseHitRate = cardBase.BaseHitRate;
        BaseDodgeRate = cardBase.BaseDodgeRate;
        BaseHeal = cardBase.BaseHeal;
        HpFactor = cardBase.HpFactor;
        AttackFactor = cardBase.AttackFactor;
        MagicFactor = cardBase.MagicFactor;
        DefenseFactor = cardBase.DefenseFactor;
        ResistFactor = cardBase.ResistFactor;
        CritRateFactor = cardBase.CritRateFactor;
        CritResistRateFactor = cardBase.CritResistRateFactor;
        HitRateFactor = cardBase.HitRateFactor;
        DodgeRateFactor = cardBase.DodgeRateFactor;
        HealFactor = cardBase.HealFactor;
        AttackSkillID = cardBase.AttackSkillID;
        SpellSkillID = cardBase.SpellSkillID;
        TeamSkillID = cardBase.TeamSkillID;
        SpecialSkillID = cardBase.SpecialSkillID;
    }
}
