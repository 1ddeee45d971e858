using UnityEngine;
using System.Collections;

/// <summary>
/// Card level up: a target card and up to MaxCostCardNum cards, picked from the card pack, that are
/// spent for their experience. Shows the experience they give and the level it reaches, and sends
/// the level up (PackNet.DoCardUpdate). The first of the card screens' five tabs.
/// </summary>
[System.Serializable]
public class ZALLARELCardUpdateUI : ZALLARELBaseUI
{
	public string UIObjectName = "Card CardUpdate UI";
	
	[System.NonSerialized]
	public ZALLARELCardInfo CardShowDataInfo;
	[System.NonSerialized]
	public ZALLARELButtonUI CardSelectButton;
	[System.NonSerialized]
	public ZALLARELButtonUI DoButton;
	[System.NonSerialized]
	public UILabel SumExpLabel;
	[System.NonSerialized]
	public UILabel LevelLabel;
	
	[System.NonSerialized]
	public ZALLARELCardInfo[] CostCardShowDataInfoArr;
	[System.NonSerialized]
	public ZALLARELButtonUI[] CostCardSelectButtonArr;
	public int MaxCostCardNum = 5;
	
	[System.NonSerialized]
	public ZALLARELButtonUI[] TabGroupButton;
	[System.NonSerialized]
	public int TabGroupButtonMaxNum = 5;
	
	//Target: [card data, CardInfoContent, pack number].
	public UnityScript.Lang.Array OnSelectCardData;
	public int OnSelectCardID = -1;
	public int OnSelectCardNum = -1;
	
	public int NowLv = 1;
	public int MaxLv = 1;
	public int NowExp = 0;
	public int NowStar = 0;
	
	//Cost cards, one pack entry (or null) per slot, with their pack numbers and IDs (-1 empty).
	public UnityScript.Lang.Array CostCardDataArr;
	public UnityScript.Lang.Array CostCardNumArr;
	public UnityScript.Lang.Array CostCardIDArr;
	//The slots a pick fills: the one clicked, then the empty ones.
	public UnityScript.Lang.Array CostPickPosArr;
	
	public int SumExp = 0;
	public int UpLv = 1;
	
	//-----------------------------------------------------
	/// <summary>
	/// 0 no target, 1 a target and no cost card, 2 both.
	/// </summary>
	public override int GetStat()
	{
		if (OnSelectCardData == null)
			return 0;
		
		if (GetCostNum() < 1)
			return 1;
		
		return 2;
	}
	
	/// <summary>
	/// Reloads the target by its ID after the pack changed; the cost cards are gone then.
	/// </summary>
	public override void Refresh()
	{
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
		
		string rootName = "Card CardUpdate Panel/";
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
		
		if (SumExpLabel == null)
			SumExpLabel = UIManager.FindUIComponent(UIObject,rootContent+"Sum Exp Label","UILabel") as UILabel;
		
		if (LevelLabel == null)
			LevelLabel = UIManager.FindUIComponent(UIObject,rootContent+"Level Label","UILabel") as UILabel;
		
		// Slots are "Cost Card 0N" with a "Cost Card Select Btn 0N"; SelectCostTargetCard reads the
		// number back.
		CostCardShowDataInfoArr = new ZALLARELCardInfo[MaxCostCardNum];
		CostCardSelectButtonArr = new ZALLARELButtonUI[MaxCostCardNum];
		for( int i = 1 ; i <= MaxCostCardNum ; ++i )
		{
			string rootCost = rootContent+"Cost Card 0"+i+"/";
			
			CostCardShowDataInfoArr[i-1] = new ZALLARELCardInfo(UIManager,UIObject,rootCost+"Card Info",2);
			CostCardSelectButtonArr[i-1] = new ZALLARELButtonUI(UIManager,UIObject,rootCost+"Cost Card Select Btn 0"+i);
		}
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	public override void GoTabGroup(GameObject button)
	{
		// "Tab Btn 0N", the tabs of the card screens: 1 this one, 2 quality, 3 high quality, 4
		// reborn, 5 card skill.
		int buttonIndex = int.Parse(button.name.Substring(8));
		
		switch(buttonIndex)
		{
		case 1://CardUpdateUI
			break;
		case 2:
			if (!UIManager.CheckAction("QualityUpCard",0))
				return;
			
			UIManager.ShowUI("CardUpdateUI",false);
			UIManager.InvokeUI("CardQualityUI");
			UIManager.CardQualityUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardQualityUI",true);
			break;
		case 3:
			if (!UIManager.CheckAction("QualityUpCard",0))
				return;
			
			UIManager.ShowUI("CardUpdateUI",false);
			UIManager.InvokeUI("CardHighQualityUI");
			UIManager.CardHighQualityUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardHighQualityUI",true);
			break;
		case 4:
			if (!UIManager.CheckAction("RebornCard",0))
				return;
			
			UIManager.ShowUI("CardUpdateUI",false);
			UIManager.InvokeUI("CardRebornUI");
			UIManager.CardRebornUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardRebornUI",true);
			break;
		case 5:
			if (!UIManager.CheckAction("SkillUpCard",0))
				return;
			
			UIManager.ShowUI("CardUpdateUI",false);
			UIManager.InvokeUI("CardSkillUI");
			UIManager.CardSkillUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardSkillUI",true);
			break;
		}
	}
	
	/// <summary>
	/// Sets the target and clears the cost cards. A null target leaves the IDs at -1, so DoUpdate
	/// sends nothing.
	/// </summary>
	public override void SetData(UnityScript.Lang.Array dataArr)
	{
		InitUI();
		
		OnSelectCardData = dataArr;
		OnSelectCardID = -1;
		OnSelectCardNum = -1;
		NowLv = 1;
		MaxLv = 1;
		NowExp = 0;
		NowStar = 0;
		
		if (OnSelectCardData != null)
		{
			UnityScript.Lang.Array tempData = (UnityScript.Lang.Array)OnSelectCardData[0];
			CardInfoContent cInfoContent = (CardInfoContent)OnSelectCardData[1];
			// [9] is the card's add data: [3] its experience, [9] its ID.
			UnityScript.Lang.Array tempCardData = (UnityScript.Lang.Array)tempData[9];
			
			OnSelectCardNum = System.Convert.ToInt32(OnSelectCardData[2]);
			OnSelectCardID = System.Convert.ToInt32(tempCardData[9]);
			NowLv = System.Convert.ToInt32(tempData[1]);
			NowExp = System.Convert.ToInt32(tempCardData[3]);
			NowStar = cInfoContent.Star;
			
			// A card grows no higher than the player's level or its own maximum.
			int playerLv = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_LV]);
			MaxLv = cInfoContent.MaxLevel;
			if (playerLv < MaxLv)
				MaxLv = playerLv;
		}
		
