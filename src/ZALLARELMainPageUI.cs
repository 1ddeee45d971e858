/*
 * Drives the main page screen: it looks up its widgets once by path under the top UI object, wires
 * each button to a handler, and on each SetData pass fills the login counter, card and skill
 * counts, the power value and an optional news panel. Most handlers hide this page, have UIManager
 * create the target screen with InvokeUI, fill it with SetData and show it. The WebView region
 * opens a UniWebView, turns its "move" messages into _moveVector and tears the view down on
 * "close". Start runs the lookup and binding only once, guarded by ObjectSet.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZALLARELMainPageUI : ZALLARELBaseUI
{
	public string	UIObjectName = "MainPage UI";
	
	[System.NonSerialized]
	public ZALLARELButtonUI					EnterWorldButton	= null;
	[System.NonSerialized]
	public ZALLARELButtonUI					GambleButton	= null;
	[System.NonSerialized]
	public ZALLARELButtonUI					TaskButton	= null;
	[System.NonSerialized]
	public ZALLARELButtonUI					FriendButton = null;
	[System.NonSerialized]
	public ZALLARELButtonUI 				MailButton = null;
	[System.NonSerialized]
	public ZALLARELButtonUI					ArenaButton	= null;
	[System.NonSerialized]
	public ZALLARELButtonUI					CombineButton = null;
	[System.NonSerialized]
	public ZALLARELButtonUI					FunctionButton	= null;
	[System.NonSerialized]
	public ZALLARELButtonUI					ChargeButton = null;
	[System.NonSerialized]
	public ZALLARELButtonUI					BagButton = null;
	[System.NonSerialized]
	public ZALLARELButtonUI					NoticeButton = null;
	
	[System.NonSerialized]
	public GameObject					MoreObject	= null;
	[System.NonSerialized]
	public ZALLARELButtonUI					MoreButton	= null;
	
	[System.NonSerialized]
	public GameObject					ContentObject = null;
	[System.NonSerialized]
	public ZALLARELButtonUI					SphereButton = null;
	[System.NonSerialized]
	public UILabel						InfoHeadLabel = null;
	[System.NonSerialized]
	public UILabel						InfoContentLabel = null;
	[System.NonSerialized]
	public ZALLARELButtonUI					CloseInfoButton = null;
	
	[System.NonSerialized]
	public HelpDataInfo					HelpInfoManager = null;
	
	[System.NonSerialized]
	public UILabel						PowerLabel	= null;
	
	[System.NonSerialized]
	public UILabel						CardMaxLabel = null;
	[System.NonSerialized]
	public UILabel						SkillMaxLabel = null;
	
	[System.NonSerialized]
	public UILabel						ShowLogon = null;
	
	/// <summary>
	/// Set after the news text is first shown, so later SetData passes keep the news panel hidden
	/// until GoNotice opens it again.
	/// </summary>
	public bool 						FirstNews = false;
	
	/// <summary>
	/// Resolves every widget by its path under UIObject. Each field is looked up only while it is
	/// still null, except the two info labels, which are found again on every call. The UI is made
	/// visible for the lookups and hidden again at the end.
	/// </summary>
	private void SetObject()
	{
		if(UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if(UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		string str = "MainPage Panel/";
		PanelName = str;
		if(PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, str);
		// Paths nest: the news panel sits under "MainPage Panel/Content/", the main buttons under
		// "MainPage Panel/Control/", and the Function and Activities buttons one level deeper in
		// "Control/Content/".
		string contentStr = str + "Content/";
		if(ContentObject == null)
			ContentObject = UIManager.FindUIObject(UIObject, contentStr);
		if(SphereButton == null)
			SphereButton = new ZALLARELButtonUI(UIManager, UIObject, str + "Background/Sphere Back");
		InfoHeadLabel = (UILabel)UIManager.FindUIComponent(UIObject, contentStr + "Info Head Label", "UILabel");
		InfoContentLabel = (UILabel)UIManager.FindUIComponent(UIObject, contentStr + "Info Content Label", "UILabel");
		
		if(CloseInfoButton == null)
			CloseInfoButton = new ZALLARELButtonUI(UIManager, UIObject, contentStr + "Close Btn");
		
		string controlStr = str + "Control/";
		string functionStr = controlStr + "Content/";
		
		if(EnterWorldButton == null)
			EnterWorldButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Enter World Btn");
		if(GambleButton == null)
			GambleButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Gamble Btn");
		if(TaskButton == null)
			TaskButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Task Btn");
		if(FriendButton == null)
			FriendButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Friend Btn");
		if(MailButton == null)
			MailButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Mailbox Btn");
		if(ArenaButton == null)
			ArenaButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Arena Btn");
		if(BagButton == null)
			BagButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Bag Btn");
		if(CombineButton == null)
			CombineButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Combine Btn");
		if(ChargeButton == null)
			ChargeButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr + "Recharge Btn");
		
		
		if(FunctionButton == null)
			FunctionButton = new ZALLARELButtonUI(UIManager, UIObject, functionStr + "Function Btn");
		if(NoticeButton == null)
			NoticeButton = new ZALLARELButtonUI(UIManager, UIObject, functionStr + "Activities Btn");
		
		// MoreObject is the Control/Content container holding the Function and Activities buttons,
		// so toggling it with the More button shows or hides both.
		if(MoreObject == null)
			MoreObject = UIManager.FindUIObject(UIObject, functionStr);
		if(MoreButton == null)
			MoreButton = new ZALLARELButtonUI(UIManager, UIObject, controlStr +"More Btn");
		
		if(ShowLogon == null)
			ShowLogon = (UILabel)UIManager.FindUIComponent(UIObject, controlStr + "Back/Normal/Back/Show Label", "UILabel");
		
		if(CardMaxLabel == null)
			CardMaxLabel = (UILabel)UIManager.FindUIComponent(UIObject, controlStr + "Personal data/Normal 01/Normal Label 01", "UILabel");
		if(SkillMaxLabel == null)
			SkillMaxLabel = (UILabel)UIManager.FindUIComponent(UIObject, controlStr + "Personal data/Normal 02/Normal Label 02", "UILabel");
		if(PowerLabel == null)
			PowerLabel = (UILabel)UIManager.FindUIComponent(UIObject, controlStr + "Personal data/Normal 03/Normal Label 03", "UILabel");
		
		ShowUI(false);
	}
	
	/// <summary>
	/// Coroutine that refreshes the page. The login label shows the integer in slot 1 of counter
	/// 91, or is empty when that counter is missing. The card and skill labels show the current
	/// count over the maximum taken from PersonDataArr entries 18 and 19; for example, 12 cards
	/// with entry 18 at 50 gives "12/50". The power label shows entry 20.
	/// </summary>
	public new virtual IEnumerator SetData()
	{
		InitUI();
		
		UIManager.CheckUINew("ALL");
		UIManager.BindBackBtn(this, ()=>	GoExit());
		
		//Fresh Logon day
		UnityScript.Lang.Array counterData = UIManager.PlayerPackData.GetCounterData(91);
		string monStr = string.Empty;
		if(counterData != null)
		{
			// Parsing and then reformatting turns the value into a plain integer string; a
			// non-numeric value throws FormatException.
			int mon = System.Int32.Parse("" + counterData[1]);
			monStr = "" + mon + "";
		}
		UIManager.SetCompValue(string.Empty, monStr, true, ShowLogon, "UILabel", true);
		
		//Fresh Card Num/Max
		int maxCardNum = System.Int32.Parse(UIManager.PlayerNet.PersonDataArr[18] + "");
		int maxSkillNum = System.Int32.Parse(UIManager.PlayerNet.PersonDataArr[19] + "");
		int curCardNum = UIManager.PlayerNet.CardArr.length;
		int curSkillNum = UIManager.PlayerNet.SkillArr.length;
		int useCardPower = System.Int32.Parse(UIManager.PlayerNet.PersonDataArr[20] + "");
		
		UIManager.SetCompValue(string.Empty, "" + curCardNum + "/" + maxCardNum, true, CardMaxLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, "" + curSkillNum + "/" + maxSkillNum, true, SkillMaxLabel, "UILabel", true);
		
		UIManager.SetCompValue(string.Empty, "" + useCardPower, true, PowerLabel, "UILabel", true);
		
		// News is shown only when the text is longer than 10 characters and PersonDataArr entry 4
		// is at least 5; a value of 4 keeps the panel hidden whatever the text. Only the first
		// qualifying pass opens it.
		string contentStr = ResManager.GetRes().NewsStr;
		int lv = System.Int32.Parse(UIManager.PlayerNet.PersonDataArr[4] + "");
		if(contentStr != string.Empty && contentStr.Length > 10 && lv >= 5)		//Fresh Now Notice
		{
			ContentObject.SetActive(!FirstNews);			
			if(!FirstNews)
			{			
				UIManager.SetCompValue(string.Empty, contentStr, true, InfoContentLabel, "UILabel", true);
				FirstNews = true;
			}
		}
		else
			ContentObject.SetActive(false);
		
		// Waits one frame before collapsing the More container, so it starts closed after each
		// refresh.
		yield return null;
		
		MoreObject.SetActive(false);
		yield break;
	}
	
	/// <summary>
	/// Tapping the background sphere behaves like the Enter World button.
	/// </summary>
	public override void ClickSphere(GameObject button)
	{
		GoWorld(null);
	}
	
	/// <summary>
	/// Bound to the back button in SetData; it opens the exit dialog rather than leaving the page
	/// directly.
	/// </summary>
	public override void GoExit()
	{
		UIManager.InvokeUI("ExitUI");
		UIManager.ExitUI.ShowUI(true);
	}
	
	/// <summary>
	/// UseStageMap picks the destination. WorldGlobalUI is created, filled and then shown, while
	/// StageGlobalUI is shown first and filled afterwards, with no InvokeUI call.
	/// </summary>
	public override void GoWorld(GameObject button)
	{
		UIManager.ShowUI("MainPageUI", false);
		
		if(!UIManager.UseStageMap)
		{
			UIManager.InvokeUI("WorldGlobalUI");
			UIManager.WorldGlobalUI.SetData();
			UIManager.ShowUI("WorldGlobalUI", true);
		}
		else
		{			
			UIManager.ShowUI("StageGlobalUI", true);
			UIManager.StageGlobalUI.SetData();
		}
	}
	
	public override void GoGamble(GameObject button)
	{
		UIManager.ShowUI("MainPageUI", false);
		
		UIManager.InvokeUI("GambleUI");
		UIManager.GambleUI.SetData();
		UIManager.ShowUI("GambleUI", true);
	}
	
	public override void GoTask(GameObject button)
	{
		UIManager.ShowUI("MainPageUI", false);
		
		UIManager.InvokeUI("TaskUI");
		UIManager.TaskUI.SetData();
		UIManager.ShowUI("TaskUI", true);
	}
	
	public override void GoFriend(GameObject button)
	{
		UIManager.ShowUI("MainPageUI", false);
		
		UIManager.InvokeUI("FriendListUI");
		UIManager.FriendListUI.SetData();
		UIManager.ShowUI("FriendListUI", true);
	}
	
	public override void GoMail(GameObject button)
	{
		UIManager.ShowUI("MainPageUI", false);
		
		UIManager.InvokeUI("MailUI");
		UIManager.MailUI.SetData();
		UIManager.ShowUI("MailUI", true);
	}
	
	/// <summary>
	/// Unlike most Go handlers, this one neither hides the main page nor shows ArenaUI here. It
	/// creates ArenaUI, stops if CheckAction("Battle", 4) fails, and otherwise runs ArenaUI.SetData
	/// as a coroutine on this component.
	/// </summary>
	public override void GoArena(GameObject button)
	{
		UIManager.InvokeUI("ArenaUI");
		if(!UIManager.CheckAction("Battle", 4))
			return;
		StartCoroutine(UIManager.ArenaUI.SetData());
	}
	
	/// <summary>
	/// CombineUI opens over the main page, which stays visible.
	/// </summary>
	public override void GoCombine(GameObject button)
	{
		UIManager.InvokeUI("CombineUI");
		UIManager.CombineUI.SetData();
		UIManager.ShowUI("CombineUI", true);
	}
	
	public override void GoFunctoin(GameObject button)
	{
		UIManager.InvokeUI("SetUI");
		UIManager.SetUI.ShowSet();
	}
	
	public override void CloseInfo(GameObject button)
	{
		ContentObject.SetActive(false);
	}
	
	/// <summary>
	/// Reopens the news panel with the current news text regardless of FirstNews, level or text
	/// length.
	/// </summary>
	public override void GoNotice(GameObject button)
	{
		
		string contentStr = ResManager.GetRes().NewsStr;
		UIManager.SetCompValue(string.Empty, contentStr, true, InfoContentLabel, "UILabel", true);
		ContentObject.SetActive(true);
	}
	
	/// <summary>
	/// Buttons whose lookup returned null are skipped.
	/// </summary>
	private void BindEvent()
	{
		if(EnterWorldButton != null)
			EnterWorldButton.InitButton(GoWorld);
		if(GambleButton != null)
			GambleButton.InitButton(GoGamble);
		if(TaskButton != null)
			TaskButton.InitButton(GoTask);
		if(SphereButton != null)
			SphereButton.InitButton(ClickSphere);
		if(FriendButton != null)
			FriendButton.InitButton(GoFriend);
		if(MailButton != null)
			MailButton.InitButton(GoMail);
		if(ArenaButton != null)
			ArenaButton.InitButton(GoArena);
		if(CombineButton != null)
			CombineButton.InitButton(GoCombine);
		if(BagButton != null)
			BagButton.InitButton(GoBag);
		if(FunctionButton != null)
			FunctionButton.InitButton(GoFunctoin);
		if(NoticeButton != null)
			NoticeButton.InitButton(GoNotice);
		if(CloseInfoButton != null)
			CloseInfoButton.InitButton(CloseInfo);
		if(ChargeButton != null)
			ChargeButton.InitButton(GoCharge);
		
		if(MoreButton != null)
			MoreButton.InitButton(ShowMore);
	}
	
	/// <summary>
	/// Activating the page also shows DownUI; hiding it leaves DownUI as it is.
	/// </summary>
	public override void ShowUI(bool active)
	{
		InitUI();
		if(active)
			UIManager.ShowUI("DownUI", true);
		CheckUI(active);
	}
	
	/// <summary>
	/// Toggles the More container; does nothing when MoreObject is missing.
	/// </summary>
	public override void ShowMore(GameObject button)
	{
		if(MoreObject)
		{
			bool active = MoreObject.activeSelf;
			MoreObject.SetActive(!active);
		}
	}
	
	public override void GoCharge(GameObject button)
	{
		UIManager.InvokeUI("VIPUI");
		UIManager.VIPUI.ShowChargeUI(true);
	}
	
	/// <summary>
	/// PropUI is shown before SetData fills it, the reverse of the order used for most other
	/// screens.
	/// </summary>
	public override void GoBag(GameObject button)
	{
		UIManager.ShowUI("MainPageUI", false);
		
		UIManager.InvokeUI("PropUI");
		UIManager.ShowUI("PropUI", true);
		UIManager.PropUI.SetData();
	}
	
	#region WebView
	[System.NonSerialized]
    public string _errorMessage;
	[System.NonSerialized]
    public UniWebView _webView;
	[System.NonSerialized]
	public GameObject _cube;

    /// <summary>
    /// Reuses a UniWebView already on this GameObject. Handlers are subscribed only when the
    /// component is created, so repeated calls do not add duplicate subscriptions. Each call clears
    /// the previous error message before showing the view.
    /// </summary>
    public override void OpenWebUrl(string url)
	{
        _webView = GetComponent<UniWebView>();
        if (_webView == null)
		{
            _webView = gameObject.AddComponent<UniWebView>();
			
			_webView.OnReceivedMessage += OnReceivedMessage;
			_webView.OnLoadComplete += OnLoadComplete;
			_webView.OnWebViewShouldClose += OnWebViewShouldClose;
			_webView.OnEvalJavaScriptFinished += OnEvalJavaScriptFinished;
            _webView.InsetsForScreenOreitation += InsetsForScreenOreitation;            
        }
		_webView.zoomEnable = true;
		_webView.SetUseWideViewPort(true);
		
		_webView.url = url;        
        
		_webView.Load();
        _webView.HideToolBar(true);
        _errorMessage = null;
        _webView.Show();
	}
	
    /// <summary>
    /// On failure the view is left as it was, and the error text is kept in _errorMessage.
    /// </summary>
    public override void OnLoadComplete(UniWebView webView, bool success, string errorMessage) {
        if (success)
		{
            webView.Show();
        }
		else {
            Debug.Log("Something wrong in webview loading: " + errorMessage);
            _errorMessage = errorMessage;
        }
    }

    public override void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
	{        
        Debug.Log(message.rawMessage);
        // A "move" message builds a unit vector from its direction (up and down on the z axis,
        // left and right on x), scales it by an integer distance and stores it in _moveVector; for
        // example, direction=left and distance=3 gives (-3, 0, 0). An unknown direction gives
        // zero, and an unparsable distance leaves the unit vector unscaled.
        if (string.Equals(message.path, "move"))
		{
			Vector3 moveVct = Vector3.zero;
			if(string.Equals(message.args["direction"], "up"))
				moveVct = new Vector3(0, 0, 1);
			else if(string.Equals(message.args["direction"], "down"))
				moveVct = new Vector3(0, 0, -1);
			else if(string.Equals(message.args["direction"], "left"))
				moveVct = new Vector3(-1, 0, 0);
			else if(string.Equals(message.args["direction"], "right"))
				moveVct = new Vector3(1, 0, 0);
			
			int dist = 0;
			if(int.TryParse(message.args["distance"], out dist))
				moveVct *= dist;
			
			_moveVector = moveVct;
		}
		else if (string.Equals(message.path, "add"))
		{
			// The "add" path is accepted and ignored.
			return;
		}
        else if (string.Equals(message.path, "close"))
		{
            // Unity's Destroy takes effect at the end of the frame, so the handlers can still be
            // unsubscribed afterwards. Clearing _webView lets OpenWebUrl in a later frame add a
            // fresh component.
            webView.Hide();
            Destroy(webView);
			
			webView.OnReceivedMessage -= OnReceivedMessage;
			webView.OnLoadComplete -= OnLoadComplete;
			webView.OnWebViewShouldClose -= OnWebViewShouldClose;
			webView.OnEvalJavaScriptFinished -= OnEvalJavaScriptFinished;
            webView.InsetsForScreenOreitation -= InsetsForScreenOreitation;
			
            _webView = null;
        }
    }

    public override void OnEvalJavaScriptFinished(UniWebView webView, string result) {
        Debug.Log("js result: " + result);
    }

    /// <summary>
    /// Allows closing only for the view this page opened, and drops its reference so OpenWebUrl
    /// fetches or creates one again.
    /// </summary>
    public override bool OnWebViewShouldClose(UniWebView webView) {
        if (webView == _webView) {
            _webView = null;
            return true;
        }
        return false;
    }

    public override UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
	{
        int bottom = 5;
        if (orientation == UniWebViewOrientation.Portrait)
            return new UniWebViewEdgeInsets(5, 5, bottom, 5);
        else
            return new UniWebViewEdgeInsets(5, 5, bottom, 5);
    }
	
	[System.NonSerialized]
	public Vector3 _moveVector;
	/// <summary>
	/// Clears any pending move. Only when first is true does it call the page's sample function
	/// with the time; for example, time 2.5 runs sample(2.5). _webView must already be set by
	/// OpenWebUrl for that call.
	/// </summary>
	public override void ShowAlertInWebview(float time, bool first)
	{
		_moveVector = Vector3.zero;
		if(first)
			_webView.EvaluatingJavaScript("sample("+time+")");   
    }
    #endregion WebView
	
	/// <summary>
	/// Guards Start so lookups and button binding run once per instance.
	/// </summary>
	public bool ObjectSet = false;
	
	public override void Start()
	{
		if(!ObjectSet)
		{
			SetObject();
			BindEvent();
			ObjectSet = true;
		}
	}
}
