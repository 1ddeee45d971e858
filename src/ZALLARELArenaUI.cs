/*
 * Drives the arena screen, which has three tabs sharing one paged view: the challenge list, the
 * ranking list and an exchange shop, chosen by ShowType 0, 1 or 2. Start finds the UI objects
 * (SetObject) and then wires their buttons (BindEvent), so the row arrays exist before handlers
 * are attached. SetData fetches battle data and both enemy lists, copying each list from
 * PlayerNet.EnemyArr in turn. FreshData then redraws the current page together with the rank,
 * gift, attempt-counter and honour header. A fight goes OnFight, DoFight, FightResult, BattleEnd
 * and GetNetData, then the result popup, whose close hands control back to the UI manager.
 */
using System;
using System.Collections;

[System.Serializable]
public class ZALLARELArenaUI : ZALLARELBaseUI
{
    public string UIObjectName = "Arena List UI";
    /// <summary>
    /// Minimum value of PersonDataArr[8] that OnFight requires before it starts DoFight.
    /// </summary>
    public int CostAction = 5;

    [System.NonSerialized]
    public UnityEngine.GameObject PageObject;
    [System.NonSerialized]
    public ZALLARELButtonUI PageUpButton;
    [System.NonSerialized]
    public ZALLARELButtonUI PageDownButton;
    [System.NonSerialized]
    public UILabel PageLabel;
    [System.NonSerialized]
    public int NowPageNum = 1;
    [System.NonSerialized]
    public int MaxPageNum = 1;

    /// <summary>
    /// Rows per page in both enemy lists; SetObject builds exactly this many EnemyItem rows for
    /// each list.
    /// </summary>
    public int ItemNumMax = 5;
    [System.NonSerialized]
    public EnemyItem[] ArenaListItemList;
    [System.NonSerialized]
    public EnemyItem[] RankListItemList;

    [System.NonSerialized]
    public UnityEngine.GameObject AddContentObject;
    [System.NonSerialized]
    public UnityEngine.GameObject ArenaListObject;
    [System.NonSerialized]
    public UnityEngine.GameObject RankListObject;
    [System.NonSerialized]
    public UnityEngine.GameObject ItemListObject;
    [System.NonSerialized]
    public ZALLARELButtonUI ArenaListButton;
    [System.NonSerialized]
    public UnityEngine.GameObject ArenaListFront;
    [System.NonSerialized]
    public ZALLARELButtonUI RankListButton;
    [System.NonSerialized]
    public UnityEngine.GameObject RankListFront;
    [System.NonSerialized]
    public ZALLARELButtonUI ItemListButton;
    [System.NonSerialized]
    public UnityEngine.GameObject ItemListFront;
    [System.NonSerialized]
    public UILabel RankLabel;
    [System.NonSerialized]
    public UILabel BattleScoreLabel;
    [System.NonSerialized]
    public UILabel GiftTimeLabel;
    [System.NonSerialized]
    public UILabel UseNumLabel;
    [System.NonSerialized]
    public ZALLARELButtonUI GetGiftButton;
    [System.NonSerialized]
    public UILabel BuyNumLabel;
    [System.NonSerialized]
    public UILabel BuyCostLabel;
    [System.NonSerialized]
    public ZALLARELButtonUI BuyButton;

    [System.NonSerialized]
    public UnityEngine.GameObject ResultObject;
    [System.NonSerialized]
    public UnityEngine.GameObject WinObject;
    [System.NonSerialized]
    public UnityEngine.GameObject LoseObject;
    [System.NonSerialized]
    public ZALLARELButtonUI ResultCloseButton;
    [System.NonSerialized]
    public UILabel ResultExpLabel;
    [System.NonSerialized]
    public UILabel ResultMoneyLabel;

    /// <summary>
    /// Counter that supplies the buy cost and ID; SetData fetches it from the counter manager when
    /// it is null or its ID is negative.
    /// </summary>
    public CounterInfo ArenaCounterInfo = null;
    //兑换
    public int GambleStartID = 6;
    public int GambleEndID = 12;
    /// <summary>
    /// Shop rows per exchange page, and the number of ShopItem rows SetObject builds.
    /// </summary>
    public int GambleItemNumMax = 3;
    [System.NonSerialized]
    public ShopItem[] GambleItemList;
    public GambleDataInfo GambleInfo = null;

    [System.NonSerialized]
    public UnityEngine.GameObject GambleResultObject;
    [System.NonSerialized]
    public ZALLARELButtonUI GambleResultCloseButton;
    /// <summary>
    /// Number of reward slots in the gamble result panel; rewards beyond this count are not drawn.
    /// </summary>
    public int ItemPicTexMaxNum = 10;
    [System.NonSerialized]
    public UITexture[] ItemPicTex;
    [System.NonSerialized]
    public UILabel[] ItemNameLabel;
    [System.NonSerialized]
    public UILabel[] ItemValueLabel;
    [System.NonSerialized]
    public ZALLARELCardInfo CardShowDataInfo;
    [System.NonSerialized]
    public ZALLARELButtonUI GambleCardButton;

    //校场
    public UnityScript.Lang.Array EnemyListArr;
    public UnityScript.Lang.Array TopListArr;
    /// <summary>
    /// Player's arena rank, taken from the type-1 entry of PlayerNet.BattleArr in FreshData; it
    /// stays -1 when no such entry exists.
    /// </summary>
    public int NowRank = -1;
    /// <summary>
    /// Set by DoFight once a battle is started.
    /// </summary>
    public bool OnBattleFight = false;

    [System.NonSerialized]
    public BattleCore Battle;

    /// <summary>
    /// Active tab: 0 challenge list, 1 ranking list, 2 exchange shop. Paging and refreshes redraw
    /// this tab.
    /// </summary>
    public int ShowType = 0;
    /// <summary>
    /// Drag distance accumulated by OnDrag since the last press, read on release by OnPress to
    /// decide on a page turn.
    /// </summary>
    public UnityEngine.Vector2 DragPosition;

