/*
 * Runs the draw screen. Start finds the rows, the large card view and the result panel under
 * "Gamble UI Panel/" and binds their buttons, and SetData loads the draw table from MallData once
 * and draws it. FreshData and GoGamble both map row N to position GambleStartID + N - 1 of
 * GambleItemNumArr, and that value indexes GambleItemContentArr. A buy checks the price against
 * the player's currency before DoGamble sends it. On success, the rewards in PlayerNet.GambleArr
 * go to SetGambleResult, the top bar is updated and the rows are redrawn.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The draw screen: the draws of the gamble table before the arena's (GambleStartID), each with
/// its price; a draw is bought from the server and its cards, skills or items are shown, a single
/// one in the large card view.
/// </summary>
[System.Serializable]
public class ZALLARELGambleUI : ZALLARELBaseUI
{
	/// <summary>
	/// Name of the top UI object that SetObject looks up.
	/// </summary>
	public string UIObjectName = "Gamble UI";
	
	//Draws shown: positions GambleStartID to GambleEndID of the table's offers (the arena screen
	//sells from position 6 on).
	public int GambleStartID = 0;
	public int GambleEndID = 5;
	/// <summary>
	/// Number of row objects built by SetObject. Rows whose position passes GambleEndID or the
	/// table's length are drawn empty.
	/// </summary>
	public int GambleItemNumMax = 6;
	
	[System.NonSerialized]
	public ShopItem[] GambleItemList;
	/// <summary>
	/// Loaded from MallData.GetGambleData on the first SetData and kept afterwards.
	/// </summary>
	public GambleDataInfo GambleInfo = null;
	
	//-----------------------------------------------------
	//Result
	public int ItemPicTexMaxNum = 10;
	[System.NonSerialized]
	public GameObject GambleResultObject;
	[System.NonSerialized]
	public ZALLARELButtonUI GambleResultCloseButton;
	[System.NonSerialized]
	public UITexture[] ItemPicTex;
	[System.NonSerialized]
	public UILabel[] ItemNameLabel;
	[System.NonSerialized]
	public UILabel[] ItemValueLabel;
	[System.NonSerialized]
	public ZALLARELButtonUI GambleCardButton;
	[System.NonSerialized]
	public ZALLARELCardInfo CardShowDataInfo;
	
	//-----------------------------------------------------
	private void SetObject()
	{
		// Several fields are only looked up while null, but the row list, the large card view and
		// the slot arrays are rebuilt on every call.
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		// The UI is shown while its children are found and hidden again at the end of this method.
		ShowUI(true);
		
		string rootName = "Gamble UI Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		string rootContent = rootName+"Content/";
		
		// Rows are "Element 01" to "Element 0N"; GoGamble reads the number back.
		GambleItemList = new ShopItem[GambleItemNumMax];
		// With GambleItemNumMax 6, the rows are "Content/Element 01/" to "Element 06/", held in
		// GambleItemList[0] to [5].
		for( int i = 1 ; i <= GambleItemNumMax ; ++i )
			GambleItemList[i-1] = new ShopItem(UIManager,UIObject,rootContent+"Element 0"+i+"/");
		
		// CardShowDataInfo is bound with no handlers, so only GambleCardButton reacts to presses
		// on the large card.
		GambleCardButton = new ZALLARELButtonUI(UIManager,UIObject,rootName+"Animation/Result Tex");
		CardShowDataInfo = new ZALLARELCardInfo(UIManager,UIObject,rootName+"Animation/Result Tex/Normal",0);
		if (CardShowDataInfo != null)
			CardShowDataInfo.BindEvent(null,null);
		
		string rootResult = rootName+"Gamble Result Content/";
		
		if (GambleResultObject == null)
			GambleResultObject = UIManager.FindUIObject(UIObject,rootResult);
		if (GambleResultCloseButton == null)
			GambleResultCloseButton = new ZALLARELButtonUI(UIManager,UIObject,rootResult+"Back Btn");
		
		ItemPicTex = new UITexture[ItemPicTexMaxNum];
		ItemNameLabel = new UILabel[ItemPicTexMaxNum];
		ItemValueLabel = new UILabel[ItemPicTexMaxNum];
		for( int i = 1 ; i <= ItemPicTexMaxNum ; ++i )
		{
			// Slot names are zero-padded below 10: slot 1 is "Item Tex 01/" and slot 10 is "Item
			// Tex 10/".
			string rootItem = (i < 10) ? rootResult+"Item Get Info/Item Tex 0"+i+"/" : rootResult+"Item Get Info/Item Tex "+i+"/";
			
			ItemPicTex[i-1] = UIManager.FindUIComponent(UIObject,rootItem,"UITexture") as UITexture;
			ItemNameLabel[i-1] = UIManager.FindUIComponent(UIObject,rootItem+"Name Label","UILabel") as UILabel;
			ItemValueLabel[i-1] = UIManager.FindUIComponent(UIObject,rootItem+"Value Label","UILabel") as UILabel;
		}
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	public override void SetData()
	{
		InitUI();
		
		if (GambleInfo == null)
			GambleInfo = MallData.GetGambleData();
		
		// Each open starts with the large card and the result panel hidden.
		GambleCardButton.SetShow(false);
		CloseGambleResult(null);
		FreshData();
		
		UIManager.BindBackBtn(this,GoHide);
	}
	
	public override void FreshData()
	{
		UnityScript.Lang.Array gambleNumArr = GambleInfo.GambleItemNumArr;
		int gambleNumLength = gambleNumArr.length;
		
		for( int i = 1 ; i <= GambleItemNumMax ; ++i )
		{
			// Row i shows position GambleStartID + i - 1. With start 0 and end 5, rows 1 to 6 take
			// positions 0 to 5. A row past GambleEndID or the table is drawn empty with ID -1.
			int j = GambleStartID-1+i;
			
			if (j > GambleEndID || j >= gambleNumLength)
			{
				GambleItemList[i-1].SetData(UIManager,null,null,string.Empty,-1);
				continue;
			}
			
			// The table value is an index into GambleItemContentArr and is checked against
			// MaxGambleItemNum before use.
			int gambleIndex = System.Convert.ToInt32(gambleNumArr[j]);
			if (gambleIndex < 0 || gambleIndex >= GambleInfo.MaxGambleItemNum)
			{
				GambleItemList[i-1].SetData(UIManager,null,null,string.Empty,-1);
				continue;
			}
			
			GambleItemContent infoItem = GambleInfo.GambleItemContentArr[gambleIndex];
			
			Texture2D itemPic = null;
			// A picture ID outside ItemPicArr leaves the row with a null picture.
			int itemPicID = infoItem.ItemBackPicID;
			if (itemPicID >= 0 && itemPicID < GambleInfo.ItemPicArr.Length)
				itemPic = GambleInfo.ItemPicArr[itemPicID];
			
			GambleItemList[i-1].SetData(UIManager,infoItem,itemPic,"GAMBLE",infoItem.GambleID);
		}
	}
	
	//-----------------------------------------------------
	public override void GoGamble(GameObject button)
	{
		// The row is "Element 0N".
		string objName = button.transform.parent.gameObject.name;
		// "Element 02" gives 2 - 1 = 1, so with GambleStartID 0 the row maps to position 1, the
		// same mapping FreshData draws.
		int index = UnityScript.Lang.UnityBuiltins.parseInt(objName.Substring(8))-1;
		int itemIndex = GambleStartID+index;
		
		UnityScript.Lang.Array gambleNumArr = GambleInfo.GambleItemNumArr;
		// A row that FreshData drew empty returns here without a request.
		if (index < 0 || itemIndex > GambleEndID || gambleNumArr == null || itemIndex >= gambleNumArr.length)
			return;
		
		int gambleIndex = System.Convert.ToInt32(gambleNumArr[itemIndex]);
		if (gambleIndex < 0 || gambleIndex >= GambleInfo.MaxGambleItemNum)
			return;
		
		GambleItemContent infoItem = GambleInfo.GambleItemContentArr[gambleIndex];
		
		// Cost type 0 is paid in gold, 1 in money and 2 in honour; the price is checked here and
		// the server takes it.
		int money = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_MONEY]);
		int gold = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_GOLD]);
		int honour = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_BATTLESCORE]);
		
		// Only the currency matching the cost type is compared. A cost type other than 0, 1 or 2
		// goes to DoGamble without a price check.
		if (infoItem.CostType == 0 && infoItem.Cost > gold)
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_GAMBLE_ERROR_NOGOLD);
		else if (infoItem.CostType == 1 && infoItem.Cost > money)
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_GAMBLE_ERROR_NOMONEY);
		else if (infoItem.CostType == 2 && infoItem.Cost > honour)
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_GAMBLE_ERROR_NOBATTLE);
		else
			StartCoroutine(DoGamble(infoItem.GambleID));
	}
	
	/// <summary>
	/// Nothing is sent while the card or skill store is full.
	/// </summary>
	public override IEnumerator DoGamble(object buyid)
	{
		// When CheckMaxNum returns false, the coroutine ends before any request is sent.
		if (!UIManager.CheckMaxNum())
			yield break;
		
		// buyid arrives as an object and is converted to int for the request and for
		// SetGambleResult.
		yield return StartCoroutine(UIManager.PlayerNet.DoGambleBuy(System.Convert.ToInt32(buyid)));
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			SetGambleResult(UIManager.PlayerNet.GambleArr,System.Convert.ToInt32(buyid));
			// The top bar takes the player values left by the reply.
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
			FreshData();
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_GAMBLE_ERROR_GAMBLE);
	}
	
	/// <summary>
	/// rdArr is the server's list of [type ("CARD", "SKILL", "ITEM"), info ID, number]. One reward
	/// goes to the large card view; more fill the result panel, up to ItemPicTexMaxNum.
	/// </summary>
	public override void SetGambleResult(UnityScript.Lang.Array rdArr, int buyid)
	{
		if (rdArr == null)
			return;
		
		// All slots are hidden first, so slots left over from an earlier result with more rewards
		// do not stay visible.
		for( int i = 0 ; i < ItemPicTexMaxNum ; ++i )
			if (ItemPicTex[i])
				ItemPicTex[i].gameObject.SetActive(false);
		
		int listNum = rdArr.length;
		
		// Slot i follows position i in rdArr, so a skipped reward leaves its slot hidden while
		// later rewards keep their own slots.
		for( int i = 0 ; i < listNum ; ++i )
		{
			UnityScript.Lang.Array iData = (UnityScript.Lang.Array)rdArr[i];
			if (iData == null || iData.length < 3)
				continue;
			
			string type = System.Convert.ToString(iData[0]);
			int infoid = System.Convert.ToInt32(iData[1]);
			int num = System.Convert.ToInt32(iData[2]);
			
			if (infoid < 0)
				continue;
			
			int picid = infoid;
			
			// A card reward is a card type; the pictures and names go by the card ID it maps to.
			if (type == "CARD")
			{
				// A negative mapped ID falls back to the card type itself.
				picid = UIManager.PlayerPackData.CardInfoManager.CardIDDict[infoid];
				if (picid < 0)
					picid = infoid;
			}
			
			// listNum counts every entry, valid or not. A single reward goes to the large card
			// view and ends the method without opening the result panel.
			if (listNum <= 1)
			{
				ShowGambleCard(picid,type);
				CloseGambleResult(null);
				return;
			}
			
			// Rewards past ItemPicTexMaxNum, or whose slot texture was not found, are not shown.
			if (i >= ItemPicTexMaxNum || !ItemPicTex[i])
				continue;
			
			ItemPicTex[i].gameObject.SetActive(true);
			
			string itemName = string.Empty;
			string itemValue = string.Empty;
			
			if (type == "CARD")
			{
				UIManager.SetCompValue(null,picid,2,ItemPicTex[i],"CardInfoTexture",true);
				CardInfoContent info = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(picid);
				if (info != null)
					itemName = info.Name;
			}
			else if (type == "SKILL")
			{
				UIManager.ClearUICardTex(ItemPicTex[i]);
				UIManager.SetCompValue(null,picid,"Skill",ItemPicTex[i],"UITexture",true);
				SkillInfoContent info = UIManager.PlayerPackData.SkillInfoManager.GetSkill(picid);
				if (info != null)
					itemName = info.Name;
			}
			else if (type == "ITEM")
			{
				UIManager.ClearUICardTex(ItemPicTex[i]);
				UIManager.SetCompValue(null,picid,"Item",ItemPicTex[i],"UITexture",true);
				ItemInfoContent info = UIManager.PlayerPackData.GetItemInfo(picid);
				if (info != null)
					itemName = info.Name;
				// Only items show a count, for example "x3"; cards and skills leave the value
				// label empty.
				itemValue = "x"+num;
			}
			
			UIManager.SetCompValue(null,itemName,true,ItemNameLabel[i],"UILabel",true);
			UIManager.SetCompValue(null,itemValue,true,ItemValueLabel[i],"UILabel",true);
		}
		
		// The panel opens after all slots are filled; CloseGambleResult hides it again.
		GambleResultObject.SetActive(true);
	}
	
	/// <summary>
	/// The large view takes [null, info, -1], as a card view shows an info with no instance.
	/// </summary>
	public override void ShowGambleCard(int infoid, string type)
	{
		// The view is shown even for a type other than the three, in which case its content is
		// left as it was.
		GambleCardButton.SetShow(true);
		
		UnityScript.Lang.Array dataInfo = null;
		
		if (type == "CARD")
			dataInfo = new UnityScript.Lang.Array(new object[]{null,UIManager.PlayerPackData.CardInfoManager.GetCardInfo(infoid),-1});
		else if (type == "SKILL")
			dataInfo = new UnityScript.Lang.Array(new object[]{null,UIManager.PlayerPackData.SkillInfoManager.GetSkill(infoid),-1});
		else if (type == "ITEM")
			dataInfo = new UnityScript.Lang.Array(new object[]{null,UIManager.PlayerPackData.GetItemInfo(infoid),-1});
		
		if (dataInfo != null && CardShowDataInfo != null)
			CardShowDataInfo.SetData(dataInfo,UIManager,type,true);
	}
	
	public override void OnPressCard(GameObject button)
	{
		// Pressing the large card hides it again.
		GambleCardButton.SetShow(false);
	}
	
	public override void CloseGambleResult(GameObject button)
	{
		if (GambleResultObject)
			GambleResultObject.SetActive(false);
	}
	
	public override void GoHide(GameObject button)
	{
		// Closing hands over to the main page: this UI is hidden, the main page's SetData
		// coroutine is started and the main page is shown, then the top bar is updated.
		UIManager.ShowUI("GambleUI",false);
		StartCoroutine(UIManager.MainPageUI.SetData());
		UIManager.ShowUI("MainPageUI",true);
		
		if (UIManager.TopUI)
			UIManager.TopUI.CheckType(true);
	}
	
	//-----------------------------------------------------
	private void BindEvent()
	{
		// Must run after SetObject, which creates or finds every button bound here. Each row's buy
		// button calls GoGamble, which finds its row by the parent's name.
		for( int i = 0 ; i < GambleItemNumMax ; ++i )
			GambleItemList[i].BuyBtn.InitButton(GoGamble);
		
		GambleCardButton.InitButton(OnPressCard);
		// The large card starts hidden.
		GambleCardButton.SetShow(false);
		GambleResultCloseButton.InitButton(CloseGambleResult);
	}
	
	public override void ShowUI(bool active)
	{
		// InitUI runs before CheckUI on every show or hide.
		InitUI();
		CheckUI(active);
	}
	
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
