using UnityEngine;
using System.Collections;
using CompilerGenerated;

/// <summary>
/// The formation: six battle positions with their cards, the leadership they use and the
/// resulting gain rate. A position's card opens the card screen; a position can be filled or
/// changed with a card picked from the pack, or emptied.
/// </summary>
[System.Serializable]
public class ZALLARELPositionUI : ZALLARELBaseUI
{
	public string UIObjectName = "Position UI";
	
	public int PosNumMax = 6;
	
	[System.NonSerialized]
	public ZALLARELCardInfo[] PosCardInfo;
	[System.NonSerialized]
	public ZALLARELButtonUI[] PosButton;
	[System.NonSerialized]
	public ZALLARELButtonUI[] DelButton;
	[System.NonSerialized]
	public UILabel[] PosNameLabel;
	
	[System.NonSerialized]
	public UILabel LeadershipLabel;
	[System.NonSerialized]
	public UILabel PercentLabel;
	[System.NonSerialized]
	public UILabel NowSelectLabel;
	
	//Position (1 to 6) the pack pick is for, -1 for none.
	public int OnSelectPos = -1;
	
	//-----------------------------------------------------
	//Where the back button returns to: the screen and handler the top bar had when this screen
	//was opened, whether that screen is shown again, and a handler called once on the way back.
	[System.NonSerialized]
	public ZALLARELBaseUI LastUI;
	[System.NonSerialized]
	public mv LastFunc;
	public bool LastShow;
	[System.NonSerialized]
	public mv RegFunc;
	
	//-----------------------------------------------------
	public override void Refresh()
	{
		FreshData();
	}
	
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Position Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		string rootContent = rootName+"Content/";
		
		PosCardInfo = new ZALLARELCardInfo[PosNumMax];
		PosButton = new ZALLARELButtonUI[PosNumMax];
		DelButton = new ZALLARELButtonUI[PosNumMax];
		PosNameLabel = new UILabel[PosNumMax];
		
		for( int i = 1 ; i <= PosNumMax ; ++i )
		{
			string rootPos = rootContent+"Card Pos 0"+i+"/";
			
			PosButton[i-1] = new ZALLARELButtonUI(UIManager,UIObject,rootPos+"Pos Btn");
			DelButton[i-1] = new ZALLARELButtonUI(UIManager,UIObject,rootPos+"Del Btn");
			PosNameLabel[i-1] = UIManager.FindUIComponent(UIObject,rootPos+"Pos Label","UILabel") as UILabel;
			
			PosCardInfo[i-1] = new ZALLARELCardInfo(UIManager,UIObject,rootPos+"Card Info",0);
			PosCardInfo[i-1].ShowSingleLV = true;
		}
		
		if (LeadershipLabel == null)
			LeadershipLabel = UIManager.FindUIComponent(UIObject,rootContent+"Leadership Label","UILabel") as UILabel;
		
		if (PercentLabel == null)
			PercentLabel = UIManager.FindUIComponent(UIObject,rootContent+"Percent Label","UILabel") as UILabel;
		
		if (NowSelectLabel == null)
			NowSelectLabel = UIManager.FindUIComponent(UIObject,rootContent+"Now Select Label","UILabel") as UILabel;
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	public override void SetData()
	{
		InitUI();
		
		OnSelectPos = -1;
		FreshData();
		
		UIManager.BindBackBtn(this,GoBack);
	}
	
	/// <summary>
	/// Opens the formation from another screen: back returns to lastUI and binds lastFunc to the
	/// back button again; showLast shows lastUI again if it was hidden.
	/// </summary>
	public virtual void SetData(bool showLast, ZALLARELBaseUI lastUI, mv lastFunc)
	{
		// Opened again from itself (the top bar was already on this screen): the way back stays.
		if (lastUI != this)
		{
			LastShow = showLast;
			LastUI = lastUI;
			LastFunc = lastFunc;
		}
		RegFunc = null;
		
		SetData();
	}
	
	/// <summary>
	/// regFunc is called once when back leaves this screen.
	/// </summary>
	public virtual void SetRegFunc(mv regFunc)
	{
		RegFunc = regFunc;
	}
	
