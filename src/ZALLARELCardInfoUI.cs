/*
 * Drives a card detail screen that shows one card's artwork, two info views and four skill slots,
 * pages through the player's cards, and opens a popup for a single skill slot with change,
 * uninstall and upgrade actions. Start runs SetObject, which finds the widgets under "Card
 * CardInfo Panel/" and builds wrappers for them, and then BindEvent, which wires the buttons to
 * handlers. SetCardInfoData is the main entry point: it stores the card array in
 * CardDataArrOnShow, and nearly every other method reads the card from there. Slots 1 and 2 show
 * built-in skills from the card's content, and slots 3 and 4 show equipped skill packs. Skill and
 * protect changes run as network coroutines on UIManager.PlayerNet, after which Refresh reloads
 * the card by OnShowCardID.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using System.Runtime.CompilerServices;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[Serializable]
public class ZALLARELCardInfoUI : ZALLARELBaseUI
{
	/// <summary>
	/// SetObject uses this name with UIManager.FindTopObject when UIObject is not set yet.
	/// </summary>
	public string UIObjectName = "Card CardInfo UI";

	/// <summary>
	/// SetCardInfoData gives both info views the same card array; the second view also holds the
	/// four SkillInfo children that become SkillDataInfo.
	/// </summary>
	[NonSerialized]
	public ZALLARELCardInfo CardShowDataInfo;

	[NonSerialized]
	public ZALLARELCardInfo CardShowDataInfo01;

	[NonSerialized]
	public ZALLARELButtonUI CombineButton;
	
	[NonSerialized]
	public ZALLARELButtonUI EnhanceButton;
	[NonSerialized]
	public ZALLARELButtonUI HighEnhanceButton;

	[NonSerialized]
	public ZALLARELButtonUI RebornButton;

	[NonSerialized]
	public ZALLARELButtonUI UpdateButton;

	[NonSerialized]
	public ZALLARELButtonUI ProtectButton;

	/// <summary>
	/// Number of skill slots. Slots are numbered from 1, so slot i sits at index i-1 in
	/// SkillButton, SkillTex, SkillInfoHead and SkillDataInfo. SetObject fills exactly four
	/// SkillInfoHead entries, so this value must be at least 4.
	/// </summary>
	public int SkillButtonNumMax = 4;

	[NonSerialized]
	public ZALLARELButtonUI[] SkillButton;

	[NonSerialized]
	public UITexture[] SkillTex;

	[NonSerialized]
	public string[] SkillInfoHead;

	[NonSerialized]
	public UITexture CardTex;

	[NonSerialized]
	public ZALLARELPageController Page;

	/// <summary>
	/// Passed to Page.InitData together with FreshPageData.
	/// </summary>
	public PageSetting PageSet;

	/// <summary>
	/// The card on show. Its [0] is the card's field array, whose [9] is a status array and whose
	/// [10] holds the equipped skill entry for each slot. Its [1] is the CardInfoContent and its
	/// [2] is the card's number.
	/// </summary>
	public UnityScript.Lang.Array CardDataArrOnShow;

	/// <summary>
	/// Read from status entry [9]. Refresh and ActiveControl use it to fetch the card again from
	/// PlayerPackData.
	/// </summary>
	public int OnShowCardID;
	/// <summary>
	/// Taken from the card array's [2]. In browse mode the page number is this value plus one.
	/// </summary>
	public int OnShowCardNum;
	/// <summary>
	/// The area from the CardInfoContent, or 0 when that is null; SelectSkill passes it to
	/// SkillPackUI.
	/// </summary>
	public int OnShowAreaID;

	/// <summary>
	/// Pending equip request: the slot, the current skill id and the current skill number, set by
	/// SelectSkill or DoDropSkill and read by DoSetSkill. An id or number of -1 means the slot was
	/// empty.
	/// </summary>
	public int OnSkillPosEquip;
	public int OnSkillEquipID;
	public int OnSkillEquipNum;
    
    /// <summary>
    /// Status entry [4], where 1 means protected; GoProtect sends 1 minus this value to toggle it.
    /// </summary>
    public int CardProtected;

    [NonSerialized]
	public ZALLARELCardInfo[] SkillDataInfo;
    
    /// <summary>
    /// The slot, from 1 to SkillButtonNumMax, that the skill popup shows; GoSkill sets it from the
    /// button name.
    /// </summary>
    public int OnCheckSkillPos = 1;
     
	/// <summary>
	/// The data the popup shows, rebuilt by ShowSkillInfo; it is null when the slot has nothing to
	/// show.
	/// </summary>
	public UnityScript.Lang.Array SkillDataArrOnShow;
    
	[NonSerialized]
	public GameObject SkillInfoObject;

	[NonSerialized]
	public ZALLARELCardInfo SkillShowDataInfo;

	[NonSerialized]
	public ZALLARELButtonUI SkillChangeButton;
	
	[NonSerialized]
	public ZALLARELButtonUI SkillInfoCloseButton;
	[NonSerialized]
	public ZALLARELButtonUI SkillInfoDropButton;

	[NonSerialized]
	public ZALLARELButtonUI SkillInfoUpdateButton;
	
	[NonSerialized]
	public UILabel SkillInfoLabel;

	/// <summary>
	/// False pages through PlayerPackData.CardPackArr and true pages through BattleCoreCardPackArr.
	/// SetCardInfoData and SetPosCardInfoData set it.
	/// </summary>
	public bool PositionType = false;

	/// <summary>
	/// Returns 1 while the skill popup is open and 0 otherwise. GoBack uses the same test to choose
	/// between closing the popup and closing the screen.
	/// </summary>
	public override int GetStat()
	{
		if (!this.SkillInfoObject.activeSelf)
        {
            return 0;
		}

		return 1;
	}

	/// <summary>
	/// Fetches the card again by id and re-runs the full setup in the current mode. That setup also
	/// rebinds the back button, repositions the pager and closes the skill popup.
	/// </summary>
	public override void Refresh()
	{
		CardDataArrOnShow = UIManager.PlayerPackData.GetCardPackDataFromID(OnShowCardID);
		if (PositionType)
		{
			SetPosCardInfoData(CardDataArrOnShow);
		}
		else
		{
			SetCardInfoData(CardDataArrOnShow);
		}
	}

	/// <summary>
	/// A widget is created only while its field is still null, so repeated calls keep existing
	/// wrappers. The skill button, texture and header arrays are the exception and are rebuilt on
	/// every call. The UI is shown at the start and hidden again at the end, so all the lookups run
	/// while it is active.
	/// </summary>
	void SetObject()
	{

		if (this.UIManager == null)
        {
            this.UIManager = UnityEngine.GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        }
		
		if (this.UIObject == null)
        {
            this.UIObject = this.UIManager.FindTopObject(this.UIObjectName);
        }
        this.ShowUI(true);
		
		string panelpath = "Card CardInfo Panel/";
		this.PanelName = panelpath;
		if (this.PanelObject == null)
        {
            this.PanelObject = this.UIManager.FindUIObject(this.UIObject, panelpath);
        }

		int i = 1;

		// Boo runtime string concatenation; contentpath becomes "Card CardInfo Panel/Content/".
		string contentpath = RuntimeServices.op_Addition(panelpath, "Content/");
		
		if (RuntimeServices.EqualityOperator(this.CardShowDataInfo, null))
        {
            this.CardShowDataInfo = new ZALLARELCardInfo(this.UIManager, this.UIObject, RuntimeServices.op_Addition(contentpath, "Card Info"), 0);
		}

		if (RuntimeServices.EqualityOperator(this.CardShowDataInfo01, null))
        {
            this.CardShowDataInfo01 = new ZALLARELCardInfo(this.UIManager, this.UIObject, RuntimeServices.op_Addition(contentpath, "Card Info 01"), 0);
		}

		if (this.CardTex == null)
        {
            this.CardTex = (UITexture)this.UIManager.FindUIComponent(this.UIObject, RuntimeServices.op_Addition(contentpath, "Card Tex Clip/Card Tex"), "UITexture");
		}
		
		if (RuntimeServices.op_Equality(this.SkillDataInfo, null))
        {
            this.SkillDataInfo = new ZALLARELCardInfo[SkillButtonNumMax];
		}

		for (i = 1; i <= SkillButtonNumMax; i++)
		{
			if (RuntimeServices.EqualityOperator(this.SkillDataInfo[i-1], null))
            {
                // Appending i to a name that ends in "0" gives the names "SkillInfo 01" through
                // "SkillInfo 04".
                this.SkillDataInfo[i-1] = new ZALLARELCardInfo(this.UIManager, this.UIObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition(contentpath, "Card Info 01/SkillInfo 0"), i), 0);
			}
		}

		string controlpath = RuntimeServices.op_Addition(panelpath, "Control/");

		if (RuntimeServices.EqualityOperator(this.CombineButton, null))
        {
			this.CombineButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(controlpath, "Combine Btn"));
		}

		if (RuntimeServices.EqualityOperator(this.EnhanceButton, null))
        {
			this.EnhanceButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(controlpath, "Enhance Btn"));
		}

		if (RuntimeServices.EqualityOperator(this.HighEnhanceButton, null))
        {
			this.HighEnhanceButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(controlpath, "EnhanceNew Btn"));
		}

		if (RuntimeServices.EqualityOperator(this.RebornButton, null))
        {
			this.RebornButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(controlpath, "Reborn Btn"));
		}
		
		if (RuntimeServices.EqualityOperator(this.UpdateButton, null))
        {
			this.UpdateButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(controlpath, "Update Btn"));
		}
		
		if (RuntimeServices.EqualityOperator(this.ProtectButton, null))
        {
			this.ProtectButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(controlpath, "Protect Btn"));
		}
		
		this.SkillButton = new ZALLARELButtonUI[SkillButtonNumMax];
		this.SkillTex = new UITexture[SkillButtonNumMax];
		this.SkillInfoHead = new string[SkillButtonNumMax];
		for (i = 1; i <= SkillButtonNumMax; i++)
		{
			// Button names come out as "Skill Btn 01" through "Skill Btn 04", and GoSkill reads
			// the slot number back from that name. Texture names have no leading zero, for example
			// "Skill Tex 1".
			this.SkillButton[i-1] = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition(controlpath, "Skill Btn 0"), i));
			this.SkillTex[i-1] = (UITexture)this.UIManager.FindUIComponent(this.UIObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition(contentpath, "Skill Tex "), i), "UITexture");
		}

		// These four fixed assignments are why SkillButtonNumMax must not be below 4.
		this.SkillInfoHead[0] = InfoText.GetInfo().INFOTEXT_DEFAULT_NAME_SKILL_01;
		this.SkillInfoHead[1] = InfoText.GetInfo().INFOTEXT_DEFAULT_NAME_SKILL_02;
		this.SkillInfoHead[2] = InfoText.GetInfo().INFOTEXT_DEFAULT_NAME_SKILL_03;
		this.SkillInfoHead[3] = InfoText.GetInfo().INFOTEXT_DEFAULT_NAME_SKILL_04;

        // The pager is attached to this component, points at the card texture and receives
        // FreshPageData as its callback.
        Page = ZALLARELPageController.AddPageController(this);
        Page.InitObject(this.UIManager, controlpath, RuntimeServices.op_Addition(contentpath, "Card Tex Clip/Card Tex"));
        Page.InitData(FreshPageData, PageSet);
        
        string skillinfopath = RuntimeServices.op_Addition(panelpath, "SkillInfo/");

		// The skill popup lives under "SkillInfo/"; its visibility is the state that GetStat and
		// GoBack test.
		if (this.SkillInfoObject == null)
        {
            this.SkillInfoObject = this.UIManager.FindUIObject(this.UIObject, skillinfopath);
		}

		string skillinfocontentpath = RuntimeServices.op_Addition(skillinfopath, "Content");

		if (RuntimeServices.EqualityOperator(this.SkillShowDataInfo, null))
        {
            this.SkillShowDataInfo = new ZALLARELCardInfo(this.UIManager, this.UIObject, skillinfocontentpath, 0);
		}

		string skillinfocontrolpath = RuntimeServices.op_Addition(skillinfopath, "Control/");

		if (RuntimeServices.EqualityOperator(this.SkillChangeButton, null))
        {
			this.SkillChangeButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(skillinfocontrolpath, "Change Btn"));
		}

		if (RuntimeServices.EqualityOperator(this.SkillInfoCloseButton, null))
        {
			this.SkillInfoCloseButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(skillinfocontrolpath, "Close Btn"));
		}

		if (this.SkillInfoLabel == null)
        {
            this.SkillInfoLabel = (UILabel)this.UIManager.FindUIComponent(this.UIObject, RuntimeServices.op_Addition(skillinfocontrolpath, "All Info Label"), "UILabel");
		}
        
		if (RuntimeServices.EqualityOperator(this.SkillInfoDropButton, null))
        {
			this.SkillInfoDropButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(skillinfocontrolpath, "Uninstall Btn"));
		}

		if (RuntimeServices.EqualityOperator(this.SkillInfoUpdateButton, null))
        {
			this.SkillInfoUpdateButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, RuntimeServices.op_Addition(skillinfocontrolpath, "Update Btn"));
		}
		
		this.ShowUI(false);
	}

	/// <summary>
	/// The combine button turns on only when active is true and the card has at least one skill,
	/// meaning CheckNoSkill returns false. The other action buttons follow active directly.
	/// ProtectButton and the skill buttons are not changed here.
	/// </summary>
	public override void ActiveControl(bool active)
	{
		CardDataArrOnShow = UIManager.PlayerPackData.GetCardPackDataFromID(OnShowCardID);

		bool showcombine = false;		
		if (CardDataArrOnShow != null)
		{
			// Index [1] of the card array is its CardInfoContent. If the card is no longer found,
			// the combine button stays off.
			CardInfoContent cardinfo = (CardInfoContent)RuntimeServices.Coerce(CardDataArrOnShow[1], typeof(CardInfoContent));
			if (cardinfo != null)
            {
                showcombine = !cardinfo.CheckNoSkill();
            }
		}

		if (CombineButton != null)
        {
			CombineButton.SetActive((active ? showcombine : active));
		}

		if (EnhanceButton != null)
        {
			EnhanceButton.SetActive(active);
		}
		if (HighEnhanceButton != null)
        {
			HighEnhanceButton.SetActive(active);
		}

		if (RebornButton != null)
        {
			RebornButton.SetActive(active);
		}
		
		if (UpdateButton != null)
        {
			UpdateButton.SetActive(active);
		}

		if (SkillChangeButton != null)
        {
            SkillChangeButton.SetActive(active);
		}

	}
    
	/// <summary>
	/// Actions are enabled only when the manager allows controls and fewer than MaxShowControlUINum
	/// card screens are stacked.
	/// </summary>
	public override void CheckControl()
	{
            ActiveControl(((UIManager.ShowControl) && (UIManager.GetCardStackNum() < UIManager.MaxShowControlUINum)));
	}

	/// <summary>
	/// Sets battle mode and passes regEvt true, so paging and back binding are set up as well.
	/// </summary>
	public override void SetPosCardInfoData(UnityScript.Lang.Array dataArr)
	{
		PositionType = true;
		SetCardInfoData(dataArr, true);
	}

	/// <summary>
	/// Sets browse mode and passes regEvt true, so paging and back binding are set up as well.
	/// </summary>
	public override void SetCardInfoData(UnityScript.Lang.Array dataArr)
	{
		PositionType = false;
		SetCardInfoData(dataArr, true);
	}

	/// <summary>
	/// With regEvt false only the displayed contents change. With regEvt true the method also
	/// updates the action buttons, binds the back button, closes the popup and repositions the
	/// pager. InitUI runs before the null check, so a null array leaves the earlier contents in
	/// place.
	/// </summary>
	public override void SetCardInfoData(UnityScript.Lang.Array dataArr, bool regEvt)
	{
		this.InitUI();

		if (RuntimeServices.EqualityOperator(dataArr, null))
        {
            return;
		}

		bool opentex = false;
		
		CardDataArrOnShow = dataArr;
		opentex = true;
		
		// cpackdata and cinfo are both taken from the card array's [0]. cstat is its status array,
		// whose [9] gives the card id and whose [4] gives the protected flag.
		UnityScript.Lang.Array cpackdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
		UnityScript.Lang.Array cinfo = (UnityScript.Lang.Array)(RuntimeServices.Coerce(dataArr[0], typeof(UnityScript.Lang.Array)));
		UnityScript.Lang.Array cstat = (UnityScript.Lang.Array)(RuntimeServices.Coerce(cinfo[9], typeof(UnityScript.Lang.Array)));
		
		CardInfoContent cioc = (CardInfoContent)RuntimeServices.Coerce(dataArr[1], typeof(CardInfoContent));

		OnShowCardID = RuntimeServices.UnboxInt32(cstat[9]);
		OnShowCardNum = RuntimeServices.UnboxInt32(dataArr[2]);

        CardProtected = RuntimeServices.UnboxInt32(cstat[4]);
        // SetShowNew receives true only when the protected flag is exactly 1.
        ProtectButton.SetShowNew((CardProtected == 1));

		OnShowAreaID = 0;
		if (!RuntimeServices.EqualityOperator(cioc, null))
        {
            OnShowAreaID = cioc.AreaID;
		}

		// Clears any pending equip slot left from an earlier card.
		OnSkillPosEquip = 0;

		bool showcombine = false;		
		if (cioc != null)
            showcombine = !cioc.CheckNoSkill();
		CombineButton.SetActive(showcombine);
		
		if (CardShowDataInfo != null)
        {
			CardShowDataInfo.SetData(dataArr, UIManager, "CARD", false);
		}
		if (CardShowDataInfo01 != null)
        {
			CardShowDataInfo01.SetData(dataArr, UIManager, "CARD",false);
		}
		
		// Loads the card artwork into CardTex, using [0] of the card's field array for both value
		// arguments.
		UIManager.SetCompValue(cpackdata[0], cinfo[0], 0, CardTex, "CardInfoTexture", opentex);
		
		int i = 1;
		for (i = 1; i <= SkillButtonNumMax; i++)
		{
			// CardDataArrOnShow was just set to dataArr, so both skill-type lookups read the same
			// array. A negative result from SetCompValue hides that slot's texture.
			int skilltype = UIManager.PlayerPackData.GetPackCardSkillTypeFromPosID(dataArr, i);
			
			int check02 = RuntimeServices.UnboxInt32(UIManager.SetCompValue(UIManager.PlayerPackData.GetPackCardSkillTypeFromPosID(this.CardDataArrOnShow, i), skilltype, "Skill", this.SkillTex[i-1], "UITexture", opentex));

			this.SkillTex[i-1].gameObject.SetActive((0 <= check02));
			
			this.ShowPosSkillData(i);
	    }

		if (regEvt)
		{
			this.CheckControl();
			
			UIManager.BindBackBtn(this, GoBack);

			HideSkillInfo(null);
			
			// Browse mode treats a card's number as its index in CardPackArr. Card number 0 maps
			// to page 1, which FreshPageData reads back as CardPackArr[0].
			if (!PositionType)
			{
				int mylen = UIManager.PlayerPackData.CardPackArr.length;
				Page.NowPageNum = (OnShowCardNum + 1);
				StartCoroutine_Auto(Page.FreshData(1, mylen));
			}
			else
			{
				// Battle mode finds the card's index by comparing each entry's [2] with
				// OnShowCardNum; a match at index 2 gives page 3. If nothing matches, the first
				// battle card is shown instead, and that call runs this method again in battle
				// mode.
				UnityScript.Lang.Array mybcards = UIManager.PlayerPackData.BattleCoreCardPackArr;
				int mylen = mybcards.length;				
				int nowp = -1;
				for (i = 0; i < mylen; i ++)
				{
					UnityScript.Lang.Array tarcards = (UnityScript.Lang.Array)(RuntimeServices.Coerce(mybcards[i], typeof(UnityScript.Lang.Array)));
					int tarnum = RuntimeServices.UnboxInt32(tarcards[2]);
					if (tarnum == OnShowCardNum)
                    {
                        nowp = i;
						break;
					}
				}
				

				if (nowp >= 0)
				{
					Page.NowPageNum = (nowp + 1);
					StartCoroutine_Auto(Page.FreshData(1, mylen));
				}
				else
				{
					SetPosCardInfoData((UnityScript.Lang.Array)(RuntimeServices.Coerce(mybcards[0], typeof(UnityScript.Lang.Array))));
				}

			}
			
		}
	}
	
	/// <summary>
	/// With the popup open, back only closes the popup. Otherwise the back button is handed to the
	/// previous screen and this screen is hidden.
	/// </summary>
	public override void GoBack(GameObject button)
	{
		if (this.SkillInfoObject.activeSelf)
		{
			this.HideSkillInfo(null);
		}
		else
		{
			UIManager.BindBackBtnToLast();
			UIManager.ShowUI("CardInfoUI", false);
		}

	}

	/// <summary>
	/// Refreshes the pager with the length of the active list, then loads the entry at the current
	/// 1-based page, so page 1 loads entry 0. It passes regEvt false, so loading a page does not
	/// reset the page number or restart paging.
	/// </summary>
	public override void FreshPageData()
	{
		var length = 1;
		
		if (!PositionType)
        {
            length = UIManager.PlayerPackData.CardPackArr.length;
		}
		else
		{
			length = UIManager.PlayerPackData.BattleCoreCardPackArr.length;
		}


		StartCoroutine_Auto(Page.FreshData(1, length));

		if (!PositionType)
		{
			SetCardInfoData((UnityScript.Lang.Array)(RuntimeServices.Coerce(UIManager.PlayerPackData.CardPackArr[Page.NowPageNum - 1], typeof(UnityScript.Lang.Array))), false);
		}
		else
		{
			SetCardInfoData((UnityScript.Lang.Array)(RuntimeServices.Coerce(UIManager.PlayerPackData.BattleCoreCardPackArr[Page.NowPageNum - 1], typeof(UnityScript.Lang.Array))), false);
		}
	}
	
	/// <summary>
	/// The handlers that open a follow-up screen share one order: check that the action is allowed,
	/// close all card screens, then invoke, fill and show the target screen with the current card
	/// array.
	/// </summary>
	public override void GoCombine(GameObject button)
	{

        if (!UIManager.CheckAction("SkillUpCard", 0)) return;

		UIManager.CloseAllCardUI();

		UnityScript.Lang.Array skillinfo = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));

		int backpage = RuntimeServices.UnboxInt32(this.CardDataArrOnShow[2]);
		
		UIManager.InvokeUI("CardSkillUI");
		UIManager.CardSkillUI.SetData(CardDataArrOnShow, null);
		UIManager.ShowUI("CardSkillUI", true);

	}

	public override void GoEnhance(GameObject button)
	{
        if (!UIManager.CheckAction("QualityUpCard", 0)) return;

        UIManager.CloseAllCardUI();

		UnityScript.Lang.Array skillinfo = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
		
		int backpage = RuntimeServices.UnboxInt32(this.CardDataArrOnShow[2]);
		
		UIManager.InvokeUI("CardQualityUI");
		UIManager.CardQualityUI.SetData(CardDataArrOnShow);
		UIManager.ShowUI("CardQualityUI", true);
	}

	public override void GoHighEnhance(GameObject button)
	{
        if (!UIManager.CheckAction("QualityUpCard", 0)) return;

        UIManager.CloseAllCardUI();
		
		UnityScript.Lang.Array skillinfo = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
		
		int backpage = RuntimeServices.UnboxInt32(this.CardDataArrOnShow[2]);
		
		UIManager.InvokeUI("CardHighQualityUI");
		UIManager.CardHighQualityUI.SetData(CardDataArrOnShow);
		UIManager.ShowUI("CardHighQualityUI", true);

	}

	public override void GoReborn(GameObject button)
	{
        if (!UIManager.CheckAction("RebornCard", 0)) return;

        UIManager.CloseAllCardUI();

		UnityScript.Lang.Array skillinfo = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
		
		int backpage = RuntimeServices.UnboxInt32(this.CardDataArrOnShow[2]);
		
		UIManager.InvokeUI("CardRebornUI");
		UIManager.CardRebornUI.SetData(CardDataArrOnShow);
		UIManager.ShowUI("CardRebornUI", true);
	}

	/// <summary>
	/// Unlike the other follow-up handlers, this one runs no CheckAction before switching screens.
	/// </summary>
	public override void GoUpdate(GameObject button)
	{
		UIManager.CloseAllCardUI();

		UnityScript.Lang.Array skillinfo = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
		
		int backpage = RuntimeServices.UnboxInt32(this.CardDataArrOnShow[2]);
		
		UIManager.InvokeUI("CardUpdateUI");
		UIManager.CardUpdateUI.SetData(CardDataArrOnShow);
		UIManager.ShowUI("CardUpdateUI", true);
	}

	/// <summary>
	/// Records which slot is being changed and what it holds now, then opens the skill pack list in
	/// POSITION mode with DoSetSkill as the callback. An equipped entry must have at least 8
	/// elements, where [7] is the skill id and [0] is its number; otherwise both values stay -1.
	/// </summary>
	public override void SelectSkill(int pos, int activetype)
	{
		UnityScript.Lang.Array skillinfo = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
		UnityScript.Lang.Array skilldata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(skillinfo[10], typeof(UnityScript.Lang.Array)));

		UnityScript.Lang.Array onskill = (UnityScript.Lang.Array)(RuntimeServices.Coerce(skilldata[pos-1], typeof(UnityScript.Lang.Array)));
		
		int onskillid = -1;
		int onskillnum = -1;
		if (!RuntimeServices.EqualityOperator(onskill, null))
        {
            if (onskill.length >= 8)
			{
				onskillid = RuntimeServices.UnboxInt32(onskill[7]);
				onskillnum = RuntimeServices.UnboxInt32(onskill[0]);
			}
		}
	    
        OnSkillPosEquip = pos;
        OnSkillEquipID = onskillid;
	    OnSkillEquipNum = onskillnum;
                
		UIManager.InvokeUI("SkillPackUI");
		UIManager.SkillPackUI.SetModeData("CardInfoUI", false, "POSITION", onskillid, activetype, OnShowAreaID, DoSetSkill);
		UIManager.ShowUI("SkillPackUI", true);
	
	}
    
	/// <summary>
	/// Reads the slot from the button name: "Skill Btn 02".Substring(10) is "02", which parses to
	/// 2. ShowSkillInfo fills the popup before the popup is activated.
	/// </summary>
	public override void GoSkill(GameObject button)
	{
		string parname = button.gameObject.name;
		int parid = UnityScript.Lang.UnityBuiltins.parseInt(parname.Substring(10));
		OnCheckSkillPos = parid;
        
        ShowSkillInfo();

		SkillInfoObject.SetActive(true);
	}

	/// <summary>
	/// Slots 3 and 4 with an equipped entry of at least 8 elements show that skill pack. Every
	/// other case, including an empty slot 3 or 4, falls back to the built-in id in SkillIDList. A
	/// built-in id of -1 leaves skillinfo null, and SetData receives null.
	/// </summary>
	public override void ShowPosSkillData(int pos)
	{
		UnityScript.Lang.Array skillinfo = null;

		if (pos >= 1 && pos <= this.SkillButtonNumMax)
		{

			UnityScript.Lang.Array cdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
			UnityScript.Lang.Array sdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(cdata[10], typeof(UnityScript.Lang.Array)));
			UnityScript.Lang.Array skilldata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(sdata[pos - 1], typeof(UnityScript.Lang.Array)));
		
			int skillid = -1;

			int packskillid = -1;

			if (pos > 2
				&& (!RuntimeServices.EqualityOperator(skilldata, null))
				&& (skilldata.length >= 8))
			{
				skillid = RuntimeServices.UnboxInt32(skilldata[7]);
				packskillid = RuntimeServices.UnboxInt32(skilldata[0]);

				skillinfo = UIManager.PlayerPackData.GetSkillPackDataFromID(skillid);
			}
			else
			{
				CardInfoContent cioc = (CardInfoContent)(RuntimeServices.Coerce(this.CardDataArrOnShow[1], typeof(CardInfoContent)));

				int ccstar = cioc.Star;
				skillid = cioc.SkillIDList[pos-1];
                
				if (skillid > -1)
				{
					// Built-in slot data sits at cdata[2] onward, so slot 1 reads cdata[2] and
					// slot 2 reads cdata[3].
					int skillslot = RuntimeServices.UnboxInt32(cdata[2 + pos - 1]);
					
                    // Builds an array in the shape SetData expects for a skill, so a built-in
                    // skill can be shown. The placement array holds the id, the slot position and
                    // the slot value read above.
                    UnityScript.Lang.Array skillcloc = new UnityScript.Lang.Array( new object[] {skillid, -1, pos, skillslot, 0, -1});
					
					UnityScript.Lang.Array skillstar = null;

					// Only slot 2 gets a star entry, derived from the card's star: star 3 gives (3
					// - 1) * 2 = 4.
					if (pos == 2)
					{
						int ssidx = (ccstar - 1) * 2;
						
						skillstar = new UnityScript.Lang.Array( new object[] {ssidx, -1 });
					}

					UnityScript.Lang.Array skilldataarr = new UnityScript.Lang.Array( new object[] {skillid, skillslot, skillcloc, skillstar, skillid});
					
					SkillInfoContent skillcontent = UIManager.PlayerPackData.SkillInfoManager.GetSkill(skillid);
                
					skillinfo = new UnityScript.Lang.Array( new object[] {skilldataarr, skillcontent, -1});
				}
			}


		}
		
		if (this.SkillDataInfo[pos-1] != null)
        {
			SkillDataInfo[pos-1].SetData(skillinfo, UIManager, "SKILL", true);
		}
                
	}

	/// <summary>
	/// Starts from a cleared state with all three popup buttons hidden and the label empty. The
	/// label shows the slot's header. Change appears for slots 3 and 4, while Uninstall and Upgrade
	/// appear only when the equipped skill is found among the player's skill packs. Built-in skills
	/// are rebuilt the same way as in ShowPosSkillData.
	/// </summary>
	public override void ShowSkillInfo()
	{
		SkillDataArrOnShow = null;

		SkillChangeButton.SetShow(false);
		SkillInfoDropButton.SetShow(false);
		SkillInfoUpdateButton.SetShow(false);

		SkillInfoLabel.text = string.Empty;

		if (OnCheckSkillPos >= 1 && OnCheckSkillPos <= SkillButtonNumMax)
		{
			SkillInfoLabel.text = SkillInfoHead[OnCheckSkillPos - 1];
			
			if (OnCheckSkillPos > 2)
			{
				SkillChangeButton.SetShow(true);
			}

			UnityScript.Lang.Array cdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
			UnityScript.Lang.Array sdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(cdata[10], typeof(UnityScript.Lang.Array)));
			UnityScript.Lang.Array skilldata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(sdata[OnCheckSkillPos - 1], typeof(UnityScript.Lang.Array)));
		
			int skillid = -1;
			int skillnum = -1;

			if (OnCheckSkillPos > 2
				&& (!RuntimeServices.EqualityOperator(skilldata, null))
				&& (skilldata.length >= 8))
			{
				skillid = RuntimeServices.UnboxInt32(skilldata[7]);
				skillnum = RuntimeServices.UnboxInt32(skilldata[0]);

				SkillDataArrOnShow = UIManager.PlayerPackData.GetSkillPackDataFromID(skillid);

				SkillInfoDropButton.SetShow((!RuntimeServices.EqualityOperator(SkillDataArrOnShow, null)));
				SkillInfoUpdateButton.SetShow((!RuntimeServices.EqualityOperator(SkillDataArrOnShow, null)));
			}
			else
			{
				CardInfoContent cioc = (CardInfoContent)(RuntimeServices.Coerce(this.CardDataArrOnShow[1], typeof(CardInfoContent)));
				

				int ccstar = cioc.Star;

				skillid = cioc.SkillIDList[OnCheckSkillPos-1];
				
                if (skillid > -1)
                {
					int skillslot = RuntimeServices.UnboxInt32(cdata[2 + OnCheckSkillPos - 1]);

					
                    UnityScript.Lang.Array skillcloc = new UnityScript.Lang.Array( new object[] {skillid, -1, OnCheckSkillPos, skillslot, 0, -1});
					
					UnityScript.Lang.Array skillstar = null;

					if (OnCheckSkillPos == 2)
					{
						int ssidx = (ccstar - 1) * 2;
						
						skillstar = new UnityScript.Lang.Array( new object[] {ssidx, -1 });
					}

					UnityScript.Lang.Array skilldataarr = new UnityScript.Lang.Array( new object[] {skillid, skillslot, skillcloc, skillstar, skillid});
					
					SkillInfoContent skillcontent = UIManager.PlayerPackData.SkillInfoManager.GetSkill(skillid);
                
					SkillDataArrOnShow = new UnityScript.Lang.Array( new object[] {skilldataarr, skillcontent, -1});

                }
			}

		}
		
		if (SkillShowDataInfo != null)
		{
			SkillShowDataInfo.SetData(SkillDataArrOnShow, UIManager, "SKILL", true);
		}
	}
	
	/// <summary>
	/// Only slots 3 and 4 can be changed; they pass 1 and 0 as activetype to SelectSkill. Any other
	/// slot does nothing.
	/// </summary>
	public override void GoChangeSkill(GameObject button)
	{
		if (OnCheckSkillPos == 3)
		{
			SelectSkill(3, 1);
		}
		else if (OnCheckSkillPos == 4)
		{
			SelectSkill(4, 0);
		}
		
	}
	
	public override void HideSkillInfo(GameObject button)
	{
		SkillInfoObject.SetActive(false);
	}
	
	/// <summary>
	/// Removes the skill from the slot currently shown in the popup.
	/// </summary>
	public override void GoDropSkill(GameObject button)
	{
		DoDropSkill(OnCheckSkillPos);
	}
	
	/// <summary>
	/// Uninstalling sends the request with -1 as the new skill number and id, and the current
	/// number and id as the ones being removed. Slots other than 3 and 4, and a slot with no
	/// equipped entry of at least 8 elements, do nothing.
	/// </summary>
	public override void DoDropSkill(int pos)
	{
		switch (pos)
		{
		case 3:
		case 4:
			UnityScript.Lang.Array cdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
			UnityScript.Lang.Array sdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(cdata[10], typeof(UnityScript.Lang.Array)));
			UnityScript.Lang.Array skilldata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(sdata[pos - 1], typeof(UnityScript.Lang.Array)));
		
			int skillid = -1;
			int skillnum = -1;

			if (!RuntimeServices.EqualityOperator(skilldata, null)
				&& (skilldata.length >= 8))
			{
				skillid = RuntimeServices.UnboxInt32(skilldata[7]);
				skillnum = RuntimeServices.UnboxInt32(skilldata[0]);
			}
			else
			{
			    return;
			}

		    OnSkillPosEquip = pos;
		    OnSkillEquipID = skillid;
		    OnSkillEquipNum = skillnum;
		
		    StartCoroutine_Auto(DoSetSkillChange(OnSkillEquipNum, -1, OnShowCardNum, OnSkillPosEquip, -1, OnSkillEquipID, -1, OnShowCardID));
		    break;
		}
	}

	/// <summary>
	/// Opens the upgrade screen only for slot 3 or 4, only when the equipped skill is still among
	/// the player's skill packs and only when LevelUpSkill is allowed. Every other case returns
	/// without a message.
	/// </summary>
	public override void GoSkillUpdate(GameObject button)
	{
		if (OnCheckSkillPos == 3
			|| OnCheckSkillPos == 4)
		{
			UnityScript.Lang.Array cdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(this.CardDataArrOnShow[0], typeof(UnityScript.Lang.Array)));
			UnityScript.Lang.Array sdata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(cdata[10], typeof(UnityScript.Lang.Array)));
			UnityScript.Lang.Array skilldata = (UnityScript.Lang.Array)(RuntimeServices.Coerce(sdata[OnCheckSkillPos - 1], typeof(UnityScript.Lang.Array)));
		
			int skillid = -1;
			int skillnum = -1;

			if (!RuntimeServices.EqualityOperator(skilldata, null)
				&& (skilldata.length >= 8))
			{
				skillid = RuntimeServices.UnboxInt32(skilldata[7]);
				skillnum = RuntimeServices.UnboxInt32(skilldata[0]);
			}
			else
            {
                return;
            }
            
            UnityScript.Lang.Array skillpack = UIManager.PlayerPackData.GetSkillPackDataFromID(skillid);

            if (!RuntimeServices.EqualityOperator(skillpack, null))
            {
                if (!UIManager.CheckAction("LevelUpSkill", 0)) return;

                UIManager.CloseAllCardUI();

                UIManager.InvokeUI("SkillUpdateUI");
                UIManager.SkillUpdateUI.SetData(skillpack);
                UIManager.ShowUI("SkillUpdateUI", true);

				
			}
		}
	}

	/// <summary>
	/// Callback from SkillPackUI. The back button returns to this screen first, even when the
	/// choice is null. When the chosen entry has a negative equip id at [0][4] and a negative
	/// number at [2], the slot is sent as 0. The request pairs the old number and id saved by
	/// SelectSkill with the new ones.
	/// </summary>
	public override void DoSetSkill(UnityScript.Lang.Array dataArr)
	{
		UIManager.BindBackBtnToLast();

		if (RuntimeServices.EqualityOperator(dataArr, null)
			|| OnSkillPosEquip < 0)
        {
			return;
		}
		
		UnityScript.Lang.Array skillinfo = (UnityScript.Lang.Array)(RuntimeServices.Coerce(dataArr[0], typeof(UnityScript.Lang.Array)));
		int skillequipid = RuntimeServices.UnboxInt32(skillinfo[4]);

		UnityScript.Lang.Array cioc = (UnityScript.Lang.Array)(RuntimeServices.Coerce(skillinfo[2], typeof(UnityScript.Lang.Array)));
		int skillnum = RuntimeServices.UnboxInt32(dataArr[2]);
        int skillid = RuntimeServices.UnboxInt32(cioc[1]);
		
		if (skillequipid < 0 && skillnum < 0)
            OnSkillPosEquip = 0;

		StartCoroutine_Auto(this.DoSetSkillChange(this.OnSkillEquipNum, skillnum, OnShowCardNum, OnSkillPosEquip, -1, OnSkillEquipID, skillequipid, OnShowCardID));		
	}

	/// <summary>
	/// OnCheckSkillPos is saved before the request and restored after Refresh. Refresh closes the
	/// popup through SetCardInfoData, so the same slot is then shown again and the popup reopened.
	/// Refresh runs whether or not the request succeeded.
	/// </summary>
	public override IEnumerator DoSetSkillChange(int sequipnum, int skillnum, int cardnum, int nowpos, int spos, int nowsid, int sid, int scardid)
    {
		int pos = OnCheckSkillPos;
        yield return StartCoroutine(UIManager.PlayerNet.DoChangeSkillEquip(sequipnum, skillnum, cardnum, nowpos, spos, nowsid, sid, scardid));

		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
		}

		Refresh();
		
		OnCheckSkillPos = pos;
		ShowSkillInfo();

		SkillInfoObject.SetActive(true);
	}

	/// <summary>
	/// Toggles protection: a flag of 0 sends 1, and a flag of 1 sends 0.
	/// </summary>
	public override void GoProtect(GameObject button)
	{
        int ctype = 1 - CardProtected;
        StartCoroutine_Auto(DoProtect(OnShowCardNum, ctype, OnShowCardID));

    }

	/// <summary>
	/// On success Refresh reloads the card, which updates CardProtected and the protect button. On
	/// failure the flag stays as it was and an error message is shown.
	/// </summary>
	public override IEnumerator DoProtect(int cnum, int ctype, int cid)
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoCardProtect(cnum, ctype, cid));

        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            Refresh();

        }
        else
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDPROTECT_ERROR);
        }
    }

	/// <summary>
	/// SetObject must have run first, because only the skill buttons are null-checked here; Start
	/// calls the two in that order.
	/// </summary>
	void BindEvent()
	{
		CombineButton.InitButton(GoCombine);
		
		EnhanceButton.InitButton(GoEnhance);
		HighEnhanceButton.InitButton(GoHighEnhance);

		RebornButton.InitButton(GoReborn);

		UpdateButton.InitButton(GoUpdate);
		
		ProtectButton.InitButton(GoProtect);
		
		int i = 0;
		for (i = 0; i < this.SkillButtonNumMax; i ++)
		{	
		    if (this.SkillButton[i] != null)
                this.SkillButton[i].InitButton(GoSkill);
		}
        
        this.SkillInfoCloseButton.InitButton(HideSkillInfo);
        this.SkillChangeButton.InitButton(GoChangeSkill);
        this.SkillInfoDropButton.InitButton(GoDropSkill);
        this.SkillInfoUpdateButton.InitButton(GoSkillUpdate);

	}

	/// <summary>
	/// DownUI is shown exactly when this screen is hidden, and hidden when this screen is shown.
	/// </summary>
	public override void ShowUI(bool active)
	{
		this.InitUI();
		this.CheckUI(active);
		UIManager.ShowUI("DownUI", (!active));
	}

	/// <summary>
	/// Widgets are located and wrapped before any button handler is bound to them.
	/// </summary>
	public override void Start()
	{
		SetObject();
        
		BindEvent();
	}


}
