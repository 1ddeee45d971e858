/*
 * Keeps the reborn screen's picks in fields that the card pack screen fills through callbacks.
 * SelectTargetCard hands SetData to the pack, and SelectCostCard hands SetCostTargetData, keeping
 * the slot in OnSelectCostPosition because the callback gets only the card. SetData resets the
 * target, reads its reborn cost and empties every cost slot, and FreshCostData then redraws the
 * slots and enables the do button. DoUpdate checks the reborn form, level, money and slots before
 * DoReborn sends the request and, on success, reloads the target by its ID. Start runs SetObject
 * before BindEvent.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Card reborn (advance): a full-level target card that has a reborn form, the cost cards its
/// reborn cost asks for (CardDataInfo.GetRebornCostArr: one card type per slot), picked from the
/// card pack, and the money cost; sends the reborn (PackNet.DoCardReborn). The fourth of the card
/// screens' five tabs.
/// </summary>
[System.Serializable]
public class ZALLARELCardRebornUI : ZALLARELBaseUI
{
	public string UIObjectName = "Card CardReborn UI";
	
	[System.NonSerialized]
	public ZALLARELCardInfo CardShowDataInfo;
	[System.NonSerialized]
	public ZALLARELButtonUI CardSelectButton;
	[System.NonSerialized]
	public ZALLARELButtonUI DoButton;
	[System.NonSerialized]
	public UILabel CostLabel;
	[System.NonSerialized]
	public UILabel LevelLabel;
	
	[System.NonSerialized]
	public ZALLARELCardInfo[] CostCardShowDataInfoArr;
	[System.NonSerialized]
	public ZALLARELCardInfo[] CostCardDefaultInfoArr;
	[System.NonSerialized]
	public ZALLARELButtonUI[] CostCardSelectButtonArr;
	[System.NonSerialized]
	public GameObject[] CostCardObjectArr;
	
	[System.NonSerialized]
	public ZALLARELButtonUI[] TabGroupButton;
	/// <summary>
	/// Tab buttons are looked up as "Tab Btn 0" plus 1 to this count, so a count of 10 would look
	/// for "Tab Btn 010".
	/// </summary>
	[System.NonSerialized]
	public int TabGroupButtonMaxNum = 5;
	
	//Target: [card data, CardInfoContent, pack number].
	public UnityScript.Lang.Array OnSelectCardData;
	/// <summary>
	/// Card ID kept so Refresh can find the target again in the pack after a reborn has changed it.
	/// </summary>
	public int OnSelectCardID = -1;
	public int OnSelectCardNum = -1;
	public int NowLv = 1;
	
	[System.NonSerialized]
	public RebornCost OnSelectRebornCost;
	
	//Cost cards, one pack entry (or null) per slot, with their pack numbers and IDs (-1 empty).
	public UnityScript.Lang.Array CostCardDataArr;
	public UnityScript.Lang.Array CostCardNumArr;
	public UnityScript.Lang.Array CostCardIDArr;
	/// <summary>
	/// Slot waiting for a pick in the card pack; SetCostTargetData writes the returned card there
	/// and drops the pick while this is -1.
	/// </summary>
	public int OnSelectCostPosition = -1;
	
	//-----------------------------------------------------
	public override int GetStat()
	{
		// 0 with no target, 1 with one; the cost slots do not change it.
		if (OnSelectCardData == null)
			return 0;
		
		return 1;
	}
	
	public override void Refresh()
	{
		// The pack changes after a reborn, so the entry is fetched again by card ID, and SetData
		// then empties every cost slot.
		OnSelectCardData = UIManager.PlayerPackData.GetCardPackDataFromID(OnSelectCardID);
		SetData(OnSelectCardData);
	}
	
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Card CardReborn Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		string rootTabGroupBtn = rootName+"Tab Group/";
		
		TabGroupButton = new ZALLARELButtonUI[TabGroupButtonMaxNum];
		for( int i = 1 ; i <= TabGroupButtonMaxNum ; ++i )
		{
			TabGroupButton[i-1] = new ZALLARELButtonUI(UIManager,UIObject,rootTabGroupBtn+"Tab Btn 0"+i);
			TabGroupButton[i-1].InitButton(GoTabGroup);
		}
		
		string rootContent = rootName+"Content/";
		
		if (CardShowDataInfo == null)
			CardShowDataInfo = new ZALLARELCardInfo(UIManager,UIObject,rootContent+"Card Info",1);
		
		if (CardShowDataInfo != null)
			CardShowDataInfo.BindEvent(SelectTargetCard,null);
		
		if (CardSelectButton == null)
			CardSelectButton = new ZALLARELButtonUI(UIManager,UIObject,rootContent+"Card Select Btn");
		
		if (DoButton == null)
			DoButton = new ZALLARELButtonUI(UIManager,UIObject,rootContent+"Do Btn");
		
		if (CostLabel == null)
			CostLabel = UIManager.FindUIComponent(UIObject,rootContent+"Cost Label","UILabel") as UILabel;
		
		if (LevelLabel == null)
			LevelLabel = UIManager.FindUIComponent(UIObject,rootContent+"Level Label","UILabel") as UILabel;
		
		// The number of slots built comes from CardDataInfo; a card's reborn cost may use fewer,
		// and FreshCostData switches the rest off.
		int costNumMax = CardDataInfo.RebornCostNumMax;
		
		// Slots are "Cost Card 0N" with a "Cost Card Select Btn 0N"; the default info shows the
		// card type the slot asks for.
		CostCardObjectArr = new GameObject[costNumMax];
		CostCardShowDataInfoArr = new ZALLARELCardInfo[costNumMax];
		CostCardDefaultInfoArr = new ZALLARELCardInfo[costNumMax];
		CostCardSelectButtonArr = new ZALLARELButtonUI[costNumMax];
		for( int i = 1 ; i <= costNumMax ; ++i )
		{
			string rootCost = rootContent+"Cost Card 0"+i+"/";
			
			CostCardObjectArr[i-1] = UIManager.FindUIObject(UIObject,rootCost);
			CostCardShowDataInfoArr[i-1] = new ZALLARELCardInfo(UIManager,UIObject,rootCost+"Card Info",2);
			CostCardDefaultInfoArr[i-1] = new ZALLARELCardInfo(UIManager,UIObject,rootCost+"Default Info",2);
			CostCardSelectButtonArr[i-1] = new ZALLARELButtonUI(UIManager,UIObject,rootCost+"Cost Card Select Btn 0"+i);
		}
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	public override void GoTabGroup(GameObject button)
	{
		// "Tab Btn 0N": 1 level up, 2 quality, 3 high quality, 4 this one, 5 card skill.
		int buttonIndex = int.Parse(button.name.Substring(8));
		
		// Substring(8) drops "Tab Btn " and keeps "0N", so "Tab Btn 04" parses as 4; every other
		// tab is given the same target, and numbers outside 1 to 5 do nothing.
		switch(buttonIndex)
		{
		case 1:
			UIManager.ShowUI("CardRebornUI",false);
			UIManager.InvokeUI("CardUpdateUI");
			UIManager.CardUpdateUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardUpdateUI",true);
			break;
		case 2:
			if (!UIManager.CheckAction("QualityUpCard",0))
				return;
			
			UIManager.ShowUI("CardRebornUI",false);
			UIManager.InvokeUI("CardQualityUI");
			UIManager.CardQualityUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardQualityUI",true);
			break;
		case 3:
			if (!UIManager.CheckAction("QualityUpCard",0))
				return;
			
			UIManager.ShowUI("CardRebornUI",false);
			UIManager.InvokeUI("CardHighQualityUI");
			UIManager.CardHighQualityUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardHighQualityUI",true);
			break;
		case 4://CardRebornUI
			break;
		case 5:
			if (!UIManager.CheckAction("SkillUpCard",0))
				return;
			
			UIManager.ShowUI("CardRebornUI",false);
			UIManager.InvokeUI("CardSkillUI");
			UIManager.CardSkillUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardSkillUI",true);
			break;
		}
	}
	
	/// <summary>
	/// Sets the target, its reborn cost, and clears the cost cards. A null target leaves the IDs at
	/// -1, so DoUpdate sends nothing.
	/// </summary>
	public override void SetData(UnityScript.Lang.Array dataArr)
	{
		InitUI();
		
		OnSelectCardData = dataArr;
		OnSelectCardID = -1;
		OnSelectCardNum = -1;
		OnSelectRebornCost = null;
		NowLv = 1;
		
		string lvText = string.Empty;
		
		if (OnSelectCardData != null)
		{
			// Card data [1] is read as the level, and its nested array at [9] gives the card ID at
			// its own [9].
			UnityScript.Lang.Array tempData = (UnityScript.Lang.Array)OnSelectCardData[0];
			CardInfoContent cInfoContent = (CardInfoContent)OnSelectCardData[1];
			UnityScript.Lang.Array tempCardData = (UnityScript.Lang.Array)tempData[9];
			
			OnSelectCardNum = System.Convert.ToInt32(OnSelectCardData[2]);
			OnSelectCardID = System.Convert.ToInt32(tempCardData[9]);
			NowLv = System.Convert.ToInt32(tempData[1]);
			
			// Looked up by the CardInfoContent ID rather than the card's own ID; a null result is
			// refused later by DoUpdate.
			OnSelectRebornCost = UIManager.PlayerPackData.CardInfoManager.GetRebornCostArr(cInfoContent.ID);
			
			lvText = InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_LVLESS+NowLv+" / "+cInfoContent.MaxLevel;
		}
		
		CostCardDataArr = new UnityScript.Lang.Array();
		CostCardNumArr = new UnityScript.Lang.Array();
		CostCardIDArr = new UnityScript.Lang.Array();
		// Every slot is reset to null and -1, so picks made for an earlier target are dropped, and
		// the arrays always hold RebornCostNumMax entries for FreshCostData and SetCostTargetData
		// to index.
		for( int i = 0 ; i < CardDataInfo.RebornCostNumMax ; ++i )
		{
			CostCardDataArr.push(null);
			CostCardNumArr.push(-1);
			CostCardIDArr.push(-1);
		}
		
		if (CardShowDataInfo != null)
			CardShowDataInfo.SetData(OnSelectCardData,UIManager,"CARD",true);
		
		int cost = 0;
		if (OnSelectRebornCost != null)
			cost = OnSelectRebornCost.Cost;
		
		UIManager.SetCompValue(string.Empty,cost,true,CostLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,lvText,true,LevelLabel,"UILabel",true);
		
		FreshCostData();
		
		UIManager.BindBackBtn(this,GoBack);
	}
	
	/// <summary>
	/// Card type the cost slot asks for, -1 when the slot is not used.
	/// </summary>
	public virtual int GetCostTypeID(int pos)
	{
		// Unused slots, a missing cost and out-of-range positions all give -1, which callers treat
		// as a slot to skip.
		if (OnSelectRebornCost == null || OnSelectRebornCost.CostTypeIDArr == null || pos < 0 || pos >= OnSelectRebornCost.CostTypeIDArr.Length)
			return -1;
		
		return OnSelectRebornCost.CostTypeIDArr[pos];
	}
	
	public virtual void FreshCostData()
	{
		// Starts true and only a used, empty slot clears it; with a cost that uses no slots the
		// button depends on the target alone.
		bool costFull = true;
		
		for( int i = 0 ; i < CardDataInfo.RebornCostNumMax ; ++i )
		{
			int typeID = GetCostTypeID(i);
			UnityScript.Lang.Array costData = (UnityScript.Lang.Array)CostCardDataArr[i];
			
			// Unity's object test is false for a missing or destroyed object, so a slot without a
			// root object is not switched.
			if (CostCardObjectArr[i])
				CostCardObjectArr[i].SetActive(typeID >= 0);
			
			// Example: with two type IDs and three slots, slot 2 is switched off and skipped here,
			// while slots 0 and 1 must both hold a card.
			if (typeID < 0)
				continue;
			
			if (costData == null)
				costFull = false;
			
			// An empty slot shows the card type it asks for.
			if (CostCardDefaultInfoArr[i] != null)
			{
				CardInfoContent typeInfo = UIManager.PlayerPackData.CardInfoManager.GetCardTypeIDData(typeID);
				// The default view gets a made-up entry of no card data, the type's info and pack
				// number -1.
				CostCardDefaultInfoArr[i].SetData(new UnityScript.Lang.Array(new object[]{null,typeInfo,-1}),UIManager,"CARD",true);
				CostCardDefaultInfoArr[i].SetShow(costData == null);
			}
			
			if (CostCardShowDataInfoArr[i] != null)
				CostCardShowDataInfoArr[i].SetData(costData,UIManager,"CARD",true);
		}
		
		// Active only with a target and every used slot filled; DoUpdate still checks the level,
		// the money and the reborn form.
		DoButton.SetActive(OnSelectCardData != null && costFull);
	}
	
	//-----------------------------------------------------
	public override void SelectTargetCard(GameObject button)
	{
		// This screen is hidden before the pack opens; the pack's pick comes back through SetData.
		UIManager.ShowUI("CardRebornUI",false);
		
		// Full-level cards that have a reborn form.
		UIManager.InvokeUI("CardPackUI");
		UIManager.CardPackUI.SetModeData("CardRebornUI",true,"FULLTARGET",-1,0,-1,-1,SetData);
		UIManager.ShowUI("CardPackUI",true);
	}
	
	public override void SelectCostTargetCard(GameObject button)
	{
		// "Cost Card Select Btn 0N": "Cost Card Select Btn " is 21 characters.
		int index = UnityScript.Lang.UnityBuiltins.parseInt(button.name.Substring(21))-1;
		SelectCostCard(index);
	}
	
	/// <summary>
	/// Picks from the pack a card of the type the slot asks for; the target and the cards in the
	/// other slots are left out.
	/// </summary>
	public override void SelectCostCard(int pos)
	{
		// Gives -1 for an unused slot or when no cost was found, and either stops the pick.
		int typeID = GetCostTypeID(pos);
		
		if (OnSelectCardData == null || typeID < 0)
			return;
		
		// Kept because the pack's callback receives only the card, not the slot.
		OnSelectCostPosition = pos;
		
		UIManager.ShowUI("CardRebornUI",false);
		
		UIManager.InvokeUI("CardPackUI");
		// The slot's typeID limits the list, and the pick returns through SetCostTargetData.
		UIManager.CardPackUI.SetModeData("CardRebornUI",true,"COSTLIST",OnSelectCardID,-1,-1,typeID,SetCostTargetData,null,CostCardIDArr,false);
		UIManager.ShowUI("CardPackUI",true);
	}
	
	/// <summary>
	/// The pack's pick for OnSelectCostPosition; null (backed out) empties the slot.
	/// </summary>
	public override void SetCostTargetData(UnityScript.Lang.Array dataArr)
	{
		int index = OnSelectCostPosition;
		
		UIManager.BindBackBtn(this,GoBack);
		
		// While no slot was chosen, OnSelectCostPosition is -1 and the pick is dropped.
		if (index < 0 || index >= CardDataInfo.RebornCostNumMax)
			return;
		
		CostCardDataArr[index] = dataArr;
		CostCardNumArr[index] = -1;
		CostCardIDArr[index] = -1;
		
		if (dataArr != null)
		{
			UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)dataArr[0];
			UnityScript.Lang.Array cardAddData = (UnityScript.Lang.Array)cardData[9];
			// The cost card's pack number and ID are read with the same layout as the target's.
			CostCardNumArr[index] = System.Convert.ToInt32(dataArr[2]);
			CostCardIDArr[index] = System.Convert.ToInt32(cardAddData[9]);
		}
		
		FreshCostData();
	}
	
	//-----------------------------------------------------
	public override void DoUpdate(GameObject button)
	{
		if (OnSelectCardNum < 0 || OnSelectCardID < 0)
			return;
		
		CardInfoContent cInfoContent = (CardInfoContent)OnSelectCardData[1];
		
		// Only a card with a reborn form, at its full level, is reborn.
		if (cInfoContent.RebornID < 0 || OnSelectRebornCost == null)
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDREBORN_ERROR);
			return;
		}
		
		// Example: level 29 of MaxLevel 30 is refused here; 30 of 30 goes on.
		if (NowLv < cInfoContent.MaxLevel)
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDREBORN_ERROR_LV);
			return;
		}
		
		int money = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_MONEY]);
		if (OnSelectRebornCost.Cost > money)
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_MONEY);
			return;
		}
		
		// Numbers and IDs are listed in slot order with unused slots left out; a used slot that is
		// still empty stops the whole request.
		UnityScript.Lang.Array costNumArr = new UnityScript.Lang.Array();
		UnityScript.Lang.Array costIDArr = new UnityScript.Lang.Array();
		for( int i = 0 ; i < CardDataInfo.RebornCostNumMax ; ++i )
		{
			if (GetCostTypeID(i) < 0)
				continue;
			
			int costNum = System.Convert.ToInt32(CostCardNumArr[i]);
			if (costNum < 0)
			{
				UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDREBORN_ERROR);
				return;
			}
			
			costNumArr.push(costNum);
			costIDArr.push(CostCardIDArr[i]);
		}
		
		StartCoroutine(DoReborn(OnSelectCardNum,costNumArr,OnSelectCardID,costIDArr));
	}
	
	public virtual IEnumerator DoReborn(int cardnum, UnityScript.Lang.Array costNumArr, int cardid, UnityScript.Lang.Array costIDArr)
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoCardReborn(true,0,cardnum,costNumArr,cardid,costIDArr,-1));
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			// Refresh reloads the target by ID and empties the slots, then TopUI is given the
			// player data again.
			Refresh();
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDREBORN_OK);
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDREBORN_ERROR);
	}
	
	public override void GoBack(GameObject button)
	{
		UIManager.ShowUI("CardRebornUI",false);
		UIManager.PositionUI.SetData();
		UIManager.ShowUI("PositionUI",true);
	}
	
	private void BindEvent()
	{
		// Uses the buttons built by SetObject, so it must run after it.
		CardSelectButton.InitButton(SelectTargetCard);
		DoButton.InitButton(DoUpdate);
		
		for( int i = 0 ; i < CostCardSelectButtonArr.Length ; ++i )
			CostCardSelectButtonArr[i].InitButton(SelectCostTargetCard);
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		CheckUI(active);
		UIManager.ShowControl = !active;
	}
	
	public override void Start()
	{
		// SetObject finds and builds the parts before BindEvent attaches the handlers.
		SetObject();
		BindEvent();
	}
}
