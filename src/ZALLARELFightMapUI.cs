/*
 * Runs the fight-map screen, which counts down and then requests the next story battle, and lets
 * the player rearrange six card slots before it starts. SetObject looks up the widgets once and
 * caches each slot's home position and draw depth. SetData and FreshData read the player's save
 * arrays to decide whether a fight is in progress and where it resumes. GetBattlePackArr supplies
 * the six slot cards to FreshCardPosData and to the press, drag and drop handlers. Update drives
 * FreshWaitInfo, which calls DoFight through DoNextFight when the countdown runs out; DoFight sets
 * OnBattleRequest, and that stops the countdown until ShowUI(true) clears it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ZALLARELFightMapUI : ZALLARELBaseUI
{
    public string UIObjectName = "Fight Map UI";
    /// <summary>
    /// Number of "Swfres Fight 0N" info objects looked up; FreshData shows only the one whose index
    /// matches the current node.
    /// </summary>
    public int FightMapStatObjectNum = 3;
    [NonSerialized] public GameObject[] FightMapStatObject;
    [NonSerialized] public UILabel FightNextLabel;
    [NonSerialized] public ZALLARELButtonUI FightNextButton;
    [NonSerialized] public ZALLARELButtonUI FightPauseButton;
    [NonSerialized] public ZALLARELStarUI FightMapStar;
    [NonSerialized] public UILabel FightMapScore;
    [NonSerialized] public GameObject FightBonusObject;
    [NonSerialized] public UILabel FightBonusLabel;
    [NonSerialized] public ZALLARELButtonUI FightBonusOKButton;
    [NonSerialized] public ZALLARELButtonUI FightBonusCancelButton;
    [NonSerialized] public GameObject CardPosObject;
    [NonSerialized] public GameObject CardPosFadeObject;
    [NonSerialized] public ZALLARELButtonUI[] CardPosButtonList;
    [NonSerialized] public Vector2[] CardPosButtonPosition;
    [NonSerialized] public Vector3[] CardPosButtonDepth;
    [NonSerialized] public ZALLARELCardInfo[] CardPosInfoList;
    [NonSerialized] public UISlider[] CardHPSlider;
    [NonSerialized] public UISlider[] CardSPSlider;
    [NonSerialized] public GameObject[,] CardLevelObject;
    [NonSerialized] public BattleCore Battle;
    [NonSerialized] public StoryCore Story;
    [NonSerialized] public AudioManager AudioMgr;

    public int NodeShowNum = 4;
    public int AreaID;
    public int StageID;
    public int MapID;
    /// <summary>
    /// Set by FreshData to the map's MaxID minus one and sent to DoStoryFight; NowNodeID values
    /// above it are reset to 0.
    /// </summary>
    public int TargetID = 8;
    public int NowNodeID;
    /// <summary>
    /// Countdown length in whole seconds, measured against Time.time.
    /// </summary>
    public int AllWaitTime = 3;

    MapContent MapInfoData;

    /// <summary>
    /// Time.time when the countdown started; FreshWaitInfo subtracts it from the current time.
    /// </summary>
    float StartWaitTime;

    bool OnPause = false;

    bool OnMove;
    /// <summary>
    /// Zero-based slot index of the card last pressed or dragged; set from the button name on every
    /// press or drag.
    /// </summary>
    int OnButtonNum = -1;
    int NowMapStar;
    [NonSerialized]
    public bool OnBattleRequest;

    /// <summary>
    /// Card ID per slot, read at indices 1 to 6; while it and FightDataArr are non-null, slot swaps
    /// change this array locally instead of going to the server.
    /// </summary>
    public UnityScript.Lang.Array FightPosArr;
    public UnityScript.Lang.Array FightDataArr;

    /// <summary>
    /// Per-card fight state keyed by card ID; FreshData rebuilds it each time it runs.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, UnityScript.Lang.Array> FightDataDict =
        new System.Collections.Generic.Dictionary<int, UnityScript.Lang.Array>();

    /// <summary>
    /// Cached result of GetBattlePackArr, with index 0 null and slots at 1 to 6; a fresh request
    /// rebuilds it.
    /// </summary>
    UnityScript.Lang.Array SavePackData = new UnityScript.Lang.Array();

    static UnityScript.Lang.Array AsArray(object value)
    {
        // A value that is already an Array is returned as it is; any other value goes through the
        // Boo runtime coercion, so a value of the wrong shape fails at this call.
        if (!(value is UnityScript.Lang.Array))
            value = Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(UnityScript.Lang.Array));
        return (UnityScript.Lang.Array)value;
    }

    public override int GetStat() => 0;

    public override void Refresh()
    {
        FreshWaitInfo();
        FreshCardPosData();
    }


    void SetObject()
    {
        // The manager is found on the "Data Logic Root" object only when no manager was assigned.
        if (UIManager == null)
            UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null)
            UIObject = UIManager.FindTopObject(UIObjectName);

        // The UI is shown while the lookups run and hidden again at the end of this method.
        ShowUI(true);

        var panelPath = "Fight Map UI Panel/";
        PanelName = panelPath;
        if (PanelObject == null)
            PanelObject = UIManager.FindUIObject(UIObject, panelPath);

        var contentPath = panelPath + "Content/";
        CardPosObject = UIManager.FindUIObject(UIObject, contentPath);
        CardPosFadeObject = UIManager.FindUIObject(UIObject, contentPath + "Fade");
        // The button list is reused when it already has six entries, and existing buttons are not
        // rebuilt or rebound. The other per-slot arrays are reallocated on every call.
        if (CardPosButtonList == null || CardPosButtonList.Length < 6)
            CardPosButtonList = new ZALLARELButtonUI[6];
        CardPosInfoList = new ZALLARELCardInfo[6];
        CardPosButtonPosition = new Vector2[6];
        CardPosButtonDepth = new Vector3[6];
        CardHPSlider = new UISlider[6];
        CardSPSlider = new UISlider[6];
        CardLevelObject = new GameObject[6, 6];
        int pos;
        var level = 0;

        // Slots are numbered 1 to 6 in the object names ("CardPos Btn 01" to "06") and stored at
        // index pos - 1.
        for (pos = 1; pos <= 6; pos++)
        {
            var buttonPath = contentPath + "CardPos Btn 0" + pos;
            var statPath = buttonPath + "/Stat Root";
            CardHPSlider[pos - 1] = (UISlider)UIManager.FindUIComponent(UIObject, statPath + "/HP Slider", "UISlider");
            CardSPSlider[pos - 1] = (UISlider)UIManager.FindUIComponent(UIObject, statPath + "/SP Slider", "UISlider");
            // Each slot has six level markers; FreshCardPosData later activates at most one of
            // them.
            for (level = 1; level <= 6; level++)
                CardLevelObject[pos - 1, level - 1] = UIManager.FindUIObject(UIObject,
                    statPath + "/Level Object/Level Object 0" + level);
            if (CardPosButtonList[pos - 1] == null)
            {
                CardPosButtonList[pos - 1] = new ZALLARELButtonUI(UIManager, UIObject, buttonPath);
                if (CardPosButtonList[pos - 1] != null)
                    CardPosButtonList[pos - 1].InitButton(OnPosButton);
            }

            CardPosInfoList[pos - 1] = new ZALLARELCardInfo(UIManager, UIObject, buttonPath, 0);
            CardPosInfoList[pos - 1].ShowSingleLV = true;
            var buttonObject = CardPosButtonList[pos - 1].Button.gameObject;
            // Each slot button gets drag and press listeners; these two handlers work out the slot
            // from the button's name.
            UIEventListener.Get(buttonObject).onDrag = OnDrag;
            UIEventListener.Get(buttonObject).onPress = OnPress;
            var localPosition = buttonObject.transform.localPosition;
            // The home position is saved so that a slot can be snapped back after a drag and reset
            // on every refresh.
            CardPosButtonPosition[pos - 1] = new Vector2(localPosition.x, localPosition.y);
            var texDepth = CardPosButtonList[pos - 1].NormalTex.depth;
            var frameDepth = CardPosButtonList[pos - 1].NormalObject.transform.Find("Frame").GetComponent<UITexture>().depth;
            var extraDepth = 100;
            // Stores the texture depth in x and the frame depth in y, so that OnPress can raise a
            // card by 4 and later restore it.
            CardPosButtonDepth[pos - 1] = new Vector3(texDepth, frameDepth, extraDepth);
        }

        var controlPath = panelPath + "Control/";
        if (FightNextButton == null)
            FightNextButton = new ZALLARELButtonUI(UIManager, UIObject, controlPath + "Fight Next Btn");
        if (FightPauseButton == null)
            FightPauseButton = new ZALLARELButtonUI(UIManager, UIObject, controlPath + "Fight Pause Btn");

        if (FightNextLabel == null)
            FightNextLabel = (UILabel)UIManager.FindUIComponent(UIObject, controlPath + "Fight Next Label", "UILabel");

        var bonusPath = controlPath + "Bonus/";
        if (FightBonusObject == null)
            FightBonusObject = UIManager.FindUIObject(UIObject, bonusPath);
        if (FightBonusOKButton == null)
            FightBonusOKButton = new ZALLARELButtonUI(UIManager, UIObject, bonusPath + "Bonus OK Btn");
        if (FightBonusCancelButton == null)
            FightBonusCancelButton = new ZALLARELButtonUI(UIManager, UIObject, bonusPath + "Bonus Cancel Btn");

        if (FightBonusLabel == null)
            FightBonusLabel = (UILabel)UIManager.FindUIComponent(UIObject, bonusPath + "Bonus Label", "UILabel");

        var infoPath = panelPath + "Info/";
        FightMapStatObject = new GameObject[FightMapStatObjectNum];

        // Info objects are named with a one-based suffix, matching the node index that FreshData
        // computes.
        for (pos = 1; pos <= FightMapStatObjectNum; pos++)
            FightMapStatObject[pos - 1] = UIManager.FindUIObject(UIObject, infoPath + "Swfres Fight 0" + pos);

        ShowUI(false);
    }

    public override void GoArea(GameObject button)
    {
        ShowUI(false);

        // Returns to the stage map or the world area map, and passes the map's type ID so that map
        // opens on the matching view.
        if (!UIManager.UseStageMap)
        {
            UIManager.WorldAreaUI.SetData(AreaID, MapInfoData.TypeID);
            UIManager.ShowUI("WorldAreaUI", true);
        }
        else
        {
            UIManager.StageMapUI.SetData(StageID, MapInfoData.TypeID, -1);
            UIManager.ShowUI("StageMapUI", true);
        }
    }

    public override bool SetData(int areaID, int stageID, int mapID)
    {
        // OnPause is cleared and FightPosArr is dropped before FreshData runs, so a new map starts
        // unpaused and FreshData only sets FightPosArr from saved fight data.
        InitUI();

        AreaID = areaID;
        StageID = stageID;
        MapID = mapID;

        OnPause = false;
        FightPosArr = null;

        return FreshData();
    }

    public new virtual bool FreshData()
    {
        // The save array is read by fixed index: 0 holds the fight state, 1 holds player values
        // and 5 holds story data, whose entry 8 holds the saved formation and per-card fight data.
        var saveArr = UIManager.PlayerNet.SaveArr;
        UnityScript.Lang.Array stateArr = AsArray(saveArr[0]);
        UnityScript.Lang.Array playerArr = AsArray(saveArr[1]);
        UnityScript.Lang.Array storyArr = AsArray(saveArr[5]);
        UnityScript.Lang.Array story0 = AsArray(storyArr[0]), story1 = AsArray(storyArr[1]),
            story2 = AsArray(storyArr[2]), story3 = AsArray(storyArr[3]), story4 = AsArray(storyArr[4]);
        int index = 0;
        UnityScript.Lang.Array fightArr = AsArray(storyArr[8]);

        FightDataDict = new System.Collections.Generic.Dictionary<int, UnityScript.Lang.Array>();
        // Saved fight data is used only when the entry has at least three elements. Its element 0
        // holds the slot formation at [1], and element 1 holds a list of [cardID, data] pairs.
        if (fightArr != null && fightArr.length >= 3)
        {
            var posData = AsArray(fightArr[0]);
            if (posData != null && posData.length >= 2)
                FightPosArr = AsArray(posData[1]);
            FightDataArr = AsArray(fightArr[1]);
            index = 0;
            for (; index < FightDataArr.length; index++)
            {
                var entry = AsArray(FightDataArr[index]);
                var cardID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(entry[0]);
                UnityScript.Lang.Array cardData = AsArray(entry[1]);
                // Dictionary.Add throws if the same card ID appears twice in the saved list.
                FightDataDict.Add(cardID, cardData);
            }
        }

        var stateMapID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(stateArr[1]);
        var stateNodeID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(stateArr[2]);
        var stateValue3 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(stateArr[3]);
        var stateValue4 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(stateArr[4]);
        // A fight counts as in progress only when state value 3 or 4 is non-negative and the saved
        // map and node IDs are both non-negative.
        var inFight = (stateValue3 >= 0 || stateValue4 >= 0) && stateMapID >= 0 && stateNodeID >= 0;
        NowNodeID = 0;

        if (!inFight)
        {
            // Without a saved fight, a negative area or map ID makes SetData return false before
            // any widget is updated.
            if (AreaID < 0 || MapID < 0)
                return false;
            MapInfoData = UIManager.PlayerPackData.GetMapInfo(MapID);
            NowNodeID = MapInfoData.StartID;
            // With AllWaitTime 3 this sets StartWaitTime to -4. Elapsed time is then at least 4
            // and the remainder at most -1, so the next unpaused FreshWaitInfo starts the fight at
            // once.
            StartWaitTime = -AllWaitTime - 1;
        }
        else
        {
            MapID = stateMapID;
            MapInfoData = UIManager.PlayerPackData.GetMapInfo(MapID);
            AreaID = MapInfoData.AreaID;
            StageID = MapInfoData.StageID;
            // A resumed fight continues at the node after the saved one, and a full countdown
            // starts.
            NowNodeID = stateNodeID + 1;
            StartWait();
        }

        // The card slot area is shown only while a fight is in progress.
        CardPosObject.SetActive(inFight);
        int maxID = MapInfoData.MaxID;
        TargetID = maxID - 1;
        if (NowNodeID > TargetID || NowNodeID < 0) NowNodeID = 0;
        NowMapStar = 0;

        var record = UIManager.PlayerPackData.GetRecordData(MapID);
        if (record != null) NowMapStar = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(record[1]);

        var mapInfoManager = UIManager.PlayerPackData.MapInfoManager;
        var bonusCount = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(playerArr[24]);
        // The bonus choice replaces the Next button only during a fight in which player value 24
        // is positive.
        if (inFight && bonusCount > 0)
        {
            FightBonusObject.SetActive(true);
            FightNextButton.SetShow(false);
        }
        else
        {
            FightBonusObject.SetActive(false);
            FightNextButton.SetShow(true);
        }

        // Two nodes share one info object. For example, NowNodeID 3 gives CeilToInt(1.5) = 2, so
        // only the third object is active, and node 0 uses the first.
        var statIndex = Mathf.CeilToInt(0.5f * NowNodeID);
        index = 0;
        for (; index < FightMapStatObjectNum; index++)
        {
            var active = index == statIndex;
            if (FightMapStatObject[index])
                FightMapStatObject[index].SetActive(active);
        }

        // The countdown label and the slots are refreshed right away, so a fight that has already
        // expired can start from inside SetData.
        FreshWaitInfo();
        FreshCardPosData();

        return true;
    }


    public override UnityScript.Lang.Array GetBattlePackArr()
    {
        return GetBattlePackArr(false);
    }

    public override UnityScript.Lang.Array GetBattlePackArr(bool fresh)
    {
        UnityScript.Lang.Array packArr;

        // Without saved fight data, the player's normal battle pack is used. Otherwise the cached
        // pack is returned unless a fresh one is asked for or the cache is empty.
        if (FightPosArr == null || FightDataArr == null)
            packArr = UIManager.PlayerPackData.BattleCardPackArr;
        else if (!fresh && SavePackData != null && SavePackData.length > 0)
            packArr = SavePackData;
        else
        {
            var newArr = new UnityScript.Lang.Array();
            // Index 0 stays null, so slot N of the pack is at index N, the same as FightPosArr.
            newArr.push(null);
            var pos = 1;

            for (pos = 1; pos <= 6; pos++)
            {
                var cardID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(FightPosArr[pos]);
                // Each slot's card ID is turned into that card's pack entry, and entry N is the
                // card for slot N.
                var cardPack = UIManager.PlayerPackData.GetCardPackDataFromID(cardID);
                newArr.push(cardPack);
            }

            SavePackData = newArr;
            packArr = newArr;
        }

        return packArr;
    }

    public override void FreshCardPosData()
    {
        // The pack is always rebuilt here, so a formation changed by a swap is read again and
        // SavePackData is replaced.
        var packArr = GetBattlePackArr(true);
        if (packArr == null)
            return;

        var leadershipText = UIManager.PlayerPackData.Leadership + "/" + UIManager.PlayerPackData.CommonLeadership;
        if (UIManager.PlayerPackData.MaxLeadership > UIManager.PlayerPackData.CommonLeadership)
            leadershipText += " (" + UIManager.PlayerPackData.MaxLeadership + ")";

        var leadershipPercent = UIManager.PlayerPackData.LeadershipStat / 100;
        if (leadershipPercent >= 99) leadershipPercent = 100;
        if (leadershipPercent <= 1) leadershipPercent = 0;
        var percentText = leadershipPercent + "%";
        var personValue = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UIManager.PlayerNet.PersonDataArr[20]);
        var pos = 1;

        for (pos = 1; pos <= 6; pos++)
        {
            // A slot's pack entry holds card data at [0] and card info at [1]; an empty slot
            // leaves both null and every stat at -1.
            UnityScript.Lang.Array cardPack = AsArray(packArr[pos]);
            UnityScript.Lang.Array cardData = null;
            CardInfoContent cardInfo = null;

            if (cardPack != null)
            {
                cardData = AsArray(cardPack[0]);
                object infoValue = cardPack[1];
                if (!(infoValue is CardInfoContent))
                    infoValue = Boo.Lang.Runtime.RuntimeServices.Coerce(infoValue, typeof(CardInfoContent));
                cardInfo = (CardInfoContent)infoValue;
            }

            int cardInfoID = -1, cardID = -1, hpValue = -1, spValue = -1, levelIndex = -1, hpMax = -1, spMax = -1, extraValue = -1;
            if (cardInfo != null) cardInfoID = cardInfo.ID;

            if (cardData != null)
            {
                UnityScript.Lang.Array cardAddData = AsArray(cardData[9]);
                if (cardAddData != null)
                {
                    // The card ID is read from element 9 of the card's data entry 9, and it is the
                    // key into FightDataDict.
                    cardID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardAddData[9]);
                    if (FightDataArr != null && FightDataDict.ContainsKey(cardID))
                    {
                        UnityScript.Lang.Array fightData = FightDataDict[cardID];
                        // Fight data entries hold current HP at 1, current SP at 2, the level
                        // marker index at 3, maximum HP at 4 and maximum SP at 5.
                        hpValue = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(fightData[1]);
                        spValue = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(fightData[2]);
                        levelIndex = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(fightData[3]);
                        hpMax = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(fightData[4]);
                        spMax = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(fightData[5]);
                        extraValue = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(fightData[6]);
                    }
                }
            }

            UIManager.SetCompValue(-1, cardInfoID, 0, CardPosButtonList[pos - 1], "CardInfoButtonTexture", true);
            if (CardPosInfoList[pos - 1] != null)
                if (cardPack != null)
                    CardPosInfoList[pos - 1].SetData(cardPack, UIManager, "CARD", false);
                else
                    CardPosInfoList[pos - 1].InitData(UIManager);

            float rate;

            // Each refresh moves the button back to its saved home position and restores its base
            // depths, which clears any drag or raised state.
            var buttonTransform = CardPosButtonList[pos - 1].Button.gameObject.transform;
            var position = buttonTransform.localPosition;
            position.x = CardPosButtonPosition[pos - 1].x;
            buttonTransform.localPosition = position;
            position = buttonTransform.localPosition;
            position.y = CardPosButtonPosition[pos - 1].y;
            buttonTransform.localPosition = position;

            CardPosButtonList[pos - 1].NormalTex.depth = (int)CardPosButtonDepth[pos - 1].x;
            CardPosButtonList[pos - 1].NormalObject.transform.Find("Frame")
                .GetComponent<UITexture>().depth = (int)CardPosButtonDepth[pos - 1].y;

            rate = 1f;

            // A bar is shown only when the slot has a card and both the current and maximum values
            // are positive. For example, HP 30 of 120 sets the slider to 0.25.
            if (CardHPSlider[pos - 1])
                CardHPSlider[pos - 1].gameObject.SetActive(hpMax > 0 && hpValue > 0 && cardPack != null);
            if (hpMax > 0 && hpValue > 0)
            {
                rate = 1f * hpValue / hpMax;
                UIManager.SetCompValue(0, rate, true, CardHPSlider[pos - 1], "UISlider", true);
            }

            if (CardSPSlider[pos - 1])
                CardSPSlider[pos - 1].gameObject.SetActive(spMax > 0 && spValue > 0 && cardPack != null);
            if (spMax > 0 && spValue > 0)
            {
                rate = 1f * spValue / spMax;
                UIManager.SetCompValue(0, rate, true, CardSPSlider[pos - 1], "UISlider", true);
            }

            int level;

            // Only the marker that matches levelIndex is active, so a card without fight data (-1)
            // shows no level marker.
            for (level = 0; level < 6; level++)
                if (CardLevelObject[pos - 1, level])
                    CardLevelObject[pos - 1, level].SetActive(level == levelIndex);
        }
    }

    public override void OnPosButton(GameObject button)
    {
        var name = button.gameObject.name;
        var pos = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(12));
    }


    public override void OnDrag(GameObject obj, Vector2 delta)
    {
        var name = obj.name;
        // The first 13 characters are "CardPos Btn 0", so the rest of the name is the one-based
        // slot digit; for example "CardPos Btn 04" gives slot 4.
        var pos = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(13));
        OnButtonNum = pos - 1;
        var packArr = GetBattlePackArr();
        // Only an empty slot is held at its home position during a drag.
        if (packArr == null || packArr[pos] == null)
        {
            var buttonTransform = CardPosButtonList[OnButtonNum].Button.gameObject.transform;
            var position = buttonTransform.localPosition;
            position.x = CardPosButtonPosition[OnButtonNum].x;
            buttonTransform.localPosition = position;
            position = buttonTransform.localPosition;
            position.y = CardPosButtonPosition[OnButtonNum].y;
            buttonTransform.localPosition = position;
        }
    }


    public override void OnPress(GameObject obj, bool ispressed)
    {
        var name = obj.name;
        var pos = UnityScript.Lang.UnityBuiltins.parseInt(name.Substring(13));
        OnButtonNum = pos - 1;
        var packArr = GetBattlePackArr();
        // Pressing a slot that holds a card raises its texture and frame depth by 4, so it draws
        // above its neighbours while held.
        if (ispressed && packArr != null && packArr[pos] != null)
        {
            OnMove = true;
            CardPosButtonList[OnButtonNum].NormalTex.depth =
                (int)(CardPosButtonDepth[OnButtonNum].x + 4);
            CardPosButtonList[OnButtonNum].NormalObject.transform.Find("Frame")
                .GetComponent<UITexture>().depth = (int)(CardPosButtonDepth[OnButtonNum].y + 4);
        }

        if (!ispressed && OnButtonNum >= 0)
        {
            OnMove = false;
            // On release, a successful swap returns at once, because the swap path redraws the
            // slots itself. Otherwise the button goes back home and its depth is restored.
            if (CheckChange(pos, (int)obj.transform.localPosition.x, (int)obj.transform.localPosition.y)) return;
            var buttonTransform = CardPosButtonList[OnButtonNum].Button.gameObject.transform;
            var position = buttonTransform.localPosition;
            position.x = CardPosButtonPosition[OnButtonNum].x;
            buttonTransform.localPosition = position;
            position = buttonTransform.localPosition;
            position.y = CardPosButtonPosition[OnButtonNum].y;
            buttonTransform.localPosition = position;
            CardPosButtonList[OnButtonNum].NormalTex.depth =
                (int)CardPosButtonDepth[OnButtonNum].x;
            CardPosButtonList[OnButtonNum].NormalObject.transform.Find("Frame")
                .GetComponent<UITexture>().depth = (int)CardPosButtonDepth[OnButtonNum].y;
        }
    }


    public override bool CheckChange(int onpos, int x, int y)
    {
        var pos = 0;
        pos = 1;
        for (; pos <= 6; pos++)
        {
            if (pos == onpos) continue;
            var diffX = (int)(CardPosButtonPosition[pos - 1].x - x);
            var diffY = (int)(CardPosButtonPosition[pos - 1].y - y);
            // A drop counts as hitting another slot when it lands less than 60 units from that
            // slot's home on both axes. For example, a drop at (140, -30) hits a home of (100, 0)
            // because the differences are -40 and 30. The first matching slot, in order 1 to 6,
            // wins.
            if (diffX < 60 && diffX > -60 && diffY < 60 && diffY > -60)
            {
                var packArr = GetBattlePackArr();
                if (packArr == null) return false;
                UnityScript.Lang.Array movedData = AsArray(packArr[onpos]), targetData = AsArray(packArr[pos]);
                // A card can be dropped onto an empty slot, but dragging from an empty slot never
                // swaps.
                if (movedData == null) return false;

                if (FightPosArr == null || FightDataArr == null)
                {
                    // The normal formation is changed through the server after the manager
                    // approves the action. True is returned as soon as the request starts, before
                    // its result is known.
                    if (!UIManager.CheckAction("ChangePosCard", pos)) return false;
                    StartCoroutine_Auto(GoChangePos(onpos, movedData, pos, targetData));
                }
                else
                {
                    var movedID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(FightPosArr[onpos]);
                    var targetID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(FightPosArr[pos]);
                    // During a saved fight the two card IDs are swapped only in FightPosArr, and
                    // the slots are redrawn from the rebuilt pack.
                    FightPosArr[onpos] = targetID;
                    FightPosArr[pos] = movedID;
                    FreshCardPosData();
                }

                return true;
            }
        }

        return false;
    }

    public override IEnumerator GoChangePos(int pos1, UnityScript.Lang.Array data1, int pos2,
        UnityScript.Lang.Array data2)
    {
        var cardData1 = AsArray(data1[0]);
        // Each pack entry gives the card number at [2] and the card ID at [0][9][9]. An empty
        // target slot leaves both values at -1.
        var cardNum1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data1[2]);
        var cardAddData1 = AsArray(cardData1[9]);
        var cardID1 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardAddData1[9]);
        var cardNum2 = -1;
        var cardID2 = -1;
        if (data2 != null)
        {
            var cardData2 = AsArray(data2[0]);
            cardNum2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(data2[2]);
            var cardAddData2 = AsArray(cardData2[9]);
            cardID2 = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(cardAddData2[9]);
        }


        yield return StartCoroutine(UIManager.PlayerNet.DoCardChangePos(cardNum2, cardNum1, pos2, -1, cardID1));

        // An error message is shown when the request fails. Refresh runs either way, so the slots
        // always show the current pack.
        if (UIManager.PlayerNet.GetPackStat(true) != PackStatEnum.PACK_STAT_SUCCESS)
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS);

        Refresh();
    }

    public override void DoBonusFight()
    {
        // Type 1 requests the bonus fight and type 0 the normal next fight; DoFight passes type >
        // 0 to the server.
        StartCoroutine_Auto(DoFight(1));
    }

    public override void DoNextFight()
    {
        StartCoroutine_Auto(DoFight(0));
    }

    public override void SetWaiting(bool wait)
    {
        if (FightNextLabel) FightNextLabel.gameObject.SetActive(!wait);
        if (FightNextButton != null) FightNextButton.SetShow(!wait);
        if (FightBonusObject) FightBonusObject.SetActive(!wait);
    }

    public override IEnumerator DoFight(int type)
    {
        // Set before any check. If a check below stops the fight, the flag stays set, so Update
        // stops the countdown until ShowUI(true) clears it.
        OnBattleRequest = true;
        var fightFlag = true;
        var saveArr = UIManager.PlayerNet.SaveArr;
        UnityScript.Lang.Array stateArr = AsArray(saveArr[0]);
        UnityScript.Lang.Array playerArr = AsArray(saveArr[1]);
        UnityScript.Lang.Array storyArr = AsArray(saveArr[5]);

        // The request is sent only if the leadership check passes and the battle formation is not
        // empty.
        if (!UIManager.PlayerPackData.CheckLeadrship(false))
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP);
            yield break;
        }

        if (UIManager.CheckBattleEmpty(true))
            yield break;

        // The map and node are recorded on the manager before the request, together with map type
        // -1 and the waiting flag.
        UIManager.OnBattleMapID = MapID;
        UIManager.OnBattleNodeID = NowNodeID;
        UIManager.OnBattleMapType = -1;
        UIManager.OnBattleEnterWaiting = true;
        UIManager.InvokeUI("WaitingUI");
        UIManager.WaitingUI.ShowLabel(false);
        SetWaiting(true);

        // The intro film is asked for when the map has no star yet, or when the guide forces films
        // on.
        yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(TargetID, MapID, false,
            NowMapStar < 1 || UIManager.GuideUI.SetAlwaysShowFilm > 0, fightFlag, type > 0, FightPosArr));

        var started = false;

        // The battle counts as started only when the request succeeded, post result 0 is at least
        // 0, and saved command state 0 is non-negative.
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            var postResult = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UIManager.PlayerNet.PostData[0]);
            if (postResult > -1)
            {
                var cmdStat = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UIManager.PlayerNet.SaveCmdStat[0]);
                if (cmdStat >= 0)
                    started = true;
            }
        }

        // Any failure ends the battle state and goes back to the area or stage map, just like
        // GoArea.
        if (!started)
        {
            UIManager.BattleEnd();
            ShowUI(false);

            if (!UIManager.UseStageMap)
            {
                UIManager.WorldAreaUI.SetData(AreaID, MapInfoData.TypeID);
                UIManager.ShowUI("WorldAreaUI", true);
            }
            else
            {
                UIManager.StageMapUI.SetData(StageID, MapInfoData.TypeID, -1);
                UIManager.ShowUI("StageMapUI", true);
            }
        }
    }

    public override void StartWait()
    {
        StartWaitTime = Time.time;
    }

    public override void FreshWaitInfo()
    {
        // The label and fade overlay are toggled only when their visibility no longer matches the
        // pause state: they are hidden while paused and shown when running.
        if (FightNextLabel.gameObject.activeSelf == OnPause)
        {
            FightNextLabel.gameObject.SetActive(!OnPause);
            if (CardPosFadeObject) CardPosFadeObject.SetActive(!OnPause);
        }

        if (OnPause)
            return;

        var now = Time.time;
        // Elapsed time is rounded down to whole seconds. For example, with AllWaitTime 3 and a
        // start at 10.0, the time 12.4 shows 1, the time 13.5 shows 0, and from 14.0 the remainder
        // is negative, so the fight starts.
        var elapsed = Mathf.FloorToInt(now - StartWaitTime);

        var remain = AllWaitTime - elapsed;

        if (remain < 0)
        {
            remain = 0;
            // DoNextFight sets OnBattleRequest before its first yield, so Update stops calling
            // this method after it fires.
            DoNextFight();
        }

        UIManager.SetCompValue("", "" + remain, true, FightNextLabel, "UILabel", true);
    }


    public override void OnFightBonus(GameObject button)
    {
        DoBonusFight();
    }

    public override void OnFightPause(GameObject button)
    {
        OnPause = !OnPause;
        // Unpausing restarts the full countdown instead of continuing from where it stopped.
        if (!OnPause) StartWait();
    }

    public override void OnFightNext(GameObject button)
    {
        DoNextFight();
    }

    public override void ShowUI(bool active)
    {
        // Showing the screen clears OnBattleRequest, which lets Update run the countdown again,
        // and hides the DownUI screen.
        if (active)
            OnBattleRequest = false;
        InitUI();
        if (active) UIManager.ShowUI("DownUI", false);
        CheckUI(active);
    }

    void BindEvent()
    {
        FightPauseButton.InitButton(OnFightPause);
        FightNextButton.InitButton(OnFightNext);
        FightBonusOKButton.InitButton(OnFightBonus);
        // Cancelling the bonus still moves on to the normal next fight.
        FightBonusCancelButton.InitButton(OnFightNext);
    }


    public override void Start()
    {
        var self = this;
        // SetObject must run first, because it creates the buttons that BindEvent binds.
        self.SetObject();
        self.BindEvent();
    }

    // Update is called once per frame
    public override void Update()
    {
        // The countdown runs only while the screen is shown and no battle request is pending.
        if (!OnBattleRequest && CheckShow())
            FreshWaitInfo();
    }
}
