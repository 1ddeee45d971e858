/*
 * Drives a paged task list screen: SetObject wires up a fixed number of row widgets,
 * InitPlayerData arranges the player's task records into slots parallel to the task definitions,
 * and FreshData fills the rows for the current page from both. SetData runs when the screen opens,
 * then fetches messages and redraws only if that fetch succeeds. The page buttons change
 * NowPageNum and redraw. A row's button claims a finished task's reward by deleting its message,
 * fetching messages again and redrawing. Start runs SetObject before BindEvent because BindEvent
 * needs the page buttons that SetObject creates.
 */
using System;
using System.Collections;

using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ZALLARELTaskUI : ZALLARELBaseUI {
	public string UIObjectName;
	/// <summary>
	/// Rows per page: the length of TaskItemList and the page size used by FreshData, GetTask and
	/// paging.
	/// </summary>
	public int TaskItemNumMax;
	[NonSerialized]
	public ZALLARELTaskUI.TaskItem[] TaskItemList;
	[NonSerialized]
	public GameObject PageObject;
	[NonSerialized]
	public ZALLARELButtonUI PageUpButton;
	[NonSerialized]
	public ZALLARELButtonUI PageDownButton;
	[NonSerialized]
	public UILabel PageLabel;
	/** 
	 * Drag Setting & info
	 */
	public float DownSetValue;
	public float ElementHeight;
	public TaskDataInfo TaskInfo;
	/// <summary>
	/// One slot per task definition, in the same order as TaskInfo.TaskInfoArr, holding the
	/// player's record for that task or null. Element 0 of a record is the task type and element 1
	/// is its progress count.
	/// </summary>
	public Array PlayerTaskDataArr;
	[NonSerialized]
	public GameObject DragRootObject;
	/// <summary>
	/// Number of rows filled on the current page, counted by FreshData; OnPress uses it to limit
	/// vertical scrolling.
	/// </summary>
	public int NowItemNum;
	/// <summary>
	/// Set by FreshData to whether any row on the current page has a reward ready to claim.
	/// </summary>
	public bool NewEvent;
	
	[NonSerialized]
	public int NowPageNum;
	[NonSerialized]
	public int MaxPageNum;
	
	public Vector2 DragPosition;
	
	
	public ZALLARELTaskUI() {
		UIObjectName = "Task UI";
		TaskItemNumMax = 5;
		DownSetValue = 6.3f;
		ElementHeight = 110f;
		NowItemNum = 1;
		NowPageNum = 1;
		MaxPageNum = 1;
	}

	/// <summary>
	/// Returns the value as a UnityScript Array, converting it through the Boo runtime when it is
	/// not one already.
	/// </summary>
	private static Array AsArray(object value) {
		if (!(value is Array))
			value = RuntimeServices.Coerce(value, typeof(Array));
		return (Array)value;
	}

	private void SetObject(){
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		// The panel is shown while its children are looked up and hidden again at the end of
		// SetObject.
		ShowUI(true);
		var tempPanelName = PanelName = "Task UI Panel/";
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, tempPanelName);
		var tempPanelName2 = tempPanelName + "Content/";
		var tempPanelName3 = tempPanelName + "Control/";
		var tempPanelName4 = tempPanelName2 + "Element Root/";
		DragRootObject = UIManager.FindUIObject(UIObject, tempPanelName4);
		
		UIEventListener.Get(DragRootObject).onDrag = OnDrag;
		UIEventListener.Get(DragRootObject).onPress = OnPress;
		
		TaskItemList = new ZALLARELTaskUI.TaskItem[TaskItemNumMax];
		// Rows below 10 get a two-digit suffix, so i = 3 gives "Element 03" and i = 12 gives
		// "Element 12". Every row's button is wired to GetTask.
		for (var i = 1; i <= TaskItemNumMax; i ++) {
			if (i < 10)
				TaskItemList[i - 1] = new ZALLARELTaskUI.TaskItem(UIManager, UIObject, (tempPanelName4 + "Element 0" + i) + "/");
			else
				TaskItemList[i - 1] = new ZALLARELTaskUI.TaskItem(UIManager, UIObject, (tempPanelName4 + "Element " + i) + "/");
			if (TaskItemList[i - 1] != null){
				TaskItemList[i - 1].InitButton(GetTask);
			}
		}

        var tempPanelName5 = tempPanelName3 + "Page/";
        if (PageObject == null)
            PageObject = UIManager.FindUIObject(UIObject, tempPanelName5);
        if (PageUpButton == null)
            PageUpButton = new ZALLARELButtonUI(UIManager, UIObject, tempPanelName5 + "Up Btn");
        if (PageDownButton == null)
			PageDownButton = new ZALLARELButtonUI(UIManager, UIObject, tempPanelName5 + "Down Btn");

        if (PageLabel == null)
			PageLabel = (UILabel)(object)UIManager.FindUIComponent(UIObject, tempPanelName5 + "Page Label", "UILabel");
		ShowUI(false);
	}

	private IEnumerator DoGetMessage() {
		yield return StartCoroutine(UIManager.PlayerNet.DoGetMessage());
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
			FreshData();
		else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_ERROR_GET);
	}

	/// <summary>
	/// Builds the slots from the counters PlayerNet already holds, then fetches messages; the rows
	/// are drawn only by the FreshData call that follows a successful fetch.
	/// </summary>
	public override void SetData() {
		InitUI();
		UIManager.BindBackBtn(this, GoGlobal);
		var tempArr = UIManager.PlayerNet.CounterArr;
		InitPlayerData(tempArr);
		StartCoroutine(DoGetMessage());
	}

	public override void InitPlayerData(Array playerTask) {
		if (this.TaskInfo == null)
			this.TaskInfo = UIManager.PlayerPackData.TaskInfoManager;
		if (playerTask == null)
			playerTask = new Array();
		// Every task definition gets a slot, filled with null first, so tasks without a player
		// record show zero progress.
		PlayerTaskDataArr = new Array();
		for (var i = 0; i < this.TaskInfo.MaxTaskNum; i ++){
			PlayerTaskDataArr.push(null);
		}
		var mLen = playerTask.length;
		for (var i = 0; i < mLen; i ++) {
			var tempTask = AsArray(playerTask[i]);
			var tempTaskType = RuntimeServices.UnboxInt32(tempTask[0]);
			// Records whose type has no task definition are dropped; when two records share a
			// type, the later one takes the slot.
			if (!this.TaskInfo.TaskTypeDict.ContainsKey(tempTaskType)) {
				continue;
			}
			int tempTaskIndex = this.TaskInfo.TaskTypeDict[tempTaskType];
			PlayerTaskDataArr[tempTaskIndex] = tempTask;
		}
	}

	public new virtual bool FreshData() {
		InitUI();
		if (this.TaskInfo == null || PlayerTaskDataArr == null)
			InitPlayerData(null);
		// Page count rounds up: with 12 slots and 5 rows per page, 12 % 5 = 2 adds one page to 12
		// / 5 = 2, giving 3. An empty array still yields one page. NowPageNum is then clamped into
		// 1..MaxPageNum.
		var playerTaskLen = PlayerTaskDataArr.length;
		var tempPageOverNum = playerTaskLen % TaskItemNumMax;
		int tempPageMore;
		if (tempPageOverNum == 0)
			tempPageMore = 0;
		else
			tempPageMore = 1;
		var tempMaxPageNum = playerTaskLen / TaskItemNumMax + tempPageMore;
		if (tempMaxPageNum <= 0)
			tempMaxPageNum = 1;
		if (NowPageNum > tempMaxPageNum)
			NowPageNum = tempMaxPageNum;
		if (NowPageNum < 1)
			NowPageNum = 1;
		MaxPageNum = tempMaxPageNum;
		// With 5 rows per page, page 3 covers indices 10 to 14; with 12 slots only indices 10 and
		// 11 exist, so NowItemNum ends at 2 and rows 3 to 5 are hidden.
		var tempStartItemIndex = (NowPageNum - 1) * TaskItemNumMax;
		var tempEndItemIndex = tempStartItemIndex + TaskItemNumMax;
		var haveNewOne = false;
		var tempHaveNewOne = false;
		NowItemNum = 0;
		for (var i = 1; i <= TaskItemNumMax; i ++) {
			// i is one-based, hence the -1: on page 1, row i = 1 reads index 0.
			var tempItemIndex = tempStartItemIndex - 1 + i;
			if (tempItemIndex >= playerTaskLen) {
				TaskItemList[i - 1].SetData(UIManager, null, null);
			} else {
				tempHaveNewOne = TaskItemList[i - 1].SetData(UIManager, this.TaskInfo.TaskInfoArr[tempItemIndex], AsArray(PlayerTaskDataArr[tempItemIndex]));
				if (tempHaveNewOne)
					haveNewOne = true;
				NowItemNum ++;
			}
		}
		NewEvent = haveNewOne;
		
		UIManager.SetCompValue(string.Empty, NowPageNum + " / " + tempMaxPageNum, true, PageLabel, "UILabel", false);

		return haveNewOne;
	}

	public override void GoGlobal(GameObject button) {
		UIManager.ShowUI("TaskUI", false);
		StartCoroutine(UIManager.MainPageUI.SetData());
		UIManager.ShowUI("MainPageUI", true);
		if (UIManager.TopUI)
			UIManager.TopUI.CheckType(true);
	}

	public override void GetTask(GameObject button) {
		var tempName = button.transform.parent.gameObject.name;
		// Row objects are named "Element 01", "Element 02" and so on, so Substring(7) drops
		// "Element" and keeps " 01"; the result is one-based, and "Element 03" gives row 2 of the page.
		var objNum = (NowPageNum - 1) * TaskItemNumMax + UnityBuiltins.parseInt(tempName.Substring(7)) - 1;
		var tempTaskInfo = this.TaskInfo.TaskInfoArr[objNum];
		var tempTaskData = AsArray(PlayerTaskDataArr[objNum]);
		var tempMaxNum = tempTaskInfo.MaxNum;
		var tempType = tempTaskInfo.Type;
		
		var tempType2 = 12000 + tempType;
		
		var tempNum = 0;
		if (tempTaskData != null)
			tempNum = RuntimeServices.UnboxInt32(tempTaskData[1]);
		// A reward can be claimed only when progress has reached MaxNum and gift data exists for
		// key 12000 + type. This is the same check TaskItem.SetData uses to show the button.
		if (tempNum < tempMaxNum)
			return;
		var tempValueArr = UIManager.PlayerPackData.CheckGiftData(tempType2, true);
		if (tempValueArr == null)
			return;

		// The first element of the gift record is the message id handed to DoDealMessage.
		var mid = RuntimeServices.UnboxInt32(tempValueArr[0]);
		StartCoroutine(DoDealMessage(mid));
	}

	/// <summary>
	/// Deletes the reward message, then fetches messages again, redraws the page and updates the
	/// top bar from PlayerNet's fresh person data. A failed delete and a failed re-fetch show
	/// different error texts.
	/// </summary>
	public override IEnumerator DoDealMessage(int mid) {
		yield return StartCoroutine(UIManager.PlayerNet.DoDelMessage(mid));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS) {
			yield return StartCoroutine(UIManager.PlayerNet.DoGetMessage());
			if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS) {
				FreshData();
				UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
			} else {
				UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_ERROR_GET);
			}
		} else {
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_FRIENDLIST_ERROR_PROCESS);
		}
	}

	/**
	 * 按了PageUp按鍵
	 * @param		button	用來辨識玩家按下了哪個按鈕
	 */
	public override void PageUp(GameObject button){
		//知道玩家上一頁
		if (NowPageNum > 1) {
			// Only moves while above page 1, so NowPageNum never drops below 1 here.
			NowPageNum --;
			FreshData();
		}
	}

	/**
	 * 按了PageDown按鍵
	 * @param		button	用來辨識玩家按下了哪個按鈕
	 */
	public override void PageDown(GameObject button){
		//知道玩家下一頁
		if (NowPageNum < MaxPageNum) {
			// Stops at MaxPageNum, which the last FreshData call computed.
			NowPageNum ++;
			FreshData();
		}
	}
	
	/**
	 * 判斷是否按下
	 * @param		ispressed	按下
	 */
	public override void OnPress(GameObject obj, bool ispressed) {
		// On release, the drag root snaps back into range: a y below 0 becomes 0, and a y above
		// (NowItemNum - DownSetValue) * 110 is set to that limit. For example, 8 rows give (8 -
		// 6.3) * 110 = 187.
		if (!ispressed) {
			var tempDy = obj.transform.localPosition.y;
			if (tempDy < 0) {
				var tempPos = obj.transform.localPosition;
				tempPos.y = 0;
				obj.transform.localPosition = tempPos;
			} else if (tempDy > (NowItemNum - DownSetValue) * 110) {
				var tempPos = obj.transform.localPosition;
				tempPos.y = (NowItemNum - DownSetValue) * 110;
				obj.transform.localPosition = tempPos;
			}
		}
	}
	
	/**
	 * 拖曳Element
	 * @param		delta	移動量
	 */
	public override void OnDrag(GameObject obj, Vector2 delta) {
		// Each drag event pins the drag root to x = 0; delta is not read here.
		var tempMoveX = 0;
		var tempPos = obj.transform.localPosition;
		tempPos.x = tempMoveX;
		obj.transform.localPosition = tempPos;
	}

	public override void BindEvent() {
		if (PageUpButton != null)
			PageUpButton.InitButton(PageUp);
		if (PageDownButton != null)
			PageDownButton.InitButton(PageDown);
	}
	
	/// <summary>
	/// Showing the screen also shows DownUI, while hiding it leaves DownUI as it is.
	/// </summary>
	public override void ShowUI(bool active) {
		InitUI();
		if (active)
			UIManager.ShowUI("DownUI", true);
		CheckUI(active);
	}

	public override void Start() {
		SetObject();
		BindEvent();
	}
	
	[Serializable]
	public class TaskItem {
		public GameObject RootObject;
		public UILabel TaskName;
		public UILabel TaskContent;
		public UILabel TaskNum;
		public UITexture HeadTex;
		public UITexture[] ItemPicTex;
		public UILabel GoldValue;
		public UILabel MoneyValue;
		public UILabel ExpValue;
		public ZALLARELButtonUI BuyBtn;
		private int ItemTexNum = 3;
		private bool bfs;
		
		/**
		 * constructor
		 */
		public TaskItem() {
			// bfs is false on a new instance, so in both constructors ItemTexNum is 3 when the
			// texture array is allocated.
			if(bfs){
			}else{
				ItemTexNum = 3;
				bfs = true;
			}
			ItemPicTex = new UITexture[ItemTexNum];
		}
		
		/**
		 * constructor
		 * @param		UIManager		UIManager
		 * @param		UIObject		UIObject
		 * @param		RootName		RootName
		 */
		public TaskItem(ZALLARELBaseUIManager UIManager, GameObject UIObject, string RootName) {
			if(bfs){
			}else{
				ItemTexNum = 3;
				bfs = true;
			}
			// RootObject is found before SetObject fills the child widgets; SetData toggles it to
			// show or hide the whole row.
			RootObject = UIManager.FindUIObject(UIObject, RootName);
			ItemPicTex = new UITexture[ItemTexNum];
			SetObject(UIObject, RootName, UIManager);
		}
		
		/**
		 * 設定Item實體
		 * @param		UIManager		UIManager
		 * @param		UIObject		UIObject
		 * @param		RootName		RootName
		 */
		public virtual void SetObject(GameObject UIObject, string RootName, ZALLARELBaseUIManager UIManager){
			// Texture slots are looked up as "Item Tex 01" to "Item Tex 03".
			for (var i = 1; i <= ItemTexNum; i++)
				ItemPicTex[i - 1] = (UITexture)(object)UIManager.FindUIComponent(UIObject, RootName + "Item Tex 0" + i, "UITexture");
			TaskName = (UILabel)(object)UIManager.FindUIComponent(UIObject, RootName + "Name Label", "UILabel");
			TaskContent = (UILabel)(object)UIManager.FindUIComponent(UIObject, RootName + "Content Label", "UILabel");
			TaskNum = (UILabel)(object)UIManager.FindUIComponent(UIObject, RootName + "Num Label", "UILabel");
			HeadTex = (UITexture)(object)UIManager.FindUIComponent(UIObject, RootName + "Head Tex", "UITexture");

			MoneyValue = (UILabel)(object)UIManager.FindUIComponent(UIObject, RootName + "Money Value Label", "UILabel");
			GoldValue = (UILabel)(object)UIManager.FindUIComponent(UIObject, RootName + "Gold Value Label", "UILabel");
			ExpValue = (UILabel)(object)UIManager.FindUIComponent(UIObject, RootName + "Exp Value Label", "UILabel");
			if (BuyBtn == null)
				BuyBtn = new ZALLARELButtonUI(UIManager, UIObject, RootName + "Buy Btn");
			// The buy button starts with no callback; the owning screen attaches one later through
			// InitButton.
			BuyBtn.InitButton(null);
		}
		
		/**
		 * 初始化按鈕
		 * @param		onClickFunc		按鍵迴呼函數
		 */
		public virtual bool InitButton(ZALLARELBaseUI.funcOnClick onClickFunc) {
			// Wraps the callback for the buy button. The return value is false in every case.
			if (BuyBtn != null)
				BuyBtn.InitButton(new CompilerGenerated.mv(onClickFunc));
            return false;
		}
		
		/**
		 * 設定Item資料
		 * @param		UIManager		UIManager
		 * @param		task			任務資料
		 * @param		nowTaskArr		玩家目前任務進度
		 */
		public virtual bool SetData(ZALLARELBaseUIManager UIManager,  TaskInfo task, Array nowTaskArr){
			// A null task hides the row and counts as no reward.
			if (task == null) {
				RootObject.SetActive(false);
				return false;
			} else {
				RootObject.SetActive(true);
				var nowTaskNum = 0;
				if (nowTaskArr != null)
					nowTaskNum = RuntimeServices.UnboxInt32(nowTaskArr[1]);
				var headStr = task.HeadStr;
				var contentStr = task.ContentStr;
				var money = task.Money;
				var gold = task.Gold;
				var exp = task.Exp;
				var maxNum = task.MaxNum;
				var penPrice = 2;
				// Reads the first ItemTexNum card ids, so task.CardIDArr must hold at least that
				// many entries.
				for (var i = 0; i < ItemTexNum; i ++) {
					var tempCardID = task.CardIDArr[i];
					UIManager.SetUICardTex(ItemPicTex[i], tempCardID, penPrice);
				}
				Texture2D mtex2d = null;
				
				// A Pic index outside HeadPicArr leaves the head texture null instead of throwing.
				if(task.Pic > -1 && task.Pic < UIManager.PlayerPackData.TaskInfoManager.HeadPicArr.Length)
					mtex2d = UIManager.PlayerPackData.TaskInfoManager.HeadPicArr[task.Pic];

				UIManager.SetCompValue(null, mtex2d, "Texture2D", HeadTex, "UITexture", true);
				UIManager.SetCompValue(string.Empty, headStr, true, TaskName, "UILabel", true);
				UIManager.SetCompValue(string.Empty, contentStr, true, TaskContent, "UILabel", true);
				UIManager.SetCompValue(string.Empty, nowTaskNum + " / " + maxNum, true, TaskNum, "UILabel", true);
				
				var haveGift = false;
				// The buy button appears only when progress has reached maxNum and gift data
				// exists for 12000 + type.
				if (nowTaskNum >= maxNum) {
					var xType = task.Type;
					var type = 12000 + xType;
					var tempValueArr = UIManager.PlayerPackData.CheckGiftData(type, true);
					BuyBtn.SetActive(tempValueArr != null);
					haveGift = tempValueArr != null;
				} else {
					BuyBtn.SetActive(false);
					haveGift = false;
				}

				UIManager.SetCompValue(string.Empty, money, true, MoneyValue, "UILabel", true);
				UIManager.SetCompValue(string.Empty, gold, true, GoldValue, "UILabel", true);
				UIManager.SetCompValue(string.Empty, exp, true, ExpValue, "UILabel", true);
				// FreshData combines this result across the page's rows into NewEvent.
				return haveGift;
			}
		}
	}
}
