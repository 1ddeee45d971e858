/*
 * Runs the friends screen. Start finds its widgets under "FriendList Panel/" and binds their
 * buttons, and SetData opens the screen on the friend list and asks the server for it. Each list
 * request is a coroutine on UIManager.PlayerNet. On success, FreshData pages the array it fills
 * (FriendArr or PersonArr, picked by ListType) into ItemNumMax rows; on failure an info message is
 * shown. Row buttons map back to list entries through their element number and NowPageNum. The pop
 * panel keeps the chosen friend in OnPopData for sending a message or deleting.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Friends: the friend list from the server, a list of other players to add (find), adding a
/// player by name, and for a chosen friend sending a message or deleting the friend.
/// </summary>
[System.Serializable]
public class ZALLARELFriendListUI : ZALLARELBaseUI
{
	/// <summary>
	/// Name of the top UI object that SetObject looks up through UIManager.FindTopObject.
	/// </summary>
	public string UIObjectName = "FriendList UI";
	
	[System.NonSerialized]
	public GameObject PageObject;
	[System.NonSerialized]
	public ZALLARELButtonUI PageUpButton;
	[System.NonSerialized]
	public ZALLARELButtonUI PageDownButton;
	[System.NonSerialized]
	public UILabel PageLabel;
	/// <summary>
	/// The page shown, counted from 1. FreshData clamps it into 1..MaxPageNum, and PageUp and
	/// PageDown move it by one.
	/// </summary>
	[System.NonSerialized]
	public int NowPageNum = 1;
	/// <summary>
	/// Page count from the last FreshData. It is at least 1, even for an empty list, and PageDown
	/// stops at it.
	/// </summary>
	[System.NonSerialized]
	public int MaxPageNum = 1;
	/// <summary>
	/// Rows per page. SetObject builds this many FriendItem rows, and FreshData and GetItemData
	/// page by it.
	/// </summary>
	public int ItemNumMax = 6;
	[System.NonSerialized]
	public FriendItem[] ItemList;
	
	//0 the friends (PackNet.FriendArr), 1 the players found (PackNet.PersonArr).
	public int ListType = 0;
	
	[System.NonSerialized]
	public ZALLARELButtonUI FriendButton;
	[System.NonSerialized]
	public ZALLARELButtonUI FindButton;
	[System.NonSerialized]
	public UIInput NameInput;
	[System.NonSerialized]
	public ZALLARELButtonUI AddButton;
	
	//-----------------------------------------------------
	//Pop: the chosen friend.
	[System.NonSerialized]
	public GameObject PopControlRoot;
	[System.NonSerialized]
	public UILabel PopNameLabel;
	[System.NonSerialized]
	public UIInput PopMsgInput;
	[System.NonSerialized]
	public ZALLARELButtonUI PopMsgButton;
	[System.NonSerialized]
	public ZALLARELButtonUI PopDelButton;
	[System.NonSerialized]
	public ZALLARELButtonUI PopBackButton;
	
	//A friend row: [0] name, [1] level, [2] VIP, [3] UID, [4] power.
	public UnityScript.Lang.Array OnPopData;
	
	//-----------------------------------------------------
	private void SetObject()
	{
		// The manager comes from the "Data Logic Root" scene object. Most widget fields below are
		// only looked up while null, but ItemList is rebuilt on every call.
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		// The UI is shown while its children are looked up and hidden again at the end of this
		// method. The pop panel is likewise shown before its children are found and hidden after.
		ShowUI(true);
		
		string rootName = "FriendList Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		string rootContent = rootName+"Content/";
		
		// Rows are "Element 01" to "Element 06"; OnCheck and GoGet read the number back.
		ItemList = new FriendItem[ItemNumMax];
		// With ItemNumMax 6, rows 1 to 6 are "Content/Element 01/" to "Content/Element 06/", held
		// in ItemList[0] to [5].
		for( int i = 1 ; i <= ItemNumMax ; ++i )
			ItemList[i-1] = new FriendItem(UIManager,UIObject,rootContent+"Element 0"+i+"/");
		
		string rootControl = rootName+"Control/";
		string rootPage = rootControl+"Page/";
		
		if (PageObject == null)
			PageObject = UIManager.FindUIObject(UIObject,rootPage);
		if (PageUpButton == null)
			PageUpButton = new ZALLARELButtonUI(UIManager,UIObject,rootPage+"Up Btn");
		if (PageDownButton == null)
			PageDownButton = new ZALLARELButtonUI(UIManager,UIObject,rootPage+"Down Btn");
		if (PageLabel == null)
			PageLabel = UIManager.FindUIComponent(UIObject,rootPage+"Page Label","UILabel") as UILabel;
		
		if (FriendButton == null)
			FriendButton = new ZALLARELButtonUI(UIManager,UIObject,rootControl+"Friend Btn");
		if (FindButton == null)
			FindButton = new ZALLARELButtonUI(UIManager,UIObject,rootControl+"Find Btn");
		
		if (NameInput == null)
			NameInput = UIManager.FindUIComponent(UIObject,rootControl+"Add/Name Input","UIInput") as UIInput;
		if (AddButton == null)
			AddButton = new ZALLARELButtonUI(UIManager,UIObject,rootControl+"Add/Add Btn");
		
		string rootPop = rootName+"Pop Control/";
		
		if (PopControlRoot == null)
			PopControlRoot = UIManager.FindUIObject(UIObject,rootPop);
		
		ShowPop(true);
		
		if (PopNameLabel == null)
			PopNameLabel = UIManager.FindUIComponent(UIObject,rootPop+"Name Label","UILabel") as UILabel;
		if (PopMsgInput == null)
			PopMsgInput = UIManager.FindUIComponent(UIObject,rootPop+"Msg Input","UIInput") as UIInput;
		if (PopMsgButton == null)
			PopMsgButton = new ZALLARELButtonUI(UIManager,UIObject,rootPop+"Send Btn");
		if (PopDelButton == null)
			PopDelButton = new ZALLARELButtonUI(UIManager,UIObject,rootPop+"Del Btn");
		if (PopBackButton == null)
			PopBackButton = new ZALLARELButtonUI(UIManager,UIObject,rootPop+"Back Btn");
		
		// Hiding the pop first and then the whole UI leaves the screen closed until SetData opens
		// it.
		ShowPop(false);
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	/// <summary>
	/// Opens on the friend list, which is drawn once the server has sent it.
	/// </summary>
	public override void SetData()
	{
		// Each open starts on page 1 of the friend list with the pop closed. The rows keep what
		// they last showed until GetNetData's reply arrives.
		InitUI();
		
		NowPageNum = 1;
		ListType = 0;
		ShowPop(false);
		
		// The back button now calls GoHide.
		UIManager.BindBackBtn(this,GoHide);
		
		StartCoroutine(GetNetData());
	}
	
	public override IEnumerator GetNetData()
	{
		// The request coroutine runs to its end before the status is read. On failure, the rows
		// keep what they showed before.
		yield return StartCoroutine(UIManager.PlayerNet.DoGetFriendList());
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
			FreshData();
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_ERROR_GET);
	}
	
	public virtual IEnumerator GetPersonData()
	{
		// Works like GetNetData, but fills PersonArr, the players offered for adding, and has its
		// own error text.
		yield return StartCoroutine(UIManager.PlayerNet.DoGetPersonList());
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
			FreshData();
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_ERROR_RANDOM);
	}
	
	public virtual UnityScript.Lang.Array GetListArr()
	{
		// A null array, as before the first reply, becomes an empty one, so the callers' length
		// and index reads see zero rows.
		UnityScript.Lang.Array listArr = (ListType == 0) ? UIManager.PlayerNet.FriendArr : UIManager.PlayerNet.PersonArr;
		
		if (listArr == null)
			listArr = new UnityScript.Lang.Array();
		
		return listArr;
	}
	
	/// <summary>
	/// Redraws the current page of the list shown, from the arrays the last requests left.
	/// </summary>
	public override void FreshData()
	{
		UnityScript.Lang.Array listArr = GetListArr();
		// The item type tells each FriendItem which kind of row to draw.
		string itemType = (ListType == 0) ? "FriendData" : "NewFriendData";
		
		FriendButton.SetSelected(ListType == 0);
		FindButton.SetSelected(ListType == 1);
		
		// Worked example: 13 entries with ItemNumMax 6 give 13 % 6 = 1, so addNum is 1 and maxPage
		// is 13 / 6 + 1 = 3. Zero entries give 0 pages, which is raised to 1.
		int listNum = listArr.length;
		int addNum = (listNum % ItemNumMax == 0) ? 0 : 1;
		int maxPage = listNum / ItemNumMax + addNum;
		if (maxPage <= 0)
			maxPage = 1;
		
		// Clamping keeps the page valid when the list has shrunk, for example page 3 of a list
		// that is now two pages long.
		if (NowPageNum > maxPage)
			NowPageNum = maxPage;
		if (NowPageNum < 1)
			NowPageNum = 1;
		MaxPageNum = maxPage;
		
		// Row n of page p shows list index (p-1)*ItemNumMax + n - 1. On page 3 of 13 entries, row
		// 1 is index 12, and rows 2 to 6 pass the end and are drawn empty with null data.
		int startNum = (NowPageNum-1)*ItemNumMax;
		
		for( int n = 1 ; n <= ItemNumMax ; ++n )
		{
			int k = startNum-1+n;
			
			if (k >= listNum)
				ItemList[n-1].SetData(UIManager,null,string.Empty);
			else
				ItemList[n-1].SetData(UIManager,(UnityScript.Lang.Array)listArr[k],itemType);
		}
		
		// With the numbers above, the label reads "3 / 3".
		UIManager.SetCompValue(string.Empty,string.Empty+NowPageNum+" / "+maxPage,true,PageLabel,"UILabel",false);
	}
	
	/// <summary>
	/// The row of the list for a row button ("Element 0N/..." on the current page).
	/// </summary>
	public virtual UnityScript.Lang.Array GetItemData(GameObject button)
	{
		// The button sits under its row object, named "Element 0N". The characters from position 8
		// hold the number, so "Element 03" gives 3.
		string itemName = button.transform.parent.gameObject.name;
		int n = UnityScript.Lang.UnityBuiltins.parseInt(itemName.Substring(8));
		// This uses the same mapping as FreshData: on page 2 with 6 rows, "Element 03" gives index
		// 6 + 3 - 1 = 8.
		int k = (NowPageNum-1)*ItemNumMax+n-1;
		
		UnityScript.Lang.Array listArr = GetListArr();
		
		// An index past the list, such as an empty row or a list that changed since the draw,
		// gives null, and the callers then do nothing.
		if (n < 1 || k < 0 || k >= listArr.length)
			return null;
		
		return (UnityScript.Lang.Array)listArr[k];
	}
	
	//-----------------------------------------------------
	public override void GoFriend(GameObject button)
	{
		// Switching tabs resets to page 1, closes the pop and refetches. The old rows stay until
		// the reply arrives.
		ListType = 0;
		NowPageNum = 1;
		ShowPop(false);
		StartCoroutine(GetNetData());
	}
	
	public override void GoFind(GameObject button)
	{
		ListType = 1;
		NowPageNum = 1;
		ShowPop(false);
		StartCoroutine(GetPersonData());
	}
	
	public override void PageUp(GameObject button)
	{
		// Paging only redraws from the arrays already held; no request is sent.
		if (NowPageNum > 1)
		{
			NowPageNum--;
			FreshData();
		}
	}
	
	public override void PageDown(GameObject button)
	{
		// MaxPageNum comes from the last FreshData, so this bound matches the rows drawn.
		if (NowPageNum < MaxPageNum)
		{
			NowPageNum++;
			FreshData();
		}
	}
	
	//A friend row's Check button opens the friend.
	public override void OnCheck(GameObject button)
	{
		UnityScript.Lang.Array itemData = GetItemData(button);
		
		if (itemData == null)
			return;
		
		// The chosen row is kept for OnSendMsg and OnDel, and the pop's label shows entry 0, the
		// name.
		OnPopData = itemData;
		
		UIManager.SetCompValue(string.Empty,System.Convert.ToString(OnPopData[0]),true,PopNameLabel,"UILabel",true);
		// The message field starts empty each time a friend is opened.
		if (PopMsgInput)
			PopMsgInput.value = string.Empty;
		
		ShowPop(true);
	}
	
	//A found player's Get button asks them to be a friend.
	public override void GoGet(GameObject button)
	{
		UnityScript.Lang.Array itemData = GetItemData(button);
		
		if (itemData == null)
			return;
		
		// Entry 0 of a found player's row is sent as the name to request.
		StartCoroutine(DoRequestFriend(System.Convert.ToString(itemData[0])));
	}
	
	public virtual void OnAddFriend(GameObject button)
	{
		// A missing or empty name field sends nothing.
		if (NameInput == null || NameInput.value == string.Empty)
			return;
		
		StartCoroutine(DoRequestFriend(NameInput.value));
	}
	
	public virtual IEnumerator DoRequestFriend(string friendName)
	{
		// On success, the name field is cleared and the rows are redrawn from the arrays already
		// held; the list is not requested again here.
		yield return StartCoroutine(UIManager.PlayerNet.DoRequestFriend(friendName));
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_OK_REQADD);
			
			if (NameInput)
				NameInput.value = string.Empty;
			
			FreshData();
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_ERROR_REQADD);
	}
	
	//-----------------------------------------------------
	public virtual void OnSendMsg(GameObject button)
	{
		// This needs an opened friend and a non-empty message. The friend is named by entry 0 of
		// OnPopData.
		if (OnPopData == null || PopMsgInput == null || PopMsgInput.value == string.Empty)
			return;
		
		StartCoroutine(DoSendMsg(System.Convert.ToString(OnPopData[0]),PopMsgInput.value));
	}
	
	public virtual IEnumerator DoSendMsg(string friendName, string msg)
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoSendMsgToFriend(friendName,msg));
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			// Only a sent message clears the field; on failure the typed text stays.
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_OK_MESSAGE);
			
			if (PopMsgInput)
				PopMsgInput.value = string.Empty;
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_ERROR_MESSAGE);
	}
	
	public override void OnDel(GameObject button)
	{
		if (OnPopData == null)
			return;
		
		StartCoroutine(DoDelFriend(System.Convert.ToString(OnPopData[0])));
	}
	
	public virtual IEnumerator DoDelFriend(string friendName)
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoDelFriend(friendName));
		
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_OK_DEL);
			
			// The chosen friend is dropped and the pop closed before FreshData redraws from the
			// arrays held, clamping the page if needed.
			OnPopData = null;
			ShowPop(false);
			FreshData();
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_ERROR_DEL);
	}
	
	public override void OnPopBack(GameObject button)
	{
		ShowPop(false);
	}
	
	public override void ShowPop(bool show)
	{
		// Does nothing when SetObject did not find the pop root.
		if (PopControlRoot)
			PopControlRoot.SetActive(show);
	}
	
	public override void GoHide(GameObject button)
	{
		// Closing hands over to the main page: this UI is hidden, the main page's SetData
		// coroutine is started and the main page is shown, then the top bar is told to update.
		UIManager.ShowUI("FriendListUI",false);
		StartCoroutine(UIManager.MainPageUI.SetData());
		UIManager.ShowUI("MainPageUI",true);
		
		if (UIManager.TopUI)
			UIManager.TopUI.CheckType(true);
	}
	
	//-----------------------------------------------------
	private void BindEvent()
	{
		// Must run after SetObject, which creates the buttons bound here; Start keeps that order.
		// Every row gets both a Check and a Get handler.
		for( int i = 0 ; i < ItemNumMax ; ++i )
		{
			ItemList[i].CheckBtn.InitButton(OnCheck);
			ItemList[i].GetBtn.InitButton(GoGet);
		}
		
		PageUpButton.InitButton(PageUp);
		PageDownButton.InitButton(PageDown);
		
		FriendButton.InitButton(GoFriend);
		FindButton.InitButton(GoFind);
		AddButton.InitButton(OnAddFriend);
		
		PopMsgButton.InitButton(OnSendMsg);
		PopDelButton.InitButton(OnDel);
		PopBackButton.InitButton(OnPopBack);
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
