/*
 * Holds one card: its fixed data in BaseData, four skill objects, voice IDs, and three picture
 * layers (card, effect and front). Each layer has parallel arrays of names, textures, zero points
 * and sizes. The picture getters look a texture up by index, either from the asset store by bare
 * name or from Resources under a folder picked by index. A failed hero lookup passes to the
 * matching enemy getter, which tries the monster folders. checkMgr finds the card and skill
 * managers on first use, and three methods keep the skill IDs and the skill objects in step in one
 * direction or the other.
 */
using System;
using UnityEngine;

[Serializable]
public class CardData : MonoBehaviour
{
    /// <summary>
    /// Both managers are cached by checkMgr and looked up again whenever the cached value tests
    /// false.
    /// </summary>
    private CardManager _CardManager;
    private SkillManager _SkillManager;
    public BaseCardDataClass BaseData;
    public GameObject CardObject;
    public GameObject ModelObject;
    public SkillData AttackSkill;
    public SkillData SpellSkill;
    public SkillData TeamSkill;
    public SkillData SpecialSkill;
    public CardVoiceInfo Voice;
    /// <summary>
    /// Slots 2 and 3 are returned as they are when set, so a texture assigned here overrides
    /// loading for those indices.
    /// </summary>
    public Texture2D[] CardPicArr;
    public string[] CardPicNameArr;
    public Vector2[] CardZeroPosArr;
    public Vector2[] CardSizeArr;
    public Texture2D[] CardEffectPicArr;
    public string[] CardEffectPicNameArr;
    public Vector2[] CardEffectZeroPosArr;
    public Vector2[] CardEffectSizeArr;
    public Texture2D[] CardFrontPicArr;
    public string[] CardFrontPicNameArr;
    public Vector2[] CardFrontZeroPosArr;
    public Vector2[] CardFrontSizeArr;

    public CardData()
    {
        BaseData = new BaseCardDataClass();
        // Twenty voice slots, each starting at -1.
        Voice = new CardVoiceInfo(20);
    }

    /// <summary>
    /// Indices 0 to 3 each map to a hero folder. A valid index above 3 loads the bare name as a
    /// Resources path. An index outside the name array gives null.
    /// </summary>
    public Texture2D GetCardPicArr(int num)
    {
        if (num < 0 || num >= CardPicNameArr.Length)
        {
            return null;
        }

        var text = CardPicNameArr[num];
        checkMgr();
        Texture2D texture2D = null;
        // The asset store is used only when the card manager exists, has UseAsset set and
        // ResManager allows "card" assets. The enemy getter checks the same thing and asks the
        // store for the same name again, so the monster folders are tried only on the Resources
        // path.
        if (_CardManager && _CardManager.UseAsset
                         && ResManager.GetRes().CheckUseAsset("card"))
        {
            texture2D =
                ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_CARD, text) as Texture2D;
        }
        else
        {
            if (num == 0)
            {
                text = $"card/old/英雄卡牌/英雄全身/{text}";
            }

            if (num == 1)
            {
                text = $"card/old/英雄卡牌/主角半身/{text}";
            }

            if (num == 2)
            {
                // CardPicArr must not be null here, as it is after InitCardName.
                if (CardPicArr.Length > 2 && CardPicArr[2])
                {
                    return CardPicArr[2];
                }

                text = $"card/old/英雄卡牌/新英雄卡牌/{text}";
            }

            if (num == 3)
            {
                if (CardPicArr.Length > 3 && CardPicArr[3])
                {
                    return CardPicArr[3];
                }

                // With no texture of its own for slot 3, index 3 uses the slot 2 texture before
                // anything is loaded.
                if (CardPicArr.Length > 2 && CardPicArr[2])
                {
                    return CardPicArr[2];
                }

                text = $"card/old/英雄卡牌/主角副本头像/{text}";
            }

            // Resources.Load gives null when the path is missing, and that case passes on to the
            // enemy lookup below.
            texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
        }

