/*
 * Drives one map's TD screen. SetData reads the player's saved progress for the map at index
 * MapNum, picks which node to preview and passes that index to FreshData, which fills the name,
 * count, reward and enemy widgets from that node's content. Start runs SetObject, which looks up
 * every widget under the "TD UI" object, and then BindEvent, which wires the fight, wipe and buy
 * buttons. The widgets must exist before SetData or FreshData run. Fight, wipe and buy each wait
 * on a server coroutine and call Refresh only after a success status, so the screen is rebuilt
 * from updated data.
 */
using UnityEngine;
using System;
using System.Collections;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class NL2DTDUI : ZALLARELBaseUI
{
    public string UIObjectName;
    /// <summary>
    /// Index shared by SpecialArr, TDStoryContentArr and TDBuyCostArr; every read in this class
    /// uses it, so it must be a valid index into all three.
    /// </summary>
    public int MapNum;

    //動態資料
    [System.NonSerialized]
    public ZALLARELButtonUI DoTDButton;
    [System.NonSerialized]
    public ZALLARELButtonUI BuyButton;
    [System.NonSerialized]
    public ZALLARELButtonUI DoWipeButton;
    
    [System.NonSerialized]
    public UILabel NameLabel;
    [System.NonSerialized]
    public UILabel ATInfoLabel;
    [System.NonSerialized]
    public UILabel DescribeLabel;
    [System.NonSerialized]
    public UILabel StageNumLabel;
    [System.NonSerialized]
    public UILabel TDNumLabel;
    [System.NonSerialized]
    public UILabel BuyNumLabel;
    [System.NonSerialized]
    public UILabel CostLabel;
    [System.NonSerialized]
    public UILabel TopNumLabel;

    [System.NonSerialized]
    public UILabel ExpLabel;
    [System.NonSerialized]
    public UILabel MoneyLabel;
    /// <summary>
    /// Sets the size of RewardList and the bound of the reward loop in FreshData, so each node's
    /// RewardPicID and RewardType arrays need at least this many entries.
    /// </summary>
    public int RewardNumMax = 6;
    [System.NonSerialized]
    public ZALLARELCardInfo[] RewardList;
    /// <summary>
    /// Sets the size of the four enemy widget arrays and the bound of the enemy loop, so EnemyID,
    /// EnemyLevel and EnemyStar on each node need at least this many entries.
    /// </summary>
    public int EnemyNumMax = 6;
    [System.NonSerialized]
    public UITexture[] EnemyPicList;
    [System.NonSerialized]
    public UILabel[] EnemyLevelList;
    [System.NonSerialized]
    public ZALLARELStarUI[] EnemyStarList;
    [System.NonSerialized]
    public UITexture[] EnemyFrameList;
    //RecordData
    public Array RecordData;

    //======================================================================
    public NL2DTDUI()
    {
        // SetObject passes this name to FindTopObject to locate the root of the screen.
        UIObjectName = "TD UI";
    }
    //======================================================================
    //override
    public override int GetStat()
    {
        // Reports the current map index, the same value Refresh feeds back into SetData.
        return MapNum;
    }

    //override
    public override void Refresh()
    {
        // Rebuilds the whole screen, including the next-node guess, from the current MapNum.
        SetData(MapNum);
    }

	//======================================================================
    //override
    public override void SetData(int mapNum)
    {
        // InitUI runs before MapNum is replaced, so anything it does still sees the previous map
        // index.
        InitUI();
        MapNum = mapNum;

        //權限
        UIManager.BindBackBtn(this, GoHide);

        //紀錄每次討伐到第幾關
        Array stage = UIManager.PlayerNet.SpecialArr[MapNum] as Array;
        // Element 1 of this map's SpecialArr entry must be an Array whose element 0 is the node
        // record read below.
        Array stage_data = stage[1] as Array;
        int map_id = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDMapID;
        int target_id = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDMapTargetID;
        int type1_id = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDSaveTypeID;
        // Kept in a field so FreshData can read the top number from element 1; a null result shows
        // 0 there.
        RecordData = UIManager.PlayerPackData.GetSpecialRecordData(map_id);

        Array stage_node_data = stage_data[0] as Array;
        // Indices 1 to 4 of the node record are cast straight to int, so the record needs at least
        // five entries holding integers.
        int type1 = (int)stage_node_data[1];
        int type2 = (int)stage_node_data[2];
        int type3 = (int)stage_node_data[3];
        int type4 = (int)stage_node_data[4];

        //試著推測, 下次討伐的Stage數
        bool b_type = type3 >= 0;
        // The guess holds only when type1 and type2 are non-negative and at least one of type3 or
        // type4 is. For example, type1=0, type2=2, type3=-1 and type4=5 keep the guess, so the
        // next node becomes 3. If type3 and type4 are both -1, the preview falls back to node 0.
        if (b_type == false)
            b_type = type4 >= 0;
        if (b_type == true)
            b_type = type1 >= 0;
        if (b_type == true)
            b_type = type2 >= 0;
        //最後都沒有可以推測, 表示可能都清掉了
        if (type2 < 0 || b_type == false)
            type2 = 0;
        else
            type2++;
        // Wraps the guess back to the first node, so a last cleared node of 9 on a map of 10 nodes
        // turns 10 into 0.
        if (type2 >= UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].MaxTDNodeContentNum)
            type2 = 0;

        // FreshData returns without touching any label if this index reaches MaxTDNodeContentNum,
        // so a guess past the last node starts again from the first node.
        FreshData(type2);
    }

    //======================================================================
    //override
    public override void FreshData(int nodeID)
    {
        // An out-of-range node leaves every widget showing its previous values.
        if (nodeID < 0 || nodeID >= UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].MaxTDNodeContentNum)
            return;

        TDNodeContent node = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDNodeContentArr[nodeID];
        //這邊要分2個部份, 先算自己的位置
        Array procNumDataArr = UIManager.PlayerPackData.GetTDMapProcNum(MapNum, UIManager);
        // GetTDMapProcNum returns five counts in a fixed order: target, normal, elite, boss and
        // total.
        int targetNum = (int)procNumDataArr[0];
        int destroyNormalNum = (int)procNumDataArr[1];
        int destroyEliteNum = (int)procNumDataArr[2];
        int destroyBossNum = (int)procNumDataArr[3];
        int totalNum = (int)procNumDataArr[4];
        //==================================================
        int maxLeftNum = TDStoryInfo.TDBuyCostArr[MapNum];
        // Built before destroyNormalNum is overwritten, so the buy label shows elite / total, for
        // example "1 / 3".
        string str = string.Empty + destroyEliteNum + " / " + totalNum; //同時算
        // From here destroyNormalNum holds the sum of all three kinds. With normal 3, elite 1 and
        // boss 1 it becomes 5.
        destroyNormalNum = destroyNormalNum + destroyEliteNum + destroyBossNum;
        
        //==================================================
        int tempLeftNum = destroyNormalNum - targetNum - 1; //第0關的時候, 是以1開始, 所以要-1
        int tempStageNum = nodeID + 1;

        //這邊比較麻煩
        UIManager.SetCompValue(string.Empty, node.Name, true, NameLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, node.GetATInfo(), true, ATInfoLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, node.Content, true, DescribeLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, tempStageNum, true, StageNumLabel, "UILabel", true);
        // With a target of 2 and the sum above, the label reads "2 / 5".
        UIManager.SetCompValue(string.Empty, string.Empty + targetNum + " / " + destroyNormalNum, true, TDNumLabel, "UILabel", true);

        int topNum = 0;
        // RecordData is null when GetSpecialRecordData returned nothing for this map.
        if (RecordData != null)
            topNum = (int)RecordData[1];
        UIManager.SetCompValue(string.Empty, topNum, true, TopNumLabel, "UILabel", true);

        // Both buy labels and the buy button are forced visible on every refresh; only the
        // button's active state depends on the counts below.
        BuyNumLabel.gameObject.SetActive(true);
        CostLabel.gameObject.SetActive(true);
        BuyButton.SetShow(true);
        UIManager.SetCompValue(string.Empty, str, true, BuyNumLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, string.Empty + maxLeftNum, true, CostLabel, "UILabel", true);
        int CurEnergy = (int)UIManager.PlayerNet.PersonDataArr[10];

        // Buying stays possible only while the elite count is below the total, so "3 / 3" disables
        // the button.
        BuyButton.SetActive(destroyEliteNum < totalNum);
        
        //下方獎勵
        UIManager.SetCompValue(string.Empty, string.Empty + node.Exp, true, ExpLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, string.Empty + node.Money, true, MoneyLabel, "UILabel", true);

        int i = 0;
        //獎勵, 同時什麼都沒有, 要隱藏
        for (i = 0; i < RewardNumMax; i++)
        {
            Array tempInfoData = null;
            string tempType = string.Empty;
            // The node's entry is read before the null check, so RewardPicID must cover index i
            // even when the widget slot is empty.
            int picID = node.RewardPicID[i];
            if (RewardList[i] == null)
                continue;

            // A negative picture id marks an unused reward slot, so its icon is hidden instead of
            // showing stale data.
            if (picID < 0)
            {
                RewardList[i].SetShow(false);
            }
            else
            {
                // A RewardType of 0 is treated as a card and any other value as a skill. Both
                // build the same three-slot array, with null first, the info object second and -1
                // third, which SetData reads together with the type string.
                if (node.RewardType[i] == 0)
                {
                    tempType = "CARD";
                    tempInfoData = (new Array(){
                    null, //不用放enemy的解鎖狀態
                    UIManager.PlayerPackData.CardInfoManager.GetCardInfo(picID),
                    -1  //不同時使用IndexLike
                    });
                }
                else
                {
                    tempType = "SKILL";
                    tempInfoData = (new Array(){
                    null, //skill可能不用放enemy的解鎖狀態
                    UIManager.PlayerPackData.SkillInfoManager.GetSkill(picID),
                    -1  //不同時使用IndexLike
                });
                }
                RewardList[i].SetShow(true);
                RewardList[i].SetData(tempInfoData, UIManager, tempType, false);
            }
        }

        //敵人resource
        for (i = 0; i < EnemyNumMax; i++)
        {
            // Each enemy slot i takes its id, level and star from the same index of the node
            // arrays; the star value picks the frame and also sets the star count. Enemy slots are
            // never hidden, unlike reward slots.
            Texture2D tempPic = UIManager.PlayerPackData.CardInfoManager.GetCardPicFromShowID(node.EnemyID[i], 2);
            int tempLevel = node.EnemyLevel[i];
            int tempStar = node.EnemyStar[i];
            Texture2D tempFrame = UIManager.PlayerPackData.CardInfoManager.GetFramePic(tempStar, 2, false);

            UIManager.SetCompValue(string.Empty, string.Empty + tempLevel, true, EnemyLevelList[i], "UILabel", true);
            UIManager.SetCompValue(null, tempPic, "Texture2D", EnemyPicList[i], "UITexture", true);
            UIManager.SetCompValue(null, tempFrame, "Texture2D", EnemyFrameList[i], "UITexture", true);
            EnemyStarList[i].SetStarNum(tempStar);
        }

    }

    //======================================================================
    //override
    //隱藏ＵＩ, 相當於返回鍵的功能部份
    public override void GoHide(GameObject button)
    {
        //off
        UIManager.ShowUI("TDUI", false);

        //on
        UIManager.TDMainUI.SetData();
        // TDMainUI gets fresh data before it is shown, so it appears with current values as soon
        // as this screen is hidden.
        UIManager.ShowUI("TDMainUI", true);
    }

    //======================================================================
    //SetObject
    private void SetObject()
    {
        // When UIManager is not already assigned, it is found through the scene object named "Data
        // Logic Root", which must carry a ZALLARELBaseUIManager.
        if (UIManager == null)
            UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();

        if (UIObject == null)
            UIObject = UIManager.FindTopObject(UIObjectName);

        // The screen is shown during the lookups below and hidden again at the end of this method.
        // That round trip also runs InitUI and shows DownUI through ShowUI.
        ShowUI(true);

        //== 上方 ================================================================
        string path = "TD UI Panel/";
        PanelName = path;
        if (PanelObject == null)
            PanelObject = UIManager.FindUIObject(UIObject, path);

        
        string path_upper = path + "Content/";
        // Labels are looked up only when still null, so calling this again keeps the references
        // found the first time.
        if (NameLabel == null)
            NameLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_upper+"Describe Head Label", "UILabel");
        if (ATInfoLabel == null)
            ATInfoLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_upper+"AT Info Label", "UILabel");
        if (DescribeLabel == null)
            DescribeLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_upper + "Describe Label", "UILabel");
        if (StageNumLabel == null)
            StageNumLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_upper + "Now Stage Num Label", "UILabel");
        if (TDNumLabel == null)
            TDNumLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_upper + "TD Num Label", "UILabel");
        if (BuyNumLabel == null)
            BuyNumLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_upper + "Buy Num Label", "UILabel");
        if (CostLabel == null)
            CostLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_upper + "Cost Label", "UILabel");
        if (TopNumLabel == null)
            TopNumLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_upper + "Top Num Label", "UILabel");
        
        //== 控制 ================================================================
        string path_control = path + "Control/";
        // Buttons are rebuilt on every call, so BindEvent must run afterwards or the new buttons
        // have no handlers.
        DoTDButton = new ZALLARELButtonUI(UIManager, UIObject, path_control + "DoTD Btn");
        BuyButton = new ZALLARELButtonUI(UIManager, UIObject, path_control + "Buy Btn");
        DoWipeButton = new ZALLARELButtonUI(UIManager, UIObject, path_control + "Wipe Btn");

        //== 下方 ================================================================
        string path_reward = path + "Reward/";
        if (ExpLabel == null)
            ExpLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_reward + "Exp Label", "UILabel");
        if (MoneyLabel == null)
            MoneyLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_reward + "Money Label", "UILabel");
        int i = 1;
        // Names are one-based with a literal "0" prefix, so i = 1 finds "Reward Icon 01".
        RewardList = new ZALLARELCardInfo[RewardNumMax];
        for (i = 1; i <= RewardNumMax; i++)
            RewardList[i-1] = new ZALLARELCardInfo(
                        UIManager, UIObject, 
                        path_reward + "Reward Icon 0" + i, 2);

        //== 頭像區 ================================================================
        string path_parent = path + "Enemy List/";
        // Each head "Head 0i" supplies four widgets: picture, level label, star row and frame.
        EnemyPicList = new UITexture[EnemyNumMax];
        EnemyLevelList = new UILabel[EnemyNumMax];
        EnemyStarList = new ZALLARELStarUI[EnemyNumMax];
        EnemyFrameList = new UITexture[EnemyNumMax];
        for (i = 1; i <= EnemyNumMax; i++)
        {            
            EnemyPicList[i-1] = (UITexture)UIManager.FindUIComponent(UIObject, path_parent + "Head 0" + i +"/Normal", "UITexture");
            EnemyLevelList[i-1] = (UILabel)UIManager.FindUIComponent(UIObject, path_parent + "Head 0" + i + "/LV Label", "UILabel");
            EnemyStarList[i-1] = new ZALLARELStarUI(UIManager, UIObject, path_parent+"Head 0"+i+"/Star");
            EnemyFrameList[i-1] = (UITexture)UIManager.FindUIComponent(UIObject, path_parent + "Head 0" + i + "/Normal/Frame", "UITexture");
        }

        ShowUI(false);
    }

    //======================================================================
    //override
    public override void DoTD(GameObject button)
    {
        int target_id = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDMapTargetID;
        int map_id = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDMapID;

        // Both fight paths refuse to start when CheckLeadrship fails and show the leadership error
        // instead.
        if (UIManager.PlayerPackData.CheckLeadrship(false) == false)
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP);
            return;
        }

        // When CheckBattleEmpty returns true, the fight is skipped here with no further message
        // from this class.
        if (UIManager.CheckBattleEmpty(true) == true)
            return;

        //強制關  false, 正常打
        StartCoroutine(DoFight(target_id, map_id, false));
    }

    //override
    public override void DoTDWipe(GameObject button)
    {
        int target_id = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDMapTargetID;
        int map_id = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDMapID;

        if (UIManager.PlayerPackData.CheckLeadrship(false) == false)
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP);
            return;
        }

        if (UIManager.CheckBattleEmpty(true) == true)
            return;

        //強制關  true, 關刀機
        StartCoroutine(DoFight(target_id, map_id, true));
    }

    //======================================================================
    //Do Fight
    public override IEnumerator DoFight(int targetid, int mapid, bool wipe)
    {   
        //==================================================
        UIManager.OnBattleMapID = mapid;
        // The battle map is recorded before the request; node -1 and type 0 are the values this
        // screen always sends.
        UIManager.OnBattleNodeID = -1;
        UIManager.OnBattleMapType = 0;
        // Whatever the status, a wipe clears PlayerNet.OnRequest after this block, while a normal
        // fight leaves it untouched here.
        yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(targetid, mapid, wipe, false, false, false, null));
        //=======
        //很大的重點, 沒有成功的話,就不打開
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            //==================================================
            //打完讓打刀機重拿
            if (wipe == true)
            {
                // A negative first entry in SaveCmdStat skips the wipe reward popup, but the
                // screen is still refreshed.
                int tempNum = (int)UIManager.PlayerNet.SaveCmdStat[0];
                if(tempNum >= 0)
                    UIManager.RewardUI.ShowWipeReward(mapid);
                StartCoroutine(UIManager.WaitingUI.ShowStat(0));
                // A wipe gives its result without a scene change, so the counts are rebuilt here
                // right away.
                Refresh();
            }
            else
            {
                // A normal fight only registers BattleEnd with the manager, so the refresh happens
                // through that callback.
                UIManager.OnBattleEndFreshFunc = BattleEnd;
            }
        }
        //Instance的確定解除
        //不同的地方進入戰鬥, 都是由各地方自己關起來, 
        //但打刀機是一次剪多次, 所以要另外關了
        //==================================================
        if (wipe == true)
            UIManager.PlayerNet.OnRequest = false;

        yield return null;
    }

    //======================================================================
    //BattleEnd
    public override void BattleEnd()
    {
        // The scene returns to the main menu and the counts are refreshed for the next visit.
        StartCoroutine(UIManager.SetScene(BattleMapEnum.BATTLEMAP_MAINMENU));
        Refresh();
    }

    //======================================================================
    //override
    public override void BuyNum(GameObject button)
    {
        // The map's buy cost is compared with PersonDataArr[10]; when the cost is larger, the gold
        // error is shown and no request is sent.
        int maxLeftNum = TDStoryInfo.TDBuyCostArr[MapNum];
        int CurEnergy = (int)UIManager.PlayerNet.PersonDataArr[10];
        if (maxLeftNum > CurEnergy)
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_GOLD);
            return;
        }
        
        //反正一定可以lock住, 沒關係, 所以可以接後續的動作
        StartCoroutine(DoBuy());
    }
    //======================================================================
    //override
    public override IEnumerator DoBuy()
    {
        // Mode 0 and the map index identify the purchase. On success, the top bar is updated from
        // the new PersonDataArr before this screen refreshes.
        yield return StartCoroutine(UIManager.PlayerNet.DoBuyUseNum(0, MapNum));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
            Refresh();
        }
        else
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_TD_ERROR_BUYNUM);
        }
        yield return null;
    }

	//======================================================================
    //override
    public override void BindEvent()
    {
        // This relies on SetObject having created the three buttons, which is why Start calls it
        // first.
        DoTDButton.InitButton(DoTD);
        BuyButton.InitButton(BuyNum);
        DoWipeButton.InitButton(DoTDWipe);
    }

	//======================================================================
    //override
    //CheckUI, 己覺得有寫的重點
    public override void ShowUI(bool active)
    {
        // The bottom DownUI is shown only when activating; hiding leaves DownUI as it was.
        InitUI();

        //底部需要呼叫另外一個ＵＩ -- 當然不一定這邊才呼叫
        if (active == true)
            UIManager.ShowUI("DownUI", true);
        CheckUI(active);
    }
    //======================================================================
    public override void Start()
    {
        // The order matters, because BindEvent uses the button objects that SetObject creates.
        SetObject();
        BindEvent();
    }
    //======================================================================

}
