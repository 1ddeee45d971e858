using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PackNet : MonoBehaviour
{
    public @base BaseClass;
    public PackData PlayerPack;
    public bool OnRequest;
    private bool OnWaitLogon;
    public PackStatEnum PackStat = PackStatEnum.PACK_STAT_NONE;
    public UnityScript.Lang.Array PostData;
    public UnityScript.Lang.Array LastDataArr;
    public UnityScript.Lang.Array PersonDataArr;
    public UnityScript.Lang.Array CardArr;
    public UnityScript.Lang.Array SaveArr;
    public UnityScript.Lang.Array SkillArr;
    public UnityScript.Lang.Array ItemArr;
    public UnityScript.Lang.Array GambleArr;
    public UnityScript.Lang.Array RecordArr;
    public UnityScript.Lang.Array StorySetArr;
    public UnityScript.Lang.Array InfoGetRdArr;
    public UnityScript.Lang.Array SpecialArr;
    public UnityScript.Lang.Array SpecialRecordArr;
    public UnityScript.Lang.Array SaveCmdStat;
    public UnityScript.Lang.Array BuffArr;
    public UnityScript.Lang.Array FriendArr;
    public UnityScript.Lang.Array PersonArr;
    public UnityScript.Lang.Array TDSaveArr;
    public int TDNum;
    public UnityScript.Lang.Array MessageArr;
    public UnityScript.Lang.Array BattleArr;
    public UnityScript.Lang.Array EnemyArr;
    public UnityScript.Lang.Array BattleResultArr;
    public UnityScript.Lang.Array BattleRecord;
    public UnityScript.Lang.Array FeeOrderDataArr;
    public UnityScript.Lang.Array InfoArr;
    public UnityScript.Lang.Array CounterArr;
    public UnityScript.Lang.Array CommonCounterArr;
    public ZALLARELBaseUIManager UI2DManager;

    public virtual void Start()
    {
        this.InitManager();
    }

    public virtual void InitManager()
    {
        // References found by object name are kept once set. Objects called "base" and "data" must
        // exist, because no null check follows Find.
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

    public virtual void CallBack(string method)
    {
        // CallBack is the only place that sets PACK_STAT_SUCCESS. A request whose reply fails
        // stays at PACK_STAT_REQUEST.
        this.PackStat = PackStatEnum.PACK_STAT_SUCCESS;
        // The interface is told only in PLAYER2DALL mode. The UI manager is looked up on first use
        // and then cached.
        if (this.BaseClass.BaseMode == GameMode.PLAYER2DALL)
        {
            if (this.UI2DManager == null)
            {
                this.UI2DManager = (UnityEngine.GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>());
            }
            this.UI2DManager.ProcNet(method);
        }
    }

    public virtual bool ProcNetInfoData(UnityScript.Lang.Array baseDataArr)
    {
        // The argument is only checked for null. The data itself is read from
        // BaseClass.GetInfoData.
        bool result;
        if (RuntimeServices.EqualityOperator(baseDataArr, null))
        {
            result = false;
        }
        else
        {
            UnityScript.Lang.Array retArr = this.BaseClass.GetInfoData();
            bool retb = false;
            // InfoArr is rebuilt on every call, so Gift entries from an earlier reply do not carry
            // over.
            this.InfoArr = new UnityScript.Lang.Array();
            if (RuntimeServices.EqualityOperator(retArr, null))
            {
                result = false;
            }
            else
            {
                int i = 0;
                int n = retArr.length;
                for (i = 0; i < n; i++)
                {
                    object obj = retArr[i];
                    if (!(obj is UnityScript.Lang.Array))
                    {
                        // Each element is coerced to the expected type when it is not already that
                        // type. The following cast fails if the coercion cannot produce it.
                        obj = RuntimeServices.Coerce(obj, typeof(UnityScript.Lang.Array));
                    }
                    UnityScript.Lang.Array retDataArr = (UnityScript.Lang.Array)obj;
                    object obj2 = retDataArr[0];
                    if (!(obj2 is string))
                    {
                        obj2 = RuntimeServices.Coerce(obj2, typeof(string));
                    }
                    string type = (string)obj2;
                    // Counter entries keep a pair at index 4: element 0 is the player counters,
                    // which are also pushed to PlayerPack, and element 1 is the common counters,
                    // which are only stored here.
                    if (type == "Counter")
                    {
                        object obj3 = retDataArr[4];
                        if (!(obj3 is UnityScript.Lang.Array))
                        {
                            obj3 = RuntimeServices.Coerce(obj3, typeof(UnityScript.Lang.Array));
                        }
                        UnityScript.Lang.Array retSecArr = (UnityScript.Lang.Array)obj3;
                        object obj4 = retSecArr[0];
                        if (!(obj4 is UnityScript.Lang.Array))
                        {
                            obj4 = RuntimeServices.Coerce(obj4, typeof(UnityScript.Lang.Array));
                        }
                        this.CounterArr = (UnityScript.Lang.Array)obj4;
                        object obj5 = retSecArr[1];
                        if (!(obj5 is UnityScript.Lang.Array))
                        {
                            obj5 = RuntimeServices.Coerce(obj5, typeof(UnityScript.Lang.Array));
                        }
                        this.CommonCounterArr = (UnityScript.Lang.Array)obj5;
                        this.PlayerPack.SetCounterDataArr(this.CounterArr);
                        retb = true;
                    }
                    else
                    {
                        // Gift entries are kept whole. Entries of any other type are ignored.
                        if (type == "Gift")
                        {
                            this.InfoArr.push(retDataArr);
                            retb = true;
                        }
                    }
                }
                // True when at least one Counter or Gift entry was found. An empty info list gives
                // false.
                result = retb;
            }
        }
        return result;
    }

    public virtual bool UpdateNetData(string method, UnityScript.Lang.Array baseDataArr)
    {
        // OnRequest is cleared before any checks, even for a null reply. Every Do* coroutine can
        // therefore send again after this call, whether or not the reply was usable.
        this.OnRequest = false;
        this.LastDataArr = baseDataArr;
        bool result;
        if (RuntimeServices.EqualityOperator(baseDataArr, null))
        {
            // With no reply data, the last raw server data is checked instead. Element 0 of it is
            // expected to be an array whose index 1 is an integer.
            UnityScript.Lang.Array netArr = core.ServerNetData;
            if (!RuntimeServices.EqualityOperator(netArr, null))
            {
                object obj = netArr[0];
                if (!(obj is UnityScript.Lang.Array))
                {
                    obj = RuntimeServices.Coerce(obj, typeof(UnityScript.Lang.Array));
                }
                UnityScript.Lang.Array temArr = (UnityScript.Lang.Array)obj;
                int carryNum = RuntimeServices.UnboxInt32(temArr[1]);
                // A value of -10000 or lower opens the kick interface. This path still returns
                // false, so CallBack is not run.
                if (carryNum <= -10000)
                {
                    this.UI2DManager.KickUI.ShowUI(true);
                }
            }
            // A null reply always returns false. The Do* callers then skip CallBack, and PackStat
            // stays at PACK_STAT_REQUEST.
            result = false;
        }
        else
        {
            // PlayerPack may still be unset if this runs before InitManager, so it is looked up
            // again here.
            if (this.PlayerPack == null)
            {
                GameObject dataObj = UnityEngine.GameObject.Find("data");
                this.PlayerPack = dataObj.GetComponent<PackData>();
            }
            UnityScript.Lang.Array newDataArr = null;
            if (method == @base.SERVER_METHOD_LOGON)
            {
                // Logon layout: 0 player data, 1 cards, 2 save, 3 skills, 4 special, 5 buff, 6
                // friends, 7 record, 8 special record, 9 items. Every index must be present,
                // because none is null-checked.
                object obj2 = baseDataArr[0];
                if (!(obj2 is UnityScript.Lang.Array))
                {
                    obj2 = RuntimeServices.Coerce(obj2, typeof(UnityScript.Lang.Array));
                }
                newDataArr = (UnityScript.Lang.Array)obj2;
                object obj3 = baseDataArr[1];
                if (!(obj3 is UnityScript.Lang.Array))
                {
                    obj3 = RuntimeServices.Coerce(obj3, typeof(UnityScript.Lang.Array));
                }
                this.CardArr = (UnityScript.Lang.Array)obj3;
                object obj4 = baseDataArr[2];
                if (!(obj4 is UnityScript.Lang.Array))
                {
                    obj4 = RuntimeServices.Coerce(obj4, typeof(UnityScript.Lang.Array));
                }
                this.SaveArr = (UnityScript.Lang.Array)obj4;
                object obj5 = baseDataArr[3];
                if (!(obj5 is UnityScript.Lang.Array))
                {
                    obj5 = RuntimeServices.Coerce(obj5, typeof(UnityScript.Lang.Array));
                }
                this.SkillArr = (UnityScript.Lang.Array)obj5;
                object obj6 = baseDataArr[4];
                if (!(obj6 is UnityScript.Lang.Array))
                {
                    obj6 = RuntimeServices.Coerce(obj6, typeof(UnityScript.Lang.Array));
                }
                this.SpecialArr = (UnityScript.Lang.Array)obj6;
                object obj7 = baseDataArr[5];
                if (!(obj7 is UnityScript.Lang.Array))
                {
                    obj7 = RuntimeServices.Coerce(obj7, typeof(UnityScript.Lang.Array));
                }
                this.BuffArr = (UnityScript.Lang.Array)obj7;
                object obj8 = baseDataArr[6];
                if (!(obj8 is UnityScript.Lang.Array))
                {
                    obj8 = RuntimeServices.Coerce(obj8, typeof(UnityScript.Lang.Array));
                }
                this.FriendArr = (UnityScript.Lang.Array)obj8;
                object obj9 = baseDataArr[7];
                if (!(obj9 is UnityScript.Lang.Array))
                {
                    obj9 = RuntimeServices.Coerce(obj9, typeof(UnityScript.Lang.Array));
                }
                this.RecordArr = (UnityScript.Lang.Array)obj9;
                object obj10 = baseDataArr[8];
                if (!(obj10 is UnityScript.Lang.Array))
                {
                    obj10 = RuntimeServices.Coerce(obj10, typeof(UnityScript.Lang.Array));
                }
                this.SpecialRecordArr = (UnityScript.Lang.Array)obj10;
                object obj11 = baseDataArr[9];
                if (!(obj11 is UnityScript.Lang.Array))
                {
                    obj11 = RuntimeServices.Coerce(obj11, typeof(UnityScript.Lang.Array));
                }
                this.ItemArr = (UnityScript.Lang.Array)obj11;
                // Only cards, skills, items and both records go to PlayerPack. Save, special, buff
                // and friend data stay on this component.
                this.PlayerPack.SetCardDataArr(this.CardArr);
                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                this.PlayerPack.SetItemDataArr(this.ItemArr);
                this.PlayerPack.SetRecordDataArr(this.RecordArr);
                this.PlayerPack.SetSpecialRecordDataArr(this.SpecialRecordArr);
            }
            else
            {
                if (method == @base.SERVER_METHOD_GETCARD)
                {
                    // Get-card and get-skill replies are the bare array itself, not wrapped in a
                    // layout.
                    this.CardArr = baseDataArr;
                    this.PlayerPack.SetCardDataArr(this.CardArr);
                }
                else
                {
                    if (method == @base.SERVER_METHOD_CHANGEPOSCARD)
                    {
                        // Card position reply: 0 cards, 1 player data.
                        object obj12 = baseDataArr[0];
                        if (!(obj12 is UnityScript.Lang.Array))
                        {
                            obj12 = RuntimeServices.Coerce(obj12, typeof(UnityScript.Lang.Array));
                        }
                        this.CardArr = (UnityScript.Lang.Array)obj12;
                        object obj13 = baseDataArr[1];
                        if (!(obj13 is UnityScript.Lang.Array))
                        {
                            obj13 = RuntimeServices.Coerce(obj13, typeof(UnityScript.Lang.Array));
                        }
                        newDataArr = (UnityScript.Lang.Array)obj13;
                        this.PlayerPack.SetCardDataArr(this.CardArr);
                    }
                    else
                    {
                        // These three methods share one layout: 0 cards, 1 skills, 2 player data.
                        if (method == @base.SERVER_METHOD_LEVELUPCARD || method == @base.SERVER_METHOD_LEVELUPSKILL || method == @base.SERVER_METHOD_CHANGEPOSSKILL)
                        {
                            object obj14 = baseDataArr[0];
                            if (!(obj14 is UnityScript.Lang.Array))
                            {
                                obj14 = RuntimeServices.Coerce(obj14, typeof(UnityScript.Lang.Array));
                            }
                            this.CardArr = (UnityScript.Lang.Array)obj14;
                            object obj15 = baseDataArr[1];
                            if (!(obj15 is UnityScript.Lang.Array))
                            {
                                obj15 = RuntimeServices.Coerce(obj15, typeof(UnityScript.Lang.Array));
                            }
                            this.SkillArr = (UnityScript.Lang.Array)obj15;
                            object obj16 = baseDataArr[2];
                            if (!(obj16 is UnityScript.Lang.Array))
                            {
                                obj16 = RuntimeServices.Coerce(obj16, typeof(UnityScript.Lang.Array));
                            }
                            newDataArr = (UnityScript.Lang.Array)obj16;
                            this.PlayerPack.SetCardDataArr(this.CardArr);
                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                        }
                        else
                        {
                            if (method == @base.SERVER_METHOD_GETSKILL)
                            {
                                this.SkillArr = baseDataArr;
                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                            }
                            else
                            {
                                if (method == @base.SERVER_METHOD_STORY)
                                {
                                    // PostData[0] holds the command built by DoStoryFight, and the
                                    // reply branch depends on it. For a story reply, PostData must
                                    // still be the array sent for this request.
                                    int inputtype = RuntimeServices.UnboxInt32(this.PostData[0]);
                                    object obj17 = baseDataArr[0];
                                    if (!(obj17 is UnityScript.Lang.Array))
                                    {
                                        obj17 = RuntimeServices.Coerce(obj17, typeof(UnityScript.Lang.Array));
                                    }
                                    this.SaveCmdStat = (UnityScript.Lang.Array)obj17;
                                    // A negative SaveCmdStat[0] skips every update below,
                                    // including SaveArr and the card, skill and item arrays.
                                    int type2 = RuntimeServices.UnboxInt32(this.SaveCmdStat[0]);
                                    if (type2 >= 0)
                                    {
                                        // PrepareSetStory runs only for non-negative commands. A
                                        // -1 command updates the stored data without it.
                                        if (inputtype > -1)
                                        {
                                            this.BaseClass.PrepareSetStory();
                                        }
                                        // A negative SaveCmdStat[5] means index 3 replaces SaveArr
                                        // as a whole. Zero or above selects one SpecialArr entry,
                                        // which is updated in place from index 3 and
                                        // SaveCmdStat[6] and [7].
                                        int num = RuntimeServices.UnboxInt32(this.SaveCmdStat[5]);
                                        if (num < 0)
                                        {
                                            object obj18 = baseDataArr[3];
                                            if (!(obj18 is UnityScript.Lang.Array))
                                            {
                                                obj18 = RuntimeServices.Coerce(obj18, typeof(UnityScript.Lang.Array));
                                            }
                                            this.SaveArr = (UnityScript.Lang.Array)obj18;
                                        }
                                        else
                                        {
                                            (this.SpecialArr[num] as UnityScript.Lang.Array)[1] = baseDataArr[3];
                                            (((this.SpecialArr[num] as UnityScript.Lang.Array)[3]) as UnityScript.Lang.Array)[0] = false;
                                            (((this.SpecialArr[num] as UnityScript.Lang.Array)[3]) as UnityScript.Lang.Array)[1] = this.SaveCmdStat[6];
                                            (((this.SpecialArr[num] as UnityScript.Lang.Array)[3]) as UnityScript.Lang.Array)[3] = this.SaveCmdStat[7];
                                        }
                                        // Indexes 4 to 9 of the story reply are optional. Each
                                        // non-null one replaces its array and is pushed to
                                        // PlayerPack. A null one keeps the previous data.
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                        {
                                            object obj19 = baseDataArr[4];
                                            if (!(obj19 is UnityScript.Lang.Array))
                                            {
                                                obj19 = RuntimeServices.Coerce(obj19, typeof(UnityScript.Lang.Array));
                                            }
                                            newDataArr = (UnityScript.Lang.Array)obj19;
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                        {
                                            object obj20 = baseDataArr[5];
                                            if (!(obj20 is UnityScript.Lang.Array))
                                            {
                                                obj20 = RuntimeServices.Coerce(obj20, typeof(UnityScript.Lang.Array));
                                            }
                                            this.CardArr = (UnityScript.Lang.Array)obj20;
                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[6], null))
                                        {
                                            object obj21 = baseDataArr[6];
                                            if (!(obj21 is UnityScript.Lang.Array))
                                            {
                                                obj21 = RuntimeServices.Coerce(obj21, typeof(UnityScript.Lang.Array));
                                            }
                                            this.SkillArr = (UnityScript.Lang.Array)obj21;
                                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[7], null))
                                        {
                                            object obj22 = baseDataArr[7];
                                            if (!(obj22 is UnityScript.Lang.Array))
                                            {
                                                obj22 = RuntimeServices.Coerce(obj22, typeof(UnityScript.Lang.Array));
                                            }
                                            this.RecordArr = (UnityScript.Lang.Array)obj22;
                                            this.PlayerPack.SetRecordDataArr(this.RecordArr);
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[8], null))
                                        {
                                            object obj23 = baseDataArr[8];
                                            if (!(obj23 is UnityScript.Lang.Array))
                                            {
                                                obj23 = RuntimeServices.Coerce(obj23, typeof(UnityScript.Lang.Array));
                                            }
                                            this.SpecialRecordArr = (UnityScript.Lang.Array)obj23;
                                            this.PlayerPack.SetSpecialRecordDataArr(this.SpecialRecordArr);
                                        }
                                        if (!RuntimeServices.EqualityOperator(baseDataArr[9], null))
                                        {
                                            object obj24 = baseDataArr[9];
                                            if (!(obj24 is UnityScript.Lang.Array))
                                            {
                                                obj24 = RuntimeServices.Coerce(obj24, typeof(UnityScript.Lang.Array));
                                            }
                                            this.ItemArr = (UnityScript.Lang.Array)obj24;
                                            this.PlayerPack.SetItemDataArr(this.ItemArr);
                                        }
                                    }
                                }
                                else
                                {
                                    if (method == @base.SERVER_METHOD_USEITEM)
                                    {
                                        // baseDataArr is always non-null on this path, so this
                                        // check always passes.
                                        if (!RuntimeServices.EqualityOperator(baseDataArr, null))
                                        {
                                            // Use-item reply: index 2 is stored as InfoGetRdArr.
                                            // Indexes 3 to 6, which are player data, cards, skills
                                            // and items, are each optional.
                                            object obj25 = baseDataArr[2];
                                            if (!(obj25 is UnityScript.Lang.Array))
                                            {
                                                obj25 = RuntimeServices.Coerce(obj25, typeof(UnityScript.Lang.Array));
                                            }
                                            this.InfoGetRdArr = (UnityScript.Lang.Array)obj25;
                                            if (!RuntimeServices.EqualityOperator(baseDataArr[3], null))
                                            {
                                                object obj26 = baseDataArr[3];
                                                if (!(obj26 is UnityScript.Lang.Array))
                                                {
                                                    obj26 = RuntimeServices.Coerce(obj26, typeof(UnityScript.Lang.Array));
                                                }
                                                newDataArr = (UnityScript.Lang.Array)obj26;
                                            }
                                            if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                            {
                                                object obj27 = baseDataArr[4];
                                                if (!(obj27 is UnityScript.Lang.Array))
                                                {
                                                    obj27 = RuntimeServices.Coerce(obj27, typeof(UnityScript.Lang.Array));
                                                }
                                                this.CardArr = (UnityScript.Lang.Array)obj27;
                                                this.PlayerPack.SetCardDataArr(this.CardArr);
                                            }
                                            if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                            {
                                                object obj28 = baseDataArr[5];
                                                if (!(obj28 is UnityScript.Lang.Array))
                                                {
                                                    obj28 = RuntimeServices.Coerce(obj28, typeof(UnityScript.Lang.Array));
                                                }
                                                this.SkillArr = (UnityScript.Lang.Array)obj28;
                                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                            }
                                            if (!RuntimeServices.EqualityOperator(baseDataArr[6], null))
                                            {
                                                object obj29 = baseDataArr[6];
                                                if (!(obj29 is UnityScript.Lang.Array))
                                                {
                                                    obj29 = RuntimeServices.Coerce(obj29, typeof(UnityScript.Lang.Array));
                                                }
                                                this.ItemArr = (UnityScript.Lang.Array)obj29;
                                                this.PlayerPack.SetItemDataArr(this.ItemArr);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (method == @base.SERVER_METHOD_GETMESSAGE)
                                        {
                                            this.MessageArr = baseDataArr;
                                        }
                                        else
                                        {
                                            if (method == @base.SERVER_METHOD_MESSAGE)
                                            {
                                                // Message replies carry updates only when index 2
                                                // exists and holds at least 8 entries. Within it, 4
                                                // is player data and 5 to 7 are cards, skills and
                                                // items.
                                                if (baseDataArr.length >= 3)
                                                {
                                                    object obj30 = baseDataArr[2];
                                                    if (!(obj30 is UnityScript.Lang.Array))
                                                    {
                                                        obj30 = RuntimeServices.Coerce(obj30, typeof(UnityScript.Lang.Array));
                                                    }
                                                    UnityScript.Lang.Array secArr = (UnityScript.Lang.Array)obj30;
                                                    if (!RuntimeServices.EqualityOperator(secArr, null) && secArr.length >= 8)
                                                    {
                                                        if (!RuntimeServices.EqualityOperator(secArr[4], null))
                                                        {
                                                            object obj31 = secArr[4];
                                                            if (!(obj31 is UnityScript.Lang.Array))
                                                            {
                                                                obj31 = RuntimeServices.Coerce(obj31, typeof(UnityScript.Lang.Array));
                                                            }
                                                            newDataArr = (UnityScript.Lang.Array)obj31;
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(secArr[5], null))
                                                        {
                                                            object obj32 = secArr[5];
                                                            if (!(obj32 is UnityScript.Lang.Array))
                                                            {
                                                                obj32 = RuntimeServices.Coerce(obj32, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.CardArr = (UnityScript.Lang.Array)obj32;
                                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(secArr[6], null))
                                                        {
                                                            object obj33 = secArr[6];
                                                            if (!(obj33 is UnityScript.Lang.Array))
                                                            {
                                                                obj33 = RuntimeServices.Coerce(obj33, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.SkillArr = (UnityScript.Lang.Array)obj33;
                                                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(secArr[7], null))
                                                        {
                                                            object obj34 = secArr[7];
                                                            if (!(obj34 is UnityScript.Lang.Array))
                                                            {
                                                                obj34 = RuntimeServices.Coerce(obj34, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.ItemArr = (UnityScript.Lang.Array)obj34;
                                                            this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (method == @base.SERVER_METHOD_SHOP)
                                                {
                                                    // Shop reply: index 2 is player data. Cards, skills
                                                    // and items at 3 to 5 are read only when the reply
                                                    // has at least 6 entries.
                                                    object obj35 = baseDataArr[2];
                                                    if (!(obj35 is UnityScript.Lang.Array))
                                                    {
                                                        obj35 = RuntimeServices.Coerce(obj35, typeof(UnityScript.Lang.Array));
                                                    }
                                                    UnityScript.Lang.Array goodsArr = (UnityScript.Lang.Array)obj35;
                                                    if (!RuntimeServices.EqualityOperator(goodsArr, null))
                                                    {
                                                        object obj36 = baseDataArr[2];
                                                        if (!(obj36 is UnityScript.Lang.Array))
                                                        {
                                                            obj36 = RuntimeServices.Coerce(obj36, typeof(UnityScript.Lang.Array));
                                                        }
                                                        newDataArr = (UnityScript.Lang.Array)obj36;
                                                    }
                                                    if (baseDataArr.length >= 6)
                                                    {
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[3], null))
                                                        {
                                                            object obj37 = baseDataArr[3];
                                                            if (!(obj37 is UnityScript.Lang.Array))
                                                            {
                                                                obj37 = RuntimeServices.Coerce(obj37, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.CardArr = (UnityScript.Lang.Array)obj37;
                                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                        {
                                                            object obj38 = baseDataArr[4];
                                                            if (!(obj38 is UnityScript.Lang.Array))
                                                            {
                                                                obj38 = RuntimeServices.Coerce(obj38, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.SkillArr = (UnityScript.Lang.Array)obj38;
                                                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                                        {
                                                            object obj39 = baseDataArr[5];
                                                            if (!(obj39 is UnityScript.Lang.Array))
                                                            {
                                                                obj39 = RuntimeServices.Coerce(obj39, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.ItemArr = (UnityScript.Lang.Array)obj39;
                                                            this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (method == @base.SERVER_METHOD_GAMBLE)
                                                    {
                                                        // Gamble reply: 3 player data, 4 to 6 cards, skills
                                                        // and items, 2 gamble result. Index 2 is read
                                                        // without a null check.
                                                        object obj40 = baseDataArr[3];
                                                        if (!(obj40 is UnityScript.Lang.Array))
                                                        {
                                                            obj40 = RuntimeServices.Coerce(obj40, typeof(UnityScript.Lang.Array));
                                                        }
                                                        UnityScript.Lang.Array eGoodsArr = (UnityScript.Lang.Array)obj40;
                                                        if (!RuntimeServices.EqualityOperator(eGoodsArr, null))
                                                        {
                                                            object obj41 = baseDataArr[3];
                                                            if (!(obj41 is UnityScript.Lang.Array))
                                                            {
                                                                obj41 = RuntimeServices.Coerce(obj41, typeof(UnityScript.Lang.Array));
                                                            }
                                                            newDataArr = (UnityScript.Lang.Array)obj41;
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                        {
                                                            object obj42 = baseDataArr[4];
                                                            if (!(obj42 is UnityScript.Lang.Array))
                                                            {
                                                                obj42 = RuntimeServices.Coerce(obj42, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.CardArr = (UnityScript.Lang.Array)obj42;
                                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                                        {
                                                            object obj43 = baseDataArr[5];
                                                            if (!(obj43 is UnityScript.Lang.Array))
                                                            {
                                                                obj43 = RuntimeServices.Coerce(obj43, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.SkillArr = (UnityScript.Lang.Array)obj43;
                                                            this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                        }
                                                        if (!RuntimeServices.EqualityOperator(baseDataArr[6], null))
                                                        {
                                                            object obj44 = baseDataArr[6];
                                                            if (!(obj44 is UnityScript.Lang.Array))
                                                            {
                                                                obj44 = RuntimeServices.Coerce(obj44, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.ItemArr = (UnityScript.Lang.Array)obj44;
                                                            this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                        }
                                                        object obj45 = baseDataArr[2];
                                                        if (!(obj45 is UnityScript.Lang.Array))
                                                        {
                                                            obj45 = RuntimeServices.Coerce(obj45, typeof(UnityScript.Lang.Array));
                                                        }
                                                        this.GambleArr = (UnityScript.Lang.Array)obj45;
                                                    }
                                                    else
                                                    {
                                                        if (method == @base.SERVER_METHOD_FRIEND)
                                                        {
                                                            // The type and name are read but not stored. Only
                                                            // the friend list at index 2 is kept.
                                                            int type2 = RuntimeServices.UnboxInt32(baseDataArr[0]);
                                                            object obj46 = baseDataArr[1];
                                                            if (!(obj46 is string))
                                                            {
                                                                obj46 = RuntimeServices.Coerce(obj46, typeof(string));
                                                            }
                                                            string name = (string)obj46;
                                                            object obj47 = baseDataArr[2];
                                                            if (!(obj47 is UnityScript.Lang.Array))
                                                            {
                                                                obj47 = RuntimeServices.Coerce(obj47, typeof(UnityScript.Lang.Array));
                                                            }
                                                            this.FriendArr = (UnityScript.Lang.Array)obj47;
                                                        }
                                                        else
                                                        {
                                                            if (method == @base.SERVER_METHOD_GETFRIENDLIST)
                                                            {
                                                                this.FriendArr = baseDataArr;
                                                            }
                                                            else
                                                            {
                                                                if (method == @base.SERVER_METHOD_GETBATTLEDATA)
                                                                {
                                                                    this.BattleArr = baseDataArr;
                                                                }
                                                                else
                                                                {
                                                                    if (method == @base.SERVER_METHOD_GETENEMYLIST)
                                                                    {
                                                                        this.EnemyArr = baseDataArr;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (method == @base.SERVER_METHOD_SKILLUPCARD)
                                                                        {
                                                                            // Skill-up reply: 2 player data and 3 cards, which
                                                                            // are required; 4 skills and 5 items, which are
                                                                            // optional.
                                                                            object obj48 = baseDataArr[2];
                                                                            if (!(obj48 is UnityScript.Lang.Array))
                                                                            {
                                                                                obj48 = RuntimeServices.Coerce(obj48, typeof(UnityScript.Lang.Array));
                                                                            }
                                                                            newDataArr = (UnityScript.Lang.Array)obj48;
                                                                            object obj49 = baseDataArr[3];
                                                                            if (!(obj49 is UnityScript.Lang.Array))
                                                                            {
                                                                                obj49 = RuntimeServices.Coerce(obj49, typeof(UnityScript.Lang.Array));
                                                                            }
                                                                            this.CardArr = (UnityScript.Lang.Array)obj49;
                                                                            this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                                            {
                                                                                object obj50 = baseDataArr[4];
                                                                                if (!(obj50 is UnityScript.Lang.Array))
                                                                                {
                                                                                    obj50 = RuntimeServices.Coerce(obj50, typeof(UnityScript.Lang.Array));
                                                                                }
                                                                                this.SkillArr = (UnityScript.Lang.Array)obj50;
                                                                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                            }
                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                                                            {
                                                                                object obj51 = baseDataArr[5];
                                                                                if (!(obj51 is UnityScript.Lang.Array))
                                                                                {
                                                                                    obj51 = RuntimeServices.Coerce(obj51, typeof(UnityScript.Lang.Array));
                                                                                }
                                                                                this.ItemArr = (UnityScript.Lang.Array)obj51;
                                                                                this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (method == @base.SERVER_METHOD_QUALITYUPCARD)
                                                                            {
                                                                                // Quality-up reply: 3 player data and 4 cards, which
                                                                                // are required; 5 skills and 6 items, which are
                                                                                // optional.
                                                                                object obj52 = baseDataArr[3];
                                                                                if (!(obj52 is UnityScript.Lang.Array))
                                                                                {
                                                                                    obj52 = RuntimeServices.Coerce(obj52, typeof(UnityScript.Lang.Array));
                                                                                }
                                                                                newDataArr = (UnityScript.Lang.Array)obj52;
                                                                                object obj53 = baseDataArr[4];
                                                                                if (!(obj53 is UnityScript.Lang.Array))
                                                                                {
                                                                                    obj53 = RuntimeServices.Coerce(obj53, typeof(UnityScript.Lang.Array));
                                                                                }
                                                                                this.CardArr = (UnityScript.Lang.Array)obj53;
                                                                                this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                                if (!RuntimeServices.EqualityOperator(baseDataArr[5], null))
                                                                                {
                                                                                    object obj54 = baseDataArr[5];
                                                                                    if (!(obj54 is UnityScript.Lang.Array))
                                                                                    {
                                                                                        obj54 = RuntimeServices.Coerce(obj54, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    this.SkillArr = (UnityScript.Lang.Array)obj54;
                                                                                    this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                                }
                                                                                if (!RuntimeServices.EqualityOperator(baseDataArr[6], null))
                                                                                {
                                                                                    object obj55 = baseDataArr[6];
                                                                                    if (!(obj55 is UnityScript.Lang.Array))
                                                                                    {
                                                                                        obj55 = RuntimeServices.Coerce(obj55, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    this.ItemArr = (UnityScript.Lang.Array)obj55;
                                                                                    this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (method == @base.SERVER_METHOD_REBORNCARD)
                                                                                {
                                                                                    // Reborn reply: 1 player data, 2 cards and 3 skills,
                                                                                    // which are required; 4 items, which are optional.
                                                                                    object obj56 = baseDataArr[1];
                                                                                    if (!(obj56 is UnityScript.Lang.Array))
                                                                                    {
                                                                                        obj56 = RuntimeServices.Coerce(obj56, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    newDataArr = (UnityScript.Lang.Array)obj56;
                                                                                    object obj57 = baseDataArr[2];
                                                                                    if (!(obj57 is UnityScript.Lang.Array))
                                                                                    {
                                                                                        obj57 = RuntimeServices.Coerce(obj57, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    this.CardArr = (UnityScript.Lang.Array)obj57;
                                                                                    object obj58 = baseDataArr[3];
                                                                                    if (!(obj58 is UnityScript.Lang.Array))
                                                                                    {
                                                                                        obj58 = RuntimeServices.Coerce(obj58, typeof(UnityScript.Lang.Array));
                                                                                    }
                                                                                    this.SkillArr = (UnityScript.Lang.Array)obj58;
                                                                                    this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                                    this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                                    if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                                                    {
                                                                                        object obj59 = baseDataArr[4];
                                                                                        if (!(obj59 is UnityScript.Lang.Array))
                                                                                        {
                                                                                            obj59 = RuntimeServices.Coerce(obj59, typeof(UnityScript.Lang.Array));
                                                                                        }
                                                                                        this.ItemArr = (UnityScript.Lang.Array)obj59;
                                                                                        this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (method == @base.SERVER_METHOD_BATTLE)
                                                                                    {
                                                                                        // The whole battle reply is kept. Player data is
                                                                                        // nested at element 0, index 6.
                                                                                        this.BattleResultArr = baseDataArr;
                                                                                        object obj60 = baseDataArr[0];
                                                                                        if (!(obj60 is UnityScript.Lang.Array))
                                                                                        {
                                                                                            obj60 = RuntimeServices.Coerce(obj60, typeof(UnityScript.Lang.Array));
                                                                                        }
                                                                                        UnityScript.Lang.Array tempArr = (UnityScript.Lang.Array)obj60;
                                                                                        object obj61 = tempArr[6];
                                                                                        if (!(obj61 is UnityScript.Lang.Array))
                                                                                        {
                                                                                            obj61 = RuntimeServices.Coerce(obj61, typeof(UnityScript.Lang.Array));
                                                                                        }
                                                                                        newDataArr = (UnityScript.Lang.Array)obj61;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (method == @base.SERVER_METHOD_GETNEWFRIENDLIST)
                                                                                        {
                                                                                            this.PersonArr = baseDataArr;
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (method == @base.SERVER_METHOD_COMBINECARD)
                                                                                            {
                                                                                                // Combine reply: 3 player data, then cards, skills
                                                                                                // and items at 4 to 6, all required.
                                                                                                object obj62 = baseDataArr[3];
                                                                                                if (!(obj62 is UnityScript.Lang.Array))
                                                                                                {
                                                                                                    obj62 = RuntimeServices.Coerce(obj62, typeof(UnityScript.Lang.Array));
                                                                                                }
                                                                                                newDataArr = (UnityScript.Lang.Array)obj62;
                                                                                                object obj63 = baseDataArr[4];
                                                                                                if (!(obj63 is UnityScript.Lang.Array))
                                                                                                {
                                                                                                    obj63 = RuntimeServices.Coerce(obj63, typeof(UnityScript.Lang.Array));
                                                                                                }
                                                                                                this.CardArr = (UnityScript.Lang.Array)obj63;
                                                                                                object obj64 = baseDataArr[5];
                                                                                                if (!(obj64 is UnityScript.Lang.Array))
                                                                                                {
                                                                                                    obj64 = RuntimeServices.Coerce(obj64, typeof(UnityScript.Lang.Array));
                                                                                                }
                                                                                                this.SkillArr = (UnityScript.Lang.Array)obj64;
                                                                                                object obj65 = baseDataArr[6];
                                                                                                if (!(obj65 is UnityScript.Lang.Array))
                                                                                                {
                                                                                                    obj65 = RuntimeServices.Coerce(obj65, typeof(UnityScript.Lang.Array));
                                                                                                }
                                                                                                this.ItemArr = (UnityScript.Lang.Array)obj65;
                                                                                                this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                                                this.PlayerPack.SetItemDataArr(this.ItemArr);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (method == @base.SERVER_METHOD_GETBATTLEGIFT)
                                                                                                {
                                                                                                    object obj66 = baseDataArr[3];
                                                                                                    if (!(obj66 is UnityScript.Lang.Array))
                                                                                                    {
                                                                                                        obj66 = RuntimeServices.Coerce(obj66, typeof(UnityScript.Lang.Array));
                                                                                                    }
                                                                                                    newDataArr = (UnityScript.Lang.Array)obj66;
                                                                                                    // The battle list is replaced only when the reply
                                                                                                    // has a fifth entry.
                                                                                                    if (baseDataArr.length >= 5)
                                                                                                    {
                                                                                                        object obj67 = baseDataArr[4];
                                                                                                        if (!(obj67 is UnityScript.Lang.Array))
                                                                                                        {
                                                                                                            obj67 = RuntimeServices.Coerce(obj67, typeof(UnityScript.Lang.Array));
                                                                                                        }
                                                                                                        this.BattleArr = (UnityScript.Lang.Array)obj67;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (method == @base.SERVER_METHOD_BUYUSENUM)
                                                                                                    {
                                                                                                        // Buy-use-num reply: 0 player data, 1 special data.
                                                                                                        // A null special array keeps the old SpecialArr.
                                                                                                        object obj68 = baseDataArr[0];
                                                                                                        if (!(obj68 is UnityScript.Lang.Array))
                                                                                                        {
                                                                                                            obj68 = RuntimeServices.Coerce(obj68, typeof(UnityScript.Lang.Array));
                                                                                                        }
                                                                                                        newDataArr = (UnityScript.Lang.Array)obj68;
                                                                                                        object obj69 = baseDataArr[1];
                                                                                                        if (!(obj69 is UnityScript.Lang.Array))
                                                                                                        {
                                                                                                            obj69 = RuntimeServices.Coerce(obj69, typeof(UnityScript.Lang.Array));
                                                                                                        }
                                                                                                        UnityScript.Lang.Array specialDataArr = (UnityScript.Lang.Array)obj69;
                                                                                                        if (!RuntimeServices.EqualityOperator(specialDataArr, null))
                                                                                                        {
                                                                                                            this.SpecialArr = specialDataArr;
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (method == @base.SERVER_METHOD_CARDPROTECT)
                                                                                                        {
                                                                                                            // Card protect reply: 0 cards and 1 skills, each
                                                                                                            // optional.
                                                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[0], null))
                                                                                                            {
                                                                                                                object obj70 = baseDataArr[0];
                                                                                                                if (!(obj70 is UnityScript.Lang.Array))
                                                                                                                {
                                                                                                                    obj70 = RuntimeServices.Coerce(obj70, typeof(UnityScript.Lang.Array));
                                                                                                                }
                                                                                                                this.CardArr = (UnityScript.Lang.Array)obj70;
                                                                                                                this.PlayerPack.SetCardDataArr(this.CardArr);
                                                                                                            }
                                                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[1], null))
                                                                                                            {
                                                                                                                object obj71 = baseDataArr[1];
                                                                                                                if (!(obj71 is UnityScript.Lang.Array))
                                                                                                                {
                                                                                                                    obj71 = RuntimeServices.Coerce(obj71, typeof(UnityScript.Lang.Array));
                                                                                                                }
                                                                                                                this.SkillArr = (UnityScript.Lang.Array)obj71;
                                                                                                                this.PlayerPack.SetSkillDataArr(this.SkillArr);
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (method == @base.SERVER_METHOD_CHANGENICK)
                                                                                                            {
                                                                                                                if (!RuntimeServices.EqualityOperator(baseDataArr[2], null))
                                                                                                                {
                                                                                                                    object obj72 = baseDataArr[2];
                                                                                                                    if (!(obj72 is UnityScript.Lang.Array))
                                                                                                                    {
                                                                                                                        obj72 = RuntimeServices.Coerce(obj72, typeof(UnityScript.Lang.Array));
                                                                                                                    }
                                                                                                                    newDataArr = (UnityScript.Lang.Array)obj72;
                                                                                                                }
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (method == @base.SERVER_METHOD_GETFIGHTRECORD)
                                                                                                                {
                                                                                                                    if (!RuntimeServices.EqualityOperator(baseDataArr[2], null))
                                                                                                                    {
                                                                                                                        object obj73 = baseDataArr[2];
                                                                                                                        if (!(obj73 is UnityScript.Lang.Array))
                                                                                                                        {
                                                                                                                            obj73 = RuntimeServices.Coerce(obj73, typeof(UnityScript.Lang.Array));
                                                                                                                        }
                                                                                                                        UnityScript.Lang.Array matchArr = (UnityScript.Lang.Array)obj73;
                                                                                                                        // Only element 1 of the nested match array is kept,
                                                                                                                        // as BattleRecord.
                                                                                                                        if (!RuntimeServices.EqualityOperator(matchArr[1], null))
                                                                                                                        {
                                                                                                                            object obj74 = matchArr[1];
                                                                                                                            if (!(obj74 is UnityScript.Lang.Array))
                                                                                                                            {
                                                                                                                                obj74 = RuntimeServices.Coerce(obj74, typeof(UnityScript.Lang.Array));
                                                                                                                            }
                                                                                                                            this.BattleRecord = (UnityScript.Lang.Array)obj74;
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (method == @base.SERVER_METHOD_GETTYPEDATA)
                                                                                                                    {
                                                                                                                        if (!RuntimeServices.EqualityOperator(baseDataArr, null) && !RuntimeServices.EqualityOperator(baseDataArr[3], null))
                                                                                                                        {
                                                                                                                            int typeid = RuntimeServices.UnboxInt32(baseDataArr[0]);
                                                                                                                            int subid = RuntimeServices.UnboxInt32(baseDataArr[1]);
                                                                                                                            // Player data is taken only for type 0 and sub 0.
                                                                                                                            // Other type requests change no stored data here.
                                                                                                                            if (typeid == 0 && subid == 0)
                                                                                                                            {
                                                                                                                                object obj75 = baseDataArr[3];
                                                                                                                                if (!(obj75 is UnityScript.Lang.Array))
                                                                                                                                {
                                                                                                                                    obj75 = RuntimeServices.Coerce(obj75, typeof(UnityScript.Lang.Array));
                                                                                                                                }
                                                                                                                                newDataArr = (UnityScript.Lang.Array)obj75;
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (method == @base.SERVER_METHOD_STORYSET)
                                                                                                                        {
                                                                                                                            // Story-set reply: 4 player data, and 3 a set array
                                                                                                                            // whose element 1 replaces SaveArr when that element
                                                                                                                            // is non-null.
                                                                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[4], null))
                                                                                                                            {
                                                                                                                                object obj76 = baseDataArr[4];
                                                                                                                                if (!(obj76 is UnityScript.Lang.Array))
                                                                                                                                {
                                                                                                                                    obj76 = RuntimeServices.Coerce(obj76, typeof(UnityScript.Lang.Array));
                                                                                                                                }
                                                                                                                                newDataArr = (UnityScript.Lang.Array)obj76;
                                                                                                                            }
                                                                                                                            if (!RuntimeServices.EqualityOperator(baseDataArr[3], null))
                                                                                                                            {
                                                                                                                                object obj77 = baseDataArr[3];
                                                                                                                                if (!(obj77 is UnityScript.Lang.Array))
                                                                                                                                {
                                                                                                                                    obj77 = RuntimeServices.Coerce(obj77, typeof(UnityScript.Lang.Array));
                                                                                                                                }
                                                                                                                                UnityScript.Lang.Array setArr = (UnityScript.Lang.Array)obj77;
                                                                                                                                this.StorySetArr = setArr;
                                                                                                                                object obj78 = setArr[1];
                                                                                                                                if (!(obj78 is UnityScript.Lang.Array))
                                                                                                                                {
                                                                                                                                    obj78 = RuntimeServices.Coerce(obj78, typeof(UnityScript.Lang.Array));
                                                                                                                                }
                                                                                                                                UnityScript.Lang.Array saveDataArr = (UnityScript.Lang.Array)obj78;
                                                                                                                                if (!RuntimeServices.EqualityOperator(saveDataArr, null))
                                                                                                                                {
                                                                                                                                    this.SaveArr = saveDataArr;
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            bool flag157 = method == @base.SERVER_METHOD_ADDFEEORDER;
                                                                                                                            if (flag157)
                                                                                                                            {
                                                                                                                                // The order reply is stored as received, for the
                                                                                                                                // interface to read after CallBack.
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
            // Player data is only accepted when the array has at least 20 entries. Shorter or null
            // arrays leave PersonDataArr and the leadership values as they were.
            if (!RuntimeServices.EqualityOperator(newDataArr, null) && newDataArr.length >= 20)
            {
                // The value -1 stands for "no earlier player data". The first player data to
                // arrive therefore counts as a change unless its index 4 also holds -1.
                int oldCarryNum = -1;
                if (!RuntimeServices.EqualityOperator(this.PersonDataArr, null))
                {
                    oldCarryNum = RuntimeServices.UnboxInt32(this.PersonDataArr[4]);
                }
                int newCarryNum = RuntimeServices.UnboxInt32(newDataArr[4]);
                // PersonDataArr is replaced after the old index 4 is read. Reversing these two
                // steps would make the old and new values always equal.
                this.PersonDataArr = newDataArr;
                this.PlayerPack.SetLeadership(this.PersonDataArr);
                // The area map is rebuilt only when index 4 changed and a UI manager exists that
                // is not in stage-map mode. Example: 3 before and 4 now, with UseStageMap false,
                // calls FreshAreaMapArr; 4 and 4 does not.
                if (oldCarryNum != newCarryNum && this.UI2DManager != null && !this.UI2DManager.UseStageMap)
                {
                    this.PlayerPack.FreshAreaMapArr();
                }
            }
            // The info result is not used. Success here depends only on baseDataArr being
            // non-null, so the caller calls CallBack even when no Counter or Gift entries exist.
            this.ProcNetInfoData(baseDataArr);
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Reading with reset true returns the status once and puts it back to PACK_STAT_NONE, so the
    /// next poll does not see it again.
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

    public virtual void PrepareParam()
    {
        this.InitManager();
        // PACK_STAT_ERROR marks a call that was rejected before sending. PrepareRequest replaces
        // it once a request actually goes out.
        this.PackStat = PackStatEnum.PACK_STAT_ERROR;
    }

    public virtual void PrepareRequest()
    {
        this.PackStat = PackStatEnum.PACK_STAT_REQUEST;
        // OnRequest blocks every Do* coroutine until UpdateNetData clears it.
        this.OnRequest = true;
    }

    public virtual UnityScript.Lang.Array GetInfoTime()
    {
        // Without a UI manager, requests carry no info time.
        return (!(this.UI2DManager == null)) ? this.UI2DManager.GetInfoTime() : null;
    }

    public virtual IEnumerator DoRequestLogon(string inputName, string password)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            // OnWaitLogon stops a second logon while one is pending, and it is cleared only after
            // the reply has been handled. A logon that never returns leaves it set.
            if (!this.OnWaitLogon)
            {
                this.OnWaitLogon = true;
                this.BaseClass.AllServerMode = true;
                this.BaseClass.playName = inputName;
                this.BaseClass.password = password;
                string method = @base.SERVER_METHOD_LOGON;
                // PostData is cleared so that no stale story command remains from an earlier
                // request.
                this.PostData = null;
                this.PrepareRequest();
                yield return this.StartCoroutine(this.BaseClass.RequestNet(method, null, null, null, this.GetInfoTime()));
                UnityScript.Lang.Array retDataArr = this.BaseClass.PrepareData();
                if (this.UpdateNetData(method, retDataArr))
                {
                    this.CallBack(method);
                }
                this.OnWaitLogon = false;
            }
        }
        yield break;
    }

    public virtual IEnumerator DoStoryFight(int cmdType, int mapID, bool wipe, bool film, bool auto, bool bonus, UnityScript.Lang.Array posArr)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            // A negative mapID sends nothing. PrepareParam has still set PackStat to
            // PACK_STAT_ERROR.
            if (mapID >= 0)
            {
                int ctype = 0;
                // Building the story command: a negative cmdType becomes command -1 at node 1.
                // Otherwise command 0 is sent, with cmdType used as the node.
                int node = cmdType;
                if (cmdType < 0)
                {
                    ctype = -1;
                    node = 1;
                }
                // Wipe forces command 2 and turns the battle film off, whatever the caller passed.
                if (wipe)
                {
                    ctype = 2;
                    film = false;
                }
                // The auto and bonus flags are added as 1000 and 10000, and only when the command
                // is not negative. Example: wipe with auto and bonus sends 11002. A negative
                // cmdType with auto still sends -1.
                if (auto && ctype >= 0)
                {
                    ctype += 1000;
                }
                if (bonus && ctype >= 0)
                {
                    ctype += 10000;
                }
                yield return this.StartCoroutine(this.DoStoryAction(ctype, mapID, node, film, posArr));
            }
        }
        yield break;
    }

    public virtual IEnumerator DoStoryAction(int cmdType, int mapID, int targetID, bool film, UnityScript.Lang.Array posArr)
    {
        // When CheckMaxNum fails, nothing is sent and PackStat is not changed.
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
                this.PostData = postArr;
                string method = @base.SERVER_METHOD_STORY;
                // The film flag is set before sending so that the interface sees it when the
                // reply's CallBack runs.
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

    public virtual IEnumerator DoSkillUpdate(int selectedSkillNum, UnityScript.Lang.Array selectSkillArr, int selectedSkillID, UnityScript.Lang.Array selectSkillIDArr)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            // Requires a non-empty selection and a non-negative skill number. Otherwise nothing is
            // sent after PackStat becomes PACK_STAT_ERROR.
            if (!RuntimeServices.EqualityOperator(selectSkillArr, null) && selectSkillArr.length > 0 && selectedSkillNum > -1)
            {
                UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
                postArr.push(selectedSkillNum);
                postArr.push(selectSkillArr);
                // The third slot is sent as -1 in this request.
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
                // A negative target skill sends the unequip form: the selected skill with -1, 0
                // and -1 in the card slots.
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
                    // Equipping is sent only when targetPosNum is below 1. Any other position, or
                    // a negative card number, sends nothing.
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

    public virtual IEnumerator DoUseItem(int itemNum, int itemType)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            // An item is sent only when its number is non-negative and its type is 1000 or more.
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

    public virtual IEnumerator DoCardChangePos(int cardSelectedNum, int targetCardNum, int selectPosNum, int cardSelectedID, int targetCardID)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            UnityScript.Lang.Array postArr = null;
            string method = @base.SERVER_METHOD_CHANGEPOSCARD;
            UnityScript.Lang.Array retDataArr = null;
            // A negative target sends the selected card with position -1. Otherwise the target
            // card is sent, and only if it differs from the selected one.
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

    public virtual IEnumerator DoRequestFriend(string friendName)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_FRIEND;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            // Friend sub-commands on this method: 0 here, 1 in DoDelFriend, 2 in
            // DoSendMsgToFriend. For 0 and 1 the name fills both the second and third slots.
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

    public virtual IEnumerator DoDelMessage(int mid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_MESSAGE;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            postArr.push(mid);
            // The second slot selects the action on the message: 1 here, 0 in DoAcceptMessage.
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

    public virtual IEnumerator DoGetArenaEnemyList(bool top)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_GETENEMYLIST;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            // The top flag is sent as 1 or 0 in the fourth slot.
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

    public virtual IEnumerator DoArenaBattle(int rank)
    {
        // A negative rank returns before PrepareParam, so the current status is kept.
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
                // Arena battles always play without the film.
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

    public virtual IEnumerator DoCardQualityUp(int type, int cardnum, int cardid, int subid)
    {
        // Only types 0, 1, 10 and 11 are sent. Any other type returns before PrepareParam, so
        // PackStat and OnRequest are left untouched.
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

    public virtual IEnumerator DoCardReborn(bool reborn, int useGold, int targetNum, UnityScript.Lang.Array costNumArr, int targetID, UnityScript.Lang.Array costIDArr, int subid)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_REBORNCARD;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            // Reborn command: 0 to reborn, 1 otherwise, plus 10 for each gold step. Example:
            // reborn false with useGold 2 sends 21. A useGold of 0 or less adds nothing.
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

    public virtual IEnumerator DoCardCombine(int combineID, int useGoldType, UnityScript.Lang.Array costNumArr, UnityScript.Lang.Array costIDArr)
    {
        if (!this.OnRequest)
        {
            this.PrepareParam();
            string method = @base.SERVER_METHOD_COMBINECARD;
            UnityScript.Lang.Array retDataArr = null;
            UnityScript.Lang.Array postArr = new UnityScript.Lang.Array();
            // The gold type is sent as given, with no check.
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

    public virtual void Main()
    {
    }
}
