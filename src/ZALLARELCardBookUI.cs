/*
 * Drives a card book screen with two views: a list of book cards for one area and type, with the
 * player's collection counts and buff percentages, and a detail view of one book entry with its
 * card variants, skills and drop locations. Start looks up the widgets under fixed child paths,
 * binds the buttons, and starts a 0.3 second loop that keeps the area tab drawn above the panel.
 * SetData opens the list view, and FindCard or a card press opens the detail view; both go through
 * FreshData, which picks the window from InfoType. AreaID, TypeID, CardBookInfo and CardIDCheckNum
 * are the shared state every refresh reads, and GoBack steps back from the skill popup to the
 * detail view and then closes the screen.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
using Object = UnityEngine.Object;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ZALLARELCardBookUI : ZALLARELBaseUI
{
	/// <summary>
	/// Captured once in SetObject from the local position of the position marker object, then
	/// handed to the area tab each time SetData runs.
	/// </summary>
	[NonSerialized]
	public Vector3 AreaFuncTabPosition;

	/// <summary>
	/// Hides the base field of the same name; SetObject uses this value to find the top object of
	/// the UI.
	/// </summary>
	public new string UIObjectName = "Card CardBook UI";
	/// <summary>
	/// False means the list window is shown and true means the detail window is shown; FreshData,
	/// GetStat and GoBack all branch on it.
	/// </summary>
	public bool InfoType;
	/// <summary>
	/// Starts at -1 and is set to the Code of the book entry opened in the detail view.
	/// </summary>
	public int InfoCodeID;
	public int AreaID;
	public int TypeID;
	public BookIDInfo CardBookInfo;
	/// <summary>
	/// Index into CardBookInfo.DataIDList of the variant shown large in the detail view; it is
	/// reset to 0 whenever a new entry is opened from the list.
	/// </summary>
	public int CardIDCheckNum;
	public int CardInfoID;
	public CardInfoContent CardInfoDataOnShow;
	/// <summary>
	/// One-based skill slot shown in the skill popup, matching the trailing digit of the skill
	/// button name.
	/// </summary>
	public int OnCheckSkillPos;
	public Array SkillDataArrOnShow;
	public Array PlayerBuff;
	public Array PlayerBuffType;
	public Array PlayerBuffArea;
	public Array PlayerBuffAll;
	[NonSerialized]
	public GameObject AreaFuncTabPositionObject;

	/// <summary>
	/// These maximums size the widget arrays and loops, so each must match the number of numbered
	/// child objects in the scene, or the lookups run past the objects that exist.
	/// </summary>
	public ZALLARELCardBookUI()
	{
		InfoCodeID = -1;
		OnCheckSkillPos = 1;
		BookCardNumMax = 6;
		BookCommonCardNumMax = 16;
		AreaButtonNumMax = 5;
		TypeButtonNumMax = 3;
		BookStarCardNumMax = 6;
		SkillButtonNumMax = 2;
		DropListNumMax = 3;
	}

	[NonSerialized]
	public GameObject MainWindowObject;
	[NonSerialized]
	public GameObject BookContentObject;
	[NonSerialized]
	public GameObject BookCommonContentObject;
	[NonSerialized]
	public ZALLARELCardInfo[] BookCardList;
	[NonSerialized]
	public ZALLARELCardInfo[] BookCommonCardList;
	[NonSerialized]
	public GameObject[] BackObjectList;
	[NonSerialized]
	public UILabel AreaBuffLabel;
	[NonSerialized]
	public UILabel AllBuffLabel;
	[NonSerialized]
	public UILabel[] ClassBuffLabel;
	public int BookCardNumMax;
	public int BookCommonCardNumMax;
	public int AreaButtonNumMax;
	[NonSerialized]
	public GameObject AreaObject;
	[NonSerialized]
	public ZALLARELButtonUI[] AreaButton;
	public int TypeButtonNumMax;
	[NonSerialized]
	public GameObject TypeObject;
	[NonSerialized]
	public ZALLARELButtonUI[] TypeButton;
	[NonSerialized]
	public GameObject InfoWindowObject;
	public int BookStarCardNumMax;
	[NonSerialized]
	public ZALLARELCardInfo[] BookStarCardList;
	[NonSerialized]
	public ZALLARELCardInfo CardShowDataInfo;
	public int SkillButtonNumMax;
	[NonSerialized]
	public ZALLARELButtonUI[] SkillButton;
	[NonSerialized]
	public UITexture[] SkillTex;
	[NonSerialized]
	public UITexture CardTex;
	[NonSerialized]
	public string[] SkillInfoHead;
	[NonSerialized]
	public GameObject SkillInfoObject;
	[NonSerialized]
	public ZALLARELCardInfo SkillShowDataInfo;
	[NonSerialized]
	public ZALLARELButtonUI SkillInfoCloseButton;
	[NonSerialized]
	public UILabel SkillInfoLabel;
	public int DropListNumMax;
	[NonSerialized]
	public DropDirectUI[] DropList;

	/// <summary>
	/// Returns 0 for the list view, 1 for the detail view without the skill popup and 2 when the
	/// skill popup is open over the detail view.
	/// </summary>
	public override int GetStat()
	{
		return !InfoType ? 0 : ((!(SkillInfoObject.activeSelf)) ? 1 : 2);
	}

	/// <summary>
	/// Fields that already hold a reference are kept, but the star card entries and the skill,
	/// texture and drop arrays are rebuilt on every call.
	/// </summary>
	private void SetInfoWindowObject()
	{
		string rootName = PanelName + "Info Window/";
		InfoWindowObject = !(InfoWindowObject == null) ? InfoWindowObject : UIManager.FindUIObject(UIObject, rootName);
		int i = 1;
		BookStarCardList = (!(BookStarCardList == null)) ? BookStarCardList : new ZALLARELCardInfo[BookStarCardNumMax];
		string rootName1 = rootName + "Content/";
		string rootName2 = rootName + "Control/";
		string rootName3 = rootName + "Drop Content/";
		// Child names are "Element 01" to "Element 06"; the press handler later reads the number
		// back out of the name.
		for (i = 1; i <= BookStarCardNumMax; i++)
		{
			BookStarCardList[i - 1] = new ZALLARELCardInfo(UIManager, UIObject, rootName2 + "Element 0" + i, 2);
			BookStarCardList[i - 1].BindEvent(StarCardOnPress, null);
		}
		CardShowDataInfo = (!(CardShowDataInfo == null)) ? CardShowDataInfo : new ZALLARELCardInfo(UIManager, UIObject, rootName1 + "Card Info", 0);
		CardTex = ((!(CardTex == null)) ? CardTex : ((UITexture)UIManager.FindUIComponent(UIObject, rootName1 + "Card Tex Clip/Card Tex", "UITexture")));
		SkillButton = new ZALLARELButtonUI[SkillButtonNumMax];
		SkillTex = new UITexture[SkillButtonNumMax];
		SkillInfoHead = new string[SkillButtonNumMax];
		for (i = 1; i <= SkillButtonNumMax; i++)
		{
			SkillButton[i - 1] = new ZALLARELButtonUI(UIManager, UIObject, rootName1 + "Skill Btn 0" + i);
			SkillTex[i - 1] = (UITexture)UIManager.FindUIComponent(UIObject, rootName1 + "Skill Tex " + i, "UITexture");
		}
		// Only two headers are filled, so more than two skill buttons would leave null headers for
		// ShowSkillInfo.
		SkillInfoHead[0] = InfoText.GetInfo().INFOTEXT_DEFAULT_NAME_SKILL_01;
		SkillInfoHead[1] = InfoText.GetInfo().INFOTEXT_DEFAULT_NAME_SKILL_02;
		DropList = new DropDirectUI[DropListNumMax];
		for (i = 1; i <= DropListNumMax; i++)
		{
			// A null parent makes DropDirectUI look up its own root by the full path.
			DropList[i - 1] = new DropDirectUI(UIManager, null, rootName3 + "Element 0" + i + "/");
			// Enter buttons are bound here rather than in BindEvent, because the drop entries are
			// only created at this point.
			DropList[i - 1].EnterButton.InitButton(GoMap);
		}
		string rootName4 = rootName + "SkillInfo/";
		SkillInfoObject = (!(SkillInfoObject == null)) ? SkillInfoObject : UIManager.FindUIObject(UIObject, rootName4);
		string rootName5 = rootName4 + "Content";
		SkillShowDataInfo = (!(SkillShowDataInfo == null)) ? SkillShowDataInfo : new ZALLARELCardInfo(UIManager, UIObject, rootName5, 0);
		string rootName6 = rootName4 + "Control/";
		SkillInfoCloseButton = (!(SkillInfoCloseButton == null)) ? SkillInfoCloseButton : new ZALLARELButtonUI(UIManager, UIObject, rootName6 + "Close Btn");
		SkillInfoLabel = ((!(SkillInfoLabel == null)) ? SkillInfoLabel : ((UILabel)UIManager.FindUIComponent(UIObject, rootName6 + "All Info Label", "UILabel")));
	}

	/// <summary>
	/// Builds the list window lookups: two card grids, the buff labels, the area and type buttons
	/// and one background per area.
	/// </summary>
	private void SetMainWindowObject()
	{
		string rootName = PanelName + "Main Window/";
		MainWindowObject = !(MainWindowObject == null) ? MainWindowObject : UIManager.FindUIObject(UIObject, rootName);
		int i = 1;
		BookCardList = (!(BookCardList == null)) ? BookCardList : new ZALLARELCardInfo[BookCardNumMax];
		BookCommonCardList = (!(BookCommonCardList == null)) ? BookCommonCardList : new ZALLARELCardInfo[BookCommonCardNumMax];
		string rootName2 = rootName + "Content/";
		string rootName3 = rootName + "Common Content/";
		BookContentObject = !(BookContentObject == null) ? BookContentObject : UIManager.FindUIObject(UIObject, rootName2);
		BookCommonContentObject = !(BookCommonContentObject == null) ? BookCommonContentObject : UIManager.FindUIObject(UIObject, rootName3);
		string rootName4 = rootName2 + "Buff Info/";
		// Five class buff labels are fixed here, matching the five class values
		// FreshMainWindowData reads for each area.
		ClassBuffLabel = new UILabel[5];
		for (i = 1; i <= 5; i++)
		{
			ClassBuffLabel[i - 1] = (UILabel)UIManager.FindUIComponent(UIObject, rootName4 + "Class Buff Label 0" + i, "UILabel");
		}
		AreaBuffLabel = ((!(AreaBuffLabel == null)) ? AreaBuffLabel : ((UILabel)UIManager.FindUIComponent(UIObject, rootName4 + "Area Buff Label", "UILabel")));
		AllBuffLabel = ((!(AllBuffLabel == null)) ? AllBuffLabel : ((UILabel)UIManager.FindUIComponent(UIObject, rootName4 + "All Buff Label", "UILabel")));
		for (i = 1; i <= BookCardNumMax; i++)
		{
			BookCardList[i - 1] = new ZALLARELCardInfo(UIManager, UIObject, rootName2 + "Element 0" + i, 2);
			BookCardList[i - 1].BindEvent(HeadOnPress, null);
		}
		// Names past nine drop the leading zero, so slot 12 is "Element 12"; HeadOnPress parses
		// either form back to the same index.
		for (i = 1; i <= BookCommonCardNumMax; i++)
		{
			if (i < 10)
			{
				BookCommonCardList[i - 1] = new ZALLARELCardInfo(UIManager, UIObject, rootName3 + "Element 0" + i, 2);
			}
			else
			{
				BookCommonCardList[i - 1] = new ZALLARELCardInfo(UIManager, UIObject, rootName3 + "Element " + i, 2);
			}
			BookCommonCardList[i - 1].BindEvent(HeadOnPress, null);
		}
		string rootName5 = rootName + "Control/";
		string rootName6 = rootName5 + "Head/Area/";
		AreaObject = !(AreaObject == null) ? AreaObject : UIManager.FindUIObject(UIObject, rootName6);
		AreaButton = new ZALLARELButtonUI[AreaButtonNumMax];
		BackObjectList = new GameObject[AreaButtonNumMax];
		for (i = 1; i <= AreaButtonNumMax; i++)
		{
			AreaButton[i - 1] = new ZALLARELButtonUI(UIManager, UIObject, rootName6 + "Area Btn 0" + i);
			// Each area button has a background at the same index, which SetBackObj switches
			// between.
			BackObjectList[i - 1] = UIManager.FindUIObject(UIObject, rootName + "Backpic/Back 0" + i);
		}
		string rootName7 = rootName5 + "Head/Type/";
		TypeObject = !(TypeObject == null) ? TypeObject : UIManager.FindUIObject(UIObject, rootName7);
		TypeButton = new ZALLARELButtonUI[TypeButtonNumMax];
		for (i = 1; i <= TypeButtonNumMax; i++)
		{
			TypeButton[i - 1] = new ZALLARELButtonUI(UIManager, UIObject, rootName7 + "Control/Type Btn 0" + i);
		}
	}

	/// <summary>
	/// The UI is shown while the child lookups run and hidden again afterwards, so the screen
	/// starts hidden once setup is done.
	/// </summary>
	private void SetObject()
	{
		UIManager = (!(UIManager == null)) ? UIManager : GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		UIObject = !(UIObject == null) ? UIObject : UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		string text = "Card CardBook Panel/";
		PanelName = text;
		PanelObject = !(PanelObject == null) ? PanelObject : UIManager.FindUIObject(UIObject, text);
		if (AreaFuncTabPositionObject == null)
		{
			// The marker is only looked up while the field is null, so its position is read only
			// once.
			AreaFuncTabPositionObject = UIManager.FindUIObject(UIObject, text + "Position/AreaFuncTab Position");
			AreaFuncTabPosition = AreaFuncTabPositionObject.transform.localPosition;
		}
		// Both window setups need PanelName, which is set just above.
		SetMainWindowObject();
		SetInfoWindowObject();
		ShowUI(false);
	}

	/// <summary>
	/// Turns on the background whose index equals type and turns off the rest; -1 matches no index
	/// and hides them all.
	/// </summary>
	public override void SetBackObj(int type)
	{
		for (var num = 0; num < AreaButtonNumMax; ++num)
		{
			if (num == type)
			{
				BackObjectList[num].SetActive(true);
			}
			else
			{
				BackObjectList[num].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Clamps to 0..2 before marking one type button as selected, so an out of range id selects the
	/// nearest end button.
	/// </summary>
	public override void SetType(int typeid)
	{
		if (typeid < 0) typeid = 0;
		if (typeid > 2) typeid = 2;
		
		for (var num = 0; num < TypeButtonNumMax; ++num)
		{
			if (!(TypeButton[num] != null)) continue;
			if (num == typeid)
			{
				TypeButton[num].SetSelected(true);
			}
			else
			{
				TypeButton[num].SetSelected(false);
			}
		}
	}

	/// <summary>
	/// Clamps to 0..4, so for example id 7 selects the fifth area button.
	/// </summary>
	public override void SetArea(int id)
	{
		if (id < 0) id = 0;
		if (id > 4) id = 4;
		
		for (var num = 0; num < AreaButtonNumMax; ++num)
		{
			if (!(AreaButton[num] != null)) continue;
			if (num == id)
			{
				AreaButton[num].SetSelected(true);
			}
			else
			{
				AreaButton[num].SetSelected(false);
			}
		}
	}

	/// <summary>
	/// Finds the book entry that holds cardid and, on success, opens its detail view with that
	/// variant selected; it returns false when the card is not in the book or the stored code does
	/// not match the entry found.
	/// </summary>
	public override bool FindCard(int cardid, bool doshow)
	{
		var _res = false;
		var num = -1;
		if (!UIManager.PlayerPackData.BookInfoManager.CardBookIDDict.ContainsKey(cardid))
		{
			_res = false;
		}
		else
		{
			// The book code packs its position into decimal digits: for 11102 the ten-thousands
			// digit is stripped and unused, area is 1, type is 1 and slot is 2.
			num = UIManager.PlayerPackData.BookInfoManager.CardBookIDDict[cardid];
			var bookCode = num;
			var tenThousands = num - num % 10000;
			num -= tenThousands;
			tenThousands /= 10000;
			var areaIndex = num - num % 1000;
			num -= areaIndex;
			areaIndex /= 1000;
			var typeIndex = num - num % 100;
			num -= typeIndex;
			typeIndex /= 100;
			var slotIndex = num;
			var boocard = UIManager.PlayerPackData.BookInfoManager.BookInfoArr[0].InfoList[areaIndex].InfoList[typeIndex].InfoList[slotIndex];
			// The entry at the decoded position must carry the same code, which guards against a
			// stale or mismatched lookup.
			if (boocard.Code != bookCode)
			{
				_res = false;
			}
			else
			{
				// With doshow set, other card UIs are closed and the list is opened at the entry's
				// area and type first, so Back from the detail returns there.
				if (doshow)
				{
					UIManager.CloseAllCardUI();
					SetData(areaIndex, typeIndex);
					UIManager.ShowUI("CardBookUI", true);
				}
				CardBookInfo = boocard;
				InfoCodeID = CardBookInfo.Code;
				var boocardidnum = boocard.BookIDInfoNumMax;
				CardIDCheckNum = 0;
				// Selects the variant whose data id equals cardid; if none matches, the first
				// variant stays selected.
				for (var variantIndex = 0; variantIndex < boocardidnum; ++variantIndex)
				{
					var variantCardID = boocard.DataIDList[variantIndex];
					if (variantCardID == cardid)
					{
						CardIDCheckNum = variantIndex;
						break;
					}
				}
				InfoType = true;
				FreshData();
				_res = true;
			}
		}
		return _res;
	}

	/// <summary>
	/// Opens the list view for an area and type, clamped to areas 0..4 and types 0..2, and sets up
	/// the area tab at the panel depth plus 2.
	/// </summary>
	public override void SetData(int areaID, int typeID)
	{
		InitUI();
		var areafunctab = UIManager.AreaFuncTabUI;
		areafunctab.SetAdjustPosition(AreaFuncTabPosition);
		areafunctab.SetDepth(PanelObject.GetComponent<UIPanel>().depth + 2);
		areafunctab.SetData("BOOK");
		AreaID = areaID;
		TypeID = typeID;
		if (AreaID < 0)
		{
			AreaID = 0;
		}
		if (AreaID >= 5)
		{
			AreaID = 4;
		}
		if (TypeID < 0)
		{
			TypeID = 0;
		}
		if (TypeID >= 3)
		{
			TypeID = 2;
		}
		InfoType = false;
		FreshData();
		// Routes the shared back button to GoBack while this screen is open.
		UIManager.BindBackBtn(this, GoBack);
	}

	/// <summary>
	/// The pressed button's parent is named like "Element 03"; dropping the first eight characters
	/// leaves "03", so the entry index is 2 within the current AreaID and TypeID.
	/// </summary>
	public override void HeadOnPress(GameObject button)
	{
		var text = button.gameObject.transform.parent.gameObject.name;
		var num = UnityBuiltins.parseInt(text.Substring(8)) - 1;
		CardBookInfo = UIManager.PlayerPackData.BookInfoManager.BookInfoArr[0].InfoList[AreaID].InfoList[TypeID].InfoList[num];
		InfoCodeID = CardBookInfo.Code;
		CardIDCheckNum = 0;
		InfoType = true;
		FreshData();
	}

	/// <summary>
	/// Uses the same name parsing as HeadOnPress to pick which variant of the open entry is shown
	/// large.
	/// </summary>
	public override void StarCardOnPress(GameObject button)
	{
		var text = button.gameObject.transform.parent.gameObject.name;
		var num = UnityBuiltins.parseInt(text.Substring(8)) - 1;
		CardIDCheckNum = num;
		FreshData();
	}

	/// <summary>
	/// The drop entry index comes from the parent name, for example "Element 02" gives entry 1; the
	/// screens are closed only when the map UI opens.
	/// </summary>
	public override void GoMap(GameObject button)
	{
		var text = button.gameObject.transform.parent.gameObject.name;
		var num = UnityBuiltins.parseInt(text.Substring(8)) - 1;
		var areaID = DropList[num].AreaID;
		var mapID = DropList[num].MapID;
		var nodeID = DropList[num].NodeID;
		if (UIManager.OpenMapUI(areaID, areaID, mapID, true))
		{
			UIManager.ShowUI("CardBookUI", false);
			UIManager.CloseAllMainUI();
			UIManager.CloseAllCardUI();
		}
	}

	/// <summary>
	/// Each press backs out one level: the skill popup closes first, then the detail view returns
	/// to the list, then the screen itself closes.
	/// </summary>
	public override void GoBack(GameObject button)
	{
		if (SkillInfoObject.activeSelf)
		{
			HideSkillInfo(null);
		}
		else if (InfoType)
		{
			InfoType = false;
			FreshData();
			// Leaving the detail view frees assets no longer in use, such as the large card
			// texture it loaded.
			Resources.UnloadUnusedAssets();
		}
		else
		{
			UIManager.BindBackBtnToLast();
			UIManager.ShowUI("CardBookUI", false);
		}
	}

	/// <summary>
	/// Shows exactly one of the two windows according to InfoType, fills it, and always closes the
	/// skill popup.
	/// </summary>
	public override void FreshData()
	{
		if (InfoType)
		{
			if (MainWindowObject.activeSelf)
			{
				MainWindowObject.SetActive(false);
			}
			if (!(InfoWindowObject.activeSelf))
			{
				InfoWindowObject.SetActive(true);
			}
			FreshInfoWindowData();
		}
		else
		{
			if (!(MainWindowObject.activeSelf))
			{
				MainWindowObject.SetActive(true);
			}
			if (InfoWindowObject.activeSelf)
			{
				InfoWindowObject.SetActive(false);
			}
			FreshMainWindowData();
		}
		HideSkillInfo(null);
	}

	/// <summary>
	/// Fills the detail window from CardBookInfo and CardIDCheckNum; CardIDCheckNum must be a valid
	/// index into DataIDList.
	/// </summary>
	public override void FreshInfoWindowData()
	{
		var setShow = true;
		CardInfoID = CardBookInfo.DataIDList[CardIDCheckNum];
		CardInfoDataOnShow = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(CardInfoID);
		// Card widgets take a three-slot array with the card content in slot 1; this one feeds the
		// large card once the variant loop has found its count.
		var carddata = new Array(new object[] { null, CardInfoDataOnShow, -1 });
		var selectedNum = 0;
		var ownedNum = 0;
		UIManager.SetCompValue(-1, CardInfoDataOnShow.CardID, 0, CardTex, "CardInfoTexture", setShow);
		
		for (var skillPos = 1; skillPos <= SkillButtonNumMax; ++skillPos)
		{
			// A skill texture stays visible only when SetCompValue returns a value above -1.
			var i = Convert.ToInt32(UIManager.SetCompValue(-1, CardInfoDataOnShow.SkillIDList[skillPos - 1], "Skill", SkillTex[skillPos - 1], "UITexture", setShow));
			SkillTex[skillPos - 1].gameObject.SetActive(-1 < i);
		}
		
		for (var dropIndex = 0; dropIndex < DropListNumMax; ++dropIndex)
		{
			// Drop rows past the card's MaxDropCheckNum get null, which hides them.
			if (dropIndex >= CardInfoDataOnShow.MaxDropCheckNum)
			{
				DropList[dropIndex].SetData(null);
			}
			else
			{
				DropList[dropIndex].SetData(CardInfoDataOnShow.DropCheckList[dropIndex]);
			}
		}
		
		for (var starIndex = 0; starIndex < BookStarCardNumMax; ++starIndex)
		{
			// Variant slots past the entry's count, or with a negative id, are hidden; if the
			// selected variant is hidden, selectedNum stays 0 and the large card shows its back.
			if (starIndex >= CardBookInfo.BookIDInfoNumMax || CardBookInfo.DataIDList[starIndex] < 0)
			{
				BookStarCardList[starIndex].SetShow(false);
				continue;
			}
			BookStarCardList[starIndex].SetShow(true);
			var id = CardBookInfo.DataIDList[starIndex];
			var cardContent = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(id);
			var carddata2 = new Array(3);
			carddata2[0] = null;
			carddata2[1] = cardContent;
			carddata2[2] = -1;
			BookStarCardList[starIndex].SetData(carddata2, UIManager, "CARD", true);
			// The collected count of the selected variant is kept in selectedNum and shown on the large
			// card below; a count of 0 shows the back.
			ownedNum = UIManager.PlayerPackData.CheckCardBook(id);
			if (CardIDCheckNum == starIndex)
			{
				BookStarCardList[starIndex].HeadBtn.SetStatClick(true);
				selectedNum = ownedNum;
			}
			else
			{
				BookStarCardList[starIndex].HeadBtn.SetStatClick(false);
			}
			BookStarCardList[starIndex].HeadBtn.SetLabel(string.Empty + ownedNum);
			if (ownedNum == 0)
			{
				BookStarCardList[starIndex].HeadBtn.SetShowBack(true);
			}
			else
			{
				BookStarCardList[starIndex].HeadBtn.SetShowBack(false);
			}
		}
		if (CardShowDataInfo != null)
		{
			CardShowDataInfo.SetData(carddata, UIManager, "CARD", false);
			if (CardShowDataInfo.HeadBtn != null)
			{
				CardShowDataInfo.HeadBtn.SetLabel(string.Empty + selectedNum);
				UIManager.CastTweeners(CardShowDataInfo.HeadBtn.NewObject);
				if (selectedNum == 0)
				{
					CardShowDataInfo.HeadBtn.SetShowBack(true);
				}
				else
				{
					CardShowDataInfo.HeadBtn.SetShowBack(false);
				}
			}
		}
	}

	/// <summary>
	/// Builds the popup data for the skill in slot OnCheckSkillPos; an out of range slot or a
	/// negative skill id leaves the data null, and the popup widget is still given that null.
	/// </summary>
	public override void ShowSkillInfo()
	{
		SkillDataArrOnShow = null;
		SkillInfoLabel.text = string.Empty;
		if (OnCheckSkillPos >= 1 && OnCheckSkillPos <= SkillButtonNumMax)
		{
			SkillInfoLabel.text = SkillInfoHead[OnCheckSkillPos - 1];
			var i = CardInfoDataOnShow.SkillIDList[OnCheckSkillPos - 1];
			if (i > -1)
			{
				var num = 1;
				// The nested arrays are passed through to the SKILL widget as it expects them,
				// with num set to 1.
				var skillInfo = new Array(new object[]
				{
					i,
					-1,
					OnCheckSkillPos,
					num,
					0,
					-1
				});
				var skillcarddata = new Array(new object[]
				{
					i,
					num,
					skillInfo,
					null,
					i
				});
				var skillinfo = UIManager.PlayerPackData.SkillInfoManager.GetSkill(i);
				SkillDataArrOnShow = new Array(new object[]
				{
					skillcarddata,
					skillinfo,
					-1
				});
			}
		}
		if (SkillShowDataInfo != null)
		{
			SkillShowDataInfo.SetData(SkillDataArrOnShow, UIManager, "SKILL", true);
		}
	}

	/// <summary>
	/// Button names are like "Skill Btn 01"; dropping ten characters leaves "01", which is kept
	/// 1-based as OnCheckSkillPos.
	/// </summary>
	public override void GoSkill(GameObject button)
	{
		var text = button.gameObject.name;
		var num = UnityBuiltins.parseInt(text.Substring(10));
		OnCheckSkillPos = num;
		ShowSkillInfo();
		SkillInfoObject.SetActive(true);
	}

	public override void HideSkillInfo(GameObject button)
	{
		if (SkillInfoObject.activeSelf)
		{
			SkillInfoObject.SetActive(false);
		}
	}

	/// <summary>
	/// Fills the list window for AreaID and TypeID, and returns without changes when either is out
	/// of range, for example after a press on a button with an unexpected number.
	/// </summary>
	public override void FreshMainWindowData()
	{
		if (AreaID < 0 || AreaID > 4 || TypeID < 0 || TypeID > 2) return;
		
		// The entry is read as three arrays indexed by type: class buffs per area, area buffs, and
		// all-area buffs.
		PlayerBuff = (Array)UIManager.PlayerNet.PersonDataArr[21];
		PlayerBuffType = (Array)PlayerBuff[0];
		PlayerBuffArea = (Array)PlayerBuff[1];
		PlayerBuffAll = (Array)PlayerBuff[2];
		float areaBuff = 0;
		float allBuff = 0;
		Array classBuffs = null;
		Array typeBuffs = null;
		string areaBuffText = string.Empty;
		var allBuffText = string.Empty;
		string[] classBuffTexts = { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
		var classIndex = 0;
		// Buff text is only filled for types 0 and 1, so for type 2 every buff label is set to an
		// empty string.
		if (TypeID < 2)
		{
			allBuff = Convert.ToSingle(PlayerBuffAll[TypeID]);
			typeBuffs = (Array)PlayerBuffArea[TypeID];
			// For TypeID 1 and AreaID 3 this reads element 3 of the area array for type 1, and the
			// class loop below reads the five values at the same type and area.
			areaBuff = Convert.ToSingle(typeBuffs[AreaID]);
			typeBuffs = (Array)PlayerBuffType[TypeID];
			classBuffs = (Array)typeBuffs[AreaID];
			allBuffText = string.Empty + allBuff + "%";
			areaBuffText = string.Empty + areaBuff + "%";
			for (classIndex = 0; classIndex < 5; classIndex++)
			{
				classBuffTexts[classIndex] = string.Empty + classBuffs[classIndex] + "%";
			}
		}
		UIManager.SetCompValue(string.Empty, allBuffText, true, AllBuffLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, areaBuffText, true, AreaBuffLabel, "UILabel", true);
		for (classIndex = 0; classIndex < 5; classIndex++)
		{
			UIManager.SetCompValue(string.Empty, classBuffTexts[classIndex], true, ClassBuffLabel[classIndex], "UILabel", true);
		}
		SetArea(AreaID);
		SetType(TypeID);
		// Type 2 has no area background, so every background is hidden.
		if (TypeID == 2)
		{
			SetBackObj(-1);
		}
		else
		{
			SetBackObj(AreaID);
		}
		// A null result is treated as an empty book, which hides every slot.
		var allbooks = UIManager.PlayerPackData.GetAreaTypeCardBookData(AreaID, TypeID);
		if (allbooks == null)
		{
			allbooks = new Array();
		}
		var bookNum = allbooks.length;
		var boocardid = 1;
		var ownedNum = 0;
		// Types 0 and 1 use the six-slot grid and type 2 uses the sixteen-slot grid; only the
		// first bookNum slots are shown, and books beyond the grid size are not displayed.
		if (TypeID < 2)
		{
			BookContentObject.SetActive(true);
			BookCommonContentObject.SetActive(false);
			for (boocardid = 1; boocardid <= BookCardNumMax; boocardid++)
			{
				if (boocardid > bookNum)
				{
					BookCardList[boocardid - 1].SetShow(false);
				}
				else
				{
					BookCardList[boocardid - 1].SetShow(true);
					var cardInfoContent = (CardInfoContent)allbooks[boocardid - 1];
					var carddata = new Array(3);
					carddata[0] = null;
					carddata[1] = cardInfoContent;
					carddata[2] = -1;
					BookCardList[boocardid - 1].SetData(carddata, UIManager, "CARD", true);
					// The collected count is looked up by area, type and slot index; a count of 0
					// shows the card back.
					ownedNum = UIManager.PlayerPackData.CheckCardTypeBook(AreaID, TypeID, boocardid - 1);
					BookCardList[boocardid - 1].HeadBtn.SetLabel(string.Empty + ownedNum);
					if (ownedNum == 0)
					{
						BookCardList[boocardid - 1].HeadBtn.SetShowBack(true);
					}
					else
					{
						BookCardList[boocardid - 1].HeadBtn.SetShowBack(false);
					}
				}
			}
			return;
		}
		BookContentObject.SetActive(false);
		BookCommonContentObject.SetActive(true);
		for (boocardid = 1; boocardid <= BookCommonCardNumMax; boocardid++)
		{
			if (boocardid > bookNum)
			{
				BookCommonCardList[boocardid - 1].SetShow(false);
			}
			else
			{
				BookCommonCardList[boocardid - 1].SetShow(true);
				var cardInfoContent2 = (CardInfoContent)allbooks[boocardid - 1];
				var carddata2 = new Array(3);
				carddata2[0] = null;
				carddata2[1] = cardInfoContent2;
				carddata2[2] = -1;
				BookCommonCardList[boocardid - 1].SetData(carddata2, UIManager, "CARD", true);
				ownedNum = UIManager.PlayerPackData.CheckCardTypeBook(AreaID, TypeID, boocardid - 1);
				BookCommonCardList[boocardid - 1].HeadBtn.SetLabel(string.Empty + ownedNum);
				if (ownedNum == 0)
				{
					BookCommonCardList[boocardid - 1].HeadBtn.SetShowBack(true);
				}
				else
				{
					BookCommonCardList[boocardid - 1].HeadBtn.SetShowBack(false);
				}
			}
		}
	}

	/// <summary>
	/// The name "Area Btn 02" gives "02" after nine characters, so AreaID becomes 1; a press on the
	/// current area does nothing.
	/// </summary>
	public override void AreaOnPress(GameObject button)
	{
		var text = button.gameObject.name;
		var num = UnityBuiltins.parseInt(text.Substring(9)) - 1;
		if (AreaID != num)
		{
			AreaID = num;
			FreshMainWindowData();
		}
	}

	/// <summary>
	/// Parsed the same way as the area buttons; "Type Btn 03" gives TypeID 2, which switches to the
	/// sixteen-slot grid.
	/// </summary>
	public override void TypeOnPress(GameObject button)
	{
		var text = button.gameObject.name;
		var num = UnityBuiltins.parseInt(text.Substring(9)) - 1;
		if (TypeID != num)
		{
			TypeID = num;
			FreshMainWindowData();
		}
	}

	/// <summary>
	/// Must run after SetObject, since it reads the button arrays SetObject creates.
	/// </summary>
	private void BindEvent()
	{
		int num;
		for (num = 0; num < AreaButtonNumMax; num++)
		{
			if (AreaButton[num] != null)
			{
				AreaButton[num].InitButton(AreaOnPress);
			}
		}
		for (num = 0; num < TypeButtonNumMax; num++)
		{
			if (TypeButton[num] != null)
			{
				TypeButton[num].InitButton(TypeOnPress);
			}
		}
		for (num = 0; num < SkillButtonNumMax; num++)
		{
			if (SkillButton[num] != null)
			{
				SkillButton[num].InitButton(GoSkill);
			}
		}
		SkillInfoCloseButton.InitButton(HideSkillInfo);
	}

	/// <summary>
	/// Shows or hides the area tab together with this screen before the base check runs.
	/// </summary>
	public override void ShowUI(bool active)
	{
		InitUI();
		var areafunctab = UIManager.AreaFuncTabUI;
		if (areafunctab != null)
		{
			areafunctab.ShowUI(active);
		}
		CheckUI(active);
	}

	/// <summary>
	/// Called on each timer tick; while the panel is visible it keeps the area tab at panel depth
	/// plus 2 and shows it again if it was hidden.
	/// </summary>
	public override void CheckDepth()
	{
		if (UIManager != null && UIObject != null && UIObject.activeInHierarchy && PanelObject.activeInHierarchy)
		{
			var areafunctab = UIManager.AreaFuncTabUI;
			if (areafunctab != null)
			{
				areafunctab.CompDepth(PanelObject.GetComponent<UIPanel>().depth + 2);
			}
			if (areafunctab != null && !areafunctab.UIObject.activeInHierarchy)
			{
				areafunctab.ShowUI(true);
			}
		}
	}
	
	/// <summary>
	/// Loops for as long as the coroutine runs, calling DoUpdate every tick seconds.
	/// </summary>
	public override IEnumerator TimeUpdate(float tick)
	{
		while (true)
		{
			yield return new WaitForSeconds(tick);
			DoUpdate();
		}
	}

	/// <summary>
	/// Setup must come before binding, and the update loop starts last so CheckDepth finds the
	/// objects in place.
	/// </summary>
	public override void Start()
	{
		SetObject();
		BindEvent();
		StartCoroutine_Auto(TimeUpdate(0.3f));
	}

	public override void DoUpdate()
	{
		CheckDepth();
	}

	/// <summary>
	/// One drop location row in the detail view: it shows the map's area, name, level and mode, and
	/// its enter button is what GoMap reads.
	/// </summary>
	[Serializable]
	public class DropDirectUI
	{
		/// <summary>
		/// The ids start at -1, and GoMap reads them, so a row that was never filled carries -1
		/// values.
		/// </summary>
		public DropDirectUI(ZALLARELBaseUIManager ugr, GameObject obj, string rootName)
		{
			MaxModeNum = 6;
			AreaID = -1;
			MapID = -1;
			NodeID = -1;
			UIManager = ugr;
			UIObject = obj;
			RootName = rootName;
			SetObject();
		}

		public ZALLARELBaseUIManager UIManager;
		[NonSerialized]
		public UILabel LVLabel;
		[NonSerialized]
		public UILabel NameLabel;
		[NonSerialized]
		public UILabel AreaLabel;
		[NonSerialized]
		public ZALLARELButtonUI EnterButton;
		[NonSerialized]
		public GameObject[] ModeObjectList;
		public int MaxModeNum;
		[NonSerialized]
		public GameObject StatObject;
		public int AreaID;
		public int MapID;
		public int NodeID;
		public StoryMapSet MapInfo;
		public GameObject UIObject;
		public string RootName;

		private void SetObject()
		{
			// When no object is passed in, the row's root is found by its own path.
			UIObject = !(UIObject == null) ? UIObject : UIManager.FindUIObject(UIObject, RootName);
			LVLabel = ((!(LVLabel == null)) ? LVLabel : ((UILabel)UIManager.FindUIComponent(UIObject, RootName + "LV Label", "UILabel")));
			NameLabel = ((!(NameLabel == null)) ? NameLabel : ((UILabel)UIManager.FindUIComponent(UIObject, RootName + "Map Name Label", "UILabel")));
			AreaLabel = ((!(AreaLabel == null)) ? AreaLabel : ((UILabel)UIManager.FindUIComponent(UIObject, RootName + "Area Name Label", "UILabel")));
			ModeObjectList = new GameObject[MaxModeNum];
			// Child names run from "Mode Label 01" to "Mode Label 06", so MaxModeNum must match
			// them.
			for (var num = 1; num <= MaxModeNum; num++)
			{
				var rootName = RootName + "Mode/Mode Label 0" + num;
				ModeObjectList[num - 1] = UIManager.FindUIObject(UIObject, rootName);
			}
			EnterButton = new ZALLARELButtonUI(UIManager, UIObject, RootName + "Enter Btn");
		}

		/// <summary>
		/// A null drop, or a negative map or area id, hides the row; otherwise the row is filled
		/// from the map data.
		/// </summary>
		public virtual void SetData(DropCheckContent drop)
		{
			// The map data source is fetched on first use and kept.
			MapInfo = !(MapInfo == null) ? MapInfo : UIManager.PlayerPackData.MapInfoManager;
			if (drop == null)
			{
				UIObject.SetActive(false);
				return;
			}
			AreaID = drop.AreaID;
			MapID = drop.MapID;
			NodeID = drop.NodeID;
			if (MapID < 0 || AreaID < 0)
			{
				UIObject.SetActive(false);
				return;
			}
			UIObject.SetActive(true);
			var mapContainData = MapInfo.GetMapContainData(MapID);
			var areaName = MapInfo.AreaContentArr[AreaID].Name;
			var mapName = mapContainData.Name;
			var typeID = mapContainData.TypeID;
			var level = mapContainData.Level;
			// The mode label whose number equals the negated map type is shown, so type -3 shows
			// "Mode Label 03"; a type of 0 or above shows none.
			for (var num = 0; num < MaxModeNum; ++num)
			{
				ModeObjectList[num].SetActive(
					num + 1 == -typeID ? true : false);
			}
			var personData = UIManager.PlayerNet.PersonDataArr;
			var playerLevel = Convert.ToInt32(personData[4]);
			var num3 = 0;
			// Slot 1 of the map record counts as progress; with no record it stays 0 and the enter
			// button is hidden.
			var personRecordArr = UIManager.PlayerPackData.GetRecordData(MapID);
			if (personRecordArr != null)
			{
				num3 = Convert.ToInt32(personRecordArr[1]);
			}
			UIManager.SetCompValue(string.Empty, areaName, true, AreaLabel, "UILabel", true);
			UIManager.SetCompValue(string.Empty, mapName, true, NameLabel, "UILabel", true);
			UIManager.SetCompValue(string.Empty, "LV:" + level, true, LVLabel, "UILabel", true);
			// Entering needs the player level, read from slot 4 of the person data, to be at least
			// the map level, plus a positive record value; for example player level 20 against map
			// level 25 hides the button.
			var wordWin = playerLevel >= level && num3 > 0;
			EnterButton.SetActive(wordWin);
		}
	}
}
