/*
 * Drives a card quality screen with two switchable contents: a common panel holding the basic
 * quality step and a row of typed entries, and an extra panel holding six typed sub panels. Start
 * calls SetObject to find every widget by fixed scene paths, then BindEvent to hook the owner's
 * buttons. SetData unpacks the chosen card into shared fields (NowLv, NowStar, NowQuality,
 * MaxQuality, the card id and a six-entry quality parameter array), and each QualityHighSubUI
 * reads them back through BaseUI to work out its levels, costs, item needs and stat texts. A sub
 * panel's UIID picks its mode: -1 for the basic step, 0 to 2 for common typed steps, and 3 to 5
 * for high steps that pair with the common ones three places apart. Button presses route back into
 * the owner, and an upgrade runs the DoQualityUp coroutine, which on success refetches the card
 * and rebuilds the screen.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class ZALLARELCardHighQualityUI : ZALLARELBaseUI
{
    /// <summary>
    /// Name of the top-level object that SetObject looks up through UIManager.FindTopObject when
    /// UIObject is still unset.
    /// </summary>
    public string UIObjectName = "Card CardHighQuality UI";
    [System.NonSerialized]
    public GameObject CommonContent;    //通用品质强化
    [System.NonSerialized]
    public ZALLARELCardInfo CardShowDataInfo; //卡片信息界面
    [System.NonSerialized]
    public ZALLARELButtonUI CardSelectButton; //卡片里添加卡片按钮
    [System.NonSerialized]
    public ZALLARELButtonUI TabButton;      //画面跳转按钮
    [System.NonSerialized]
    public ZALLARELButtonUI AllButton;      //全强化选择按钮
    [System.NonSerialized]
    public UILabel AddHPLabel; //强化后增加HP数值文本框
    [System.NonSerialized]
    public UILabel AddATLabel;//强化后增加AT数值文本框
    [System.NonSerialized]
    public UILabel AddDFLabel;//强化后增加DF数值文本框
    [System.NonSerialized]
    public UILabel QualityLabel;    //卡片品质
    [System.NonSerialized]
    public UILabel CostLabel;//强化需要金钱消费
    [System.NonSerialized]
    public ZALLARELButtonUI DoButton;//特殊品质升级动作按键
    /// <summary>
    /// Card record from the player pack: index 0 is the basic data array, index 1 the
    /// CardInfoContent and index 2 the card number; null means no card is chosen, and GetStat then
    /// reports 0.
    /// </summary>
    public UnityScript.Lang.Array OnSelectCardData; //当前选择卡片基础数据
    /// <summary>
    /// After SetData this always holds an array; entries 0 to 2 are read as the levels of UIIDs 0
    /// to 2 and entries 3 to 5 as the levels of UIIDs 3 to 5, and six zeros are used when the card
    /// carries none.
    /// </summary>
    public UnityScript.Lang.Array OnSelectCardQualityParamData; //当前选择卡片特殊品质参数数据
    /// <summary>
    /// SetData resets this to -1 and only overwrites it when a card is set; DoUpdate and
    /// DoExtraUpdate do nothing while it is negative, and Refresh uses it to refetch the card.
    /// </summary>
    public int OnSelectCardID;      //当前选择卡片ID
    /// <summary>
    /// Read from index 2 of the card record; -1 when no card is chosen, which also blocks upgrades.
    /// </summary>
    public int OnSelectCardNum;     //当前选择卡片数量
    /// <summary>
    /// Taken from index 1 of the card's parameter array; used as the basic step's current level and
    /// shown as "now / MaxQuality".
    /// </summary>
    public int NowQuality;  //卡片当前品质
    /// <summary>
    /// Comes from PlayerPackData.GetCardMaxQuality for the current level; FreshAddData bounds its
    /// stat preview by the gap between this and NowQuality.
    /// </summary>
    public int MaxQuality;  //卡片最大品质
    /// <summary>
    /// Set to 1 whenever no card is chosen, so the level-based caps in the sub panels still get a
    /// positive level.
    /// </summary>
    public int NowLv;       //卡片当前等级
    public int NowStar;     //卡片星数
    [System.NonSerialized]
    public GameObject ExtraContent;    //特殊品质强化
    [System.NonSerialized]
    public ZALLARELCardInfo ExtraCardShowDataInfo; //特殊卡片信息界面
    [System.NonSerialized]
    public ZALLARELButtonUI ExtraCardSelectButton; //卡片里添加卡片按钮
    [System.NonSerialized]
    public ZALLARELButtonUI ExtraTabButton;      //画面跳转按钮
    [System.NonSerialized]
    public ZALLARELButtonUI ExtraAllButton;     //全强化选择按钮
    [System.NonSerialized]
    public UILabel ExtraQualityLabel;      //特殊卡片品质
    [System.NonSerialized]
    public QualityHighSubUI[] ExtraSubUI;   //特殊卡片特殊属性
    /// <summary>
    /// The constructor loop in SetObject builds this many extra sub panels with UIIDs 0 to count-1,
    /// so the default of 6 covers the three common and three high modes.
    /// </summary>
    public int MaxExtraSubUINum = 6;    //最大特殊面板数量
    /// <summary>
    /// When set, the sub panels show level-capped maximums and clamp the next level, instead of the
    /// uncapped top values.
    /// </summary>
    public bool ShowLevelLimit;   //是否显示等级限制
    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    private int NowType = 0;        //当前选择类型只读
    [System.NonSerialized]
    public QualityHighSubUI[] TypeSubUI;    //类型按钮描述
    /// <summary>
    /// SetObject builds this many type entries with UIIDs from -1 upward, so the default of 7 gives
    /// -1 to 5, which ChooseType's index pairing relies on.
    /// </summary>
    public int MaxTypeSubUINum = 7;     //最大类型按钮数量
    /// <summary>
    /// Detail panel for the currently chosen type; ChooseType sets its UIID, and a UIID below 0
    /// after SetData makes SetData pick type 0.
    /// </summary>
    [System.NonSerialized]
    public QualityHighSubUI NowTypeSubUI;   //当前类型自
    /// <summary>
    /// Detail panel opened by a type button; DoShowType sets its UIID to 3 to 5, and SetData hides
    /// it again.
    /// </summary>
    [System.NonSerialized]
    public QualityHighSubUI NowHighTypeSubUI;   //当前特殊类型自
    /// <summary>
    /// Prefix put before "have/need" and "level/required" texts when the requirement is met.
    /// </summary>
    public string ItemMoreText = string.Empty;  //道具需求大于拥有字符串效果
    /// <summary>
    /// Prefix put before those texts when the requirement exceeds what the player has.
    /// </summary>
    public string ItemLessText = string.Empty;  //道具需求小于拥有字符串效果
    
    [System.NonSerialized]
    public ZALLARELButtonUI[] TabGroupButton;//标签组按钮
    /// <summary>
    /// SetObject builds this many tab buttons named "Tab Btn 01" upward, and GoTabGroup switches on
    /// the number in each name.
    /// </summary>
    [System.NonSerialized]
    public int TabGroupButtonMaxNum = 5;    //标签组最大数量
    
    /// <summary>
    /// One quality-step panel under a given root path; its UIID picks which cost table, parameter
    /// slots and labels SetData uses, and its buttons call back into the owning UI.
    /// </summary>
    [System.Serializable]
    public class QualityHighSubUI
    {
        [System.NonSerialized]
        public GameObject BaseObject;   //特定品质UI对象
        [System.NonSerialized]
        public ZALLARELButtonUI ChooseButton;//选择类型按钮
        [System.NonSerialized]
        public ZALLARELCardHighQualityUI BaseUI;//所属QualityUI
        [System.NonSerialized]
        public UILabel QualityLabel;   //特殊卡片品质
        [System.NonSerialized]
        public UILabel CostLabel;   //需求金钱
        [System.NonSerialized]
        public UILabel NameLabel;   //类型名称
        [System.NonSerialized]
        public UILabel RankNameLabel;   //等阶名称
        [System.NonSerialized]
        public ZALLARELButtonUI DoButton;//升级按钮
        [System.NonSerialized]
        public ZALLARELButtonUI TypeButton;     //类型按钮
        [System.NonSerialized]
        public ZALLARELButtonUI CloseButton;    //关闭按钮
        /// <summary>
        /// The item arrays are sized from this in the constructor, so changing it later does not
        /// resize them.
        /// </summary>
        public int MaxItemNum = 4;  //最大道具数量
        [System.NonSerialized]
        public ZALLARELButtonUI[] ItemButton;    //道具按钮
        [System.NonSerialized]
        public UILabel[] ItemNameLabel; //道具名称
        [System.NonSerialized]
        public UILabel[] ItemValueLabel;    //道具数量
        /// <summary>
        /// Item id shown in each item slot, filled by SetData and read by DoItem to open the obtain
        /// screen for that slot.
        /// </summary>
        public int[] ItemID;   //道具ID对照
        [System.NonSerialized]
        public UILabel NeedLevelLabel;  //需求等级
        [System.NonSerialized]
        public GameObject UpdateObject;   //升级部分对象
        [System.NonSerialized]
        public GameObject ChangeObject;   //转生部分对象
        [System.NonSerialized]
        public GameObject UpdateErrorObject;   //升级部分错误
        [System.NonSerialized]
        public GameObject ChangeErrorObject;   //转生部分错误
        [System.NonSerialized]
        public UILabel NowNameLabel;  //当前名称
        [System.NonSerialized]
        public UILabel NowQualityLabel;   //当前品质
        [System.NonSerialized]
        public UITexture NowShowTex;//当前显示
        [System.NonSerialized]
        public UILabel NextNameLabel;   //下一次名称
        [System.NonSerialized]
        public UILabel NextQualityLabel;    //下一次品质
        [System.NonSerialized]
        public UITexture NextShowTex;//下一次显示
        [System.NonSerialized]
        public UILabel UpdateLabel;    //升级显示
        [System.NonSerialized]
        public UILabel UpdateAddLabel;    //升级追加显示
        [System.NonSerialized]
        public UILabel ChangeLabel;     //转生显示
        [System.NonSerialized]
        public UILabel ChangeInfoLabel;     //转生信息显示
        [System.NonSerialized]
        public UILabel ChangeAddLabel;     //转生追加显示
        [System.NonSerialized]
        public UILabel ChangeInfoAddLabel;     //转生信息追加显示
        /// <summary>
        /// -1 gives the basic step, 0 to 2 the common typed steps and 3 to 5 the high typed steps;
        /// the owner rewrites it on the two shared detail panels before calling SetData.
        /// </summary>
        public int UIID = -1;   //UI编号
        
        /// <summary>
        /// Finds every widget under rootName inside the owner's UIObject and hooks the four panel
        /// buttons and each item button, so baseUI.UIObject must already be found when this runs.
        /// </summary>
        public QualityHighSubUI(ZALLARELBaseUIManager UIManager , string rootName , ZALLARELCardHighQualityUI baseUI , int uiid)
        {
            UIID = uiid;
            BaseUI = baseUI;
            if (BaseObject == null)
            {
                BaseObject = UIManager.FindTopObject(rootName);
            }
            if(ChooseButton==null)
            {
                ChooseButton = new ZALLARELButtonUI(UIManager , baseUI.UIObject , rootName);
            }
            
            if (QualityLabel == null)
            {
                QualityLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , rootName + "Quality Label" , "UILabel");
            }
            if (CostLabel == null)
            {
                CostLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , rootName + "Cost Label" , "UILabel");
            }
            if (NameLabel == null)
            {
                NameLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , rootName + "Name Label" , "UILabel");
            }
            if (RankNameLabel == null)
            {
                RankNameLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , rootName + "Rank Name Label" , "UILabel");
            }
            if (DoButton == null)
            {
                DoButton = new ZALLARELButtonUI(UIManager , baseUI.UIObject , rootName + "Do Btn");
            }
            if (TypeButton == null)
            {
                TypeButton = new ZALLARELButtonUI(UIManager , baseUI.UIObject , rootName + "Type Btn");
            }
            if (CloseButton == null)
            {
                CloseButton = new ZALLARELButtonUI(UIManager , baseUI.UIObject , rootName + "Close Btn");
            }
            if (NeedLevelLabel == null)
            {
                NeedLevelLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , rootName + "Need Level Label" , "UILabel");
            }
            
            // Each handler forwards to the owner with this panel's UIID, so the same class serves
            // every mode.
            DoButton.InitButton(DoUpdate);
            ChooseButton.InitButton(DoChoose);
            TypeButton.InitButton(DoType);
            CloseButton.InitButton(DoClose);
            
            if (UpdateObject == null)
            {
                UpdateObject = UIManager.FindUIObject(baseUI.UIObject , rootName + "Type Update");
            }
            if (ChangeObject == null)
            {
                ChangeObject = UIManager.FindUIObject(baseUI.UIObject , rootName + "Type Change");
            }
            if (UpdateErrorObject == null)
            {
                UpdateErrorObject = UIManager.FindUIObject(baseUI.UIObject , rootName + "Error Update");
            }
            if (ChangeErrorObject == null)
            {
                ChangeErrorObject = UIManager.FindUIObject(baseUI.UIObject , rootName + "Error Change");
            }
            // The current-level widgets sit under "Now Quality/", the next-level ones under "Next
            // Quality/" and the stat texts under "Info/" below the root.
            string sub1Name = rootName + "Now Quality/";
            if (NowNameLabel == null)
            {
                NowNameLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , sub1Name + "Name Label" , "UILabel");
            }
            if (NowQualityLabel == null)
            {
                NowQualityLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , sub1Name + "Quality Label" , "UILabel");
            }
            if (NowShowTex == null)
            {
                NowShowTex = (UITexture)UIManager.FindUIComponent(baseUI.UIObject , sub1Name + "ShowPic" , "UITexture");
            }
            string sub2Name = rootName + "Next Quality/";
            if (NextNameLabel == null)
            {
                NextNameLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , sub2Name + "Name Label" , "UILabel");
            }
            if (NextQualityLabel == null)
            {
                NextQualityLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , sub2Name + "Quality Label" , "UILabel");
            }
            if (NextShowTex == null)
            {
                NextShowTex = (UITexture)UIManager.FindUIComponent(baseUI.UIObject , sub2Name + "ShowPic" , "UITexture");
            }
            string subName = rootName + "Info/";
            if (UpdateLabel == null)
            {
                UpdateLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , subName + "Update Label" , "UILabel");
            }
            if (UpdateAddLabel == null)
            {
                UpdateAddLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , subName + "Update Add Label" , "UILabel");
            }
            if (ChangeLabel == null)
            {
                ChangeLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , subName + "Change Label" , "UILabel");
            }
            if (ChangeInfoLabel == null)
            {
                ChangeInfoLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , subName + "Change Info Label" , "UILabel");
            }
            if (ChangeAddLabel == null)
            {
                ChangeAddLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , subName + "Change Add Label" , "UILabel");
            }
            if (ChangeInfoAddLabel == null)
            {
                ChangeInfoAddLabel = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , subName + "Change Info Add Label" , "UILabel");
            }
            
            // Fresh arrays on every construction; ItemID starts at zeros and is filled only for
            // slots that SetData shows.
            ItemButton = new ZALLARELButtonUI[MaxItemNum];
            ItemNameLabel = new UILabel[MaxItemNum];
            ItemValueLabel = new UILabel[MaxItemNum];
            ItemID = new int[MaxItemNum];
            int i = 0;
            for (i = 1; i <= MaxItemNum; ++i)
            {
                // Slot paths count from 1, so with the default of 4 the roots run from "Item Tex
                // 01/" to "Item Tex 04/".
                string subRoot = rootName + "Item Tex 0" + i + "/";
                ItemButton[i-1] = new ZALLARELButtonUI(UIManager , baseUI.UIObject , subRoot);
                if (ItemNameLabel[i-1] == null)
                {
                    ItemNameLabel[i-1] = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , subRoot + "Name Label" , "UILabel");
                }
                if (ItemValueLabel[i-1] == null)
                {
                    ItemValueLabel[i-1] = (UILabel)UIManager.FindUIComponent(baseUI.UIObject , subRoot + "Value Label" , "UILabel");
                }
                // All item slots share DoItem, which tells them apart by the clicked object's
                // name.
                ItemButton[i-1].InitButton(DoItem);
            }
        }
        
        /// <summary>
        /// Rebuilds every label, texture and item slot from the owner's shared card fields; the
        /// owner calls it after any change to the card, the toggle or this panel's UIID.
        /// </summary>
        public virtual void SetData()
        {
            // With no card chosen, every text is blanked, the textures are cleared and the mode
            // objects are hidden, so stale data from an earlier card is not left on screen.
            if (BaseUI.OnSelectCardQualityParamData == null || BaseUI.OnSelectCardData == null)
            {
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , QualityLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , CostLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NameLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , RankNameLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NeedLevelLabel , "UILabel" , true);
                ChooseButton.SetButtonNormal(null);
                ChooseButton.SetShowNew(false);
                
                if (UpdateObject)
                {
                    UpdateObject.SetActive(false);
                }
                if (ChangeObject)
                {
                    ChangeObject.SetActive(false);
                }
                if (UpdateErrorObject)
                {
                    UpdateErrorObject.SetActive(false);
                }
                if (ChangeErrorObject)
                {
                    ChangeErrorObject.SetActive(false);
                }
                
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NowNameLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NowQualityLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(null , null , "Texture2D" , NowShowTex , "UITexture" , true , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NextNameLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NextQualityLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(null , null , "Texture2D" , NextShowTex , "UITexture" , true , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , UpdateLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , UpdateAddLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , ChangeLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , ChangeInfoLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , ChangeAddLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , ChangeInfoAddLabel , "UILabel" , true);
            }else
            {
                // Typed panels read their own level from the parameter array at index UIID, while
                // the basic panel uses the card's overall quality.
                int now = 0;
                if (UIID > -1)
                {
                    now = (int)BaseUI.OnSelectCardQualityParamData[UIID];
                }else
                {
                    now = BaseUI.NowQuality;
                }
                // Index 9 of the basic data is a nested parameter array, and its index 10 holds a
                // pair whose entry 0 and entry 1 are passed on as two separate parameter arrays.
                var data = (UnityScript.Lang.Array)BaseUI.OnSelectCardData[0];
                var infoClass = (CardInfoContent)BaseUI.OnSelectCardData[1];
                int classId = infoClass.ClassID;
                ItemRankCardQuality info = null;
                
                var paramData = (UnityScript.Lang.Array)data[9];
                float cardEquip = BaseUI.UIManager.PlayerPackData.GetCardEquip(data);
                int cardLv = (int)data[3];
                var paramBase = (UnityScript.Lang.Array)paramData[10];
                // A missing pair leaves both arrays null, and they are handed to the
                // CardInfoContent getters as they are.
                var paramSpeBase = paramBase != null ? (UnityScript.Lang.Array)paramBase[0] : null;
                var paramSpeData = paramBase != null ? (UnityScript.Lang.Array)paramBase[1] : null;
                int lv = 0;
                int nextQ = 0;
                int nextMax = 0;
                int tryNextQ = 0;
                int tryNextMax = 0;
                int beforeLv = -1;
                int addLess = 0;
                ItemRankCardQuality addObj = null;
                ItemRankCardQuality nextObj = null;
                int tryNext = 0;
                int cardCost = 0;
                int updateValue = 0;
                int updateAddValue = 0;
                int needAddLv = 0;
                int needAddMax = 0;
                int tryNextParam = 0;
                int tryNextParamFail = 0;
                int UILevel = 0;
                int hqLv = -1;
                int lvbase = -1;
                int normalLv = -1;
                int normalMax = -1;
                bool allFlag = false;
                string infoName = string.Empty;
                string updateName = string.Empty;
                Texture2D texData = null;
                // The common panel's "all" toggle state feeds GetQualityCost for every mode.
                if (BaseUI.AllButton.Toggle != null)
                {
                    allFlag = BaseUI.AllButton.Toggle.value;
                }
                ShopItemInfo shop = BaseUI.UIManager.PlayerPackData.ShopInfoManager;
                if (TypeButton!=null)
                {
                    // Only common typed panels (UIID 0 to 2) show the type button, because
                    // DoShowType ignores any other id.
                    TypeButton.SetShow(UIID>=0 && UIID<3);
                }
                // Basic step: the rank comes from the basic cost table, the cap is MaxQuality and
                // there is no parameter-based maximum.
                if (UIID < 0)
                {
                    ItemTypeCardQuality typeInfo = shop.ItemCardQualityTypeCostBasic;
                    info = typeInfo.GetRankData(now);
                    addLess = typeInfo.GetRankMore(now);
                    lvbase = BaseUI.MaxQuality;
                    normalMax = -1;
                    // Required card level for the next step; with a factor of 0.1 and now 9 it is
                    // (int)(10 * 10) = 100.
                    tryNext = (int)(1.0f / CardDataInfo.CardQualityMaxNumFactor * (now + 1));
                }else if(UIID < 3)
                {
                    ItemTypeCardQuality typeInfo = shop.ItemCardQualityCostCommon[0].TypeData[UIID];
                    info = typeInfo.GetRankData(now);
                    addLess = typeInfo.GetRankMore(now);
                    // Level of the paired high step, stored three slots after this one.
                    beforeLv = (int)BaseUI.OnSelectCardQualityParamData[UIID + 3];
                    // Level cap; with NowLv 40 and a factor of 0.5 it is 20, and with a positive
                    // top factor of 5 and a paired level of 2 the cap drops to floor(3 * 5) = 15.
                    lvbase = Mathf.FloorToInt(BaseUI.NowLv * CardDataInfo.CardQualityExtraLevelNum);
                    if (CardDataInfo.CardQualityHighExtraMainTop > 0)
                    {
                        normalMax = Mathf.FloorToInt(1.0f * (beforeLv + 1) * CardDataInfo.CardQualityHighExtraMainTop);
                        if (normalMax < lvbase)
                        {
                            lvbase = normalMax;
                        }
                    }
                    // Computed from the high factors for the paired step, but only hqLv and
                    // normalLv are set here and neither reaches a label in this branch.
                    normalLv = Mathf.FloorToInt(BaseUI.NowLv * CardDataInfo.CardQualityHighExtraLevelNum);
                    if (CardDataInfo.CardQualityHighExtraMainRequest > 0)
                    {
                        hqLv = Mathf.FloorToInt(1.0f * now / CardDataInfo.CardQualityHighExtraMainRequest);
                        if (hqLv < normalLv)
                        {
                            normalLv = hqLv;
                        }
                    }
                    // Current stat value and its extra part for this type, read through
                    // CardInfoContent from the special parameter arrays.
                    updateValue = infoClass.GetParamTypeQualityData(UIID , paramSpeBase , false);
                    updateAddValue = infoClass.GetParamTypeQualityData(UIID , paramSpeBase , true);
                    // Parameter slot UIID*3+11, for example 14 for UIID 1; the high step three
                    // places on reads the same slot.
                    needAddLv = infoClass.GetParamTypeBaseData(UIID*3+10+1 , paramSpeBase , paramSpeData , false);//追加比例显示
                    needAddMax = 0;
                    tryNextParam = infoClass.GetParamTypeBaseData(UIID*3+10+2 , paramSpeBase , paramSpeData , false);
                    tryNextParamFail = 0;
                    nextQ = now;
                    // With the limit on, the shown maximum is the level-capped lvbase and the next
                    // value stops at it; without it, the maximum is the uncapped normalMax, which
                    // stays -1 when the top factor is not positive, and the next value is always
                    // now+1.
                    if (BaseUI.ShowLevelLimit)
                    {
                        nextMax = lvbase;
                    }else
                    {
                        nextMax = normalMax;
                    }
                    if (BaseUI.ShowLevelLimit)
                    {
                        tryNextMax = lvbase;
                        if (nextQ < nextMax)
                        {
                            tryNextQ = nextQ + 1;
                        }else
                        {
                            tryNextQ = nextQ;
                        }
                    }else
                    {
                        tryNextMax = normalMax;
                        tryNextQ = nextQ + 1;
                    }
                    // The name and picture shown for a common step come from the paired high
                    // step's rank table at that step's level.
                    UILevel = (int)BaseUI.OnSelectCardQualityParamData[UIID + 3];
                    addObj = shop.ItemCardQualityCostHigh[classId].TypeData[UIID].GetRankData(UILevel);
                    nextObj = addObj;
                    // Same required-level formula as the basic step but with the extra level
                    // factor; with 0.5 and now 4 it gives (int)(2 * 5) = 10.
                    tryNext = (int)(1.0f / CardDataInfo.CardQualityExtraLevelNum * (now + 1));
                }else
                {
                    ItemTypeCardQuality typeInfo = shop.ItemCardQualityCostHigh[classId].TypeData[UIID - 3];
                    info = typeInfo.GetRankData(now);
                    addLess = typeInfo.GetRankMore(now);
                    // Level of the paired common step, stored three slots before this one.
                    beforeLv = (int)BaseUI.OnSelectCardQualityParamData[UIID - 3];
                    lvbase = Mathf.FloorToInt(BaseUI.NowLv * CardDataInfo.CardQualityHighExtraLevelNum);
                    if (CardDataInfo.CardQualityHighExtraMainRequest > 0)
                    {
                        // Cap from the paired level; with a request factor of 5 and a paired level
                        // of 12, normalMax is floor(12 / 5) = 2, and lvbase falls to 2 if the
                        // card-level cap is larger.
                        normalMax = Mathf.FloorToInt(1.0f * beforeLv / CardDataInfo.CardQualityHighExtraMainRequest);
                        if (normalMax < lvbase)
                        {
                            lvbase = normalMax;
                        }
                    }
                    // extraMax keeps the card-level bound on the paired common step so the values
                    // below can be clamped to it.
                    normalLv = Mathf.FloorToInt(BaseUI.NowLv * CardDataInfo.CardQualityExtraLevelNum);
                    var extraMax = normalLv;
                    if (CardDataInfo.CardQualityHighExtraMainTop > 0)
                    {
                        // With a top factor of 5, now 1, lvbase 2 and extraMax 20: normalLv
                        // becomes floor(2 * 5) = 10, and because now+1 is at most lvbase the next
                        // bound is floor(3 * 5) = 15, kept below 20.
                        if (BaseUI.ShowLevelLimit)
                        {
                            hqLv = Mathf.FloorToInt(1.0f * (now + 1) * CardDataInfo.CardQualityHighExtraMainTop);
                            if (hqLv < extraMax)
                            {
                                normalLv = hqLv;
                            }
                            if (now + 1 <= lvbase)
                            {
                                hqLv = Mathf.FloorToInt(1.0f * (now + 2) * CardDataInfo.CardQualityHighExtraMainTop);
                            }else
                            {
                                hqLv = Mathf.FloorToInt(1.0f * (now + 1) * CardDataInfo.CardQualityHighExtraMainTop);
                            }
                            if (hqLv > extraMax)
                            {
                                hqLv = extraMax;
                            }
                        }else
                        {
                            normalLv = Mathf.FloorToInt(1.0f * (now + 1) * CardDataInfo.CardQualityHighExtraMainTop);
                            hqLv = Mathf.FloorToInt(1.0f * (now + 2) * CardDataInfo.CardQualityHighExtraMainTop);
                        }
                    }
                    updateValue = infoClass.GetParamTypeQualityData(UIID - 3 , paramSpeBase , false);
                    updateAddValue = 0;
                    // Slot (UIID-3)*3+11 is read twice, once as base and once as its extra part,
                    // and these two feed the change texts below.
                    needAddLv = infoClass.GetParamTypeBaseData((UIID-3)*3+10+1 , paramSpeBase , paramSpeData , false);//追加比例显示
                    needAddMax = infoClass.GetParamTypeBaseData((UIID-3)*3+10+1 , paramSpeBase , paramSpeData , true);//追加比例显示
                    tryNextParam = infoClass.GetParamTypeBaseData((UIID-3)*3+10+2 , paramSpeBase , paramSpeData , false);
                    tryNextParamFail = infoClass.GetParamTypeBaseData((UIID-3)*3+10+2 , paramSpeBase , paramSpeData , true);
                    // High panels show the paired common level against bounds derived from this
                    // step, because raising a high step is what lifts the common cap.
                    nextQ = beforeLv;
                    nextMax = normalLv;
                    tryNextQ = beforeLv;
                    tryNextMax = hqLv;
                    UILevel = now;
                    addObj = info;
                    // The next rank is looked up one level up; a null result clears the next name
                    // and picture.
                    nextObj = typeInfo.GetRankData(UILevel + 1);
                    tryNext = (int)(1.0f / CardDataInfo.CardQualityHighExtraLevelNum * (now + 1));
                }
                // The choose button shows the current rank's picture, and the rank name gets
                // "+addLess" only when the rank table reports a positive remainder.
                if (addObj != null)
                {
                    texData =  shop.GetItemRankPicTex(addObj.PicID);
                    ChooseButton.SetButtonNormal(texData);
                    infoName = addObj.Name;
                    // For example, rank name "X" with addLess 3 becomes "X+3"; without a rank the
                    // text is just "+" followed by the level.
                    if (addLess <= 0)
                    {
                        updateName = info.Name;
                    }else
                    {
                        updateName = info.Name + "+" + addLess;
                    }
                }else
                {
                    ChooseButton.SetButtonNormal(null);
                    updateName = "+" + now;
                }
                
                // The base cost shares one formula for all modes, with the basic or cap level as
                // lvbase, and typed modes scale it afterwards.
                cardCost = CardDataInfo.GetQualityCost(true , BaseUI.NowStar , now , lvbase , allFlag);
                if (UIID < 0)
                {
                }else if (UIID < 3)
                {
                    // The cast truncates, so a base cost of 99 with a factor of 0.5 becomes 49,
                    // and a result below 1 switches on the error object further down.
                    cardCost = (int)(cardCost * CardDataInfo.CardQualityExtraLevelCostFactor);
                }else
                {
                    cardCost = (int)(cardCost * CardDataInfo.CardQualityHighExtraLevelCostFactor);
                }
                ItemInfoContent itemData = null;
                string showNumStr = string.Empty;
                string showItemName = string.Empty;
                int currentItemNum = 0;
                int needItemNum = 0;
                // Item slots depend on mode: none for the basic step, one slot from info.ID for
                // common steps, and up to MaxItemNum slots from IDArr for high steps.
                if (info != null)
                {
                    if (UIID < 0)
                    {
                        for (lv = 0 ; lv < MaxItemNum; ++lv)
                        {
                            ItemButton[lv].SetShow(false);
                        }
                    }else if(UIID < 3)
                    {
                        // Only slot 0 is used; the needed count is picked from NumArr by addLess.
                        for (lv = 0 ; lv < MaxItemNum; ++lv)
                        {
                            if (lv > 0)
                            {
                                ItemButton[lv].SetShow(false);
                            }else
                            {
                                ItemID[lv] = info.ID;
                                ItemButton[lv].SetShow(true);
                                texData = shop.GetItemContentPic(info.ID);
                                ItemButton[lv].SetButtonNormal(texData);
                                itemData = shop.GetItemContentInfo(info.ID);
                                showNumStr = string.Empty;
                                showItemName = string.Empty;
                                currentItemNum = BaseUI.UIManager.PlayerPackData.GetItemNumFromType(info.ID);
                                if (itemData != null)
                                {
                                    showItemName = itemData.Name;
                                }
                                // Picking the needed count with NumArr {1,2,3}: addLess 5 gives 3
                                // (last entry), addLess 1 gives 2, addLess -1 gives 1, and a
                                // negative addLess with an empty array shows "--" with a need of
                                // 0.
                                if (info.NumArr.Length <= addLess)
                                {
                                    showNumStr = string.Empty + currentItemNum + "/" + info.NumArr[info.NumArr.Length-1];
                                    needItemNum = info.NumArr[info.NumArr.Length-1];
                                }else if(addLess >= 0)
                                {
                                    showNumStr = string.Empty + currentItemNum + "/" + info.NumArr[addLess];
                                    needItemNum = info.NumArr[addLess];
                                }else if(info.NumArr.Length >= 1)
                                {
                                    showNumStr = string.Empty + currentItemNum + "/" + info.NumArr[0];
                                    needItemNum = info.NumArr[0];
                                }else
                                {
                                    showNumStr = string.Empty + currentItemNum + "/--";
                                    needItemNum = 0;
                                }
                                // The less-text prefix marks a shortfall, and the more-text prefix
                                // marks that the need is met, equal counts included.
                                if (needItemNum > currentItemNum)
                                {
                                    showNumStr = BaseUI.ItemLessText + showNumStr;
                                }else
                                {
                                    showNumStr = BaseUI.ItemMoreText + showNumStr;
                                }
                                BaseUI.UIManager.SetCompValue(string.Empty , showItemName , true , ItemNameLabel[lv] , "UILabel" , true);
                                BaseUI.UIManager.SetCompValue(string.Empty , showNumStr , true , ItemValueLabel[lv] , "UILabel" , true);
                            }
                        }
                    }else
                    {
                        // A slot is hidden when IDArr is shorter than the slot index or holds a
                        // negative id there; NumArr is read at the same index, so it must be at
                        // least as long as the shown ids.
                        for (lv = 0 ; lv < MaxItemNum; ++lv)
                        {
                            if (lv >= info.IDArr.Length || info.IDArr[lv]<0)
                            {
                                ItemButton[lv].SetShow(false);
                            }else
                            {
                                ItemID[lv] = info.IDArr[lv];
                                ItemButton[lv].SetShow(true);
                                texData = shop.GetItemContentPic(info.IDArr[lv]);
                                ItemButton[lv].SetButtonNormal(texData);
                                itemData = shop.GetItemContentInfo(info.IDArr[lv]);
                                showNumStr = string.Empty;
                                showItemName = string.Empty;
                                currentItemNum = BaseUI.UIManager.PlayerPackData.GetItemNumFromType(info.IDArr[lv]);
                                if (itemData != null)
                                {
                                    showItemName = itemData.Name;
                                }
                                showNumStr = string.Empty + currentItemNum + "/" + info.NumArr[lv];
                                needItemNum = info.NumArr[lv];
                                if (needItemNum > currentItemNum)
                                {
                                    showNumStr = BaseUI.ItemLessText + showNumStr;
                                }else
                                {
                                    showNumStr = BaseUI.ItemMoreText + showNumStr;
                                }
                                BaseUI.UIManager.SetCompValue(string.Empty , showItemName , true , ItemNameLabel[lv] , "UILabel" , true);
                                BaseUI.UIManager.SetCompValue(string.Empty , showNumStr , true , ItemValueLabel[lv] , "UILabel" , true);
                            }
                        }
                    }
                }else
                {
                    // Without a rank entry for this level, every item slot is hidden.
                    for (lv = 0 ; lv < MaxItemNum; ++lv)
                    {
                        ItemButton[lv].SetShow(false);
                    }
                }
                // The top label shows the current level against the cap, for example "9 / 20".
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty + now + " / " + lvbase , true , QualityLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty + cardCost , true , CostLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , infoName , true , NameLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , updateName , true , RankNameLabel , "UILabel" , true);
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty + nextQ + " / " + nextMax , true , NowQualityLabel , "UILabel" , true);
                if (addObj != null)
                {
                    BaseUI.UIManager.SetCompValue(string.Empty , addObj.Name , true , NowNameLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(null , shop.GetItemRankPicTex(addObj.PicID) , "Texture2D" , NowShowTex , "UITexture" , true , true);
                }else
                {
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NowNameLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(null , null , "Texture2D" , NowShowTex , "UITexture" , true , true);
                }
                BaseUI.UIManager.SetCompValue(string.Empty , string.Empty + tryNextQ + " / " + tryNextMax , true , NextQualityLabel , "UILabel" , true);
                if (nextObj != null)
                {
                    BaseUI.UIManager.SetCompValue(string.Empty , nextObj.Name , true , NextNameLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(null , shop.GetItemRankPicTex(nextObj.PicID) , "Texture2D" , NextShowTex , "UITexture" , true , true);
                }else
                {
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NextNameLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(null , null , "Texture2D" , NextShowTex , "UITexture" , true , true);
                }
                
                // The update and change blocks are exclusive: common and basic panels use the
                // update block, high panels the change block.
                if (UpdateObject)
                {
                    UpdateObject.SetActive(UIID < 3);
                }
                if (ChangeObject)
                {
                    ChangeObject.SetActive(UIID >= 3);
                }
                // A truncated cost below 1 shows the error object for the active block and hides
                // both otherwise.
                if (cardCost < 1)
                {
                    if (UpdateErrorObject)
                    {
                        UpdateErrorObject.SetActive(UIID < 3);
                    }
                    if (ChangeErrorObject)
                    {
                        ChangeErrorObject.SetActive(UIID >= 3);
                    }
                }else
                {
                    if (UpdateErrorObject)
                    {
                        UpdateErrorObject.SetActive(false);
                    }
                    if (ChangeErrorObject)
                    {
                        ChangeErrorObject.SetActive(false);
                    }
                }
                // Level requirement text, for example "40/100" with the less-text prefix because
                // 100 is greater than 40.
                string nowLvString = string.Empty + BaseUI.NowLv + "/" + tryNext;
                if (tryNext > BaseUI.NowLv)
                {
                    nowLvString = BaseUI.ItemLessText + nowLvString;
                }else
                {
                    nowLvString = BaseUI.ItemMoreText + nowLvString;
                }
                // The basic panel has no stat texts, so they are cleared along with the level
                // requirement.
                if (UIID < 0)
                {
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , UpdateLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , UpdateAddLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , ChangeLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , ChangeInfoLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , ChangeAddLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , ChangeInfoAddLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , string.Empty , true , NeedLevelLabel , "UILabel" , true);
                }else
                {
                    BaseUI.UIManager.SetCompValue(string.Empty , nowLvString , true , NeedLevelLabel , "UILabel" , true);
                    // UIID modulo 3 maps a high step onto its common type, so UIIDs 1 and 4 both
                    // get the type-1 names.
                    int tryId = UIID % 3;
                    string updateText = string.Empty + GetUpdateName(tryId) + ":" + updateValue;
                    string update2Text = string.Empty;
                    if (updateAddValue > 0)
                    {
                        update2Text = string.Empty + GetUpdateName(tryId) + ":" + (updateValue + updateAddValue);
                    }
                    // Change names come in pairs per type: tryId 1 uses names 2 and 3. The second
                    // text of each pair is only filled when its extra part is positive.
                    string changeText = string.Empty + GetChangeName(tryId * 2) + ":" + needAddLv;
                    string changeText2 = string.Empty;
                    if (needAddMax > 0)
                    {
                        changeText2 = string.Empty + GetChangeName(tryId * 2) + ":" + (needAddLv + needAddMax);
                    }
                    string changeInfoText = string.Empty + GetChangeName(tryId * 2 + 1) + ":" + tryNextParam;
                    string changeInfoText2 = string.Empty;
                    if (tryNextParamFail > 0)
                    {
                        changeInfoText2 = string.Empty + GetChangeName(tryId * 2 + 1) + ":" + (tryNextParam + tryNextParamFail);
                    }
                    BaseUI.UIManager.SetCompValue(string.Empty , updateText , true , UpdateLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , update2Text , true , UpdateAddLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , changeText , true , ChangeLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , changeText2 , true , ChangeAddLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , changeInfoText , true , ChangeInfoLabel , "UILabel" , true);
                    BaseUI.UIManager.SetCompValue(string.Empty , changeInfoText2 , true , ChangeInfoAddLabel , "UILabel" , true);
                }
            }
        }
        
        /// <summary>
        /// Maps a type index 0 to 2 to a fixed display label; any other index gives an empty
        /// string.
        /// </summary>
        public virtual string GetUpdateName(int type)
        {
            if (type == 0)
            {
                return "生命";
            }else if(type == 1)
            {
                return "攻击";
            }else if(type == 2)
            {
                return "防御";
            }else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Maps indices 0 to 5 to fixed display labels, two for each type index; anything else
        /// gives an empty string.
        /// </summary>
        public virtual string GetChangeName(int type)
        {
            if (type == 0)
            {
                return "卡牌生命";
            }else if(type == 1)
            {
                return "卡牌治疗";
            }else if(type == 2)
            {
                return "普攻攻击";
            }else if(type == 3)
            {
                return "普攻防御";
            }else if(type == 4)
            {
                return "技能攻击";
            }else if(type == 5)
            {
                return "技能防御";
            }else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Asks the owner to open the high detail panel for this UIID; the owner ignores ids
        /// outside 0 to 2.
        /// </summary>
        public virtual void DoType(GameObject button)
        {
            BaseUI.DoShowType(UIID);
        }
        
        /// <summary>
        /// Only hides this panel's root; its data stays as it is until the next SetData.
        /// </summary>
        public virtual void DoClose(GameObject button)
        {
            if (BaseObject)
            {
                BaseObject.SetActive(false);
            }
        }
        
        /// <summary>
        /// Starts an upgrade request for this panel's UIID through the owner.
        /// </summary>
        public virtual void DoUpdate(GameObject button)
        {
            BaseUI.DoExtraUpdate(UIID);
        }
        
        /// <summary>
        /// Marks this choose button first; ChooseType then sets or clears the marks on the type
        /// entries and loads this UIID into the shared detail panel.
        /// </summary>
        public virtual void DoChoose(GameObject button)
        {
            ChooseButton.SetShowNew(true);
            BaseUI.ChooseType(UIID);
        }
        
        /// <summary>
        /// Opens the obtain screen for the item in the clicked slot and registers the owner's
        /// BindBack as the return callback, so the detail panels refresh when the player comes
        /// back.
        /// </summary>
        public virtual void DoItem(GameObject button)
        {
			string buttonName = button.transform.gameObject.name;
            // The slot number is read from character 9 onward of the object name: "Item Tex 01"
            // yields "01", so the index is 0.
            int itemIndex = int.Parse(buttonName.Substring(9))-1;
            int targetId = ItemID[itemIndex];
            // A negative stored id means there is nothing to look up for this slot.
            if (targetId < 0)
            {
                return;
            }
            BaseUI.UIManager.InvokeUI("ObtainUI");
            BaseUI.UIManager.ObtainUI.SetData(targetId,-1);
            BaseUI.UIManager.ObtainUI.SetUI("CardHighQualityUI",false,BaseUI.BindBack);
            BaseUI.UIManager.ShowUI("ObtainUI",true);
        }
        
        /// <summary>
        /// Only toggles the choose button's marker; the panel data is left as it is.
        /// </summary>
        public virtual void SetNew(bool setvalue)
        {
            ChooseButton.SetShowNew(setvalue);
        }
        
        public virtual void SetShow(bool show)
        {
            if (BaseObject)
            {
                BaseObject.SetActive(show);
            }
        }
    }
    
    /// <summary>
    /// Loads the paired high step (typeid + 3) into the shared high detail panel and shows it; ids
    /// outside 0 to 2 are ignored.
    /// </summary>
    public override void DoShowType(int typeid)
    {
        if (typeid < 0 || typeid > 2)
        {
            return;
        }
        NowHighTypeSubUI.UIID = typeid + 3;
        NowHighTypeSubUI.SetData();
        NowHighTypeSubUI.SetShow(true);
    }
    
    /// <summary>
    /// Switches the shared detail panel to typeid and marks the type entries tied to it.
    /// </summary>
    public override void ChooseType(int typeid)
    {
        int i = 0;
        if (typeid < 0)
        {
            // For the basic type, every type entry after index 0 is rebuilt first.
            for (i = 1 ; i < MaxTypeSubUINum ; ++i)
            {
                TypeSubUI[i].SetData();
            }
        }
        for (i = 0 ; i < MaxTypeSubUINum ; ++i)
        {
            // Entry i has UIID i-1, so index typeid+1 is the chosen type itself and typeid+4 or
            // typeid-2 is its partner three UIIDs away; typeid 1 marks UIIDs 1 and 4, and typeid 4
            // marks UIIDs 4 and 1.
            if (i != typeid + 1 && i != typeid + 4 && i != typeid -2)
            {
                TypeSubUI[i].SetNew(false);
            }else
            {
                TypeSubUI[i].SetNew(true);
            }
        }
        // This UIID is what SetData later checks to decide whether a type needs to be chosen by
        // default.
        NowTypeSubUI.UIID = typeid;
        NowTypeSubUI.SetData();
    }
    
    /// <summary>
    /// Reports 1 while a card is chosen and 0 otherwise.
    /// </summary>
    public override int GetStat()
    {
        if (OnSelectCardData == null)
        {
            return 0;
        }
        return 1;
    }
    
    /// <summary>
    /// Refetches the card record by id so upgraded values show, and passes fresh = true so the
    /// visible content tab is kept.
    /// </summary>
    public override void Refresh()
    {
        OnSelectCardData = UIManager.PlayerPackData.GetCardPackDataFromID(OnSelectCardID);
        SetData(OnSelectCardData,true);
    }
    /// <summary>
    /// Builds the whole widget tree once; it must run before BindEvent and before any SetData,
    /// since those use the objects made here.
    /// </summary>
    void SetObject()
    {
        if (UIManager == null)
        {
            // Falls back to finding the manager component on the "Data Logic Root" object when
            // none was assigned.
            UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        }
        if (UIObject == null)
        {
            UIObject = UIManager.FindTopObject(UIObjectName);
        }
        // The lookups below run with the UI shown, and the ShowUI(false) at the end closes this.
        ShowUI(true);
        string root = "Card CardHighQuality Panel/";
        PanelName = root;
        if (PanelObject == null)
        {
            PanelObject = UIManager.FindUIObject(UIObject , root);
        }
        var i = 1;
        string subRoot = root + "Content/";
        
        CommonContent = UIManager.FindUIObject(UIObject , subRoot);//实际根
        
        string subRoot2 = root + "Tab Group/";
        TabGroupButton = new ZALLARELButtonUI[TabGroupButtonMaxNum];
        // Tab buttons are named "Tab Btn 01" to "Tab Btn 05" with the default count, matching the
        // number parsing in GoTabGroup.
        for (i = 1 ; i <= TabGroupButtonMaxNum ; ++i)
        {
            TabGroupButton[i-1] = new ZALLARELButtonUI(UIManager , UIObject , subRoot2 + "Tab Btn 0" + i);
            TabGroupButton[i-1].InitButton(GoTabGroup);
        }
        
        string subRax = subRoot + "Card Info/Add Info/";
        if (AddHPLabel == null)
        {
            AddHPLabel = (UILabel)UIManager.FindUIComponent(UIObject , subRax + "HP Label" , "UILabel");
        }
        if (AddATLabel == null)
        {
            AddATLabel = (UILabel)UIManager.FindUIComponent(UIObject , subRax + "AT Label" , "UILabel");
        }
        if (AddDFLabel == null)
        {
            AddDFLabel = (UILabel)UIManager.FindUIComponent(UIObject , subRax + "DF Label" , "UILabel");
        }
        if (QualityLabel == null)
        {
            QualityLabel = (UILabel)UIManager.FindUIComponent(UIObject , subRoot + "Quality Label" , "UILabel");
        }
        if (CostLabel == null)
        {
            CostLabel = (UILabel)UIManager.FindUIComponent(UIObject , subRoot + "Cost Label" , "UILabel");
        }
        
        if (CardShowDataInfo == null)
        {
            CardShowDataInfo = new ZALLARELCardInfo(UIManager , UIObject , subRoot + "Card Info" , 1);
        }
        if(CardShowDataInfo!=null)
        {
            // Both card info widgets open the card picker through SelectTargetCard.
            CardShowDataInfo.BindEvent(SelectTargetCard,null);
        }
        
        if (CardSelectButton == null)
        {
            CardSelectButton = new ZALLARELButtonUI(UIManager , UIObject , subRoot + "Card Select Btn");
        }
        
        if (DoButton == null)
        {
            DoButton = new ZALLARELButtonUI(UIManager , UIObject , subRoot + "Do Btn");
        }
        
        if (AllButton == null)
        {
            AllButton = new ZALLARELButtonUI(UIManager , UIObject , subRoot + "All Btn");
        }
        
        if (TabButton == null)
        {
            TabButton = new ZALLARELButtonUI(UIManager , UIObject , subRoot + "Tab Btn");
        }
        
        //ExtraRoot
        subRoot = root + "Extra Content/";
        
        ExtraContent = UIManager.FindUIObject(UIObject , subRoot);//实际根
        
        if (ExtraCardShowDataInfo == null)
        {
            ExtraCardShowDataInfo = new ZALLARELCardInfo(UIManager , UIObject , subRoot + "Card Info" , 1);
        }
        if(ExtraCardShowDataInfo!=null)
        {
            ExtraCardShowDataInfo.BindEvent(SelectTargetCard,null);
        }
        // Extra sub panels get UIIDs 0 to 5 from their 1-based path numbers, for example "Quality
        // 01/" becomes UIID 0.
        ExtraSubUI = new QualityHighSubUI[MaxExtraSubUINum];
        for (i = 1 ; i <= MaxExtraSubUINum ; ++i)
        {
            ExtraSubUI[i-1] = new QualityHighSubUI(UIManager , subRoot+"Quality 0" + i + "/" , this , i-1);
        }
        
        if (ExtraQualityLabel == null)
        {
            ExtraQualityLabel = (UILabel)UIManager.FindUIComponent(UIObject , subRoot + "Quality Label" , "UILabel");
        }
        if (ExtraCardSelectButton == null)
        {
            ExtraCardSelectButton = new ZALLARELButtonUI(UIManager , UIObject , subRoot + "Card Select Btn");
        }
        if (ExtraAllButton == null)
        {
            ExtraAllButton = new ZALLARELButtonUI(UIManager , UIObject , subRoot + "All Btn");
        }
        if (ExtraTabButton == null)
        {
            ExtraTabButton = new ZALLARELButtonUI(UIManager , UIObject , subRoot + "Tab Btn");
        }
        
        subRoot = root + "Content/";
        TypeSubUI = new QualityHighSubUI[MaxTypeSubUINum];
        for (i = 1 ; i <= MaxTypeSubUINum ; ++i)
        {
            // Type entries use UIID i-2, so "Quality Tex 01/" is the basic entry (-1) and "Quality
            // Tex 07/" is UIID 5.
            TypeSubUI[i-1] = new QualityHighSubUI(UIManager , subRoot+"Card Info/Quality Tex 0" + i + "/" , this , i-2);
        }
        // The two shared detail panels start in basic mode; ChooseType and DoShowType change their
        // UIIDs later.
        NowTypeSubUI = new QualityHighSubUI(UIManager , subRoot + "Card Info/Quality Tex/" , this ,  -1);
        NowHighTypeSubUI = new QualityHighSubUI(UIManager , subRoot + "Card Info/HighQuality Tex/" , this ,  -1);
		ShowUI(false);
    }
    
    /// <summary>
    /// Hands the current card over to a sibling card screen picked by the clicked tab; tabs 2, 4
    /// and 5 first need the matching action check to pass and otherwise leave this screen as it is.
    /// </summary>
    public override void GoTabGroup(GameObject button)
    {
		string buttonName = button.name;
        // The tab number is read from character 8 onward of the name: "Tab Btn 04" yields "04",
        // which is 4.
        var mode = int.Parse(buttonName.Substring(8));
        switch (mode)
        {
        case 1:
        {
            UIManager.ShowUI("CardHighQualityUI",false);
            UIManager.InvokeUI("CardUpdateUI");
            UIManager.CardUpdateUI.SetData(OnSelectCardData);
            UIManager.ShowUI("CardUpdateUI",true);
            break;
        }
        case 2:
        {
            if(!UIManager.CheckAction("QualityUpCard" , 0))
            {
                return;
            }
            UIManager.ShowUI("CardHighQualityUI",false);
            UIManager.InvokeUI("CardQualityUI");
            UIManager.CardQualityUI.SetData(OnSelectCardData);
            UIManager.ShowUI("CardQualityUI",true);
            break;
        }
        case 3:
        {
            // Tab 3 does nothing.
            break;
        }
        case 4:
        {
            if(!UIManager.CheckAction("RebornCard" , 0))
            {
                return;
            }
            UIManager.ShowUI("CardHighQualityUI",false);
            UIManager.InvokeUI("CardRebornUI");
            UIManager.CardRebornUI.SetData(OnSelectCardData);
            UIManager.ShowUI("CardRebornUI",true);
            break;
        }
        case 5:
        {
            if(!UIManager.CheckAction("SkillUpCard" , 0))
            {
                return;
            }
            UIManager.ShowUI("CardHighQualityUI",false);
            UIManager.InvokeUI("CardSkillUI");
            UIManager.CardSkillUI.SetData(OnSelectCardData);
            UIManager.ShowUI("CardSkillUI",true);
            break;
        }
        default:
        {
            break;
        }
        }
    }
    
    /// <summary>
    /// Single-argument form resets the visible content to the common panel because fresh is false.
    /// </summary>
    public override void SetData(UnityScript.Lang.Array dataArr)
    {
        SetData(dataArr,false);
    }
    
    /// <summary>
    /// Loads a card (or null) into the shared fields and rebuilds every panel; fresh = true keeps
    /// whichever content is shown.
    /// </summary>
    public override void SetData(UnityScript.Lang.Array dataArr , bool fresh)
    {
        InitUI();
        // A different card sends the detail panel back to basic mode, which makes the code below
        // choose type 0 again.
        if(OnSelectCardData!=dataArr)
        {
            NowTypeSubUI.UIID = -1;
        }
        // All card fields are reset before unpacking, so a null card leaves zeros, -1 ids and
        // level 1.
        OnSelectCardData = dataArr;
        OnSelectCardQualityParamData = null;
        NowLv = 1;
        OnSelectCardID = -1;
        OnSelectCardNum = -1;
        NowQuality = 0;
        MaxQuality = 0;
        NowStar = 0;
        int i = 0;
        if (OnSelectCardData != null)
        {
            // The same nested layout the sub panels read: the basic array, the info class, the
            // card number at index 2, and the parameter array at basic index 9.
            var basicData = (UnityScript.Lang.Array)OnSelectCardData[0];
            var infoClass = (CardInfoContent)OnSelectCardData[1];
            var paramData = (UnityScript.Lang.Array)basicData[9];
            OnSelectCardNum = (int)OnSelectCardData[2];
            var paramBase = (UnityScript.Lang.Array)paramData[10];
            if (paramBase != null)
            {
                OnSelectCardQualityParamData = (UnityScript.Lang.Array)paramBase[0];
            }
            OnSelectCardID = (int)paramData[9];
            NowLv = (int)basicData[1];
            NowStar = infoClass.Star;
            NowQuality = (int)paramData[1];
            MaxQuality = UIManager.PlayerPackData.GetCardMaxQuality(NowLv);
            bool allFlag = false;
            if (AllButton.Toggle != null)
            {
                allFlag = AllButton.Toggle.value;
            }
            // i is reused here to hold the basic step cost, and stays 0 when no card is set.
            i = CardDataInfo.GetQualityCost(true , NowStar , NowQuality , MaxQuality , allFlag);
        }
        // Six zeros stand in when the card has no quality parameters, so sub panels can index 0 to
        // 5 without a null check.
        if (OnSelectCardQualityParamData == null)
        {
            OnSelectCardQualityParamData = new UnityScript.Lang.Array(new object[]{0,0,0,0,0,0});
        }
        if(CardShowDataInfo!=null)
        {
            CardShowDataInfo.SetData(OnSelectCardData , UIManager , "CARD" , true);
        }
        UIManager.SetCompValue(string.Empty , i , true , CostLabel , "UILabel" , true);
        if(ExtraCardShowDataInfo!=null)
        {
            ExtraCardShowDataInfo.SetData(OnSelectCardData , UIManager , "CARD" , true);
        }
        int j = 0;
        // Every sub panel is rebuilt after the shared fields are set, since each reads them in its
        // own SetData.
        for (j = 0 ; j < MaxExtraSubUINum ; ++j)
        {
            ExtraSubUI[j].SetData();
        }
        for (j = 0 ; j < MaxTypeSubUINum ; ++j)
        {
            TypeSubUI[j].SetData();
        }
        NowTypeSubUI.SetData();
        NowHighTypeSubUI.SetData();
        NowHighTypeSubUI.SetShow(false);
        // When a card is loaded and no type is chosen yet, type 0 is marked and chosen.
        if (dataArr != null && NowTypeSubUI.UIID < 0 &&  TypeSubUI.Length >0)
        {
            TypeSubUI[0].ChooseButton.SetShowNew(true);
            ChooseType(0);
        }
        // The back button is bound to GoBack again each time data is set.
        UIManager.BindBackBtn(this,GoBack);
        FreshAddData();
        // Only a fresh selection returns the view to the common content; a refresh leaves the tab
        // alone.
        if (!fresh)
        {
            CommonContent.SetActive(true);
            if (ExtraContent)
            {
                ExtraContent.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Return callback from the obtain screen: refreshes both detail panels, since item counts may
    /// have changed, and takes back the back button.
    /// </summary>
    public override void BindBack()
    {
        NowTypeSubUI.SetData();
        NowHighTypeSubUI.SetData();
        UIManager.BindBackBtn(this,GoBack);
    }
    
    /// <summary>
    /// Shows the HP, attack and defense gains of the next quality step or steps, then writes "now /
    /// max" quality into both content panels.
    /// </summary>
    public override void FreshAddData()
    {
        int add_HP = 0;
        int add_AT = 0;
        int add_DF = 0;
        int cut = 0;
        
        if (OnSelectCardData != null)
        {
            var basicData = (UnityScript.Lang.Array)OnSelectCardData[0];
            var infoClass = (CardInfoContent)OnSelectCardData[1];
            var paramData = (UnityScript.Lang.Array)basicData[9];
            float hero_equip = UIManager.PlayerPackData.GetCardEquip(basicData);
            int hero_lv = (int)basicData[3];
            var paramBase = (UnityScript.Lang.Array)paramData[10];
            // Steps previewed: with the toggle on, MaxQuality 25 and NowQuality 12 give 13, capped
            // to 10; a negative gap gives 0; with the toggle off it is 1 only while below
            // MaxQuality.
            if (AllButton.Toggle != null && AllButton.Toggle.value)
            {
                cut = MaxQuality - NowQuality;
                if (cut > 10)
                {
                    cut = 10;
                }
                if (cut < 0)
                {
                    cut = 0;
                }
            }else
            {
                if (MaxQuality > NowQuality)
                {
                    cut = 1;
                }
            }
            // Each gain is the stat at the target quality minus the stat at the current one, with
            // all other inputs unchanged.
            int baseHP = infoClass.GetTypeLevelBaseData(NowLv,"HP",NowQuality,hero_equip,hero_lv,paramBase);
            int tryHP = infoClass.GetTypeLevelBaseData(NowLv,"HP",NowQuality + cut,hero_equip,hero_lv,paramBase);
            int baseAT = infoClass.GetTypeLevelBaseData(NowLv,"ATTACK",NowQuality,hero_equip,hero_lv,paramBase);
            int tryAT = infoClass.GetTypeLevelBaseData(NowLv,"ATTACK",NowQuality + cut,hero_equip,hero_lv,paramBase);
            int baseDF = infoClass.GetTypeLevelBaseData(NowLv,"DEFENSE",NowQuality,hero_equip,hero_lv,paramBase);
            int tryDF = infoClass.GetTypeLevelBaseData(NowLv,"DEFENSE",NowQuality + cut,hero_equip,hero_lv,paramBase);
            add_HP = tryHP - baseHP;
            add_AT = tryAT - baseAT;
            add_DF = tryDF - baseDF;
        }
        UIManager.SetCompValue(string.Empty , "+" + add_HP , true , AddHPLabel , "UILabel" , true);
        UIManager.SetCompValue(string.Empty , "+" + add_AT , true , AddATLabel , "UILabel" , true);
        UIManager.SetCompValue(string.Empty , "+" + add_DF , true , AddDFLabel , "UILabel" , true);
        int now = NowQuality;
        UIManager.SetCompValue(string.Empty , InfoText.GetInfo().INFOTEXT_CARDQUALITY_NAME_QUALITY + now + " / " + MaxQuality , true , QualityLabel , "UILabel" , true);
        UIManager.SetCompValue(string.Empty , InfoText.GetInfo().INFOTEXT_CARDQUALITY_NAME_QUALITY + now + " / " + MaxQuality , true , ExtraQualityLabel , "UILabel" , true);
    }
    
    /// <summary>
    /// Hides this screen and opens the card picker in common-target mode, with SetData as the
    /// callback for the chosen card.
    /// </summary>
    public override void SelectTargetCard(GameObject button)
    {
        UIManager.ShowUI("CardHighQualityUI",false);
        UIManager.CardPackUI.SetModeData("CardHighQualityUI",true,"COMMONTARGET" , -1 , -1 , -1 , -1 , SetData);
        UIManager.ShowUI("CardPackUI",true);
    }
    
    /// <summary>
    /// Basic upgrade: subid -1 marks the basic step, and a chosen card is required.
    /// </summary>
    public override void DoUpdate(GameObject button)
    {
        if (OnSelectCardNum < 0 || OnSelectCardID < 0)
        {
            return;
        }
        int extraNum = 0;
        // With "all" on, 10 is sent as the request's first argument.
        if (AllButton.Toggle != null && AllButton.Toggle.value)
        {
            extraNum = 10;
        }
        StartCoroutine(DoQualityUp(extraNum , OnSelectCardNum , OnSelectCardID , -1));
    }
    
    /// <summary>
    /// Typed upgrade for a sub panel; it reads the common panel's toggle, which GoAll and
    /// ExtraGoAll keep equal to the extra one.
    /// </summary>
    public override void DoExtraUpdate(int uiid)
    {
        if (OnSelectCardNum < 0 || OnSelectCardID < 0)
        {
            return;
        }
        int extraNum = 0;
        if (AllButton.Toggle != null && AllButton.Toggle.value)
        {
            extraNum = 10;
        }
        StartCoroutine(DoQualityUp(extraNum , OnSelectCardNum , OnSelectCardID , uiid));
    }
    
    /// <summary>
    /// Waits for the network request to finish, then either refetches the card and updates the top
    /// bar's player data, or shows the error text.
    /// </summary>
    public override IEnumerator DoQualityUp(int type , int cardnum , int cardid , int subid)
    {
        yield return StartCoroutine(UIManager.PlayerNet.DoCardQualityUp(type , cardnum , cardid , subid));
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            Refresh();
            UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
        }else
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDQUALITY_ERROR);
        }
    }
    
    /// <summary>
    /// Leaves this screen for the position screen after refreshing its data.
    /// </summary>
    public override void GoBack(GameObject button)
    {
        UIManager.ShowUI("CardHighQualityUI",false);
        UIManager.PositionUI.SetData();
        UIManager.ShowUI("PositionUI",true);
    }
    
    /// <summary>
    /// Copies the common toggle into the extra toggle so both panels and the upgrade calls agree,
    /// then rebuilds.
    /// </summary>
    public override void GoAll(GameObject button)
    {
        if (AllButton.Toggle != null && ExtraAllButton.Toggle != null)
        {
            ExtraAllButton.Toggle.value = AllButton.Toggle.value;
        }
        Refresh();
    }
    
    /// <summary>
    /// Mirror of GoAll, copying the extra toggle into the common one.
    /// </summary>
    public override void ExtraGoAll(GameObject button)
    {
        if (AllButton.Toggle != null && ExtraAllButton.Toggle != null)
        {
            AllButton.Toggle.value = ExtraAllButton.Toggle.value;
        }
        Refresh();
    }
    
    /// <summary>
    /// Switches between the two contents by the common content's active state; the extra content
    /// may be missing, and then only the common one toggles.
    /// </summary>
    public override void GoTab(GameObject button)
    {
        if(CommonContent.activeSelf)
        {
            CommonContent.SetActive(false);
            if (ExtraContent)
            {
                ExtraContent.SetActive(true);
            }
        }else
        {
            CommonContent.SetActive(true);
            if (ExtraContent)
            {
                ExtraContent.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Both tab buttons share GoTab, and the two "all" buttons have separate handlers so each can
    /// copy its own toggle into the other.
    /// </summary>
    void BindEvent()
    {
        CardSelectButton.InitButton(SelectTargetCard);
        DoButton.InitButton(DoUpdate);
        AllButton.InitButton(GoAll);
        TabButton.InitButton(GoTab);
        ExtraAllButton.InitButton(ExtraGoAll);
        ExtraTabButton.InitButton(GoTab);
    }
    
    /// <summary>
    /// Turns off the manager's ShowControl while this UI is visible and turns it back on when it is
    /// hidden.
    /// </summary>
    public override void ShowUI(bool active)
    {
        InitUI();
        CheckUI(active);
        UIManager.ShowControl = !active;
    }
    
    /// <summary>
    /// SetObject must come first because BindEvent hooks buttons that SetObject creates.
    /// </summary>
    public override void Start()
    {
        SetObject();
        BindEvent();
    }
}