	public virtual UnityScript.Lang.Array GetPosData(int pos)
	{
		if (pos < 1 || pos > PosNumMax || UIManager.PlayerPackData.BattleCardPackArr == null)
			return null;
		
		return (UnityScript.Lang.Array)UIManager.PlayerPackData.BattleCardPackArr[pos];
	}
	
	public virtual string GetPosName(int pos)
	{
		InfoText info = InfoText.GetInfo();
		
		switch(pos)
		{
		case 1:
			return info.INFOTEXT_POSITIONSELECT_NAME_POS_01;
		case 2:
			return info.INFOTEXT_POSITIONSELECT_NAME_POS_02;
		case 3:
			return info.INFOTEXT_POSITIONSELECT_NAME_POS_03;
		case 4:
			return info.INFOTEXT_POSITIONSELECT_NAME_POS_04;
		case 5:
			return info.INFOTEXT_POSITIONSELECT_NAME_POS_05;
		case 6:
			return info.INFOTEXT_POSITIONSELECT_NAME_POS_06;
		}
		
		return string.Empty;
	}
	
	public override void FreshData()
	{
		PackData pack = UIManager.PlayerPackData;
		
		for( int i = 1 ; i <= PosNumMax ; ++i )
		{
			UnityScript.Lang.Array posData = GetPosData(i);
			
			// An empty position hides its card and leaves the position button to fill it.
			if (PosCardInfo[i-1] != null)
				PosCardInfo[i-1].SetData(posData,UIManager,"CARD",true);
			
			DelButton[i-1].SetShow(posData != null);
			
			UIManager.SetCompValue(string.Empty,GetPosName(i),true,PosNameLabel[i-1],"UILabel",true);
		}
		
		InfoText info = InfoText.GetInfo();
		
		UIManager.SetCompValue(string.Empty,info.INFOTEXT_POSITIONSELECT_NAME_LEADERSHIP+pack.Leadership+" / "+pack.CommonLeadership,true,LeadershipLabel,"UILabel",true);
		// LeadershipStat is the gain in hundredths of a percent: 10000 is 100%.
		UIManager.SetCompValue(string.Empty,info.INFOTEXT_POSITIONSELECT_NAME_GETPERCENT+(pack.LeadershipStat/100)+"%",true,PercentLabel,"UILabel",true);
		
		if (OnSelectPos > 0)
			UIManager.SetCompValue(string.Empty,info.INFOTEXT_POSITIONSELECT_NAME_NOWSELECT+GetPosName(OnSelectPos),true,NowSelectLabel,"UILabel",true);
		else
			UIManager.SetCompValue(string.Empty,string.Empty,true,NowSelectLabel,"UILabel",true);
	}
	
	//-----------------------------------------------------
	//A position with a card opens the card screen over the formation cards; an empty one opens
	//the pick.
	public virtual void ShowPosCard(int pos)
	{
		UnityScript.Lang.Array posData = GetPosData(pos);
		
		if (posData == null)
		{
			SelectPos(pos);
			return;
		}
		
		UIManager.InvokeUI("CardInfoUI");
		UIManager.CardInfoUI.SetPosCardInfoData(posData);
		UIManager.ShowUI("CardInfoUI",true);
	}
	
	public virtual void SelectPos(int pos)
	{
		UnityScript.Lang.Array posData = GetPosData(pos);
		int posCardID = -1;
		
		if (posData != null)
		{
			UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)posData[0];
			UnityScript.Lang.Array cardAddData = (UnityScript.Lang.Array)cardData[9];
			posCardID = System.Convert.ToInt32(cardAddData[9]);
		}
		
		OnSelectPos = pos;
		FreshData();
		