    [Serializable]
    public class EnemyItem
    {
        public UnityEngine.GameObject RootObject;
        public UITexture HeadTex;
        public UILabel EnemyRank;
        public UILabel EnemyName;
        public UILabel EnemyInfo;
        public UILabel EnemyLV;
        public UILabel EnemyVIP;
        public ZALLARELButtonUI FightBtn;
        public UnityEngine.GameObject[] GroupObject;
        public UITexture[] GroupHeadTex;
        public UILabel[] GroupLV;
        public ZALLARELStarUI[] GroupStar;
        public EnemyItem() { }
        /// <summary>
        /// Looks up the row root first, because SetData shows or hides the whole row through
        /// RootObject.
        /// </summary>
        public EnemyItem(ZALLARELBaseUIManager UIManager, UnityEngine.GameObject UIObject, string RootName)
        {
            RootObject = UIManager.FindUIObject(UIObject, RootName);
            SetObject(UIObject, RootName, UIManager);
        }
        /// <summary>
        /// Every child path is built from RootName, so RootName must end with a slash, as the
        /// "Element 0N/" paths from SetObject do.
        /// </summary>
        public virtual void SetObject(UnityEngine.GameObject UIObject, string RootName, ZALLARELBaseUIManager UIManager)
        {
            HeadTex = (UITexture)UIManager.FindUIComponent(UIObject, RootName + "Head Tex", "UITexture");
            EnemyRank = (UILabel)UIManager.FindUIComponent(UIObject, RootName + "Rank Label", "UILabel");
            EnemyName = (UILabel)UIManager.FindUIComponent(UIObject, RootName + "Name Label", "UILabel");
            EnemyInfo = (UILabel)UIManager.FindUIComponent(UIObject, RootName + "Info Label", "UILabel");
            EnemyLV = (UILabel)UIManager.FindUIComponent(UIObject, RootName + "LV Label", "UILabel");
            EnemyVIP = (UILabel)UIManager.FindUIComponent(UIObject, RootName + "VIP Label", "UILabel");
            FightBtn = new ZALLARELButtonUI(UIManager, UIObject, RootName + "Fight Btn");
            // Six team slots are fixed, and the loop below names them Head 01 to Head 06.
            GroupObject = new UnityEngine.GameObject[6];
            GroupHeadTex = new UITexture[6];
            GroupLV = new UILabel[6];
            GroupStar = new ZALLARELStarUI[6];
            int I = 0;
            for (I = 1; I <= 6; I++)
            {
                string DefaultName = RootName + "Enemy List/Head 0" + I + "/";
                GroupObject[I - 1] = UIManager.FindUIObject(UIObject, DefaultName);
                GroupHeadTex[I - 1] = (UITexture)UIManager.FindUIComponent(UIObject, DefaultName + "Normal", "UITexture");
                GroupLV[I - 1] = (UILabel)UIManager.FindUIComponent(UIObject, DefaultName + "LV Label", "UILabel");
                GroupStar[I - 1] = new ZALLARELStarUI(UIManager, null, DefaultName + "Star");
            }
        }
        /// <summary>
        /// A null item hides the row, which is how FreshData clears rows past the end of the list.
        /// Otherwise item fields are read by position: 1 name, 2 level, 3 VIP, 5 battle score, 11
        /// rank, 12 team array, and an optional 13 that overrides the shown name.
        /// </summary>
        public virtual void SetData(ZALLARELBaseUIManager UIManager, UnityScript.Lang.Array item)
        {
            if (item == null)
                RootObject.SetActive(false);
            else
            {
                RootObject.SetActive(true);
                string Name = (string)item[1];
                int rank = (int)item[11];
                int lv = (int)item[2];
                int vip = (int)item[3];
                int card_lv = (int)item[4];
                int score = (int)item[5];
                UnityScript.Lang.Array groupArr = (UnityScript.Lang.Array)item[12];
                string Name2 = Name;
                // The override read sits in a try block, so a missing, non-string or failing
                // item[13] leaves the name from item[1].
                if (item.length >= 13)
                {
                    try
                    {
                        string tName = (string)item[13];
                        if (tName.Length > 0)
                            Name2 = tName;
                    }
                    catch (Exception)
                    {
                    }
                }
                UIManager.SetCompValue("", rank, true, EnemyRank, "UILabel", true);
                UIManager.SetCompValue("", Name2, true, EnemyName, "UILabel", true);
                UIManager.SetCompValue("", "" + lv, true, EnemyLV, "UILabel", true);
                UIManager.SetCompValue("", "VIP" + vip, true, EnemyVIP, "UILabel", true);
                UIManager.SetCompValue("", "战斗力：" + score, true, EnemyInfo, "UILabel", true);
                // All six slots are hidden first, so slots that no card fills stay hidden. Each
                // card is then placed by its camp, not by its position in the team array.
                if (groupArr != null)
                {
                    int J = 0;
                    int L = groupArr.length;
                    for (J = 1; J <= 6; J++)
                    {
                        if (GroupObject[J - 1])
                            GroupObject[J - 1].SetActive(false);
                    }
                    for (J = 0; J < L; J++)
                    {
                        UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)groupArr[J];
                        int cardid = (int)cardData[0];
                        int cardlv = (int)cardData[1];
                        int cardcamp = (int)cardData[6];
                        // Camps 7..12 fold onto slots 1..6. For example camp 8 becomes 2 and fills
                        // slot index 1, while camp 13 becomes 7 and is skipped by the range check.
                        if (cardcamp > 6)
                            cardcamp -= 6;
                        if (cardcamp < 1 || cardcamp > 6)
                            continue;
                        // When the card ID is not found, the star count stays 0.
                        CardInfoContent cardInfo = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(cardid);
                        int cardstar = 0;
                        if (cardInfo != null)
                            cardstar = cardInfo.Star;
                        GroupObject[cardcamp - 1].SetActive(true);
                        UIManager.SetUICardTex(GroupHeadTex[cardcamp - 1], cardid, 2);
                        UIManager.SetCompValue("", "" + cardlv, true, GroupLV[cardcamp - 1], "UILabel", true);
                        GroupStar[cardcamp - 1].SetStarNum(cardstar);
                    }
                }
                FightBtn.SetShow(true);
            }
        }
    }
    /// <summary>
    /// Order matters. Both list fetches leave their rows in the same PlayerNet.EnemyArr, so each
    /// list field is nulled before its fetch and FreshData copies it right after, before the next
    /// fetch replaces the buffer. If a fetch fails the coroutine stops before the back button is
    /// bound and the screen is shown.
    /// </summary>
    public new virtual IEnumerator SetData()
    {
        InitUI();
        this.CloseGambleResult(null);
        this.OnPressCard(null);
        // Also fills ArenaCounterInfo here, because FreshData dereferences it without a null
        // check.
        if (ArenaCounterInfo == null || ArenaCounterInfo.ID < 0)
            ArenaCounterInfo = UIManager.PlayerPackData.CounterInfoManager.GetCounter("BATTLE", 3);
        NowPageNum = 1;
        NowRank = -1;
        ShowType = 0;
        yield return StartCoroutine(UIManager.PlayerNet.DoGetBattleData());
        EnemyListArr = null;
        yield return StartCoroutine(UIManager.PlayerNet.DoGetArenaEnemyList(false));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
            FreshData(0);
        else
            yield break;
        TopListArr = null;
        yield return StartCoroutine(UIManager.PlayerNet.DoGetArenaEnemyList(true));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
            FreshData(1);
        else
            yield break;
        // Runs only after both lists loaded; GoArena then switches to the challenge tab and
        // redraws page 1.
        UIManager.BindBackBtn(this, GoHide);
        UIManager.ShowUI("ArenaUI", true);
        GoArena(null);
    }
    /// <summary>
    /// Hides the arena, restarts the main page's SetData coroutine, then shows it. TopUI is
    /// refreshed only when it exists.
    /// </summary>
    public override void GoHide(UnityEngine.GameObject button)
    {
        UIManager.ShowUI("ArenaUI", false);
        StartCoroutine_Auto(UIManager.MainPageUI.SetData());
        UIManager.ShowUI("MainPageUI", true);
        if (UIManager.TopUI)
            UIManager.TopUI.CheckType(true);
    }
    /// <summary>
    /// Fields already set, for example assigned in the inspector, are kept by the null checks. The
    /// row arrays, page buttons and header labels are rebuilt on every call. The UI is shown at the
    /// start and hidden again at the end.
    /// </summary>
    private void SetObject()
    {
        // Falls back to the manager component on the scene object named "Data Logic Root" when
        // none is assigned.
        if (UIManager == null)
            this.UIManager = UnityEngine.GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null)
            this.UIObject = UIManager.FindTopObject(this.UIObjectName);
        this.ShowUI(true);
        this.PanelName = "Arena List UI Panel/";
        if (PanelObject == null)
            this.PanelObject = UIManager.FindUIObject(this.UIObject, this.PanelName);
        string ControlRoot = this.PanelName + "Control/";
        string TopRoot = this.PanelName + "Add Content/";
        string content_1 = this.PanelName + "Content 01/";
        if (ArenaListObject == null)
            this.ArenaListObject = UIManager.FindUIObject(UIObject, content_1);
        if (ArenaListFront == null)
            ArenaListFront = UIManager.FindUIObject(UIObject, this.PanelName + "Background/Arena List 01");
        if (ArenaListButton == null)
            ArenaListButton = new ZALLARELButtonUI(UIManager, UIObject, this.PanelName + "Background/Arena List 02");
        // Rows are named "Element 01", "Element 02" and so on; OnFight and GoGamble parse the
        // digits back out of these names.
        ArenaListItemList = new EnemyItem[ItemNumMax];
        int I = 1;
        for (I = 1; I <= ItemNumMax; I++)
            ArenaListItemList[I - 1] = new EnemyItem(UIManager, UIObject, content_1 + "Element 0" + I + "/");

        string content_2 = this.PanelName + "Content 02/";
        if (RankListObject == null)
            this.RankListObject = UIManager.FindUIObject(UIObject, content_2);
        if (RankListFront == null)
            RankListFront = UIManager.FindUIObject(UIObject, this.PanelName + "Background/Ranking List 01");
        if (RankListButton == null)
            RankListButton = new ZALLARELButtonUI(UIManager, UIObject, this.PanelName + "Background/Ranking List 02");
        RankListItemList = new EnemyItem[ItemNumMax];
        for (I = 1; I <= ItemNumMax; I++)
            RankListItemList[I - 1] = new EnemyItem(UIManager, UIObject, content_2 + "Element 0" + I + "/");

        string content_3 = this.PanelName + "Content 03/";
        if (ItemListObject == null)
            ItemListObject = UIManager.FindUIObject(UIObject, content_3);
        if (ItemListFront == null)
            ItemListFront = UIManager.FindUIObject(UIObject, this.PanelName + "Background/Exchange List 01");
        if (ItemListButton == null)
            ItemListButton = new ZALLARELButtonUI(UIManager, UIObject, this.PanelName + "Background/Exchange List 02");
        GambleItemList = new ShopItem[GambleItemNumMax];
        // From 10 on the name drops the leading zero, so names stay two digits, for example
        // "Element 09" and "Element 10".
        for (I = 1; I <= GambleItemNumMax; I++)
        {
            if (I < 10)
                GambleItemList[I - 1] = new ShopItem(UIManager, UIObject, content_3 + "Element 0" + I + "/");
            else
                GambleItemList[I - 1] = new ShopItem(UIManager, UIObject, content_3 + "Element " + I + "/");
        }

        string pageroot = this.PanelName + "Control/Page/";
        PageObject = UIManager.FindUIObject(this.UIObject, pageroot);
        PageUpButton = new ZALLARELButtonUI(UIManager, UIObject, pageroot + "Up Btn");
        PageDownButton = new ZALLARELButtonUI(UIManager, UIObject, pageroot + "Down Btn");
        if (this.PageLabel == null)
            this.PageLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, pageroot + "Page Label", "UILabel");

        if (this.AddContentObject == null)
            this.AddContentObject = UIManager.FindUIObject(this.UIObject, TopRoot);
        this.RankLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, TopRoot + "Rank Label", "UILabel");
        this.BattleScoreLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, TopRoot + "Prestige Label", "UILabel");
        this.GiftTimeLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, TopRoot + "Time Label", "UILabel");
        this.UseNumLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, TopRoot + "Info Label", "UILabel");
        GetGiftButton = new ZALLARELButtonUI(UIManager, UIObject, TopRoot + "Time Btn");
        this.BuyNumLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, TopRoot + "Buy Label", "UILabel");
        this.BuyCostLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, TopRoot + "Buy Cost Label", "UILabel");
        BuyButton = new ZALLARELButtonUI(UIManager, UIObject, TopRoot + "Buy Btn");

        var ResultRoot = this.PanelName + "Arena Result Content/";
        var ResultInfoRoot = ResultRoot + "Arena Result UI Panel/";
        this.ResultObject = UIManager.FindUIObject(this.UIObject, ResultRoot);
        this.WinObject = UIManager.FindUIObject(UIObject, ResultInfoRoot + "Win/");
        this.LoseObject = UIManager.FindUIObject(UIObject, ResultInfoRoot + "Lose/");
        if (this.ResultExpLabel == null)
            this.ResultExpLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, ResultInfoRoot + "Content/Exp Get Info/Exp Content Label", "UILabel");
        if (this.ResultMoneyLabel == null)
            this.ResultMoneyLabel = (UILabel)UIManager.FindUIComponent(this.UIObject, ResultInfoRoot + "Content/Money Get Info/Money Content Label", "UILabel");
        if (ResultCloseButton == null)
            ResultCloseButton = new ZALLARELButtonUI(UIManager, UIObject, ResultInfoRoot + "Control/Back Btn");
        // Closing the battle result popup is bound here rather than in BindEvent, and the popup
        // starts hidden.
        ResultCloseButton.InitButton(this.CloseResult);
        ResultObject.SetActive(false);
        // The full-size reward card view, used by ShowGambleCard for a single reward; pressing it
        // calls OnPressCard.
        GambleCardButton = new ZALLARELButtonUI(UIManager, UIObject, PanelName + "Animation/Result Tex");
        CardShowDataInfo = new ZALLARELCardInfo(UIManager, UIObject, PanelName + "Animation/Result Tex/Normal", 0);
        if (CardShowDataInfo != null)
            CardShowDataInfo.BindEvent(null, null);
        var GambleResultRoot = this.PanelName + "Gamble Result Content/";
        if (this.GambleResultObject == null)
            this.GambleResultObject = UIManager.FindUIObject(UIObject, GambleResultRoot);
        if (GambleResultCloseButton == null)
            GambleResultCloseButton = new ZALLARELButtonUI(UIManager, UIObject, GambleResultRoot + "Back Btn");
        this.ItemPicTex = new UITexture[ItemPicTexMaxNum];
        this.ItemNameLabel = new UILabel[ItemPicTexMaxNum];
        this.ItemValueLabel = new UILabel[ItemPicTexMaxNum];
        string itemroot = string.Empty;
        // Reward slots follow the same two-digit naming, "Item Tex 01" up to "Item Tex 10".
        for (I = 1; I <= ItemPicTexMaxNum; I++)
        {
            itemroot = string.Empty;
            if (I < 10)
                itemroot = GambleResultRoot + "Item Get Info/Item Tex 0" + I + "/";
            else
                itemroot = GambleResultRoot + "Item Get Info/Item Tex " + I + "/";
            this.ItemPicTex[I - 1] = (UITexture)UIManager.FindUIComponent(this.UIObject, itemroot, "UITexture");
            this.ItemNameLabel[I - 1] = (UILabel)UIManager.FindUIComponent(this.UIObject, itemroot + "Name Label", "UILabel");
            this.ItemValueLabel[I - 1] = (UILabel)UIManager.FindUIComponent(this.UIObject, itemroot + "Value Label", "UILabel");
        }
        ShowUI(false);
    }
    /// <summary>
    /// Switches between the win and lose panels and fills the exp and money labels; the honour
    /// argument is not shown.
    /// </summary>
    public override void OpenResult(bool win, int money, int exp, int honer)
    {
        ResultObject.SetActive(true);
        if (win)
        {
            this.WinObject.SetActive(true);
            this.LoseObject.SetActive(false);
        }
        else
        {
            this.WinObject.SetActive(false);
            this.LoseObject.SetActive(true);
        }
        UIManager.SetCompValue("", "" + exp, true, this.ResultExpLabel, "UILabel", true);
        UIManager.SetCompValue("", "" + money, true, this.ResultMoneyLabel, "UILabel", true);
    }
    /// <summary>
    /// Resets OnBattleCheck to -1 and lets the manager run its end-of-battle UI handling after the
    /// popup closes.
    /// </summary>
    public override void CloseResult(UnityEngine.GameObject button)
    {
        this.ResultObject.SetActive(false);
        UIManager.OnBattleCheck = -1;
        UIManager.ProcBattleEndUI();
    }
    /// <summary>
    /// Copies the shared PlayerNet.EnemyArr into the list for type 0 or 1; other types, or a null
    /// buffer, leave both lists untouched.
    /// </summary>
    public override void FreshListData(int type)
    {
        if (type < 2 && UIManager.PlayerNet.EnemyArr != null)
        {
            if (type == 0)
                this.EnemyListArr = UIManager.PlayerNet.EnemyArr;
            if (type == 1)
                this.TopListArr = UIManager.PlayerNet.EnemyArr;
        }
    }
    /// <summary>
    /// Redraws one tab page and then the shared header. Types outside 0..2 are ignored. For list
    /// tabs a still-null list is filled from PlayerNet.EnemyArr first, and a list that stays null
    /// is drawn as empty.
    /// </summary>
    public override void FreshData(int type)
    {
        if (type < 0 || type > 2)
            return;
        // Stays empty when the chosen list is null, giving length 0, 0 pages raised to 1, and
        // every row hidden.
        UnityScript.Lang.Array listArr = new UnityScript.Lang.Array();
        // Gamble data is loaded lazily on the first call, whatever the tab, because gambleNumArr
        // is read below for every type.
        if (GambleInfo == null)
            GambleInfo = MallData.GetGambleData();
        UnityScript.Lang.Array gambleNumArr = GambleInfo.GambleItemNumArr;
        int listLength = 1;
        if (type < 2)
        {
            if (UIManager.PlayerNet.EnemyArr != null)
            {
                if (type == 0 && EnemyListArr == null)
                    FreshListData(type);
                if (type == 1 && TopListArr == null)
                    FreshListData(type);
            }
            if (type == 0 && EnemyListArr != null)
                listArr = this.EnemyListArr;
            if (type == 1 && TopListArr != null)
                listArr = this.TopListArr;
            listLength = listArr.length;
        }
        else
            listLength = GambleEndID - GambleStartID + 1;
        // Page count is the ceiling of length over rows per page. For 12 enemies at 5 per page the
        // tail is 2, so 12/5 + 1 = 3 pages. The exchange tab covers 12 - 6 + 1 = 7 entries at 3
        // per page, giving 3 pages.
        int pageItemNum = type < 2 ? ItemNumMax : GambleItemNumMax;
        int listTail = listLength % pageItemNum;
        int listStat = 0;
        if (listTail == 0)
            listStat = 0;
        else
            listStat = 1;
        int PageNum = 1;
        PageNum = listLength / pageItemNum + listStat;
        if (PageNum <= 0)
            PageNum = 1;
        // Clamping here is what turns the 0 set by the tab switches into page 1, and it pulls the
        // page back when a list shrinks.
        if (NowPageNum > PageNum)
            NowPageNum = PageNum;
        if (NowPageNum < 1)
            NowPageNum = 1;
        this.MaxPageNum = PageNum;
        int startIndex = (int)((NowPageNum - 1) * pageItemNum);
        int endIndex = startIndex + pageItemNum;
        if (type < 2)
        {
            UnityScript.Lang.Array item;
            int I = 0;
            int J = 0;
            for (I = 1; I <= ItemNumMax; I++)
            {
                // J is the zero-based list index of row I. On page 3 of 12 enemies the start index
                // is 10, so rows 1..5 read 10, 11, 12, 13, 14; the last three are past the end and
                // are hidden.
                J = startIndex - 1 + I;
                if (J >= listLength)
                {
                    if (type == 0)
                        ArenaListItemList[I - 1].SetData(UIManager, null);
                    else if (type == 1)
                        RankListItemList[I - 1].SetData(UIManager, null);
                }
                else
                {
                    item = (UnityScript.Lang.Array)listArr[J];
                    if (type == 0)
                        ArenaListItemList[I - 1].SetData(UIManager, item);
                    else if (type == 1)
                        RankListItemList[I - 1].SetData(UIManager, item);
                }
            }
        }
        else
        {
            // On exchange page 3 the start index is 6, so J runs 12, 13, 14. Only 12 passes the
            // GambleEndID check, and rows 2 and 3 are cleared.
            int gambleNumLength = gambleNumArr.length;
            GambleItemContent infoItem = null;
            int I = 0;
            int J = 0;
            for (I = 1; I <= GambleItemNumMax; I++)
            {
                // Shop rows are shifted by GambleStartID into GambleItemNumArr. With start 6 and 3
                // rows per page, row 1 of page 1 reads index 6, the row GoGamble buys.
                J = startIndex - 1 + I + GambleStartID;
                if (J >= gambleNumLength || J > GambleEndID)
                {
                    GambleItemList[I - 1].SetData(UIManager, null, null, string.Empty, -1);
                    continue;
                }
                // The array holds indices into GambleItemContentArr; a value outside
                // 0..MaxGambleItemNum-1 clears the row instead.
                int buyid = (int)gambleNumArr[J];
                if (buyid < 0 || buyid >= GambleInfo.MaxGambleItemNum)
                {
                    GambleItemList[I - 1].SetData(UIManager, null, null, string.Empty, -1);
                    continue;
                }
                string GambleType = string.Empty;
                infoItem = GambleInfo.GambleItemContentArr[buyid];
                int itempicid = infoItem.ItemBackPicID;
                UnityEngine.Texture2D itempic = null;
                // An out-of-range picture ID leaves the row's picture null.
                if (itempicid >= 0 && itempicid < GambleInfo.ItemPicArr.Length)
                    itempic = GambleInfo.ItemPicArr[itempicid];
                GambleItemList[I - 1].SetData(UIManager, infoItem, itempic, "GAMBLE", buyid, GambleType, false, false);
            }
        }
        // Header section, run for every tab. The first BattleArr entry of type 1 sets NowRank and
        // the gift button; without one, both keep their earlier state.
        UnityScript.Lang.Array udat = UIManager.PlayerNet.BattleArr;
        int idtLeng = udat.length;
        for (int i = 0; i < idtLeng; i++)
        {
            UnityScript.Lang.Array battleData = (UnityScript.Lang.Array)udat[i];
            int battleType = (int)battleData[0];
            int rank = (int)battleData[7];
            string getTime = (string)battleData[9];
            if (battleType == 1)
            {
                NowRank = rank;
                // This all-zero timestamp is treated as "never claimed": the gift button is
                // enabled and no date parse is tried.
                if (getTime == "0000-00-00 00:00:00")
                {
                    GetGiftButton.SetActive(true);
                    break;
                }
                // Parsing uses the current culture's date rules.
                DateTime lastGetTime = System.DateTime.Parse(getTime);
                DateTime ti = core.GetServerNow();
                TimeSpan passSpan = ti.Subtract(lastGetTime);
                float cfHours = (float)passSpan.TotalHours;
                int iyear = ti.Year;
                int imonth = ti.Month;
                int iday = ti.Day;
                // Gifts reset at 22:00 server time. The button is on after 24 hours, or when a
                // 22:00 boundary, today's or yesterday's, lies between the last claim and now. For
                // example, a claim at 21:00 yesterday checked at 10:00 today gives 13 hours;
                // today's 22:00 is still ahead, but yesterday's 22:00 falls between claim and now,
                // so the button turns on.
                string testTime = "" + iyear + "-" + imonth + "-" + iday + " 22:00:00";
                DateTime todayTime = System.DateTime.Parse(testTime);
                DateTime yesdayTime = System.DateTime.Parse(testTime).AddDays(-1);
                if (cfHours >= 24 || (System.DateTime.Compare(ti, todayTime) > 0 && System.DateTime.Compare(todayTime, lastGetTime) > 0)
                    || (System.DateTime.Compare(ti, yesdayTime) > 0 && System.DateTime.Compare(yesdayTime, lastGetTime) > 0))
                {
                    GetGiftButton.SetActive(true);
                    break;
                }
                else
                {
                    GetGiftButton.SetActive(false);
                    break;
                }
            }
        }
        UIManager.SetCompValue("", "" + NowRank, true, RankLabel, "UILabel", false);
        int bid = ArenaCounterInfo.ID;
        int maxNum = ArenaCounterInfo.CheckNum;
        UnityScript.Lang.Array cArr = null;
        UnityScript.Lang.Array counterArr = UIManager.PlayerPackData.GetCounterNum("BATTLE", 3);
        string showUse = string.Empty;
        string showBuy = string.Empty;
        int buyCount = 0;
        int buyMax = 0;
        // Entries are used count, base total, bought count, extra count and buy limit. The shown
        // total adds the three sources: used 2, base 5, bought 1, extra 0 gives "2 / 6". A null
        // array leaves both labels empty.
        if (counterArr != null)
        {
            int useNum = (int)counterArr[0];
            int totalNum = (int)counterArr[1];
            buyCount = (int)counterArr[2];
            int extraNum = (int)counterArr[3];
            buyMax = (int)counterArr[4];
            totalNum = totalNum + buyCount + extraNum;
            showUse = "" + useNum + " / " + totalNum;
            showBuy = "" + buyCount + " / " + buyMax;
        }
        UIManager.SetCompValue("", showUse, true, UseNumLabel, "UILabel", true);
        this.BuyNumLabel.gameObject.SetActive(true);
        this.BuyCostLabel.gameObject.SetActive(true);
        this.BuyButton.SetShow(true);
        UIManager.SetCompValue("", showBuy, true, BuyNumLabel, "UILabel", true);
        int BuyCost = ArenaCounterInfo.BuyCost;
        UIManager.SetCompValue("", "" + BuyCost, true, BuyCostLabel, "UILabel", true);
        int HonourNeed = (int)UIManager.PlayerNet.PersonDataArr[10];
        // Buying is enabled only while bought count is below the limit; with no counter data both
        // are 0 and the button is disabled.
        this.BuyButton.SetActive(buyCount < buyMax);
        int myHonour = (int)UIManager.PlayerNet.PersonDataArr[11];
        UIManager.SetCompValue("", "" + myHonour, true, BattleScoreLabel, "UILabel", true);
        // PageNum here is the clamped page count computed above for this tab.
        UIManager.SetCompValue("", "" + NowPageNum + " / " + PageNum, true, PageLabel, "UILabel", false);
    }
    /// <summary>
    /// Stops at page 1. Otherwise it steps back and redraws the current tab.
    /// </summary>
    public override void PageUp(UnityEngine.GameObject button)
    {
        if (NowPageNum <= 1)
            return;
        NowPageNum--;
        FreshData(this.ShowType);
    }
    /// <summary>
    /// MaxPageNum comes from the last FreshData, so the limit matches the tab that was last drawn.
    /// </summary>
    public override void PageDown(UnityEngine.GameObject button)
    {
        if (NowPageNum >= MaxPageNum)
            return;
        NowPageNum++;
        FreshData(this.ShowType);
    }
    /// <summary>
    /// On release, a drag of more than half of 100 units turns the page. Upward or leftward drags
    /// go forward, downward or rightward drags go back. For example, a drag of (-70, 10) has -x =
    /// 70 &gt; 50 and calls PageDown. On press the sum is cleared.
    /// </summary>
    public override void OnPress(UnityEngine.GameObject obj, bool ispressed)
    {
        if (!ispressed)
        {
            float PAGE_DRAG_XRANGE = 100;
            float PAGE_DRAG_YRANGE = 100;
            float dragX = DragPosition.x;
            float dragY = DragPosition.y;
            if (dragY > PAGE_DRAG_XRANGE / 2 || -dragX > PAGE_DRAG_XRANGE / 2)
                PageDown(null);
            else if (-dragY > PAGE_DRAG_XRANGE / 2 || dragX > PAGE_DRAG_XRANGE / 2)
                PageUp(null);
        }
        else
        {
            DragPosition.x = 0;
            DragPosition.y = 0;
        }
        // Zeroes the object's local x and y, so the dragged object stays in place while the drag
        // is only measured.
        int i = 0;
        UnityEngine.Vector3 pos = obj.transform.localPosition;
        pos.x = i;
        obj.transform.localPosition = pos;
        i = 0;
        pos = obj.transform.localPosition;
        pos.y = i;
        obj.transform.localPosition = pos;
    }
    /// <summary>
    /// Adds each frame's delta to DragPosition for OnPress to judge on release, and pins the
    /// object's position like OnPress does.
    /// </summary>
    public override void OnDrag(UnityEngine.GameObject obj, UnityEngine.Vector2 delta)
    {
        DragPosition.x = DragPosition.x + delta.x;
        DragPosition.y = DragPosition.y + delta.y;
        int i = 0;
        UnityEngine.Vector3 pos = obj.transform.localPosition;
        pos.x = i;
        obj.transform.localPosition = pos;
        i = 0;
        pos = obj.transform.localPosition;
        pos.y = i;
        obj.transform.localPosition = pos;
    }
    /// <summary>
    /// Reads the battle result before refetching, since the later network calls may replace
    /// PlayerNet data. rdArr[0] is the win flag and rdArr[2] holds the reward amounts. Both lists
    /// are then refetched in the same null-then-copy order as SetData. A failed fetch only skips
    /// that list's redraw, and the result popup opens in every case.
    /// </summary>
    public override IEnumerator GetNetData()
    {
        UnityScript.Lang.Array btArr = this.UIManager.PlayerNet.BattleResultArr;
        UnityScript.Lang.Array fightArr = (UnityScript.Lang.Array)btArr[1];
        UnityScript.Lang.Array rdArr = (UnityScript.Lang.Array)btArr[0];
        bool win = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(rdArr[0]);
        UnityScript.Lang.Array costArr = (UnityScript.Lang.Array)rdArr[2];
        int action = (int)costArr[0];
        int money = (int)costArr[1];
        int gold = (int)costArr[2];
        int honer = (int)costArr[3];
        int friend = (int)costArr[4];
        int exp = (int)costArr[5];
        yield return StartCoroutine(this.UIManager.PlayerNet.DoGetBattleData());
        EnemyListArr = null;
        yield return StartCoroutine(this.UIManager.PlayerNet.DoGetArenaEnemyList(false));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
            FreshData(0);
        TopListArr = null;
        yield return StartCoroutine(this.UIManager.PlayerNet.DoGetArenaEnemyList(true));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
            FreshData(1);
        OpenResult(win, money, exp, honer);
    }
    /// <summary>
    /// Runs GetNetData as a coroutine and makes the arena visible again.
    /// </summary>
    public override void Refresh()
    {
        StartCoroutine_Auto(this.GetNetData());
        UIManager.ShowUI("ArenaUI", true);
    }
    /// <summary>
    /// Registered by DoFight as the manager's end-of-battle callback. It starts the scene change to
    /// scene 0 and then refreshes, which ends in the result popup.
    /// </summary>
    public override void BattleEnd()
    {
        StartCoroutine_Auto(UIManager.SetScene(0));
        Refresh();
    }
    /// <summary>
    /// A request already in flight makes this a no-op. On a failed fight request an error is shown
    /// and no battle starts. On success the top bar is updated and BattleEnd is registered before
    /// the battle runs, so the manager can call back later.
    /// </summary>
    public override IEnumerator DoFight(int rank)
    {
        if (UIManager.PlayerNet.OnRequest)
            yield break;
        UIManager.OnBattleMapType = 0;
        yield return StartCoroutine(UIManager.PlayerNet.DoArenaBattle(rank));
        if (UIManager.PlayerNet.GetPackStat(true) != PackStatEnum.PACK_STAT_SUCCESS)
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ARENA_ERROR_FIGHT);
            yield break;
        }
        else
        {
            UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
        }
        UIManager.OnBattleEndFreshFunc = this.BattleEnd;
        UnityScript.Lang.Array fightArr = (UnityScript.Lang.Array)this.UIManager.PlayerNet.BattleResultArr[1];
        OnBattleFight = true;
        StartCoroutine_Auto(UIManager.WaitingUI.ShowStat(1));
        UIManager.PlayerNet.BaseClass.SetBattleData(fightArr);
        // Waits one frame between loading the battle data and starting the battle.
        yield return null;
        yield return StartCoroutine(UIManager.PlayerNet.BaseClass.StartBattle(FightResult));
        StartCoroutine_Auto(UIManager.WaitingUI.ShowStat(0));
    }
    /// <summary>
    /// Completion callback passed to StartBattle: ends the battle in the manager, updates the top
    /// bar and redraws the current tab.
    /// </summary>
    public override void FightResult(UnityScript.Lang.Array rd)
    {
        UIManager.BattleEnd();
        UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
        FreshData(ShowType);
    }
    /// <summary>
    /// Checks leadership, then maps the pressed row to its enemy. Fighting needs CostAction action
    /// points; the actual cost is handled by the server request.
    /// </summary>
    public override void OnFight(UnityEngine.GameObject button)
    {
        if (!UIManager.PlayerPackData.CheckLeadrship(true))
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP);
            return;
        }
        // Row names are "Element 0N", whose first 9 characters are the fixed prefix. For "Element
        // 03" on page 2 this gives index 2, and list index (2 - 1) * 5 + 2 = 7.
        string objName = button.transform.parent.name;
        int indexx = UnityScript.Lang.UnityBuiltins.parseInt(objName.Substring(9)) - 1;
        int itemIndex = (NowPageNum - 1) * ItemNumMax + indexx;
        UnityScript.Lang.Array cd = this.EnemyListArr;
        if (cd == null) return;
        UnityScript.Lang.Array rd = (UnityScript.Lang.Array)cd[itemIndex];
        int rank = (int)rd[11];
        UnityScript.Lang.Array costArr = this.UIManager.PlayerNet.PersonDataArr;
        // PersonDataArr[8] is the action value compared with CostAction.
        int action = (int)costArr[8];
        if (action < CostAction)
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_ACTION);
            return;
        }
        StartCoroutine_Auto(DoFight(rank));
    }
    /// <summary>
    /// Bound to the ranking rows' buttons in BindEvent; it works out the pressed row's list index
    /// the same way OnFight does.
    /// </summary>
    public override void OnCheck(UnityEngine.GameObject button)
    {
        string objName = button.transform.parent.name;
        int indexx = UnityScript.Lang.UnityBuiltins.parseInt(objName.Substring(9)) - 1;
        int itemIndex = (NowPageNum - 1) * ItemNumMax + indexx;
    }
    public override void OnBuy(UnityEngine.GameObject button)
    {
        string objName = button.transform.parent.name;
        int indexx = UnityScript.Lang.UnityBuiltins.parseInt(objName.Substring(9)) - 1;
        int itemIndex = (NowPageNum - 1) * ItemNumMax + indexx;
    }
    /// <summary>
    /// The three tab handlers share one pattern: set ShowType, show only that tab's background and
    /// content, keep the header on, and set the page to 0 so FreshData starts at page 1. The page
    /// controls are hidden on both list tabs and shown only on the exchange tab.
    /// </summary>
    public override void GoArena(UnityEngine.GameObject button)
    {
        ShowType = 0;
        if (PageObject)
            PageObject.SetActive(false);
        NowPageNum = 0;
        if (AddContentObject)
            AddContentObject.SetActive(true);
        if (ItemListFront)
            ItemListFront.SetActive(false);
        if (ItemListObject)
            ItemListObject.SetActive(false);
        if (RankListFront)
            RankListFront.SetActive(false);
        if (RankListObject)
            RankListObject.SetActive(false);
        if (ArenaListFront)
            ArenaListFront.SetActive(true);
        if (ArenaListObject)
            ArenaListObject.SetActive(true);
        FreshData(0);
    }
    public override void GoRank(UnityEngine.GameObject button)
    {
        ShowType = 1;
        if (PageObject)
            PageObject.SetActive(false);
        NowPageNum = 0;
        if (AddContentObject)
            AddContentObject.SetActive(true);
        if (ItemListFront)
            ItemListFront.SetActive(false);
        if (ItemListObject)
            ItemListObject.SetActive(false);
        if (RankListFront)
            RankListFront.SetActive(true);
        if (RankListObject)
            RankListObject.SetActive(true);
        if (ArenaListFront)
            ArenaListFront.SetActive(false);
        if (ArenaListObject)
            ArenaListObject.SetActive(false);
        FreshData(1);
    }
    public override void GoItem(UnityEngine.GameObject button)
    {
        ShowType = 2;
        if (PageObject)
            PageObject.SetActive(true);
        NowPageNum = 0;
        if (AddContentObject)
            AddContentObject.SetActive(true);
        if (ItemListFront)
            ItemListFront.SetActive(true);
        if (ItemListObject)
            ItemListObject.SetActive(true);
        if (RankListFront)
            RankListFront.SetActive(false);
        if (RankListObject)
            RankListObject.SetActive(false);
        if (ArenaListFront)
            ArenaListFront.SetActive(false);
        if (ArenaListObject)
            ArenaListObject.SetActive(false);
        FreshData(2);
    }
    public override void GetGift(UnityEngine.GameObject button)
    {
        StartCoroutine_Auto(DoGetGift());
    }
    /// <summary>
    /// Requests the gift; on success the top bar and current tab are redrawn, so the gift button's
    /// state is recomputed. A failure changes nothing.
    /// </summary>
    public override IEnumerator DoGetGift()
    {
        yield return StartCoroutine(UIManager.PlayerNet.DoGetArenaGift(0, 0));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
            FreshData(ShowType);
        }
    }
    /// <summary>
    /// Maps the pressed shop row to a gamble entry and checks the price against the player's funds
    /// before buying.
    /// </summary>
    public override void GoGamble(UnityEngine.GameObject button)
    {
        UnityEngine.MonoBehaviour.print(button.transform.parent.gameObject.name);
        string objName = button.transform.parent.gameObject.name;
        // Shop row names drop only the 8-character prefix, so the digits read are "02"; on page 1
        // the entry is (1 - 1) * 3 + 1 + 6 = 7.
        int indexx = UnityScript.Lang.UnityBuiltins.parseInt(objName.Substring(8)) - 1;
        int itemIndex = (NowPageNum - 1) * GambleItemNumMax + indexx + GambleStartID;
        UnityScript.Lang.Array cd = GambleInfo.GambleItemNumArr;
        // Returns quietly when the index falls outside GambleItemNumArr or the stored index falls
        // outside the content table.
        if (itemIndex < 0 || cd == null || itemIndex >= cd.length)
            return;
        int gambleIndex = (int)cd[itemIndex];
        if (gambleIndex < 0 || gambleIndex >= GambleInfo.MaxGambleItemNum)
            return;
        int buyid = GambleInfo.GambleItemContentArr[gambleIndex].GambleID;
        int money = (int)UIManager.PlayerNet.PersonDataArr[9];
        int gold = (int)UIManager.PlayerNet.PersonDataArr[10];
        int honour = (int)UIManager.PlayerNet.PersonDataArr[11];

        // Cost type 0 is checked against PersonDataArr[10], 1 against [9] and 2 against [11]; any
        // other cost type goes to the purchase without a local check.
        if (GambleInfo.GambleItemContentArr[gambleIndex].CostType == 0 && GambleInfo.GambleItemContentArr[gambleIndex].Cost > gold)
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_GAMBLE_ERROR_NOGOLD);
        else if (GambleInfo.GambleItemContentArr[gambleIndex].CostType == 1 && GambleInfo.GambleItemContentArr[gambleIndex].Cost > money)
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_GAMBLE_ERROR_NOMONEY);
        else if (GambleInfo.GambleItemContentArr[gambleIndex].CostType == 2 && GambleInfo.GambleItemContentArr[gambleIndex].Cost > honour)
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_GAMBLE_ERROR_NOBATTLE);
        else
            StartCoroutine_Auto(DoGamble(buyid));
    }
    /// <summary>
    /// Buys one more arena attempt. It returns when bought count (entry 2) has reached the limit
    /// (entry 4). With no counter data both stay 0, so it also returns.
    /// </summary>
    public override void BuyNum(UnityEngine.GameObject button)
    {
        UnityScript.Lang.Array counterArr = UIManager.PlayerPackData.GetCounterNum("BATTLE", 3);
        int maxNum;
        int battleNum;
        int integralNum = 0;
        int buyNum;
        int buyNumMax = 0;
        if (counterArr != null)
        {
            maxNum = (int)counterArr[0];
            battleNum = (int)counterArr[1];
            integralNum = (int)counterArr[2];
            buyNum = (int)counterArr[3];
            buyNumMax = (int)counterArr[4];
        }
        if (integralNum >= buyNumMax)
            return;
        int cost = ArenaCounterInfo.BuyCost;
        // The buy cost is compared with PersonDataArr[10], the same slot GoGamble checks for cost
        // type 0.
        int cost2 = (int)UIManager.PlayerNet.PersonDataArr[10];
        if (cost > cost2)
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_GOLD);
            return;
        }
        StartCoroutine_Auto(this.DoBuyNum());
    }
    /// <summary>
    /// The 3 matches the counter number used in the "BATTLE" counter lookups. On success the header
    /// is redrawn with the new counts; on failure an error is shown.
    /// </summary>
    public override IEnumerator DoBuyNum()
    {
        yield return StartCoroutine(this.UIManager.PlayerNet.DoBuyUseNum(1, 3));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            UIManager.TopUI.SetPlayerData(this.UIManager.PlayerNet.PersonDataArr);
            FreshData(ShowType);
        }
        else
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ARENA_ERROR_BUYNUM);
    }
    /// <summary>
    /// The purchase is skipped when the manager's CheckMaxNum check fails. On success the rewards
    /// are displayed, the top bar updated and the exchange tab redrawn.
    /// </summary>
    public override IEnumerator DoGamble(object buyid)
    {
        if (!UIManager.CheckMaxNum()) yield break;
        yield return StartCoroutine(UIManager.PlayerNet.DoGambleBuy((int)buyid));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            SetGambleResult(UIManager.PlayerNet.GambleArr, (int)buyid);
            UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
            FreshData(2);
        }
        else
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_GAMBLE_ERROR_GAMBLE);
        }
    }
    /// <summary>
    /// Each reward is a (type, id, count) array; shorter or null entries are skipped. A batch of
    /// one reward goes to the full card view and closes the grid panel instead. Larger batches fill
    /// the slots in order, and the panel is shown at the end.
    /// </summary>
    public override void SetGambleResult(UnityScript.Lang.Array rdArr, int buyid)
    {
        if (rdArr == null) return;
        UnityScript.Lang.Array data = rdArr;
        int I = 0;
        // All slots are hidden first, so slots left over from a larger earlier result do not stay
        // visible.
        for (I = 0; I < ItemPicTexMaxNum; I++)
        {
            ItemPicTex[I].gameObject.SetActive(false);
        }
        if (data != null && data.length > 0)
        {
            int listen = data.length;
            for (I = 0; I < listen; I++)
            {
                UnityScript.Lang.Array iData = (UnityScript.Lang.Array)data[I];
                if (iData == null || iData.length < 3)
                {
                    continue;
                }
                string type = (string)iData[0];
                int infoid = (int)iData[1];
                int num = (int)iData[2];
                int picid = infoid;
                // Card rewards map the ID through CardIDDict to a picture ID, falling back to the
                // raw ID, then to 0, when the mapped value is negative.
                if (type == "CARD" && infoid >= 0)
                {
                    picid = UIManager.PlayerPackData.CardInfoManager.CardIDDict[infoid];
                    if (picid < 0)
                    {
                        picid = infoid;
                        if (picid < 0)
                            picid = 0;
                    }
                    // listen counts all entries, so this branch fires only when the whole result
                    // is one reward, and it returns before the grid panel is shown.
                    if (listen <= 1)
                    {
                        ShowGambleCard(picid, type);
                        CloseGambleResult(null);
                        return;
                    }
                    // Rewards past the last slot are skipped, but later ones are still read.
                    if (I >= this.ItemPicTexMaxNum)
                    {
                        continue;
                    }
                    UIManager.SetCompValue(null, picid, 2, this.ItemPicTex[I], "CardInfoTexture", true);
                    ItemPicTex[I].gameObject.SetActive(true);
                    var info = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(picid);
                    UIManager.SetCompValue(null, info.Name, true, ItemNameLabel[I], "UILabel", true);
                    UIManager.SetCompValue(null, "", true, ItemValueLabel[I], "UILabel", true);
                }
                if (type == "SKILL" && infoid >= 0)
                {
                    picid = infoid;
                    if (picid < 0)
                        picid = 0;
                    if (listen <= 1)
                    {
                        ShowGambleCard(picid, type);
                        CloseGambleResult(null);
                        return;
                    }
                    if (I >= this.ItemPicTexMaxNum)
                    {
                        continue;
                    }
                    ItemPicTex[I].gameObject.SetActive(true);
                    UIManager.ClearUICardTex(ItemPicTex[I]);
                    UIManager.SetCompValue(null, infoid, "Skill", ItemPicTex[I], "UITexture", true);
                    var info = UIManager.PlayerPackData.SkillInfoManager.GetSkill(picid);
                    UIManager.SetCompValue(null, info.Name, true, ItemNameLabel[I], "UILabel", true);
                    UIManager.SetCompValue(null, "", true, ItemValueLabel[I], "UILabel", true);
                }
                // Item rewards also show their count, as "x" plus the number; card and skill
                // rewards leave the value label empty.
                if (type == "ITEM" && infoid >= 0)
                {
                    picid = infoid;
                    if (picid < 0)
                        picid = 0;
                    if (listen <= 1)
                    {
                        ShowGambleCard(picid, type);
                        CloseGambleResult(null);
                        return;
                    }
                    if (I >= this.ItemPicTexMaxNum)
                    {
                        continue;
                    }
                    ItemPicTex[I].gameObject.SetActive(true);
                    UIManager.ClearUICardTex(ItemPicTex[I]);
                    UIManager.SetCompValue(null, infoid, "Item", ItemPicTex[I], "UITexture", true);
                    var info = UIManager.PlayerPackData.GetItemInfo(picid);
                    UIManager.SetCompValue(null, info.Name, true, ItemNameLabel[I], "UILabel", true);
                    UIManager.SetCompValue(null, "x" + num, true, ItemValueLabel[I], "UILabel", true);
                }
            }
        }
        GambleResultObject.SetActive(true);
    }
    /// <summary>
    /// Shows the full card view and fills it with the matching info object wrapped as (null, info,
    /// -1). Types other than CARD, SKILL and ITEM only make the view visible.
    /// </summary>
    public override void ShowGambleCard(int infoid, string type)
    {
        GambleCardButton.SetShow(true);
        if (type == "CARD")
        {
            CardInfoContent info = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(infoid);
            UnityScript.Lang.Array datainfo = new UnityScript.Lang.Array(null, info, (int)-1);
            CardShowDataInfo.SetData(datainfo, UIManager, "CARD", true);
        }
        else if (type == "SKILL")
        {
            SkillInfoContent info = UIManager.PlayerPackData.SkillInfoManager.GetSkill(infoid);
            UnityScript.Lang.Array datainfo = new UnityScript.Lang.Array(null, info, (int)-1);
            CardShowDataInfo.SetData(datainfo, UIManager, "SKILL", true);
        }
        else if (type == "ITEM")
        {
            ItemInfoContent info = UIManager.PlayerPackData.GetItemInfo(infoid);
            UnityScript.Lang.Array datainfo = new UnityScript.Lang.Array(null, info, (int)-1);
            CardShowDataInfo.SetData(datainfo, UIManager, "ITEM", true);
        }
    }
    /// <summary>
    /// Hides the full card view; it also runs from SetData, so the screen opens with the view
    /// closed.
    /// </summary>
    public override void OnPressCard(UnityEngine.GameObject button)
    {
        GambleCardButton.SetShow(false);
    }
    public override void CloseGambleResult(UnityEngine.GameObject button)
    {
        GambleResultObject.SetActive(false);
    }
    /// <summary>
    /// Needs SetObject first, because the row arrays and the gamble buttons are used without null
    /// checks. Challenge rows start fights, ranking rows go to OnCheck, and the card view starts
    /// hidden.
    /// </summary>
    public override void BindEvent()
    {
        if (PageUpButton != null)
            PageUpButton.InitButton(this.PageUp);
        if (PageDownButton != null)
            PageDownButton.InitButton(this.PageDown);
        if (ArenaListButton != null)
            ArenaListButton.InitButton(this.GoArena);
        if (RankListButton != null)
            RankListButton.InitButton(this.GoRank);
        if (ItemListButton != null)
            ItemListButton.InitButton(this.GoItem);
        if (GetGiftButton != null)
            GetGiftButton.InitButton(this.GetGift);
        if (BuyButton != null)
            BuyButton.InitButton(this.BuyNum);
        int I = 0;
        for (I = 1; I <= ItemNumMax; I++)
        {
            ArenaListItemList[I - 1].FightBtn.InitButton(this.OnFight);
            RankListItemList[I - 1].FightBtn.InitButton(this.OnCheck);
        }
        for (I = 1; I <= GambleItemNumMax; I++)
            GambleItemList[I - 1].BuyBtn.InitButton(this.GoGamble);
        GambleCardButton.InitButton(this.OnPressCard);
        GambleCardButton.SetShow(false);
        GambleResultCloseButton.InitButton(this.CloseGambleResult);
    }
    /// <summary>
    /// Runs InitUI on every show or hide, and also shows "DownUI" when showing.
    /// </summary>
    public override void ShowUI(bool active)
    {
        InitUI();
        if (active)
            this.UIManager.ShowUI("DownUI", true);
        this.CheckUI(active);
    }
    /// <summary>
    /// Order matters: InitUI, then SetObject to find objects and build rows, then BindEvent, which
    /// reads those rows.
    /// </summary>
    public override void Start()
    {
        this.InitUI();
        SetObject();
        BindEvent();
    }
}
