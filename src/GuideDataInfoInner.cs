/*
 * Holds the tutorial-guide data and hands it to a Guide object: size limits, scripted title texts,
 * and per-flag step settings such as UI binding, pointer position, head image and info text.
 * SetData is the entry point. On first use (neither usexml nor Inited set), InitFlag allocates
 * every FlagData and TitleData, fills them through SetFlag, collects flags with StartLevel above
 * -1 into SaveFlagDataArr, and finishes with CreateDataDict(false). Later calls, or XML loading,
 * instead run CreateDataDict(true), which reallocates the private FlagDataArr and refills it from
 * SaveFlagDataArr. Either way SetData then assigns the counts and this object's arrays to the
 * Guide.
 */
using UnityEngine;

/// <summary>
/// The public fields form the state kept between runs. FlagDataArr is private and is allocated only
/// by InitFlag or by CreateDataDict(true), so every path that needs it goes through SetData first.
/// </summary>
[System.Serializable]
public class GuideDataInfoInner
{
    /// <summary>
    /// Defaults to 1000. SetData only forwards it to the Guide; no array in this class is sized
    /// from it.
    /// </summary>
    public int MaxFlagNum;
    /// <summary>
    /// Length of FlagDataArr, 500 by default. Every saved flag ID must be below it, because
    /// CreateDataDict writes FlagDataArr[ID] directly.
    /// </summary>
    public int MaxGuideFlagNum;
    /// <summary>
    /// Forwarded unchanged to the Guide. Its default of 500 equals the default MaxGuideFlagNum.
    /// </summary>
    public int UIFlagStartNum;
    /// <summary>
    /// Forwarded unchanged to the Guide. The default of 700 lies between UIFlagStartNum (500) and
    /// MaxFlagNum (1000).
    /// </summary>
    public int SetFlagStartNum;
    /// <summary>
    /// Indexed by flag ID, with MaxGuideFlagNum slots. InitFlag sets both FlagData.ID and
    /// Setting.ID to the slot index, so a flag's ID and its position agree.
    /// </summary>
    FlagData[] FlagDataArr;
    /// <summary>
    /// Compact list of only the flags whose Setting.StartLevel is above -1, in ascending ID order
    /// as InitFlag writes it. Its length is that count, not MaxGuideFlagNum. It must be non-null
    /// whenever CreateDataDict runs, because its Length is read unconditionally.
    /// </summary>
    public FlagData[] SaveFlagDataArr;
    /// <summary>
    /// Length of TitleDataArr (30 by default) and the upper bound of the in-use title count loop in
    /// CreateDataDict.
    /// </summary>
    public int MaxTitleDataNum;
    /// <summary>
    /// Scripted title entries with IDs equal to their index. SetFlag fills only indices 0 to 8; the
    /// rest keep whatever TitleData's constructor gave them.
    /// </summary>
    public TitleData[] TitleDataArr;
    /// <summary>
    /// Count of leading title entries with Type ≥ 0. CreateDataDict resets it to 0 and recounts it
    /// on every call, and SetData then copies it to the Guide.
    /// </summary>
    public int OnUseTitleDataNum;

    /// <summary>
    /// Latched by SetData once InitFlag has run, so later SetData calls take the rebuild path
    /// instead of regenerating all scripted content over the existing arrays.
    /// </summary>
    public bool Inited;

