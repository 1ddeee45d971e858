/*
 * Builds and drives a panel for raising a chosen card's quality. It has a common view for the main
 * quality track and an extra view holding six per-row tracks. Start first resolves every widget by
 * hierarchy path and creates the QualitySubUI rows, then wires the buttons, so SetData can run
 * only after Start. SetData unpacks the card array into shared fields (NowLv, NowStar, NowQuality,
 * MaxQuality and a six-value parameter array) and then has each row redraw itself from those
 * fields. Upgrade buttons start a network coroutine; on success Refresh reloads the card by ID and
 * redraws everything while keeping the visible tab.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ZALLARELCardQualityUI : ZALLARELBaseUI
{
	public string UIObjectName = "Card CardQuality UI";
	
	[System.NonSerialized]
	public GameObject CommonContent;
	[System.NonSerialized]
	public ZALLARELCardInfo CardShowDataInfo;
	[System.NonSerialized]
	public ZALLARELButtonUI CardSelectButton;
	[System.NonSerialized]
	public ZALLARELButtonUI TabButton;
	[System.NonSerialized]
	public ZALLARELButtonUI AllButton;
	[System.NonSerialized]
	public UILabel AddHPLabel;
	[System.NonSerialized]
	public UILabel AddATLabel;
	[System.NonSerialized]
	public UILabel AddDFLabel;
	
	[System.NonSerialized]
	public UILabel QualityLabel;
	[System.NonSerialized]
	public UILabel CostLabel;
	[System.NonSerialized]
	public ZALLARELButtonUI DoButton;
	
	/// <summary>
	/// Card entry from the pack: index 0 is an array of card fields, index 1 the CardInfoContent
	/// and index 2 the card's number in the pack. Null means no card is chosen, and GetStat then
	/// returns 0.
	/// </summary>
	public UnityScript.Lang.Array OnSelectCardData;
	/// <summary>
	/// Six values taken from the card's quality data, or six zeros when it has none. Entries 0 to 2
	/// are the levels of common rows 0 to 2 and also serve as the rank for high rows 3 to 5.
	/// Entries 3 to 5 are the levels of high rows 3 to 5 and serve as the rank for common rows 0 to
	/// 2.
	/// </summary>
	public UnityScript.Lang.Array OnSelectCardQualityParamData;
	/// <summary>
	/// Both ID and number stay -1 until SetData finds a card; DoUpdate and DoExtraUpdate do nothing
	/// while either is negative.
	/// </summary>
	public int OnSelectCardID = -1;
	public int OnSelectCardNum = -1;
	
	public int NowQuality = 0;
	/// <summary>
	/// Comes from GetCardMaxQuality for the current level; FreshAddData limits the previewed step
	/// to the gap between NowQuality and this cap.
	/// </summary>
	public int MaxQuality = 0;
	
	public int NowLv = 0;
	public int NowStar = 0;
	
	[System.NonSerialized]
	public GameObject ExtraContent;
	[System.NonSerialized]
	public ZALLARELCardInfo ExtraCardShowDataInfo;
	[System.NonSerialized]
	public ZALLARELButtonUI ExtraCardSelectButton;
	[System.NonSerialized]
	public ZALLARELButtonUI ExtraTabButton;
	[System.NonSerialized]
	public ZALLARELButtonUI ExtraAllButton;
	[System.NonSerialized]
	public UILabel ExtraQualityLabel;
	[System.NonSerialized]
	public QualitySubUI[] ExtraSubUI;
	/// <summary>
	/// Extra rows get UIIDs 0 to 5, which index the parameter array (six entries by default).
	/// </summary>
	public int MaxExtraSubUINum = 6;
	
	private int NowType = 0;
	[System.NonSerialized]
	public QualitySubUI[] TypeSubUI;
	/// <summary>
	/// Type row i gets UIID i-1, so row 0 shows the main quality track and rows 1 to 3 mirror
	/// common extra rows 0 to 2.
	/// </summary>
	public int MaxTypeSubUINum = 4;
	/// <summary>
	/// Detail row whose UIID ChooseType retargets; it starts on the main track, -1.
	/// </summary>
	[System.NonSerialized]
	public QualitySubUI NowTypeSubUI;
	
	[System.NonSerialized]
	public ZALLARELButtonUI[] TabGroupButton;
	[System.NonSerialized]
	public int TabGroupButtonMaxNum = 5;
	
	
	/// <summary>
	/// One quality row bound to UI under a root path. UIID selects its data source: negative is the
	/// main quality track, 0 to 2 the common extra tracks, and 3 and above the class-specific high
	/// tracks. SetData reads all its numbers from the owning panel.
	/// </summary>
	[System.Serializable]
	public class QualitySubUI
	{
		[System.NonSerialized]
		public GameObject BaseObject;
		[System.NonSerialized]
		public ZALLARELButtonUI ChooseButton;
		
		[System.NonSerialized]
		public ZALLARELCardQualityUI BaseUI;
		public int UIID = -1;
		
		[System.NonSerialized]
		public UILabel QualityLabel;
		[System.NonSerialized]
		public UILabel CostLabel;
		[System.NonSerialized]
		public UILabel NameLabel;
		[System.NonSerialized]
		public ZALLARELButtonUI DoButton;
		
		public int MaxItemNum = 4;
		[System.NonSerialized]
		public ZALLARELButtonUI[] ItemButton;
		[System.NonSerialized]
		public UILabel[] ItemNameLabel;
		[System.NonSerialized]
		public UILabel[] ItemValueLabel;
		/// <summary>
		/// Item type of each slot, filled by SetData for visible slots and read by DoItem to open
		/// the obtain screen.
		/// </summary>
		public int[] ItemID;
		
		
		/// <summary>
		/// The row's root object is itself the choose button. The upgrade button and labels are
		/// found under it by name suffix, and item slot i lives at rootName plus Item Tex 0 plus i.
		/// </summary>
		public QualitySubUI(ZALLARELBaseUIManager UIManager,string rootName,ZALLARELCardQualityUI baseUI,int uiid)
		{
			UIID = uiid;
			BaseUI = baseUI;
			
			if (BaseObject == null)
				BaseObject = UIManager.FindTopObject(rootName);
			
			if (ChooseButton == null)
				ChooseButton = new ZALLARELButtonUI(UIManager,baseUI.UIObject,rootName);
			
			if (QualityLabel == null)
				QualityLabel = UIManager.FindUIComponent(baseUI.UIObject,rootName+"Quality Label","UILabel") as UILabel;
				
			if (CostLabel == null)
				CostLabel = UIManager.FindUIComponent(baseUI.UIObject,rootName+"Cost Label","UILabel") as UILabel;
			
			if (NameLabel == null)
				NameLabel = UIManager.FindUIComponent(baseUI.UIObject,rootName+"Name Label","UILabel") as UILabel;
			
			if (DoButton == null)
				DoButton = new ZALLARELButtonUI(UIManager,baseUI.UIObject,rootName+"Do Btn");
			
			DoButton.InitButton(DoUpdate);
			ChooseButton.InitButton(DoChoose);
			
			ItemButton = new ZALLARELButtonUI[MaxItemNum];
			ItemNameLabel = new UILabel[MaxItemNum];
			ItemValueLabel = new UILabel[MaxItemNum];
			ItemID = new int[MaxItemNum];
			
			// Slots are numbered from 1 in the hierarchy, so slot i is stored at index i-1.
			for( int i = 1 ; i <= MaxItemNum ; ++i )
			{
				string rootItemName = rootName+"Item Tex 0"+i+"/";
				
				ItemButton[i-1] = new ZALLARELButtonUI(UIManager,baseUI.UIObject,rootItemName);
				if (ItemNameLabel[i-1] == null)
					ItemNameLabel[i-1] = UIManager.FindUIComponent(baseUI.UIObject,rootItemName+"Name Label","UILabel") as UILabel;
				
				if (ItemValueLabel[i-1] == null)
					ItemValueLabel[i-1] = UIManager.FindUIComponent(baseUI.UIObject,rootItemName+"Value Label","UILabel") as UILabel;
				
				ItemButton[i-1].InitButton(DoItem);
			}
		}
		
		/// <summary>
		/// Recomputes the row's level, cap, cost, name and item requirements from the owning
		/// panel's current card. With no card or no parameters it blanks the labels and icon and
		/// clears the new mark.
		/// </summary>
		public virtual void SetData()
		{
			if (BaseUI.OnSelectCardQualityParamData == null || BaseUI.OnSelectCardData == null)
			{
				BaseUI.UIManager.SetCompValue(string.Empty,string.Empty,true,QualityLabel,"UILabel",true);
				BaseUI.UIManager.SetCompValue(string.Empty,string.Empty,true,CostLabel,"UILabel",true);
				BaseUI.UIManager.SetCompValue(string.Empty,string.Empty,true,NameLabel,"UILabel",true);
				
				ChooseButton.SetButtonNormal(null);
				ChooseButton.SetShowNew(false);
				return;
			}
			
			int type = 0;
			
			// Extra rows read their level from the parameter array; the main track uses the card's
			// NowQuality.
			if (UIID > -1)
				type = System.Convert.ToInt32(BaseUI.OnSelectCardQualityParamData[UIID]);
			else
				type = BaseUI.NowQuality;
			
			UnityScript.Lang.Array tempData = (UnityScript.Lang.Array)BaseUI.OnSelectCardData[0];
			CardInfoContent cInfoContent = (CardInfoContent)BaseUI.OnSelectCardData[1];
			int classID = cInfoContent.ClassID;
			ItemRankCardQuality cQualityRankData = null;
			int rankLv = -1;
			int maxLv = -1;
			int tempMaxLv = -1;
			int cost = 0;
			
			bool IsSelectTen = false;
			
			// The toggle's state is passed to the cost formula as the ten-step flag; a missing
			// toggle counts as off.
			if (BaseUI.AllButton.Toggle)
				IsSelectTen = BaseUI.AllButton.Toggle.value;
			
			ShopItemInfo infoManager = BaseUI.UIManager.PlayerPackData.ShopInfoManager;
			ItemTypeCardQuality cTypeQualityRankData = null;
			int moreNum = 0;
			int needMore = 0;
			
			// Main track: the cap is the card's MaxQuality, and no rank limit applies.
			if (UIID < 0)
			{
				cTypeQualityRankData = infoManager.ItemCardQualityTypeCostBasic;
				cQualityRankData = cTypeQualityRankData.GetRankData(type);
				needMore = cTypeQualityRankData.GetRankMore(type);
				maxLv = BaseUI.MaxQuality;
				tempMaxLv = -1;
			}
			else if (UIID < 3)
			{
				cTypeQualityRankData = infoManager.ItemCardQualityCostCommon[0].TypeData[UIID] as ItemTypeCardQuality;
				cQualityRankData = cTypeQualityRankData.GetRankData(type);
				needMore = cTypeQualityRankData.GetRankMore(type);
				rankLv = System.Convert.ToInt32(BaseUI.OnSelectCardQualityParamData[UIID+3]);
				
				// The cap is the card level times CardQualityExtraLevelNum, floored. When
				// CardQualityHighExtraMainTop is positive, it is lowered to (rank+1) times that
				// value, with rank taken from param[UIID+3]. Example: level 30 with a factor of
				// 0.5 gives 15, and rank 2 with a top of 4 gives 12, so the cap is 12.
				maxLv = Mathf.FloorToInt(BaseUI.NowLv*CardDataInfo.CardQualityExtraLevelNum);
				
				if (CardDataInfo.CardQualityHighExtraMainTop > 0)
				{
					tempMaxLv = Mathf.FloorToInt(1f*(rankLv+1)*CardDataInfo.CardQualityHighExtraMainTop);
					
					if (tempMaxLv < maxLv)
						maxLv = tempMaxLv;
				}
			}
			else
			{
				// High rows pick their table by the card's ClassID and use TypeData[UIID-3].
				cTypeQualityRankData = infoManager.ItemCardQualityCostHigh[classID].TypeData[UIID-3] as ItemTypeCardQuality;
				cQualityRankData = cTypeQualityRankData.GetRankData(type);
				needMore = cTypeQualityRankData.GetRankMore(type);
				rankLv = System.Convert.ToInt32(BaseUI.OnSelectCardQualityParamData[UIID-3]);
				
				// The cap is the level times CardQualityHighExtraLevelNum, floored. When
				// CardQualityHighExtraMainRequest is positive, it is lowered to floor(rank divided
				// by that value), with rank taken from param[UIID-3]. Example: rank 12 with a
				// request of 5 caps at 2.
				maxLv = Mathf.FloorToInt(BaseUI.NowLv*CardDataInfo.CardQualityHighExtraLevelNum);
				
				if (CardDataInfo.CardQualityHighExtraMainRequest > 0)
				{
					tempMaxLv = Mathf.FloorToInt(1f*rankLv/CardDataInfo.CardQualityHighExtraMainRequest);
					
					if (tempMaxLv < maxLv)
						maxLv = tempMaxLv;
				}
			}			
			
			// Cost uses the row's own level and cap, and extra rows then scale it by their factor.
			// The int cast drops the fraction, so 45 times 1.5 shows 67.
			cost = CardDataInfo.GetQualityCost(true,BaseUI.NowStar,type,maxLv,IsSelectTen);
			
			if (UIID < 0)
			{
			}
			else if (UIID < 3)
			{
				cost = (int)(cost * CardDataInfo.CardQualityExtraLevelCostFactor);
			}
			else
			{
				cost = (int)(cost * CardDataInfo.CardQualityHighExtraLevelCostFactor);
			}
			
			string bText = string.Empty;
			ItemInfoContent iContent = null;
			string itemPicName = string.Empty;
			string itemIDName = string.Empty;
			int nowNum = 0;
			
			if (cQualityRankData != null)
			{
				Texture2D picTex = infoManager.GetItemRankPicTex(cQualityRankData.PicID);
				
				ChooseButton.SetButtonNormal(picTex);
				
				// A positive needMore is appended to the rank name, for example Name+2.
				if (needMore <= 0)
					bText = cQualityRankData.Name;
				else
					bText = cQualityRankData.Name+"+"+needMore;
				
				if (UIID < 0)
				{
					for( int j = 0 ; j < MaxItemNum ; ++j )
						ItemButton[j].SetShow(false);
				}
				else if (UIID < 3)//extra
				{
					// Common rows show only the first slot, filled with the rank's single item ID.
					for( int j = 0 ; j < MaxItemNum ; ++j )
					{
						if (j > 0)
						{
							ItemButton[j].SetShow(false);
							continue;
						}
						
						ItemID[j] = cQualityRankData.ID;
						ItemButton[j].SetShow(true);
						picTex = infoManager.GetItemContentPic(cQualityRankData.ID);
						ItemButton[j].SetButtonNormal(picTex);
						iContent = infoManager.GetItemContentInfo(cQualityRankData.ID);
						itemPicName = string.Empty;
						itemIDName = string.Empty;
					
						nowNum = BaseUI.UIManager.PlayerPackData.GetItemNumFromType(cQualityRankData.ID);
						
						if (iContent != null)
							itemIDName = iContent.Name;
						
						// The required count is NumArr[needMore], clamped to the last entry when
						// needMore runs past it. With three entries and needMore 5 it reads
						// NumArr[2]. The label reads owned/required.
						if (needMore >= cQualityRankData.NumArr.Length)
							itemPicName = string.Empty+nowNum+"/"+cQualityRankData.NumArr[cQualityRankData.NumArr.Length-1];
						else
							itemPicName = string.Empty+nowNum+"/"+cQualityRankData.NumArr[needMore];
						
						BaseUI.UIManager.SetCompValue(string.Empty,itemIDName,true,ItemNameLabel[j],"UILabel",true);
						BaseUI.UIManager.SetCompValue(string.Empty,itemPicName,true,ItemValueLabel[j],"UILabel",true);
					}
				}
				else
				{
					for( int j = 0 ; j < MaxItemNum ; ++j )
					{
						// High rows show one slot per IDArr entry, up to MaxItemNum. Slots past
						// the array or with a negative ID are hidden, and each visible slot pairs
						// with NumArr at the same index.
						if (j >= cQualityRankData.IDArr.Length || cQualityRankData.IDArr[j] < 0)
						{
							ItemButton[j].SetShow(false);
							continue;
						}
						
						ItemID[j] = cQualityRankData.IDArr[j];
						ItemButton[j].SetShow(true);
						picTex = infoManager.GetItemContentPic(cQualityRankData.IDArr[j]);
						ItemButton[j].SetButtonNormal(picTex);
						iContent = infoManager.GetItemContentInfo(cQualityRankData.IDArr[j]);
						itemPicName = string.Empty;
						itemIDName = string.Empty;
						
						nowNum = BaseUI.UIManager.PlayerPackData.GetItemNumFromType(cQualityRankData.IDArr[j]);
						
						if (iContent != null)
							itemIDName = iContent.Name;
						
						itemPicName = string.Empty+nowNum+"/"+cQualityRankData.NumArr[j];
						
						BaseUI.UIManager.SetCompValue(string.Empty,itemIDName,true,ItemNameLabel[j],"UILabel",true);
						BaseUI.UIManager.SetCompValue(string.Empty,itemPicName,true,ItemValueLabel[j],"UILabel",true);
					}
				}
			}
			else
			{
				// With no rank data for this level, the icon is cleared, the name falls back to
				// +level and every item slot is hidden.
				ChooseButton.SetButtonNormal(null);
				bText = "+"+type;
				
				for( int j = 0 ; j < MaxItemNum ; ++j )
					ItemButton[j].SetShow(false);
			}
			
			// The level label reads level / cap, for example 3 / 12.
			BaseUI.UIManager.SetCompValue(string.Empty,string.Empty+type+" / "+maxLv,true,QualityLabel,"UILabel",true);
			BaseUI.UIManager.SetCompValue(string.Empty,string.Empty+cost,true,CostLabel,"UILabel",true);
			BaseUI.UIManager.SetCompValue(string.Empty,bText,true,NameLabel,"UILabel",true);
		}
		
		/// <summary>
		/// Sends this row's UIID as the sub-track of the upgrade request.
		/// </summary>
		public virtual void DoUpdate(GameObject button)
		{
			BaseUI.DoExtraUpdate(UIID);
		}
		
		/// <summary>
		/// Marks this row as chosen before ChooseType clears the marks on the other type rows and
		/// points the detail row at this UIID.
		/// </summary>
		public virtual void DoChoose(GameObject button)
		{
			ChooseButton.SetShowNew(true);
			BaseUI.ChooseType(UIID);
		}
		
		/// <summary>
		/// The slot index comes from the clicked object's name after its first nine characters, so
		/// Item Tex 03 yields 3 and index 2. The obtain screen gets that slot's stored item type
		/// and this panel's name, and is skipped when the stored ID is negative.
		/// </summary>
		public virtual void DoItem(GameObject button)
		{
			string tbuttonName = button.transform.gameObject.name;
			int itemIndex = int.Parse(tbuttonName.Substring(9))-1;
			int itemID = ItemID[itemIndex];
			
			if (itemID < 0)
				return;
			
			BaseUI.UIManager.InvokeUI("ObtainUI");
			BaseUI.UIManager.ObtainUI.SetData(itemID,-1);
			BaseUI.UIManager.ObtainUI.SetUI("CardQualityUI",false);
			BaseUI.UIManager.ShowUI("ObtainUI",true);
		}
		
		public virtual void SetNewFalse()
		{
			ChooseButton.SetShowNew(false);
		}
	}
	
	/// <summary>
	/// Choosing the main track (a negative id) also redraws type rows 1 to 3. The new mark is
	/// cleared on the four type rows except index typeid+1, the row whose UIID equals typeid. For
	/// ids 3 and above no type row matches, so all four are cleared.
	/// </summary>
	public override void ChooseType(int typeid)
	{
		if (typeid < 0)
		{
			TypeSubUI[1].SetData();
			TypeSubUI[2].SetData();
			TypeSubUI[3].SetData();
		}
		
		for( int i = 0 ; i < 4 ; ++i )
			if (i != typeid+1)
				TypeSubUI[i].SetNewFalse();
		
		NowTypeSubUI.UIID = typeid;
		NowTypeSubUI.SetData();
	}
	
	/// <summary>
	/// Returns 1 when a card is selected, 0 otherwise.
	/// </summary>
	public override int GetStat()
	{
		if (OnSelectCardData == null)
			return 0;
		
		return 1;
	}
	
	/// <summary>
	/// Reloads the card by its stored ID and redraws with fresh set, so the visible tab is left as
	/// it is.
	/// </summary>
	public override void Refresh()
	{
		OnSelectCardData = UIManager.PlayerPackData.GetCardPackDataFromID(OnSelectCardID);
		SetData(OnSelectCardData,true);
	}
	
	
	
	/// <summary>
	/// Resolves every widget by path under Card CardQuality Panel and creates the row objects. The
	/// panel is shown for the lookups and hidden again at the end. This must run before SetData,
	/// which iterates the row arrays built here.
	/// </summary>
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Card CardQuality Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		int i = 1;
		string rootTabGroupBtn = rootName+"Tab Group/";
		
		TabGroupButton = new ZALLARELButtonUI[TabGroupButtonMaxNum];
		
		// Tab buttons are named Tab Btn 01 to 05; GoTabGroup parses that suffix back into the tab
		// number.
		for( i = 1 ; i <= TabGroupButtonMaxNum ; ++i )
		{
			TabGroupButton[i-1] = new ZALLARELButtonUI(UIManager,UIObject,rootTabGroupBtn+"Tab Btn 0"+i);
			TabGroupButton[i-1].InitButton(GoTabGroup);
		}
		
		string rootName2 = rootName+"Content/";
		
		CommonContent = UIManager.FindUIObject(UIObject,rootName2);
		string rootCardInfo = rootName2+"Card Info/Add Info/";
		
		if (AddHPLabel == null)
			AddHPLabel = UIManager.FindUIComponent(UIObject,rootCardInfo+"HP Label","UILabel") as UILabel;
		
		if (AddATLabel == null)
			AddATLabel = UIManager.FindUIComponent(UIObject,rootCardInfo+"AT Label","UILabel") as UILabel;
		
		if (AddDFLabel == null)
			AddDFLabel = UIManager.FindUIComponent(UIObject,rootCardInfo+"DF Label","UILabel") as UILabel;
		
		if (QualityLabel == null)
			QualityLabel = UIManager.FindUIComponent(UIObject,rootName2+"Quality Label","UILabel") as UILabel;
		
		if (CostLabel == null)
			CostLabel = UIManager.FindUIComponent(UIObject,rootName2+"Cost Label","UILabel") as UILabel;
		
		if (CardShowDataInfo == null)
			CardShowDataInfo = new ZALLARELCardInfo(UIManager,UIObject,rootName2+"Card Info",1);
		
		if (CardShowDataInfo != null)
			CardShowDataInfo.BindEvent(SelectTargetCard,null);
		
		if (CardSelectButton == null)
			CardSelectButton = new ZALLARELButtonUI(UIManager,UIObject,rootName2+"Card Select Btn");
		
		if (DoButton == null)
			DoButton = new ZALLARELButtonUI(UIManager,UIObject,rootName2+"Do Btn");
		
		if (AllButton == null)
			AllButton = new ZALLARELButtonUI(UIManager,UIObject,rootName2+"All Btn");
		
		if (TabButton == null)
			TabButton = new ZALLARELButtonUI(UIManager,UIObject,rootName2+"Tab Btn");
		
		
		
		string rootName3 = rootName+"Extra Content/";
		
		ExtraContent = UIManager.FindUIObject(UIObject,rootName3);
		
		if (ExtraCardShowDataInfo == null)
			ExtraCardShowDataInfo = new ZALLARELCardInfo(UIManager,UIObject,rootName3+"Card Info",1);
		
		if (ExtraCardShowDataInfo != null)
			ExtraCardShowDataInfo.BindEvent(SelectTargetCard,null);
		
		ExtraSubUI = new QualitySubUI[MaxExtraSubUINum];
		
		// Extra rows Quality 01 to 06 get UIIDs 0 to 5.
		for( i = 1 ; i <= MaxExtraSubUINum ; ++i )
		{
			ExtraSubUI[i-1] = new QualitySubUI(UIManager,rootName3+"Quality 0"+i+"/",this,i-1);
		}
		
		if (ExtraQualityLabel == null)
			ExtraQualityLabel = UIManager.FindUIComponent(UIObject,rootName3+"Quality Label","UILabel") as UILabel;
		
		if (ExtraCardSelectButton == null)
			ExtraCardSelectButton = new ZALLARELButtonUI(UIManager,UIObject,rootName3+"Card Select Btn");
		
		if (ExtraAllButton == null)
			ExtraAllButton = new ZALLARELButtonUI(UIManager,UIObject,rootName3+"All Btn");
		
		if (ExtraTabButton == null)
			ExtraTabButton = new ZALLARELButtonUI(UIManager,UIObject,rootName3+"Tab Btn");
		
		
		// rootName3 is reused here to point back at the common content, where the type rows live.
		rootName3 = rootName+"Content/";
		
		TypeSubUI = new QualitySubUI[MaxTypeSubUINum];
		
		for( i = 1 ; i <= MaxTypeSubUINum ; ++i )
		{
			// Quality Tex 01 to 04 get UIIDs -1 to 2.
			TypeSubUI[i-1] = new QualitySubUI(UIManager,rootName3+"Card Info/Quality Tex 0"+i+"/",this,i-2);
		}
		
		NowTypeSubUI = new QualitySubUI(UIManager,rootName3+"Card Info/Quality Tex/",this,-1);
		
		ShowUI(false);
	}
	
	/// <summary>
	/// The tab number is the name after its first eight characters, so Tab Btn 03 yields 3. Tab 2
	/// is this panel and does nothing. The other tabs hide this panel and open another with the
	/// same card; tabs 3 to 5 are first gated by CheckAction and left untouched when it fails.
	/// </summary>
	public override void GoTabGroup(GameObject button)
	{
		string tbuttonName = button.transform.gameObject.name;
		int buttonIndex = int.Parse(tbuttonName.Substring(8));
		
		switch(buttonIndex)
		{
		case 1:
			UIManager.ShowUI("CardQualityUI",false);
			
			UIManager.InvokeUI("CardUpdateUI");
			UIManager.CardUpdateUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardUpdateUI",true);
			break;
		case 2://CardQualityUI
			break;
		case 3:
			
			if (!UIManager.CheckAction("QualityUpCard",0))
				return;
			
			UIManager.ShowUI("CardQualityUI",false);
			
			UIManager.InvokeUI("CardHighQualityUI");
			UIManager.CardHighQualityUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardHighQualityUI",true);
			break;
		case 4:
			
			if (!UIManager.CheckAction("RebornCard",0))
				return;
			
			UIManager.ShowUI("CardQualityUI",false);
			
			UIManager.InvokeUI("CardRebornUI");
			UIManager.CardRebornUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardRebornUI",true);
			break;
		case 5:
			
			if (!UIManager.CheckAction("SkillUpCard",0))
				return;
			
			UIManager.ShowUI("CardQualityUI",false);
			
			UIManager.InvokeUI("CardSkillUI");
			UIManager.CardSkillUI.SetData(OnSelectCardData);
			UIManager.ShowUI("CardSkillUI",true);
			break;
		}
	}
	
	public override void SetData(UnityScript.Lang.Array dataArr)
	{
		SetData(dataArr,false);	
	}
	
	/// <summary>
	/// Resets all card state to defaults, then fills it from dataArr when present. A null array
	/// keeps the defaults, and the rows draw blank.
	/// </summary>
	public override void SetData(UnityScript.Lang.Array dataArr,bool fresh)
	{
		InitUI();
		
		OnSelectCardData = dataArr;
		OnSelectCardQualityParamData = null;
		NowLv = 1;
		OnSelectCardID = -1;
		OnSelectCardNum = -1;
		NowQuality = 0;
		MaxQuality = 0;
		NowStar = 0;
		int cNowCost = 0;
		
		if (OnSelectCardData != null)
		{
			// Layout read here: dataArr[0][1] is the level and dataArr[0][9] the card record. In
			// that record, [1] is quality, [9] the card ID and [10] the quality data, whose [0] is
			// the parameter array.
			UnityScript.Lang.Array tempData = (UnityScript.Lang.Array)OnSelectCardData[0];
			CardInfoContent cInfoContent = (CardInfoContent)OnSelectCardData[1];
			UnityScript.Lang.Array tempCardData = (UnityScript.Lang.Array)tempData[9];
			
			OnSelectCardNum = System.Convert.ToInt32(OnSelectCardData[2]);
			
			UnityScript.Lang.Array tempQualityData = (UnityScript.Lang.Array)tempCardData[10];
			
			if (tempQualityData != null)
				OnSelectCardQualityParamData = (UnityScript.Lang.Array)tempQualityData[0];
			
			OnSelectCardID = System.Convert.ToInt32(tempCardData[9]);
			NowLv = System.Convert.ToInt32(tempData[1]);
			NowStar = cInfoContent.Star;
			
			NowQuality = System.Convert.ToInt32(tempCardData[1]);
			MaxQuality = UIManager.PlayerPackData.GetCardMaxQuality(NowLv);
			
			bool IsSelectTen = false;
			
			if (AllButton.Toggle)
				IsSelectTen = AllButton.Toggle.value;
			
			cNowCost = CardDataInfo.GetQualityCost(true,NowStar,NowQuality,MaxQuality,IsSelectTen);
		}
		
		// Six zeros keep each row's index into the array in range when the card has no quality
		// data.
		if (OnSelectCardQualityParamData == null)
			OnSelectCardQualityParamData = new UnityScript.Lang.Array(new object[] {0,0,0,0,0,0});
		
		if (CardShowDataInfo != null)
			CardShowDataInfo.SetData(OnSelectCardData,UIManager,"CARD",true);
		
		// The main cost label is set here; the rows compute their own costs.
		UIManager.SetCompValue(string.Empty,cNowCost,true,CostLabel,"UILabel",true);
		
		if (ExtraCardShowDataInfo != null)
			ExtraCardShowDataInfo.SetData(OnSelectCardData,UIManager,"CARD",true);
		
		int i = 0;
		
		for( i = 0 ; i < MaxExtraSubUINum ; ++i )
		{
			ExtraSubUI[i].SetData();
		}
		
		for( i = 0 ; i < MaxTypeSubUINum ; ++i )
		{
			TypeSubUI[i].SetData();
		}
		
		NowTypeSubUI.SetData();
		
		UIManager.BindBackBtn(this,GoBack);
		FreshAddData();
		
		// Only a new selection resets to the common tab; Refresh passes true and keeps the current
		// one.
		if (!fresh)
		{
			CommonContent.SetActive(true);
			
			if (ExtraContent)
				ExtraContent.SetActive(false);
		}
	}
	
	/// <summary>
	/// Previews stat gains as the difference between stats at NowQuality+addNum and at NowQuality,
	/// with all other inputs equal.
	/// </summary>
	public override void FreshAddData()
	{
		int addHP = 0;
		int addAT = 0;
		int addDF = 0;
		int addNum = 0;
		
		if (OnSelectCardData != null)
		{
			UnityScript.Lang.Array tempData = (UnityScript.Lang.Array)OnSelectCardData[0];
			CardInfoContent cInfoContent = (CardInfoContent)OnSelectCardData[1];
			UnityScript.Lang.Array tempCardData = (UnityScript.Lang.Array)tempData[9];
			float totalAdd = UIManager.PlayerPackData.GetCardEquip(tempData);
			int equipNum = System.Convert.ToInt32(tempData[3]);
			
			UnityScript.Lang.Array tempQualityData = (UnityScript.Lang.Array)tempCardData[10];
			
			// With the All toggle on, the step is the remaining gap clamped to 0..10, so quality 7
			// of 20 gives 10 and 18 of 20 gives 2. Otherwise it is 1 while below the cap and 0 at
			// the cap.
			if (AllButton.Toggle && AllButton.Toggle.value)
			{
				addNum = MaxQuality - NowQuality;
				
				if (addNum > 10)
					addNum = 10;
				
				if (addNum < 0)
					addNum = 0;
			}
			else
			{
				if (MaxQuality > NowQuality)
					addNum = 1;
			}
			
			int baseValue1 = cInfoContent.GetTypeLevelBaseData(NowLv,"HP",NowQuality,totalAdd,equipNum,tempQualityData);
			int baseValue2 = cInfoContent.GetTypeLevelBaseData(NowLv,"HP",NowQuality+addNum,totalAdd,equipNum,tempQualityData);
			int baseValue3 = cInfoContent.GetTypeLevelBaseData(NowLv,"ATTACK",NowQuality,totalAdd,equipNum,tempQualityData);
			int baseValue4 = cInfoContent.GetTypeLevelBaseData(NowLv,"ATTACK",NowQuality+addNum,totalAdd,equipNum,tempQualityData);
			int baseValue5 = cInfoContent.GetTypeLevelBaseData(NowLv,"DEFENSE",NowQuality,totalAdd,equipNum,tempQualityData);
			int baseValue6 = cInfoContent.GetTypeLevelBaseData(NowLv,"DEFENSE",NowQuality+addNum,totalAdd,equipNum,tempQualityData);
			
			addHP = baseValue2-baseValue1;
			addAT = baseValue4-baseValue3;
			addDF = baseValue6-baseValue5;
		}
		
		UIManager.SetCompValue(string.Empty,"+"+addHP,true,AddHPLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,"+"+addAT,true,AddATLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,"+"+addDF,true,AddDFLabel,"UILabel",true);
		
		// The same quality text goes to the labels on both tabs.
		string tstring = InfoText.GetInfo().INFOTEXT_CARDQUALITY_NAME_QUALITY+NowQuality+" / "+MaxQuality;
		
		UIManager.SetCompValue(string.Empty,tstring,true,QualityLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,tstring,true,ExtraQualityLabel,"UILabel",true);
	}
	
	/// <summary>
	/// Hides this panel and opens the card pack screen in target mode, passing SetData as the
	/// handler for the chosen card.
	/// </summary>
	public override void SelectTargetCard(GameObject button)
	{		
		UIManager.ShowUI("CardQualityUI",false);
		
		UIManager.CardPackUI.SetModeData("CardQualityUI",true,
			"COMMONTARGET",-1,-1,-1,-1,SetData);
		
		UIManager.ShowUI("CardPackUI",true);
	}
	
	/// <summary>
	/// The request type is 10 with the All toggle on and 0 otherwise; subid -1 marks the main
	/// track.
	/// </summary>
	public override void DoUpdate(GameObject button)
	{
		if (OnSelectCardNum >= 0 && OnSelectCardID >= 0)
		{	
			int updateType = 0;
			
			if (AllButton.Toggle && AllButton.Toggle.value)
				updateType = 10;
			
			StartCoroutine(DoQualityUp(updateType,OnSelectCardNum,OnSelectCardID,-1));
		}
	}
	
	/// <summary>
	/// Same as DoUpdate but for an extra row. It reads the common All toggle, which GoAll and
	/// ExtraGoAll keep in step with the extra one.
	/// </summary>
	public override void DoExtraUpdate(int uiid)
	{
		if (OnSelectCardNum >= 0 && OnSelectCardID >= 0)
		{
			int updateType = 0;
			
			if (AllButton.Toggle && AllButton.Toggle.value)
				updateType = 10;
			
			StartCoroutine(DoQualityUp(updateType,OnSelectCardNum,OnSelectCardID,uiid));
		}
	}
	
	/// <summary>
	/// Waits for the network request to finish before checking its result. On success the card is
	/// reloaded and the top bar gets the player's new data; otherwise the error text is shown.
	/// </summary>
	public override IEnumerator DoQualityUp(int type,int cardnum,int cardid,int subid)
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoCardQualityUp(type,cardnum,cardid,subid));
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			Refresh();
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_CARDQUALITY_ERROR);
	}
	
	public override void GoBack(GameObject button)
	{
		UIManager.ShowUI("CardQualityUI",false);
		UIManager.PositionUI.SetData();
		UIManager.ShowUI("PositionUI",true);
	}
	
	
	/// <summary>
	/// Copies the common toggle onto the extra toggle, then Refresh redraws costs and previews for
	/// the new mode.
	/// </summary>
	public override void GoAll(GameObject button)
	{
		if (AllButton.Toggle && ExtraAllButton.Toggle)
			ExtraAllButton.Toggle.value = AllButton.Toggle.value;
		
		Refresh();
	}
	
	/// <summary>
	/// Mirror of GoAll: the extra toggle's value is copied onto the common one before the redraw.
	/// </summary>
	public override void ExtraGoAll(GameObject button)
	{
		if (AllButton.Toggle && ExtraAllButton.Toggle)
			AllButton.Toggle.value = ExtraAllButton.Toggle.value;
		
		Refresh();
	}
	
	/// <summary>
	/// Swaps which content is active, and both tab buttons share this handler. When ExtraContent is
	/// missing, only the common content toggles.
	/// </summary>
	public override void GoTab(GameObject button)
	{
		if (CommonContent.activeSelf)
		{
			CommonContent.SetActive(false);
			
			if (ExtraContent)
				ExtraContent.SetActive(true);
		}
		else
		{
			CommonContent.SetActive(true);
			
			if (ExtraContent)
				ExtraContent.SetActive(false);
		}
	}
	
	/// <summary>
	/// Relies on the buttons SetObject creates, so it must run after SetObject.
	/// </summary>
	private void BindEvent()
	{
		CardSelectButton.InitButton(SelectTargetCard);
		
		DoButton.InitButton(DoUpdate);
		AllButton.InitButton(GoAll);
		TabButton.InitButton(GoTab);
		
		ExtraAllButton.InitButton(ExtraGoAll);
		ExtraTabButton.InitButton(GoTab);
	}
	
	/// <summary>
	/// Hides the manager's shared control while this panel is shown and restores it when the panel
	/// is hidden.
	/// </summary>
	public override void ShowUI(bool active)
	{
		InitUI();
		CheckUI(active);
		UIManager.ShowControl = !active;
	}
	
	
	/// <summary>
	/// SetObject must run before BindEvent, because BindEvent uses the buttons it creates.
	/// </summary>
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
