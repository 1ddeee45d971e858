/*
 * Drives a paged mail list with a detail popup, on top of the shared base UI and its manager.
 * Start calls SetObject, which looks up the panel, item slots, page controls and popup widgets,
 * and then BindEvent, which wires their buttons to the handlers here. SetData and OnInfo fetch
 * messages through PlayerNet, and FreshData pages the fetched MessageArr into the fixed item
 * slots. Each message is an array of id, type, mid, fight status, two extra numbers, text and
 * time. Opening, deleting and replaying a message all index into that shared array using
 * NowPageNum and the slot's position.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class ZALLARELMailUI: ZALLARELBaseUI
{
	/// <summary>
	/// Name of the top-level object that SetObject searches for through the manager.
	/// </summary>
	public string 			UIObjectName = "Mail UI";
	[System.NonSerialized]
	public GameObject 		PageObject = null;
	[System.NonSerialized]
	public ZALLARELButtonUI 	PageUpButton = null;
	[System.NonSerialized]
	public ZALLARELButtonUI 	PageDownButton = null;
	[System.NonSerialized]
	public UILabel 			PageLabel = null;
	[System.NonSerialized]
	public int				NowPageNum = 1;
	[System.NonSerialized]
	public int				MaxPageNum = 1;
	/// <summary>
	/// Count of item slots per page; SetObject expects children named "Element 01" up to "Element
	/// 0N" under Content.
	/// </summary>
	public int				ItemNumMax = 6;
	[System.NonSerialized]
	public FriendItem[] 	ItemList;
	
	public GameObject		PopControlRoot = null;
	[System.NonSerialized]
	public ZALLARELButtonUI 	PopBackButton = null;
	[System.NonSerialized]
	public ZALLARELButtonUI 	PopMsgButton = null;
	[System.NonSerialized]
	public ZALLARELButtonUI 	PopDelButton = null;
	[System.NonSerialized]
	public UILabel			PopTitleLabel = null;
	[System.NonSerialized]
	public UILabel			PopNameLabel = null;
	[System.NonSerialized]
	public UILabel			PopMessageLabel = null;
	[System.NonSerialized]
	public UILabel			PopTimeLabel = null;
	[System.NonSerialized]
	public UITexture		PopShowTex = null;
	[System.NonSerialized]
	public ZALLARELButtonUI		PopLabelButton = null;

	/// <summary>
	/// Id (element 0) of the message open in the popup; it stays -1 until OnCheck opens one, and
	/// OnDelMail deletes it.
	/// </summary>
	public int				OnPopMid = -1;
	/// <summary>
	/// Set by FreshData when the current page shows at least one message.
	/// </summary>
	public bool				NewEvent = false;
	/// <summary>
	/// Raw array of the message last opened by OnCheck; OnLabelClick reads it back.
	/// </summary>
	public UnityScript.Lang.Array	OnPopData = null;
	/// <summary>
	/// Pictures chosen directly by com2 when a gift message has com1 equal to 4.
	/// </summary>
	public Texture2D[] 		ShowTexList = null;
	
	/// <summary>
	/// Drag distance summed by OnDrag since the last press; OnPress reads it on release to decide
	/// whether to turn the page.
	/// </summary>
	public Vector2 			DragPosition = new Vector2(0, 0);
	
	/// <summary>
	/// Returns the value unchanged when it is already an array; otherwise it converts it through
	/// the Boo runtime.
	/// </summary>
	static UnityScript.Lang.Array ToMessArr(object value)
	{
		if (!(value is UnityScript.Lang.Array))
			value = RuntimeServices.Coerce(value, typeof(UnityScript.Lang.Array));
		return (UnityScript.Lang.Array)value;
	}
	
	/// <summary>
	/// Same conversion as ToMessArr, for the string fields at indexes 6 and 7.
	/// </summary>
	static string ToText(object value)
	{
		if (!(value is string))
			value = RuntimeServices.Coerce(value, typeof(string));
		return (string)value;
	}
	
	public override void SetData()
	{
		InitUI ();
		// Every opening starts on page 1; FreshData clamps it again once the message count is
		// known.
		NowPageNum = 1;		
		UIManager.BindBackBtn(this, GoHide);
		// Fetches the list asynchronously, so the slots are only filled when the request succeeds.
		StartCoroutine( DoGetMessage() );
	}
	
	public override void GoHide(GameObject button)
	{
	    UIManager.ShowUI("MailUI", false);
		// The main page refresh is started but not awaited, so the main page is shown before it
		// finishes.
		StartCoroutine( UIManager.MainPageUI.SetData() );
	    UIManager.ShowUI("MainPageUI", true);
		
		if (UIManager.TopUI)
			UIManager.TopUI.CheckType(true);
	}
	
	void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find ("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		// Shows the UI while its children are looked up; the UI is hidden again at the end.
		ShowUI(true);
		
		string root_path = "Mail UI Panel/";
		PanelName = root_path;
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, root_path);

		string control_path = root_path + "Content/";
		string popctrl_path = root_path + "Control/";
		
		GameObject content_obj =  UIManager.FindUIObject(UIObject, control_path);
		// Drags and presses on the content area page the list through OnDrag and OnPress.
		UIEventListener.Get(content_obj).onDrag = OnDrag;
		UIEventListener.Get(content_obj).onPress = OnPress;
		// Slots are rebuilt on every call, unlike the page and popup widgets, which are only
		// looked up while null.
		ItemList = new FriendItem[ItemNumMax];
		
		for ( int i = 1; i <= ItemNumMax; ++i )
			ItemList[i - 1] = new FriendItem(UIManager, UIObject, control_path + "Element 0" + i + "/");
		
		string page_path = popctrl_path + "Page/";
		if (PageObject == null)
			PageObject = UIManager.FindUIObject(UIObject, page_path);
		if (PageUpButton == null)
			PageUpButton = new ZALLARELButtonUI(UIManager, UIObject, page_path + "Up Btn");
		if (PageDownButton == null)
			PageDownButton = new ZALLARELButtonUI(UIManager, UIObject, page_path + "Down Btn");
		if (PageLabel == null)
			PageLabel = (UILabel)UIManager.FindUIComponent(UIObject, page_path + "Page Label", "UILabel");
		
		string pop_path = root_path + "Pop Control/";
		if (PopControlRoot == null)
			PopControlRoot = UIManager.FindUIObject(UIObject, pop_path);
		// Activates the popup root during the lookups below, then hides it again.
		ShowPop(true);
		if (PopBackButton == null)
			PopBackButton = new ZALLARELButtonUI(UIManager, UIObject, pop_path + "Back Btn");
		if (PopMsgButton == null)
			PopMsgButton = new ZALLARELButtonUI(UIManager, UIObject, pop_path + "Send Btn");
		if (PopDelButton == null)
			PopDelButton = new ZALLARELButtonUI(UIManager, UIObject, pop_path + "Del Btn");		
		if (PopNameLabel == null)
			PopNameLabel = (UILabel)UIManager.FindUIComponent(UIObject, pop_path + "Name Label", "UILabel");
		if (PopMessageLabel == null)
			PopMessageLabel = (UILabel)UIManager.FindUIComponent(UIObject, pop_path + "Message Label", "UILabel");
		if (PopTitleLabel == null)
			PopTitleLabel = (UILabel)UIManager.FindUIComponent(UIObject, pop_path + "Title Label", "UILabel");
		if (PopTimeLabel == null)
			PopTimeLabel = (UILabel)UIManager.FindUIComponent(UIObject, pop_path + "Time Label", "UILabel");
		if (PopShowTex == null)
			PopShowTex = (UITexture)UIManager.FindUIComponent(UIObject, pop_path + "Show Tex", "UITexture");
		if (PopLabelButton == null)
			PopLabelButton = new ZALLARELButtonUI(UIManager, UIObject, pop_path + "Message Label");		
		ShowPop(false);
		ShowUI(false);
	}
	
	public override void OnPopBack(GameObject button)
	{
		ShowPop(false);
	}
	
	public override void ShowPop(bool show)
	{
		if (PopControlRoot)
			PopControlRoot.SetActive(show);
	}
	
	public override void FreshData()
	{
		UnityScript.Lang.Array add_mess_arr = new UnityScript.Lang.Array();
		string eventname = string.Empty;

		// A null MessageArr leaves the empty array, so every slot is cleared and the page reads 1
		// / 1.
		if (UIManager.PlayerNet.MessageArr != null)
			add_mess_arr = UIManager.PlayerNet.MessageArr;
		
		eventname = "FriendMsg";
		
		NewEvent = false;
		
		int mess_count = add_mess_arr.length;
		// Rounds the page count up: 13 messages with 6 slots give 13 % 6 = 1, so 2 + 1 = 3 pages.
		int add_num = mess_count % ItemNumMax;
		add_num = (add_num == 0)? 0: 1;
		int max_page = (int)mess_count / ItemNumMax + add_num;
		if (max_page <= 0)	max_page = 1;
		if (NowPageNum > max_page)			NowPageNum = max_page;
		if (NowPageNum < 1)			NowPageNum = 1;
		MaxPageNum = max_page;
		
		int start_num = (NowPageNum - 1) * ItemNumMax;
		int end_num = start_num	+ ItemNumMax;
			
		UnityScript.Lang.Array mess_arr = null;
		for ( int n = 1; n <= ItemNumMax; ++n )
		{
			// Index of the message for slot n; on page 3 of 13 messages the slots map to k =
			// 12..17, so only the first slot is filled and the other five are cleared.
			int k = start_num - 1 + n;
			
			if (k >= mess_count)
			{
				ItemList[n - 1].SetData( UIManager, null, string.Empty);
			}
			else
			{
				mess_arr = ToMessArr(add_mess_arr[k]);
				int Type = RuntimeServices.UnboxInt32(mess_arr[1]);
				int mid = RuntimeServices.UnboxInt32(mess_arr[2]);
				// Same condition as filt in OnCheck; it is passed on to the slot as its status
				// flag.
				bool status = (Type == 101 && mid > 10000)? true : false;					

				ItemList[n - 1].SetData( UIManager, mess_arr, eventname, status, true);
				
				NewEvent = true;
			}
		}

		// Writes the "current / total" page text, for example "3 / 3".
		UIManager.SetCompValue(string.Empty, string.Empty +
						NowPageNum + " / " + max_page, true, PageLabel, "UILabel", false);			
	}
	
	public override void PageUp(GameObject button)
	{
		// Does nothing at the first page; PageDown likewise stops at MaxPageNum as computed by the
		// last FreshData.
		if (NowPageNum > 1)
		{
			NowPageNum--;				
			FreshData();
		}
	}
	
	public override void PageDown(GameObject button)
	{
		if (NowPageNum < MaxPageNum)
		{
			NowPageNum++;				
			FreshData();
		}					
	}
	
	public override void OnPress(GameObject obj, bool ispressed)
	{
		if (!ispressed)
		{	
			float spec_lenght = 100f;
			float spec_height = 100f;
			
			float dragx = DragPosition.x;
			float dragy = DragPosition.y;
		
			// On release, a net drag of more than 50 units upward or leftward goes to the next
			// page, and more than 50 downward or rightward goes to the previous one. The first
			// branch wins, so a drag of y = 60 and x = 80 pages down.
			if (dragy > spec_height / 2 || -dragx > spec_lenght / 2)
			{
				PageDown(null);
			}
			else if (-dragy > spec_height / 2 || dragx > spec_lenght / 2)
			{
				PageUp(null);
			}
		}
		else
		{
			// A new press starts the drag sum from zero.
			DragPosition.x = 0;
			DragPosition.y = 0;
		}
		
		int xx = 0;
		int yy = 0;
		// Resets the pressed object's local x and y to 0, so the content never stays moved by the
		// drag; OnDrag does the same on every move.
		Vector3 pos = obj.transform.localPosition;
		pos.x = xx;
		obj.transform.localPosition = pos;		
		pos = obj.transform.localPosition;
		pos.y = yy;
		obj.transform.localPosition = pos;
	}
	
	public override void OnDrag(GameObject obj, Vector2 delta)
	{
		DragPosition.x += delta.x;
		DragPosition.y += delta.y;
			
		int x = 0;
		Vector3 pos = obj.transform.localPosition;
		pos.x = x;
		obj.transform.localPosition = pos;
		
		int y = 0;
		pos = obj.transform.localPosition;
		pos.y = y;
		obj.transform.localPosition = pos;
	}	
	
	
	public override IEnumerator DoDealMessage(int mid)
	{
		// Deletes the message, then fetches the list again before the slots and the top player
		// data are refreshed. The two failures show different info texts.
		yield return StartCoroutine(UIManager.PlayerNet.DoDelMessage(mid));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{			
			yield return StartCoroutine(UIManager.PlayerNet.DoGetMessage());
			if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
			{
				FreshData();
				UIManager.TopUI.SetPlayerData( UIManager.PlayerNet.PersonDataArr );
			}
			else
				UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_MAIL_ERROR_FRESH);
		}
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_MAIL_ERROR_PROCESS);		
	}
	
	public override void OnCheck(GameObject button)
	{		
		// The slot number comes from the parent's name after its first 9 characters ("Element 0").
		// On page 2, "Element 03" gives 3 - 1 = 2, so no = 6 + 2 = 8.
		string BtnPageUpNr = button.transform.parent.name;
		double BUPNr=double.Parse(BtnPageUpNr.Substring(9));
		int current_num = (int)(BUPNr) - 1;
		int no = (NowPageNum - 1) * ItemNumMax + current_num;
		
		UnityScript.Lang.Array add_mess_arr = UIManager.PlayerNet.MessageArr;
		
		UnityScript.Lang.Array mess_arr = ToMessArr(add_mess_arr[no]);
		OnPopData = mess_arr;
		
		int 	id			= RuntimeServices.UnboxInt32(mess_arr[0]);
		int 	type 		= RuntimeServices.UnboxInt32(mess_arr[1]);
		int 	mid 		= RuntimeServices.UnboxInt32(mess_arr[2]);
		int 	fightstat 	= RuntimeServices.UnboxInt32(mess_arr[3]);
		int 	com1 		= RuntimeServices.UnboxInt32(mess_arr[4]);
		int 	com2 		= RuntimeServices.UnboxInt32(mess_arr[5]);
		string 	message 	= ToText(mess_arr[6]);
		string 	time 		= ToText(mess_arr[7]);
		
		// This flag decides which popup button is shown below: the send button instead of delete.
		// Both buttons are bound to OnDelMail.
		bool 	filt 		= (type == 101 && mid > 10000)? true : false;
		string 	title 		= InfoText.GetInfo().INFOTEXT_MAIL_NAME_COMMONTITLE;
		string 	name 		= string.Empty;
		Texture2D show_tex 	= null;
		
		// Types other than 23, 101 and 1 keep the common title, an empty name and the untagged
		// message.
		switch (type)
		{
		case 23:
		case 101:
		case 1:
			title = InfoText.GetInfo().INFOTEXT_MAIL_NAME_SYSTEMTITLE;
			if (type == 23)	name = InfoText.GetInfo().INFOTEXT_MAIL_NAME_FRIEND;
			if (type == 101)
			{
				name = InfoText.GetInfo().INFOTEXT_MAIL_NAME_GIFT;
				
				// Below 200000, mid minus 12000 is looked up in TaskTypeDict to get a head picture
				// index: mid 12005 looks up key 5.
				if ( mid < 200000 )
				{
					int task_mid = mid - 12000;
					if (UIManager.PlayerPackData.TaskInfoManager.TaskTypeDict.ContainsKey(task_mid))
					{
						int pic_id = UIManager.PlayerPackData.TaskInfoManager.TaskTypeDict[task_mid];
						if ( pic_id >= 0 && pic_id < UIManager.PlayerPackData.TaskInfoManager.HeadPicArr.Length)
							show_tex = UIManager.PlayerPackData.TaskInfoManager.HeadPicArr[pic_id];
					}
				}
				else if ( mid >= 200000 && mid <= 300000 )
				{
					// Within 200000..300000 the remainder selects the picture by band. For
					// example, mid 206500 gives 6500, which falls in the second band and loads
					// card picture 5500. A remainder from 20000 up to 39999, or from 44000 up,
					// sets no picture.
					int mid2 = mid - 200000;
					if ( mid2 < 6000)	show_tex = UIManager.PlayerPackData.CardInfoManager.GetCardPic(mid2, 2);
					else if ( mid2 < 7000)	show_tex = UIManager.PlayerPackData.CardInfoManager.GetCardPic(mid2 - 1000, 2);
					else if ( mid2 < 15000)	show_tex = UIManager.PlayerPackData.SkillInfoManager.GetSkillPic(mid2 - 5000);
					else if ( mid2 < 20000)	show_tex = UIManager.PlayerPackData.SkillInfoManager.GetSkillPic(mid2);
					else if ( mid2 >= 40000)
					{
						// Remainders in 40000..43999 pick head picture 0 to 3, one index per
						// thousand.
						int index = -1;
						if (mid2 < 41000)	index = 0;
						else if (mid2 < 42000)	index = 1;
						else if (mid2 < 43000)	index = 2;
						else if (mid2 < 44000)	index = 3;
						
						if ( index >= 0 && index < UIManager.PlayerPackData.TaskInfoManager.HeadPicArr.Length)
							show_tex = UIManager.PlayerPackData.TaskInfoManager.HeadPicArr[index];
					}					
				}
				
				// When mid gave no picture, com1 chooses the source (1 head picture, 2 card, 3
				// skill, 4 ShowTexList) and com2 is the index.
				if (show_tex == null && com1 > 0 && com2 >= 0)
				{
					if (com1 == 1)
					{
						if ( com2 < UIManager.PlayerPackData.TaskInfoManager.HeadPicArr.Length)
							show_tex = UIManager.PlayerPackData.TaskInfoManager.HeadPicArr[com2];
					}
					else if (com1 == 2)	
						show_tex = UIManager.PlayerPackData.CardInfoManager.GetCardPic(com2, 2);
					else if (com1 == 3)	
						show_tex = UIManager.PlayerPackData.SkillInfoManager.GetSkillPic(com2);	
					else if (com1 == 4 && com2 < UIManager.MailUI.ShowTexList.Length)
						show_tex = UIManager.MailUI.ShowTexList[com2];
				}
			}
			if (type == 1)
			{
				name = InfoText.GetInfo().INFOTEXT_MAIL_NAME_BATTLE;
				// A battle message gets two colour-tagged lines, with a win text when com1 is
				// positive and a lose text otherwise.
				if (com1 > 0)
					message = "[1C86EE]" + message + " \n" + "[8B5A2B]" + InfoText.GetInfo().INFOTEXT_MAIL_INFO_BATTLE_WIN;
				else
					message = "[1C86EE]" + message + " \n" + "[8B5A2B]" + InfoText.GetInfo().INFOTEXT_MAIL_INFO_BATTLE_LOSE;
			}
			else
				message = "[8B5A2B]" + message;
			break;		
		}			
		
		PopDelButton.SetShow(!filt);
		PopMsgButton.SetShow(filt);
		
		OnPopMid = id;
		PopNameLabel.text = name;
		PopTimeLabel.text = time;
		PopTitleLabel.text = title;
		PopMessageLabel.text = message;
		// The picture is set even when show_tex is null.
		if (PopShowTex)	UIManager.SetCompValue(null, show_tex, "Texture2D", PopShowTex, "UITexture", true, true);
		
		ShowPop(true);
	}

	public override void OnDel(GameObject button)
	{			
		// CheckMaxNum must pass before any deletion starts; OnDelMail has the same guard.
		if (!UIManager.CheckMaxNum()) return;
		string BtnPageUpNr = button.transform.parent.name;
		double BUPNr=double.Parse(BtnPageUpNr.Substring(9));
		int current_num = (int)(BUPNr) - 1;
		int no = (NowPageNum - 1) * ItemNumMax + current_num;
		
		UnityScript.Lang.Array add_mess_arr = UIManager.PlayerNet.MessageArr;
		if (add_mess_arr == null)	return;
		
		UnityScript.Lang.Array mess_arr = ToMessArr(add_mess_arr[no]);
		// Element 0 is the same id that OnCheck stores in OnPopMid, and it is passed to
		// DoDealMessage.
		int mid = RuntimeServices.UnboxInt32(mess_arr[0]);
		
		StartCoroutine(DoDealMessage(mid));
	}
	
	public override void OnDelMail(GameObject button)
	{
		if (!UIManager.CheckMaxNum()) return;
		// The popup closes at once, while the delete and the refetch continue in the coroutine.
		StartCoroutine(DoDealMessage(OnPopMid));
		ShowPop(false);
	}
	
	IEnumerator DoGetMessage()
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoGetMessage());
		// The slots are refreshed only on success; otherwise the old list stays and an info text
		// is shown.
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
			FreshData();
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_MAIL_ERROR_FRESH);
	}

	public override void OnInfo(GameObject button)
	{
		StartCoroutine(DoGetMessage());
	}
	
	public override void OnLabelClick(GameObject button)
	{
		UnityScript.Lang.Array mess_arr = OnPopData;
		
	    int id = RuntimeServices.UnboxInt32(mess_arr[0]);
	    int type = RuntimeServices.UnboxInt32(mess_arr[1]);
	    int mid = RuntimeServices.UnboxInt32(mess_arr[2]);
	    int fightstat = RuntimeServices.UnboxInt32(mess_arr[3]);
	    int com1 = RuntimeServices.UnboxInt32(mess_arr[4]);
	    int com2 = RuntimeServices.UnboxInt32(mess_arr[5]);
	    string message = ToText(mess_arr[6]);
	    string time = ToText(mess_arr[7]);
		
		// Only battle messages react to a label click; com2 is used as the fight record id.
		if (type == 1)
			StartCoroutine(GetFightRecord(com2));		
	}
	
	public override IEnumerator GetFightRecord(int fid)
	{
		// Returns at once while another PlayerNet request is still in progress.
		if (UIManager.PlayerNet.OnRequest) yield break;
		
		UIManager.OnBattleMapType = 0;	//Reset Maptype
		yield return StartCoroutine(UIManager.PlayerNet.DoGetFightRecord(fid));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{	
			// Cleared so that the end of the replay does not run a player data refresh.
			UIManager.OnBattleEndFreshFunc = null;	//not fresh playerdata
	    	UnityScript.Lang.Array fightArr = UIManager.PlayerNet.BattleRecord;
	
	    	// The waiting screen coroutines are started without waiting for them; the replay
	    	// itself is awaited, and the normal state is restored after it.
	    	StartCoroutine(UIManager.WaitingUI.ShowStat(MidPackStatus.FIGHTREPORT)); // showwaiting
			UIManager.PlayerNet.BaseClass.SetBattleData(fightArr);
			// One frame passes between loading the battle data and starting the battle.
			yield return null;
			yield return StartCoroutine(UIManager.PlayerNet.BaseClass.StartBattle(null));
			StartCoroutine(UIManager.WaitingUI.ShowStat(MidPackStatus.NORMAL));				
		}
	}

	
	public override void BindEvent()
	{					
		if (PageUpButton != null)	PageUpButton.InitButton(PageUp);
		if (PageDownButton != null)	PageDownButton.InitButton(PageDown);		
		if (PopBackButton != null)	PopBackButton.InitButton(OnPopBack);
		if (PopDelButton != null)	PopDelButton.InitButton(OnDelMail);
		if (PopMsgButton != null)	PopMsgButton.InitButton(OnDelMail);
		if (PopLabelButton != null)	PopLabelButton.InitButton(OnLabelClick);
		
		// Needs ItemList from SetObject, which is why Start calls SetObject first.
		for ( var i = 1; i <= ItemNumMax; i++ )
		{
			ItemList[i - 1].CheckBtn.InitButton(OnCheck);
			ItemList[i - 1].DelBtn.InitButton(OnDel);
		}
	}	
	
	
	public override void ShowUI(bool active) 
	{
		InitUI ();
		// Activating also shows the DownUI; hiding leaves it as it is.
		if (active)
			UIManager.ShowUI ("DownUI", true);
		CheckUI (active);
	}	
	public override void Start() 
	{
		SetObject();
		BindEvent();
	}
}
