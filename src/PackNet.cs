/*
 * Runs the client side of a request/response exchange with a server. Each Do* coroutine returns at
 * once if a request is pending. Otherwise it builds a positional post array, runs
 * BaseClass.RequestNet, reads the reply from BaseClass.PrepareData and passes it to UpdateNetData,
 * calling CallBack only when that returns true. UpdateNetData picks slots out of the reply by
 * method name, caches them in the public arrays and pushes card, skill, item, record and counter
 * lists into PlayerPack. PackStat and OnRequest are shared state: PrepareParam, PrepareRequest,
 * UpdateNetData and CallBack must run in that order for GetPackStat to report a request's
 * progress.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Derives from MonoBehaviour so that its request methods can run as coroutines through
/// StartCoroutine and can wait for the nested RequestNet coroutine to finish. All request state
/// lives in public fields, so other components can read the cached reply arrays directly once
/// GetPackStat reports success.
/// </summary>
[Serializable]
public class PackNet : MonoBehaviour
{
    /// <summary>
    /// Found through the scene object named "base" when not assigned in the inspector. It supplies
    /// RequestNet, PrepareData, GetInfoData, PrepareSetStory, BaseMode and the login fields set by
    /// DoRequestLogon.
    /// </summary>
    public @base BaseClass;
    /// <summary>
    /// PackData component on the scene object named "data". Every Set* call in UpdateNetData goes
    /// here, and UpdateNetData looks it up again if it is still null when a non-null reply arrives.
    /// </summary>
    public PackData PlayerPack;
    /// <summary>
    /// Set to true by PrepareRequest just before the first yield and cleared at the top of
    /// UpdateNetData. Every request coroutine tests it before doing anything, so a second request
    /// started while one is in flight returns without sending.
    /// </summary>
    public bool OnRequest;
    /// <summary>
    /// Logon-only guard that stays true from just before the logon request until after its reply
    /// has been processed and CallBack has run. A logon started during that window sends nothing.
    /// </summary>
    private bool OnWaitLogon;
    /// <summary>
    /// Moves NONE to ERROR in PrepareParam, then to REQUEST in PrepareRequest, then to SUCCESS in
    /// CallBack. A request whose inputs are rejected after PrepareParam leaves ERROR. A request
    /// whose reply is null leaves REQUEST, because UpdateNetData then returns false and CallBack is
    /// skipped.
    /// </summary>
    public PackStatEnum PackStat = PackStatEnum.PACK_STAT_NONE;
    /// <summary>
    /// Holds the post array of the latest request, or null for logon. The STORY branch of
    /// UpdateNetData reads slot 0 back from it, so it must still hold the story post when that
    /// reply is processed.
    /// </summary>
    public UnityScript.Lang.Array PostData;
    /// <summary>
    /// Raw reply handed to the latest UpdateNetData call, stored before the null check, so it
    /// becomes null when the reply is null.
    /// </summary>
    public UnityScript.Lang.Array LastDataArr;
    /// <summary>
    /// Latest person row with at least 20 entries taken from a reply. Slot 4 of the old and new
    /// rows is compared to decide whether PlayerPack.FreshAreaMapArr must run.
    /// </summary>
    public UnityScript.Lang.Array PersonDataArr;
    /// <summary>
    /// Replaced by logon and by many card-related replies. Each replacement is followed by
    /// PlayerPack.SetCardDataArr, so this field and PlayerPack stay in step.
    /// </summary>
    public UnityScript.Lang.Array CardArr;
    /// <summary>
    /// Replaced by logon, by a STORY reply whose SaveCmdStat slot 5 is negative, and by a STORYSET
    /// reply whose set array has a non-null slot 1.
    /// </summary>
    public UnityScript.Lang.Array SaveArr;
    /// <summary>
    /// Replaced together with PlayerPack.SetSkillDataArr by logon, GETSKILL and the skill slot of
    /// many other replies.
    /// </summary>
    public UnityScript.Lang.Array SkillArr;
    public UnityScript.Lang.Array ItemArr;
    /// <summary>
    /// Slot 2 of a GAMBLE reply.
    /// </summary>
    public UnityScript.Lang.Array GambleArr;
    /// <summary>
    /// Replaced by logon and by slot 7 of a STORY reply, each time mirrored to
    /// PlayerPack.SetRecordDataArr.
    /// </summary>
    public UnityScript.Lang.Array RecordArr;
    /// <summary>
    /// Whole slot 3 of a STORYSET reply. Its own slot 1 is also copied into SaveArr.
    /// </summary>
    public UnityScript.Lang.Array StorySetArr;
    /// <summary>
    /// Slot 2 of a USEITEM reply.
    /// </summary>
    public UnityScript.Lang.Array InfoGetRdArr;
    /// <summary>
    /// Set by logon (slot 4) and by a BUYUSENUM reply with a non-null slot 1. A STORY reply with a
    /// non-negative SaveCmdStat slot 5 edits one of its entries in place instead of replacing it.
    /// </summary>
    public UnityScript.Lang.Array SpecialArr;
    /// <summary>
    /// Replaced by logon and by slot 8 of a STORY reply, each time mirrored to
    /// PlayerPack.SetSpecialRecordDataArr.
    /// </summary>
    public UnityScript.Lang.Array SpecialRecordArr;
    /// <summary>
    /// Slot 0 of a STORY reply. Slot 0 is the status checked for &gt;= 0, slot 5 selects SaveArr or
    /// a SpecialArr entry, and slots 6 and 7 are copied into that entry.
    /// </summary>
    public UnityScript.Lang.Array SaveCmdStat;
    public UnityScript.Lang.Array BuffArr;
    /// <summary>
    /// Set by logon (slot 6), by slot 2 of a FRIEND reply and by the whole GETFRIENDLIST reply.
    /// </summary>
    public UnityScript.Lang.Array FriendArr;
    /// <summary>
    /// Whole reply of GETNEWFRIENDLIST.
    /// </summary>
    public UnityScript.Lang.Array PersonArr;
    public UnityScript.Lang.Array TDSaveArr;
    public int TDNum;
    /// <summary>
    /// Whole reply of GETMESSAGE.
    /// </summary>
    public UnityScript.Lang.Array MessageArr;
    /// <summary>
    /// Whole reply of GETBATTLEDATA, or slot 4 of a GETBATTLEGIFT reply that has at least 5
    /// entries.
    /// </summary>
    public UnityScript.Lang.Array BattleArr;
    /// <summary>
    /// Whole reply of GETENEMYLIST.
    /// </summary>
    public UnityScript.Lang.Array EnemyArr;
    /// <summary>
    /// Whole reply of BATTLE. Slot 0 of it also carries the person row at its index 6.
    /// </summary>
    public UnityScript.Lang.Array BattleResultArr;
    /// <summary>
    /// Slot 1 of the array in slot 2 of a GETFIGHTRECORD reply.
    /// </summary>
    public UnityScript.Lang.Array BattleRecord;
    /// <summary>
    /// Whole reply of ADDFEEORDER.
    /// </summary>
    public UnityScript.Lang.Array FeeOrderDataArr;
    /// <summary>
    /// Rebuilt from scratch by every ProcNetInfoData call from the "Gift" entries of
    /// BaseClass.GetInfoData.
    /// </summary>
    public UnityScript.Lang.Array InfoArr;
    /// <summary>
    /// Slot 0 of the "Counter" entry's slot 4, also pushed into PlayerPack.SetCounterDataArr.
    /// CommonCounterArr below comes from slot 1 of the same array.
    /// </summary>
    public UnityScript.Lang.Array CounterArr;
    public UnityScript.Lang.Array CommonCounterArr;
    /// <summary>
    /// Looked up lazily in CallBack under the scene object "Data Logic Root", and only in
    /// PLAYER2DALL mode. It can stay null until the first such CallBack, so GetInfoTime returns
    /// null and the person-row refresh check skips it until then.
    /// </summary>
    public ZALLARELBaseUIManager UI2DManager;

    /// <summary>
    /// Resolves BaseClass and PlayerPack once the component starts. PrepareParam calls InitManager
    /// again before each request in case the references were missing at start.
    /// </summary>
    public virtual void Start()
    {
        this.InitManager();
    }

    /// <summary>
    /// Fills only references that are still null, so inspector assignments are kept. It requires
    /// active scene objects named "base" and "data". GameObject.Find returns null otherwise, and
    /// the GetComponent call on that result then fails.
    /// </summary>
    public virtual void InitManager()
    {
        if (this.BaseClass == null)
        {
            this.BaseClass = (UnityEngine.GameObject.Find("base").GetComponent(typeof(@base)) as @base);
        }
        if (this.PlayerPack == null)
        {
            GameObject dataObj = UnityEngine.GameObject.Find("data");
            this.PlayerPack = dataObj.GetComponent<PackData>();
        }
    }

    /// <summary>
    /// Runs only after UpdateNetData returned true. It marks the request successful in every mode,
    /// but forwards the method name to UI2DManager.ProcNet only in PLAYER2DALL mode, finding the
    /// manager on first use.
    /// </summary>
    public virtual void CallBack(string method)
    {
        this.PackStat = PackStatEnum.PACK_STAT_SUCCESS;
        if (this.BaseClass.BaseMode == GameMode.PLAYER2DALL)
        {
            if (this.UI2DManager == null)
            {
                this.UI2DManager = (UnityEngine.GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>());
            }
            this.UI2DManager.ProcNet(method);
        }
    }

    /// <summary>
    /// Reads the info list from BaseClass.GetInfoData rather than from the argument, which is only
    /// checked for null. It returns true when at least one "Counter" or "Gift" entry was found.
    /// UpdateNetData calls it after every non-null reply, so counters and InfoArr refresh with each
    /// request.
    /// </summary>
    public virtual bool ProcNetInfoData(UnityScript.Lang.Array baseDataArr)
    {
        bool result;
        if (RuntimeServices.EqualityOperator(baseDataArr, null))
        {
            result = false;
        }
        else
        {
            // Each entry of retArr is an array whose slot 0 is a type string. A "Counter" entry
            // also needs an array in slot 4 holding the counter and common-counter arrays.
            UnityScript.Lang.Array retArr = this.BaseClass.GetInfoData();
            bool retb = false;
            // Cleared before the null check on retArr, so a missing info list still leaves InfoArr
            // empty rather than holding the previous request's gifts.
            this.InfoArr = new UnityScript.Lang.Array();
            if (RuntimeServices.EqualityOperator(retArr, null))
            {
                result = false;
            }
            else
            {
                int i = 0;
                int n = retArr.length;
                // Entries of any type other than "Counter" or "Gift" are skipped without changing
                // retb. For example, entries ["Gift",...], ["Other",...] give an InfoArr of one
                // entry and a result of true.
                for (i = 0; i < n; i++)
                {
                    object retDataObj = retArr[i];
                    if (!(retDataObj is UnityScript.Lang.Array))
                    {
                        // Reply slots are untyped objects. When a slot is not already the expected
                        // type, Boo's RuntimeServices.Coerce converts it, and the cast that
                        // follows fails if a non-null result still is not that type. The same
                        // pattern repeats for every slot read in this class.
                        retDataObj = RuntimeServices.Coerce(retDataObj, typeof(UnityScript.Lang.Array));
                    }
                    UnityScript.Lang.Array retDataArr = (UnityScript.Lang.Array)retDataObj;
                    object typeObj = retDataArr[0];
                    if (!(typeObj is string))
                    {
                        typeObj = RuntimeServices.Coerce(typeObj, typeof(string));
                    }
                    string type = (string)typeObj;
                    // A "Counter" entry replaces both counter arrays and PlayerPack's counter
                    // data. If several such entries appear, the last one wins.
                    if (type == "Counter")
                    {
                        object retSecObj = retDataArr[4];
                        if (!(retSecObj is UnityScript.Lang.Array))
                        {
                            retSecObj = RuntimeServices.Coerce(retSecObj, typeof(UnityScript.Lang.Array));
                        }
                        UnityScript.Lang.Array retSecArr = (UnityScript.Lang.Array)retSecObj;
                        object counterObj = retSecArr[0];
                        if (!(counterObj is UnityScript.Lang.Array))
                        {
                            counterObj = RuntimeServices.Coerce(counterObj, typeof(UnityScript.Lang.Array));
                        }
                        this.CounterArr = (UnityScript.Lang.Array)counterObj;
                        object commonCounterObj = retSecArr[1];
                        if (!(commonCounterObj is UnityScript.Lang.Array))
                        {
                            commonCounterObj = RuntimeServices.Coerce(commonCounterObj, typeof(UnityScript.Lang.Array));
                        }
                        this.CommonCounterArr = (UnityScript.Lang.Array)commonCounterObj;
                        // Only CounterArr goes to PlayerPack. CommonCounterArr is kept on this
                        // component alone.
                        this.PlayerPack.SetCounterDataArr(this.CounterArr);
                        retb = true;
                    }
                    else
                    {
                        // Gift entries are pushed whole, type string included, in the order the
                        // info list gives them.
                        if (type == "Gift")
                        {
                            this.InfoArr.push(retDataArr);
                            retb = true;
                        }
                    }
                }
                // False when the list had no "Counter" or "Gift" entries, including when it was
                // empty.
                result = retb;
            }
        }
        return result;
    }

    /// <summary>
    /// Applies one reply to the cached state and returns whether CallBack should run: false for a
    /// null reply, true for any other. The method name picks a branch that knows which reply slot
    /// holds what. Most branches may also yield a person row (newDataArr), which is applied after
    /// the branch. Methods that match no branch, such as CHECKCDKEY, still get LastDataArr, the
    /// person-row check and ProcNetInfoData.
    /// </summary>
    public virtual bool UpdateNetData(string method, UnityScript.Lang.Array baseDataArr)
    {
        // Cleared before anything else, so a null reply or a reply that ends up unused still
        // reopens the gate for the next request.
        this.OnRequest = false;
        this.LastDataArr = baseDataArr;
        bool result;
        // A null reply triggers a check of core.ServerNetData instead. When its first entry's slot
        // 1 is <= -10000, the kick UI is shown. For example, -10000 shows it and -9999 does not.
        if (RuntimeServices.EqualityOperator(baseDataArr, null))
        {
            UnityScript.Lang.Array netArr = core.ServerNetData;
            if (!RuntimeServices.EqualityOperator(netArr, null))
            {
                object temObj = netArr[0];
                if (!(temObj is UnityScript.Lang.Array))
                {
                    temObj = RuntimeServices.Coerce(temObj, typeof(UnityScript.Lang.Array));
                }
                UnityScript.Lang.Array temArr = (UnityScript.Lang.Array)temObj;
                int carryNum = RuntimeServices.UnboxInt32(temArr[1]);
                if (carryNum <= -10000)
                {
                    this.UI2DManager.KickUI.ShowUI(true);
                }
            }
            // Returning false makes the caller skip CallBack, so PackStat stays at REQUEST for the
            // pollers of GetPackStat.
            result = false;
        }
        else
        {
            // Re-resolved here because a reply can arrive before InitManager managed to fill the
            // reference.
            if (this.PlayerPack == null)
            {
                GameObject dataObj = UnityEngine.GameObject.Find("data");
                this.PlayerPack = dataObj.GetComponent<PackData>();
            }
            // Set by the branch below when its reply carries a person row. It is applied only
            // after the branch, and only if it has at least 20 entries.
            UnityScript.Lang.Array newDataArr = null;
            // Logon replies carry ten positional slots: 0 person row, 1 cards, 2 save, 3 skills, 4
            // special, 5 buffs, 6 friends, 7 records, 8 special records, 9 items. All are required
            // here, unlike the optional slots of later branches.
            if (method == @base.SERVER_METHOD_LOGON)
            {
                object newDataObj = baseDataArr[0];
                if (!(newDataObj is UnityScript.Lang.Array))
                {
                    newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                }
                newDataArr = (UnityScript.Lang.Array)newDataObj;
                object cardObj = baseDataArr[1];
                if (!(cardObj is UnityScript.Lang.Array))
                {
                    cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                }
                this.CardArr = (UnityScript.Lang.Array)cardObj;
                object saveObj = baseDataArr[2];
                if (!(saveObj is UnityScript.Lang.Array))
                {
                    saveObj = RuntimeServices.Coerce(saveObj, typeof(UnityScript.Lang.Array));
                }
                this.SaveArr = (UnityScript.Lang.Array)saveObj;
                object skillObj = baseDataArr[3];
                if (!(skillObj is UnityScript.Lang.Array))
                {
                    skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                }
                this.SkillArr = (UnityScript.Lang.Array)skillObj;
                object specialObj = baseDataArr[4];
                if (!(specialObj is UnityScript.Lang.Array))
                {
                    specialObj = RuntimeServices.Coerce(specialObj, typeof(UnityScript.Lang.Array));
                }
                this.SpecialArr = (UnityScript.Lang.Array)specialObj;
                object buffObj = baseDataArr[5];
                if (!(buffObj is UnityScript.Lang.Array))
                {
                    buffObj = RuntimeServices.Coerce(buffObj, typeof(UnityScript.Lang.Array));
                }
                this.BuffArr = (UnityScript.Lang.Array)buffObj;
                object friendObj = baseDataArr[6];
                if (!(friendObj is UnityScript.Lang.Array))
                {
                    friendObj = RuntimeServices.Coerce(friendObj, typeof(UnityScript.Lang.Array));
                }
                this.FriendArr = (UnityScript.Lang.Array)friendObj;
                object recordObj = baseDataArr[7];
                if (!(recordObj is UnityScript.Lang.Array))
                {
                    recordObj = RuntimeServices.Coerce(recordObj, typeof(UnityScript.Lang.Array));
                }
                this.RecordArr = (UnityScript.Lang.Array)recordObj;
                object specialRecordObj = baseDataArr[8];
                if (!(specialRecordObj is UnityScript.Lang.Array))
                {
                    specialRecordObj = RuntimeServices.Coerce(specialRecordObj, typeof(UnityScript.Lang.Array));
                }
                this.SpecialRecordArr = (UnityScript.Lang.Array)specialRecordObj;
                object itemObj = baseDataArr[9];
                if (!(itemObj is UnityScript.Lang.Array))
                {
                    itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                }
                this.ItemArr = (UnityScript.Lang.Array)itemObj;
                // Only five of the ten logon slots are pushed into PlayerPack. Save, special, buff
                // and friend data stay in this component's fields.
                this.PlayerPack.SetCardDataArr(this.CardArr);
                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                this.PlayerPack.SetItemDataArr(this.ItemArr);
                this.PlayerPack.SetRecordDataArr(this.RecordArr);
                this.PlayerPack.SetSpecialRecordDataArr(this.SpecialRecordArr);
            }
            else
            {
                // The GETCARD reply is the card list itself, with no wrapper.
                if (method == @base.SERVER_METHOD_GETCARD)
                {
                    this.CardArr = baseDataArr;
                    this.PlayerPack.SetCardDataArr(this.CardArr);
                }
                else
                {
                    // Slot 0 is the card list and slot 1 the person row, both required.
                    if (method == @base.SERVER_METHOD_CHANGEPOSCARD)
                    {
                        object cardObj = baseDataArr[0];
                        if (!(cardObj is UnityScript.Lang.Array))
                        {
                            cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                        }
                        this.CardArr = (UnityScript.Lang.Array)cardObj;
                        object newDataObj = baseDataArr[1];
                        if (!(newDataObj is UnityScript.Lang.Array))
                        {
                            newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                        }
                        newDataArr = (UnityScript.Lang.Array)newDataObj;
                        this.PlayerPack.SetCardDataArr(this.CardArr);
                    }
                    else
                    {
                        // These three methods share one reply layout: 0 cards, 1 skills, 2 person
                        // row, all required. DoCardUpdate, DoSkillUpdate and DoChangeSkillEquip
                        // all land here.
                        if (method == @base.SERVER_METHOD_LEVELUPCARD || method == @base.SERVER_METHOD_LEVELUPSKILL || method == @base.SERVER_METHOD_CHANGEPOSSKILL)
                        {
                            object cardObj = baseDataArr[0];
                            if (!(cardObj is UnityScript.Lang.Array))
                            {
                                cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                            }
                            this.CardArr = (UnityScript.Lang.Array)cardObj;
                            object skillObj = baseDataArr[1];
                            if (!(skillObj is UnityScript.Lang.Array))
                            {
                                skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                            }
                            this.SkillArr = (UnityScript.Lang.Array)skillObj;
                            object newDataObj = baseDataArr[2];
                            if (!(newDataObj is UnityScript.Lang.Array))
                            {
                                newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                            }
                            newDataArr = (UnityScript.Lang.Array)newDataObj;
                            this.PlayerPack.SetCardDataArr(this.CardArr);
                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                        }
                        else
                        {
                            // The GETSKILL reply is the skill list itself.
                            if (method == @base.SERVER_METHOD_GETSKILL)
                            {
                                this.SkillArr = baseDataArr;
                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                            }
                            else
                            {
                                // STORY replies carry SaveCmdStat in slot 0 and, when its status
                                // is not negative, save or special data in slot 3 plus optional
                                // person, card, skill, record, special-record and item slots 4 to
                                // 9. A null optional slot leaves that cache untouched.
                                if (method == @base.SERVER_METHOD_STORY)
                                {
                                    // Slot 0 of the post array DoStoryAction sent, which is the
                                    // ctype computed by DoStoryFight when called from there.
                                    int inputtype = RuntimeServices.UnboxInt32(this.PostData[0]);
                                    object saveCmdStatObj = baseDataArr[0];
                                    if (!(saveCmdStatObj is UnityScript.Lang.Array))
                                    {
                                        saveCmdStatObj = RuntimeServices.Coerce(saveCmdStatObj, typeof(UnityScript.Lang.Array));
                                    }
                                    this.SaveCmdStat = (UnityScript.Lang.Array)saveCmdStatObj;
                                    // A negative status skips every update below, yet the method
                                    // still returns true, so CallBack runs and the UI must inspect
                                    // SaveCmdStat itself.
                                    int cmdStat = RuntimeServices.UnboxInt32(this.SaveCmdStat[0]);
                                    if (cmdStat >= 0)
                                    {
                                        // PrepareSetStory runs before any cache is replaced. A
                                        // post whose slot 0 is -1 skips it, and DoStoryFight sends
                                        // -1 for a negative cmdType without wipe.
                                        if (inputtype > -1)
                                        {
                                            this.BaseClass.PrepareSetStory();
                                        }
                                        // SaveCmdStat slot 5 chooses the target of reply slot 3. A
                                        // negative value replaces SaveArr. A value n >= 0 instead
                                        // writes slot 3 into SpecialArr[n][1], and in the array at
                                        // SpecialArr[n][3] sets index 0 to false, index 1 to
                                        // SaveCmdStat[6] and index 3 to SaveCmdStat[7]. For
                                        // example, slot 5 = 2 edits SpecialArr[2] and leaves
                                        // SaveArr as it was.
                                        int specialNum = RuntimeServices.UnboxInt32(this.SaveCmdStat[5]);
                                        if (specialNum < 0)
                                        {
                                            object saveObj = baseDataArr[3];
                                            if (!(saveObj is UnityScript.Lang.Array))
                                            {
                                                saveObj = RuntimeServices.Coerce(saveObj, typeof(UnityScript.Lang.Array));
                                            }
                                            this.SaveArr = (UnityScript.Lang.Array)saveObj;
                                        }
                                        else
                                        {
                                            (this.SpecialArr[specialNum] as UnityScript.Lang.Array)[1] = baseDataArr[3];
                                            (((this.SpecialArr[specialNum] as UnityScript.Lang.Array)[3]) as UnityScript.Lang.Array)[0] = false;
                                            (((this.SpecialArr[specialNum] as UnityScript.Lang.Array)[3]) as UnityScript.Lang.Array)[1] = this.SaveCmdStat[6];
                                            (((this.SpecialArr[specialNum] as UnityScript.Lang.Array)[3]) as UnityScript.Lang.Array)[3] = this.SaveCmdStat[7];
                                        }
                                        // Slots 4 to 9 are each optional. A null slot keeps the
                                        // previous cache, so the reply only needs to send what
                                        // changed.
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                        {
                                            object newDataObj = baseDataArr[4];
                                            if (!(newDataObj is UnityScript.Lang.Array))
                                            {
                                                newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                            }
                                            newDataArr = (UnityScript.Lang.Array)newDataObj;
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                        {
                                            object cardObj = baseDataArr[5];
                                            if (!(cardObj is UnityScript.Lang.Array))
                                            {
                                                cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                            }
                                            this.CardArr = (UnityScript.Lang.Array)cardObj;
                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[6], null))
                                        {
                                            object skillObj = baseDataArr[6];
                                            if (!(skillObj is UnityScript.Lang.Array))
                                            {
                                                skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                            }
                                            this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[7], null))
                                        {
                                            object recordObj = baseDataArr[7];
                                            if (!(recordObj is UnityScript.Lang.Array))
                                            {
                                                recordObj = RuntimeServices.Coerce(recordObj, typeof(UnityScript.Lang.Array));
                                            }
                                            this.RecordArr = (UnityScript.Lang.Array)recordObj;
                                            this.PlayerPack.SetRecordDataArr(this.RecordArr);
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[8], null))
                                        {
                                            object specialRecordObj = baseDataArr[8];
                                            if (!(specialRecordObj is UnityScript.Lang.Array))
                                            {
                                                specialRecordObj = RuntimeServices.Coerce(specialRecordObj, typeof(UnityScript.Lang.Array));
                                            }
                                            this.SpecialRecordArr = (UnityScript.Lang.Array)specialRecordObj;
                                            this.PlayerPack.SetSpecialRecordDataArr(this.SpecialRecordArr);
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[9], null))
                                        {
                                            object itemObj = baseDataArr[9];
                                            if (!(itemObj is UnityScript.Lang.Array))
                                            {
                                                itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                            }
                                            this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                            this.PlayerPack.SetItemDataArr(this.ItemArr);
                                        }
                                    }
                                }
                                else
                                {
                                    if (method == @base.SERVER_METHOD_USEITEM)
                                    {
                                        if (!RuntimeServices.EqualityOperator(baseDataArr, null))
                                        {
                                            // USEITEM layout: 2 info array (required), then
                                            // optional 3 person row, 4 cards, 5 skills, 6 items.
                                            object infoGetRdObj = baseDataArr[2];
                                            if (!(infoGetRdObj is UnityScript.Lang.Array))
                                            {
                                                infoGetRdObj = RuntimeServices.Coerce(infoGetRdObj, typeof(UnityScript.Lang.Array));
                                            }
                                            this.InfoGetRdArr = (UnityScript.Lang.Array)infoGetRdObj;
                                            if (!RuntimeServices.EqualityOperator(baseDataArr[3], null))
                                            {
                                                object newDataObj = baseDataArr[3];
                                                if (!(newDataObj is UnityScript.Lang.Array))
                                                {
                                                    newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                }
                                                newDataArr = (UnityScript.Lang.Array)newDataObj;
                                            }
                                            if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                            {
                                                object cardObj = baseDataArr[4];
                                                if (!(cardObj is UnityScript.Lang.Array))
                                                {
                                                    cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                }
                                                this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                this.PlayerPack.SetCardDataArr(this.CardArr);
                                            }
                                            if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                            {
                                                object skillObj = baseDataArr[5];
                                                if (!(skillObj is UnityScript.Lang.Array))
                                                {
                                                    skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                }
                                                this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                            }
                                            if (!RuntimeServices.EqualityOperator(baseDataArr[6], null))
                                            {
                                                object itemObj = baseDataArr[6];
                                                if (!(itemObj is UnityScript.Lang.Array))
                                                {
                                                    itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                                }
                                                this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                                this.PlayerPack.SetItemDataArr(this.ItemArr);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The GETMESSAGE reply is stored whole. No PlayerPack data
                                        // changes.
                                        if (method == @base.SERVER_METHOD_GETMESSAGE)
                                        {
                                            this.MessageArr = baseDataArr;
                                        }
                                        else
                                        {
                                            // MESSAGE replies nest their updates in slot 2, which
                                            // must exist (length >= 3) and hold at least 8
                                            // entries. Entries 4 to 7 are then the optional person
                                            // row, cards, skills and items. A shorter reply
                                            // changes nothing here but still returns true.
                                            if (method == @base.SERVER_METHOD_MESSAGE)
                                            {
                                                if (baseDataArr.length >= 3)
                                                {
                                                    object secObj = baseDataArr[2];
                                                    if (!(secObj is UnityScript.Lang.Array))
                                                    {
                                                        secObj = RuntimeServices.Coerce(secObj, typeof(UnityScript.Lang.Array));
                                                    }
                                                    UnityScript.Lang.Array secArr = (UnityScript.Lang.Array)secObj;
                                                    if (!RuntimeServices.EqualityOperator(secArr, null) && secArr.length >= 8)
                                                    {
                                                        if (!RuntimeServices.EqualityOperator(secArr[4], null))
                                                        {
                                                            object newDataObj = secArr[4];
                                                            if (!(newDataObj is UnityScript.Lang.Array))
                                                            {
                                                                newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(secArr[5], null))
                                                        {
                                                            object cardObj = secArr[5];
                                                            if (!(cardObj is UnityScript.Lang.Array))
                                                            {
                                                                cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(secArr[6], null))
                                                        {
                                                            object skillObj = secArr[6];
                                                            if (!(skillObj is UnityScript.Lang.Array))
                                                            {
                                                                skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(secArr[7], null))
                                                        {
                                                            object itemObj = secArr[7];
                                                            if (!(itemObj is UnityScript.Lang.Array))
                                                            {
                                                                itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                                            this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // SHOP layout: slot 2 is the person row. Cards,
                                                // skills and items in slots 3 to 5 are read only
                                                // when the reply has at least 6 entries, and each is
                                                // skipped when null.
                                                if (method == @base.SERVER_METHOD_SHOP)
                                                {
                                                    object goodsObj = baseDataArr[2];
                                                    if (!(goodsObj is UnityScript.Lang.Array))
                                                    {
                                                        goodsObj = RuntimeServices.Coerce(goodsObj, typeof(UnityScript.Lang.Array));
                                                    }
                                                    UnityScript.Lang.Array goodsArr = (UnityScript.Lang.Array)goodsObj;
                                                    if (!RuntimeServices.EqualityOperator(goodsArr, null))
                                                    {
                                                        object newDataObj = baseDataArr[2];
                                                        if (!(newDataObj is UnityScript.Lang.Array))
                                                        {
                                                            newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                        }
                                                        newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                    }
                                                    if (baseDataArr.length >= 6)
                                                    {
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[3], null))
                                                        {
                                                            object cardObj = baseDataArr[3];
                                                            if (!(cardObj is UnityScript.Lang.Array))
                                                            {
                                                                cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                        {
                                                            object skillObj = baseDataArr[4];
                                                            if (!(skillObj is UnityScript.Lang.Array))
                                                            {
                                                                skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                                        {
                                                            object itemObj = baseDataArr[5];
                                                            if (!(itemObj is UnityScript.Lang.Array))
                                                            {
                                                                itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                                            this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // GAMBLE layout: 2 gamble result (required), 3
                                                    // person row, 4 cards, 5 skills, 6 items, with 4 to
                                                    // 6 optional.
                                                    if (method == @base.SERVER_METHOD_GAMBLE)
                                                    {
                                                        object eGoodsObj = baseDataArr[3];
                                                        if (!(eGoodsObj is UnityScript.Lang.Array))
                                                        {
                                                            eGoodsObj = RuntimeServices.Coerce(eGoodsObj, typeof(UnityScript.Lang.Array));
                                                        }
                                                        UnityScript.Lang.Array eGoodsArr = (UnityScript.Lang.Array)eGoodsObj;
                                                        if (!RuntimeServices.EqualityOperator(eGoodsArr, null))
                                                        {
                                                            object newDataObj = baseDataArr[3];
                                                            if (!(newDataObj is UnityScript.Lang.Array))
                                                            {
                                                                newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                        {
                                                            object cardObj = baseDataArr[4];
                                                            if (!(cardObj is UnityScript.Lang.Array))
                                                            {
                                                                cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                                        {
                                                            object skillObj = baseDataArr[5];
                                                            if (!(skillObj is UnityScript.Lang.Array))
                                                            {
                                                                skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[6], null))
                                                        {
                                                            object itemObj = baseDataArr[6];
                                                            if (!(itemObj is UnityScript.Lang.Array))
                                                            {
                                                                itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                                            this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                        }
                                                        // Read last, after the PlayerPack updates, and
                                                        // required. A reply without slot 2 still leaves the
                                                        // card, skill and item updates above in place.
                                                        object gambleObj = baseDataArr[2];
                                                        if (!(gambleObj is UnityScript.Lang.Array))
                                                        {
                                                            gambleObj = RuntimeServices.Coerce(gambleObj, typeof(UnityScript.Lang.Array));
                                                        }
                                                        this.GambleArr = (UnityScript.Lang.Array)gambleObj;
                                                    }
                                                    else
                                                    {
                                                        // FRIEND replies from add, delete and message
                                                        // requests share one layout, with the friend list in
                                                        // slot 2.
                                                        if (method == @base.SERVER_METHOD_FRIEND)
                                                        {
                                                            int type = RuntimeServices.UnboxInt32(baseDataArr[0]);
                                                            object nameObj = baseDataArr[1];
                                                            if (!(nameObj is string))
                                                            {
                                                                nameObj = RuntimeServices.Coerce(nameObj, typeof(string));
                                                            }
                                                            string name = (string)nameObj;
                                                            object friendObj = baseDataArr[2];
                                                            if (!(friendObj is UnityScript.Lang.Array))
                                                            {
                                                                friendObj = RuntimeServices.Coerce(friendObj, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.FriendArr = (UnityScript.Lang.Array)friendObj;
                                                        }
                                                        else
                                                        {
                                                            // The GETFRIENDLIST reply replaces FriendArr whole,
                                                            // the same field a FRIEND reply sets from its slot
                                                            // 2.
                                                            if (method == @base.SERVER_METHOD_GETFRIENDLIST)
                                                            {
                                                                this.FriendArr = baseDataArr;
                                                            }
                                                            else
                                                            {
                                                                // The GETBATTLEDATA reply is stored whole.
                                                                // GETBATTLEGIFT can later replace BattleArr with its
                                                                // slot 4.
                                                                if (method == @base.SERVER_METHOD_GETBATTLEDATA)
                                                                {
                                                                    this.BattleArr = baseDataArr;
                                                                }
                                                                else
                                                                {
                                                                    // The GETENEMYLIST reply is stored whole in
                                                                    // EnemyArr.
                                                                    if (method == @base.SERVER_METHOD_GETENEMYLIST)
                                                                    {
                                                                        this.EnemyArr = baseDataArr;
                                                                    }
                                                                    else
                                                                    {
                                                                        // SKILLUPCARD layout: 2 person row and 3 cards (both
                                                                        // required), then optional 4 skills and 5 items.
                                                                        if (method == @base.SERVER_METHOD_SKILLUPCARD)
                                                                        {
                                                                            object newDataObj = baseDataArr[2];
                                                                            if (!(newDataObj is UnityScript.Lang.Array))
                                                                            {
                                                                                newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                            }
                                                                            newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                            object cardObj = baseDataArr[3];
                                                                            if (!(cardObj is UnityScript.Lang.Array))
                                                                            {
                                                                                cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                                            }
                                                                            this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                                            {
                                                                                object skillObj = baseDataArr[4];
                                                                                if (!(skillObj is UnityScript.Lang.Array))
                                                                                {
                                                                                    skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                                                }
                                                                                this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                            }
                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                                                            {
                                                                                object itemObj = baseDataArr[5];
                                                                                if (!(itemObj is UnityScript.Lang.Array))
                                                                                {
                                                                                    itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                                                                }
                                                                                this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                                                                this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // QUALITYUPCARD layout is shifted one slot from
                                                                            // SKILLUPCARD: 3 person row and 4 cards (required),
                                                                            // optional 5 skills and 6 items.
                                                                            if (method == @base.SERVER_METHOD_QUALITYUPCARD)
                                                                            {
                                                                                object newDataObj = baseDataArr[3];
                                                                                if (!(newDataObj is UnityScript.Lang.Array))
                                                                                {
                                                                                    newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                }
                                                                                newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                object cardObj = baseDataArr[4];
                                                                                if (!(cardObj is UnityScript.Lang.Array))
                                                                                {
                                                                                    cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                                                }
                                                                                this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                                                this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                                if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                                                                {
                                                                                    object skillObj = baseDataArr[5];
                                                                                    if (!(skillObj is UnityScript.Lang.Array))
                                                                                    {
                                                                                        skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                                                    this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                                }
                                                                                if (!RuntimeServices.EqualityOperator(baseDataArr[6], null))
                                                                                {
                                                                                    object itemObj = baseDataArr[6];
                                                                                    if (!(itemObj is UnityScript.Lang.Array))
                                                                                    {
                                                                                        itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                                                                    this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                // REBORNCARD layout: 1 person row, 2 cards, 3 skills
                                                                                // (all required), optional 4 items.
                                                                                if (method == @base.SERVER_METHOD_REBORNCARD)
                                                                                {
                                                                                    object newDataObj = baseDataArr[1];
                                                                                    if (!(newDataObj is UnityScript.Lang.Array))
                                                                                    {
                                                                                        newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                    object cardObj = baseDataArr[2];
                                                                                    if (!(cardObj is UnityScript.Lang.Array))
                                                                                    {
                                                                                        cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                                                    object skillObj = baseDataArr[3];
                                                                                    if (!(skillObj is UnityScript.Lang.Array))
                                                                                    {
                                                                                        skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                                                    this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                                    this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                                    if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                                                    {
                                                                                        object itemObj = baseDataArr[4];
                                                                                        if (!(itemObj is UnityScript.Lang.Array))
                                                                                        {
                                                                                            itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                                                                        }
                                                                                        this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                                                                        this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    // The whole BATTLE reply is kept in BattleResultArr,
                                                                                    // and its slot 0 must be an array with the person
                                                                                    // row at index 6.
                                                                                    if (method == @base.SERVER_METHOD_BATTLE)
                                                                                    {
                                                                                        this.BattleResultArr = baseDataArr;
                                                                                        object tempObj = baseDataArr[0];
                                                                                        if (!(tempObj is UnityScript.Lang.Array))
                                                                                        {
                                                                                            tempObj = RuntimeServices.Coerce(tempObj, typeof(UnityScript.Lang.Array));
                                                                                        }
                                                                                        UnityScript.Lang.Array tempArr = (UnityScript.Lang.Array)tempObj;
                                                                                        object newDataObj = tempArr[6];
                                                                                        if (!(newDataObj is UnityScript.Lang.Array))
                                                                                        {
                                                                                            newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                        }
                                                                                        newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        // The GETNEWFRIENDLIST reply is stored whole in
                                                                                        // PersonArr.
                                                                                        if (method == @base.SERVER_METHOD_GETNEWFRIENDLIST)
                                                                                        {
                                                                                            this.PersonArr = baseDataArr;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            // COMBINECARD requires all four slots: 3 person row,
                                                                                            // 4 cards, 5 skills, 6 items. PlayerPack is updated
                                                                                            // only after all of them have been read.
                                                                                            if (method == @base.SERVER_METHOD_COMBINECARD)
                                                                                            {
                                                                                                object newDataObj = baseDataArr[3];
                                                                                                if (!(newDataObj is UnityScript.Lang.Array))
                                                                                                {
                                                                                                    newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                                }
                                                                                                newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                                object cardObj = baseDataArr[4];
                                                                                                if (!(cardObj is UnityScript.Lang.Array))
                                                                                                {
                                                                                                    cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                                                                }
                                                                                                this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                                                                object skillObj = baseDataArr[5];
                                                                                                if (!(skillObj is UnityScript.Lang.Array))
                                                                                                {
                                                                                                    skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                                                                }
                                                                                                this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                                                                object itemObj = baseDataArr[6];
                                                                                                if (!(itemObj is UnityScript.Lang.Array))
                                                                                                {
                                                                                                    itemObj = RuntimeServices.Coerce(itemObj, typeof(UnityScript.Lang.Array));
                                                                                                }
                                                                                                this.ItemArr = (UnityScript.Lang.Array)itemObj;
                                                                                                this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                                                this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                // GETBATTLEGIFT: slot 3 is the person row. BattleArr
                                                                                                // is replaced from slot 4 only when the reply has at
                                                                                                // least 5 entries.
                                                                                                if (method == @base.SERVER_METHOD_GETBATTLEGIFT)
                                                                                                {
                                                                                                    object newDataObj = baseDataArr[3];
                                                                                                    if (!(newDataObj is UnityScript.Lang.Array))
                                                                                                    {
                                                                                                        newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                                    }
                                                                                                    newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                                    if (baseDataArr.length >= 5)
                                                                                                    {
                                                                                                        object battleObj = baseDataArr[4];
                                                                                                        if (!(battleObj is UnityScript.Lang.Array))
                                                                                                        {
                                                                                                            battleObj = RuntimeServices.Coerce(battleObj, typeof(UnityScript.Lang.Array));
                                                                                                        }
                                                                                                        this.BattleArr = (UnityScript.Lang.Array)battleObj;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    // BUYUSENUM: slot 0 is the person row. Slot 1
                                                                                                    // replaces the whole SpecialArr only when it is
                                                                                                    // non-null.
                                                                                                    if (method == @base.SERVER_METHOD_BUYUSENUM)
                                                                                                    {
                                                                                                        object newDataObj = baseDataArr[0];
                                                                                                        if (!(newDataObj is UnityScript.Lang.Array))
                                                                                                        {
                                                                                                            newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                                        }
                                                                                                        newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                                        object specialDataObj = baseDataArr[1];
                                                                                                        if (!(specialDataObj is UnityScript.Lang.Array))
                                                                                                        {
                                                                                                            specialDataObj = RuntimeServices.Coerce(specialDataObj, typeof(UnityScript.Lang.Array));
                                                                                                        }
                                                                                                        UnityScript.Lang.Array specialDataArr = (UnityScript.Lang.Array)specialDataObj;
                                                                                                        if (!RuntimeServices.EqualityOperator(specialDataArr, null))
                                                                                                        {
                                                                                                            this.SpecialArr = specialDataArr;
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // CARDPROTECT: slot 0 cards and slot 1 skills, each
                                                                                                        // optional.
                                                                                                        if (method == @base.SERVER_METHOD_CARDPROTECT)
                                                                                                        {
                                                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[0], null))
                                                                                                            {
                                                                                                                object cardObj = baseDataArr[0];
                                                                                                                if (!(cardObj is UnityScript.Lang.Array))
                                                                                                                {
                                                                                                                    cardObj = RuntimeServices.Coerce(cardObj, typeof(UnityScript.Lang.Array));
                                                                                                                }
                                                                                                                this.CardArr = (UnityScript.Lang.Array)cardObj;
                                                                                                                this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                                                            }
                                                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[1], null))
                                                                                                            {
                                                                                                                object skillObj = baseDataArr[1];
                                                                                                                if (!(skillObj is UnityScript.Lang.Array))
                                                                                                                {
                                                                                                                    skillObj = RuntimeServices.Coerce(skillObj, typeof(UnityScript.Lang.Array));
                                                                                                                }
                                                                                                                this.SkillArr = (UnityScript.Lang.Array)skillObj;
                                                                                                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            // CHANGENICK: only the optional person row in slot 2
                                                                                                            // is used.
                                                                                                            if (method == @base.SERVER_METHOD_CHANGENICK)
                                                                                                            {
                                                                                                                if (!RuntimeServices.EqualityOperator(baseDataArr[2], null))
                                                                                                                {
                                                                                                                    object newDataObj = baseDataArr[2];
                                                                                                                    if (!(newDataObj is UnityScript.Lang.Array))
                                                                                                                    {
                                                                                                                        newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                                                    }
                                                                                                                    newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                                                }
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                // GETFIGHTRECORD: slot 2 is an array whose index 1,
                                                                                                                // when non-null, becomes BattleRecord. A null slot 2
                                                                                                                // leaves the previous record.
                                                                                                                if (method == @base.SERVER_METHOD_GETFIGHTRECORD)
                                                                                                                {
                                                                                                                    if (!RuntimeServices.EqualityOperator(baseDataArr[2], null))
                                                                                                                    {
                                                                                                                        object matchObj = baseDataArr[2];
                                                                                                                        if (!(matchObj is UnityScript.Lang.Array))
                                                                                                                        {
                                                                                                                            matchObj = RuntimeServices.Coerce(matchObj, typeof(UnityScript.Lang.Array));
                                                                                                                        }
                                                                                                                        UnityScript.Lang.Array matchArr = (UnityScript.Lang.Array)matchObj;
                                                                                                                        if (!RuntimeServices.EqualityOperator(matchArr[1], null))
                                                                                                                        {
                                                                                                                            object battleRecordObj = matchArr[1];
                                                                                                                            if (!(battleRecordObj is UnityScript.Lang.Array))
                                                                                                                            {
                                                                                                                                battleRecordObj = RuntimeServices.Coerce(battleRecordObj, typeof(UnityScript.Lang.Array));
                                                                                                                            }
                                                                                                                            this.BattleRecord = (UnityScript.Lang.Array)battleRecordObj;
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    // GETTYPEDATA applies its slot 3 as a person row
                                                                                                                    // only when the reply echoes type 0 and sub-type 0
                                                                                                                    // in slots 0 and 1. For example, [0, 0, x, row]
                                                                                                                    // updates the person row, while [1, 0, x, row]
                                                                                                                    // changes nothing here.
                                                                                                                    if (method == @base.SERVER_METHOD_GETTYPEDATA)
                                                                                                                    {
                                                                                                                        if (!RuntimeServices.EqualityOperator(baseDataArr, null) && !RuntimeServices.EqualityOperator(baseDataArr[3], null))
                                                                                                                        {
                                                                                                                            int typeid = RuntimeServices.UnboxInt32(baseDataArr[0]);
                                                                                                                            int subid = RuntimeServices.UnboxInt32(baseDataArr[1]);
                                                                                                                            if (typeid == 0 && subid == 0)
                                                                                                                            {
                                                                                                                                object newDataObj = baseDataArr[3];
                                                                                                                                if (!(newDataObj is UnityScript.Lang.Array))
                                                                                                                                {
                                                                                                                                    newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                                                                }
                                                                                                                                newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        // STORYSET: slot 4 is an optional person row, and
                                                                                                                        // slot 3 an optional set array whose index 1, when
                                                                                                                        // non-null, replaces SaveArr.
                                                                                                                        if (method == @base.SERVER_METHOD_STORYSET)
                                                                                                                        {
                                                                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                                                                                            {
                                                                                                                                object newDataObj = baseDataArr[4];
                                                                                                                                if (!(newDataObj is UnityScript.Lang.Array))
                                                                                                                                {
                                                                                                                                    newDataObj = RuntimeServices.Coerce(newDataObj, typeof(UnityScript.Lang.Array));
                                                                                                                                }
                                                                                                                                newDataArr = (UnityScript.Lang.Array)newDataObj;
                                                                                                                            }
                                                                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[3], null))
                                                                                                                            {
                                                                                                                                object setObj = baseDataArr[3];
                                                                                                                                if (!(setObj is UnityScript.Lang.Array))
                                                                                                                                {
                                                                                                                                    setObj = RuntimeServices.Coerce(setObj, typeof(UnityScript.Lang.Array));
                                                                                                                                }
                                                                                                                                UnityScript.Lang.Array setArr = (UnityScript.Lang.Array)setObj;
                                                                                                                                this.StorySetArr = setArr;
                                                                                                                                object saveDataObj = setArr[1];
                                                                                                                                if (!(saveDataObj is UnityScript.Lang.Array))
                                                                                                                                {
                                                                                                                                    saveDataObj = RuntimeServices.Coerce(saveDataObj, typeof(UnityScript.Lang.Array));
                                                                                                                                }
                                                                                                                                UnityScript.Lang.Array saveDataArr = (UnityScript.Lang.Array)saveDataObj;
                                                                                                                                if (!RuntimeServices.EqualityOperator(saveDataArr, null))
                                                                                                                                {
                                                                                                                                    this.SaveArr = saveDataArr;
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            // ADDFEEORDER stores its reply whole. A method name
                                                                                                                            // that matches none of the branches above leaves
                                                                                                                            // every cache in this chain untouched.
                                                                                                                            bool flag157 = method == @base.SERVER_METHOD_ADDFEEORDER;
                                                                                                                            if (flag157)
                                                                                                                            {
                                                                                                                                this.FeeOrderDataArr = baseDataArr;
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Any branch's person row is applied only with at least 20 entries, so a shorter or
            // null row is ignored without error.
            if (!RuntimeServices.EqualityOperator(newDataArr, null) && newDataArr.length >= 20)
            {
                // -1 stands in when no row was stored yet, so the first row differs whenever its
                // slot 4 is not -1. For example, with no previous row and a new slot 4 of 3, the
                // comparison below sees -1 against 3.
                int oldCarryNum = -1;
                if (!RuntimeServices.EqualityOperator(this.PersonDataArr, null))
                {
                    oldCarryNum = RuntimeServices.UnboxInt32(this.PersonDataArr[4]);
                }
                int newCarryNum = RuntimeServices.UnboxInt32(newDataArr[4]);
                this.PersonDataArr = newDataArr;
                this.PlayerPack.SetLeadership(this.PersonDataArr);
                // The area map is refreshed only when slot 4 changed, a UI manager exists and it
                // is not using the stage map. For example, an old value of 3 and a new value of 4
                // refresh it, while 4 and 4 do not.
                if (oldCarryNum != newCarryNum && this.UI2DManager != null && !this.UI2DManager.UseStageMap)
                {
                    this.PlayerPack.FreshAreaMapArr();
                }
            }
            // Runs for every non-null reply, whichever branch matched, so counter and gift data
            // track each request.
            this.ProcNetInfoData(baseDataArr);
            // True for every non-null reply, even one whose branch updated nothing, such as a
            // MESSAGE reply shorter than 3 entries.
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Lets a poller read the status and, with reset true, return it to NONE so that the next poll
    /// does not see the same result twice.
    /// </summary>
    public virtual PackStatEnum GetPackStat(bool reset)
    {
        PackStatEnum retenum = this.PackStat;
        if (reset)
        {
            this.PackStat = PackStatEnum.PACK_STAT_NONE;
        }
        return retenum;
    }

    /// <summary>
    /// First step of every request. It re-resolves the scene references and marks the status as
    /// ERROR, which is what remains if the request's own checks reject it before PrepareRequest
    /// runs.
    /// </summary>
    public virtual void PrepareParam()
    {
        this.InitManager();
        this.PackStat = PackStatEnum.PACK_STAT_ERROR;
    }

    /// <summary>
    /// Called immediately before yielding to RequestNet. The gate it sets is what makes concurrent
    /// request coroutines bail out.
    /// </summary>
    public virtual void PrepareRequest()
    {
        this.PackStat = PackStatEnum.PACK_STAT_REQUEST;
        this.OnRequest = true;
    }

    /// <summary>
    /// Passed as the last argument of every RequestNet call. It is null until UI2DManager has been
    /// found in CallBack.
    /// </summary>
    public virtual UnityScript.Lang.Array GetInfoTime()
    {
        return (!(this.UI2DManager == null)) ? this.UI2DManager.GetInfoTime() : null;
    }

    /// <summary>
    /// Logs on with the given name and password. The credentials are written into BaseClass before
    /// the request, and no post array is sent, so PostData becomes null.
    /// </summary>
    public virtual IEnumerator DoRequestLogon(string inputName, string password)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            if (!this.OnWaitLogon)
            {
                this.OnWaitLogon = true;
                // These three BaseClass fields are set before RequestNet runs, so it can use them
                // while building the logon request.
                this.BaseClass.AllServerMode = true;
                this.BaseClass.playName = inputName;
                this.BaseClass.password = password;
                string method = @base.SERVER_METHOD_LOGON;
                this.PostData = null;
                this.PrepareRequest();
                yield return this.StartCoroutine(this.BaseClass.RequestNet(method, null, null, null, this.GetInfoTime()));
                UnityScript.Lang.Array retDataArr = this.BaseClass.PrepareData();
                // A logon reply must carry all ten slots read by the LOGON branch, since none of
                // them is treated as optional there.
                if (this.UpdateNetData(method, retDataArr))
                {
                    this.CallBack(method);
                }
                // Cleared only after UpdateNetData and CallBack have run. Code reacting in
                // CallBack still sees a logon in progress.
                this.OnWaitLogon = false;
            }
        }
        yield break;
    }

    /// <summary>
    /// Turns the story-fight flags into one command code and delegates to DoStoryAction with the
    /// node id. A negative mapID stops after PrepareParam, leaving PackStat at ERROR.
    /// </summary>
    public virtual IEnumerator DoStoryFight(int cmdType, int mapID, bool wipe, bool film, bool auto, bool bonus, UnityScript.Lang.Array posArr)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            if (mapID >= 0)
            {
                // Traces: cmdType 3 with only auto and bonus gives ctype 11000 and node 3. cmdType
                // -1 with auto gives ctype -1 and node 1, as auto and bonus apply only when ctype
                // >= 0. wipe with auto gives 1002, since wipe overrides a negative cmdType (ctype
                // 2, node still 1) and forces film off.
                int ctype = 0;
                int node = cmdType;
                if (cmdType < 0)
                {
                    ctype = -1;
                    node = 1;
                }
                if (wipe)
                {
                    ctype = 2;
                    film = false;
                }
                if (auto && ctype >= 0)
                {
                    ctype += 1000;
                }
                if (bonus && ctype >= 0)
                {
                    ctype += 10000;
                }
                // Waits for the nested coroutine so this one ends only after the story reply has
                // been processed.
                yield return this.StartCoroutine(this.DoStoryAction(ctype, mapID, node, film, posArr));
            }
        }
        yield break;
    }

    /// <summary>
    /// Sends a STORY request of [cmdType, mapID, targetID, posArr]. It requires UI2DManager to
    /// exist, and sends nothing unless UI2DManager.CheckMaxNum is true. The film flag goes into
    /// UI2DManager.OnBattleFilm before the request, so the UI can read it when the reply arrives.
    /// </summary>
    public virtual IEnumerator DoStoryAction(int cmdType, int mapID, int targetID, bool film, UnityScript.Lang.Array posArr)
    {
        if (this.UI2DManager.CheckMaxNum())
        {
            if (!this.OnRequest)
            {
                this.PrepareParam();
                UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
                postArr.push(cmdType);
                postArr.push(mapID);
                postArr.push(targetID);
                postArr.push(posArr);
                // Must be set before the request, because the STORY branch reads PostData[0] when
                // the reply arrives.
                this.PostData = postArr;
                string method = @base.SERVER_METHOD_STORY;
                this.UI2DManager.OnBattleFilm = film;
                this.PrepareRequest();
                yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                UnityScript.Lang.Array retDataArr = this.BaseClass.PrepareData();
                if (this.UpdateNetData(method, retDataArr))
                {
                    this.CallBack(method);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Sends LEVELUPSKILL with [selectedSkillNum, selectSkillArr, -1, selectedSkillID,
    /// selectSkillIDArr]. A null or empty selection list, or a negative index, stops after
    /// PrepareParam with PackStat at ERROR.
    /// </summary>
    public virtual IEnumerator DoSkillUpdate(int selectedSkillNum, UnityScript.Lang.Array selectSkillArr, int selectedSkillID, UnityScript.Lang.Array selectSkillIDArr)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            if (!RuntimeServices.EqualityOperator(selectSkillArr, null) && selectSkillArr.length > 0 && selectedSkillNum > -1)
            {
                UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
                postArr.push(selectedSkillNum);
                postArr.push(selectSkillArr);
                postArr.push(-1);
                postArr.push(selectedSkillID);
                postArr.push(selectSkillIDArr);
                this.PostData = postArr;
                string method = @base.SERVER_METHOD_LEVELUPSKILL;
                this.PrepareRequest();
                yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                UnityScript.Lang.Array retDataArr = this.BaseClass.PrepareData();
                if (this.UpdateNetData(method, retDataArr))
                {
                    this.CallBack(method);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Sends CHANGEPOSSKILL in one of two shapes, and only when selectedCardNum &gt; -1. With no
    /// target skill it sends [selectedSkillNum, -1, 0, selectedSkillID, -1], provided a skill is
    /// selected. With a target skill and targetPosNum &lt; 1 it sends [targetSkillNum,
    /// selectedCardNum, selectedPosNum, targetSkillID, selectedCardID]. Any other combination sends
    /// nothing and leaves PackStat at ERROR.
    /// </summary>
    public virtual IEnumerator DoChangeSkillEquip(int selectedSkillNum, int targetSkillNum, int selectedCardNum, int selectedPosNum, int targetPosNum, int selectedSkillID, int targetSkillID, int selectedCardID)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            UnityScript.Lang.Array postArr = null;
            string method = @base.SERVER_METHOD_CHANGEPOSSKILL;
            UnityScript.Lang.Array retDataArr = null;
            if (selectedCardNum > -1)
            {
                // For example, selectedCardNum 0, targetSkillNum -1 and selectedSkillNum 5 take
                // this path and post [5, -1, 0, selectedSkillID, -1].
                if (targetSkillNum < 0)
                {
                    if (selectedSkillNum > -1)
                    {
                        postArr = new UnityScript.Lang.Array();
                        postArr.push(selectedSkillNum);
                        postArr.push(-1);
                        postArr.push(0);
                        postArr.push(selectedSkillID);
                        postArr.push(-1);
                        this.PostData = postArr;
                        this.PrepareRequest();
                        yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                        retDataArr = this.BaseClass.PrepareData();
                        if (this.UpdateNetData(method, retDataArr))
                        {
                            this.CallBack(method);
                        }
                        yield break;
                    }
                }
                else
                {
                    // For example, targetSkillNum 2 with targetPosNum 1 fails this test, so
                    // nothing is sent.
                    if (targetPosNum < 1)
                    {
                        postArr = new UnityScript.Lang.Array();
                        postArr.push(targetSkillNum);
                        postArr.push(selectedCardNum);
                        postArr.push(selectedPosNum);
                        postArr.push(targetSkillID);
                        postArr.push(selectedCardID);
                        this.PostData = postArr;
                        this.PrepareRequest();
                        yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                        retDataArr = this.BaseClass.PrepareData();
                        if (this.UpdateNetData(method, retDataArr))
                        {
                            this.CallBack(method);
                        }
                        yield break;
                    }
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Sends USEITEM with [itemNum, itemType, 0, -1, -1, -1]. Both bounds must hold: itemNum 0 with
    /// itemType 1000 is sent, and itemType 999 stops with PackStat at ERROR.
    /// </summary>
    public virtual IEnumerator DoUseItem(int itemNum, int itemType)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            if (itemNum >= 0 && itemType >= 1000)
            {
                string method = @base.SERVER_METHOD_USEITEM;
                UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
                postArr.push(itemNum);
                postArr.push(itemType);
                postArr.push(0);
                postArr.push(-1);
                postArr.push(-1);
                postArr.push(-1);
                this.PostData = postArr;
                this.PrepareRequest();
                yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                UnityScript.Lang.Array retDataArr = this.BaseClass.PrepareData();
                if (this.UpdateNetData(method, retDataArr))
                {
                    this.CallBack(method);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Sends LEVELUPCARD with [cardSelectNum, selectCardArr, cardSelectID, selectCardIDArr]. It
    /// needs a non-empty selection list and a non-negative index. The reply uses the same cards,
    /// skills, person-row layout as skill level-up.
    /// </summary>
    public virtual IEnumerator DoCardUpdate(int cardSelectNum, UnityScript.Lang.Array selectCardArr, int cardSelectID, UnityScript.Lang.Array selectCardIDArr)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            if (!RuntimeServices.EqualityOperator(selectCardArr, null) && selectCardArr.length > 0 && cardSelectNum > -1)
            {
                string method = @base.SERVER_METHOD_LEVELUPCARD;
                UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
                postArr.push(cardSelectNum);
                postArr.push(selectCardArr);
                postArr.push(cardSelectID);
                postArr.push(selectCardIDArr);
                this.PostData = postArr;
                this.PrepareRequest();
                yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                UnityScript.Lang.Array retDataArr = this.BaseClass.PrepareData();
                if (this.UpdateNetData(method, retDataArr))
                {
                    this.CallBack(method);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Sends CHANGEPOSCARD in one of two shapes. With no target card it posts [cardSelectedNum, -1,
    /// cardSelectedID], provided a card is selected. With a target card different from the selected
    /// one it posts [targetCardNum, selectPosNum, targetCardID]. The same index on both sides, or
    /// no selection, sends nothing.
    /// </summary>
    public virtual IEnumerator DoCardChangePos(int cardSelectedNum, int targetCardNum, int selectPosNum, int cardSelectedID, int targetCardID)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            UnityScript.Lang.Array postArr = null;
            string method = @base.SERVER_METHOD_CHANGEPOSCARD;
            UnityScript.Lang.Array retDataArr = null;
            if (targetCardNum < 0)
            {
                if (cardSelectedNum > -1)
                {
                    postArr = new UnityScript.Lang.Array();
                    postArr.push(cardSelectedNum);
                    postArr.push(-1);
                    postArr.push(cardSelectedID);
                    this.PostData = postArr;
                    this.PrepareRequest();
                    yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                    retDataArr = this.BaseClass.PrepareData();
                    if (this.UpdateNetData(method, retDataArr))
                    {
                        this.CallBack(method);
                    }
                    yield break;
                }
            }
            else
            {
                // For example, cardSelectedNum 2 and targetCardNum 2 stop here, leaving PackStat
                // at ERROR.
                if (cardSelectedNum != targetCardNum)
                {
                    postArr = new UnityScript.Lang.Array();
                    postArr.push(targetCardNum);
                    postArr.push(selectPosNum);
                    postArr.push(targetCardID);
                    this.PostData = postArr;
                    this.PrepareRequest();
                    yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                    retDataArr = this.BaseClass.PrepareData();
                    if (this.UpdateNetData(method, retDataArr))
                    {
                        this.CallBack(method);
                    }
                    yield break;
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Sends SHOP with just the purchase id. The reply's updates depend on its length, as handled
    /// in the SHOP branch.
    /// </summary>
    public virtual IEnumerator DoShopBuy(int buyid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_SHOP;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(buyid);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Sends GAMBLE with just the purchase id. The reply fills GambleArr from slot 2.
    /// </summary>
    public virtual IEnumerator DoGambleBuy(int buyid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GAMBLE;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(buyid);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Friend requests all use the FRIEND method, and slot 0 picks the action. This one posts [0,
    /// friendName, friendName].
    /// </summary>
    public virtual IEnumerator DoRequestFriend(string friendName)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_FRIEND;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(0);
            postArr.push(friendName);
            postArr.push(friendName);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same FRIEND method as DoRequestFriend with action 1 in slot 0: [1, friendName, friendName].
    /// </summary>
    public virtual IEnumerator DoDelFriend(string friendName)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_FRIEND;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(1);
            postArr.push(friendName);
            postArr.push(friendName);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Same FRIEND method with action 2 in slot 0, the message text taking slot 2: [2, friendName,
    /// msg].
    /// </summary>
    public virtual IEnumerator DoSendMsgToFriend(string friendName, string msg)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_FRIEND;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(2);
            postArr.push(friendName);
            postArr.push(msg);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [1] to GETMESSAGE. The reply replaces MessageArr whole.
    /// </summary>
    public virtual IEnumerator DoGetMessage()
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETMESSAGE;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(1);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [mid, 1, 0, 0] to MESSAGE. DoAcceptMessage differs only in slot 1, which is 0 there.
    /// </summary>
    public virtual IEnumerator DoDelMessage(int mid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_MESSAGE;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(mid);
            postArr.push(1);
            postArr.push(0);
            postArr.push(0);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [mid, 0, 0, 0] to MESSAGE. Its reply can carry person, card, skill and item updates
    /// nested in slot 2.
    /// </summary>
    public virtual IEnumerator DoAcceptMessage(int mid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_MESSAGE;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(mid);
            postArr.push(0);
            postArr.push(0);
            postArr.push(0);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [1] to GETFRIENDLIST. The reply replaces FriendArr whole.
    /// </summary>
    public virtual IEnumerator DoGetFriendList()
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETFRIENDLIST;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(1);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [0] to GETNEWFRIENDLIST. The reply becomes PersonArr.
    /// </summary>
    public virtual IEnumerator DoGetPersonList()
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETNEWFRIENDLIST;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(0);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [1] to GETBATTLEDATA. The reply becomes BattleArr.
    /// </summary>
    public virtual IEnumerator DoGetBattleData()
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETBATTLEDATA;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(1);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [0, 3, -1, topnum] to GETENEMYLIST, where topnum is 1 when top is true and 0
    /// otherwise.
    /// </summary>
    public virtual IEnumerator DoGetArenaEnemyList(bool top)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETENEMYLIST;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            int topnum = (!top) ? 0 : 1;
            postArr.push(0);
            postArr.push(3);
            postArr.push(-1);
            postArr.push(topnum);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// A negative rank returns before PrepareParam, so PackStat keeps whatever value it had.
    /// Otherwise it posts [1, 3, "", rank] to BATTLE, with battle film switched off on UI2DManager
    /// first.
    /// </summary>
    public virtual IEnumerator DoArenaBattle(int rank)
    {
        if (!(rank < 0))
        {
            if (!this.OnRequest)
            {
                this.PrepareParam();
                string method = @base.SERVER_METHOD_BATTLE;
                UnityScript.Lang.Array retDataArr = null;
                UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
                postArr.push(1);
                postArr.push(3);
                postArr.push(string.Empty);
                postArr.push(rank);
                this.UI2DManager.OnBattleFilm = false;
                this.PostData = postArr;
                this.PrepareRequest();
                yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                retDataArr = this.BaseClass.PrepareData();
                if (this.UpdateNetData(method, retDataArr))
                {
                    this.CallBack(method);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [cardnum, costnum, cardid, costid] to SKILLUPCARD. The indices come first and the ids
    /// second, not in parameter order.
    /// </summary>
    public virtual IEnumerator DoCardSkillUp(int cardnum, int cardid, int costnum, int costid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_SKILLUPCARD;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(cardnum);
            postArr.push(costnum);
            postArr.push(cardid);
            postArr.push(costid);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Only types 0, 1, 10 and 11 are sent. Any other type returns before PrepareParam, leaving
    /// PackStat unchanged. It posts [type, cardnum, cardid, subid] to QUALITYUPCARD.
    /// </summary>
    public virtual IEnumerator DoCardQualityUp(int type, int cardnum, int cardid, int subid)
    {
        if (!(type != 0 && type != 1 && type != 10 && type != 11))
        {
            if (!this.OnRequest)
            {
                this.PrepareParam();
                string method = @base.SERVER_METHOD_QUALITYUPCARD;
                UnityScript.Lang.Array retDataArr = null;
                UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
                postArr.push(type);
                postArr.push(cardnum);
                postArr.push(cardid);
                postArr.push(subid);
                this.PostData = postArr;
                this.PrepareRequest();
                yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
                retDataArr = this.BaseClass.PrepareData();
                if (this.UpdateNetData(method, retDataArr))
                {
                    this.CallBack(method);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [type, targetNum, costNumArr, targetID, costIDArr, subid] to REBORNCARD. The type is 0
    /// for reborn and 1 otherwise, plus 10 per positive useGold. For example, reborn false with
    /// useGold 2 gives 21, and reborn true with useGold 0 gives 0. A negative useGold adds nothing.
    /// </summary>
    public virtual IEnumerator DoCardReborn(bool reborn, int useGold, int targetNum, UnityScript.Lang.Array costNumArr, int targetID, UnityScript.Lang.Array costIDArr, int subid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_REBORNCARD;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            int type = 0;
            if (!reborn)
            {
                type = 1;
            }
            if (useGold > 0)
            {
                type += 10 * useGold;
            }
            postArr.push(type);
            postArr.push(targetNum);
            postArr.push(costNumArr);
            postArr.push(targetID);
            postArr.push(costIDArr);
            postArr.push(subid);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [combineID, useGoldType, costNumArr, costIDArr] to COMBINECARD. Its reply must carry
    /// all of the person row, cards, skills and items.
    /// </summary>
    public virtual IEnumerator DoCardCombine(int combineID, int useGoldType, UnityScript.Lang.Array costNumArr, UnityScript.Lang.Array costIDArr)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_COMBINECARD;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            int type = useGoldType;
            postArr.push(combineID);
            postArr.push(type);
            postArr.push(costNumArr);
            postArr.push(costIDArr);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [type, subtype] to GETBATTLEGIFT. A reply with at least 5 entries also refreshes
    /// BattleArr.
    /// </summary>
    public virtual IEnumerator DoGetArenaGift(int type, int subtype)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETBATTLEGIFT;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(type);
            postArr.push(subtype);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [type, subtype] to BUYUSENUM. The reply's person row comes from slot 0 and a non-null
    /// slot 1 replaces SpecialArr.
    /// </summary>
    public virtual IEnumerator DoBuyUseNum(int type, int subtype)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_BUYUSENUM;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(type);
            postArr.push(subtype);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [cnum, type, cid] to CARDPROTECT. The reply may refresh cards and skills.
    /// </summary>
    public virtual IEnumerator DoCardProtect(int cnum, int type, int cid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_CARDPROTECT;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(cnum);
            postArr.push(type);
            postArr.push(cid);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [fid] to GETFIGHTRECORD. BattleRecord is taken from the reply's nested slot 2.
    /// </summary>
    public virtual IEnumerator DoGetFightRecord(int fid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETFIGHTRECORD;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(fid);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [typeid, subid] to GETTYPEDATA. A person row is applied only when the reply echoes 0
    /// and 0 in its first two slots.
    /// </summary>
    public virtual IEnumerator DoGetTypeData(int typeid, int subid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETTYPEDATA;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(typeid);
            postArr.push(subid);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [mainid, subid, param] to STORYSET. The reply may refresh StorySetArr, SaveArr and the
    /// person row.
    /// </summary>
    public virtual IEnumerator DoStorySet(int mainid, int subid, int param)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_STORYSET;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(mainid);
            postArr.push(subid);
            postArr.push(param);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            if (this.UpdateNetData(method, retDataArr))
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [orderid, money] to ADDFEEORDER. The reply is kept whole in FeeOrderDataArr.
    /// </summary>
    public virtual IEnumerator DoAddFeeOrder(int orderid, int money)
    {
        bool onRequest = this.OnRequest;
        if (!onRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_ADDFEEORDER;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(orderid);
            postArr.push(money);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            bool flag = this.UpdateNetData(method, retDataArr);
            if (flag)
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Posts [cdkey] to CHECKCDKEY. No branch of UpdateNetData matches this method, so only the
    /// shared steps after the branch chain touch the reply.
    /// </summary>
    public virtual IEnumerator DoCheckCDKey(string cdkey)
    {
        bool onRequest = this.OnRequest;
        if (!onRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_CHECKCDKEY;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(cdkey);
            this.PostData = postArr;
            this.PrepareRequest();
            yield return this.StartCoroutine(this.BaseClass.RequestNet(method, postArr, null, null, this.GetInfoTime()));
            retDataArr = this.BaseClass.PrepareData();
            bool flag = this.UpdateNetData(method, retDataArr);
            if (flag)
            {
                this.CallBack(method);
            }
        }
        yield break;
    }

    /// <summary>
    /// Does nothing. Unity calls Start, not this method, so nothing in this class depends on it.
    /// </summary>
    public virtual void Main()
    {
    }
}
