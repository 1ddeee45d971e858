/*
 * Drives the bottom navigation bar, a two-page strip of buttons that opens the game's main
 * screens. Start calls SetObject, which resolves the panel, both pages and each button wrapper
 * under the "Down Panel/" hierarchy, then BindEvent, which wires each button to a Go handler. More
 * and Back flip between page 1 and page 2. The other handlers work through the shared UIManager:
 * they close the card screens, often the main screens too, prepare the target screen with SetData,
 * and show it, usually together with TopUI.
 */
using System;

using UnityEngine;

[Serializable]
public class ZALLARELDownUI : ZALLARELBaseUI
{
	public	string			UIObjectName = "Down UI";
	
	public 	GameObject		Page1Object;
	public 	GameObject		Page2Object;
	
	/// <summary>
	/// The button wrappers are not serialized, so they start null and are built in SetObject on
	/// every Start.
	/// </summary>
	[NonSerialized]
	public ZALLARELButtonUI		BookButton;
	[NonSerialized]
	public ZALLARELButtonUI		CardButton;
	[NonSerialized]
	public ZALLARELButtonUI		FriendButton;
	[NonSerialized]
	public ZALLARELButtonUI		MainPageButton;
	[NonSerialized]
	public ZALLARELButtonUI		WorldButton;

	[NonSerialized]
	public ZALLARELButtonUI		CardPackBtn;
	[NonSerialized]
	public ZALLARELButtonUI		MoreButton;
	[NonSerialized]
	public ZALLARELButtonUI		MallButton;
	[NonSerialized]
	public ZALLARELButtonUI		SystemButton;
	[NonSerialized]
	public ZALLARELButtonUI		TowerButton;
	[NonSerialized]
	public ZALLARELButtonUI		BackButton;

	#region Intialize UI

	/// <summary>
	/// Every lookup is skipped when the field is already set. The UI is shown while the children
	/// are resolved and hidden again at the end.
	/// </summary>
	private void SetObject() {
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent(typeof(ZALLARELBaseUIManager)) as ZALLARELBaseUIManager;
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		
		PanelName = "Down Panel/";
		string tAllName = PanelName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, tAllName);
		
		if (Page1Object == null)
			Page1Object = UIManager.FindUIObject(UIObject, tAllName + "Page 1 Content");
		if (Page2Object == null)
			Page2Object = UIManager.FindUIObject(UIObject, tAllName + "Page 2 Content");

		// Both pages are switched on here and stay on after the closing ShowUI(false). The next
		// ShowUI(true) sees them in the same state and narrows the bar to page 1.
		SetPageActive(true, true);
		
		// The paths nest as panel/page/section/button. For example, the main page button resolves
		// to "Down Panel/Page 1 Content/Content/Main Page Btn".
		string tPName1 = tAllName +"Page 1 Content/";
		string tPName2 = tAllName +"Page 2 Content/";
		string tPNameStr1 = tPName1+"Content/";
		string tPNameStr2 = tPName1+"Control/";
		string tPNameStr3 = tPName2+"Content/";
		string tPNameStr4 = tPName2+"Control/";
		