		// The card now at the position is left out of the pick.
		UIManager.ShowUI("PositionUI",false);
		UIManager.InvokeUI("CardPackUI");
		UIManager.CardPackUI.SetModeData("PositionUI",true,"COMMONTARGET",posCardID,-1,-1,-1,SetPosCardData);
		UIManager.ShowUI("CardPackUI",true);
	}
	
	/// <summary>
	/// The pack's pick for OnSelectPos; null when the pick was backed out of.
	/// </summary>
	public virtual void SetPosCardData(UnityScript.Lang.Array dataArr)
	{
		UIManager.BindBackBtn(this,GoBack);
		
		int pos = OnSelectPos;
		
		if (dataArr == null || pos < 1)
			return;
		
		UnityScript.Lang.Array posData = GetPosData(pos);
		PackData pack = UIManager.PlayerPackData;
		
		// A card that is already placed only moves, so only a card from outside the formation adds
		// its leadership, less that of the card it replaces.
		UnityScript.Lang.Array cardData = (UnityScript.Lang.Array)dataArr[0];
		CardInfoContent cInfoContent = (CardInfoContent)dataArr[1];
		int cardPos = System.Convert.ToInt32(cardData[6]);
		int addValue = 0;
		
		if (cardPos < 1 || cardPos > PosNumMax)
		{
			addValue = pack.PlayerInfoManager.CardStarLeadershipArr[cInfoContent.Star];
			
			if (posData != null)
			{
				CardInfoContent posInfoContent = (CardInfoContent)posData[1];
				addValue -= pack.PlayerInfoManager.CardStarLeadershipArr[posInfoContent.Star];
			}
		}
		
		if (!pack.CheckLeadrship(false,addValue))
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_POSITIONSELECT_ERROR_LEADERSHIP);
			return;
		}
		
		if (!UIManager.CheckAction("ChangePosCard",pos))
			return;
		
		StartCoroutine(GoChangePos(pos,posData,pos,dataArr));
	}
	
	public virtual void DelPosCard(int pos)
	{
		UnityScript.Lang.Array posData = GetPosData(pos);
		
		if (posData == null)
			return;
		
		OnSelectPos = pos;
		
		// No card for the position takes the card there out of the formation.
		StartCoroutine(GoChangePos(pos,posData,pos,null));
	}
	
	/// <summary>
	/// Puts data2's card at pos2 in place of data1's (either may be null: an empty position, or
	/// taking data1's card out).
	/// </summary>
	public override IEnumerator GoChangePos(int pos1, UnityScript.Lang.Array data1, int pos2, UnityScript.Lang.Array data2)
	{
		int cardNum1 = -1;
		int cardID1 = -1;
		int cardNum2 = -1;
		int cardID2 = -1;
		
		if (data1 != null)
		{
			UnityScript.Lang.Array cardData1 = (UnityScript.Lang.Array)data1[0];
			UnityScript.Lang.Array cardAddData1 = (UnityScript.Lang.Array)cardData1[9];
			cardNum1 = System.Convert.ToInt32(data1[2]);
			cardID1 = System.Convert.ToInt32(cardAddData1[9]);
		}
		
		if (data2 != null)
		{
			UnityScript.Lang.Array cardData2 = (UnityScript.Lang.Array)data2[0];
			UnityScript.Lang.Array cardAddData2 = (UnityScript.Lang.Array)cardData2[9];
			cardNum2 = System.Convert.ToInt32(data2[2]);
			cardID2 = System.Convert.ToInt32(cardAddData2[9]);
		}
		
		// Picking the card that is already there sends nothing.
		if (cardNum1 == cardNum2)
			yield break;
		
		yield return StartCoroutine(UIManager.PlayerNet.DoCardChangePos(cardNum1,cardNum2,pos2,cardID1,cardID2));
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS);
		
		OnSelectPos = -1;
		Refresh();
	}
	
	public override void GoBack(GameObject button)
	{
		UIManager.ShowUI("PositionUI",false);
		
		mv regFunc = RegFunc;
		RegFunc = null;
		
		if (LastUI == null && LastFunc == null)
		{
			StartCoroutine(UIManager.MainPageUI.SetData());
			UIManager.ShowUI("MainPageUI",true);
			
			if (UIManager.TopUI)
				UIManager.TopUI.CheckType(true);
		}
		else
		{
			if (LastShow && LastUI && !LastUI.CheckShow())
				LastUI.ShowUI(true);
			
			UIManager.BindBackBtn(LastUI,LastFunc);
		}
		
		if (regFunc != null)
			regFunc(null);
	}
	
	//-----------------------------------------------------
	private void BindEvent()
	{
		for( int i = 1 ; i <= PosNumMax ; ++i )
		{
			int pos = i;
			
			PosButton[i-1].InitButton(obj => SelectPos(pos));
			DelButton[i-1].InitButton(obj => DelPosCard(pos));
			
			if (PosCardInfo[i-1] != null)
				PosCardInfo[i-1].BindEvent(obj => ShowPosCard(pos),obj => SelectPos(pos));
		}
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		CheckUI(active);
	}
	
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