    /// <summary>
    /// Only sets the size and threshold defaults. All arrays stay null until InitFlag runs or they
    /// are assigned from outside, so calling CreateDataDict on a freshly constructed object throws
    /// on TitleDataArr.
    /// </summary>
    public GuideDataInfoInner()
    {
        MaxFlagNum = 1000;
        MaxGuideFlagNum = 500;
        UIFlagStartNum = 500;
        SetFlagStartNum = 700;
        MaxTitleDataNum = 30;
    }
    /// <summary>
    /// Chooses between rebuilding and first-time generation, then publishes to cinfo, which must be
    /// non-null. With usexml or Inited set, SaveFlagDataArr and TitleDataArr must already hold
    /// data, because only the flag index is rebuilt from them.
    /// </summary>
    public virtual void SetData(bool usexml, Guide cinfo)
    {
        GuideDataInfoInner ginfo = this;
        // Example: the first call with usexml=false and Inited=false runs InitFlag. A second call
        // with the same arguments sees Inited=true, so CreateDataDict(true) allocates a new
        // FlagDataArr and reapplies SaveFlagDataArr.
        if(usexml || Inited)
        {
            ginfo.CreateDataDict(true);
        }
        else
        {
            ginfo.InitFlag();
            // Set only after InitFlag returns, so SetFlag never runs twice over the same arrays
            // through this method.
            Inited = true;
        }
        // Called before any Guide title fields are replaced below, keeping release ahead of the
        // new TitleDataArr assignment.
        cinfo.ReleaseTitleData();
        // The PackData and PackNet components are fetched from the scene object named "data" only
        // while the Guide's fields are null, so repeat calls reuse the components already stored.
        if (cinfo.PlayerPackData == null)
            cinfo.PlayerPackData = GameObject.Find("data").GetComponent<PackData>();
        if (cinfo.PlayerPackNet == null)
            cinfo.PlayerPackNet = GameObject.Find("data").GetComponent<PackNet>();

        // Values copied here must stay consistent with the arrays assigned below: FlagDataArr has
        // MaxGuideFlagNum slots and TitleDataArr has MaxTitleDataNum.
        cinfo.MaxFlagNum = MaxFlagNum;
        cinfo.MaxGuideFlagNum = MaxGuideFlagNum;
        cinfo.UIFlagStartNum = UIFlagStartNum;
        cinfo.SetFlagStartNum = SetFlagStartNum;
        // Assigns the array this object holds right now. A later rebuilding SetData allocates a
        // new FlagDataArr and assigns that one instead.
        cinfo.FlagDataArr = FlagDataArr;

        cinfo.MaxTitleDataNum = MaxTitleDataNum;
        cinfo.TitleDataArr = TitleDataArr;
        // Read after CreateDataDict has recounted it on either path, so the Guide receives the
        // current in-use title count.
        cinfo.OnUseTitleDataNum = OnUseTitleDataNum;
    }
    /// <summary>
    /// Recounts the in-use titles, optionally allocates a fresh FlagDataArr, then writes each saved
    /// flag into the slot given by its ID and calls Setting.SetData on it. With rebuild=false it
    /// relies on FlagDataArr already existing, which holds when InitFlag is the caller.
    /// </summary>
    public virtual void CreateDataDict(bool rebuild)
    {
        int i = 0;
        // Reset first so that repeated calls do not add onto the previous count.
        OnUseTitleDataNum = 0;

        // Counting stops at the first negative Type, so only a leading run counts. For example,
        // Types 0, 0, 1, -1, 0 give 3, not 4. TitleDataArr needs at least MaxTitleDataNum entries,
        // or the loop throws IndexOutOfRangeException.
        for(i=0; i<MaxTitleDataNum; i++)
        {
            if (TitleDataArr[i].Type >= 0)
                OnUseTitleDataNum++;
            else
                break;
        }
        if(rebuild)
        {
            // Replaces the whole array with MaxGuideFlagNum default-constructed FlagData entries.
            // Earlier contents are dropped, and slots with no saved flag get no ID assigned here.
            FlagDataArr = new FlagData[MaxGuideFlagNum];
            for (i = 0; i < MaxGuideFlagNum; i++)
                FlagDataArr[i] = new FlagData();
        }

        // An empty SaveFlagDataArr skips the loop and leaves FlagDataArr as built. A null
        // SaveFlagDataArr throws here.
        int num = SaveFlagDataArr.Length;
        for(i=0; i<num; i++)
        {
            // tid must lie in 0 to MaxGuideFlagNum-1; with the default size, an ID of 500 throws
            // IndexOutOfRangeException. If two saved entries share an ID, the later one overwrites
            // the earlier.
            int tid = SaveFlagDataArr[i].ID;
            FlagDataArr[tid] = SaveFlagDataArr[i];
            // Runs for every saved flag on both the rebuild and the InitFlag path, after the flag
            // is placed in its slot.
            FlagDataArr[tid].Setting.SetData();
        }
    }
    /// <summary>
    /// First-time generation. It builds all flag and title slots with their indices as IDs, fills
    /// the scripted content, derives SaveFlagDataArr in two passes, and ends with
    /// CreateDataDict(false) to recount titles and prepare the saved flags' settings.
    /// </summary>
    void InitFlag()
    {
        GuideDataInfoInner ginfo = this;
        // Both the flag's ID and its Setting.ID are set to the index, so every SaveFlagDataArr
        // entry maps back to its own slot when CreateDataDict reads its ID.
        FlagDataArr = new FlagData[MaxGuideFlagNum];
        int i = 0;
        for (i = 0; i < MaxGuideFlagNum; i++)
        {
            FlagDataArr[i] = new FlagData();
            FlagDataArr[i].ID = i;
            FlagDataArr[i].Setting.ID = i;
        }

        // TitleData IDs likewise equal their index: 30 slots by default, of which SetFlag fills
        // entries 0 to 8.
        TitleDataArr = new TitleData[MaxTitleDataNum];
        for (i = 0; i < MaxTitleDataNum; i++)
        {
            TitleDataArr[i] = new TitleData();
            TitleDataArr[i].ID = i;
        }

        // Must come after both allocations, because SetFlag writes straight into existing elements
        // of FlagDataArr and TitleDataArr.
        ginfo.SetFlag();

        // The first pass only counts, because the saved array's size must be known before it is
        // allocated. A StartLevel of 0 or more is kept; -1 or lower is left out. If SetFlag's
        // flags 0 to 16 (all with StartLevel ≥ 1) were the only ones kept, number would be 17.
        int number = 0;
        for (i = 0; i < MaxGuideFlagNum; i++)
        {
            if (FlagDataArr[i].Setting.StartLevel > -1)
                number++;
        }
        SaveFlagDataArr = new FlagData[number];
        
        // The second pass applies the same test, so exactly number entries are written, in
        // ascending flag order, and id ends equal to number.
        int id = 0;
        for (i = 0; i < MaxGuideFlagNum; i++)
        {
            if (FlagDataArr[i].Setting.StartLevel > -1)
            {
                SaveFlagDataArr[id] = FlagDataArr[i];
                id++;
            }
        }
        // rebuild=false keeps the array built above. The loop inside then writes each saved flag
        // back to the slot it came from and calls Setting.SetData on it.
        CreateDataDict(false);
    }
    /// <summary>
    /// Writes the scripted titles and flags straight into the arrays InitFlag allocated. Each
    /// flag's Setting stores its steps in parallel arrays: for step k, UIBindIDArr[k], PosArr[k],
    /// UseHeadArr[k], HeadPosArr[k], InfoArr[k], InfoPosArr[k] and, where set, UIBindStatArr[k]
    /// belong together. Adding a step therefore means filling index k in each of them. The highest
    /// step index used here is 6, so those arrays need at least seven slots.
    /// </summary>
    void SetFlag()
    {
        //标题
        //第1关
        TitleDataArr[0].Type = 0;
        // Nine titles, indices 0 to 8, are filled with Type ≥ 0. They form the leading run that
        // CreateDataDict counts, so OnUseTitleDataNum comes out as 9 if entry 9 has a negative
        // Type.
        TitleDataArr[0].Info = "\n“沉睡的英雄，大地的期盼，快苏醒吧………”";

        TitleDataArr[1].Type = 0;
        TitleDataArr[1].Info = "\n哎……居然真的醒了？\n\n（小声）刚想说，再不醒就随便扔下去好啦~";

        TitleDataArr[2].Type = 0;
        TitleDataArr[2].Info = "\n咳咳，忘记说明了，我是天神女娲，也是这次“英灵招引”的主办人~";

        TitleDataArr[3].Type = 0;
        TitleDataArr[3].Info = "\n诶？别在意细节啦，你似乎，应该是……还没有死，只是因为出色的潜能，有幸成了被选择的英灵唷。\n\n是不是很高兴呢~";

        // Entry 4 is the only Type 1 title and the only one that fills Options, using indices 0 to
        // 3, so TitleData.Options needs at least four slots.
        TitleDataArr[4].Type = 1;
        TitleDataArr[4].Info = "\n来，看看你的降世选择吧~";
        TitleDataArr[4].Options[0] = "Normal(普通)模式——加澳韩日";
        TitleDataArr[4].Options[1] = "Hard(困难)模式——天朝";
        TitleDataArr[4].Options[2] = "Hell(地狱)模式——苏丹，刚果等等";
        TitleDataArr[4].Options[3] = "Professional(专家)模式——伊拉克";

        TitleDataArr[5].Type = 0;
        TitleDataArr[5].Info = "\n哎呀，居然这么有挑战欲望，不愧是被选择的英灵呢！\n\n既然这样，我们就从简单轻松愉快的天朝开始吧~";
        
        TitleDataArr[6].Type = 0;
        TitleDataArr[6].Info = "嘻嘻，不要傲娇啦，您对天朝明明充满了爱意，咱们这就开始吧~\n\n根据刚刚选项的指引来看，您选择的生存难度为hard，地点是目前正受到严重污染的天朝。\n\n英灵大人现在的任务就是——净化她^_^";

        TitleDataArr[7].Type = 0;
        TitleDataArr[7].Info = "\n另外是我个人的爱心提示：\n\n\t亲，hard有风险，入世需谨慎，一定要努力勇敢的活下去哦~~~~~";

        TitleDataArr[8].Type = 0;
        TitleDataArr[8].Info = "\n“就这样，天轮转动，日星闪耀。\n\n一颗闪烁的流星落入了正处于Hard模式的天朝……”";

        //第1关
        FlagDataArr[0].Setting.Name = "开场动画";
        // Flag 0 sets only a name and a level range of 1 to 100. It has no steps, no CMD and no
        // StartID.
        FlagDataArr[0].Setting.StartLevel = 1;
        FlagDataArr[0].Setting.EndLevel = 100;

        // Flag 1 applies at level 1 only, uses CMD 6, and has six steps, indices 0 to 5.
        FlagDataArr[1].Setting.Name = "执行副本01";
        FlagDataArr[1].Setting.StartLevel = 1;
        FlagDataArr[1].Setting.EndLevel = 1;
        FlagDataArr[1].Setting.CMD = 6;
        // UseHeadArr is set to true in every step this method writes, so a step that hides the
        // head has to set false explicitly.
        FlagDataArr[1].Setting.UIBindIDArr[0] = 5;
        // InfoPosArr x is 0 in every step here. In most steps the info box sits 80 below the head,
        // for example head y -240 with info y -320.
        FlagDataArr[1].Setting.PosArr[0] = new Vector2(-138,-445);
        FlagDataArr[1].Setting.UseHeadArr[0] = true;
        FlagDataArr[1].Setting.HeadPosArr[0] = new Vector2(190,-240);
        FlagDataArr[1].Setting.InfoArr[0] = "欢迎进入困难模式的天朝仙境，我会向您提供最新的天朝生存法则,点击“副本”进入天朝仙境吧";
        FlagDataArr[1].Setting.InfoPosArr[0] = new Vector2(0,-320);

        // Steps 0 to 2 share position, head, text and info placement, and differ only in UIBindID
        // (5, 4, 0).
        FlagDataArr[1].Setting.UIBindIDArr[1] = 4;
        FlagDataArr[1].Setting.PosArr[1] = new Vector2(-138, -445);
        FlagDataArr[1].Setting.UseHeadArr[1] = true;
        FlagDataArr[1].Setting.HeadPosArr[1] = new Vector2(190, -240);
        FlagDataArr[1].Setting.InfoArr[1] = "欢迎进入困难模式的天朝仙境，我会向您提供最新的天朝生存法则,点击“副本”进入天朝仙境吧";
        FlagDataArr[1].Setting.InfoPosArr[1] = new Vector2(0, -320);

        FlagDataArr[1].Setting.UIBindIDArr[2] = 0;
        FlagDataArr[1].Setting.PosArr[2] = new Vector2(-138, -445);
        FlagDataArr[1].Setting.UseHeadArr[2] = true;
        FlagDataArr[1].Setting.HeadPosArr[2] = new Vector2(190, -240);
        FlagDataArr[1].Setting.InfoArr[2] = "欢迎进入困难模式的天朝仙境，我会向您提供最新的天朝生存法则,点击“副本”进入天朝仙境吧";
        FlagDataArr[1].Setting.InfoPosArr[2] = new Vector2(0, -320);

        FlagDataArr[1].Setting.UIBindIDArr[3] = 1;
        FlagDataArr[1].Setting.PosArr[3] = new Vector2(40, -280);
        FlagDataArr[1].Setting.UseHeadArr[3] = true;
        FlagDataArr[1].Setting.HeadPosArr[3] = new Vector2(190, 0);
        FlagDataArr[1].Setting.InfoArr[3] = "呀，北京的路况似乎一如既往地富有挑战性呢,就请点击第一个按钮，开始英灵大人的征途吧！";
        FlagDataArr[1].Setting.InfoPosArr[3] = new Vector2(0, -80);

        FlagDataArr[1].Setting.UIBindIDArr[4] = 2;
        FlagDataArr[1].Setting.PosArr[4] = new Vector2(-210, -345);
        FlagDataArr[1].Setting.UseHeadArr[4] = true;
        FlagDataArr[1].Setting.HeadPosArr[4] = new Vector2(190, 0);
        FlagDataArr[1].Setting.InfoArr[4] = "嘻嘻，这点小困难，对于英灵大人来说，应该还是很容易解决的吧？点击头像开始吧！";
        FlagDataArr[1].Setting.InfoPosArr[4] = new Vector2(0, -80);

        // Steps 4 and 5 bind the same UIBindID 2 and are told apart by UIBindStatArr[5] = 1. Step
        // 4 leaves UIBindStatArr as Setting initialised it.
        FlagDataArr[1].Setting.UIBindIDArr[5] = 2;
        FlagDataArr[1].Setting.UIBindStatArr[5] = 1;
        FlagDataArr[1].Setting.PosArr[5] = new Vector2(120, -220);
        FlagDataArr[1].Setting.UseHeadArr[5] = true;
        // Here the info box sits 50 below the head (-380 to -430) rather than the usual 80 gap.
        FlagDataArr[1].Setting.HeadPosArr[5] = new Vector2(190, -380);
        FlagDataArr[1].Setting.InfoArr[5] = "那么开始战斗吧~";
        FlagDataArr[1].Setting.InfoPosArr[5] = new Vector2(0,-430);

        //第2关
        FlagDataArr[2].Setting.Name = "加载技能";
        // Flag 2 is limited to level 2 and uses CMD 9, the only flag with that value.
        FlagDataArr[2].Setting.StartLevel = 2;
        FlagDataArr[2].Setting.EndLevel = 2;
        // From this flag on, each flag's StartID equals its own index minus one (flag 2 has 1, and
        // so on up to flag 16 with 15). Flags 0 and 1 do not set StartID.
        FlagDataArr[2].Setting.StartID = 1;
        FlagDataArr[2].Setting.CMD = 9;

        FlagDataArr[2].Setting.UIBindIDArr[0] = 2;
        FlagDataArr[2].Setting.PosArr[0] = new Vector2(220, 400);
        FlagDataArr[2].Setting.UseHeadArr[0] = true;
        FlagDataArr[2].Setting.HeadPosArr[0] = new Vector2(190, 0);
        FlagDataArr[2].Setting.InfoArr[0] = "好啦，有没有注意到刚刚几战，除了可爱的软妹币以外，还掉落了技能卡呢？点击返回出去看看吧!";
        FlagDataArr[2].Setting.InfoPosArr[0] = new Vector2(0, -80);

        FlagDataArr[2].Setting.UIBindIDArr[1] = 1;
        FlagDataArr[2].Setting.PosArr[1] = new Vector2(-45, -440);
        FlagDataArr[2].Setting.UseHeadArr[1] = true;
        FlagDataArr[2].Setting.HeadPosArr[1] = new Vector2(190, -240);
        FlagDataArr[2].Setting.InfoArr[1] = "那么技能卡去哪里装呢？快来阵容看看~";
        FlagDataArr[2].Setting.InfoPosArr[1] = new Vector2(0, -320);

        FlagDataArr[2].Setting.UIBindIDArr[2] = 4;
        FlagDataArr[2].Setting.PosArr[2] = new Vector2(0, 240);
        FlagDataArr[2].Setting.UseHeadArr[2] = true;
        FlagDataArr[2].Setting.HeadPosArr[2] = new Vector2(190, -240);
        FlagDataArr[2].Setting.InfoArr[2] = "您希望哪位队友学会这个技能呢？那就选中他吧！";
        FlagDataArr[2].Setting.InfoPosArr[2] = new Vector2(0, -320);

        FlagDataArr[2].Setting.UIBindIDArr[3] = 16;
        FlagDataArr[2].Setting.PosArr[3] = new Vector2(220, 280);
        FlagDataArr[2].Setting.UseHeadArr[3] = true;
        FlagDataArr[2].Setting.HeadPosArr[3] = new Vector2(190, 0);
        FlagDataArr[2].Setting.InfoArr[3] = "点击这里，选择主动技能装载。";
        FlagDataArr[2].Setting.InfoPosArr[3] = new Vector2(0, -80);

        // Same UIBindID 16 as step 3, distinguished by UIBindStatArr = 1 and a different pointer
        // position.
        FlagDataArr[2].Setting.UIBindIDArr[4] = 16;
        FlagDataArr[2].Setting.UIBindStatArr[4] = 1;
        FlagDataArr[2].Setting.PosArr[4] = new Vector2(150, -220);
        FlagDataArr[2].Setting.UseHeadArr[4] = true;
        FlagDataArr[2].Setting.HeadPosArr[4] = new Vector2(190, 0);
        FlagDataArr[2].Setting.InfoArr[4] = "点击这里，选择主动技能装载。";
        FlagDataArr[2].Setting.InfoPosArr[4] = new Vector2(0, -80);

        // UIBindID 17 appears only in this step.
        FlagDataArr[2].Setting.UIBindIDArr[5] = 17;
        FlagDataArr[2].Setting.PosArr[5] = new Vector2(-120, 228);
        FlagDataArr[2].Setting.UseHeadArr[5] = true;
        FlagDataArr[2].Setting.HeadPosArr[5] = new Vector2(190, 0);
        FlagDataArr[2].Setting.InfoArr[5] = "现在装上刚刚获得的技能卡，有没有觉得强大了好多呢？";
        FlagDataArr[2].Setting.InfoPosArr[5] = new Vector2(0, -80);
        //第3关
        FlagDataArr[3].Setting.Name = "抽卡";
        // Flags 3 to 11 all share the level range 2 to 5.
        FlagDataArr[3].Setting.StartLevel = 2;
        FlagDataArr[3].Setting.EndLevel = 5;
        FlagDataArr[3].Setting.StartID = 2;
        FlagDataArr[3].Setting.CMD = 0;
        // TargetUI is set on exactly the flags whose CMD is 0 (flags 3 to 7 and 12 to 16). Flags
        // using CMD 6, 9, 4 or 3 leave it unset.
        FlagDataArr[3].Setting.TargetUI = 11;

        FlagDataArr[3].Setting.UIBindIDArr[0] = 0;   //主界面
        FlagDataArr[3].Setting.PosArr[0] = new Vector2(218, -332);   //抽卡
        FlagDataArr[3].Setting.UseHeadArr[0] = true;   //使用引导头像图
        FlagDataArr[3].Setting.HeadPosArr[0] = new Vector2(190, 3);   //头像图坐标
        FlagDataArr[3].Setting.InfoArr[0] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
        FlagDataArr[3].Setting.InfoPosArr[0] = new Vector2(0, -77);   //文本框坐标

        // Steps 1 to 4 reuse one position, head and text, and vary only UIBindID (4, 1, 2, 5).
        // Step 2 sets UIBindStatArr to 0 explicitly; the others leave it as initialised.
        FlagDataArr[3].Setting.UIBindIDArr[1] = 4;   //阵容
        FlagDataArr[3].Setting.PosArr[1] = new Vector2(-228, -445);   
        FlagDataArr[3].Setting.UseHeadArr[1] = true;   
        FlagDataArr[3].Setting.HeadPosArr[1] = new Vector2(190, -195);   
        FlagDataArr[3].Setting.InfoArr[1] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
        FlagDataArr[3].Setting.InfoPosArr[1] = new Vector2(0, -275);

        FlagDataArr[3].Setting.UIBindIDArr[2] = 1;   //阵形
        FlagDataArr[3].Setting.UIBindStatArr[2] = 0;
        FlagDataArr[3].Setting.PosArr[2] = new Vector2(-228, -445);
        FlagDataArr[3].Setting.UseHeadArr[2] = true;
        FlagDataArr[3].Setting.HeadPosArr[2] = new Vector2(190, -195);
        FlagDataArr[3].Setting.InfoArr[2] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
        FlagDataArr[3].Setting.InfoPosArr[2] = new Vector2(0, -275);

        FlagDataArr[3].Setting.UIBindIDArr[3] = 2;   //装备
        FlagDataArr[3].Setting.PosArr[3] = new Vector2(-228, -445);
        FlagDataArr[3].Setting.UseHeadArr[3] = true;
        FlagDataArr[3].Setting.HeadPosArr[3] = new Vector2(190, -195);
        FlagDataArr[3].Setting.InfoArr[3] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
        FlagDataArr[3].Setting.InfoPosArr[3] = new Vector2(0, -275);

        FlagDataArr[3].Setting.UIBindIDArr[4] = 5;   //魔典
        FlagDataArr[3].Setting.PosArr[4] = new Vector2(-228, -445);
        FlagDataArr[3].Setting.UseHeadArr[4] = true;
        FlagDataArr[3].Setting.HeadPosArr[4] = new Vector2(190, -195);
        FlagDataArr[3].Setting.InfoArr[4] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容";
        FlagDataArr[3].Setting.InfoPosArr[4] = new Vector2(0, -275);

        // Steps 5 and 6 both bind 16 at the same positions. Step 5 sets UIBindStatArr to 1, step 6
        // leaves it unset, and their texts differ.
        FlagDataArr[3].Setting.UIBindIDArr[5] = 16;   //技能
        FlagDataArr[3].Setting.UIBindStatArr[5] = 1;
        FlagDataArr[3].Setting.PosArr[5] = new Vector2(215, 460);
        FlagDataArr[3].Setting.UseHeadArr[5] = true;
        FlagDataArr[3].Setting.HeadPosArr[5] = new Vector2(190, -320);
        FlagDataArr[3].Setting.InfoArr[5] = "技能装载好了，在这里可以查看技能说明哦！";
        FlagDataArr[3].Setting.InfoPosArr[5] = new Vector2(0, -400);

        FlagDataArr[3].Setting.UIBindIDArr[6] = 16;   //技能
        FlagDataArr[3].Setting.PosArr[6] = new Vector2(215, 460);
        FlagDataArr[3].Setting.UseHeadArr[6] = true;
        FlagDataArr[3].Setting.HeadPosArr[6] = new Vector2(190, -320);
        FlagDataArr[3].Setting.InfoArr[6] = "您还可以去试着抽卡获得更好的卡牌，丰富您的阵容，点击返回~";
        FlagDataArr[3].Setting.InfoPosArr[6] = new Vector2(0, -400);
        //第4关
        FlagDataArr[4].Setting.Name = "抽卡一张";
        // Flags 4 to 7 each have a single step bound to 11, with CMD 0 and TargetUI 11, and
        // StartIDs 3, 4, 5 and 6 in turn.
        FlagDataArr[4].Setting.StartLevel = 2;
        FlagDataArr[4].Setting.EndLevel = 5;
        FlagDataArr[4].Setting.StartID = 3;
        FlagDataArr[4].Setting.CMD = 0;
        FlagDataArr[4].Setting.TargetUI = 11;

        // Flags 4 and 6 differ in this step only by pointer x (0 vs 175) and text. They keep the
        // same head and info positions.
        FlagDataArr[4].Setting.UIBindIDArr[0] = 11;
        FlagDataArr[4].Setting.PosArr[0] = new Vector2(0, -195);
        FlagDataArr[4].Setting.UseHeadArr[0] = true;
        FlagDataArr[4].Setting.HeadPosArr[0] = new Vector2(190, -320);
        FlagDataArr[4].Setting.InfoArr[0] = "优秀抽卡，随机获得3星或者4星卡牌~试着抽一下看看吧。";
        FlagDataArr[4].Setting.InfoPosArr[0] = new Vector2(0, -400);

        //第5关
        FlagDataArr[5].Setting.Name = "关闭界面";
        // Flags 5 and 7 are identical in name, levels, CMD, TargetUI and their one step; only
        // StartID differs (4 vs 6).
        FlagDataArr[5].Setting.StartLevel = 2;
        FlagDataArr[5].Setting.EndLevel = 5;
        FlagDataArr[5].Setting.StartID = 4;
        FlagDataArr[5].Setting.CMD = 0;
        FlagDataArr[5].Setting.TargetUI = 11;

        FlagDataArr[5].Setting.UIBindIDArr[0] = 11;
        FlagDataArr[5].Setting.PosArr[0] = new Vector2(0, -308);
        FlagDataArr[5].Setting.UseHeadArr[0] = true;
        FlagDataArr[5].Setting.HeadPosArr[0] = new Vector2(190, -320);
        FlagDataArr[5].Setting.InfoArr[0] = "恭喜您获得一张卡牌。";
        FlagDataArr[5].Setting.InfoPosArr[0] = new Vector2(0, -400);

        //第6关
        FlagDataArr[6].Setting.Name = "抽卡一张";
        FlagDataArr[6].Setting.StartLevel = 2;
        FlagDataArr[6].Setting.EndLevel = 5;
        FlagDataArr[6].Setting.StartID = 5;
        FlagDataArr[6].Setting.CMD = 0;
        FlagDataArr[6].Setting.TargetUI = 11;

        FlagDataArr[6].Setting.UIBindIDArr[0] = 11;
        FlagDataArr[6].Setting.PosArr[0] = new Vector2(175, -195);
        FlagDataArr[6].Setting.UseHeadArr[0] = true;
        FlagDataArr[6].Setting.HeadPosArr[0] = new Vector2(190, -320);
        FlagDataArr[6].Setting.InfoArr[0] = "传奇抽卡，随机获得4星或者5星卡牌~试着抽一下看看吧。";
        FlagDataArr[6].Setting.InfoPosArr[0] = new Vector2(0, -400);

        //第7关
        FlagDataArr[7].Setting.Name = "关闭界面";
        FlagDataArr[7].Setting.StartLevel = 2;
        FlagDataArr[7].Setting.EndLevel = 5;
        FlagDataArr[7].Setting.StartID = 6;
        FlagDataArr[7].Setting.CMD = 0;
        FlagDataArr[7].Setting.TargetUI = 11;

        FlagDataArr[7].Setting.UIBindIDArr[0] = 11;
        FlagDataArr[7].Setting.PosArr[0] = new Vector2(0, -308);
        FlagDataArr[7].Setting.UseHeadArr[0] = true;
        FlagDataArr[7].Setting.HeadPosArr[0] = new Vector2(190, -320);
        FlagDataArr[7].Setting.InfoArr[0] = "恭喜您获得一张卡牌。";
        FlagDataArr[7].Setting.InfoPosArr[0] = new Vector2(0, -400);

        //第8关
        FlagDataArr[8].Setting.Name = "上阵介绍";
        // Flags 8 and 9 both use CMD 4 and the same name. Their step 2 pointer x differs (-116 vs
        // -197), step 3 uses UIBindStatArr 2 versus 1, and only flag 8 has a sixth step bound to
        // 11.
        FlagDataArr[8].Setting.StartLevel = 2;
        FlagDataArr[8].Setting.EndLevel = 5;
        FlagDataArr[8].Setting.StartID = 7;
        FlagDataArr[8].Setting.CMD = 4;

        FlagDataArr[8].Setting.UIBindIDArr[0] = 0;   
        FlagDataArr[8].Setting.PosArr[0] = new Vector2(-44, -445);   
        FlagDataArr[8].Setting.UseHeadArr[0] = true;
        FlagDataArr[8].Setting.HeadPosArr[0] = new Vector2(190, -240);
        FlagDataArr[8].Setting.InfoArr[0] = "又多了2位小伙伴，让他们上阵吧，点击“魔典”按钮查看阵形";
        FlagDataArr[8].Setting.InfoPosArr[0] = new Vector2(0, -320);

        FlagDataArr[8].Setting.UIBindIDArr[1] = 4;
        FlagDataArr[8].Setting.PosArr[1] = new Vector2(211, -112);  
        FlagDataArr[8].Setting.UseHeadArr[1] = true;
        FlagDataArr[8].Setting.HeadPosArr[1] = new Vector2(190, -320);
        FlagDataArr[8].Setting.InfoArr[1] = "界面上方是当前阵形，点击上方“阵形”按钮,进入选择界面";
        FlagDataArr[8].Setting.InfoPosArr[1] = new Vector2(0, -400);

        FlagDataArr[8].Setting.UIBindIDArr[2] = 5;   
        FlagDataArr[8].Setting.PosArr[2] = new Vector2(-116, 275);   
        FlagDataArr[8].Setting.UseHeadArr[2] = true;
        FlagDataArr[8].Setting.HeadPosArr[2] = new Vector2(190, -320);
        FlagDataArr[8].Setting.InfoArr[2] = "请点击上排的左边2号位";
        FlagDataArr[8].Setting.InfoPosArr[2] = new Vector2(0, -400);

        // Same UIBindID 5 as step 2, told apart by UIBindStatArr[3] = 2 and a different pointer
        // position.
        FlagDataArr[8].Setting.UIBindIDArr[3] = 5;   
        FlagDataArr[8].Setting.UIBindStatArr[3] = 2;
        FlagDataArr[8].Setting.PosArr[3] = new Vector2(180, -155);
        FlagDataArr[8].Setting.UseHeadArr[3] = true;
        FlagDataArr[8].Setting.HeadPosArr[3] = new Vector2(190, -320);
        FlagDataArr[8].Setting.InfoArr[3] = "好的，就是这样。现在您可以指令一位盟友上阵了~";
        FlagDataArr[8].Setting.InfoPosArr[3] = new Vector2(0, -400);

        FlagDataArr[8].Setting.UIBindIDArr[4] = 1;
        FlagDataArr[8].Setting.PosArr[4] = new Vector2(-44, -445);   
        FlagDataArr[8].Setting.UseHeadArr[4] = true;   
        FlagDataArr[8].Setting.HeadPosArr[4] = new Vector2(190, -240); 
        FlagDataArr[8].Setting.InfoArr[4] = "又多了2位小伙伴，让他们上阵吧，点击“魔典”按钮查看阵形";
        FlagDataArr[8].Setting.InfoPosArr[4] = new Vector2(0, -320);

        FlagDataArr[8].Setting.UIBindIDArr[5] = 11;
        FlagDataArr[8].Setting.PosArr[5] = new Vector2(-44, -445);   
        FlagDataArr[8].Setting.UseHeadArr[5] = true; 
        FlagDataArr[8].Setting.HeadPosArr[5] = new Vector2(190, -240);   
        FlagDataArr[8].Setting.InfoArr[5] = "又多了2位小伙伴，让他们上阵吧，点击“魔典”按钮查看阵形";
        FlagDataArr[8].Setting.InfoPosArr[5] = new Vector2(0, -320);

        //第9关
        FlagDataArr[9].Setting.Name = "上阵介绍";
        // Five steps, indices 0 to 4. Steps 0, 1 and 4 repeat flag 8's positions.
        FlagDataArr[9].Setting.StartLevel = 2;
        FlagDataArr[9].Setting.EndLevel = 5;
        FlagDataArr[9].Setting.StartID = 8;
        FlagDataArr[9].Setting.CMD = 4;

        FlagDataArr[9].Setting.UIBindIDArr[0] = 0;   
        FlagDataArr[9].Setting.PosArr[0] = new Vector2(-44, -445);   
        FlagDataArr[9].Setting.UseHeadArr[0] = true;
        FlagDataArr[9].Setting.HeadPosArr[0] = new Vector2(190, -240);
        FlagDataArr[9].Setting.InfoArr[0] = "点击“魔典”按钮查看阵形";
        FlagDataArr[9].Setting.InfoPosArr[0] = new Vector2(0, -320);

        FlagDataArr[9].Setting.UIBindIDArr[1] = 4;
        FlagDataArr[9].Setting.PosArr[1] = new Vector2(211, -112);  
        FlagDataArr[9].Setting.UseHeadArr[1] = true;
        FlagDataArr[9].Setting.HeadPosArr[1] = new Vector2(190, -320);
        FlagDataArr[9].Setting.InfoArr[1] = "界面上方是当前阵形，点击上方“阵形”按钮,进入选择界面";
        FlagDataArr[9].Setting.InfoPosArr[1] = new Vector2(0, -400);

        FlagDataArr[9].Setting.UIBindIDArr[2] = 5;
        FlagDataArr[9].Setting.PosArr[2] = new Vector2(-197, 275); 
        FlagDataArr[9].Setting.UseHeadArr[2] = true;
        FlagDataArr[9].Setting.HeadPosArr[2] = new Vector2(190, -320);
        FlagDataArr[9].Setting.InfoArr[2] = "请点击上排的右边1号位";
        FlagDataArr[9].Setting.InfoPosArr[2] = new Vector2(0, -400);

        FlagDataArr[9].Setting.UIBindIDArr[3] = 5;   
        FlagDataArr[9].Setting.UIBindStatArr[3] = 1;
        FlagDataArr[9].Setting.PosArr[3] = new Vector2(180, -155);
        FlagDataArr[9].Setting.UseHeadArr[3] = true;
        FlagDataArr[9].Setting.HeadPosArr[3] = new Vector2(190, -320);
        FlagDataArr[9].Setting.InfoArr[3] = "您现在可以指挥的盟友最多有三位，随着等级提升还可以增加。现在让第三位盟友上阵吧~";
        FlagDataArr[9].Setting.InfoPosArr[3] = new Vector2(0, -400);

        FlagDataArr[9].Setting.UIBindIDArr[4] = 1;
        FlagDataArr[9].Setting.PosArr[4] = new Vector2(-44, -445);   
        FlagDataArr[9].Setting.UseHeadArr[4] = true;   
        FlagDataArr[9].Setting.HeadPosArr[4] = new Vector2(190, -240); 
        FlagDataArr[9].Setting.InfoArr[4] = "点击“魔典”按钮查看阵形";
        FlagDataArr[9].Setting.InfoPosArr[4] = new Vector2(0, -320);

        //第10关
        FlagDataArr[10].Setting.Name = "继续执行副本01";
        // Flag 10 reuses flag 1's CMD 6 and has seven steps. Steps 0 to 3 differ only in UIBindID
        // (5, 4, 16, 11).
        FlagDataArr[10].Setting.StartLevel = 2;
        FlagDataArr[10].Setting.EndLevel = 5;
        FlagDataArr[10].Setting.StartID = 9;
        FlagDataArr[10].Setting.CMD = 6;
        FlagDataArr[10].Setting.UIBindIDArr[0] = 5;
        FlagDataArr[10].Setting.PosArr[0] = new Vector2(-138, -445);
        FlagDataArr[10].Setting.UseHeadArr[0] = true;
        FlagDataArr[10].Setting.HeadPosArr[0] = new Vector2(190, -240);
        FlagDataArr[10].Setting.InfoArr[0] = "好啦，现在让我们回到帝都机场。还记得回去的方法吗？点击副本按钮，或者回到首页的地球。";
        FlagDataArr[10].Setting.InfoPosArr[0] = new Vector2(0, -320);

        FlagDataArr[10].Setting.UIBindIDArr[1] = 4;
        FlagDataArr[10].Setting.PosArr[1] = new Vector2(-138, -445);
        FlagDataArr[10].Setting.UseHeadArr[1] = true;
        FlagDataArr[10].Setting.HeadPosArr[1] = new Vector2(190, -240);
        FlagDataArr[10].Setting.InfoArr[1] = "好啦，现在让我们回到帝都机场。还记得回去的方法吗？点击副本按钮，或者回到首页的地球。";
        FlagDataArr[10].Setting.InfoPosArr[1] = new Vector2(0, -320);

        FlagDataArr[10].Setting.UIBindIDArr[2] = 16;
        FlagDataArr[10].Setting.PosArr[2] = new Vector2(-138, -445);
        FlagDataArr[10].Setting.UseHeadArr[2] = true;
        FlagDataArr[10].Setting.HeadPosArr[2] = new Vector2(190, -240);
        FlagDataArr[10].Setting.InfoArr[2] = "好啦，现在让我们回到帝都机场。还记得回去的方法吗？点击副本按钮，或者回到首页的地球。";
        FlagDataArr[10].Setting.InfoPosArr[2] = new Vector2(0, -320);

        FlagDataArr[10].Setting.UIBindIDArr[3] = 11;
        FlagDataArr[10].Setting.PosArr[3] = new Vector2(-138, -445);
        FlagDataArr[10].Setting.UseHeadArr[3] = true;
        FlagDataArr[10].Setting.HeadPosArr[3] = new Vector2(190, -240);
        FlagDataArr[10].Setting.InfoArr[3] = "好啦，现在让我们回到帝都机场。还记得回去的方法吗？点击副本按钮，或者回到首页的地球。";
        FlagDataArr[10].Setting.InfoPosArr[3] = new Vector2(0, -320);
        // Same UIBindID, pointer, head and info positions as flag 1's step 3; only the text
        // differs.
        FlagDataArr[10].Setting.UIBindIDArr[4] = 1;
        FlagDataArr[10].Setting.PosArr[4] = new Vector2(40, -280);
        FlagDataArr[10].Setting.UseHeadArr[4] = true;
        FlagDataArr[10].Setting.HeadPosArr[4] = new Vector2(190, 0);
        FlagDataArr[10].Setting.InfoArr[4] = "然后点击北京，回到您刚刚战斗过的帝都~";
        FlagDataArr[10].Setting.InfoPosArr[4] = new Vector2(0, -80);

        FlagDataArr[10].Setting.UIBindIDArr[5] = 2;
        FlagDataArr[10].Setting.PosArr[5] = new Vector2(-95, -285);
        FlagDataArr[10].Setting.UseHeadArr[5] = true;
        FlagDataArr[10].Setting.HeadPosArr[5] = new Vector2(190, 0);
        FlagDataArr[10].Setting.InfoArr[5] = "糟了，看来在我给您讲解的这段时间里，帝都又出现了需要您的新状况啊！";
        FlagDataArr[10].Setting.InfoPosArr[5] = new Vector2(0, -80);

        // Mirrors flag 1's final step: UIBindID 2 with UIBindStatArr 1 at the same pointer, head
        // and info positions, including the 50 gap.
        FlagDataArr[10].Setting.UIBindIDArr[6] = 2;
        FlagDataArr[10].Setting.UIBindStatArr[6] = 1;
        FlagDataArr[10].Setting.PosArr[6] = new Vector2(120, -220);
        FlagDataArr[10].Setting.UseHeadArr[6] = true;
        FlagDataArr[10].Setting.HeadPosArr[6] = new Vector2(190, -380);
        FlagDataArr[10].Setting.InfoArr[6] = "开始挑战，继续旅途吧~";
        FlagDataArr[10].Setting.InfoPosArr[6] = new Vector2(0, -430);

        //第11关
        FlagDataArr[11].Setting.Name = "卡牌升级";
        // Flag 11 is the only flag with CMD 3.
        FlagDataArr[11].Setting.StartLevel = 2;
        FlagDataArr[11].Setting.EndLevel = 5;
        FlagDataArr[11].Setting.StartID = 10;
        FlagDataArr[11].Setting.CMD = 3;
      
        // Step 0 binds 19, used nowhere else. It places pointer, head and info at y -20000, far
        // beyond the -453 to 460 range of every other y coordinate in this method.
        FlagDataArr[11].Setting.UIBindIDArr[0] = 19;   
        FlagDataArr[11].Setting.PosArr[0] = new Vector2(0, -20000);   
        FlagDataArr[11].Setting.UseHeadArr[0] = true;   
        FlagDataArr[11].Setting.HeadPosArr[0] = new Vector2(190, -20000);
        FlagDataArr[11].Setting.InfoArr[0] = "恭喜你升级了。。。";
        FlagDataArr[11].Setting.InfoPosArr[0] = new Vector2(0, -20000);

        FlagDataArr[11].Setting.UIBindIDArr[1] = 2;
        FlagDataArr[11].Setting.PosArr[1] = new Vector2(220, 400);
        FlagDataArr[11].Setting.UseHeadArr[1] = true;
        FlagDataArr[11].Setting.HeadPosArr[1] = new Vector2(190, 0);
        FlagDataArr[11].Setting.InfoArr[1] = "好啦，有没有注意到刚刚几战，除了可爱的软妹币以外，还掉落了经验卡呢？点击返回出去看看吧";
        FlagDataArr[11].Setting.InfoPosArr[1] = new Vector2(0, -80);

        FlagDataArr[11].Setting.UIBindIDArr[2] = 1;
        FlagDataArr[11].Setting.PosArr[2] = new Vector2(-45, -440);
        FlagDataArr[11].Setting.UseHeadArr[2] = true;
        FlagDataArr[11].Setting.HeadPosArr[2] = new Vector2(190, -240);
        FlagDataArr[11].Setting.InfoArr[2] = "您真是太棒了！让我看看，这次您获得了卡牌，可以让您收服的小弟们升级哦！";
        FlagDataArr[11].Setting.InfoPosArr[2] = new Vector2(0, -320);

        FlagDataArr[11].Setting.UIBindIDArr[3] = 4;
        FlagDataArr[11].Setting.PosArr[3] = new Vector2(0, 240);
        FlagDataArr[11].Setting.UseHeadArr[3] = true;
        FlagDataArr[11].Setting.HeadPosArr[3] = new Vector2(190, -240);
        FlagDataArr[11].Setting.InfoArr[3] = "和之前一样，先选择需要升级的英雄";
        FlagDataArr[11].Setting.InfoPosArr[3] = new Vector2(0, -320);

        FlagDataArr[11].Setting.UIBindIDArr[4] = 16;
        FlagDataArr[11].Setting.PosArr[4] = new Vector2(-220, -445);
        FlagDataArr[11].Setting.UseHeadArr[4] = true;
        FlagDataArr[11].Setting.HeadPosArr[4] = new Vector2(190, -240);
        FlagDataArr[11].Setting.InfoArr[4] = "没错，然后点击升级按钮";
        FlagDataArr[11].Setting.InfoPosArr[4] = new Vector2(0, -320);

        FlagDataArr[11].Setting.UIBindIDArr[5] = 6;
        FlagDataArr[11].Setting.PosArr[5] = new Vector2(-100, -40);
        FlagDataArr[11].Setting.UseHeadArr[5] = true;
        FlagDataArr[11].Setting.HeadPosArr[5] = new Vector2(190, -240);
        FlagDataArr[11].Setting.InfoArr[5] = "再选择刚刚获得的卡牌，看，升级了！";
        FlagDataArr[11].Setting.InfoPosArr[5] = new Vector2(0, -320);

        // The last step binds 6 again, as step 5 does, and differs by setting UIBindStatArr to 2
        // plus its own pointer position.
        FlagDataArr[11].Setting.UIBindIDArr[6] = 6;
        FlagDataArr[11].Setting.UIBindStatArr[6] = 2;
        FlagDataArr[11].Setting.PosArr[6] = new Vector2(162, 159);
        FlagDataArr[11].Setting.UseHeadArr[6] = true;
        FlagDataArr[11].Setting.HeadPosArr[6] = new Vector2(190, -240);
        FlagDataArr[11].Setting.InfoArr[6] = "嗯，天朝生存法则的第一课，就到这里~有机会我们还会再见面的！我先告辞啦，嘻嘻~";
        FlagDataArr[11].Setting.InfoPosArr[6] = new Vector2(0, -320);

        //第12关
        FlagDataArr[12].Setting.Name = "卡牌强化";
        // Flag 12 narrows the range to levels 3 to 5 and is the one flag with TargetUI 7.
        FlagDataArr[12].Setting.StartLevel = 3;
        FlagDataArr[12].Setting.EndLevel = 5;
        FlagDataArr[12].Setting.StartID = 11;
        FlagDataArr[12].Setting.CMD = 0;
        FlagDataArr[12].Setting.TargetUI = 7;
        FlagDataArr[12].Setting.UIBindIDArr[0] = 0;
        FlagDataArr[12].Setting.PosArr[0] = new Vector2(-45, -440);
        FlagDataArr[12].Setting.UseHeadArr[0] = true;
        FlagDataArr[12].Setting.HeadPosArr[0] = new Vector2(190, -220);
        FlagDataArr[12].Setting.InfoArr[0] = "看来您获得了不少钱,这么多钱可以去强化增强实力了。";
        FlagDataArr[12].Setting.InfoPosArr[0] = new Vector2(0, -300);
         
        FlagDataArr[12].Setting.UIBindIDArr[1] = 1;
        FlagDataArr[12].Setting.PosArr[1] = new Vector2(-45, -440);
        FlagDataArr[12].Setting.UseHeadArr[1] = true;
        FlagDataArr[12].Setting.HeadPosArr[1] = new Vector2(190, -220);
        FlagDataArr[12].Setting.InfoArr[1] = "看来您获得了不少钱,这么多钱可以去强化增强实力了。";
        FlagDataArr[12].Setting.InfoPosArr[1] = new Vector2(0, -300);

        FlagDataArr[12].Setting.UIBindIDArr[2] = 4;
        FlagDataArr[12].Setting.PosArr[2] = new Vector2(0, 230);
        FlagDataArr[12].Setting.UseHeadArr[2] = true;
        FlagDataArr[12].Setting.HeadPosArr[2] = new Vector2(190, -220);
        FlagDataArr[12].Setting.InfoArr[2] = "和之前一样，先选择需要强化的英雄";
        FlagDataArr[12].Setting.InfoPosArr[2] = new Vector2(0, -300);

        FlagDataArr[12].Setting.UIBindIDArr[3] = 16;
        FlagDataArr[12].Setting.PosArr[3] = new Vector2(-105, -445);
        FlagDataArr[12].Setting.UseHeadArr[3] = true;
        FlagDataArr[12].Setting.HeadPosArr[3] = new Vector2(190, -220);
        FlagDataArr[12].Setting.InfoArr[3] = "没错，然后点击强化按钮";
        FlagDataArr[12].Setting.InfoPosArr[3] = new Vector2(0, -300);

        FlagDataArr[12].Setting.UIBindIDArr[4] = 2;
        FlagDataArr[12].Setting.PosArr[4] = new Vector2(-45, -440);
        FlagDataArr[12].Setting.UseHeadArr[4] = true;
        FlagDataArr[12].Setting.HeadPosArr[4] = new Vector2(190, -220);
        FlagDataArr[12].Setting.InfoArr[4] = "看来您获得了不少钱,这么多钱可以去强化增强实力了。";
        FlagDataArr[12].Setting.InfoPosArr[4] = new Vector2(0, -300);

        FlagDataArr[12].Setting.UIBindIDArr[5] = 6;
        FlagDataArr[12].Setting.PosArr[5] = new Vector2(-45, -440);
        FlagDataArr[12].Setting.UseHeadArr[5] = true;
        FlagDataArr[12].Setting.HeadPosArr[5] = new Vector2(190, -220);
        FlagDataArr[12].Setting.InfoArr[5] = "看来您获得了不少钱,这么多钱可以去强化增强实力了,返回到魔典";
        FlagDataArr[12].Setting.InfoPosArr[5] = new Vector2(0, -300); 

        //第13关
        FlagDataArr[13].Setting.Name = "合成界面";
        // Flag 13 covers levels 4 to 10 with four steps. The last three share pointer (-230, -450)
        // and differ in UIBindID (4, 1, 2).
        FlagDataArr[13].Setting.StartLevel = 4;
        FlagDataArr[13].Setting.EndLevel = 10;
        FlagDataArr[13].Setting.StartID = 12;
        FlagDataArr[13].Setting.CMD = 0;
        FlagDataArr[13].Setting.TargetUI = 20;
        FlagDataArr[13].Setting.UIBindIDArr[0] = 0;
        FlagDataArr[13].Setting.PosArr[0] = new Vector2(0, -325);
        FlagDataArr[13].Setting.UseHeadArr[0] = true;
        FlagDataArr[13].Setting.HeadPosArr[0] = new Vector2(190, -81);
        FlagDataArr[13].Setting.InfoArr[0] = "点击合成按钮,就可以合成经验卡啦，这样升级就容易了。";
        FlagDataArr[13].Setting.InfoPosArr[0] = new Vector2(0, -161);

        // The only head position in this method whose x is not 190.
        FlagDataArr[13].Setting.UIBindIDArr[1] = 4;
        FlagDataArr[13].Setting.PosArr[1] = new Vector2(-230, -450);
        FlagDataArr[13].Setting.UseHeadArr[1] = true;
        FlagDataArr[13].Setting.HeadPosArr[1] = new Vector2(200, -220);
        FlagDataArr[13].Setting.InfoArr[1] = "想要卡牌等级升的更快些，我们需要去合成经验卡让我带您去吧。";
        FlagDataArr[13].Setting.InfoPosArr[1] = new Vector2(0, -300);

        FlagDataArr[13].Setting.UIBindIDArr[2] = 1;
        FlagDataArr[13].Setting.UIBindStatArr[2] = 0;
        FlagDataArr[13].Setting.PosArr[2] = new Vector2(-230, -450);
        FlagDataArr[13].Setting.UseHeadArr[2] = true;
        FlagDataArr[13].Setting.HeadPosArr[2] = new Vector2(190, -220);
        FlagDataArr[13].Setting.InfoArr[2] = "想要卡牌等级升的更快些，我们需要去合成经验卡让我带您去吧。";
        FlagDataArr[13].Setting.InfoPosArr[2] = new Vector2(0, -300);

        FlagDataArr[13].Setting.UIBindIDArr[3] = 2;
        FlagDataArr[13].Setting.PosArr[3] = new Vector2(-230, -450);
        FlagDataArr[13].Setting.UseHeadArr[3] = true;
        FlagDataArr[13].Setting.HeadPosArr[3] = new Vector2(190, -220);
        FlagDataArr[13].Setting.InfoArr[3] = "想要卡牌等级升的更快些，我们需要去合成经验卡让我带您去吧。";
        FlagDataArr[13].Setting.InfoPosArr[3] = new Vector2(0, -300);

        //第14关
        FlagDataArr[14].Setting.Name = "10级上阵";
        // Flags 14 and 15 share levels 10 to 20; flag 16 starts later, at level 12.
        FlagDataArr[14].Setting.StartLevel = 10;
        FlagDataArr[14].Setting.EndLevel = 20;
        FlagDataArr[14].Setting.StartID = 13;
        FlagDataArr[14].Setting.CMD = 0;
        FlagDataArr[14].Setting.TargetUI = 5;
        FlagDataArr[14].Setting.UIBindIDArr[0] = 0;
        FlagDataArr[14].Setting.PosArr[0] = new Vector2(-44, -445);
        FlagDataArr[14].Setting.UseHeadArr[0] = true;
        FlagDataArr[14].Setting.HeadPosArr[0] = new Vector2(190, -240);
        FlagDataArr[14].Setting.InfoArr[0] = "您已经到达了10级，现在可以带6个队友作战啦，点击“魔典”按钮查看阵形";
        FlagDataArr[14].Setting.InfoPosArr[0] = new Vector2(0, -320);

        FlagDataArr[14].Setting.UIBindIDArr[1] = 4;
        FlagDataArr[14].Setting.PosArr[1] = new Vector2(0, -28);
        FlagDataArr[14].Setting.UseHeadArr[1] = true;
        FlagDataArr[14].Setting.HeadPosArr[1] = new Vector2(190, -70);
        FlagDataArr[14].Setting.InfoArr[1] = "您已经到达了10级，现在可以带6个队友作战啦。";
        FlagDataArr[14].Setting.InfoPosArr[1] = new Vector2(0, -150);
        
        FlagDataArr[14].Setting.UIBindIDArr[2] = 1;
        FlagDataArr[14].Setting.UIBindStatArr[2] = 0;
        FlagDataArr[14].Setting.PosArr[2] = new Vector2(-44, -445);
        FlagDataArr[14].Setting.UseHeadArr[2] = true;
        FlagDataArr[14].Setting.HeadPosArr[2] = new Vector2(190, -240);
        FlagDataArr[14].Setting.InfoArr[2] = "您已经到达了10级，现在可以带6个队友作战啦，点击“魔典”按钮查看阵形";
        FlagDataArr[14].Setting.InfoPosArr[2] = new Vector2(0, -320);

        FlagDataArr[14].Setting.UIBindIDArr[3] = 2;
        FlagDataArr[14].Setting.PosArr[3] = new Vector2(-45, -440);
        FlagDataArr[14].Setting.UseHeadArr[3] = true;
        FlagDataArr[14].Setting.HeadPosArr[3] = new Vector2(190, -240);
        FlagDataArr[14].Setting.InfoArr[3] = "您已经到达了10级，现在可以带6个队友作战啦，现在就去GO~";
        FlagDataArr[14].Setting.InfoPosArr[3] = new Vector2(0, -320);
        
        //第15关
        FlagDataArr[15].Setting.Name = "商城";
        // All six steps of flag 15 share the pointer (230, -453). All but step 0 also share head y
        // -195 and info y -275.
        FlagDataArr[15].Setting.StartLevel = 10;
        FlagDataArr[15].Setting.EndLevel = 20;
        FlagDataArr[15].Setting.StartID = 14;
        FlagDataArr[15].Setting.CMD = 0;
        FlagDataArr[15].Setting.TargetUI = 12;
        FlagDataArr[15].Setting.UIBindIDArr[0] = 0;
        FlagDataArr[15].Setting.PosArr[0] = new Vector2(230, -453);
        FlagDataArr[15].Setting.UseHeadArr[0] = true;
        FlagDataArr[15].Setting.HeadPosArr[0] = new Vector2(190, -248);
        FlagDataArr[15].Setting.InfoArr[0] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
        FlagDataArr[15].Setting.InfoPosArr[0] = new Vector2(0, -328);

        FlagDataArr[15].Setting.UIBindIDArr[1] = 4;
        FlagDataArr[15].Setting.PosArr[1] = new Vector2(230, -453);
        FlagDataArr[15].Setting.UseHeadArr[1] = true;
        FlagDataArr[15].Setting.HeadPosArr[1] = new Vector2(190, -195);
        FlagDataArr[15].Setting.InfoArr[1] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
        FlagDataArr[15].Setting.InfoPosArr[1] = new Vector2(0, -275);

        FlagDataArr[15].Setting.UIBindIDArr[2] = 1;
        FlagDataArr[15].Setting.UIBindStatArr[2] = 0;
        FlagDataArr[15].Setting.PosArr[2] = new Vector2(230, -453);
        FlagDataArr[15].Setting.UseHeadArr[2] = true;
        FlagDataArr[15].Setting.HeadPosArr[2] = new Vector2(190, -195);
        FlagDataArr[15].Setting.InfoArr[2] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
        FlagDataArr[15].Setting.InfoPosArr[2] = new Vector2(0, -275);

        FlagDataArr[15].Setting.UIBindIDArr[3] = 2;
        FlagDataArr[15].Setting.PosArr[3] = new Vector2(230, -453);
        FlagDataArr[15].Setting.UseHeadArr[3] = true;
        FlagDataArr[15].Setting.HeadPosArr[3] = new Vector2(190, -195);
        FlagDataArr[15].Setting.InfoArr[3] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
        FlagDataArr[15].Setting.InfoPosArr[3] = new Vector2(0, -275);

        FlagDataArr[15].Setting.UIBindIDArr[4] = 5;
        FlagDataArr[15].Setting.PosArr[4] = new Vector2(230, -453);
        FlagDataArr[15].Setting.UseHeadArr[4] = true;
        FlagDataArr[15].Setting.HeadPosArr[4] = new Vector2(190, -195);
        FlagDataArr[15].Setting.InfoArr[4] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
        FlagDataArr[15].Setting.InfoPosArr[4] = new Vector2(0, -275);

        FlagDataArr[15].Setting.UIBindIDArr[5] = 11;
        FlagDataArr[15].Setting.PosArr[5] = new Vector2(230, -453);
        FlagDataArr[15].Setting.UseHeadArr[5] = true;
        FlagDataArr[15].Setting.HeadPosArr[5] = new Vector2(190, -195);
        FlagDataArr[15].Setting.InfoArr[5] = "去商城可以购买银两或者经验卡，强化卡牌和升级卡牌吧";
        FlagDataArr[15].Setting.InfoPosArr[5] = new Vector2(0, -275);

        //第16关
        FlagDataArr[16].Setting.Name = "天梯";
        // Flag 16 is the highest index this method fills. Flags 17 to 499 keep what InitFlag gave
        // them, so whether they enter SaveFlagDataArr depends on Setting's default StartLevel.
        FlagDataArr[16].Setting.StartLevel = 12;
        FlagDataArr[16].Setting.EndLevel = 20;
        FlagDataArr[16].Setting.StartID = 15;
        FlagDataArr[16].Setting.CMD = 0;
        FlagDataArr[16].Setting.TargetUI = 13;
        FlagDataArr[16].Setting.UIBindIDArr[0] = 0;
        FlagDataArr[16].Setting.PosArr[0] = new Vector2(141, -447);
        FlagDataArr[16].Setting.UseHeadArr[0] = true;
        FlagDataArr[16].Setting.HeadPosArr[0] = new Vector2(190, -248);
        FlagDataArr[16].Setting.InfoArr[0] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
        FlagDataArr[16].Setting.InfoPosArr[0] = new Vector2(0, -328);

        FlagDataArr[16].Setting.UIBindIDArr[1] = 4;
        FlagDataArr[16].Setting.PosArr[1] = new Vector2(141, -447);
        FlagDataArr[16].Setting.UseHeadArr[1] = true;
        FlagDataArr[16].Setting.HeadPosArr[1] = new Vector2(190, -195);
        FlagDataArr[16].Setting.InfoArr[1] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
        FlagDataArr[16].Setting.InfoPosArr[1] = new Vector2(0, -275);

        FlagDataArr[16].Setting.UIBindIDArr[2] = 1;
        FlagDataArr[16].Setting.UIBindStatArr[2] = 0;
        FlagDataArr[16].Setting.PosArr[2] = new Vector2(141, -447);
        FlagDataArr[16].Setting.UseHeadArr[2] = true;
        FlagDataArr[16].Setting.HeadPosArr[2] = new Vector2(190, -195);
        FlagDataArr[16].Setting.InfoArr[2] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
        FlagDataArr[16].Setting.InfoPosArr[2] = new Vector2(0, -275);

        FlagDataArr[16].Setting.UIBindIDArr[3] = 2;
        FlagDataArr[16].Setting.PosArr[3] = new Vector2(141, -447);
        FlagDataArr[16].Setting.UseHeadArr[3] = true;
        FlagDataArr[16].Setting.HeadPosArr[3] = new Vector2(190, -195);
        FlagDataArr[16].Setting.InfoArr[3] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
        FlagDataArr[16].Setting.InfoPosArr[3] = new Vector2(0, -275);

        // Same pointer as steps 0 to 3. The five steps differ only in UIBindID (0, 4, 1, 2, 5),
        // plus step 0's higher head and info placement.
        FlagDataArr[16].Setting.UIBindIDArr[4] = 5;
        FlagDataArr[16].Setting.PosArr[4] = new Vector2(141, -447);
        FlagDataArr[16].Setting.UseHeadArr[4] = true;
        FlagDataArr[16].Setting.HeadPosArr[4] = new Vector2(190, -195);
        FlagDataArr[16].Setting.InfoArr[4] = "缺少银两和经验卡，可以通过天梯经验副本和银两副本获得";
        FlagDataArr[16].Setting.InfoPosArr[4] = new Vector2(0, -275);
    }
}
