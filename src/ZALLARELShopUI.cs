/*
 * Runs a paged shop screen. Start finds the panel's widgets, wires drag and press on the content
 * area, and binds the buttons. SetData returns to page one and calls FreshData. FreshData works
 * out the page count from the shop's item index array, clamps the current page, and fills or
 * blanks each slot. Page buttons or a drag change the page and refresh it. A buy click maps the
 * slot's object name back to an item, checks the player's balance, then runs the network purchase
 * coroutine and refreshes on success.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class ZALLARELShopUI : ZALLARELBaseUI
{
	public string UIObjectName = "Shop UI";
	// 商店道具顯示數
	public int ShopItemNumMax = 5;
	// 商店道具UI
	[NonSerialized]
	public ShopItem[] ShopItemList;

	[NonSerialized]
	public GameObject PageObject;
	[NonSerialized]
	public ZALLARELButtonUI PageUpButton;
	[NonSerialized]
	public ZALLARELButtonUI PageDownButton;
	[NonSerialized]
	public UILabel PageLabel;

	// 前往賭場按鈕物件描述
	[NonSerialized]
	public ZALLARELButtonUI GoGambleButton;

	// 商店道具資料
	public ShopItemInfo ShopInfo = null;

	// 目前商店頁面
	[NonSerialized]
	public int NowPageNum = 1;

	// 商店道具頁面數
	[NonSerialized]
	public int MaxPageNum = 1;

	[NonSerialized]
	public ZALLARELButtonUI ChargeButton;
	
	// Drag
	public Vector2 DragPosition = new Vector2();
	
	// 結果
	public override void SetResult(UnityScript.Lang.Array rdArr) { }
	
	// 設定資料
	public override void SetData()
	{
		InitUI();

		// Reset before FreshData so every opening of the shop starts on the first page.
		NowPageNum = 1;
		UIManager.BindBackBtn(this, GoHide);

		FreshData();
	}

	// 離開
	public override void GoHide(GameObject button)
	{
		UIManager.ShowUI("ShopUI", false);
		StartCoroutine(UIManager.MainPageUI.SetData());

		UIManager.ShowUI("MainPageUI", true);

		// 顯示或隱藏TOPUI資料
		if (UIManager.TopUI) UIManager.TopUI.CheckType(true);
	}
	
	// 設置物件
	private void SetObject()
	{
		if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if (UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);

		ShowUI(true);
		
		// 視窗
		PanelName = "Shop UI Panel/";
		if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, PanelName);

		if (GoGambleButton == null) GoGambleButton = new ZALLARELButtonUI(UIManager, UIObject, PanelName + "Background/Shop Btn Tex_2");

		// 商店
		string sname = PanelName + "Content/";
		string contname = PanelName + "Control/";

		GameObject Background = UIManager.FindUIObject(UIObject, sname);

		// 事件-拉扯
		UIEventListener.Get(Background).onDrag = OnDrag;
		UIEventListener.Get(Background).onPress = OnPress;
		
		// The array is rebuilt on each call, with ShopItemNumMax slots. Slot i binds to child
		// "Element 0i/", so the default 5 gives Element 01 to Element 05, which OnBuy depends on
		// when it parses the name.
		ShopItemList = new ShopItem[ShopItemNumMax];

		// 商品
		for (int i = 1; i <= ShopItemNumMax; i++)
			ShopItemList[i - 1] = new ShopItem(UIManager, UIObject, sname + "Element 0" + i + "/");

		string spname = contname + "Page/";
		if (PageObject == null) PageObject = UIManager.FindUIObject(UIObject, spname);
		if (PageUpButton == null) PageUpButton = new ZALLARELButtonUI(UIManager, UIObject, spname + "Up Btn");
		if (PageDownButton == null) PageDownButton = new ZALLARELButtonUI(UIManager, UIObject, spname + "Down Btn");
		if (PageLabel == null) PageLabel = (UILabel)UIManager.FindUIComponent(UIObject, spname + "Page Label", "UILabel");
		
		ChargeButton = new ZALLARELButtonUI(UIManager, UIObject, PanelName + "Recharge Btn");

		ShowUI(false);
	}
	
	// 更新
	public override void FreshData()
	{
		// 商店資料初始化
		if (ShopInfo == null) ShopInfo = MallData.GetShopData();
		
		Array ShopItemArr = (Array)ShopInfo.ShopItemNumArr;

		int ArrL = ShopItemArr.Length;
		// Page count is the ceiling of ArrL / ShopItemNumMax, at least 1. For 12 items at 5 per
		// page: 12 % 5 = 2 gives a partial page of 1, 12 / 5 = 2, so PageL = 3. For 0 items it
		// becomes 1.
		int PageL = ArrL % ShopItemNumMax;
		if (PageL == 0) PageL = 0; else PageL = 1;
		PageL = ArrL / ShopItemNumMax + PageL;
		if (PageL <= 0) PageL = 1;

		// Clamping keeps the page valid if the item list shrank since it was last shown.
		if (NowPageNum > PageL) NowPageNum = PageL;
		if (NowPageNum < 1) NowPageNum = 1;

		MaxPageNum = PageL;

		int TempPageNum = (NowPageNum - 1) * ShopItemNumMax;
		ShopItemContent tempshopinfo = null;
		for (int i = 1; i <= ShopItemNumMax; i++)
		{
			// tn is the slot's position in ShopItemArr. On page 3 with 5 per page, slot 1 gives (3
			// - 1) * 5 - 1 + 1 = 10.
			int tn = TempPageNum - 1 + i;
			if (tn >= ArrL) { ShopItemList[i - 1].SetData(UIManager, null, null, string.Empty, -1); continue; }
			int tc = (int)ShopItemArr.GetValue(tn);
			// An entry is shown only if it indexes ShopItemContentArr below MaxShopItemNum;
			// otherwise the slot is blanked like an empty one.
			if (tc < 0 || tc >= ShopInfo.MaxShopItemNum) { ShopItemList[i - 1].SetData(UIManager, null, null, string.Empty, -1); continue; }

			tempshopinfo = ShopInfo.ShopItemContentArr[tc];

			// 載入圖片
			int picid = tempshopinfo.ItemPicID;
			Texture2D picobj = null;
			// A picture id outside ItemPicArr leaves the slot with a null texture.
			if (picid >= 0 && picid < ShopInfo.ItemPicArr.Length) picobj = ShopInfo.ItemPicArr[picid];

			ShopItemList[i - 1].SetData(UIManager, tempshopinfo, picobj, "SHOP", tn);
		}

		// Label reads current over total, such as "3 / 3".
		UIManager.SetCompValue(string.Empty, string.Empty + NowPageNum + " / " + PageL, true, PageLabel, "UILabel", false);
	}

	// 上一頁
	public override void PageUp(GameObject button)
	{
		// At the first page nothing happens and no refresh is done.
		if (NowPageNum > 1)
		{
			NowPageNum--;
			FreshData();
		}
	}

	// 下一頁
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
			float mw = 100;
			float mh = 100;
			float xx = DragPosition.x;
			float yy = DragPosition.y;
			// On release, a drag of more than 50 units up or left goes to the next page, and one
			// down or right goes to the previous page. The next-page test runs first, so (60
			// right, 60 up) turns to the next page.
			if (yy > mh / 2 || -xx > mw / 2) PageDown(null);
			else if (-yy > mh / 2 || xx > mw / 2) PageUp(null);
		}
		else
		{
			DragPosition.x = 0;
			DragPosition.y = 0;
		}

		// Pins the dragged object back to x = 0, y = 0 so the content area does not move with the
		// finger.
		Vector3 pos = obj.transform.localPosition;
		pos.x = 0;
		obj.transform.localPosition = pos;
		pos = obj.transform.localPosition;
		pos.y = 0;
		obj.transform.localPosition = pos;
	}

	// 拖曳
	public override void OnDrag(GameObject obj, Vector2 delta)
	{
		// Totals every drag delta since the last press, and OnPress reads the total on release.
		DragPosition.x = (DragPosition.x + delta.x);
		DragPosition.y = (DragPosition.y + delta.y);

		Vector3 pos = obj.transform.localPosition;
		pos.x = 0;
		obj.transform.localPosition = pos;
		pos = obj.transform.localPosition;
		pos.y = 0;
		obj.transform.localPosition = pos;
	}

	// 購買
	public override IEnumerator DoShopBuy(int buyid)
	{
		// The purchase is skipped entirely when CheckMaxNum fails.
		if (!UIManager.CheckMaxNum()) yield break;

		// Waits for the network request, then GetPackStat reports its outcome.
		yield return StartCoroutine(UIManager.PlayerNet.DoShopBuy(buyid));

		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			SetResult(null);
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_SHOP_OK_BUY);
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);

			// 更新
			FreshData();
		}
		else
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_SHOP_ERROR_BUY);
		}
	}
	
	// 點擊購買
	public override void OnBuy(GameObject button)
	{
		string buyitem = button.transform.parent.gameObject.name;
		// "Element 0" is nine characters, so "Element 03" yields 3 and slot index 2. On page 2
		// with 5 per page, tp = 5 + 2 = 7.
		int thenum = int.Parse(buyitem.Substring(9)) - 1;
		int tp = (NowPageNum - 1) * ShopItemNumMax + thenum;
		Array ShopItemArr = (Array)ShopInfo.ShopItemNumArr;

		if (tp < 0 || ShopItemArr == null || tp >= ShopItemArr.Length) return;

		int tempc = (int)ShopItemArr.GetValue(tp);

		if (tempc < 0 || tempc >= ShopInfo.MaxShopItemNum) return;

		int BuyID = ShopInfo.ShopItemContentArr[tempc].BuyID;
		// Index 9 is compared as money and 10 as gold. CostType 0 is checked against gold and 1
		// against money, and any other cost type goes straight to purchase.
		int MyMoney = (int)UIManager.PlayerNet.PersonDataArr[9];
		int MyGold = (int)UIManager.PlayerNet.PersonDataArr[10];

		// 判定持有金錢是否足夠
		if (ShopInfo.ShopItemContentArr[tempc].CostType == 0 && ShopInfo.ShopItemContentArr[tempc].Cost > MyGold)
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_SHOP_ERROR_NOGOLD);
		else if (ShopInfo.ShopItemContentArr[tempc].CostType == 1 && ShopInfo.ShopItemContentArr[tempc].Cost > MyMoney)
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_SHOP_ERROR_NOMONEY);
		else StartCoroutine(DoShopBuy(BuyID));
	}
	
	// 前往賭場
	public override void GoGamble(GameObject button)
	{
		// The gamble screen gets its data before it is shown along with the top bar.
		UIManager.ShowUI("ShopUI", false);
		UIManager.GambleUI.SetData();

		UIManager.ShowUI("GambleUI", true);
		UIManager.ShowUI("TopUI", true);
	}

	public override void GoCharge(GameObject button) { UIManager.InvokeUI("VIPUI"); UIManager.VIPUI.ShowChargeUI(true); }

	// 綁定事件
	public override void BindEvent()
	{
		// 按鈕
		if (PageUpButton != null) PageUpButton.InitButton(PageUp);
		if (PageDownButton != null) PageDownButton.InitButton(PageDown);
		if (GoGambleButton != null) GoGambleButton.InitButton(GoGamble);

		// 商店
		for (int i = 1; i <= ShopItemNumMax; i++)
			ShopItemList[i - 1].BuyBtn.InitButton(OnBuy);

		// Bound without a null check because SetObject always creates ChargeButton.
		ChargeButton.InitButton(GoCharge);
	}

	// 顯示/隱藏介面
	public override void ShowUI(bool active)
	{
		InitUI();

		// 顯示DownUI
		if (active) UIManager.ShowUI("DownUI", active);
		// Showing the shop also shows DownUI, and hiding it also hides GambleUI.
		if (!active) UIManager.ShowUI("GambleUI", active);

		CheckUI(active);
	}

	// 初始化
	public override void Start()
	{
		// SetObject must come first, because BindEvent uses ShopItemList and ChargeButton, which
		// it creates.
		SetObject();
		BindEvent();
	}
}