        if (!texture2D)
        {
            texture2D = GetEnemyCardPicArr(num);
        }

        return texture2D;
    }

    /// <summary>
    /// Follows the same steps as GetCardPicArr but uses the monster folders and has no further
    /// fallback.
    /// </summary>
    public Texture2D GetEnemyCardPicArr(int num)
    {
        if (num < 0 || num >= CardPicNameArr.Length)
        {
            return null;
        }

        var text = CardPicNameArr[num];
        checkMgr();
        if (_CardManager && _CardManager.UseAsset
                         && ResManager.GetRes().CheckUseAsset("card"))
        {
            return
                ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_CARD, text) as Texture2D;
        }

        if (num == 0)
        {
            text = $"card/old/怪物BOSS卡/怪物正式版全身/{text}";
        }

        if (num == 1)
        {
            text = $"card/old/怪物BOSS卡/怪物半身/{text}";
        }

        if (num == 2)
        {
            if (CardPicArr.Length > 2 && CardPicArr[2])
            {
                return CardPicArr[2];
            }

            text = $"card/old/怪物BOSS卡/怪物头像/{text}";
        }

        if (num == 3)
        {
            if (CardPicArr.Length > 3 && CardPicArr[3])
            {
                return CardPicArr[3];
            }

            if (CardPicArr.Length > 2 && CardPicArr[2])
            {
                return CardPicArr[2];
            }

            text = $"card/old/怪物BOSS卡/怪物副本头像/{text}";
        }

        return Resources.Load(text, typeof(Texture2D)) as Texture2D;
    }

    /// <summary>
    /// On the Resources path, indices 2 and 3 always give null. Only full-body and half-body effect
    /// layers exist.
    /// </summary>
    public Texture2D GetCardEffectPicArr(int num)
    {
        if (num < 0 || num >= CardEffectPicNameArr.Length)
        {
            return null;
        }

        var text = CardEffectPicNameArr[num];
        checkMgr();
        Texture2D texture2D = null;
        if (_CardManager && _CardManager.UseAsset
                         && ResManager.GetRes().CheckUseAsset("card"))
        {
            texture2D =
                ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_CARD, text) as Texture2D;
        }
        else
        {
            if (num == 0)
            {
                text = $"card/old/英雄卡牌/英雄全身/{text}";
            }

            if (num == 1)
            {
                text = $"card/old/英雄卡牌/主角半身/{text}";
            }

            if (num == 2)
            {
                return null;
            }

            if (num == 3)
            {
                return null;
            }

            texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
            // A missing full-body effect is tried again in the half-body folder. The name X_effect
            // is looked up under the full-body folder first and then under the half-body folder.
            if (!texture2D && num == 0)
            {
                text = $"card/old/英雄卡牌/主角半身/{CardEffectPicNameArr[num]}";
                texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
            }
        }

        if (!texture2D)
        {
            texture2D = GetEnemyCardEffectPicArr(num);
        }

        return texture2D;
    }

    /// <summary>
    /// The monster-folder version of GetCardEffectPicArr, with the same retry from full body to
    /// half body for index 0.
    /// </summary>
    public Texture2D GetEnemyCardEffectPicArr(int num)
    {
        if (num < 0 || num >= CardEffectPicNameArr.Length)
        {
            return null;
        }

        var text = CardEffectPicNameArr[num];
        checkMgr();
        if (_CardManager && _CardManager.UseAsset
                         && ResManager.GetRes().CheckUseAsset("card"))
        {
            return
                ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_CARD, text) as Texture2D;
        }

        if (num == 0)
        {
            text = $"card/old/怪物BOSS卡/怪物正式版全身/{text}";
        }

        if (num == 1)
        {
            text = $"card/old/怪物BOSS卡/怪物半身/{text}";
        }

        if (num == 2)
        {
            return null;
        }

        if (num == 3)
        {
            return null;
        }

        var texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
        if (!texture2D && num == 0)
        {
            text = $"card/old/怪物BOSS卡/怪物半身/{CardEffectPicNameArr[num]}";
            texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
        }

        return texture2D;
    }

    /// <summary>
    /// Follows the same steps as GetCardEffectPicArr, but reads the front-layer names.
    /// </summary>
    public Texture2D GetCardFrontPicArr(int num)
    {
        if (num < 0 || num >= CardFrontPicNameArr.Length)
        {
            return null;
        }

        var text = CardFrontPicNameArr[num];
        checkMgr();
        Texture2D texture2D = null;
        if (_CardManager && _CardManager.UseAsset
                         && ResManager.GetRes().CheckUseAsset("card"))
        {
            texture2D =
                ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_CARD, text) as Texture2D;
        }
        else
        {
            if (num == 0)
            {
                text = $"card/old/英雄卡牌/英雄全身/{text}";
            }

            if (num == 1)
            {
                text = $"card/old/英雄卡牌/主角半身/{text}";
            }

            if (num == 2)
            {
                return null;
            }

            if (num == 3)
            {
                return null;
            }

            texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
            if (!texture2D && num == 0)
            {
                text = $"card/old/英雄卡牌/主角半身/{CardFrontPicNameArr[num]}";
                texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
            }
        }

        if (!texture2D)
        {
            texture2D = GetEnemyCardFrontPicArr(num);
        }

        return texture2D;
    }

    /// <summary>
    /// The monster-folder version of GetCardFrontPicArr.
    /// </summary>
    public Texture2D GetEnemyCardFrontPicArr(int num)
    {
        if (num < 0 || num >= CardFrontPicNameArr.Length)
        {
            return null;
        }

        var text = CardFrontPicNameArr[num];
        checkMgr();
        if (_CardManager && _CardManager.UseAsset
                         && ResManager.GetRes().CheckUseAsset("card"))
        {
            return
                ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_CARD, text) as Texture2D;
        }

        if (num == 0)
        {
            text = $"card/old/怪物BOSS卡/怪物正式版全身/{text}";
        }

        if (num == 1)
        {
            text = $"card/old/怪物BOSS卡/怪物半身/{text}";
        }

        if (num == 2)
        {
            return null;
        }

        if (num == 3)
        {
            return null;
        }

        var texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
        if (!texture2D && num == 0)
        {
            text = $"card/old/怪物BOSS卡/怪物半身/{CardFrontPicNameArr[num]}";
            texture2D = Resources.Load(text, typeof(Texture2D)) as Texture2D;
        }

        return texture2D;
    }

    /// <summary>
    /// Replaces all four skill objects with whatever the skill manager returns for the stored IDs,
    /// even when a skill object was already set.
    /// </summary>
    public void UpdateResFromBaseData()
    {
        checkMgr();
        AttackSkill = _SkillManager.GetSkillData(BaseData.AttackSkillID);
        SpellSkill = _SkillManager.GetSkillData(BaseData.SpellSkillID);
        TeamSkill = _SkillManager.GetSkillData(BaseData.TeamSkillID);
        SpecialSkill = _SkillManager.GetSkillData(BaseData.SpecialSkillID);
    }

    /// <summary>
    /// Goes the other way: a set skill object writes its ID, and a missing one leaves the stored ID
    /// as it is. The voice info is then replaced with twenty fresh -1 slots, which drops any voice
    /// IDs set before.
    /// </summary>
    public void UpdateBaseDataFromRes()
    {
        checkMgr();
        if (AttackSkill)
        {
            BaseData.AttackSkillID = AttackSkill.BaseData.ID;
        }

        if (SpellSkill)
        {
            BaseData.SpellSkillID = SpellSkill.BaseData.ID;
        }

        if (TeamSkill)
        {
            BaseData.TeamSkillID = TeamSkill.BaseData.ID;
        }

        if (SpecialSkill)
        {
            BaseData.SpecialSkillID = SpecialSkill.BaseData.ID;
        }

        Voice = new CardVoiceInfo(20);
    }

    /// <summary>
    /// Names the card's pictures after its resource name, BaseData.Name (the name of its object
    /// under "Cards"). The four card pictures share that name, as GetCardPicArr looks each up in
    /// its own folder (full body, half body, head, dungeon head); the effect and front layers of the
    /// full and half body are the files "name_effect" and "name_front". With onlyUseResName the
    /// card keeps to its own pictures and has no effect or front layer. Names already set are kept
    /// unless refresh is on; naming anew drops the pictures loaded so far and the sizes and zero
    /// points, which fall back to the defaults (zero).
    /// </summary>
    public void InitCardName(bool refresh, bool onlyUseResName)
    {
        if (!refresh && CardPicNameArr != null && CardPicNameArr.Length > 0)
        {
            return;
        }

        string resName = BaseData.Name;
        CardPicNameArr = new string[] { resName, resName, resName, resName };
        CardPicArr = new Texture2D[CardPicNameArr.Length];
        CardZeroPosArr = new Vector2[CardPicNameArr.Length];
        CardSizeArr = new Vector2[CardPicNameArr.Length];

        if (onlyUseResName)
        {
            // With empty name arrays, every effect and front getter returns null through its
            // bounds check.
            CardEffectPicNameArr = new string[0];
            CardFrontPicNameArr = new string[0];
        }
        else
        {
            CardEffectPicNameArr = new string[] { resName + "_effect", resName + "_effect" };
            CardFrontPicNameArr = new string[] { resName + "_front", resName + "_front" };
        }

        CardEffectPicArr = new Texture2D[CardEffectPicNameArr.Length];
        CardEffectZeroPosArr = new Vector2[CardEffectPicNameArr.Length];
        CardEffectSizeArr = new Vector2[CardEffectPicNameArr.Length];
        CardFrontPicArr = new Texture2D[CardFrontPicNameArr.Length];
        CardFrontZeroPosArr = new Vector2[CardFrontPicNameArr.Length];
        CardFrontSizeArr = new Vector2[CardFrontPicNameArr.Length];
    }

    /// <summary>
    /// For each slot, a set skill object wins and writes its ID into BaseData. An empty slot is
    /// filled by looking up its ID, if the skill manager was found. The early return only skips the
    /// last lookup.
    /// </summary>
    [ContextMenu("Update Skill Data")]
    public void GUIUpdateSkillData()
    {
        checkMgr();
        if (AttackSkill)
        {
            BaseData.AttackSkillID = AttackSkill.BaseData.ID;
        }
        else if (_SkillManager)
        {
            AttackSkill = _SkillManager.GetSkillData(BaseData.AttackSkillID);
        }

        if (SpellSkill)
        {
            BaseData.SpellSkillID = SpellSkill.BaseData.ID;
        }
        else if (_SkillManager)
        {
            SpellSkill = _SkillManager.GetSkillData(BaseData.SpellSkillID);
        }

        if (TeamSkill)
        {
            BaseData.TeamSkillID = TeamSkill.BaseData.ID;
        }
        else if (_SkillManager)
        {
            TeamSkill = _SkillManager.GetSkillData(BaseData.TeamSkillID);
        }

        if (SpecialSkill)
        {
            BaseData.SpecialSkillID = SpecialSkill.BaseData.ID;
            return;
        }

        if (_SkillManager)
        {
            SpecialSkill = _SkillManager.GetSkillData(BaseData.SpecialSkillID);
        }
    }

    /// <summary>
    /// The scene must hold objects named Cards and Skills; GameObject.Find returns null otherwise,
    /// and the GetComponent call on it throws. Unity's bool test also catches a cached manager that
    /// has been destroyed.
    /// </summary>
    public void checkMgr()
    {
        if (!_CardManager)
        {
            _CardManager = GameObject.Find("Cards").GetComponent(typeof(CardManager)) as CardManager;
        }

        if (!_SkillManager)
        {
            _SkillManager = GameObject.Find("Skills").GetComponent(typeof(SkillManager)) as SkillManager;
        }
    }

    public void Main() { }
}