		// Page 1 content
		if (MainPageButton == null)
			MainPageButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr1+ "Main Page Btn");
		if (WorldButton == null)
			WorldButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr1 + "World Btn");
		if (CardButton == null)
			CardButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr1 + "Card Btn");
		if (BookButton == null)
			BookButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr1 + "Book Btn");
		if (TowerButton == null)
			TowerButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr1 + "Tower Btn");
		if (MallButton == null)
			MallButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr1 + "Mall Btn");
		if (CardPackBtn == null)
			CardPackBtn = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr1 + "CardPack Btn");
		
		// Page 1 Control
		if (MoreButton == null)
			MoreButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr2 + "More Btn");

		// Page 2 content	
		if (FriendButton == null)
			FriendButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr3 + "Friend Btn");
		if (SystemButton == null)
			SystemButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr3 + "System Btn");

		// Page 2 Control	
		if (BackButton == null)
			BackButton = new ZALLARELButtonUI(UIManager, UIObject, tPNameStr4 + "Back Btn");

		UIManager.InitSceneUI(UIObject);
		
		ShowUI(false);
	}

	/// <summary>
	/// The GameObject bool test skips a page that was never found. SetActive is only called when
	/// the hierarchy state differs from the requested one.
	/// </summary>
	public override void SetPageActive(bool page1, bool page2)
	{
		if (Page1Object && Page1Object.activeInHierarchy != page1)
			Page1Object.SetActive(page1);
		if (Page2Object && Page2Object.activeInHierarchy != page2)
			Page2Object.SetActive(page2);		
	}
	
	public override void GoBack(GameObject button) {
		SetPageActive(true, false);
	}

	public override void GoMore(GameObject button) {
		SetPageActive(false, true);
	}	

	/// <summary>
	/// MainPageUI.SetData runs as a coroutine on this component, so it may still be filling data
	/// after the screen is shown. The TopUI check only runs when TopUI exists.
	/// </summary>
	public override void GoMainPage(GameObject button) {
		UIManager.CloseAllCardUI();
		UIManager.CloseAllMainUI();
		StartCoroutine(UIManager.MainPageUI.SetData());
		UIManager.ShowUI("MainPageUI", true);
		UIManager.ShowUI("TopUI", true);

		if (UIManager.TopUI)
			UIManager.TopUI.CheckType(true);
	}

	/// <summary>
	/// UseStageMap picks between the world screen and the stage map. Only the world branch calls
	/// InvokeUI first. The stage branch shows the screen before setting its data.
	/// </summary>
	public override void GoWorld(GameObject button) {
		UIManager.CloseAllCardUI();
		UIManager.CloseAllMainUI();
		if (UIManager.UseStageMap == false) {
			UIManager.InvokeUI("WorldGlobalUI");
			UIManager.WorldGlobalUI.SetData();
			UIManager.ShowUI("WorldGlobalUI", true);
		}
		else {
			UIManager.ShowUI("StageGlobalUI", true);
			UIManager.StageGlobalUI.SetData();
		}
		UIManager.ShowUI("TopUI", true);
	}

	/// <summary>
	/// The TopUI back button's current screen and callback are read before PositionUI opens. They
	/// are then handed to PositionUI.SetData, which lets it return there. Main screens are not
	/// closed here.
	/// </summary>
	public override void GoCard(GameObject button) {
		UIManager.CloseAllCardUI();
		ZALLARELButtonUI tButton = UIManager.TopUI.BackButton;
		ZALLARELBaseUI tUI = tButton.GetNowUI();
		var tFunc = tButton.GetNowFunc();
		UIManager.InvokeUI("PositionUI");
		UIManager.PositionUI.SetData(true, tUI, tFunc);
		UIManager.ShowUI("PositionUI", true);
		UIManager.ShowUI("DownUI", true);
		UIManager.ShowUI("TopUI", true);
	}

	/// <summary>
	/// Only the card screens are closed, and neither TopUI nor the bar itself is shown again.
	/// </summary>
	public override void GoCardPack(GameObject button) {
		UIManager.CloseAllCardUI();
		UIManager.InvokeUI("CardPackUI");
		UIManager.CardPackUI.SetData();
		UIManager.ShowUI("CardPackUI", true);
	}

	public override void GoBook(GameObject button) {
		UIManager.CloseAllCardUI();
		UIManager.InvokeUI("CardBookUI");
		UIManager.CardBookUI.SetData(0,0);
		UIManager.ShowUI("CardBookUI", true);
		UIManager.ShowUI("DownUI", true);
		UIManager.ShowUI("TopUI", true);
	}

	public override void GoFriend(GameObject button) {
		UIManager.CloseAllCardUI();
		UIManager.CloseAllMainUI();
		UIManager.InvokeUI("FriendListUI");
		UIManager.FriendListUI.SetData();
		UIManager.ShowUI("FriendListUI", true);
		UIManager.ShowUI("TopUI", true);
	}
	public override void GoTower(GameObject button) {
		UIManager.CloseAllCardUI();
		UIManager.CloseAllMainUI();
		UIManager.InvokeUI("TDMainUI");
		UIManager.TDMainUI.SetData();
		UIManager.ShowUI("TDMainUI", true);
		UIManager.ShowUI("TopUI", true);
	}
	public override void GoMall(GameObject button) {
		UIManager.CloseAllCardUI();
		UIManager.CloseAllMainUI();
		UIManager.InvokeUI("ShopUI");
		UIManager.ShopUI.SetData();
		UIManager.ShowUI("ShopUI", true);
		UIManager.ShowUI("TopUI", true);
	}

	/// <summary>
	/// If CheckAction("Battle", 4) fails, nothing changes. Otherwise ArenaUI is invoked and its
	/// SetData coroutine started; no ShowUI call is made here.
	/// </summary>
	public override void GoSystem(GameObject button) {
		if (!UIManager.CheckAction("Battle", 4)) return;
		UIManager.CloseAllCardUI();
		UIManager.InvokeUI("ArenaUI");
		StartCoroutine(UIManager.ArenaUI.SetData());
	}
	#endregion

	#region Event

	/// <summary>
	/// SetObject must run first, because it creates every button wrapper used here.
	/// </summary>
	private void BindEvent()
	{
		BackButton.InitButton(GoBack);
		MoreButton.InitButton(GoMore);
		MainPageButton.InitButton(GoMainPage);
		WorldButton.InitButton(GoWorld);
		CardButton.InitButton(GoCard);
		BookButton.InitButton(GoBook);
		FriendButton.InitButton(GoFriend);
		CardPackBtn.InitButton(GoCardPack);
		TowerButton.InitButton(GoTower);
		MallButton.InitButton(GoMall);
		SystemButton.InitButton(GoSystem);
	}
	#endregion

	#region Public Api

	/// <summary>
	/// The visibility from before CheckUI starts decides the page reset. When showing, page 1 is
	/// selected if the bar was hidden, or if both pages share a state. Example: after SetObject
	/// both pages are active, so the next ShowUI(true) sets page 1 on and page 2 off.
	/// </summary>
	public override void ShowUI(bool active) {
		InitUI();
		bool tIsActive = false;
		if (UIObject)
			tIsActive = UIObject.activeInHierarchy;
		StartCoroutine(CheckUI(active, false));
		if (UIObject) {
			if (tIsActive == false || (Page1Object && Page2Object && Page1Object.activeInHierarchy == Page2Object.activeInHierarchy))
				if (active) SetPageActive(true, false);
		}
	}

	#endregion
	
	#region Caution

	/// <summary>
	/// Objects must be resolved before events are bound.
	/// </summary>
	public override void Start()
	{
		SetObject();
		BindEvent();
	}

	#endregion
}
