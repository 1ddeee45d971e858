/*
 * Keeps the player's pack of cards, skills, items, map records and counters as loosely typed
 * UnityScript arrays, and builds dictionaries and wrapped lists over them for quick lookup. Each
 * Set method first calls InitManager to find the static-data components on the scene object named
 * Info, then stores the raw server rows and rebuilds the ID-to-index maps. Lookups, filters and
 * comparers then read those maps and pair each raw row with its static info object as a [row,
 * info, index] triple. Map status and map lists come from MapInfoManager plus the map records,
 * with lazily built caches that share one rebuild timestamp. Leadership is summed in
 * SetCardDataArr and later graded against level and VIP limits in SetLeadership, so that order is
 * needed for a current grade.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class PackData : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Found on this same GameObject by InitManager; supplies the player's person row (level at
    /// index 4, VIP at index 7), special map data and messages.
    /// </summary>
    public PackNet PlayerPackNet;
    /// <summary>
    /// When the lookup by card type ID gives null, this flag makes card setup and filtering retry
    /// the same number through GetCardInfo.
    /// </summary>
    public bool FindCardInfoAgain = true;
    /// <summary>
    /// Only GetTypeCardArr reads it: when true, card rows whose static info is null are included in
    /// filter results instead of being tested.
    /// </summary>
    public bool DebugMode = true;
    /// <summary>
    /// Raw card rows exactly as passed to SetCardDataArr; CardIDDict and BattleCardIDArr hold
    /// indexes into this array.
    /// </summary>
    public UnityScript.Lang.Array CardPackBaseArr;
    public UnityScript.Lang.Array SkillPackBaseArr;
    /// <summary>
    /// One [raw row, CardInfoContent, index] triple per card, in the same order as CardPackBaseArr,
    /// so the same index works for both arrays.
    /// </summary>
    public UnityScript.Lang.Array CardPackArr;
    public UnityScript.Lang.Array SkillPackArr;
    /// <summary>
    /// Seven slots indexed by formation position; only positions 1 to 6 are ever filled, slot 0
    /// stays -1, and each value is an index into the card arrays or -1 when empty.
    /// </summary>
    public int[] BattleCardIDArr;
    /// <summary>
    /// Maps the ID in column 9 of each card row's sub-array (cardData[9][9]) to that card's index
    /// in CardPackBaseArr and CardPackArr.
    /// </summary>
    public Dictionary<int, int> CardIDDict = new Dictionary<int, int>();
    /// <summary>
    /// Maps column 4 of each skill row to its index in SkillPackBaseArr and SkillPackArr.
    /// </summary>
    public Dictionary<int, int> SkillIDDict = new Dictionary<int, int>();
    /// <summary>
    /// Reset to true on every SetCardDataArr and cleared as soon as one card sits in positions 1 to
    /// 6.
    /// </summary>
    public bool BattleCardEmpty = true;
    /// <summary>
    /// Counts how many owned cards share each card type ID (column 0); CheckCardBook reads it and
    /// answers 0 for unknown types.
    /// </summary>
    public Dictionary<int, int> CardBookDict = new Dictionary<int, int>();
    public UnityScript.Lang.Array ItemPackBaseArr;
    /// <summary>
    /// Maps item ID (column 0) to the whole item row; when IDs repeat, the later row wins.
    /// </summary>
    public Dictionary<int, UnityScript.Lang.Array> ItemBookDict = new Dictionary<int, UnityScript.Lang.Array>();
    public UnityScript.Lang.Array RecordPackBaseArr;
    /// <summary>
    /// Maps a map ID (column 0 of a record row) to the index of its first record row; GetRecordData
    /// returns null for maps with no record.
    /// </summary>
    public Dictionary<int, int> RecordIDDict = new Dictionary<int, int>();
    public UnityScript.Lang.Array SpecialRecordPackBaseArr;
    public Dictionary<int, int> SpecialRecordIDDict = new Dictionary<int, int>();
    /// <summary>
    /// Seven entries indexed like BattleCardIDArr, each either null or the card's triple from
    /// CardPackArr.
    /// </summary>
    public UnityScript.Lang.Array BattleCardPackArr;
    /// <summary>
    /// The non-null entries of BattleCardPackArr packed together in position order, so its length
    /// equals the number of placed cards.
    /// </summary>
    public UnityScript.Lang.Array BattleCoreCardPackArr;
    /// <summary>
    /// Cache built by FreshAreaMapArr: one entry per area, each holding three map lists for types
    /// -1, -2 and -3 in that order.
    /// </summary>
    public UnityScript.Lang.Array AreaMapPackArr;
    /// <summary>
    /// Cache built by FreshStageMapPackData: three entries for types -1, -2 and -3, each holding
    /// one map list per stage.
    /// </summary>
    public UnityScript.Lang.Array StageMapPackArr;
    /// <summary>
    /// The scene object named Info that carries every static-data component; InitManager finds it
    /// once and keeps it.
    /// </summary>
    public UnityEngine.GameObject InfoObject;
    public CardDataInfo CardInfoManager;
    public SkillDataInfo SkillInfoManager;
    public PlayerDataInfo PlayerInfoManager;
    public StoryMapSet MapInfoManager;
    public TDStoryInfo TDInfoManager;
    public GiftDataInfo GiftInfoManager;
    public TaskDataInfo TaskInfoManager;
    public RightDataInfo RightInfoManager;
    public BookDataInfo BookInfoManager;
    public HelpDataInfo HelpInfoManager;
    public CounterDataInfo CounterInfoManager;
    public CombineDataInfo CombineInfoManager;
    public VIPDataInfo VIPInfoManager;
    public GambleDataInfo GambleInfoManager;
    public ShopItemInfo ShopInfoManager;
    /// <summary>
    /// Sum of the star-based leadership costs of the cards in positions 1 to 6, worked out by
    /// SetCardDataArr.
    /// </summary>
    public int Leadership;
    /// <summary>
    /// Base leadership limit from the level table plus the VIP table, set by SetLeadership.
    /// </summary>
    public int CommonLeadership;
    /// <summary>
    /// CommonLeadership plus the last out-of-limit tier allowance, set by SetLeadership.
    /// </summary>
    public int MaxLeadership;
    /// <summary>
    /// Grade from SetLeadership: 10000 within the base limit, 0 beyond the maximum, otherwise a
    /// value from OutLeadershipGetArr for the first tier that covers the excess.
    /// </summary>
    public int LeadershipStat = 10000;
    /// <summary>
    /// Maps counter ID (column 0) to the counter row; filled by SetCounterDataArr and read by
    /// GetCounterData and GetCounterNum.
    /// </summary>
    public Dictionary<int, UnityScript.Lang.Array> CounterIDDataDict = new Dictionary<int, UnityScript.Lang.Array>();
    /// <summary>
    /// Time.time of the last map cache build, shared by both the stage and the area builds.
    /// </summary>
    private float MapFreshTime;
    /// <summary>
    /// Level gap set while building type -1 map lists: -1 before a build, 0 when an open map was
    /// found, or how many levels the next map is above the player.
    /// </summary>
    private int MapPopDeltaLevel = -1;

    /// <summary>
    /// Stores the item rows and rebuilds ItemBookDict; a null argument leaves both the old array
    /// and the old dictionary untouched.
    /// </summary>
    public virtual void SetItemDataArr(UnityScript.Lang.Array itemArr) {
        InitManager();
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(itemArr, null))
            return;
        int i = 0;
        this.ItemPackBaseArr = itemArr;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ItemBookDict, null))
            ItemBookDict = new Dictionary<int, UnityScript.Lang.Array>();
        // Cleared before the loop so items missing from the new array do not linger from an
        // earlier call.
        ItemBookDict.Clear();
        int itemCount = itemArr.length;
        for (i = 0; i < itemCount; i++) {
            object itemObj = itemArr[i];
            if (!(itemObj is UnityScript.Lang.Array)) itemObj = Boo.Lang.Runtime.RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array itemData = (UnityScript.Lang.Array)itemObj;
            int id = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(itemData[0]);
            int num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(itemData[5]);
            // Assigning through the indexer lets a repeated ID replace the earlier row instead of
            // throwing as Dictionary.Add would.
            if (ItemBookDict.ContainsKey(id))
                ItemBookDict[id] = itemData;
            else ItemBookDict.Add(id, itemData);
        }//for
    }

    /// <summary>
    /// Rebuilds every card view from the raw rows: the ID map, the per-type counts, the triples,
    /// the six formation slots and the total Leadership of the formation. Needs CardInfoManager and
    /// PlayerInfoManager, which is why InitManager runs first; a null argument returns before
    /// anything is reset.
    /// </summary>
    public virtual void SetCardDataArr(UnityScript.Lang.Array cardDataArr) {
        InitManager();
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cardDataArr, null))
            return;
        int i = 0;
        this.CardPackBaseArr = cardDataArr;
        // Fresh seven-slot arrays each call, so cards removed from the formation since the last
        // call leave no stale slots.
        BattleCardIDArr = new int[7];
        BattleCardPackArr = new UnityScript.Lang.Array();
        BattleCoreCardPackArr = new UnityScript.Lang.Array();
        // Slot 0 is filled too so that positions 1 to 6 can be used directly as indexes.
        for (i = 0; i < 7; i++) {
            BattleCardIDArr[i] = -1;
            BattleCardPackArr.push(null);
        }
        BattleCardEmpty = true;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(CardIDDict, null))
            CardIDDict = new Dictionary<int, int>();
        // Unlike the item dictionary, this map is filled with Add, so two cards with the same
        // cardData[9][9] ID make the call throw ArgumentException partway through the rebuild.
        CardIDDict.Clear();
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(CardBookDict, null))
            CardBookDict = new Dictionary<int, int>();
        CardBookDict.Clear();

        CardPackArr = new UnityScript.Lang.Array();
        int starLeadership = 0;
        int cardCount = CardPackBaseArr.length;
        // Each pass reads the formation slot from column 6, the type ID from column 0 and the card
        // ID from the sub-array in column 9.
        for (i = 0; i < cardCount; i++) {
            object cardObj = CardPackBaseArr[i];
            if (!(cardObj is UnityScript.Lang.Array)) cardObj = Boo.Lang.Runtime.RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)cardObj;
            object conObj = cardData[9];
            if (!(conObj is UnityScript.Lang.Array)) conObj = Boo.Lang.Runtime.RuntimeServices.Coerce(conObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array cardCon = (UnityScript.Lang.Array)conObj;
            int cardPos = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardData[6]);
            int cardTypeID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardData[0]);
            int conID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardCon[9]);
            int equip = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardData[0]);
            CardInfoContent cardInfoCon = this.CardInfoManager.GetCardTypeIDData(equip);
            CardIDDict.Add(conID, i);
            // The static info is looked up by type ID first and, only when that gives null and
            // FindCardInfoAgain is set, by the same number as a card info ID.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cardInfoCon, null) && FindCardInfoAgain)
                cardInfoCon = this.CardInfoManager.GetCardInfo(equip);
            // Counts copies per type; for example three rows with type 1005 leave
            // CardBookDict[1005] = 3.
            if (CardBookDict.ContainsKey(cardTypeID))
                CardBookDict[cardTypeID] = CardBookDict[cardTypeID] + 1;
            else CardBookDict.Add(cardTypeID, 1);
            // The triple's third element is the row's index, which later lets comparers and
            // callers reach the raw row again.
            UnityScript.Lang.Array temp = new UnityScript.Lang.Array();
            temp.push(cardData);
            temp.push(cardInfoCon);
            temp.push(i);
            // Only slots 1 to 6 count as placed; 0, negative or 7 and above keep the card out of
            // the formation. Two cards claiming the same slot leave the later one in it, but both
            // add to Leadership.
            if (cardPos > 0 && cardPos < 7) {
                BattleCardEmpty = false;
                BattleCardIDArr[cardPos] = i;
                BattleCardPackArr[cardPos] = temp;
                int star = cardInfoCon.Star;
                // The leadership cost comes from a per-star table; for example two placed cards
                // with stars 3 and 5 add CardStarLeadershipArr[3] + CardStarLeadershipArr[5].
                int count = this.PlayerInfoManager.CardStarLeadershipArr[star];
                starLeadership = starLeadership + count;
            }//Condition
            CardPackArr.push(temp);
        }//for
        // Compacts the slot array: with cards in slots 2 and 5 only, BattleCoreCardPackArr ends up
        // as [slot 2 triple, slot 5 triple].
        for (i = 0; i < 7; i++) {
            object corePack = BattleCardPackArr[i];
            if (!(corePack is UnityScript.Lang.Array)) corePack = Boo.Lang.Runtime.RuntimeServices.Coerce(corePack, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array coreData = (UnityScript.Lang.Array)corePack;
            if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(coreData, null))
                BattleCoreCardPackArr.push(coreData);
        }//for
        // Set only at the end, after every card was visited; SetLeadership uses this value to
        // grade the formation.
        this.Leadership = starLeadership;
    }

    /// <summary>
    /// Stores the skill rows, maps column 4 of each row to its index and builds one [row,
    /// SkillInfoContent, index] triple per skill. A repeated column 4 value throws from
    /// Dictionary.Add; a null argument leaves the old data as is.
    /// </summary>
    public virtual void SetSkillDataArr(UnityScript.Lang.Array skillDataArr) {
        InitManager();
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(skillDataArr, null))
            return;
        int i = 0;
        this.SkillPackBaseArr = skillDataArr;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SkillIDDict, null))
            SkillIDDict = new Dictionary<int, int>();
        SkillIDDict.Clear();

        SkillPackArr = new UnityScript.Lang.Array();
        int skillCount = this.SkillPackBaseArr.length;
        for (i = 0; i < skillCount; i++) {
            object skillObj = SkillPackBaseArr[i];
            if (!(skillObj is UnityScript.Lang.Array)) skillObj = Boo.Lang.Runtime.RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array skilldata = (UnityScript.Lang.Array)skillObj;//skillInfo
            int conID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(skilldata[4]);
            SkillIDDict.Add(conID, i);

            SkillInfoContent conSkill = null;
            int itemID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(skilldata[0]);
            // Negative skill item IDs are looked up as ID 0, so every row still gets a triple and
            // the indexes stay aligned with SkillPackBaseArr.
            if (itemID < 0)
                itemID = 0;
            conSkill = this.SkillInfoManager.GetSkill(itemID);

            UnityScript.Lang.Array temp = new UnityScript.Lang.Array();
            temp.push(skilldata);
            temp.push(conSkill);
            temp.push(i);
            SkillPackArr.push(temp);
        }//for
    }

    /// <summary>
    /// Stores the map record rows and maps each record's map ID (column 0) to its row index.
    /// </summary>
    public virtual void SetRecordDataArr(UnityScript.Lang.Array recordDataArr) {
        InitManager();
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(recordDataArr, null))
            return;
        int i = 0;
        RecordPackBaseArr = recordDataArr;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(RecordIDDict, null))
            RecordIDDict = new Dictionary<int, int>();

        RecordIDDict.Clear();
        int recordCount = RecordPackBaseArr.length;
        for (i = 0; i < recordCount; i++) {
            object recordObj = RecordPackBaseArr[i];
            if (!(recordObj is UnityScript.Lang.Array)) recordObj = Boo.Lang.Runtime.RuntimeServices.Coerce(recordObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array recordvData = (UnityScript.Lang.Array)recordObj;
            int conID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(recordvData[0]);
            // Duplicates keep the first row, so GetRecordData always returns the earliest record
            // for a map.
            if (this.RecordIDDict.ContainsKey(conID))
                continue;
            this.RecordIDDict.Add(conID, i);
        }//for
    }

    /// <summary>
    /// Same as SetRecordDataArr for the special record rows, with null rows skipped so their index
    /// is simply never mapped.
    /// </summary>
    public virtual void SetSpecialRecordDataArr(UnityScript.Lang.Array recordDataArr) {
        InitManager();
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(recordDataArr, null))
            return;
        int i = 0;
        SpecialRecordPackBaseArr = recordDataArr;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SpecialRecordIDDict, null))
            SpecialRecordIDDict = new Dictionary<int, int>();
        SpecialRecordIDDict.Clear();
        int recordCount = SpecialRecordPackBaseArr.length;
        for (i = 0; i < recordCount; i++) {
            object recordObj = SpecialRecordPackBaseArr[i];
            if (!(recordObj is UnityScript.Lang.Array)) recordObj = Boo.Lang.Runtime.RuntimeServices.Coerce(recordObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array recordvData = (UnityScript.Lang.Array)recordObj;
            // A null row leaves a gap: its index is not put in the dictionary, but later rows keep
            // their own positions.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(recordvData, null))
                continue;
            int conID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(recordvData[0]);
            if (this.SpecialRecordIDDict.ContainsKey(conID))
                continue;
            this.SpecialRecordIDDict.Add(conID, i);
        }//for
    }

    /// <summary>
    /// Rebuilds CounterIDDataDict from the counter rows; it does not call InitManager, and a
    /// repeated counter ID throws from Dictionary.Add.
    /// </summary>
    public virtual void SetCounterDataArr(UnityScript.Lang.Array counterDataArr) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(counterDataArr, null))
            return;
        int i = 0;
        int counterCount = counterDataArr.length;
        this.CounterIDDataDict.Clear();
        for (i = 0; i < counterCount; i++) {
            object counterObj = counterDataArr[i];
            if (!(counterObj is UnityScript.Lang.Array)) counterObj = Boo.Lang.Runtime.RuntimeServices.Coerce(counterObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array itemData = (UnityScript.Lang.Array)counterObj;
            int id = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(itemData[0]);
            this.CounterIDDataDict.Add(id, itemData);
        }//for
    }

    /// <summary>
    /// Adds up how many owned cards match every positive card ID that BookInfoManager lists for the
    /// given area, type and number; IDs of 0 or below are skipped.
    /// </summary>
    public virtual int CheckCardTypeBook(int area, int type, int num) {
        int[] ids = BookInfoManager.GetAreaTypeCardIDArr(area, type, num);
        int i = 0;
        int idCount = ids.Length;
        int cur = 0;
        for (i = 0; i < idCount; i++)
            if (ids[i] > 0)
                cur = cur + CheckCardBook(ids[i]);
        return cur;
    }

    /// <summary>
    /// Number of owned cards of one type ID, or 0 when none was seen in the last SetCardDataArr.
    /// </summary>
    public virtual int CheckCardBook(int id) {
        return this.CardBookDict.ContainsKey(id) ? this.CardBookDict[id] : 0;
    }

    /// <summary>
    /// Returns a card triple from the end of CardPackArr: with type -1 or below, simply the last
    /// one; otherwise the last one whose info ID equals type. Empty packs and unmatched types give
    /// null.
    /// </summary>
    public virtual UnityScript.Lang.Array GetRecentCard(int type) {
        int i = CardPackArr.length;
        UnityScript.Lang.Array retCardData = null;
        if (i < 1) {
            retCardData = null;
        } else if (type <= -1) {
            object lastObj = CardPackArr[(i - 1)];
            if (!(lastObj is UnityScript.Lang.Array)) lastObj = Boo.Lang.Runtime.RuntimeServices.Coerce(lastObj, typeof(UnityScript.Lang.Array));
            retCardData = (UnityScript.Lang.Array)lastObj;
        } else {
            int j = 0;
            // Walks backwards, so j = 0 reads the last triple; with five cards the reads are
            // indexes 4, 3, 2, 1, 0.
            for (j = 0; j < i; j++) {
                object cardObj = CardPackArr[(i - j - 1)];
                if (!(cardObj is UnityScript.Lang.Array)) cardObj = Boo.Lang.Runtime.RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)cardObj;
                object infoObj = cardData[1];
                if (!(infoObj is CardInfoContent)) infoObj = Boo.Lang.Runtime.RuntimeServices.Coerce(infoObj, typeof(CardInfoContent));
                CardInfoContent cardCon = (CardInfoContent)infoObj;
                if (cardCon.ID == type) {
                    retCardData = cardData;
                    return retCardData;
                }
                retCardData = null;
            }//for
        }//if
        return retCardData;
    }//GetRecentCard

    /// <summary>
    /// Turns a card ID into the raw row from CardPackBaseArr via CardIDDict, or null when the ID is
    /// unknown.
    /// </summary>
    public virtual UnityScript.Lang.Array GetCardDataFromID(int id) {
        return !CardIDDict.ContainsKey(id) ? null : GetRealData(id);

        // Local function placed after the return; C# allows this, and it runs only from the
        // expression above.
        UnityScript.Lang.Array GetRealData(int _mId) {
            int i = CardIDDict[_mId];
            if (i < 0) return null;
            object _mResult = CardPackBaseArr[i];
            if (!(_mResult is UnityScript.Lang.Array)) _mResult = Boo.Lang.Runtime.RuntimeServices.Coerce(_mResult, typeof(UnityScript.Lang.Array));
            return (UnityScript.Lang.Array)_mResult;
        } // GetRealData

    } // GetCardDataFromID

    /// <summary>
    /// Same lookup as GetCardDataFromID but returns the [row, info, index] triple from CardPackArr.
    /// </summary>
    public virtual UnityScript.Lang.Array GetCardPackDataFromID(int id) {
        return !CardIDDict.ContainsKey(id)
            ? null
            : GetRealData(id);
        UnityScript.Lang.Array GetRealData(int _mId) {
            int i = CardIDDict[_mId];
            if (i < 0) return null;
            object _mResult = CardPackArr[i];
            if (!(_mResult is UnityScript.Lang.Array)) _mResult = Boo.Lang.Runtime.RuntimeServices.Coerce(_mResult, typeof(UnityScript.Lang.Array));
            return (UnityScript.Lang.Array)_mResult;
        }//GetRealData

    }//GetCardPackDataFromID

    /// <summary>
    /// Turns a skill ID (column 4) into the raw row from SkillPackBaseArr, or null when unknown.
    /// </summary>
    public virtual UnityScript.Lang.Array GetSkillDataFromID(int id) {
        return SkillIDDict.ContainsKey(id)
            ? GetSkillDataFromIdHelp(id)
            : null;
        UnityScript.Lang.Array GetSkillDataFromIdHelp(int _mId) {
            int i = SkillIDDict[_mId];
            if (i < 0) return null;
            object _mResult = SkillPackBaseArr[i];
            if (!(_mResult is UnityScript.Lang.Array)) _mResult = Boo.Lang.Runtime.RuntimeServices.Coerce(_mResult, typeof(UnityScript.Lang.Array));
            return (UnityScript.Lang.Array)_mResult;
        } // GetSkillDataFromIdHelp

    } // GetSkillDataFromID

    /// <summary>
    /// Same lookup as GetSkillDataFromID but returns the triple from SkillPackArr.
    /// </summary>
    public virtual UnityScript.Lang.Array GetSkillPackDataFromID(int id) {
        return SkillIDDict.ContainsKey(id)
            ? GetRealData(id)
            : null;
        UnityScript.Lang.Array GetRealData(int _mId) {
            int i = SkillIDDict[_mId];
            if (i < 0) return null;
            object _mResult = SkillPackArr[i];
            if (!(_mResult is UnityScript.Lang.Array)) _mResult = Boo.Lang.Runtime.RuntimeServices.Coerce(_mResult, typeof(UnityScript.Lang.Array));
            return (UnityScript.Lang.Array)_mResult;
        } // GetRealData

    } // GetSkillPackDataFromID

    /// <summary>
    /// Raw row of the card in formation position pos; positions outside 1 to 6 and empty slots give
    /// null.
    /// </summary>
    public virtual UnityScript.Lang.Array GetCardDataFromPos(int pos) {
        return pos < 1 || pos > 6
            ? null
            : GetRealData(pos);
        UnityScript.Lang.Array GetRealData(int _mPos) {
            int i = BattleCardIDArr[_mPos];
            // A negative index marks an empty formation slot.
            if (i < 0) return null;
            object _mResult = CardPackBaseArr[i];
            if (!(_mResult is UnityScript.Lang.Array)) _mResult = Boo.Lang.Runtime.RuntimeServices.Coerce(_mResult, typeof(UnityScript.Lang.Array));
            return (UnityScript.Lang.Array)_mResult;
        } // GetRealData

    } // GetCardDataFromPos

    /// <summary>
    /// Triple of the card in formation position pos, read through BattleCardIDArr into CardPackArr.
    /// </summary>
    public virtual UnityScript.Lang.Array GetCardPackDataFromPos(int pos) {
        return pos < 1 || pos > 6
            ? null
            : GetRealData(pos);
        UnityScript.Lang.Array GetRealData(int _mPos) {
            int i = BattleCardIDArr[_mPos];
            // Same as above: a negative index reads as an empty slot.
            if (i < 0) return null;
            object _mResult = CardPackArr[i];
            if (!(_mResult is UnityScript.Lang.Array)) _mResult = Boo.Lang.Runtime.RuntimeServices.Coerce(_mResult, typeof(UnityScript.Lang.Array));
            return (UnityScript.Lang.Array)_mResult;
        } // GetRealData

    } // GetCardPackDataFromPos

    /// <summary>
    /// Overload that checks the current Leadership with nothing added.
    /// </summary>
    public virtual bool CheckLeadrship(bool limit) {
        return CheckLeadrship(limit, 0);
    }

    /// <summary>
    /// True when Leadership + addValue fits the base limit; when limit is false it also passes if
    /// it fits the maximum or the player's LeadershipLimit flag is off.
    /// </summary>
    public virtual bool CheckLeadrship(bool limit, int addValue) {
        bool stat = this.PlayerInfoManager.LeadershipLimit;
        // Example: Leadership 90, CommonLeadership 100, MaxLeadership 120, addValue 20 gives 110;
        // with limit true this is false, with limit false it is true because 110 <= 120.
        return Leadership + addValue <= CommonLeadership || (!limit && (Leadership + addValue <= MaxLeadership || !stat));
    }

    /// <summary>
    /// Computes the base and maximum limits from the player row and grades the current Leadership
    /// against them. Uses the Leadership value left by SetCardDataArr, and a null row changes
    /// nothing.
    /// </summary>
    public virtual void SetLeadership(UnityScript.Lang.Array playerDataArr) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(playerDataArr, null))
            return;
        int level = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(playerDataArr[4]);
        int vip = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(playerDataArr[7]);
        int add1 = this.PlayerInfoManager.LeadershipLevelArr[level];
        int add2 = this.PlayerInfoManager.LeadershipVipArr[vip];
        // Level from column 4 and VIP from column 7 are used directly as table indexes.
        CommonLeadership = add1 + add2;
        int add3 = 0;
        int tmpNum = this.PlayerInfoManager.MaxOutLeadershipNum;
        // The maximum adds the last tier of OutLeadershipArr, at index MaxOutLeadershipNum - 1, so
        // the tiers are read as growing allowances.
        add3 = this.PlayerInfoManager.OutLeadershipArr[tmpNum - 1];
        MaxLeadership = CommonLeadership + add3;
        // Reset first so the grade from an earlier call never survives a recalculation.
        LeadershipStat = 10000;
        if (Leadership > MaxLeadership)
            LeadershipStat = 0;
        else if (Leadership > CommonLeadership) {
            int i = 0;
            // Picks the first tier that covers the excess. Example: CommonLeadership 100,
            // OutLeadershipArr {10, 20}, Leadership 115 fails 115 <= 110 and passes 115 <= 120, so
            // the grade is OutLeadershipGetArr[1].
            for (i = 0; i < tmpNum; i++) {
                int other = this.PlayerInfoManager.OutLeadershipArr[i];
                if (Leadership <= CommonLeadership + other) {
                    LeadershipStat = this.PlayerInfoManager.OutLeadershipGetArr[i];
                    break;
                }
            }//for
        }//Condition
    }

    /// <summary>
    /// Fills every manager field that is still null, taking the components from the Info object and
    /// calling StartInfo once on each as it is found. Fields already set are left alone, so
    /// repeated calls cost little. Needs an object named Info in the scene.
    /// </summary>
    public virtual void InitManager() {
        if (PlayerPackNet == null)
            PlayerPackNet = this.gameObject.GetComponent<PackNet>();
        if (InfoObject == null)
            InfoObject = UnityEngine.GameObject.Find("Info");
        if (BookInfoManager == null) {
            BookInfoManager = InfoObject.GetComponent<BookDataInfo>();
            BookInfoManager.StartInfo();
        }
        if (CardInfoManager == null) {
            CardInfoManager = InfoObject.GetComponent<CardDataInfo>();
            CardInfoManager.StartInfo();
        }
        if (CombineInfoManager == null) {
            CombineInfoManager = this.InfoObject.GetComponent<CombineDataInfo>();
            CombineInfoManager.StartInfo();
        }
        if (CounterInfoManager == null) {
            CounterInfoManager = this.InfoObject.GetComponent<CounterDataInfo>();
            CounterInfoManager.StartInfo();
        }
        if (GambleInfoManager == null) {
            GambleInfoManager = this.InfoObject.GetComponent<GambleDataInfo>();
            GambleInfoManager.StartInfo();
        }
        if (PlayerInfoManager == null) {
            PlayerInfoManager = this.InfoObject.GetComponent<PlayerDataInfo>();
            PlayerInfoManager.StartInfo();
        }
        if (RightInfoManager == null) {
            RightInfoManager = this.InfoObject.GetComponent<RightDataInfo>();
            RightInfoManager.StartInfo();
        }
        if (this.ShopInfoManager == null) {
            ShopInfoManager = this.InfoObject.GetComponent<ShopItemInfo>();
            ShopInfoManager.StartInfo();
        }
        if (this.SkillInfoManager == null) {
            SkillInfoManager = this.InfoObject.GetComponent<SkillDataInfo>();
            SkillInfoManager.StartInfo();
        }
        if (this.MapInfoManager == null) {
            MapInfoManager = this.InfoObject.GetComponent<StoryMapSet>();
            MapInfoManager.StartInfo();
        }
        if (this.TaskInfoManager == null) {
            TaskInfoManager = this.InfoObject.GetComponent<TaskDataInfo>();
            TaskInfoManager.StartInfo();
        }
        if (this.TDInfoManager == null) {
            TDInfoManager = this.InfoObject.GetComponent<TDStoryInfo>();
            TDInfoManager.StartInfo();
        }
        if (this.VIPInfoManager == null) {
            VIPInfoManager = this.InfoObject.GetComponent<VIPDataInfo>();
            VIPInfoManager.StartInfo();
        }
        // These two components are fetched without a StartInfo call, unlike every manager above.
        if (this.GiftInfoManager == null)
            this.GiftInfoManager = this.InfoObject.GetComponent<GiftDataInfo>();
        if (this.HelpInfoManager == null)
            this.HelpInfoManager = this.InfoObject.GetComponent<HelpDataInfo>();
    }

    /// <summary>
    /// Amount held of one item, read from column 5 of its row, or 0 for an item that is not in
    /// ItemBookDict.
    /// </summary>
    public virtual int GetItemNumFromType(int id) {
        if (!ItemBookDict.ContainsKey(id))
            return 0;
        UnityScript.Lang.Array itemData = ItemBookDict[id];
        return Boo.Lang.Runtime.RuntimeServices.UnboxInt32(itemData[5]);
    }//GetItemNumFromType

    /// <summary>
    /// Sorts an ID into a range class: 0-999 gives 0, 1000-1999 gives 1, 10000-99999 gives 2,
    /// 100000-199999 gives 3; anything else, such as 5000 or -1, gives -1.
    /// </summary>
    public virtual int GetItemType(int id) {
        return (id >= 0 && id < 1000) ? 0 : ((id >= 1000 && id < 2000) ? 1 : ((id >= 10000 && id < 100000) ? 2 : ((id >= 100000 && id < 200000) ? 3 : (-1))));
    }

    /// <summary>
    /// Returns [total final attack of the formation, ActType with the largest share]. Each placed
    /// card's attack is added to the total and to one of four buckets chosen by its ActType, which
    /// must be 0 to 3.
    /// </summary>
    public virtual UnityScript.Lang.Array GetAllFinalAttack() {
        int i = 0;
        UnityScript.Lang.Array cardData = null;
        int attack = 0;
        int cardAttack = 0;
        int[] attArr = new int[4];
        int[] typeArr = new int[]{0, 1, 2, 3};
        UnityScript.Lang.Array retArr = new UnityScript.Lang.Array();
        // Formation positions are 1 to 6; empty slots are skipped.
        for (i = 1; i <= 6; i++) {
            cardData = GetCardPackDataFromPos(i);
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cardData, null))
                continue;
            cardAttack = GetCardFinalAttack(cardData);
            attack = attack + cardAttack;
            object infoObj = cardData[1];
            if (!(infoObj is CardInfoContent)) infoObj = Boo.Lang.Runtime.RuntimeServices.Coerce(infoObj, typeof(CardInfoContent));
            CardInfoContent conCard = (CardInfoContent)infoObj;
            attArr[conCard.ActType] = attArr[conCard.ActType] + cardAttack;
        }//for
        int tmpNum = 0;
        int j = 0;
        // Bubble sort of the four buckets in descending order, swapping the type labels alongside.
        // Example: buckets {50, 80, 0, 30} become {80, 50, 30, 0} with types {1, 0, 3, 2}, so the
        // result is [160, 1].
        for (i = 0; i < 4; i++)
            for (j = 0; j < 3; j++)
                if (attArr[j] < attArr[(j + 1)]) {
                    tmpNum = attArr[j];
                    attArr[j] = attArr[(j + 1)];
                    attArr[(j + 1)] = tmpNum;
                    tmpNum = typeArr[j];
                    typeArr[j] = typeArr[(j + 1)];
                    typeArr[(j + 1)] = tmpNum;
                }//if
        // Swaps only on a strict less-than, so on a tie the lower ActType stays first; all buckets
        // at 0 return type 0.
        retArr.push(attack);
        retArr.push(typeArr[0]);
        return retArr;
    }//GetAllFinalAttack

    /// <summary>
    /// Final attack of one card triple: null gives 0, and so does a card whose second skill ID is
    /// below 1. Otherwise the static info works it out from several row fields and the card's equip
    /// value.
    /// </summary>
    public virtual int GetCardFinalAttack(UnityScript.Lang.Array card) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(card, null))
            return 0;
        object dataObj = card[0];
        if (!(dataObj is UnityScript.Lang.Array)) dataObj = Boo.Lang.Runtime.RuntimeServices.Coerce(dataObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)dataObj;
        object infoObj = card[1];
        if (!(infoObj is CardInfoContent)) infoObj = Boo.Lang.Runtime.RuntimeServices.Coerce(infoObj, typeof(CardInfoContent));
        CardInfoContent conCard = (CardInfoContent)infoObj;
        object equipObj = cardData[9];
        if (!(equipObj is UnityScript.Lang.Array)) equipObj = Boo.Lang.Runtime.RuntimeServices.Coerce(equipObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array equipCon = (UnityScript.Lang.Array)equipObj;
        // The equip sub-array in column 9 is read before this check, so it must be present even
        // for cards that end up returning 0.
        if (conCard.SkillIDList[1] < 1)
            return 0;
        int equip = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardData[1]);
        int lv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(equipCon[1]);
        int userEquip = (int)GetCardEquip(cardData);
        int reborn = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardData[3]);
        object posObj = equipCon[10];
        if (!(posObj is UnityScript.Lang.Array)) posObj = Boo.Lang.Runtime.RuntimeServices.Coerce(posObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array userPos = (UnityScript.Lang.Array)posObj;
        // Arguments in order: row column 1, sub-array column 1, GetCardEquip cut to an int, row
        // column 3 and the sub-array in column 10.
        int attack = conCard.GetTypeLevelBaseData(equip, "ATTACK", lv, userEquip, reborn, userPos);
        return attack;
    }//GetCardFinalAttack

    /// <summary>
    /// Counter row for an ID, or null when SetCounterDataArr has not seen it.
    /// </summary>
    public virtual UnityScript.Lang.Array GetCounterData(int cid) {
        return CounterIDDataDict.ContainsKey(cid)
            ? CounterIDDataDict[cid]
            : null;
    }

    /// <summary>
    /// First record row for a map ID, or null when the map has no record; the map status checks
    /// treat null as a map still to fight.
    /// </summary>
    public virtual UnityScript.Lang.Array GetRecordData(int mapID) {
        if (!RecordIDDict.ContainsKey(mapID))
            return null;

        int i = RecordIDDict[mapID];
        object recordObj = RecordPackBaseArr[i];
        if (!(recordObj is UnityScript.Lang.Array)) recordObj = Boo.Lang.Runtime.RuntimeServices.Coerce(recordObj, typeof(UnityScript.Lang.Array));
        return (UnityScript.Lang.Array)recordObj;
    }

    /// <summary>
    /// Special record row for a map ID, or null when not recorded.
    /// </summary>
    public virtual UnityScript.Lang.Array GetSpecialRecordData(int mapID) {
        if (!this.SpecialRecordIDDict.ContainsKey(mapID))
            return null;
        int i = this.SpecialRecordIDDict[mapID];
        object recordObj = SpecialRecordPackBaseArr[i];
        if (!(recordObj is UnityScript.Lang.Array)) recordObj = Boo.Lang.Runtime.RuntimeServices.Coerce(recordObj, typeof(UnityScript.Lang.Array));
        return (UnityScript.Lang.Array)recordObj;
    }

    /// <summary>
    /// Indexes AreaContentArr directly, so areaID must already be a valid index.
    /// </summary>
    public virtual string GetAreaName(int areaID) {
        return this.MapInfoManager.AreaContentArr[areaID].Name;
    }

    public virtual UnityEngine.Texture2D GetAreaIcon(int areaID) {
        return this.MapInfoManager.GetAreaPic(areaID);
    }

    public virtual UnityEngine.Texture2D GetSkillIcon(int skillID) {
        return this.SkillInfoManager.GetSkillPic(skillID);
    }

    public virtual UnityEngine.Texture2D GetItemIconTex(int itemID) {
        return this.ShopInfoManager.GetItemContentPicTex(itemID);
    }

    public virtual UnityEngine.Texture2D GetItemIcon(int itemID) {
        return this.ShopInfoManager.GetItemContentPic(itemID);
    }

    public virtual ItemInfoContent GetItemInfo(int itemID) {
        return this.ShopInfoManager.GetItemContentInfo(itemID);
    }

    public virtual UnityEngine.Texture2D GetCardTypeIcon(int cardTypeID, int subType) {
        return this.CardInfoManager.GetCardTypeIDPic(cardTypeID, subType);
    }

    public virtual UnityEngine.Texture2D GetCardInfoIcon(int cardInfoID, int subType) {
        return this.CardInfoManager.GetCardPic(cardInfoID, subType);
    }

    public virtual UnityEngine.Texture2D GetClassIcon(int classID) {
        return this.CardInfoManager.GetClassPic(classID);
    }

    /// <summary>
    /// Skill type of one of a card's four skill positions (1 to 4). Reads the row's skill array in
    /// column 7 and, for values below -1, falls back to the static SkillIDList; -1 itself is
    /// returned as is. Null input or other positions give -1.
    /// </summary>
    public virtual int GetPackCardSkillTypeFromPosID(UnityScript.Lang.Array packCardData, int pos) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(packCardData, null) || pos < 1 || pos > 4)
            return (-1);
        object dataObj = packCardData[0];
        if (!(dataObj is UnityScript.Lang.Array)) dataObj = Boo.Lang.Runtime.RuntimeServices.Coerce(dataObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)dataObj;
        object infoObj = packCardData[1];
        if (!(infoObj is CardInfoContent)) infoObj = Boo.Lang.Runtime.RuntimeServices.Coerce(infoObj, typeof(CardInfoContent));
        CardInfoContent cardConData = (CardInfoContent)infoObj;
        object skillObj = cardData[7];
        if (!(skillObj is UnityScript.Lang.Array)) skillObj = Boo.Lang.Runtime.RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array conSkill = (UnityScript.Lang.Array)skillObj;
        int skillType = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(conSkill[pos - 1]);
        // Example: a stored value of -2 at position 3 with info present returns SkillIDList[2].
        if (skillType < (-1) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cardConData, null))
            skillType = cardConData.SkillIDList[(pos - 1)];
        return skillType;
    }//GetPackCardSkillTypeFromPosID

    /// <summary>
    /// Sums the experience a list of card triples is worth. Each card's base cost comes from its
    /// CostExpType and grows with its level; rows that are null, lack info, have an out-of-range
    /// type, a negative cost or a level below 1 add nothing.
    /// </summary>
    public virtual int CountPackCardSumExp(UnityScript.Lang.Array packCardData) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(packCardData, null) || packCardData.length < 1)
            return 0;
        int i = 0;
        int cellCount = packCardData.length;
        int retExp = 0;
        for (i = 0; i < cellCount; i++) {
            object cellObj = packCardData[i];
            if (!(cellObj is UnityScript.Lang.Array)) cellObj = Boo.Lang.Runtime.RuntimeServices.Coerce(cellObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array cell = (UnityScript.Lang.Array)cellObj;
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cell, null))
                continue;
            object cardObj = cell[0];
            if (!(cardObj is UnityScript.Lang.Array)) cardObj = Boo.Lang.Runtime.RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array card = (UnityScript.Lang.Array)cardObj;
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(card, null))
                continue;
            int userLv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(card[1]);
            object infoObj = cell[1];
            if (!(infoObj is CardInfoContent)) infoObj = Boo.Lang.Runtime.RuntimeServices.Coerce(infoObj, typeof(CardInfoContent));
            CardInfoContent cardInfo = (CardInfoContent)infoObj;
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cardInfo, null))
                continue;
            int costExpType = cardInfo.CostExpType;
            // CostExpType must be a valid index into CardCostExp, between 0 and MaxCostExpType -
            // 1.
            if (costExpType < 0 || costExpType >= this.CardInfoManager.MaxCostExpType)
                continue;
            int exp = this.CardInfoManager.CardCostExp[costExpType];
            if (exp < 0 || userLv < 1)
                continue;
            // Example: base 100, level 3 and a factor of 0.5 give FloorToInt((1 + 0.5 * 2) * 100)
            // = 200; level 1 always gives the base value.
            exp = UnityEngine.Mathf.FloorToInt((1 + this.CardInfoManager.DefaultCardUpdateExpFactor * (userLv - 1)) * exp);
            retExp = retExp + exp;
        }//for
        return retExp;
    }

    /// <summary>
    /// Passes the card level calculation to PlayerInfoManager, unboxing mLv to an int first.
    /// </summary>
    public virtual int CountCardLv(int sLv, int star, int exp, object mLv) {
        return PlayerInfoManager.CountCardLevel(sLv, star, exp, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mLv));
    }

    /// <summary>
    /// Overload with userEffect set to true.
    /// </summary>
    public virtual float GetCardEquip(UnityScript.Lang.Array cardData) {
        return GetCardEquip(cardData, true);
    }

    public virtual float GetCardEquip(UnityScript.Lang.Array cardData, bool userEffect) {
        return CardInfoManager.GetCardEquip(cardData, userEffect);
    }

    /// <summary>
    /// Counts the set bits at even positions 0, 2, 4, 6, 8 and 10 of the value in cardData[9][5];
    /// negative values count as 0.
    /// </summary>
    public virtual int GetCardP1Sum(UnityScript.Lang.Array cardData) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cardData, null))
            return 0;
        object conObj = cardData[9];
        if (!(conObj is UnityScript.Lang.Array)) conObj = Boo.Lang.Runtime.RuntimeServices.Coerce(conObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array cardCon = (UnityScript.Lang.Array)conObj;
        int p1Binary = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardCon[5]);
        if (p1Binary < 0)
            p1Binary = 0;
        int i = 0;
        int setBits = 0;
        for (i = 0; i < 6; i++) {
            // Shift binds tighter than &, so this is (p1Binary >> 2i) & 1. Example: 5 (binary 101)
            // has bits 0 and 2 set, giving 2.
            int bit = p1Binary >> 2 * (0 + i) & 1;
            if (bit > 0)
                setBits = setBits + 1;
        }//for
        return setBits;
    }

    /// <summary>
    /// Percentage gained when feeding a list of skill triples into a target skill. Each fed skill
    /// adds the table value for (target star, its star), and the sum is scaled by the percent for
    /// the target's level.
    /// </summary>
    public virtual float CountPackSkillSumPercent(UnityScript.Lang.Array targetSkillData, UnityScript.Lang.Array packSkillData) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(targetSkillData, null) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(packSkillData, null) || packSkillData.length < 1)
            return 0;
        object targetInfoObj = targetSkillData[1];
        if (!(targetInfoObj is SkillInfoContent)) targetInfoObj = Boo.Lang.Runtime.RuntimeServices.Coerce(targetInfoObj, typeof(SkillInfoContent));
        SkillInfoContent targetSkill = (SkillInfoContent)targetInfoObj;
        int targetStar = targetSkill.Star;
        // Out-of-range target stars and levels fall back to star 0 and level 1 rather than failing
        // the lookup.
        if (targetStar < 0 || targetStar >= SkillInfoManager.DefaultMaxSkillStar)
            targetStar = 0;
        object targetDataObj = targetSkillData[0];
        if (!(targetDataObj is UnityScript.Lang.Array)) targetDataObj = Boo.Lang.Runtime.RuntimeServices.Coerce(targetDataObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array targetData = (UnityScript.Lang.Array)targetDataObj;
        int targetLv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(targetData[1]);
        //目标技能等级与百分比
        if (targetLv < 1 || targetLv >= SkillInfoManager.DefaultMaxSkillLevel - 1)
            targetLv = 1;
        int i = 0;
        int tLevel = packSkillData.length;
        int retNum = 0;
        for (i = 0; i < tLevel; i++) {
            object cellObj = packSkillData[i];
            if (!(cellObj is UnityScript.Lang.Array)) cellObj = Boo.Lang.Runtime.RuntimeServices.Coerce(cellObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array packSkillCell = (UnityScript.Lang.Array)cellObj;
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(packSkillCell, null))
                continue;
            object infoObj = packSkillCell[1];
            if (!(infoObj is SkillInfoContent)) infoObj = Boo.Lang.Runtime.RuntimeServices.Coerce(infoObj, typeof(SkillInfoContent));
            SkillInfoContent packSkill = (SkillInfoContent)infoObj;
            int star = packSkill.Star;
            if (star < 0 || star >= SkillInfoManager.DefaultMaxSkillStar)
                continue;
            // Fed skills with an invalid star are skipped, and so are table values of 0 or below.
            int currentStar = SkillInfoManager.DefaultSkillUpStarValue[targetStar, star];
            if (currentStar <= 0)//无效
                continue;
            retNum = retNum + currentStar;
        }//for
        // The leading 1f forces float division. Example: percent 20 and a star sum of 3 give 20 /
        // 100 * 3 = 0.6.
        float ret = 1f * SkillInfoManager.DefaultSkillUpdatePercent[targetLv] / 100 * retNum;
        return ret;
    }

    /// <summary>
    /// Picks the stage area from StageArr01, 02 or 03 for type -1, -2 or -3; any other type or a
    /// negative stage gives null.
    /// </summary>
    public virtual AreaContent GetStageData(int stage, int type) {
        if (stage < 0)
            return null;
        if (type == (-1)) {
            object stageObj1 = this.MapInfoManager.StageArr01[stage];
            if (!(stageObj1 is AreaContent)) stageObj1 = Boo.Lang.Runtime.RuntimeServices.Coerce(stageObj1, typeof(AreaContent));
            AreaContent stageData = (AreaContent)stageObj1;
            return stageData;
        } else if (type == (-2)) {
            object stageObj2 = this.MapInfoManager.StageArr02[stage];
            if (!(stageObj2 is AreaContent)) stageObj2 = Boo.Lang.Runtime.RuntimeServices.Coerce(stageObj2, typeof(AreaContent));
            AreaContent stageData = (AreaContent)stageObj2;
            return stageData;
        } else if (type == (-3)) {
            object stageObj3 = this.MapInfoManager.StageArr03[stage];
            if (!(stageObj3 is AreaContent)) stageObj3 = Boo.Lang.Runtime.RuntimeServices.Coerce(stageObj3, typeof(AreaContent));
            AreaContent stageData = (AreaContent)stageObj3;
            return stageData;
        }//if
        return null;
    }

    /// <summary>
    /// Returns 1 as soon as any stage of type -1 has a map still to fight; otherwise the result of
    /// the last stage checked (0 or -1), or -1 when there are no stages.
    /// </summary>
    public virtual int CheckStageAllMapStat() {
        int retStat = (-1);
        int i = 0;
        for (i = 0; i < MapInfoManager.MaxStageNum; i++) {
            retStat = CheckStageMapStat(i, (-1));
            if (retStat > 0)
                return 1;
        }//for
        return retStat;
    }

    /// <summary>
    /// Status of one stage: 1 if any of its maps has no record, 0 if all of them have one, -1 if
    /// the stage has no maps. The cache is built first when missing, before the range check.
    /// </summary>
    public virtual int CheckStageMapStat(int stage, int type) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(StageMapPackArr, null))
            FreshStageMapPackData();
        if (stage < 0 || stage >= MapInfoManager.MaxStageNum)
            return (-1);
        // Maps type -1, -2, -3 to cache index 0, 1, 2; a non-negative type is used as the index
        // itself.
        int typeIndex = type < 0 ? -type - 1 : type;
        object typeObj = StageMapPackArr[typeIndex];
        if (!(typeObj is UnityScript.Lang.Array)) typeObj = Boo.Lang.Runtime.RuntimeServices.Coerce(typeObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array typeStages = (UnityScript.Lang.Array)typeObj;
        // Starts at -1 and rises once per map, so it stays below 0 only when the list is empty.
        int firshStat = (-1);
        object stageObj = typeStages[stage];
        if (!(stageObj is UnityScript.Lang.Array)) stageObj = Boo.Lang.Runtime.RuntimeServices.Coerce(stageObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array stageMaps = (UnityScript.Lang.Array)stageObj;
        int i = 0;
        int mapCount = stageMaps.length;
        for (i = 0; i < mapCount; i++) {
            firshStat = firshStat + 1;
            object mapObj = stageMaps[i];
            if (!(mapObj is MapContent)) mapObj = Boo.Lang.Runtime.RuntimeServices.Coerce(mapObj, typeof(MapContent));
            MapContent curMap = (MapContent)mapObj;
            //ret == 1 can fight, ret == 0 win, ret == -1 no open
            UnityScript.Lang.Array ret = GetRecordData(curMap.ID);
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null))
                return 1;
        }//for
        return (firshStat < 0) ? (-1) : 0;
    }

    /// <summary>
    /// Rebuilds StageMapPackArr from MapInfoManager: for each of the three types, the filtered map
    /// list of every stage.
    /// </summary>
    public virtual void FreshStageMapPackData() {
        float curTime = Time.time;
        // Map rebuilds within 0.01s of the last one are skipped. The stage and area builds share
        // MapFreshTime, so a build that has not run yet is never skipped.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(StageMapPackArr, null) && MapFreshTime > 0.01f && (curTime - MapFreshTime) < 0.01f)
            return;
        MapFreshTime = curTime;
        // Replaced with a new array rather than cleared, so earlier references to the old cache
        // keep their old lists.
        StageMapPackArr = new UnityScript.Lang.Array();
        UnityScript.Lang.Array stage1 = new UnityScript.Lang.Array();
        UnityScript.Lang.Array stage2 = new UnityScript.Lang.Array();
        UnityScript.Lang.Array stage3 = new UnityScript.Lang.Array();
        int i = 0;
        int stageCount = MapInfoManager.MaxStageNum;
        for (i = 0; i < stageCount; i++) {
            stage1.push(GetStageMapArr(i, (-1)));
            stage2.push(GetStageMapArr(i, (-2)));
            stage3.push(GetStageMapArr(i, (-3)));
        }//for
        StageMapPackArr.push(stage1);
        StageMapPackArr.push(stage2);
        StageMapPackArr.push(stage3);
    }

    /// <summary>
    /// Turns a stage's map numbers into MapContent objects, keeping only IDs in range whose map
    /// exists, has the same TypeID and a Star of 1 or less.
    /// </summary>
    public virtual UnityScript.Lang.Array GetStageMapArr(int stageid, int typeid) {
        UnityScript.Lang.Array mapNumArr = GetStageMapNumArr(stageid, typeid);
        UnityScript.Lang.Array retMapConArr = new UnityScript.Lang.Array();
        int i = 0;
        int mapCount = mapNumArr.length;
        for (i = 0; i < mapCount; i++) {
            int mapID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mapNumArr[i]);
            if (mapID < 0 || mapID >= MapInfoManager.MaxMapNum)
                continue;
            MapContent mapmsg = MapInfoManager.GetMapContainData(mapID);
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mapmsg, null) || mapmsg.TypeID != typeid || mapmsg.Star > 1)
                continue;
            retMapConArr.push(mapmsg);
        }//for
        return retMapConArr;
    }

    /// <summary>
    /// Raw map number list of one stage for type -1, -2 or -3; a bad type, negative stage, missing
    /// table or stage past the table's end gives an empty array.
    /// </summary>
    public virtual UnityScript.Lang.Array GetStageMapNumArr(int stageid, int typeid) {
        UnityScript.Lang.Array retArr = new UnityScript.Lang.Array();
        if (typeid == (-1)) {
            if (stageid < 0 || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(MapInfoManager.StageMapNumArr01, null) || stageid >= MapInfoManager.StageMapNumArr01.length)
                return retArr;
            object numObj1 = MapInfoManager.StageMapNumArr01[stageid];
            if (!(numObj1 is UnityScript.Lang.Array)) numObj1 = Boo.Lang.Runtime.RuntimeServices.Coerce(numObj1, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array stageMapNums = (UnityScript.Lang.Array)numObj1;
            return stageMapNums;
        } else if (typeid == (-2)) {
            if (stageid < 0 || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(MapInfoManager.StageMapNumArr02, null) || stageid >= MapInfoManager.StageMapNumArr02.length)
                return retArr;
            object numObj2 = MapInfoManager.StageMapNumArr02[stageid];
            if (!(numObj2 is UnityScript.Lang.Array)) numObj2 = Boo.Lang.Runtime.RuntimeServices.Coerce(numObj2, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array stageMapNums = (UnityScript.Lang.Array)numObj2;
            return stageMapNums;
        } else if (typeid == (-3)) {
            if (stageid < 0 || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(MapInfoManager.StageMapNumArr03, null) || stageid >= MapInfoManager.StageMapNumArr03.length)
                return retArr;
            object numObj3 = MapInfoManager.StageMapNumArr03[stageid];
            if (!(numObj3 is UnityScript.Lang.Array)) numObj3 = Boo.Lang.Runtime.RuntimeServices.Coerce(numObj3, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array stageMapNums = (UnityScript.Lang.Array)numObj3;
            return stageMapNums;
        }//if
        return retArr;
    }

    /// <summary>
    /// Same scan as CheckStageAllMapStat but over areas, each checked across all three map types.
    /// </summary>
    public virtual int CheckWorldMapStat() {
        //-1:NULL 0:win 1:fight
        int retStat = (-1);
        int i = 0;
        for (i = 0; i < MapInfoManager.MaxAreaNum; i++) {
            retStat = CheckAreaMapStat(i, (-1));
            if (retStat > 0)
                return 1;
        }//for
        return retStat;
    }

    /// <summary>
    /// Status of one area: 1 if any included map lacks a record, 0 if all have one, -1 if none were
    /// included. Any negative type checks all three lists; a type of 0 or more checks only that
    /// list.
    /// </summary>
    public virtual int CheckAreaMapStat(int area, int type) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(AreaMapPackArr, null))
            FreshAreaMapArr();
        if (area < 0 || area >= MapInfoManager.MaxAreaNum)
            return (-1);
        object areaObj = AreaMapPackArr[area];
        if (!(areaObj is UnityScript.Lang.Array)) areaObj = Boo.Lang.Runtime.RuntimeServices.Coerce(areaObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array pA = (UnityScript.Lang.Array)areaObj;
        // Example: type -1 scans lists 0 to 2; type 1 scans only list 1.
        int startType = type;
        int endType = 3;
        if (startType < 0)
            startType = 0;
        else endType = startType + 1;
        int firshStat = (-1);
        int i = 0;
        for (i = startType; i < endType; i++) {
            object typeObj = pA[i];
            if (!(typeObj is UnityScript.Lang.Array)) typeObj = Boo.Lang.Runtime.RuntimeServices.Coerce(typeObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array typeMaps = (UnityScript.Lang.Array)typeObj;
            int j = 0;
            int mapCount = typeMaps.length;
            for (j = 0; j < mapCount; j++) {
                firshStat = firshStat + 1;
                object mapObj = typeMaps[j];
                if (!(mapObj is MapContent)) mapObj = Boo.Lang.Runtime.RuntimeServices.Coerce(mapObj, typeof(MapContent));
                MapContent curMap = (MapContent)mapObj;
                //ret == 1 can fight, ret == 0 win, ret == -1 no open
                UnityScript.Lang.Array ret = GetRecordData(curMap.ID);
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null))
                    return 1;
            }//for
        }//for
        // firshStat goes up once per map across all scanned lists, so -1 means every list was
        // empty.
        return (firshStat < 0) ? (-1) : 0;
    }

    /// <summary>
    /// Rebuilds AreaMapPackArr by calling GetMapDataArr for each area and type without a callback.
    /// </summary>
    public virtual void FreshAreaMapArr() {
        float curTime = Time.time;
        // Shares MapFreshTime with the stage build, and Time.time does not change within a frame,
        // so running the stage build first in the same frame skips this rebuild when a cache
        // already exists.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(AreaMapPackArr, null) && this.MapFreshTime > 0.01f && (curTime - MapFreshTime) < 0.01f)
            return;
        MapFreshTime = curTime;
        AreaMapPackArr = new UnityScript.Lang.Array();
        int i = 0;
        int areaCount = MapInfoManager.MaxAreaNum;
        // Reset once before the loop; after that only the type -1 builds change it.
        MapPopDeltaLevel = (-1);
        for (i = 0; i < areaCount; i++) {
            UnityScript.Lang.Array areaMapArr = new UnityScript.Lang.Array();
            // Once one area's type -1 build leaves the gap at 0 or 1, every later area gets three
            // empty lists. Example: area 0 finds an open map and sets 0, so areas 1 and up show
            // nothing.
            if (MapPopDeltaLevel < 0 || MapPopDeltaLevel >= 2) {
                areaMapArr.push(GetMapDataArr(i, (-1), null));
                areaMapArr.push(GetMapDataArr(i, (-2), null));
                areaMapArr.push(GetMapDataArr(i, (-3), null));
            } else {
                areaMapArr.push(new UnityScript.Lang.Array());
                areaMapArr.push(new UnityScript.Lang.Array());
                areaMapArr.push(new UnityScript.Lang.Array());
            }//if
            this.AreaMapPackArr.push(areaMapArr);
        }//for
    }

    /// <summary>
    /// Comparer used for every map sort here: higher Level first, then higher ID first, since up is
    /// always true.
    /// </summary>
    public virtual int CompMapLevel(object map1, object map2) {
        bool up = true;
        int current1 = (map1 as MapContent).Level;
        int current2 = (map2 as MapContent).Level;
        if (current1 != current2)
            return (!up) ? (current1 - current2) : (current2 - current1);

        int userid1 = (map1 as MapContent).ID;
        int userid2 = (map2 as MapContent).ID;
        return (!up) ? (userid1 - userid2) : (userid2 - userid1);
    }

    /// <summary>
    /// Overload with resort set to false.
    /// </summary>
    public virtual UnityScript.Lang.Array GetMapDataArr(int areaID, int type, CompilerGenerated.mp endProc) {
        return GetMapDataArr(areaID, type, endProc, false);
    }

    /// <summary>
    /// Picks which maps of one area and type to show, based on records and the player's level from
    /// PersonDataArr[4]. Without resort, cleared maps are listed up to the first uncleared or
    /// too-high one; with a callback, up to two uncleared maps may be added and the callback learns
    /// whether the limit was hit. With resort, maps within reach are kept and the highest uncleared
    /// one is added. The result is sorted with CompMapLevel.
    /// </summary>
    public virtual UnityScript.Lang.Array GetMapDataArr(int areaID, int type, CompilerGenerated.mp endProc, bool resort) {
        UnityScript.Lang.Array numArr = MapInfoManager.AreaMapNumArr;
        int maxNum = numArr.length;
        // Only type -1 builds touch MapPopDeltaLevel, so FreshAreaMapArr reads the gap left by the
        // area's type -1 list.
        if (type == (-1))
            MapPopDeltaLevel = (-1);
        if (areaID < 0 || areaID >= maxNum)
            return new UnityScript.Lang.Array();
        object areaObj = numArr[areaID];
        if (!(areaObj is UnityScript.Lang.Array)) areaObj = Boo.Lang.Runtime.RuntimeServices.Coerce(areaObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array sArr = (UnityScript.Lang.Array)areaObj;
        int i = 0;
        int mapCount = sArr.length;
        UnityScript.Lang.Array retArr = new UnityScript.Lang.Array();
        UnityScript.Lang.Array secondArr = new UnityScript.Lang.Array();
        // With resort and a callback, maps up to 10 levels above the player count as reachable.
        int addNum = (!resort || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(endProc, null))
            ? 0
            : 10;
        int userLv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(PlayerPackNet.PersonDataArr[4]);
        userLv = userLv + addNum;
        int showCount = 0;
        for (i = 0; i < mapCount; i++) {
            int mapID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(sArr[i]);
            if (mapID < 0 || mapID >= MapInfoManager.MaxMapNum)
                continue;
            MapContent mapmsg = MapInfoManager.GetMapContainData(mapID);
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mapmsg, null) || mapmsg.TypeID != type || mapmsg.Star > 1)
                continue;
            // The UI debug flag adds every matching map and skips all record and level rules.
            if (PlayerPackNet && PlayerPackNet.UI2DManager && PlayerPackNet.UI2DManager.ShowAllMapDebugMode) {
                retArr.push(mapmsg);
            } else if (resort && userLv < mapmsg.Level) {
                if (type == (-1))
                    MapPopDeltaLevel = mapmsg.Level - userLv;
            } else {
                // A map with a record has been played; it is listed even when above the player's
                // level if a callback is given.
                UnityScript.Lang.Array returnPackData = GetRecordData(mapmsg.ID);
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(returnPackData, null)) {
                    // A played map above the player's level ends the list without a callback; with
                    // one it is listed and adds 2, which ends the list below.
                    if (userLv < mapmsg.Level) {
                        if (type == (-1))
                            MapPopDeltaLevel = mapmsg.Level - userLv;
                        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(endProc, null)) {
                            break;
                        }//if
                        showCount = showCount + 2;
                    }//if
                    retArr.push(mapmsg);
                    if (!resort && showCount >= 2) {
                        break;
                    }
                } else {
                    // With resort, unplayed maps are held back in secondArr; only the best of them
                    // is added after the loop.
                    if (resort) {
                        secondArr.push(mapmsg);
                        continue;
                    }
                    // Each unplayed map adds 1, and one above the player's level adds 2 more, so
                    // two unplayed maps or one too-high map reach the limit of 2.
                    showCount = showCount + 1;
                    if (userLv < mapmsg.Level) {
                        if (type == (-1))
                            MapPopDeltaLevel = mapmsg.Level - userLv;
                        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(endProc, null)) {
                            break;
                        }//if
                        showCount = showCount + 2;
                    }//if
                    retArr.push(mapmsg);
                    // Without a callback the first unplayed map within level ends the list, and
                    // the gap 0 marks that an open map was found.
                    if (showCount >= 2 || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(endProc, null)) {
                        if (type == (-1))
                            MapPopDeltaLevel = 0;
                        break;
                    }//if
                }//if
            }//if
        }//for
        // Non-resort results go back here, and the callback receives true when the limit of 2 was
        // reached.
        if (!resort) {
            retArr.sort(new UnityScript.Lang.Array.Comparison(this.CompMapLevel));
            if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(endProc, null))
                endProc.Invoke((showCount >= 2));
            return retArr;
        }//if
        // The resort path always tells the callback false.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(endProc, null))
            endProc.Invoke(false);
        // Sorted highest level first, so index 0 is the hardest held-back map; a second one is
        // added only when a callback was given.
        if (secondArr.length > 0) {
            secondArr.sort(new UnityScript.Lang.Array.Comparison(this.CompMapLevel));
            object firstObj = secondArr[0];
            if (!(firstObj is MapContent)) firstObj = Boo.Lang.Runtime.RuntimeServices.Coerce(firstObj, typeof(MapContent));
            MapContent mapExtra = (MapContent)firstObj;
            retArr.push(mapExtra);
            if (secondArr.length > 1 && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(endProc, null)) {
                object secondObj = secondArr[1];
                if (!(secondObj is MapContent)) secondObj = Boo.Lang.Runtime.RuntimeServices.Coerce(secondObj, typeof(MapContent));
                mapExtra = (MapContent)secondObj;
                retArr.push(mapExtra);
            }//if
        }//if
        retArr.sort(new UnityScript.Lang.Array.Comparison(this.CompMapLevel));
        return retArr;
    }

    /// <summary>
    /// Lists all maps of one area whose TypeID equals type and whose Star equals Mode exactly,
    /// sorted with CompMapLevel, with no record or level checks.
    /// </summary>
    public virtual UnityScript.Lang.Array GetModeMapDataArr(int areaID, int type, int Mode) {
        UnityScript.Lang.Array numArr = this.MapInfoManager.AreaMapNumArr;
        int maxNum = numArr.length;
        if (areaID < 0 || areaID >= maxNum)
            return new UnityScript.Lang.Array();
        object areaObj = numArr[areaID];
        if (!(areaObj is UnityScript.Lang.Array)) areaObj = Boo.Lang.Runtime.RuntimeServices.Coerce(areaObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array sArr = (UnityScript.Lang.Array)areaObj;
        int i = 0;
        int mapCount = sArr.length;
        UnityScript.Lang.Array retArr = new UnityScript.Lang.Array();
        int userLv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(PlayerPackNet.PersonDataArr[4]);
        for (i = 0; i < mapCount; i++) {
            int mapID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(sArr[i]);
            if (mapID < 0 || mapID >= this.MapInfoManager.MaxMapNum)
                continue;
            MapContent mapmsg = this.MapInfoManager.GetMapContainData(mapID);
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mapmsg, null) || mapmsg.TypeID != type || mapmsg.Star != Mode)
                continue;
            retArr.push(mapmsg);
        }//for
        retArr.sort(new UnityScript.Lang.Array.Comparison(this.CompMapLevel));
        return retArr;
    }

    /// <summary>
    /// Passes through to MapInfoManager without a range check.
    /// </summary>
    public virtual MapContent GetMapInfo(int mapID) {
        return this.MapInfoManager.GetMapContainData(mapID);
    }

    public virtual UnityEngine.Texture2D GetAreaPicByPicID(int picID) {
        return this.MapInfoManager.GetAreaPicByPicID(picID);
    }

    public virtual UnityEngine.Texture2D GetAreaPic(int areaID) {
        return this.MapInfoManager.GetAreaPic(areaID);
    }

    /// <summary>
    /// Picture of a map via its PicID; map IDs or picture IDs outside their arrays give null.
    /// </summary>
    public virtual UnityEngine.Texture2D GetMapPic(int mapID) {
        if (mapID < 0 || mapID >= this.MapInfoManager.MaxMapNum)
            return null;
        int picID = this.MapInfoManager.GetMapContainData(mapID).PicID;
        return (picID < 0 || picID >= this.MapInfoManager.MapPicArr.Length) ? null : this.MapInfoManager.MapPicArr[picID];
    }

    public virtual UnityEngine.Texture2D GetMapObjPicFromPicID(int nodePicID) {
        return (nodePicID < 0 || nodePicID >= this.MapInfoManager.MapObjPicArr.Length) ? null : this.MapInfoManager.MapObjPicArr[nodePicID];
    }

    /// <summary>
    /// Finds a boss picture for a whole map (nodeID below 0) or one node. It tries the ShowID
    /// picture, then the boss card icon, then for nodes the object picture, and finally retries
    /// with a fallback sub-type: 2 for the whole map, 0 for a node. Asking for the fallback
    /// sub-type itself gives null at that stage.
    /// </summary>
    public virtual UnityEngine.Texture2D GetMapBossPicID(int mapID, int nodeID, int subType, bool useObjPic) {
        if (mapID < 0 || mapID >= MapInfoManager.MaxMapNum || subType < 0)
            return null;
        MapContent mapmsg = this.MapInfoManager.GetMapContainData(mapID);
        int maxID = mapmsg.MaxID - 1;
        if (maxID < 0)
            return null;
        int curID = nodeID;
        UnityEngine.Texture2D ret = null;
        // For the whole map, the map's own pictures come first; if both are missing, the search
        // moves on to the last node.
        if (curID < 0) {
            if (mapmsg.ShowID >= 0)
                ret = this.CardInfoManager.GetCardPicFromShowID(mapmsg.ShowID, subType);
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null) && mapmsg.BossID >= 0)
                ret = GetCardInfoIcon(mapmsg.BossID, subType);
            if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null))
                return ret;
            nodeID = maxID;
        }//if
        // Node IDs past the last node (MaxID - 1) give null.
        if (nodeID > maxID)
            return null;
        NodeContent conNode = mapmsg.NodeContentArr[nodeID];
        if (conNode.ShowID >= 0)
            ret = this.CardInfoManager.GetCardPicFromShowID(conNode.ShowID, subType);
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null) && conNode.BossID >= 0)
            ret = GetCardInfoIcon(conNode.BossID, subType);
        // Object pictures are only used when useObjPic is set and the node's PicID is inside
        // MapObjPicArr.
        if (useObjPic && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null) && conNode.PicID >= 0 && conNode.PicID < this.MapInfoManager.MapObjPicArr.Length)
            ret = this.MapInfoManager.MapObjPicArr[conNode.PicID];
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null))
            return ret;
        // Example: a node asked with sub-type 1 and no picture is retried with sub-type 0; asked
        // with 0 it gives null.
        if (subType == 2 && curID < 0) {
            ret = null;
        } else if (subType == 0 && curID >= 0) {
            ret = null;
        } else {
            // For the whole map, the retry with sub-type 2 checks the map's pictures and then the
            // last node's, in that order.
            int useSubType = 0;
            if (curID < 0) {
                useSubType = 2;
                if (mapmsg.ShowID >= 0)
                    ret = this.CardInfoManager.GetCardPicFromShowID(mapmsg.ShowID, useSubType);
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null) && mapmsg.BossID >= 0)
                    ret = GetCardInfoIcon(mapmsg.BossID, useSubType);
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null))
                    return ret;
            }//if
            if (conNode.ShowID >= 0)
                ret = this.CardInfoManager.GetCardPicFromShowID(conNode.ShowID, useSubType);
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(ret, null) && conNode.BossID >= 0)
                ret = GetCardInfoIcon(conNode.BossID, useSubType);
            return ret;
        }//if
        return ret;
    }

    public virtual UnityScript.Lang.Array GetAreaTypeCardBookData(int areaID, int typeID) {
        return this.BookInfoManager.GetAreaTypeCardDataArr(areaID, typeID);
    }

    /// <summary>
    /// Maximum quality grows linearly with level; levels of 0 or below give 0.
    /// </summary>
    public virtual int GetCardMaxQuality(int lv) {
        return (lv > 0) ? (lv * CardDataInfo.CardQualityMaxNumFactor) : 0;
    }

    /// <summary>
    /// True until a SetCardDataArr call places at least one card in positions 1 to 6.
    /// </summary>
    public virtual bool CheckBattleEmpty() {
        return BattleCardEmpty;
    }

    public virtual UnityScript.Lang.Array GetCounterNum(string type, int subid) {
        return GetCounterNum(type, subid, false, null);
    }

    /// <summary>
    /// Returns [max, cost, bought, available, VIP purchase limit] for a counter found by type and
    /// sub ID, or null when unknown. Values default to 0 when the player has no counter row; VIP
    /// bonuses apply only to VIP-checked counters.
    /// </summary>
    public virtual UnityScript.Lang.Array GetCounterNum(string type, int subid, bool action, ZALLARELBaseUIManager UIManager) {
        CounterInfo con = CounterInfoManager.GetCounter(type, subid);
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(con, null))
            return null;
        int id = con.ID;
        int defaultMax = 0;
        int defaultCost = 0;
        int defaultValid = 0;
        int defaultBuy = 0;
        string defaultToolName = string.Empty;
        string defaultToolInfo = string.Empty;
        UnityScript.Lang.Array CounterData = GetCounterData(id);
        // Counter row columns: 1 max, 2 bought, 3 still valid, 4 name, 5 description.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(CounterData, null)) {
            defaultMax = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(CounterData[1]);
            defaultBuy = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(CounterData[2]);
            defaultValid = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(CounterData[3]);
            object nameObj = CounterData[4];
            if (!(nameObj is string)) nameObj = Boo.Lang.Runtime.RuntimeServices.Coerce(nameObj, typeof(string));
            defaultToolName = (string)nameObj;
            object infoObj = CounterData[5];
            if (!(infoObj is string)) infoObj = Boo.Lang.Runtime.RuntimeServices.Coerce(infoObj, typeof(string));
            defaultToolInfo = (string)infoObj;
        }//if
        bool vipCheck = con.VIPCheck;
        int count = 0;
        int allcount = 0;
        // The player's VIP level from PersonDataArr[7] indexes VIPInfoArr, and the counter ID
        // indexes its per-counter arrays.
        if (vipCheck && id >= 0) {
            int userVip = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(this.PlayerPackNet.PersonDataArr[7]);
            count = this.VIPInfoManager.VIPInfoArr[userVip].CounterNumArr[id];
            allcount = this.VIPInfoManager.VIPInfoArr[userVip].BuyCounterNumArr[id];
        }//if
        int retBuy = defaultBuy;
        int retMax = defaultMax;
        count = count + defaultValid;
        // For an action the cost is ActionNum and the bought and available values are zeroed; for
        // a check the cost is CheckNum.
        if (action) {
            defaultCost = con.ActionNum;
            retBuy = 0;
            count = 0;
        } else defaultCost = con.CheckNum;
        // Order matters to callers: [retMax, defaultCost, retBuy, count, allcount].
        UnityScript.Lang.Array r = new UnityScript.Lang.Array(new object[]{retMax, defaultCost, retBuy, count, allcount});
        return r;
    }

    /// <summary>
    /// Returns [used, allowed attacks, bought, VIP maximum, VIP purchase maximum] for a special
    /// map, or null after printing a message when mapNum is outside the range checked against
    /// UIManager's player data.
    /// </summary>
    public virtual UnityScript.Lang.Array GetTDMapProcNum(int mapNum, ZALLARELBaseUIManager UIManager) {
        if (mapNum < 0 || mapNum >= UIManager.PlayerNet.SpecialArr.length) {
            UnityEngine.MonoBehaviour.print(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("特殊副本 ", mapNum), " 服务器数据缺失"));
            return null;
        }//if
        object serverObj = (PlayerPackNet.SpecialArr[mapNum] as UnityScript.Lang.Array)[1];
        if (!(serverObj is UnityScript.Lang.Array)) serverObj = Boo.Lang.Runtime.RuntimeServices.Coerce(serverObj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array serverPackCon = (UnityScript.Lang.Array)serverObj;
        // Column 3 of the special entry holds [status, used count, a further count, bought count].
        int stat = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(((PlayerPackNet.SpecialArr[mapNum] as UnityScript.Lang.Array)[3] as UnityScript.Lang.Array)[0]);
        int num5Buy = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(((PlayerPackNet.SpecialArr[mapNum] as UnityScript.Lang.Array)[3] as UnityScript.Lang.Array)[2]);
        int curNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(((PlayerPackNet.SpecialArr[mapNum] as UnityScript.Lang.Array)[3] as UnityScript.Lang.Array)[1]);
        int buyNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(((PlayerPackNet.SpecialArr[mapNum] as UnityScript.Lang.Array)[3] as UnityScript.Lang.Array)[3]);
        // Any non-zero status reports 0 used and 0 bought.
        if (stat != 0) {
            curNum = 0;
            buyNum = 0;
        }//if
        int userVip = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(PlayerPackNet.PersonDataArr[7]);
        int maxNum = this.VIPInfoManager.VIPInfoArr[userVip].TDNumArr[mapNum];
        int buyMaxNum = this.VIPInfoManager.VIPInfoArr[userVip].BuyTDNumArr[mapNum];
        int attackNum = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[mapNum].TDDoneMaxNum;
        // The attack limit comes from the map's TDStoryContentArr entry reached through UIManager.
        UnityScript.Lang.Array r = new UnityScript.Lang.Array(new object[]{curNum, attackNum, buyNum, maxNum, buyMaxNum});
        return r;
    }

    /// <summary>
    /// Finds a gift message: the first type 101 message whose column 2 equals addtype, and with
    /// today set, only one whose time string in column 7 falls on the server's current date.
    /// Returns null when none matches or there are no messages.
    /// </summary>
    public virtual UnityScript.Lang.Array CheckGiftData(int addtype, bool today) {
        UnityScript.Lang.Array msg = PlayerPackNet.MessageArr;
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(msg, null))
            return null;
        int i = 0;
        int msgCount = msg.length;
        for (i = 0; i < msgCount; i++) {
            object cellObj = msg[i];
            if (!(cellObj is UnityScript.Lang.Array)) cellObj = Boo.Lang.Runtime.RuntimeServices.Coerce(cellObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array cell = (UnityScript.Lang.Array)cellObj;
            int id = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cell[0]);
            int type = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cell[1]);
            // Messages of any other type are skipped before their remaining columns are read.
            if (type != 101)
                continue;
            int sID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cell[2]);
            int sInt1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cell[3]);
            int sInt2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cell[4]);
            int sInt3 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cell[5]);
            object timeObj = cell[7];
            if (!(timeObj is string)) timeObj = Boo.Lang.Runtime.RuntimeServices.Coerce(timeObj, typeof(string));
            string getTime = (string)timeObj;
            if (sID != addtype)
                continue;
            // Without today, the first match is returned without its date being parsed.
            if (!today)
                return cell;

            // DateTime.Parse throws FormatException on a time string it cannot read; only the
            // calendar dates are compared, not the times.
            System.DateTime getDate = System.DateTime.Parse(getTime);
            System.DateTime nowDate = core.GetServerNow();
            if (getDate.Date == nowDate.Date)
                return cell;
        }//for
        return null;
    }

    /// <summary>
    /// Filters the skill rows into [row, info, index] triples. Skills with a negative item ID,
    /// missing info or negative PicID are always dropped; each other test only applies when its
    /// flag is set. An invalid area with areaType set gives null instead of a list.
    /// </summary>
    public virtual UnityScript.Lang.Array GetTypeSkillArr(bool showProtected, bool areaType, int areaID, bool activeType, bool activeSkill, bool lvType, bool fullLV, bool selectedCheck, int selectID) {
        if (areaType) {
            int maxAreaNum = this.MapInfoManager.MaxAreaNum;
            if (areaID < 0 || areaID >= maxAreaNum)
                return null;
        }
        UnityScript.Lang.Array ret = new UnityScript.Lang.Array();
        int j = 0;
        int skillPackNum = SkillPackBaseArr.length;
        for (j = 0; j < skillPackNum; j++) {
            object skillObj = SkillPackBaseArr[j];
            if (!(skillObj is UnityScript.Lang.Array)) skillObj = Boo.Lang.Runtime.RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array skilldata = (UnityScript.Lang.Array)skillObj;//userSkill
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(skilldata, null)) {
                continue;
            }//if
            int selected = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(skilldata[4]);
            int itemID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(skilldata[0]);
            if (itemID < 0) {
                continue;
            }//if
            SkillInfoContent conSkill = this.SkillInfoManager.GetSkill(itemID);
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conSkill, null)) {
                continue;
            }//if
            if (conSkill.PicID < 0) {
                continue;
            }//if
            int userLv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(skilldata[1]);
            object pricesObj = skilldata[2];
            if (!(pricesObj is UnityScript.Lang.Array)) pricesObj = Boo.Lang.Runtime.RuntimeServices.Coerce(pricesObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array prices = (UnityScript.Lang.Array)pricesObj;
            int gas = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(prices[4]);
            // Skills with a positive value in prices[4] count as protected and are hidden unless
            // showProtected is set.
            if (gas > 0 && !showProtected) {
                continue;
            }//if
            // Each test passes when its flag is off. With lvType, fullLV true keeps only skills at
            // MaxLevel, false keeps the rest; with selectedCheck, the skill whose column 4 equals
            // selectID is dropped.
            if (!((!areaType || areaID == conSkill.AreaID) && (!activeType || activeSkill == conSkill.ActiveType) && (!lvType || fullLV == (userLv == conSkill.MaxLevel)) && (!selectedCheck || selectID != selected))) {
                continue;
            }//if
            UnityScript.Lang.Array retk = new UnityScript.Lang.Array();
            retk.push(skilldata);
            retk.push(conSkill);
            retk.push(j);
            ret.push(retk);
        }//for
        return ret;
    }

    /// <summary>
    /// Sorts the given list in place with one of the two skill comparers and returns the same
    /// array; null stays null.
    /// </summary>
    public virtual UnityScript.Lang.Array SortSkillArr(UnityScript.Lang.Array skillArr, bool usefulUp) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(skillArr, null))
            return null;
        if (usefulUp)
            skillArr.sort(new UnityScript.Lang.Array.Comparison(this.CompSkillUsefulUp));
        else skillArr.sort(new UnityScript.Lang.Array.Comparison(this.CompSkillUsefulDown));
        return skillArr;
    }

    /// <summary>
    /// Order for skill triples: higher prices[1] first, then higher star, higher level, lower
    /// AreaID, and finally higher triple index.
    /// </summary>
    public virtual int CompSkillUsefulUp(object obj1, object obj2) {
        object package1Obj = obj1;
        if (!(obj1 is UnityScript.Lang.Array)) package1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(package1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array package1 = (UnityScript.Lang.Array)package1Obj;
        object data1Obj = package1[0];
        if (!(data1Obj is UnityScript.Lang.Array)) data1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(data1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array data1 = (UnityScript.Lang.Array)data1Obj;
        object price1Obj = data1[2];
        if (!(price1Obj is UnityScript.Lang.Array)) price1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(price1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array price1 = (UnityScript.Lang.Array)price1Obj;
        object skill1Obj = package1[1];
        if (!(skill1Obj is SkillInfoContent)) skill1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(skill1Obj, typeof(SkillInfoContent));
        SkillInfoContent conSkill1 = (SkillInfoContent)skill1Obj;
        object package2Obj = obj2;
        if (!(obj2 is UnityScript.Lang.Array)) package2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(package2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array package2 = (UnityScript.Lang.Array)package2Obj;
        object data2Obj = package2[0];
        if (!(data2Obj is UnityScript.Lang.Array)) data2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(data2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array data2 = (UnityScript.Lang.Array)data2Obj;
        object price2Obj = data2[2];
        if (!(price2Obj is UnityScript.Lang.Array)) price2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(price2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array price2 = (UnityScript.Lang.Array)price2Obj;
        object skill2Obj = package2[1];
        if (!(skill2Obj is SkillInfoContent)) skill2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(skill2Obj, typeof(SkillInfoContent));
        SkillInfoContent conSkill2 = (SkillInfoContent)skill2Obj;
        // Compares column 1 of the price array, while the protection filter in GetTypeSkillArr
        // reads column 4.
        int gas1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(price1[1]);
        int gas2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(price2[1]);
        if (gas1 != gas2)
            return gas2 - gas1;
        int star1 = conSkill1.Star;
        int star2 = conSkill2.Star;
        if (star1 != star2)
            return star2 - star1;
        int lv1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[1]);
        int lv2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[1]);
        if (lv1 != lv2)
            return lv2 - lv1;
        int area1 = conSkill1.AreaID;
        int area2 = conSkill2.AreaID;
        // Example: two skills alike up to here with areas 2 and 5 give -3, so the area 2 skill
        // comes first.
        if (area1 != area2)
            return area1 - area2;

        int area = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(package1[2]);
        int area_v = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(package2[2]);
        return area_v - area;
    }//CompSkillUsefulUp

    /// <summary>
    /// Reverses the star, level, area and index order of CompSkillUsefulUp and has no price key:
    /// lower star first, then lower level, higher AreaID, lower index.
    /// </summary>
    public virtual int CompSkillUsefulDown(object obj1, object obj2) {
        object package1Obj = obj1;
        if (!(obj1 is UnityScript.Lang.Array)) package1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(package1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array package1 = (UnityScript.Lang.Array)package1Obj;
        object data1Obj = package1[0];
        if (!(data1Obj is UnityScript.Lang.Array)) data1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(data1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array data1 = (UnityScript.Lang.Array)data1Obj;
        object skill1Obj = package1[1];
        if (!(skill1Obj is SkillInfoContent)) skill1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(skill1Obj, typeof(SkillInfoContent));
        SkillInfoContent conSkill1 = (SkillInfoContent)skill1Obj;
        object package2Obj = obj2;
        if (!(obj2 is UnityScript.Lang.Array)) package2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(package2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array package2 = (UnityScript.Lang.Array)package2Obj;
        object data2Obj = package2[0];
        if (!(data2Obj is UnityScript.Lang.Array)) data2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(data2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array data2 = (UnityScript.Lang.Array)data2Obj;
        object skill2Obj = package2[1];
        if (!(skill2Obj is SkillInfoContent)) skill2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(skill2Obj, typeof(SkillInfoContent));
        SkillInfoContent conSkill2 = (SkillInfoContent)skill2Obj;
        int star1 = conSkill1.Star;
        int star2 = conSkill2.Star;
        // Example: stars 3 and 5 give -(5 - 3) = -2, so the 3-star skill sorts first.
        if (star1 != star2)
            return 0 - (star2 - star1);
        int lv1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[1]);
        int lv2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[1]);
        if (lv1 != lv2)
            return 0 - (lv2 - lv1);
        int area1 = conSkill1.AreaID;
        int area2 = conSkill2.AreaID;
        if (area1 != area2)
            return 0 - (area1 - area2);

        int area = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(package1[2]);
        int area_v = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(package2[2]);
        return 0 - (area_v - area);
    }//CompSkillUsefulDown

    /// <summary>
    /// Filters the card rows into [row, info, index] triples. A card must match the wanted type
    /// (selectType, or any type when negative, or a type in addTypeArr) and not be excluded by
    /// subIDArr; then every enabled test on protection, area, use, level, selection, reborn ID,
    /// star range and skills must pass. An invalid area or use ID with its flag set gives null.
    /// </summary>
    public virtual UnityScript.Lang.Array GetTypeCardArr(bool skillType, bool showProtected, bool areaType, int areaID, bool usefulType, int usefulID, bool lvType, bool fullLV, bool selectedCheck, int selectID, int selectType, bool rebornType, int star1, int star2, UnityScript.Lang.Array addTypeArr, UnityScript.Lang.Array subIDArr, bool auto) {
        if (areaType) {
            int maxAreaNum = this.MapInfoManager.MaxAreaNum;
            if (areaID < 0 || areaID >= maxAreaNum)
                return null;
        }
        // UsefulID has three valid values, 0 to 2.
        if (usefulType) {
            if (usefulID < 0 || usefulID >= 3)
                return null;
        }
        UnityScript.Lang.Array ret = new UnityScript.Lang.Array();
        int i = 0;
        int cardPackNum = CardPackBaseArr.length;
        for (i = 0; i < cardPackNum; i++) {
            object cardObj = CardPackBaseArr[i];
            if (!(cardObj is UnityScript.Lang.Array)) cardObj = Boo.Lang.Runtime.RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)cardObj; //userCard
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cardData, null)) {
                continue;
            }//if
            int equip = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardData[0]);
            int lv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardData[1]);
            object conObj = cardData[9];
            if (!(conObj is UnityScript.Lang.Array)) conObj = Boo.Lang.Runtime.RuntimeServices.Coerce(conObj, typeof(UnityScript.Lang.Array));
            UnityScript.Lang.Array conCard = (UnityScript.Lang.Array)conObj; //userCardMsg
            int selected = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(conCard[9]); //userCardMsg[id]
            int gas = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(conCard[4]); //userCardMsg[gas]
            // Column 6 is the value SetCardDataArr reads as the formation slot, so with auto set,
            // cards placed in positions 1 to 6 are skipped.
            int rebornType2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardData[6]);
            CardInfoContent conData = this.CardInfoManager.GetCardTypeIDData(equip); // cardType
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conData, null) && FindCardInfoAgain) {
                conData = this.CardInfoManager.GetCardInfo(equip); //cardID
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conData, null))
                    continue;
            }//if
            bool hasCheck = false;
            // A negative selectType accepts every type; otherwise addTypeArr can still admit the
            // card.
            if (selectType == equip || selectType < 0) {
                hasCheck = true;
            }
            // Example: selectType 1001 with addTypeArr [1002, 1003] admits types 1001, 1002 and
            // 1003.
            if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(addTypeArr, null) && !hasCheck) {
                int j = 0;
                int typeNum = addTypeArr.length;
                int addNum = 0;
                for (j = 0; j < typeNum; j++) {
                    int addPoint = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(addTypeArr[j]);
                    if (addPoint == equip)
                        addNum = addNum + 1;
                }//for
                hasCheck = addNum > 0;
            }//if
            // subIDArr lists card IDs (sub-array column 9) to exclude, and it can only turn an
            // admitted card away.
            if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(subIDArr, null)) {
                if (hasCheck) {
                    int k = 0;
                    int wantNum = subIDArr.length;
                    for (k = 0; k < wantNum; k++) {
                        int wantPoint = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(subIDArr[k]);
                        if (wantPoint == selected)
                            hasCheck = false;
                    }//for
                }//if
            }//if
            // Auto selection leaves out type IDs of 3000 and up, protected cards and placed cards.
            if (auto && (equip >= 3000 || gas > 0 || rebornType2 > 0))
                continue;
            // With DebugMode on, a card with no info is kept without any test. Otherwise the star
            // range is inclusive, and a negative star1 or star2 drops that bound; for example
            // star1 3 with star2 -1 keeps 3 stars and up.
            if ((DebugMode && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conData, null))
                || ((!DebugMode || !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conData, null)) && (gas <= 0 || showProtected) && (!areaType || areaID == conData.AreaID) && (!usefulType || usefulID == conData.UsefulID) && (!lvType || fullLV == (lv == conData.MaxLevel)) && (!selectedCheck || selectID != selected) && (!rebornType || conData.RebornID >= 0) && (star1 < 0 || star1 <= conData.Star) && (star2 < 0 || star2 >= conData.Star) && (!skillType || !conData.CheckNoSkill()) && hasCheck != false)) {
                UnityScript.Lang.Array retk = new UnityScript.Lang.Array();
                retk.push(cardData);
                retk.push(conData);
                retk.push(i);
                ret.push(retk);
            }//if
        }//for
        return ret;
    }

    /// <summary>
    /// Sorts the given card list in place with one of the two card comparers and returns the same
    /// array; null stays null.
    /// </summary>
    public virtual UnityScript.Lang.Array SortCardArr(UnityScript.Lang.Array cardArr, bool usefulUp) {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(cardArr, null))
            return null;
        if (usefulUp)
            cardArr.sort(new UnityScript.Lang.Array.Comparison(this.CompCardUsefulUp));
        else cardArr.sort(new UnityScript.Lang.Array.Comparison(this.CompCardUsefulDown));
        return cardArr;
    }

    /// <summary>
    /// Order for card triples: formation slot first, then cards with info, non-weapons (type
    /// 3000-3099 counts as weapon), higher star, higher level, higher column 3, higher sub-array
    /// column 1, lower UsefulID, lower AreaID, higher index.
    /// </summary>
    public virtual int CompCardUsefulUp(object obj1, object obj2) {
        object package1Obj = obj1;
        if (!(obj1 is UnityScript.Lang.Array)) package1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(package1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array package1 = (UnityScript.Lang.Array)package1Obj;
        object data1Obj = package1[0];
        if (!(data1Obj is UnityScript.Lang.Array)) data1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(data1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array data1 = (UnityScript.Lang.Array)data1Obj;
        object card1Obj = package1[1];
        if (!(card1Obj is CardInfoContent)) card1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(card1Obj, typeof(CardInfoContent));
        CardInfoContent conCard1 = (CardInfoContent)card1Obj;
        object equip1Obj = data1[9];
        if (!(equip1Obj is UnityScript.Lang.Array)) equip1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(equip1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array equipCon1 = (UnityScript.Lang.Array)equip1Obj;
        int badge1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[0]);
        // Only type IDs from 3000 to 3099 count here, a narrower range than the 3000-and-up cut
        // used by auto selection.
        bool isWeapon1 = badge1 >= 3000 && badge1 < 3100;
        object package2Obj = obj2;
        if (!(obj2 is UnityScript.Lang.Array)) package2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(package2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array package2 = (UnityScript.Lang.Array)package2Obj;
        object data2Obj = package2[0];
        if (!(data2Obj is UnityScript.Lang.Array)) data2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(data2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array data2 = (UnityScript.Lang.Array)data2Obj;
        object card2Obj = package2[1];
        if (!(card2Obj is CardInfoContent)) card2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(card2Obj, typeof(CardInfoContent));
        CardInfoContent conCard2 = (CardInfoContent)card2Obj;
        object equip2Obj = data2[9];
        if (!(equip2Obj is UnityScript.Lang.Array)) equip2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(equip2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array equipCon2 = (UnityScript.Lang.Array)equip2Obj;
        int badge2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[0]);
        bool isWeapon2 = badge2 >= 3000 && badge2 < 3100;
        int reborn1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[6]);
        int reborn2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[6]);
        // When either slot is below 1 the higher slot wins, so placed cards come before unplaced
        // ones; between two placed cards the lower slot comes first. Example: slots 0 and 3 give
        // 3, putting the second card first; slots 2 and 5 give -3.
        if (reborn1 != reborn2) {
            return (reborn1 < 1 || reborn2 < 1) ? (reborn2 - reborn1) : (reborn1 - reborn2);
        } else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conCard1, null)) {
            return 1;
        } else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conCard2, null)) {
            return -1;
        }//if
        // Example: a weapon compared with a non-weapon gives 1, so the non-weapon sorts first.
        if (isWeapon1 != isWeapon2)
            return (!isWeapon1) ? (-1) : 1;
        int star1 = conCard1.Star;
        int star2 = conCard2.Star;
        if (star1 != star2)
            return star2 - star1;
        int lv1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[1]); //userLv
        int lv2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[1]); //userLv
        if (lv1 != lv2)
            return lv2 - lv1;
        // Column 3 of the row, then column 1 of the sub-array, both put the higher value first.
        int rebornLv1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[3]);
        int rebornLv2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[3]);
        if (rebornLv1 != rebornLv2)
            return rebornLv2 - rebornLv1;
        int defaultPotential1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(equipCon1[1]); //userCardMsg
        int defaultPotential2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(equipCon2[1]);
        if (defaultPotential1 != defaultPotential2)
            return defaultPotential2 - defaultPotential1;
        int useful1 = conCard1.UsefulID;
        int useful2 = conCard2.UsefulID;
        if (useful1 != useful2)
            return useful1 - useful2;
        int area1 = conCard1.AreaID;
        int area2 = conCard2.AreaID;
        if (area1 != area2)
            return area1 - area2;

        // Last key is the triple index, higher first, so otherwise equal cards keep a fixed order.
        int floor1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(package1[2]);
        int floor2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(package2[2]);
        return floor2 - floor1;
    }//CompCardUsefulUp

    /// <summary>
    /// Reverse order of CompCardUsefulUp with a different key order: cards without info and weapons
    /// first, then the slot, star, level, column 3, sub-array column 1, UsefulID, AreaID and index
    /// keys, each negated.
    /// </summary>
    public virtual int CompCardUsefulDown(object obj1, object obj2) {
        object package1Obj = obj1;
        if (!(obj1 is UnityScript.Lang.Array)) package1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(package1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array package1 = (UnityScript.Lang.Array)package1Obj;
        object data1Obj = package1[0];
        if (!(data1Obj is UnityScript.Lang.Array)) data1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(data1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array data1 = (UnityScript.Lang.Array)data1Obj;
        object card1Obj = package1[1];
        if (!(card1Obj is CardInfoContent)) card1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(card1Obj, typeof(CardInfoContent));
        CardInfoContent conCard1 = (CardInfoContent)card1Obj;
        object equip1Obj = data1[9];
        if (!(equip1Obj is UnityScript.Lang.Array)) equip1Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(equip1Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array equipCon1 = (UnityScript.Lang.Array)equip1Obj;
        int badge1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[0]);
        bool isWeapon1 = badge1 >= 3000 && badge1 < 3100;
        object package2Obj = obj2;
        if (!(obj2 is UnityScript.Lang.Array)) package2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(package2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array package2 = (UnityScript.Lang.Array)package2Obj;
        object data2Obj = package2[0];
        if (!(data2Obj is UnityScript.Lang.Array)) data2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(data2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array data2 = (UnityScript.Lang.Array)data2Obj;
        object card2Obj = package2[1];
        if (!(card2Obj is CardInfoContent)) card2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(card2Obj, typeof(CardInfoContent));
        CardInfoContent conCard2 = (CardInfoContent)card2Obj;
        object equip2Obj = data2[9];
        if (!(equip2Obj is UnityScript.Lang.Array)) equip2Obj = Boo.Lang.Runtime.RuntimeServices.Coerce(equip2Obj, typeof(UnityScript.Lang.Array));
        UnityScript.Lang.Array equipCon2 = (UnityScript.Lang.Array)equip2Obj;
        int badge2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[0]);
        bool isWeapon2 = badge2 >= 3000 && badge2 < 3100;
        // The info check runs before the slot key here, unlike in CompCardUsefulUp.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conCard1, null)) {
            return -1;
        } else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(conCard2, null)) {
            return 1;
        }//if
        // Both branches put the weapon first: a non-weapon obj1 gives 1 and a weapon obj1 against
        // a non-weapon gives -1.
        if (isWeapon1 != isWeapon2)
            return (!isWeapon1) ? 1 : (isWeapon2 ? 1 : (-1));
        int reborn1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[6]);
        int reborn2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[6]);
        // Negated slot key: between placed and unplaced cards the unplaced one comes first, and
        // among placed cards the higher slot leads.
        if (reborn1 != reborn2) {
            return (reborn1 < 1 || reborn2 < 1) ? (-(reborn2 - reborn1)) : (-(reborn1 - reborn2));
        }//if
        int star1 = conCard1.Star;
        int star2 = conCard2.Star;
        if (star1 != star2)
            return 0 - (star2 - star1);
        int lv1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[1]); //userLv
        int lv2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[1]); //userLv
        if (lv1 != lv2)
            return 0 - (lv2 - lv1);
        int rebornLv1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[3]);
        int rebornLv2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[3]);
        if (rebornLv1 != rebornLv2)
            return 0 - (rebornLv2 - rebornLv1);
        int defaultPotential1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(equipCon1[1]); //userCardMsg
        int defaultPotential2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(equipCon2[1]);
        if (defaultPotential1 != defaultPotential2)
            return 0 - (defaultPotential2 - defaultPotential1);
        int useful1 = conCard1.UsefulID;
        int useful2 = conCard2.UsefulID;
        if (useful1 != useful2)
            return 0 - (useful1 - useful2);
        int area1 = conCard1.AreaID;
        int area2 = conCard2.AreaID;
        if (area1 != area2)
            return 0 - (area1 - area2);
        int floor1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(package1[2]);
        int floor2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(package2[2]);
        return 0 - (floor2 - floor1);
    }

    /// <summary>
    /// Empty Unity Start callback; setup happens through InitManager, which each Set method calls.
    /// </summary>
    public virtual void Start() {
    }

    public virtual void Main() {
    }
}