		CostCardDataArr = new UnityScript.Lang.Array();
		CostCardNumArr = new UnityScript.Lang.Array();
		CostCardIDArr = new UnityScript.Lang.Array();
		for( int i = 0 ; i < MaxCostCardNum ; ++i )
		{
			CostCardDataArr.push(null);
			CostCardNumArr.push(-1);
			CostCardIDArr.push(-1);
		}
		
		if (CardShowDataInfo != null)
			CardShowDataInfo.SetData(OnSelectCardData,UIManager,"CARD",true);
		
		FreshCostData();
		
		UIManager.BindBackBtn(this,GoBack);
	}
	
	public virtual int GetCostNum()
	{
		int num = 0;
		
		if (CostCardNumArr == null)
			return 0;
		
		for( int i = 0 ; i < CostCardNumArr.length ; ++i )
			if (System.Convert.ToInt32(CostCardNumArr[i]) >= 0)
				num++;
		
		return num;
	}
	
	/// <summary>
	/// The cost slots, the experience they give (PackData.CountPackCardSumExp) and the level the
	/// target reaches with it (PackData.CountCardLv).
	/// </summary>
	public virtual void FreshCostData()
	{
		UnityScript.Lang.Array costPackArr = new UnityScript.Lang.Array();
		
		for( int i = 0 ; i < MaxCostCardNum ; ++i )
		{
			UnityScript.Lang.Array costData = (UnityScript.Lang.Array)CostCardDataArr[i];
			
			if (costData != null)
				costPackArr.push(costData);
			
			if (CostCardShowDataInfoArr[i] != null)
				CostCardShowDataInfoArr[i].SetData(costData,UIManager,"CARD",true);
			
			// Cost cards need a target first.
			CostCardSelectButtonArr[i].SetShow(OnSelectCardData != null);
		}
		
		SumExp = UIManager.PlayerPackData.CountPackCardSumExp(costPackArr);
		UpLv = NowLv;
		
		if (OnSelectCardData != null && SumExp > 0)
			UpLv = UIManager.PlayerPackData.CountCardLv(NowLv,NowStar,NowExp+SumExp,MaxLv);
		
		if (UpLv < NowLv)
			UpLv = NowLv;
		
		string lvText = string.Empty;
		if (OnSelectCardData != null)
			lvText = InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_LVLESS+NowLv+" -> "+UpLv+" / "+MaxLv;
		
		UIManager.SetCompValue(string.Empty,InfoText.GetInfo().INFOTEXT_DEFAULT_NAME_EXP+" +"+SumExp,true,SumExpLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,lvText,true,LevelLabel,"UILabel",true);
		
		DoButton.SetActive(OnSelectCardData != null && costPackArr.length > 0 && NowLv < MaxLv);
	}
	
	//-----------------------------------------------------
	public override void SelectTargetCard(GameObject button)
	{
		UIManager.ShowUI("CardUpdateUI",false);
		
		UIManager.InvokeUI("CardPackUI");
		UIManager.CardPackUI.SetModeData("CardUpdateUI",true,"COMMONTARGET",-1,-1,-1,-1,SetData);
		UIManager.ShowUI("CardPackUI",true);
	}
	
	public override void SelectCostTargetCard(GameObject button)
	{
		// "Cost Card Select Btn 0N": "Cost Card Select Btn " is 21 characters.
		int index = UnityScript.Lang.UnityBuiltins.parseInt(button.name.Substring(21))-1;
		SelectCostCard(index);
	}
	
	/// <summary>
	/// Picks the cards for cost slot pos and the empty slots from the pack (several rows, or All);
	/// the target and the cards in the other slots are left out of the list.
	/// </summary>
	public override void SelectCostCard(int pos)
	{
		if (OnSelectCardData == null || pos < 0 || pos >= MaxCostCardNum)
			return;
		
		CostPickPosArr = new UnityScript.Lang.Array();
		CostPickPosArr.push(pos);
		for( int i = 0 ; i < MaxCostCardNum ; ++i )
			if (i != pos && System.Convert.ToInt32(CostCardNumArr[i]) < 0)
				CostPickPosArr.push(i);
		
		UIManager.ShowUI("CardUpdateUI",false);
		
		UIManager.InvokeUI("CardPackUI");
		UIManager.CardPackUI.SetModeData("CardUpdateUI",true,"COSTLIST",OnSelectCardID,-1,-1,-1,SetCostTargetData,null,CostCardIDArr,false);
		UIManager.CardPackUI.ModePickNum = CostPickPosArr.length;
		UIManager.ShowUI("CardPackUI",true);
	}
	
	/// <summary>
	/// The pack's pick, the rows selected in order, for the pick's slots (CostPickPosArr); the
	/// slots left over (all, when backed out with none) are emptied.
	/// </summary>
	public override void SetCostTargetData(UnityScript.Lang.Array pickArr)
	{
		UIManager.BindBackBtn(this,GoBack);
		
		for( int k = 0 ; k < CostPickPosArr.length ; ++k )
		{
			int index = System.Convert.ToInt32(CostPickPosArr[k]);
			UnityScript.Lang.Array dataArr = (k < pickArr.length) ? (UnityScript.Lang.Array)pickArr[k] : null;
			
			CostCardDataArr[index] = dataArr;
			CostCardNumArr[index] = -1;
			CostCardIDArr[index] = -1;
			
			if (dataArr != null)
			{
				UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)dataArr[0];
				UnityScript.Lang.Array cardAddData = (UnityScript.Lang.Array)cardData[9];
				CostCardNumArr[index] = System.Convert.ToInt32(dataArr[2]);
				CostCardIDArr[index] = System.Convert.ToInt32(cardAddData[9]);
			}
		}
		
		FreshCostData();
	}
	
	//-----------------------------------------------------
	public override void DoUpdate(GameObject button)
	{
		if (OnSelectCardNum < 0 || OnSelectCardID < 0)
			return;
		
		// Only the filled slots are sent.
		UnityScript.Lang.Array costNumArr = new UnityScript.Lang.Array();
		UnityScript.Lang.Array costIDArr = new UnityScript.Lang.Array();
		for( int i = 0 ; i < MaxCostCardNum ; ++i )
		{
			int costNum = System.Convert.ToInt32(CostCardNumArr[i]);
			if (costNum < 0)
				continue;
			
			costNumArr.push(costNum);
			costIDArr.push(CostCardIDArr[i]);
		}
		
		if (costNumArr.length < 1)
			return;
		
		StartCoroutine(DoCardUpdate(OnSelectCardNum,costNumArr,OnSelectCardID,costIDArr));
	}
	
	public virtual IEnumerator DoCardUpdate(int cardnum, UnityScript.Lang.Array costNumArr, int cardid, UnityScript.Lang.Array costIDArr)
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoCardUpdate(cardnum,costNumArr,cardid,costIDArr));
		
		// On success the target is read again by its ID, since the spent cards left the pack and
		// the pack numbers moved.
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			Refresh();
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS);
	}
	
	public override void GoBack(GameObject button)
	{
		UIManager.ShowUI("CardUpdateUI",false);
		UIManager.PositionUI.SetData();
		UIManager.ShowUI("PositionUI",true);
	}
	
	private void BindEvent()
	{
		CardSelectButton.InitButton(SelectTargetCard);
		DoButton.InitButton(DoUpdate);
		
		for( int i = 0 ; i < MaxCostCardNum ; ++i )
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
		SetObject();
		BindEvent();
	}
}
