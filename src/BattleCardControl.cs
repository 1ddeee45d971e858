/*
 * Drives one battle card from its data to its on-screen behaviour. PrepareData reads the card's
 * stats, textures and linked scene objects (animation, HP bar, SP bar) and parks the card at
 * FadePosition. InitCard then shows the card, but only when the battle state matches CardStat: it
 * applies textures with computed scale and offset, fills the action slots and starts the HP and SP
 * bars. Later, the AddHP and SetSP coroutines change health and power, updating the per-side power
 * totals held by BattleCore and spawning gold. PlayAction starts a there-and-back move that Update
 * advances each frame through CheckScale. Positions below 7 belong to the first side and all
 * others to the second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable()]
public class BattleCardControl : MonoBehaviour
{
    /// <summary>
    /// Passed to GetFramePic together with CardStar to choose the frame texture.
    /// </summary>
    public int DefaultFrameType = default(int);
    /// <summary>
    /// Combined identifier from PrepareData: the last three digits are CardID and the rest is Boss,
    /// so 3025 gives CardID 25 and Boss 3.
    /// </summary>
    public int DataCardID = default(int);
    public int Boss = default(int);
    public int CardPos = default(int);
    public int CardID = default(int);
    /// <summary>
    /// CardStar, CardArea and CardClass stay -1 unless PrepareData receives a cardInfo array.
    /// </summary>
    public int CardStar = -1;
    public int CardArea = -1;
    public int CardClass = -1;
    /// <summary>
    /// Action ids, one per action slot. InitCard copies them into ActData, and ProcessPowerValue
    /// halves attack instead of clearing it when there is more than one entry.
    /// </summary>
    public UnityScript.Lang.Array CardArrange = null;
    public int MaxHP = default(int);
    /// <summary>
    /// The hp value given to PrepareData. When cardInfo sets a larger MaxHP, InitCard lowers the
    /// bar by the difference.
    /// </summary>
    int InitHP = default(int);
    /// <summary>
    /// Starting SP. A value above zero is applied through SetSP at the end of InitCard.
    /// </summary>
    int InitPower = default(int);
    int InitPLevel = default(int);
    /// <summary>
    /// InitCard shows the card only when its nowStat equals this value. It is also part of the
    /// scene object names looked up in PrepareData.
    /// </summary>
    public int CardStat = default(int);
    public Vector3 OrigPosition = new Vector3(0, 0, 0);
    public Vector3 FadePosition = new Vector3(0, 0, 0);
    /// <summary>
    /// Capacity of the SP bar. SetSP's rage thresholds of 10 and 20 are measured against it.
    /// </summary>
    public int MaxSP = 20;
    /// <summary>
    /// Base attack and defense from powerInfo. The Now values track what this card currently
    /// contributes to its side's totals in BattleCore.
    /// </summary>
    public int PowerAttack = default(int);
    public int PowerDefense = default(int);
    public int NowPowerAttack = default(int);
    public int NowPowerDefense = default(int);
    /// <summary>
    /// False until InitCard succeeds. AddHP, SetSP and CheckScale do nothing while it is false.
    /// </summary>
    public bool CardInvoked = default(bool);
    public Texture2D CardTexture = null;
    /// <summary>
    /// Each texture layer has three vectors: a default display size from CardManager, the size of
    /// the art, and a zero position. InitCard turns them into a texture scale and offset.
    /// </summary>
    public Vector2 CardDefaultSize = new Vector2(0, 0);
    public Vector2 CardSize = new Vector2(0, 0);
    public Vector2 CardZeroPos = new Vector2(0, 0);
    public Texture2D CardEffectTexture = null;
    public Vector2 CardEffectDefaultSize = new Vector2(0, 0);
    public Vector2 CardEffectSize = new Vector2(0, 0);
    public Vector2 CardEffectZeroPos = new Vector2(0, 0);
    public Texture2D CardFrontTexture = null;
    public Vector2 CardFrontDefaultSize = new Vector2(0, 0);
    public Vector2 CardFrontSize = new Vector2(0, 0);
    public Vector2 CardFrontZeroPos = new Vector2(0, 0);
    public Texture2D CardFullTexture = null;
    public Vector2 CardFullDefaultSize = new Vector2(0, 0);
    public Vector2 CardFullSize = new Vector2(0, 0);
    public Vector2 CardFullZeroPos = new Vector2(0, 0);
    public Texture2D CardFullEffectTexture = null;
    public Vector2 CardFullEffectDefaultSize = new Vector2(0, 0);
    public Vector2 CardFullEffectSize = new Vector2(0, 0);
    public Vector2 CardFullEffectZeroPos = new Vector2(0, 0);
    public Texture2D CardFullFrontTexture = null;
    public Vector2 CardFullFrontDefaultSize = new Vector2(0, 0);
    public Vector2 CardFullFrontSize = new Vector2(0, 0);
    public Vector2 CardFullFrontZeroPos = new Vector2(0, 0);
    public Texture2D CardBackTexture = null;
    public Texture2D CardFrameTexture = null;
    public Texture2D CardClassTexture = null;
    public GameObject CardAnimationObject = null;
    public GameObject HpObject = null;
    public GameObject SpObject = null;
    public GameObject ModelObject = null;
    public GameObject BattleModel = null;
    public BattleCardAnimationControl CardAnimationControl = null;
    public BattleHpControl HpControl = null;
    public BattleHpControl SpControl = null;
    public BattleCore Battle = null;
    public bool UseGoldObject = default(bool);
    /// <summary>
    /// Local scale captured at the end of InitCard, after any boss scaling. CheckScale uses it as
    /// the base that Battle.CountScale adjusts.
    /// </summary>
    Vector3 OrginLocalScale = default(Vector3);
    /// <summary>
    /// Movement state shared by SetDestAction, which sets it, and CheckScale, which reads it each
    /// frame to interpolate from StartPos to DestPos over MoveLastTime seconds.
    /// </summary>
    bool UseDestPos = default(bool);
    Vector3 DestPos = new Vector3(0, 0, 0);
    float StartDestTime = default(float);
    Vector3 StartPos = new Vector3(0, 0, 0);
    float MoveLastTime = default(float);
    /// <summary>
    /// Home local position captured by InitCard. Every move returns to it, and its z is kept for
    /// move targets.
    /// </summary>
    Vector3 OrigLocalPosition = new Vector3(0, 0, 0);
    /// <summary>
    /// Timing and offsets for the attack move, in world units and seconds.
    /// </summary>
    public float MoveDeltaYPos = 20f;
    public float MoveGoDeltaTime = 0.5f;
    public float MoveStayTime = 0.5f;
    public float MoveBackDeltaTime = 0.5f;
    public float MoveCombineStayTime = 2f;
    /// <summary>
    /// Spawns a gold coin when a second-side card takes a heavy hit. This needs all of: battle
    /// state 1, UseGoldObject set, CardPos above 6, and damage of at least 10% of MaxHP. With MaxHP
    /// 200, an addNum of -15 fails (15 &lt; 20) and -25 passes. Any positive addNum (healing)
    /// always fails.
    /// </summary>
    public virtual void CreateGold(int addNum)
    {
        int num = default(int);
        num = UnityScript.Lang.UnityBuiltins.parseInt(Battle.GetStat());
        UnityEngine.GameObject goldobj = default(UnityEngine.GameObject);
        UnityEngine.GameObject goldObject = default(UnityEngine.GameObject);
        UnityEngine.Vector3 pos = default(UnityEngine.Vector3);
        BattleGold bg = default(BattleGold);
        if ((num != 1) || !(UseGoldObject))
        {
            return;
        }
        if (((-1 * addNum) < (0.1f * MaxHP)) || (CardPos <= 6))
        {
            return;
        }
        // Clones a scene object named "Gold" as a template. If no such object exists, no coin
        // appears.
        goldobj = UnityEngine.GameObject.Find("Gold");
        if (goldobj != null)
        {
            goldObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(goldobj);
            goldObject.name = ("gold coin");
            goldObject.transform.parent = Battle.BattleRootObj.transform;
            goldObject.transform.localPosition = transform.localPosition;
            pos = goldObject.transform.localPosition;
            // Pushes the coin 5 units along local z from the card's position.
            pos.z = (goldObject.transform.localPosition.z + 5);
            goldObject.transform.localPosition = pos;
            bg = ((BattleGold)goldObject.GetComponent(typeof(BattleGold)));
            if (bg != null)
            {
                // The coin's value counting runs as a coroutine owned by this card.
                StartCoroutine_Auto(bg.AddValue(addNum, Battle));
            }
        }
    }
    /// <summary>
    /// Keeps BattleCore's side totals in step with this card: index 0 holds attack and index 1
    /// holds defense. With src true the card has spent attack; with src false its defense is
    /// recomputed from current HP. The turn argument is not read.
    /// </summary>
    public virtual void ProcessPowerValue(bool src, int turn)
    {
        int NowDefense = default(int);
        int AddDef = default(int);
        if (src)
        {
            // With more than one arranged action, only half of PowerAttack is spent each time,
            // truncated to an int (15 gives 7). Otherwise all of it is spent and NowPowerAttack
            // drops to 0.
            if (CardArrange.length > 1)
            {
                NowPowerAttack = (NowPowerAttack - UnityScript.Lang.UnityBuiltins.parseInt((PowerAttack * 0.5f)));
                if (CardPos < 7)
                {
                    Battle.FirstPowerValues[0] = (Battle.FirstPowerValues[0] - UnityScript.Lang.UnityBuiltins.parseInt((PowerAttack * 0.5f)));
                }
                else
                {
                    Battle.SecondPowerValues[0] = (Battle.SecondPowerValues[0] - UnityScript.Lang.UnityBuiltins.parseInt((PowerAttack * 0.5f)));
                }
            }
            else
            {
                NowPowerAttack = 0;
                if (CardPos < 7)
                {
                    Battle.FirstPowerValues[0] = (Battle.FirstPowerValues[0] - PowerAttack);
                }
                else
                {
                    Battle.SecondPowerValues[0] = (Battle.SecondPowerValues[0] - PowerAttack);
                }
            }
        }
        else
        {
            NowDefense = 0;
            // Defense scales with remaining health, rounded down. At HP 50 of 100 with
            // PowerDefense 30 this gives 15; if NowPowerDefense was 30, AddDef is -15, and the
            // side total drops by 15.
            NowDefense = UnityEngine.Mathf.FloorToInt((((1.0f * HpControl.HP) / HpControl.MaxHP) * PowerDefense));
            AddDef = UnityScript.Lang.UnityBuiltins.parseInt((NowDefense - NowPowerDefense));
            if (CardPos < 7)
            {
                Battle.FirstPowerValues[1] = (Battle.FirstPowerValues[1] + AddDef);
            }
            else
            {
                Battle.SecondPowerValues[1] = (Battle.SecondPowerValues[1] + AddDef);
            }
            // At zero health the card's remaining attack leaves the side total. NowPowerAttack
            // is then cleared, so a second call at zero health subtracts nothing more.
            if (HpControl.HP <= 0)
            {
                if (CardPos < 7)
                {
                    Battle.FirstPowerValues[0] = (Battle.FirstPowerValues[0] - NowPowerAttack);
                }
                else
                {
                    Battle.SecondPowerValues[0] = (Battle.SecondPowerValues[0] - NowPowerAttack);
                }
                NowPowerAttack = 0;
            }
            NowPowerDefense = NowDefense;
        }
    }
    /// <summary>
    /// Coroutine that changes health by addNum (negative means damage) after delayTime, records the
    /// bonus score, and then updates gold and power. It does nothing before InitCard has run.
    /// </summary>
    public virtual IEnumerator AddHP(int addNum, float delayTime, int effectType, int addScore)
    {
        int leftHP = default(int);
        if (!(CardInvoked))
        {
            yield break;
        }
        yield return new WaitForSeconds(delayTime);
        Battle.BonusScoreOnAdd = UnityScript.Lang.UnityBuiltins.parseInt(addScore);
        Battle.BonusScore = (Battle.BonusScore + addScore);
        // The card may have been destroyed during the wait. A destroyed Unity object compares
        // equal to null, so this skips the update in that case.
        if ((this != null) 
                    && (gameObject != null))
        {
            // CreateGold and ProcessPowerValue run before the effectType-1 handling, so the
            // defense update sees HP right after addNum is applied.
            leftHP = UnityScript.Lang.UnityBuiltins.parseInt(HpControl.AddHP(addNum));
            CreateGold(addNum);
            ProcessPowerValue(false, -1);
            // effectType 1 removes the card. Any positive value returned by HpControl.AddHP is
            // applied back as a negative amount, a hint is set, a kill is counted for the second
            // side, and the object is destroyed after 0.5 seconds.
            if (effectType == 1)
            {
                if (leftHP > 0)
                {
                    HpControl.AddHP(-1 * leftHP);
                }
                // A hint is written only while Battle.Hint is below 10. Position 2 gives 11, other
                // first-side positions give 12, position 8 gives 13, and any other second-side
                // position gives 14.
                if (Battle.Hint < 10)
                {
                    if (CardPos == 2)
                    {
                        Battle.Hint = UnityScript.Lang.UnityBuiltins.parseInt(11);
                    }
                    else if (CardPos < 7)
                    {
                        Battle.Hint = UnityScript.Lang.UnityBuiltins.parseInt(12);
                    }
                    else if (CardPos == 8)
                    {
                        Battle.Hint = UnityScript.Lang.UnityBuiltins.parseInt(13);
                    }
                    else
                    {
                        Battle.Hint = UnityScript.Lang.UnityBuiltins.parseInt(14);
                    }
                }
                if (CardPos > 6)
                {
                    Battle.KillNum = (Battle.KillNum + 1);
                }
                UnityEngine.Object.Destroy(gameObject, 0.5f);
            }
        }
    }
    /// <summary>
    /// Coroutine that sets the SP bar to setNum after delayTime and picks a rage level from the
    /// value it returns: below 10 gives 0, 10 to 19 gives 1, and 20 or more gives 2. It does
    /// nothing before InitCard.
    /// </summary>
    public virtual IEnumerator SetSP(int setNum, float delayTime)
    {
        int leftSP = default(int);
        if (!(CardInvoked))
        {
            yield break;
        }
        yield return new WaitForSeconds(delayTime);
        // Same check as in AddHP: skip if the object was destroyed during the wait.
        if ((this != null) 
                    && (gameObject != null))
        {
            leftSP = UnityScript.Lang.UnityBuiltins.parseInt(SpControl.SetHP(setNum));
            if (leftSP < 10)
            {
                CardAnimationControl.SetRage(0);
            }
            else if (leftSP < 20)
            {
                CardAnimationControl.SetRage(1);
            }
            else
            {
                CardAnimationControl.SetRage(2);
            }
        }
    }
    /// <summary>
    /// First step of a card's life, and it must run before InitCard. It copies stats, loads the
    /// textures for every layer, resolves the animation, HP and SP objects by name, and leaves the
    /// card parked at FadePosition with CardInvoked false.
    /// </summary>
    public virtual void PrepareData(BattleCore btCore, CardDataInfo infoMgr, int cardPos, int cardID, UnityScript.Lang.Array cardInfo, UnityScript.Lang.Array powerInfo, int hp, int cardStat, UnityEngine.Vector3 origPos, UnityEngine.Vector3 fadePos)
    {
        CardPos = UnityScript.Lang.UnityBuiltins.parseInt(cardPos);
        DataCardID = UnityScript.Lang.UnityBuiltins.parseInt(cardID);
        // Splits the combined id, for example 3025 into CardID 25 and Boss 3. The art is looked up
        // by CardID alone, so boss levels share a card's art.
        CardID = UnityScript.Lang.UnityBuiltins.parseInt((DataCardID % 1000));
        Boss = UnityScript.Lang.UnityBuiltins.parseInt(UnityScript.Lang.UnityBuiltins.parseInt(((DataCardID - CardID) / 1000)));
        MaxHP = UnityScript.Lang.UnityBuiltins.parseInt(hp);
        InitHP = UnityScript.Lang.UnityBuiltins.parseInt(hp);
        CardStat = UnityScript.Lang.UnityBuiltins.parseInt(cardStat);
        OrigPosition = new UnityEngine.Vector3(origPos.x, origPos.y, origPos.z);
        FadePosition = new UnityEngine.Vector3(fadePos.x, fadePos.y, fadePos.z);
        Battle = btCore;
        UnityEngine.GameObject cdmgobj = default(UnityEngine.GameObject);
        CardManager cm = default(CardManager);
        UnityEngine.GameObject gobj = default(UnityEngine.GameObject);
        CardData cardInfoCtrler = default(CardData);
        UnityEngine.Transform hpRootTransform = default(UnityEngine.Transform);
        PowerAttack = UnityScript.Lang.UnityBuiltins.parseInt(0);
        PowerDefense = UnityScript.Lang.UnityBuiltins.parseInt(0);
        // powerInfo needs at least two entries (attack, defense). Otherwise PowerAttack and
        // PowerDefense stay 0.
        if ((powerInfo != null) 
                    && (powerInfo.length >= 2))
        {
            PowerAttack = System.Convert.ToInt32(powerInfo[0]);
            NowPowerAttack = System.Convert.ToInt32(powerInfo[0]);
            PowerDefense = System.Convert.ToInt32(powerInfo[1]);
            NowPowerDefense = System.Convert.ToInt32(powerInfo[1]);
        }
        // Looks up the CardManager through an object name held by BattleCore, then finds the
        // card's data object by CardID.
        cdmgobj = UnityEngine.GameObject.Find(Battle.GameCardManagerObjectName);
        cm = ((CardManager)cdmgobj.GetComponent(typeof(CardManager)));
        gobj = cm.GetCardObject(CardID);
        cardInfoCtrler = ((CardData)gobj.GetComponent(typeof(CardData)));
        // With three or more picture names, index 1 is the battle texture and index 0 is the full
        // texture. Each size or zero position is copied only if its array is long enough;
        // otherwise the earlier value, zero by default, stays, and InitCard treats zero as no
        // scaling or offset.
        if (cardInfoCtrler.CardPicNameArr.Length >= 3)
        {
            CardTexture = cardInfoCtrler.GetCardPicArr(1);
            if (cardInfoCtrler.CardSizeArr.Length > 1)
            {
                CardSize = cardInfoCtrler.CardSizeArr[1];
            }
            if (cardInfoCtrler.CardZeroPosArr.Length > 1)
            {
                CardZeroPos = cardInfoCtrler.CardZeroPosArr[1];
            }
            if (cm.DefaultCardSizeArr.Length > 1)
            {
                CardDefaultSize = cm.DefaultCardSizeArr[1];
            }
            CardFullTexture = cardInfoCtrler.GetCardPicArr(0);
            if (cardInfoCtrler.CardSizeArr.Length > 0)
            {
                CardFullSize = cardInfoCtrler.CardSizeArr[0];
            }
            if (cardInfoCtrler.CardZeroPosArr.Length > 0)
            {
                CardFullZeroPos = cardInfoCtrler.CardZeroPosArr[0];
            }
            if (cm.DefaultCardSizeArr.Length > 0)
            {
                CardFullDefaultSize = cm.DefaultCardSizeArr[0];
            }
        }
        else
        {
            // Without enough picture names, the renderer's own main texture serves as both the
            // battle and the full texture, and sizes keep their earlier values.
            CardTexture = gobj.GetComponent<Renderer>().material.mainTexture as Texture2D;
            CardFullTexture = CardTexture;
        }
        // Effect and front layers each need at least two picture names. Otherwise both their
        // textures are nulled, which makes InitCard hide those objects.
        if (cardInfoCtrler.CardEffectPicNameArr.Length >= 2)
        {
            CardEffectTexture = cardInfoCtrler.GetCardEffectPicArr(1);
            if (cardInfoCtrler.CardEffectSizeArr.Length > 1)
            {
                CardEffectSize = cardInfoCtrler.CardEffectSizeArr[1];
            }
            if (cardInfoCtrler.CardEffectZeroPosArr.Length > 1)
            {
                CardEffectZeroPos = cardInfoCtrler.CardEffectZeroPosArr[1];
            }
            if (cm.DefaultCardSizeArr.Length > 1)
            {
                CardEffectDefaultSize = cm.DefaultCardSizeArr[1];
            }
            CardFullEffectTexture = cardInfoCtrler.GetCardEffectPicArr(0);
            if (cardInfoCtrler.CardEffectSizeArr.Length > 0)
            {
                CardFullEffectSize = cardInfoCtrler.CardEffectSizeArr[0];
            }
            if (cardInfoCtrler.CardEffectZeroPosArr.Length > 0)
            {
                CardFullEffectZeroPos = cardInfoCtrler.CardEffectZeroPosArr[0];
            }
            if (cm.DefaultCardSizeArr.Length > 0)
            {
                CardFullEffectDefaultSize = cm.DefaultCardSizeArr[0];
            }
        }
        else
        {
            CardEffectTexture = null;
            CardFullEffectTexture = null;
        }
        if (cardInfoCtrler.CardFrontPicNameArr.Length >= 2)
        {
            CardFrontTexture = cardInfoCtrler.GetCardFrontPicArr(1);
            if (cardInfoCtrler.CardFrontSizeArr.Length > 1)
            {
                CardFrontSize = cardInfoCtrler.CardFrontSizeArr[1];
            }
            if (cardInfoCtrler.CardFrontZeroPosArr.Length > 1)
            {
                CardFrontZeroPos = cardInfoCtrler.CardFrontZeroPosArr[1];
            }
            if (cm.DefaultCardSizeArr.Length > 1)
            {
                CardFrontDefaultSize = cm.DefaultCardSizeArr[1];
            }
            CardFullFrontTexture = cardInfoCtrler.GetCardFrontPicArr(0);
            if (cardInfoCtrler.CardFrontSizeArr.Length > 0)
            {
                CardFullFrontSize = cardInfoCtrler.CardFrontSizeArr[0];
            }
            if (cardInfoCtrler.CardFrontZeroPosArr.Length > 0)
            {
                CardFullFrontZeroPos = cardInfoCtrler.CardFrontZeroPosArr[0];
            }
            if (cm.DefaultCardSizeArr.Length > 0)
            {
                CardFullFrontDefaultSize = cm.DefaultCardSizeArr[0];
            }
        }
        else
        {
            CardFrontTexture = null;
            CardFullFrontTexture = null;
        }
        // cardInfo is read in the order area, class, star, action arrangement, starting power, max
        // HP, level. Its max HP replaces the hp argument, which is kept in InitHP.
        if ((cardInfo != null) 
                    && (cardInfo.length >= 3))
        {
            CardArea = System.Convert.ToInt32(cardInfo[0]);
            CardClass = System.Convert.ToInt32(cardInfo[1]);
            CardStar = System.Convert.ToInt32(cardInfo[2]);
            CardArrange = ((UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(cardInfo[3], typeof(UnityScript.Lang.Array)));
            InitPower = System.Convert.ToInt32(cardInfo[4]);
            MaxHP = System.Convert.ToInt32(cardInfo[5]);
            InitPLevel = System.Convert.ToInt32(cardInfo[6]);
        }
        CardBackTexture = null;
        CardFrameTexture = null;
        CardClassTexture = null;
        // Back, class and frame textures come from infoMgr by area, class and star. Without
        // infoMgr they stay null.
        if (infoMgr != null)
        {
            CardBackTexture = infoMgr.GetAreaPic(CardArea, 1);
            CardClassTexture = infoMgr.GetClassPic(CardClass);
            CardFrameTexture = infoMgr.GetFramePic(CardStar, DefaultFrameType, false);
        }
        ModelObject = cardInfoCtrler.ModelObject;
        BattleModel = null;
        // A CardAnimationObject already assigned is kept. Otherwise it is found by name as
        // AnimDefaultObjectName + CardPos + "_" + CardStat; position 3 with state 1 ends in "3_1".
        // The HP, SP and HP root objects use the same pattern with their own prefixes.
        if (!(CardAnimationObject))
        {
            CardAnimationObject = UnityEngine.GameObject.Find((((Battle.AnimDefaultObjectName + CardPos)
                        + "_") + CardStat));
        }
        CardAnimationControl = ((BattleCardAnimationControl)CardAnimationObject.GetComponent(typeof(BattleCardAnimationControl)));
        HpObject = UnityEngine.GameObject.Find((((Battle.HPDefaultObjectName + CardPos)
                    + "_") + CardStat));
        HpControl = ((BattleHpControl)HpObject.GetComponent(typeof(BattleHpControl)));
        SpObject = UnityEngine.GameObject.Find((((Battle.SPDefaultObjectName + CardPos)
                    + "_") + CardStat));
        SpControl = ((BattleHpControl)SpObject.GetComponent(typeof(BattleHpControl)));
        CardAnimationControl.Battle = Battle;
        if (Battle.BattleCamera != null)
        {
            hpRootTransform = UnityEngine.GameObject.Find((((Battle.HPRootDefaultObjectName + CardPos)
                        + "_") + CardStat)).transform;
            // Rotates the HP root to the camera's rotation.
            hpRootTransform.rotation = Battle.BattleCamera.transform.rotation;
        }
        // The card waits here, out of play, until InitCard sees a matching state.
        gameObject.transform.position = FadePosition;
        CardInvoked = false;
    }
    /// <summary>
    /// Shows the card for battle state nowStat. After the first success it returns at once. With a
    /// different state it keeps the card parked. On a match it moves the card home, applies boss
    /// scaling and all textures, fills the action slots, and starts the HP and SP bars.
    /// </summary>
    public virtual void InitCard(int nowStat)
    {
        Vector3 multiValue = default(Vector3);
        Vector3 bossScale = default(Vector3);
        Texture2D bossFrontTex = default(Texture2D);
        Texture2D bossBackTex = default(Texture2D);
        Vector2 tSize = default(Vector2);
        Vector2 tScale = default(Vector2);
        Vector2 tOffset = default(Vector2);
        int allAct = default(int);
        int actCount = default(int);
        int i = default(int);
        int setFirstID = default(int);
        int actNum = default(int);
        int id = default(int);
        int k = default(int);
        if (CardInvoked)
        {
            return;
        }
        if (nowStat != CardStat)
        {
            CardInvoked = false;
            gameObject.transform.position = FadePosition;
            return;
        }
        gameObject.transform.position = OrigPosition;
        // The home position is read after the move to OrigPosition, so SetDestAction returns here.
        OrigLocalPosition = gameObject.transform.localPosition;
        // Instantiates the 3D model under the animation object once, then clears ModelObject so it
        // is not created again.
        if (ModelObject != null)
        {
            BattleModel = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ModelObject);
            BattleModel.tag = Battle.DefaultBattleObjTagName;
            BattleModel.transform.parent = CardAnimationControl.gameObject.transform;
            BattleModel.transform.localPosition = new Vector3(0, 0, 0);
            BattleModel.transform.localScale = new Vector3(1, 1, 1);
            BattleModel.transform.localRotation = gameObject.transform.localRotation;
            ModelObject = null;
        }
        multiValue = new Vector3(1, 1, 1);
        // Boss 0 means no boss. A boss level scales the card by BossScale[Boss] if the array is
        // long enough: a scale of (1,1,1) with (1.5,1.5,1) becomes (1.5,1.5,1).
        if (((Boss > 0) 
                    && (Battle.BossScale.Length > Boss)))
        {
            multiValue = Battle.BossScale[Boss];
            bossScale = gameObject.transform.localScale;
            bossScale.x = (bossScale.x * multiValue.x);
            bossScale.y = (bossScale.y * multiValue.y);
            bossScale.z = (bossScale.z * multiValue.z);
            gameObject.transform.localScale = bossScale;
        }
        bossFrontTex = null;
        if (((Boss > 0) 
                    && (Battle.BossFrontShow.Length > Boss)))
        {
            bossFrontTex = Battle.BossFrontShow[Boss];
        }
        // The boss front and back overlays appear only when BattleCore has a texture for this Boss
        // level. Otherwise they are hidden.
        if ((bool)CardAnimationControl.BossFrontShowObject)
        {
            if (bossFrontTex == null)
            {
                CardAnimationControl.BossFrontShowObject.SetActive(false);
            }
            else
            {
                CardAnimationControl.BossFrontShowObject.GetComponent<Renderer>().material.mainTexture = bossFrontTex;
                CardAnimationControl.BossFrontShowObject.SetActive(true);
            }
        }
        bossBackTex = null;
        if (((Boss > 0) 
                    && (Battle.BossBackShow.Length > Boss)))
        {
            bossBackTex = Battle.BossBackShow[Boss];
        }
        if ((bool)CardAnimationControl.BossBackShowObject)
        {
            if (bossBackTex == null)
            {
                CardAnimationControl.BossBackShowObject.SetActive(false);
            }
            else
            {
                CardAnimationControl.BossBackShowObject.GetComponent<Renderer>().material.mainTexture = bossBackTex;
                CardAnimationControl.BossBackShowObject.SetActive(true);
            }
        }
        tScale = new Vector2(1, 1);
        tSize = new Vector3(0, 0, 1);
        tOffset = new Vector2(0, 0);
        
        // Texture scale per axis is default size divided by art size, and offset is minus zero
        // position divided by default size. With a default of 256, art of 512 and zero position
        // 64, this gives scale 0.5 and offset -0.25. Zero or negative sizes keep scale 1, and a
        // zero position keeps the current offset.
        tSize = CardDefaultSize;
        tScale = new Vector2(1, 1);
        if (!(((CardSize.x <= 0) || (tSize.x <= 0))))
        {
            tScale.x = (tSize.x / CardSize.x);
        }
        if (!(((CardSize.y <= 0) || (tSize.y <= 0))))
        {
            tScale.y = (tSize.y / CardSize.y);
        }
        if (!(((CardZeroPos.x == 0) || (tSize.x <= 0))))
        {
            tOffset.x = (-1 * (CardZeroPos.x / tSize.x));
        }
        if (!(((CardZeroPos.y == 0) || (tSize.y <= 0))))
        {
            tOffset.y = (-1 * (CardZeroPos.y / tSize.y));
        }
        // Uses the dedicated ShowObject if there is one. Otherwise the texture goes on the
        // animation object's own renderer.
        if ((bool)CardAnimationControl.ShowObject)
        {
            CardAnimationControl.ShowObject.GetComponent<Renderer>().material.mainTexture = CardTexture;
            CardAnimationControl.ShowObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", tScale);
            CardAnimationControl.ShowObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", tOffset);
        }
        else
        {
            CardAnimationObject.GetComponent<Renderer>().material.mainTexture = CardTexture;
            CardAnimationControl.gameObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", tScale);
            CardAnimationControl.gameObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", tOffset);
        }
        // Texture fields are cleared once applied, so the card's textures cannot be applied again
        // without another PrepareData.
        CardTexture = null;
        // The effect, front and full layers repeat the same scale and offset rule. tOffset is not
        // reset between layers, so an axis skipped by the zero-position guard keeps the value set
        // for the previous layer.
        if ((bool)CardAnimationControl.EffectShowObject)
        {
            if (CardEffectTexture == null)
            {
                CardAnimationControl.EffectShowObject.SetActive(false);
            }
            else
            {
                CardAnimationControl.EffectShowObject.SetActive(true);
                CardAnimationControl.EffectShowObject.GetComponent<Renderer>().material.mainTexture = CardEffectTexture;
                CardEffectTexture = null;
                tSize = CardEffectDefaultSize;
                tScale = new Vector2(1, 1);
                if (!(((CardEffectSize.x <= 0) || (tSize.x <= 0))))
                {
                    tScale.x = (tSize.x / CardEffectSize.x);
                }
                if (!(((CardEffectSize.y <= 0) || (tSize.y <= 0))))
                {
                    tScale.y = (tSize.y / CardEffectSize.y);
                }
                CardAnimationControl.EffectShowObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", tScale);
                if (!(((CardEffectZeroPos.x == 0) || (tSize.x <= 0))))
                {
                    tOffset.x = (-1 * (CardEffectZeroPos.x / tSize.x));
                }
                if (!(((CardEffectZeroPos.y == 0) || (tSize.y <= 0))))
                {
                    tOffset.y = (-1 * (CardEffectZeroPos.y / tSize.y));
                }
                CardAnimationControl.EffectShowObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", tOffset);
            }
        }
        if ((bool)CardAnimationControl.FrontShowObject)
        {
            if (CardFrontTexture == null)
            {
                CardAnimationControl.FrontShowObject.SetActive(false);
            }
            else
            {
                CardAnimationControl.FrontShowObject.SetActive(true);
                CardAnimationControl.FrontShowObject.GetComponent<Renderer>().material.mainTexture = CardFrontTexture;
                CardFrontTexture = null;
                tSize = CardFrontDefaultSize;
                tScale = new Vector2(1, 1);
                if (!(((CardFrontSize.x <= 0) || (tSize.x <= 0))))
                {
                    tScale.x = (tSize.x / CardFrontSize.x);
                }
                if (!(((CardFrontSize.y <= 0) || (tSize.y <= 0))))
                {
                    tScale.y = (tSize.y / CardFrontSize.y);
                }
                CardAnimationControl.FrontShowObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", tScale);
                if (!(((CardFrontZeroPos.x == 0) || (tSize.x <= 0))))
                {
                    tOffset.x = (-1 * (CardFrontZeroPos.x / tSize.x));
                }
                if (!(((CardFrontZeroPos.y == 0) || (tSize.y <= 0))))
                {
                    tOffset.y = (-1 * (CardFrontZeroPos.y / tSize.y));
                }
                CardAnimationControl.FrontShowObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", tOffset);
            }
        }
        if ((bool)CardAnimationControl.FullShowObject)
        {
            CardAnimationControl.FullShowObject.GetComponent<Renderer>().material.mainTexture = CardFullTexture;
            CardFullTexture = null;
            tSize = CardFullDefaultSize;
            tScale = new Vector2(1, 1);
            if (!(((CardFullSize.x <= 0) || (tSize.x <= 0))))
            {
                tScale.x = (tSize.x / CardFullSize.x);
            }
            if (!(((CardFullSize.y <= 0) || (tSize.y <= 0))))
            {
                tScale.y = (tSize.y / CardFullSize.y);
            }
            CardAnimationControl.FullShowObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", tScale);
            if (!(((CardFullZeroPos.x == 0) || (tSize.x <= 0))))
            {
                tOffset.x = (-1 * (CardFullZeroPos.x / tSize.x));
            }
            if (!(((CardFullZeroPos.y == 0) || (tSize.y <= 0))))
            {
                tOffset.y = (-1 * (CardFullZeroPos.y / tSize.y));
            }
            CardAnimationControl.FullShowObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", tOffset);
        }
        if ((bool)CardAnimationControl.FullEffectShowObject)
        {
            if (CardFullEffectTexture == null)
            {
                CardAnimationControl.FullEffectShowObject.SetActive(false);
            }
            else
            {
                CardAnimationControl.FullEffectShowObject.SetActive(true);
                CardAnimationControl.FullEffectShowObject.GetComponent<Renderer>().material.mainTexture = CardFullEffectTexture;
                CardFullEffectTexture = null;
                tSize = CardFullEffectDefaultSize;
                tScale = new Vector2(1, 1);
                if (!(((CardFullEffectSize.x <= 0) || (tSize.x <= 0))))
                {
                    tScale.x = (tSize.x / CardFullEffectSize.x);
                }
                if (!(((CardFullEffectSize.y <= 0) || (tSize.y <= 0))))
                {
                    tScale.y = (tSize.y / CardFullEffectSize.y);
                }
                CardAnimationControl.FullEffectShowObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", tScale);
                if (!(((CardFullEffectZeroPos.x == 0) || (tSize.x <= 0))))
                {
                    tOffset.x = (-1 * (CardFullEffectZeroPos.x / tSize.x));
                }
                if (!(((CardFullEffectZeroPos.y == 0) || (tSize.y <= 0))))
                {
                    tOffset.y = (-1 * (CardFullEffectZeroPos.y / tSize.y));
                }
                CardAnimationControl.FullEffectShowObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", tOffset);
            }
        }
        if ((bool)CardAnimationControl.FullFrontShowObject)
        {
            if (CardFullFrontTexture == null)
            {
                CardAnimationControl.FullFrontShowObject.SetActive(false);
            }
            else
            {
                CardAnimationControl.FullFrontShowObject.SetActive(true);
                CardAnimationControl.FullFrontShowObject.GetComponent<Renderer>().material.mainTexture = CardFullFrontTexture;
                CardFullFrontTexture = null;
                tSize = CardFullFrontDefaultSize;
                tScale = new Vector2(1, 1);
                if (!(((CardFullFrontSize.x <= 0) || (tSize.x <= 0))))
                {
                    tScale.x = (tSize.x / CardFullFrontSize.x);
                }
                if (!(((CardFullFrontSize.y <= 0) || (tSize.y <= 0))))
                {
                    tScale.y = (tSize.y / CardFullFrontSize.y);
                }
                CardAnimationControl.FullFrontShowObject.GetComponent<Renderer>().material.SetTextureScale("_MainTex", tScale);
                if (!(((CardFullFrontZeroPos.x == 0) || (tSize.x <= 0))))
                {
                    tOffset.x = (-1 * (CardFullFrontZeroPos.x / tSize.x));
                }
                if (!(((CardFullFrontZeroPos.y == 0) || (tSize.y <= 0))))
                {
                    tOffset.y = (-1 * (CardFullFrontZeroPos.y / tSize.y));
                }
                CardAnimationControl.FullFrontShowObject.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", tOffset);
            }
        }
        // Back, class and frame textures are applied directly, with no scaling.
        if ((bool)CardAnimationControl.BackObject)
        {
            CardAnimationControl.BackObject.GetComponent<Renderer>().material.mainTexture = CardBackTexture;
            CardBackTexture = null;
        }
        if ((bool)CardAnimationControl.ClassObject)
        {
            CardAnimationControl.ClassObject.GetComponent<Renderer>().material.mainTexture = CardClassTexture;
            CardClassTexture = null;
        }
        if ((bool)CardAnimationControl.FrameObject)
        {
            CardAnimationControl.FrameObject.GetComponent<Renderer>().material.mainTexture = CardFrameTexture;
            CardFrameTexture = null;
        }
        // Every slot's ActData starts at -1. Each slot whose index is below the arrangement length
        // is shown and given its action id and matching ShowActTex texture; the other slots are
        // hidden. actNum counts the slots shown, and setFirstID remembers the first non-negative
        // id.
        allAct = UnityScript.Lang.UnityBuiltins.parseInt(0);
        if (CardArrange != null)
        {
            allAct = UnityScript.Lang.UnityBuiltins.parseInt(CardArrange.length);
        }
        actCount = UnityScript.Lang.UnityBuiltins.parseInt(0);
        actCount = CardAnimationControl.ActObject.Length;
        CardAnimationControl.ActData = new int[actCount];
        
        int ii = UnityScript.Lang.UnityBuiltins.parseInt(0);
        for (ii=0; ii < actCount; ii++)
        {
            CardAnimationControl.ActData[ii] = -1;
        }
        setFirstID = UnityScript.Lang.UnityBuiltins.parseInt(-1);
        actNum = UnityScript.Lang.UnityBuiltins.parseInt(0);
        for (i=0; i < actCount; i++)
        {
            if (CardAnimationControl.ActObject[i] == null)
            {
                continue;
            }
            if (i < allAct)
            {
                CardAnimationControl.ActObject[i].SetActive(true);
                id = System.Convert.ToInt32(CardArrange[i]);
                if (((setFirstID < 0) 
                            && (id >= 0)))
                {
                    setFirstID = UnityScript.Lang.UnityBuiltins.parseInt(id);
                }
                CardAnimationControl.ActData[i] = id;
                actNum = actNum + 1;
                if (((id >= 0) 
                            && (CardAnimationControl.ShowActTex.Length > id)))
                {
                    CardAnimationControl.ActObject[i].GetComponent<Renderer>().material.mainTexture = CardAnimationControl.ShowActTex[UnityScript.Lang.UnityBuiltins.parseInt(id)];
                }
            }
            else
            {
                CardAnimationControl.ActObject[i].SetActive(false);
            }
        }
        CardAnimationControl.AllActNum = UnityScript.Lang.UnityBuiltins.parseInt(actNum);
        // Chooses the action type: a single action gives 2; otherwise the first action id picks 1
        // when it is 4 or more, or 0 when it is 3 or less.
        if (actNum == 1)
        {
            CardAnimationControl.ActTypeID = UnityScript.Lang.UnityBuiltins.parseInt(2);
        }
        else if (CardAnimationControl.ActData[0] >= 4)
        {
            CardAnimationControl.ActTypeID = UnityScript.Lang.UnityBuiltins.parseInt(1);
        }
        else if (CardAnimationControl.ActData[0] <= 3)
        {
            CardAnimationControl.ActTypeID = UnityScript.Lang.UnityBuiltins.parseInt(0);
        }
        else
        {
            CardAnimationControl.ActTypeID = UnityScript.Lang.UnityBuiltins.parseInt(-1);
        }
        k = UnityScript.Lang.UnityBuiltins.parseInt(0);
        // Slots 3, 4 and 5 act as type markers, with only slot 3 + ActTypeID shown. For ActTypeID
        // 1, slot 4 is on and slots 3 and 5 are off. This runs after the arrangement loop, so it
        // overrides what that loop set for those slots.
        for (k=0; k < 3; k++)
        {
            if ((k+3) >= CardAnimationControl.ActObject.Length)
            {
                continue;
            }
            if (CardAnimationControl.ActObject[k + 3] != null)
            {
                CardAnimationControl.ActObject[k + 3].SetActive((k == CardAnimationControl.ActTypeID));
            }
        }
        // Shows the number texture of the first valid action id on the next-action object, or
        // hides that object when no id fits.
        if (((setFirstID >= 0) 
                    && (setFirstID < CardAnimationControl.ShowActNumberTex.Length)))
        {
            if (CardAnimationControl.ActionNextObject != null)
            {
                CardAnimationControl.ActionNextObject.SetActive(true);
                CardAnimationControl.ActionNextObject.GetComponent<Renderer>().material.mainTexture = CardAnimationControl.ShowActNumberTex[setFirstID];
            }
        }
        else if (CardAnimationControl.ActionNextObject != null)
        {
            CardAnimationControl.ActionNextObject.SetActive(false);
        }
        StartCoroutine_Auto(CardAnimationControl.InitControl());
        // The SP bar starts empty. CardInvoked is set before the HP adjustment and SetSP below,
        // because SetSP returns at once while the card is not invoked.
        HpControl.InitData(MaxHP);
        SpControl.InitData(MaxSP);
        SpControl.SetHP(0);
        OrginLocalScale = gameObject.transform.localScale;
        CardInvoked = true;
        // Starts a card with less than full health: MaxHP 300 with InitHP 240 applies -60.
        if (((MaxHP != InitHP) 
                    && (InitHP < MaxHP)))
        {
            HpControl.AddHP((InitHP - MaxHP));
        }
        if (InitPower > 0)
        {
            StartCoroutine_Auto(SetSP(InitPower, 0));
        }
    }
    /// <summary>
    /// Runs every frame from Update for an invoked card at positions 1 to 12. It sets the scale
    /// from the current local position through Battle.CountScale, and while a move is active it
    /// places the card along that move.
    /// </summary>
    public virtual void CheckScale()
    {
        Vector3 scaleSelf = default(Vector3);
        float nowTime = default(float);
        float useTime = default(float);
        float useX = default(float);
        float useY = default(float);
        if ((((CardPos <= 0) || (CardPos >= 13)) || !(CardInvoked)) || (Battle == null))
        {
            return;
        }
        scaleSelf = gameObject.transform.localPosition;
        gameObject.transform.localScale = Battle.CountScale(scaleSelf, OrginLocalScale);
        if (UseDestPos)
        {
            nowTime = UnityEngine.Time.time;
            useTime = (nowTime - StartDestTime);
            // Linear interpolation on x and y only. From x 0 to x 100 over 0.5 seconds, 0.25
            // seconds in gives x 50. Once the time is used up the card snaps to DestPos, including
            // its z.
            if (useTime >= MoveLastTime)
            {
                gameObject.transform.localPosition = DestPos;
            }
            else if (useTime > 0)
            {
                useX = (StartPos.x + (((DestPos.x - StartPos.x) * useTime) / MoveLastTime));
                gameObject.transform.localPosition = new Vector3(useX, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
                useY = (StartPos.y + (((DestPos.y - StartPos.y) * useTime) / MoveLastTime));
                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, useY, gameObject.transform.localPosition.z);
            }
        }
    }
    /// <summary>
    /// Coroutine for an attack move: wait for the delay, travel to the target, hold, then travel
    /// back home. A delay of 0.0001 or less, such as the -1 from PlayAction, means no wait.
    /// </summary>
    public virtual IEnumerator SetDestAction(UnityEngine.Vector3 destPos, bool comb, float delay)
    {
        if (delay > 0.0001f)
        {
            yield return new WaitForSeconds(delay);
        }
        DestPos = new Vector3(destPos.x, destPos.y, destPos.z);
        DestPos.z = OrigLocalPosition.z;
        // Without a combination the card stops MoveDeltaYPos short of the target, on the side
        // facing home. With home y 0 and target y 100 it stops at 80.
        if (!(comb))
        {
            if (DestPos.y > OrigLocalPosition.y)
            {
                DestPos.y = (DestPos.y - MoveDeltaYPos);
            }
            else
            {
                DestPos.y = (DestPos.y + MoveDeltaYPos);
            }
        }
        UseDestPos = true;
        StartDestTime = UnityEngine.Time.time;
        StartPos = gameObject.transform.localPosition;
        MoveLastTime = MoveGoDeltaTime;
        // A combination holds for MoveCombineStayTime (2 seconds) instead of MoveGoDeltaTime.
        // Because the move snaps to the target once MoveLastTime has passed, the card stays there
        // for the rest of that time.
        if (comb)
        {
            yield return new WaitForSeconds(MoveCombineStayTime);
        }
        else
        {
            yield return new WaitForSeconds(MoveGoDeltaTime);
        }
        // With UseDestPos false, CheckScale stops moving the card, so it stays at the target
        // during MoveStayTime. With default timings, a plain move takes 1.5 seconds after the
        // delay and a combined move takes 3 seconds.
        UseDestPos = false;
        yield return new WaitForSeconds(MoveStayTime);
        DestPos = new Vector3(OrigLocalPosition.x, OrigLocalPosition.y, OrigLocalPosition.z);
        UseDestPos = true;
        StartDestTime = UnityEngine.Time.time;
        StartPos = gameObject.transform.localPosition;
        MoveLastTime = MoveBackDeltaTime;
        yield return new WaitForSeconds(MoveBackDeltaTime);
        UseDestPos = false;
        // Snaps exactly home in case the last frame fell short of the end of the return.
        gameObject.transform.localPosition = new Vector3(OrigLocalPosition.x, OrigLocalPosition.y, OrigLocalPosition.z);
    }
    /// <summary>
    /// Moves toward another object's local position, used as-is in this card's local space. Does
    /// nothing for a null object.
    /// </summary>
    public virtual void SetDestAction(GameObject destObj, bool comb, float delay)
    {
        if (destObj == null)
        {
            return;
        }
        StartCoroutine_Auto(SetDestAction(destObj.gameObject.transform.localPosition, comb, delay));
    }
    /// <summary>
    /// Finds this card's place in a combined action. combData[1] lists positions, and the result is
    /// the 1-based index of CardPos in that list: with [x, [3, 5, 8]] and CardPos 5 it returns 2.
    /// Returns 0 when the position is not listed and -1 when combData is null or has fewer than two
    /// entries.
    /// </summary>
    public virtual int GetCombDelay(UnityScript.Lang.Array combData)
    {
        UnityScript.Lang.Array rarr = default(UnityScript.Lang.Array);
        int count = default(int);
        int j = default(int);
        int dd = default(int);
        if ((combData == null) 
                    || (combData.length < 2))
        {
            return -1;
        }
        rarr = ((UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(combData[1], typeof(UnityScript.Lang.Array)));
        count = UnityScript.Lang.UnityBuiltins.parseInt(rarr.length);
        j = UnityScript.Lang.UnityBuiltins.parseInt(0);
        for (j=0; j < count; j++)
        {
            dd = System.Convert.ToInt32(rarr[j]);
            if (CardPos == dd)
            {
                return UnityScript.Lang.UnityBuiltins.parseInt((j + 1));
            }
        }
        return UnityScript.Lang.UnityBuiltins.parseInt(0);
    }
    public virtual void PlayAction(string actionName, float delayTime, float lastTime, int turnNum, bool caster, bool shield, GameObject destObj, UnityScript.Lang.Array combData, Vector3 midPos)
    {
        bool usingCombData = default(bool);
        int combActionDelay = default(int);
        float useCombDelay = default(float);
        usingCombData = (combData != null);
        combActionDelay = GetCombDelay(combData);
        useCombDelay = -1;
        // A combined action staggers the cards: delay = DefaultCombineDelay × index +
        // DefaultFirstCombineDelay. With 0.3 and 0.2, index 2 gives 0.8 seconds. This delay is
        // still used when the index is 0, and -1 means no combination.
        if (combActionDelay >= 0)
        {
            useCombDelay = UnityScript.Lang.UnityBuiltins.parseFloat(((CardAnimationControl.DefaultCombineDelay 
                            * combActionDelay) 
                        + CardAnimationControl.DefaultFirstCombineDelay));
        }
        // Without combination data the card moves toward destObj and stops short of it. With
        // combination data it moves to midPos and holds there. The movement and the animation
        // coroutine get the same delay, so they start together.
        if (combData == null)
        {
            SetDestAction(destObj, usingCombData, useCombDelay);
        }
        else
        {
            StartCoroutine_Auto(SetDestAction(midPos, usingCombData, useCombDelay));
        }
        StartCoroutine_Auto(CardAnimationControl.PlayAction(actionName, delayTime, lastTime, turnNum, caster, shield, combData, useCombDelay, combActionDelay));
    }
    public virtual void Start()
    {
    }
    /// <summary>
    /// Each frame's scaling and movement happen in CheckScale.
    /// </summary>
    public virtual void Update()
    {
        CheckScale();
    }
}
