/*
 * Holds one target card and one cost card, each picked in the card pack screen, which calls back
 * SetData for the target and SetCostTargetData for the cost card. SetData works out the shown
 * skill level, the skill's top level and the money cost, then hands the cost card on to
 * SetCostTargetData, which shows the cost button and enables the do button from both picks.
 * DoUpdate checks the skill, its level, the money and the cost card before DoSkillUp sends the
 * request and, on success, reloads the target by ID and drops the cost card. Start runs SetObject
 * before BindEvent.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Card skill up: raises the level of a card's own skill (its second skill, the "技+" level) by
/// spending one other card, picked from the card pack, and money (CardDataInfo.GetSkillCost);
/// sends it (PackNet.DoCardSkillUp). The fifth of the card screens' five tabs.
/// </summary>
[System.Serializable]
public class ZALLARELCardSkillUI : ZALLARELBaseUI
{
	public string UIObjectName = "Card CardSkill UI";
	
	[System.NonSerialized]
	public ZALLARELCardInfo CardShowDataInfo;
	[System.NonSerialized]
	public ZALLARELButtonUI CardSelectButton;
	[System.NonSerialized]
	public ZALLARELCardInfo CostCardShowDataInfo;
	[System.NonSerialized]
	public ZALLARELButtonUI CostCardSelectButton;
	[System.NonSerialized]
	public ZALLARELButtonUI DoButton;
	[System.NonSerialized]
	public UILabel SkillLevelLabel;
	[System.NonSerialized]
	public UILabel CostLabel;
	
	[System.NonSerialized]
	public ZALLARELButtonUI[] TabGroupButton;
	[System.NonSerialized]
	public int TabGroupButtonMaxNum = 5;
	
	//Target and cost card: [card data, CardInfoContent, pack number].
	public UnityScript.Lang.Array OnSelectCardData;
	/// <summary>
	/// Kept so Refresh can find the target again after the skill up changes the pack.
	/// </summary>
	public int OnSelectCardID = -1;
	public int OnSelectCardNum = -1;
	public UnityScript.Lang.Array OnSelectCostCardData;
	public int OnSelectCostCardID = -1;
	/// <summary>
	/// Cost card's pack number and ID, -1 while none is set; DoUpdate needs both.
	/// </summary>
	public int OnSelectCostCardNum = -1;
	
	//The card's skill level as shown (card data [3] less one) and its skill's top level.
	public int NowSkillLv = 0;
	/// <summary>
	/// Stays 0 when the card has no skill or its skill is not found, which turns off the top-level
	/// check in DoUpdate.
	/// </summary>
	public int MaxSkillLv = 0;
	/// <summary>
	/// Money for the next skill level, from GetSkillCost with the card's star and current skill
	/// level.
	/// </summary>
	public int NowCost = 0;
	
	//-----------------------------------------------------
	public override int GetStat()
	{
		// 0 with no target, 1 with a target only, 2 with both cards.
		if (OnSelectCardData == null)
			return 0;
		
		if (OnSelectCostCardData == null)
			return 1;
		
		return 2;
	}
	
	public override void Refresh()
	{
		// The spent cost card is gone, so the cost side is reset with null.
		OnSelectCardData = UIManager.PlayerPackData.GetCardPackDataFromID(OnSelectCardID);
		SetData(OnSelectCardData,(UnityScript.Lang.Array)null);
	}
	
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Card CardSkill Panel/";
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
		
		if (CostCardShowDataInfo == null)
			CostCardShowDataInfo = new ZALLARELCardInfo(UIManager,UIObject,rootContent+"Cost Card/Card Info",2);
		
		if (CostCardSelectButton == null)
			CostCardSelectButton = new ZALLARELButtonUI(UIManager,UIObject,rootContent+"Cost Card/Cost Card Select Btn");
		
		if (DoButton == null)
			DoButton = new ZALLARELButtonUI(UIManager,UIObject,rootContent+"Do Btn");
		
		if (SkillLevelLabel == null)
			SkillLevelLabel = UIManager.FindUIComponent(UIObject,rootContent+"Skill Level Label","UILabel") as UILabel;
		
		if (CostLabel == null)
			CostLabel = UIManager.FindUIComponent(UIObject,rootContent+"Cost Label","UILabel") as UILabel;
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	public override void GoTabGroup(GameObject button)
	{
		// "Tab Btn 0N": 1 level up, 2 quality, 3 high quality, 4 reborn, 5 this one.
		int buttonIndex = int.Parse(button.name.Substring(8));
		
		// Substring(8) keeps "0N" from "Tab Btn 0N", so "Tab Btn 04" opens reborn after its
		// RebornCard check; every other tab is given the same target.
		switch(buttonIndex)
		{
		case 1:
			UIManager.ShowUI("CardSkillUI",false);
			UIManager.InvokeUI("CardUpdateUI");
			UIManager.CardUpdateUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardUpdateUI",true);
			break;
		case 2:
			if (!UIManager.CheckAction("QualityUpCard",0))
				return;
			
			UIManager.ShowUI("CardSkillUI",false);
			UIManager.InvokeUI("CardQualityUI");
			UIManager.CardQualityUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardQualityUI",true);
			break;
		case 3:
			if (!UIManager.CheckAction("QualityUpCard",0))
				return;
			
			UIManager.ShowUI("CardSkillUI",false);
			UIManager.InvokeUI("CardHighQualityUI");
			UIManager.CardHighQualityUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardHighQualityUI",true);
			break;
		case 4:
			if (!UIManager.CheckAction("RebornCard",0))
				return;
			
			UIManager.ShowUI("CardSkillUI",false);
			UIManager.InvokeUI("CardRebornUI");
			UIManager.CardRebornUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardRebornUI",true);
			break;
		case 5://CardSkillUI
			break;
		}
	}
	
	public override void SetData(UnityScript.Lang.Array dataArr)
	{
		// The one-argument form, used by the pack's target pick and by the other tabs, always
		// drops the cost card.
		SetData(dataArr,(UnityScript.Lang.Array)null);
	}
	
	/// <summary>
	/// Sets the target and the cost card (null for none yet). A null target leaves the IDs at -1,
	/// so DoUpdate sends nothing.
	/// </summary>
	public virtual void SetData(UnityScript.Lang.Array dataArr, UnityScript.Lang.Array costDataArr)
	{
		InitUI();
		
		OnSelectCardData = dataArr;
		OnSelectCardID = -1;
		OnSelectCardNum = -1;
		NowSkillLv = 0;
		MaxSkillLv = 0;
		NowCost = 0;
		
		string skillText = string.Empty;
		
		if (OnSelectCardData != null)
		{
			UnityScript.Lang.Array tempData = (UnityScript.Lang.Array)OnSelectCardData[0];
			CardInfoContent cInfoContent = (CardInfoContent)OnSelectCardData[1];
			UnityScript.Lang.Array tempCardData = (UnityScript.Lang.Array)tempData[9];
			
			OnSelectCardNum = System.Convert.ToInt32(OnSelectCardData[2]);
			OnSelectCardID = System.Convert.ToInt32(tempCardData[9]);
			
			// Card data [3] holds the skill level plus one, as the card view reads it.
			NowSkillLv = System.Convert.ToInt32(tempData[3])-1;
			// Example: [3] of 3 shows level 2; a value of 0 would give -1 and is clamped to 0.
			if (NowSkillLv < 0)
				NowSkillLv = 0;
			
			if (!cInfoContent.CheckNoSkill())
			{
				// Only the second entry of SkillIDList is read, and only when CheckNoSkill is
				// false.
				SkillInfoContent skillInfo = UIManager.PlayerPackData.SkillInfoManager.GetSkill(cInfoContent.SkillIDList[1]);
				// A missing skill leaves MaxSkillLv at 0 and the label without a name.
				if (skillInfo != null)
				{
					MaxSkillLv = skillInfo.MaxLevel;
					skillText = skillInfo.Name+" ";
				}
			}
			
			// Worked out even for a card with no skill, so the cost label is set for any target.
			NowCost = CardDataInfo.GetSkillCost(cInfoContent.Star,NowSkillLv);
			// For level 2 of 5 the label ends with "2 / 5" after the skill's name and the prefix.
			skillText = skillText+InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_FINALLV+NowSkillLv+" / "+MaxSkillLv;
		}
		
		if (CardShowDataInfo != null)
			CardShowDataInfo.SetData(OnSelectCardData,UIManager,"CARD",true);
		
		UIManager.SetCompValue(string.Empty,skillText,true,SkillLevelLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,NowCost,true,CostLabel,"UILabel",true);
		
		// Called after the target fields are set, since it shows the cost button only with a
		// target.
		SetCostTargetData(costDataArr);
		
		UIManager.BindBackBtn(this,GoBack);
	}
	
	//-----------------------------------------------------
	public override void SelectTargetCard(GameObject button)
	{
		UIManager.ShowUI("CardSkillUI",false);
		
		// Cards that have a skill of their own.
		UIManager.InvokeUI("CardPackUI");
		// The pick returns through the one-argument SetData, so the cost card is dropped.
		UIManager.CardPackUI.SetModeData("CardSkillUI",true,"CARDSKILLTARGET",-1,-1,-1,-1,SetData);
		UIManager.ShowUI("CardPackUI",true);
	}
	
	public override void SelectCostTargetCard(GameObject button)
	{
		// No cost card can be picked before a target.
		if (OnSelectCardData == null)
			return;
		
		UIManager.ShowUI("CardSkillUI",false);
		
		// Any card but the target.
		UIManager.InvokeUI("CardPackUI");
		UIManager.CardPackUI.SetModeData("CardSkillUI",true,"COSTLIST",OnSelectCardID,-1,-1,-1,SetCostTargetData);
		UIManager.ShowUI("CardPackUI",true);
	}
	
	/// <summary>
	/// The cost card; null (none, or the pick backed out of) empties it.
	/// </summary>
	public override void SetCostTargetData(UnityScript.Lang.Array dataArr)
	{
		// Back is rebound to GoBack whenever a cost pick returns.
		UIManager.BindBackBtn(this,GoBack);
		
		OnSelectCostCardData = dataArr;
		OnSelectCostCardID = -1;
		OnSelectCostCardNum = -1;
		
		if (OnSelectCostCardData != null)
		{
			UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)OnSelectCostCardData[0];
			UnityScript.Lang.Array cardAddData = (UnityScript.Lang.Array)cardData[9];
			OnSelectCostCardNum = System.Convert.ToInt32(OnSelectCostCardData[2]);
			OnSelectCostCardID = System.Convert.ToInt32(cardAddData[9]);
		}
		
		if (CostCardShowDataInfo != null)
			CostCardShowDataInfo.SetData(OnSelectCostCardData,UIManager,"CARD",true);
		
		// Without a target the cost button is hidden, matching the guard in SelectCostTargetCard.
		CostCardSelectButton.SetShow(OnSelectCardData != null);
		// Enabled only with both cards; DoUpdate still checks the skill, its level and the money.
		DoButton.SetActive(OnSelectCardData != null && OnSelectCostCardData != null);
	}
	
	//-----------------------------------------------------
	public override void DoUpdate(GameObject button)
	{
		// Nothing is sent without a target.
		if (OnSelectCardNum < 0 || OnSelectCardID < 0)
			return;
		
		CardInfoContent cInfoContent = (CardInfoContent)OnSelectCardData[1];
		
		if (cInfoContent.CheckNoSkill())
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDSKILL_ERROR);
			return;
		}
		
		// Example: level 5 with top 5 is refused; with MaxSkillLv 0 this check is skipped.
		if (MaxSkillLv > 0 && NowSkillLv >= MaxSkillLv)
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDSKILL_FULLSKILL_ERROR);
			return;
		}
		
		int money = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_MONEY]);
		// A cost equal to the money is allowed.
		if (NowCost > money)
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_MONEY);
			return;
		}
		
		// A missing cost card ends here without a message, after the checks that show one.
		if (OnSelectCostCardNum < 0 || OnSelectCostCardID < 0)
			return;
		
		StartCoroutine(DoSkillUp(OnSelectCardNum,OnSelectCardID,OnSelectCostCardNum,OnSelectCostCardID));
	}
	
	public virtual IEnumerator DoSkillUp(int cardnum, int cardid, int costnum, int costid)
	{
		// Waits for DoCardSkillUp to finish before its status is read.
		yield return StartCoroutine(UIManager.PlayerNet.DoCardSkillUp(cardnum,cardid,costnum,costid));
		
		// The spent card left the pack, so the target is read again by its ID.
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			Refresh();
			// TopUI is given the player data again after the request.
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDSKILL_ERROR);
	}
	
	public override void GoBack(GameObject button)
	{
		// Back leaves the card screens for PositionUI, which is set up again before it is shown.
		UIManager.ShowUI("CardSkillUI",false);
		UIManager.PositionUI.SetData();
		UIManager.ShowUI("PositionUI",true);
	}
	
	private void BindEvent()
	{
		// Uses the buttons built by SetObject, so it runs after it in Start.
		CardSelectButton.InitButton(SelectTargetCard);
		CostCardSelectButton.InitButton(SelectCostTargetCard);
		DoButton.InitButton(DoUpdate);
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		CheckUI(active);
		// ShowControl is set to the opposite of this screen's state.
		UIManager.ShowControl = !active;
	}
	
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
