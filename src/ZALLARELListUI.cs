/*
 * Drives a paged, filterable list of card or skill entries taken from the player's pack data, with
 * single or multi selection and callbacks to the owner. SetListUI sets the mode flags and then
 * runs GetShowData, FreshData and FreshOldData, in that order, to fetch and sort OnShowDataArr,
 * cut out the current page into ProcArr and fill the element widgets. The area and type buttons,
 * the all button and page changes re-enter through the same fetch-and-fresh sequence. Selections
 * live in SelectedDataDict and persist across pages, keyed by entry index 2. PushParam and
 * PopParam save and restore a whole list setup on StackParam.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ZALLARELListUI : ZALLARELBaseUI
{
	public string UIObjectName = "List UI";
	public bool UseDrag;
	/// <summary>
	/// Number of element widgets built per list in SetObject; ElementNumMax must not exceed it,
	/// since FreshData indexes EleShowList up to ElementNumMax.
	/// </summary>
	public int InitElementNumMax = 7;
	/// <summary>
	/// Entries per page. It is also used in SetDepth to work out how many rows the clip region must
	/// show.
	/// </summary>
	public int ElementNumMax = 6;
	/// <summary>
	/// With ElementNumMax, gives the visible row count: 6 / 2 = 3 rows.
	/// </summary>
	public int ElementRowNum = 2;
	public int ElementRowHeight = 110;
	/// <summary>
	/// Row count the original clip region of ListRootPanel was built for; SetDepth resizes the clip
	/// by the difference from this.
	/// </summary>
	public int InitRowNum = 5;
	public UnityScript.Lang.Array EleListDataOnShow;
	/// <summary>
	/// Local y given to both element containers in SKILL mode, where the type row is hidden; CARD
	/// mode uses 0.
	/// </summary>
	public int UpPosition = 70;
	/// <summary>
	/// Count of area buttons, found as "Area Btn 01" up to "Area Btn 0" + this value, so values
	/// above 9 would build names that no longer match that pattern.
	/// </summary>
	public int AreaButtonNumMax = 5;
	
	// UI Node
	public UIPanel ListPanel;
	public GameObject ListRootObject;
	public UIPanel ListRootPanel;
	public GameObject EleObject;
	public GameObject OldEleObject;
	/// <summary>
	/// Clip region of ListRootPanel as first read; SetDepth always resizes from this saved value,
	/// so repeated calls do not compound.
	/// </summary>
	public Vector4 OriginClip;
	public ZALLARELCardInfo[] EleShowList;
	/// <summary>
	/// Second set of element widgets, filled by FreshOldData from the same ProcArr and handed to
	/// the page controller.
	/// </summary>
	public ZALLARELCardInfo[] OldEleShowList;
	public GameObject AreaObject;
	public ZALLARELButtonUI[] AreaButton;
	public GameObject TypeObject;
	public ZALLARELButtonUI Type01Button;
	public ZALLARELButtonUI Type02Button;
	public ZALLARELButtonUI Type03Button;
	public UILabel Type01Label;
	public UILabel Type02Label;
	public UILabel Type03Label;
	public GameObject PageObject;
	public ZALLARELPageController Page;
	public ZALLARELButtonUI AllButton;
	[NonSerialized]
	public UnityScript.Lang.Array SelectDataArr;
	/// <summary>
	/// Selected entries keyed by the id at index 2 of each entry array; it survives page and filter
	/// changes and is reset only by SetListUI.
	/// </summary>
	public Dictionary<int, UnityScript.Lang.Array> SelectedDataDict = new Dictionary<int, UnityScript.Lang.Array>();
	[NonSerialized]
	public int OnSelectedID = 0;
	[NonSerialized]
	public int OnSelectedType = 0;
	[NonSerialized]
	public UnityScript.Lang.Array OnSelectedAddTypeArr;
	[NonSerialized]
	public UnityScript.Lang.Array OnSelectedSubIDArr;
	[NonSerialized]
	public UnityScript.Lang.Array OnShowDataArr;
	[NonSerialized]
	public string DataType;
	[NonSerialized]
	public string UIType;
	[NonSerialized]
	public bool ShowStat;
	[NonSerialized]
	public bool ShowSelect;
	[NonSerialized]
	public bool ShowSelectForce;
	[NonSerialized]
	public bool ShowProtect;
	[NonSerialized]
	public bool ShowMore;
	[NonSerialized]
	public bool MutiSelect;
	[NonSerialized]
	public bool ShowReborn;
	[NonSerialized]
	public bool ShowCardSkill;
	[NonSerialized]
	public bool AutoCombine;
	
	// Stat
	[NonSerialized]
	public bool AreaCheck;
	[NonSerialized]
	public int AreaID;
	[NonSerialized]
	public bool TypeCheck;
	[NonSerialized]
	public int TypeID;
	[NonSerialized]
	public bool ActiveCheck;
	[NonSerialized]
	public bool ActiveType;
	[NonSerialized]
	public bool FullLVCheck;
	[NonSerialized]
	public bool FullLV;
	[NonSerialized]
	public bool UsefulUp;
	
	public CompilerGenerated.mo OnHeadClickFunc;
	public CompilerGenerated.mo OnSelectClickFunc;
	public CompilerGenerated.mt OnHeadPressFunc;
	public CompilerGenerated.mu OnHeadDragFunc;
	[NonSerialized]
	public bool AllSelected;
	/// <summary>
	/// Passed to the page controller in SetObject and to Page.SetPage in SetDepth.
	/// </summary>
	public PageSetting PageSet;
	public int Param1;
	public int Param2;
	/// <summary>
	/// Stack of ten-item arrays written by PushParam; PopParam reads them back by position, so both
	/// must keep the same order.
	/// </summary>
	public UnityScript.Lang.Array StackParam = new UnityScript.Lang.Array();
	/// <summary>
	/// Entries shown on the current page, rebuilt by FreshData and reused by FreshOldData.
	/// </summary>
	public UnityScript.Lang.Array ProcArr;
	
	/// <summary>
	/// SetUICallBackFunc clears these two handlers, so call this after it when head dragging is
	/// wanted.
	/// </summary>
	public override void SetHeadDrag(CompilerGenerated.mt pressFunc, CompilerGenerated.mu dragFunc)
	{
		OnHeadPressFunc = pressFunc;
		OnHeadDragFunc = dragFunc;
	}
	
	public override void ClearParam()
	{
		StackParam = new UnityScript.Lang.Array();
	}
	
	public override void PopParam()
	{
		PopParam(-1);
	}
	
	/// <summary>
	/// Restores the most recent setup saved by PushParam, and does nothing when the stack is empty.
	/// ElementNumMax is set before SetDepth because SetDepth sizes the clip from it. SetListUI then
	/// reloads the data, which also clears the current selection, and the callbacks are put back
	/// last.
	/// </summary>
	public override void PopParam(int selectid)
	{
		if (StackParam == null || StackParam.length < 1)
		{
			return;
		}
		UnityScript.Lang.Array getInfo = (UnityScript.Lang.Array)StackParam.pop();
		Vector3 Pos = (Vector3)getInfo[0];
		Vector3 PagePos = (Vector3)getInfo[1];
		int Dp = Convert.ToInt32(getInfo[2]);
		int NumberMax = Convert.ToInt32(getInfo[3]);
		string DataT = (string)getInfo[4];
		string UIT = (string)getInfo[5];
		int P1 = Convert.ToInt32(getInfo[6]);
		int P2 = Convert.ToInt32(getInfo[7]);
		CompilerGenerated.mo FuncHC = (CompilerGenerated.mo)getInfo[8];
		CompilerGenerated.mo FuncSC = (CompilerGenerated.mo)getInfo[9];
		SetAdjustPosition(Pos, PagePos);
		ElementNumMax = NumberMax;
		SetDepth(Dp);
		// selectid becomes the new OnSelectedID and onselectType is passed as -1.
		SetListUI(DataT, UIT, UIManager.GetCardStackNum(), selectid, P1, P2, -1);
		SetUICallBackFunc(FuncHC, FuncSC);
	}
	
	/// <summary>
	/// Saves position, page position, depth, page size, data and UI types, both params and the two
	/// callbacks as one entry; PopParam reads them in this same index order, 0 to 9.
	/// </summary>
	public override void PushParam()
	{
		UnityScript.Lang.Array info = new UnityScript.Lang.Array();
		Vector3 Pos = PanelObject.transform.localPosition;
		Vector3 PagePos = PageObject.transform.localPosition;
		int Dp = PanelObject.GetComponent<UIPanel>().depth;
		int NumberMax = ElementNumMax;
		string DataT = DataType;
		string UIT = UIType;
		int P1 = Param1;
		int P2 = Param2;
		CompilerGenerated.mo FuncHC = OnHeadClickFunc;
		CompilerGenerated.mo FuncSC = OnSelectClickFunc;
		info.push(Pos);
		info.push(PagePos);
		info.push(Dp);
		info.push(NumberMax);
		info.push(DataT);
		info.push(UIT);
		info.push(P1);
		info.push(P2);
		info.push(FuncHC);
		info.push(FuncSC);
		StackParam.push(info);
	}
	
	/// <summary>
	/// Raises the panel depth to dp only if it is lower and the panel is active; it never lowers
	/// it.
	/// </summary>
	public override void CompDepth(int dp)
	{
		if (PanelObject)
		{
			UIPanel TargetPanel = PanelObject.GetComponent<UIPanel>();
			if (TargetPanel.depth < dp && PanelObject.activeInHierarchy)
			{
				TargetPanel.depth = dp;
			}
		}
	}
	
	/// <summary>
	/// The outer panel gets dp + 1 and the list root gets dp, so the outer panel always sits one
	/// step above the list. The clip is then resized to fit ElementNumMax rows.
	/// </summary>
	public override void SetDepth(int dp)
	{
		if (PanelObject)
		{
			if (ListPanel == null)
			{
				ListPanel = PanelObject.GetComponent<UIPanel>();
			}
			ListPanel.depth = dp + 1;
		}
		if (ListRootObject)
		{
			if (ListRootPanel == null)
			{
				ListRootPanel = ListRootObject.GetComponent<UIPanel>();
				OriginClip = ListRootPanel.baseClipRegion;
			}
			ListRootPanel.depth = dp;
			PageSetting curPageSet = PageSet;
			Vector4 curClip = OriginClip;
			// Example: ElementNumMax 6, ElementRowNum 2 gives rowNow 3; with InitRowNum 5,
			// rowChange is -2.
			int rowNow = ElementNumMax / ElementRowNum;
			int rowChange = rowNow - InitRowNum;
			if (rowChange != 0)
			{
				// With rowChange -2 and height 110, y rises by 110 and w shrinks by 220, so the
				// top edge (y + w / 2) stays put and only the bottom moves.
				curClip.y -= ElementRowHeight * rowChange / 2;
				curClip.w += ElementRowHeight * rowChange;
			}
			// For up/down paging, the page step is the clip height, so one page scrolls exactly
			// one visible area.
			if (curPageSet.PageChangeType == ZALLARELPageChangeType.UPDOWN)
			{
				curPageSet.ChangePositionValue = curClip.w;
			}
			ListRootPanel.baseClipRegion = curClip;
			Page.SetPage(curPageSet);
		}
	}
	
	/// <summary>
	/// Takes the position from posobj and the page position from its child "Page Position"; either
	/// defaults to zero when missing.
	/// </summary>
	public override void SetAdjustPositionObject(GameObject posobj)
	{
		Transform PageTrans = null;
		Vector3 Pos = new Vector3(0, 0, 0);
		Vector3 PagePos = new Vector3(0, 0, 0);
		if (posobj != null)
		{
			Pos = posobj.transform.localPosition;
			PageTrans = posobj.transform.Find("Page Position");
			if (PageTrans != null)
			{
				PagePos = PageTrans.localPosition;
			}
		}
		// When the panel sits below zero, the page offset is raised by the same amount. Example:
		// Pos.y -50 and PagePos.y 20 give 70.
		if (!(Pos.y >= 0))
		{
			PagePos.y -= Pos.y;
		}
		SetAdjustPosition(Pos, PagePos);
	}
	
	/// <summary>
	/// Sets the panel's x and y and keeps its z; the page object gets only the y.
	/// </summary>
	public override void SetAdjustPosition(Vector3 pos, Vector3 pgpos)
	{
		if (PanelObject)
		{
			Vector3 UICurPos = PanelObject.transform.localPosition;
			UICurPos.x = pos.x;
			PanelObject.transform.localPosition = UICurPos;
			Vector3 UICurPos2 = PanelObject.transform.localPosition;
			UICurPos2.y = pos.y;
			PanelObject.transform.localPosition = UICurPos2;
		}
		if (PageObject)
		{
			Vector3 PageCurPos = PageObject.transform.localPosition;
			PageCurPos.y = pgpos.y;
			PageObject.transform.localPosition = PageCurPos;
		}
	}
	
	/// <summary>
	/// Applies an area filter, clears the type filter and reloads, leaving the current selection
	/// and page number alone.
	/// </summary>
	public override void PreSetListArea(int areaid)
	{
		SetArea(areaid);
		SetHeadType(-1);
		GetShowData();
		FreshData();
		FreshOldData();
	}
	
	public override void SetUICallBackFunc(CompilerGenerated.mo headClickFunc, CompilerGenerated.mo selectClickFunc)
	{
		OnHeadClickFunc = headClickFunc;
		OnSelectClickFunc = selectClickFunc;
		SetHeadDrag(null, null);
	}
	
	/// <summary>
	/// Splits OnShowDataArr into the current page and refreshes selection marks. Example: page 2
	/// with 6 per page and 9 entries gives OffSet 6 and MaxNum 12; the loop stops at 9, so ProcArr
	/// holds 3 entries.
	/// </summary>
	public override void FreshData()
	{
		int ListNum = OnShowDataArr.length;
		StartCoroutine(Page.FreshData(ElementNumMax, ListNum));
		int OffSet = (Page.NowPageNum - 1) * ElementNumMax;
		int MaxNum = OffSet + ElementNumMax;
		int j = 0;
		ProcArr = new UnityScript.Lang.Array();
		UnityScript.Lang.Array tmpArr = null;
		for (j = OffSet; j < MaxNum; j++)
		{
			if (j >= ListNum)
			{
				break;
			}
			tmpArr = (UnityScript.Lang.Array)OnShowDataArr[j];
			ProcArr.push(tmpArr);
		}
		// Mode 0 fills only the current element set; FreshOldData uses mode 1 for the old set.
		SetListDataArr(ProcArr, DataType, ShowStat, ShowSelect, ShowSelectForce, ShowProtect, 0);
		// The all button is shown only for multi-select lists that show selection; AllSelected is
		// reset on every refresh either way.
		if (MutiSelect && ShowSelect)
		{
			AllButton.SetShow(true);
			AllButton.SetSelected(false);
			AllSelected = false;
		}
		else
		{
			AllButton.SetShow(false);
			AllSelected = false;
		}
		int ProcArrTotal = ProcArr.length;
		j = 0;
		// Slots past ProcArr are skipped here; SetListDataArr has already hidden them.
		for (j = 0; j < ElementNumMax; j++)
		{
			if (j >= ProcArrTotal)
			{
				continue;
			}
			tmpArr = (UnityScript.Lang.Array)ProcArr[j];
			int testid = Convert.ToInt32(tmpArr[2]);
			if (SelectedDataDict.ContainsKey(testid))
			{
				EleShowList[j].SetSelected(true);
			}
			else
			{
				EleShowList[j].SetSelected(false);
			}
			EleShowList[j].ResetPos();
		}
	}
	
	/// <summary>
	/// Mirrors the same page into the old element set; it needs ProcArr from a prior FreshData.
	/// </summary>
	public override void FreshOldData()
	{
		SetListDataArr(ProcArr, DataType, ShowStat, ShowSelect, ShowSelectForce, ShowProtect, 1);
		int i = 0;
		int ProcArrTotal = ProcArr.length;
		i = 0;
		for (i = 0; i < ElementNumMax; i++)
		{
			if (i >= ProcArrTotal)
			{
				continue;
			}
			UnityScript.Lang.Array tmpArr = (UnityScript.Lang.Array)ProcArr[i];
			int testid = Convert.ToInt32(tmpArr[2]);
			if (SelectedDataDict.ContainsKey(testid))
			{
				OldEleShowList[i].SetSelected(true);
			}
			else
			{
				OldEleShowList[i].SetSelected(false);
			}
		}
	}
	
	/// <summary>
	/// Negative turns the full-level filter off; 0 filters for not full and any positive value for
	/// full.
	/// </summary>
	public override void SetFullLV(int fid)
	{
		FullLVCheck = true;
		if (fid < 0)
		{
			FullLVCheck = false;
		}
		FullLV = fid > 0;
	}
	
	/// <summary>
	/// Only CARD and SKILL change anything. CARD shows the type row and sets a type filter, where a
	/// negative typeid turns it off. SKILL hides the type row and uses typeid as an active or
	/// passive filter instead.
	/// </summary>
	public override void SetHeadType(int typeid)
	{
		if (DataType == "CARD")
		{
			if (TypeObject)
			{
				TypeObject.SetActive(true);
			}
			if (EleObject)
			{
				Vector3 cp = EleObject.transform.localPosition;
				cp.y = 0;
				EleObject.transform.localPosition = cp;
			}
			if (OldEleObject)
			{
				Vector3 cp2 = OldEleObject.transform.localPosition;
				cp2.y = 0;
				OldEleObject.transform.localPosition = cp2;
			}
			ActiveCheck = false;
			TypeCheck = true;
			if (typeid < 0)
			{
				TypeCheck = false;
				TypeID = -1;
			}
			else
			{
				TypeID = typeid;
			}
			// Only the matching button is marked when a type is set; a negative typeid clears all
			// three.
			if (TypeCheck)
			{
				if (TypeID == 0 && Type01Button != null)
				{
					Type01Button.SetSelected(true);
				}
				if (TypeID == 1 && Type02Button != null)
				{
					Type02Button.SetSelected(true);
				}
				if (TypeID == 2 && Type03Button != null)
				{
					Type03Button.SetSelected(true);
				}
			}
			else
			{
				if (Type01Button != null)
				{
					Type01Button.SetSelected(false);
				}
				if (Type02Button != null)
				{
					Type02Button.SetSelected(false);
				}
				if (Type03Button != null)
				{
					Type03Button.SetSelected(false);
				}
			}
		}
		if (DataType == "SKILL")
		{
			if (TypeObject)
			{
				TypeObject.SetActive(false);
			}
			if (EleObject)
			{
				Vector3 cp3 = EleObject.transform.localPosition;
				cp3.y = UpPosition;
				EleObject.transform.localPosition = cp3;
			}
			if (OldEleObject)
			{
				Vector3 cp4 = OldEleObject.transform.localPosition;
				cp4.y = UpPosition;
				OldEleObject.transform.localPosition = cp4;
			}
			TypeCheck = false;
			ActiveCheck = true;
			if (typeid < 0)
			{
				ActiveCheck = false;
				ActiveType = false;
			}
			ActiveType = typeid > 0;
		}
	}
	
	/// <summary>
	/// Turns the area buttons off when tolock is true and back on when it is false.
	/// </summary>
	public override void LockArea(bool tolock)
	{
		int i = 0;
		i = 0;
		for (i = 0; i < AreaButtonNumMax; i++)
		{
			if (AreaButton[i] != null)
			{
				AreaButton[i].SetActive(!tolock);
			}
		}
	}
	
	/// <summary>
	/// A negative id clears the area filter and unmarks every button. Otherwise id indexes
	/// AreaButton directly, so it must be below AreaButtonNumMax.
	/// </summary>
	public override void SetArea(int id)
	{
		AreaCheck = true;
		if (id < 0)
		{
			AreaCheck = false;
			AreaID = -1;
		}
		else
		{
			AreaID = id;
		}
		if (AreaCheck)
		{
			if (AreaButton[AreaID] != null)
			{
				AreaButton[AreaID].SetSelected(true);
			}
		}
		else
		{
			int i = 0;
			i = 0;
			for (i = 0; i < AreaButtonNumMax; i++)
			{
				if (AreaButton[i] != null)
				{
					AreaButton[i].SetSelected(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Fetches the filtered list from the pack with the current filter state and sorts it; a null
	/// result becomes an empty array so later length reads still work.
	/// </summary>
	public override void GetShowData()
	{
		PackData PlayerPack = UIManager.PlayerPackData;
		if (DataType == "CARD")
		{
			// Param1 and Param2 reach the pack query here, which is why FULLTARGET and
			// CARDSKILLTARGET reset Param1 to -1 after reading it.
			OnShowDataArr = PlayerPack.GetTypeCardArr(ShowCardSkill, UsefulUp, AreaCheck, AreaID, TypeCheck, TypeID, FullLVCheck, FullLV, true, OnSelectedID, OnSelectedType, ShowReborn, Param1, Param2, OnSelectedAddTypeArr, OnSelectedSubIDArr, AutoCombine);
			OnShowDataArr = PlayerPack.SortCardArr(OnShowDataArr, UsefulUp);
		}
		if (DataType == "SKILL")
		{
			OnShowDataArr = PlayerPack.GetTypeSkillArr(UsefulUp, AreaCheck, AreaID, ActiveCheck, ActiveType, FullLVCheck, FullLV, true, OnSelectedID);
			OnShowDataArr = PlayerPack.SortSkillArr(OnShowDataArr, UsefulUp);
		}
		if (OnShowDataArr == null)
		{
			OnShowDataArr = new UnityScript.Lang.Array();
		}
	}
	
	public override bool SetListUI(string dataType, string uiType, int uiNum, int onselectID, int param1, int param2, int onselectType)
	{
		return SetListUI(dataType, uiType, uiNum, onselectID, param1, param2, onselectType, null, null, false);
	}
	
	/// <summary>
	/// Rejects any data type other than CARD or SKILL, and an empty uiType, without changing state.
	/// Otherwise it resets the selection and goes back to page 1, applies the preset for uiType and
	/// reloads. Both paths set returnValue to 0, so the result is false.
	/// </summary>
	public override bool SetListUI(string dataType, string uiType, int uiNum, int onselectID, int param1, int param2, int onselectType, UnityScript.Lang.Array addTypeArr, UnityScript.Lang.Array subIDArr, bool auto)
	{
		InitUI();
		int returnValue;
		if ((!"CARD".Equals(dataType) && !"SKILL".Equals(dataType)) || string.Equals(uiType, string.Empty))
		{
			returnValue = 0;
		}
		else
		{
			LockArea(false);
			OnSelectedID = onselectID;
			OnSelectedType = onselectType;
			OnSelectedAddTypeArr = addTypeArr;
			OnSelectedSubIDArr = subIDArr;
			Page.NowPageNum = 1;
			SelectDataArr = new UnityScript.Lang.Array();
			SelectedDataDict = new Dictionary<int, UnityScript.Lang.Array>();
			DataType = dataType;
			UIType = uiType;
			MutiSelect = true;
			// Compares uiNum, the count the callers pass such as the card stack size, with the
			// manager limit.
			ShowMore = uiNum < UIManager.MaxShowControlUINum;
			Param1 = param1;
			Param2 = param2;
			ShowReborn = false;
			ShowSelectForce = false;
			ShowCardSkill = false;
			AutoCombine = auto;
			// A uiType matching none of the presets keeps the filter and display flags left by
			// earlier calls.
			if ("PACKLIST".Equals(uiType))
			{
				SetHeadType(-1);
				SetArea(-1);
				SetFullLV(-1);
				UsefulUp = true;
				ShowStat = true;
				ShowSelect = false;
				MutiSelect = true;
				ShowProtect = false;
				ShowCardSkill = false;
			}
			if ("COSTLIST".Equals(uiType))
			{
				SetHeadType(-1);
				SetArea(-1);
				SetFullLV(-1);
				UsefulUp = false;
				ShowStat = true;
				ShowSelect = true;
				MutiSelect = true;
				ShowProtect = true;
				ShowCardSkill = false;
			}
			if ("COMMONTARGET".Equals(uiType))
			{
				SetHeadType(-1);
				SetArea(-1);
				SetFullLV(-1);
				UsefulUp = true;
				ShowStat = true;
				ShowSelectForce = true;
				ShowSelect = true;
				MutiSelect = false;
				ShowProtect = false;
				ShowCardSkill = false;
			}
			// param1 picks the type filter and param2 the area; when an area is given, the area
			// buttons are locked so it cannot change.
			if ("POSITION".Equals(uiType))
			{
				SetHeadType(param1);
				SetArea(param2);
				LockArea(param2 >= 0);
				SetFullLV(-1);
				UsefulUp = true;
				ShowStat = true;
				ShowSelect = true;
				MutiSelect = false;
				ShowProtect = false;
				ShowCardSkill = false;
			}
			if ("FULLTARGET".Equals(uiType))
			{
				SetHeadType(-1);
				SetArea(-1);
				SetFullLV(1);
				UsefulUp = true;
				ShowStat = false;
				ShowSelect = true;
				MutiSelect = false;
				ShowProtect = false;
				// param1 here only chooses whether reborn entries show; it is then cleared so it
				// does not act as a pack query parameter.
				ShowReborn = param1 >= 0;
				ShowCardSkill = false;
				Param1 = -1;
			}
			if ("CARDSKILLTARGET".Equals(uiType))
			{
				SetHeadType(-1);
				SetArea(-1);
				SetFullLV(-1);
				UsefulUp = true;
				ShowStat = false;
				ShowSelect = true;
				MutiSelect = false;
				ShowProtect = false;
				ShowReborn = false;
				ShowCardSkill = true;
				Param1 = -1;
			}
			GetShowData();
			FreshData();
			FreshOldData();
			returnValue = 0;
		}
		return returnValue != 0;
	}
	
	/// <summary>
	/// Loops over all InitElementNumMax slots, fills those with data and hides the rest. A mode of
	/// 0 or below touches only the current set, 1 only the old set, and above 1 both sets.
	/// </summary>
	public override void SetListDataArr(UnityScript.Lang.Array dataArr, string type, bool statShow, bool selectShow, bool selectShowForce, bool protectShow, int mode)
	{
		int ListNum = dataArr.length;
		int i = 0;
		i = 0;
		for (i = 0; i < InitElementNumMax; i++)
		{
			ZALLARELCardInfo TargetUI = EleShowList[i];
			if (i >= ListNum)
			{
				if (mode <= 0 || mode > 1)
				{
					TargetUI.SetShow(false);
				}
				if (mode >= 1)
				{
					OldEleShowList[i].SetShow(false);
				}
			}
			else
			{
				UnityScript.Lang.Array itemData = (UnityScript.Lang.Array)dataArr[i];
				if (mode <= 0 || mode > 1)
				{
					TargetUI.SetShowStat(statShow);
					TargetUI.SetShowSelect(selectShow);
					TargetUI.SetShowSelectForce(selectShowForce);
					TargetUI.SetShowProtect(protectShow);
					TargetUI.SetData(itemData, UIManager, type, false);
					TargetUI.SetShow(true);
				}
				if (mode >= 1)
				{
					OldEleShowList[i].SetShowStat(statShow);
					OldEleShowList[i].SetShowSelect(selectShow);
					OldEleShowList[i].SetShowSelectForce(selectShowForce);
					OldEleShowList[i].SetShowProtect(protectShow);
					OldEleShowList[i].SetData(itemData, UIManager, type, false);
					OldEleShowList[i].SetShow(true);
				}
			}
		}
	}
	
	/// <summary>
	/// Finds the list's scene objects by path under UIObject and builds the element and button
	/// wrappers. Existing references are kept unless force is set. The UI is shown while the
	/// lookups run and hidden again at the end.
	/// </summary>
	private void SetObject(bool force)
	{
		if (UIManager == null)
		{
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		}
		if (UIObject == null)
		{
			UIObject = UIManager.FindTopObject(UIObjectName);
		}
		ShowUI(true);
		string TargetPanelName = "List Panel/";
		PanelName = TargetPanelName;
		if (force || PanelObject == null)
		{
			PanelObject = UIManager.FindUIObject(UIObject, TargetPanelName);
		}
		string Path1 = TargetPanelName + "Item List/";
		string Path2 = Path1 + "List Bottom/Page/";
		if (force || PageObject == null)
		{
			PageObject = UIManager.FindUIObject(UIObject, Path2);
		}
		AllButton = ZALLARELButtonUI.New(AllButton, UIManager, UIObject, Path2 + "All Btn", force);
		string Path3 = Path1 + "List Root/";
		if (force || ListRootObject == null)
		{
			ListRootObject = UIManager.FindUIObject(UIObject, Path3);
		}
		if (force || ListRootPanel == null)
		{
			ListRootPanel = ListRootObject.GetComponent<UIPanel>();
			OriginClip = ListRootPanel.baseClipRegion;
		}
		int i = 1;
		EleShowList = ZALLARELCardInfo.NewArr(EleShowList, InitElementNumMax);
		OldEleShowList = ZALLARELCardInfo.NewArr(OldEleShowList, InitElementNumMax);
		string oname1 = Path3 + "List/";
		string oname2 = Path3 + "Old List/";
		if (force || EleObject == null)
		{
			EleObject = UIManager.FindUIObject(UIObject, oname1);
		}
		if (force || OldEleObject == null)
		{
			OldEleObject = UIManager.FindUIObject(UIObject, oname2);
		}
		// The page controller gets FreshData and FreshOldData as callbacks, so page changes refill
		// both element sets.
		Page = ZALLARELPageController.AddPageController(this);
		Page.InitObject(UIManager, Path2, oname1, force);
		Page.InitData(new Action(FreshData), PageSet, new Action(FreshOldData), OldEleObject);
		i = 1;
		// Elements are named "List Element 1" to "List Element N". The handlers recover the slot
		// number from the text after its first 13 characters.
		for (i = 1; i <= InitElementNumMax; i++)
		{
			string uiname = oname1 + "List Element " + i;
			ZALLARELCardInfo tmpCard = null;
			tmpCard = EleShowList[i - 1];
			EleShowList[i - 1] = ZALLARELCardInfo.New(tmpCard, UIManager, UIObject, uiname, 2, true, force);
			EleShowList[i - 1].BindEvent(new CompilerGenerated.mv(HeadOnClick), new CompilerGenerated.mv(ElementOnSelect), force);
			// Dragging or pressing the select button is routed to paging, while the head button
			// gets the head drag and press handlers.
			UIEventListener.Get(EleShowList[i - 1].SelectBtn.Button.gameObject).onDrag = new UIEventListener.VectorDelegate(Page.OnDrag);
			UIEventListener.Get(EleShowList[i - 1].SelectBtn.Button.gameObject).onPress = new UIEventListener.BoolDelegate(Page.OnPress);
			UIEventListener.Get(EleShowList[i - 1].HeadBtn.Button.gameObject).onDrag = new UIEventListener.VectorDelegate(HeadOnDrag);
			UIEventListener.Get(EleShowList[i - 1].HeadBtn.Button.gameObject).onPress = new UIEventListener.BoolDelegate(HeadOnPress);
			uiname = oname2 + "List Element " + i;
			tmpCard = OldEleShowList[i - 1];
			OldEleShowList[i - 1] = ZALLARELCardInfo.New(tmpCard, UIManager, UIObject, uiname, 2, true, force);
		}
		string Path4 = Path1 + "List Head/Area/";
		if (force || AreaObject == null)
		{
			AreaObject = UIManager.FindUIObject(UIObject, Path4);
		}
		// Buttons are named "Area Btn 01" onward; AreaOnPress turns that name back into a
		// zero-based index.
		AreaButton = ZALLARELButtonUI.NewArr(AreaButton, AreaButtonNumMax);
		i = 1;
		for (i = 1; i <= AreaButtonNumMax; i++)
		{
			AreaButton[i - 1] = ZALLARELButtonUI.New(AreaButton[i - 1], UIManager, UIObject, Path4 + "Area Btn 0" + i, force);
		}
		string Path5 = Path1 + "List Head/Type/";
		if (force || TypeObject == null)
		{
			TypeObject = UIManager.FindUIObject(UIObject, Path5);
		}
		Type01Button = ZALLARELButtonUI.New(Type01Button, UIManager, UIObject, Path5 + "Control/Type Btn 01", force);
		Type02Button = ZALLARELButtonUI.New(Type02Button, UIManager, UIObject, Path5 + "Control/Type Btn 02", force);
		Type03Button = ZALLARELButtonUI.New(Type03Button, UIManager, UIObject, Path5 + "Control/Type Btn 03", force);
		if (force || Type01Label == null)
		{
			Type01Label = (UILabel)UIManager.FindUIComponent(UIObject, Path5 + "Content/Card Num Label 01", "UILabel");
		}
		if (force || Type02Label == null)
		{
			Type02Label = (UILabel)UIManager.FindUIComponent(UIObject, Path5 + "Content/Card Num Label 02", "UILabel");
		}
		if (force || Type03Label == null)
		{
			Type03Label = (UILabel)UIManager.FindUIComponent(UIObject, Path5 + "Content/Card Num Label 03", "UILabel");
		}
		UIManager.InitSceneUI(UIObject);
		ShowUI(false);
	}
	
	/// <summary>
	/// Hides every element in both sets and the three type count labels until data is set.
	/// </summary>
	public override void StartObject()
	{
		int i = 0;
		i = 1;
		for (i = 1; i <= InitElementNumMax; i++)
		{
			if (EleShowList[i - 1] != null)
			{
				EleShowList[i - 1].SetShow(false);
			}
			if (OldEleShowList[i - 1] != null)
			{
				OldEleShowList[i - 1].SetShow(false);
			}
		}
		if (Type01Label)
		{
			Type01Label.gameObject.SetActive(false);
		}
		if (Type02Label)
		{
			Type02Label.gameObject.SetActive(false);
		}
		if (Type03Label)
		{
			Type03Label.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// i is the 1-based slot on screen and maps to an index in the full list. Example: slot 2 on
	/// page 3 with 6 per page gives 1 + 12 = 13. A slot past the end of the list is ignored.
	/// </summary>
	public override void ElementOnSelectNum(int i)
	{
		int ArrIndexNum = i - 1 + (Page.NowPageNum - 1) * ElementNumMax;
		if (ArrIndexNum >= OnShowDataArr.length)
		{
			return;
		}
		UnityScript.Lang.Array tmpArr = (UnityScript.Lang.Array)OnShowDataArr[ArrIndexNum];
		int SelectID = Convert.ToInt32(tmpArr[2]);
		int SelectedCount = SelectedDataDict.Count;
		// A second press unselects the entry. Multi-select, or an empty selection, simply adds it.
		if (SelectedDataDict.ContainsKey(SelectID))
		{
			EleShowList[i - 1].SetSelected(false);
			OldEleShowList[i - 1].SetSelected(false);
			SelectedDataDict.Remove(SelectID);
		}
		else if (MutiSelect || SelectedCount < 1)
		{
			EleShowList[i - 1].SetSelected(true);
			OldEleShowList[i - 1].SetSelected(true);
			SelectedDataDict.Add(SelectID, tmpArr);
		}
		else
		{
			// In single-select mode the old choice is dropped and both sets are refreshed, so the
			// mark on the entry selected before is cleared on screen.
			EleShowList[i - 1].SetSelected(true);
			OldEleShowList[i - 1].SetSelected(true);
			SelectedDataDict.Clear();
			SelectedDataDict.Add(SelectID, tmpArr);
			FreshData();
			FreshOldData();
		}
		// The callback receives the pressed entry, the live selection dictionary and the full
		// shown list, in that order.
		UnityScript.Lang.Array resultArr = new UnityScript.Lang.Array();
		resultArr.push(tmpArr);
		resultArr.push(SelectedDataDict);
		resultArr.push(OnShowDataArr);
		if (OnSelectClickFunc != null)
		{
			OnSelectClickFunc(resultArr);
		}
	}
	
	public override void ElementOnSelect(GameObject button)
	{
		// The select button sits two levels under the element root, so the grandparent's name
		// gives the slot. For example "List Element 4" yields 4.
		string UnitName = button.gameObject.transform.parent.parent.gameObject.name;
		int UnitNum = UnityBuiltins.parseInt(UnitName.Substring(13));
		ElementOnSelectNum(UnitNum);
	}
	
	/// <summary>
	/// Reports a head click to OnHeadClickFunc with the same three-part array as selection, and
	/// does not change the selection.
	/// </summary>
	public override void HeadOnClick(GameObject button)
	{
		string UnitName = button.gameObject.transform.parent.gameObject.name;
		int UnitNum = UnityBuiltins.parseInt(UnitName.Substring(13));
		int ArrIndexNum = UnitNum - 1 + (Page.NowPageNum - 1) * ElementNumMax;
		UnityScript.Lang.Array tmpArr = (UnityScript.Lang.Array)OnShowDataArr[ArrIndexNum];
		UnityScript.Lang.Array resultArr = new UnityScript.Lang.Array();
		resultArr.push(tmpArr);
		resultArr.push(SelectedDataDict);
		resultArr.push(OnShowDataArr);
		if (OnHeadClickFunc != null)
		{
			OnHeadClickFunc(resultArr);
		}
	}
	
	/// <summary>
	/// Pressing the active area again clears the area filter; any other area, or any area while no
	/// filter is on, sets it. Both cases reload the list.
	/// </summary>
	public override void DoSetAreaID(int i)
	{
		if (AreaID != i || !AreaCheck)
		{
			SetArea(i);
			GetShowData();
			FreshData();
			FreshOldData();
		}
		else if (AreaID == i)
		{
			SetArea(-1);
			GetShowData();
			FreshData();
			FreshOldData();
		}
	}
	
	/// <summary>
	/// For "Area Btn 03", the text after the first 9 characters is "03", which parses to 3 and
	/// gives index 2.
	/// </summary>
	public override void AreaOnPress(GameObject button)
	{
		string UnitName = button.gameObject.name;
		int UnitNum = UnityBuiltins.parseInt(UnitName.Substring(9)) - 1;
		DoSetAreaID(UnitNum);
	}
	
	/// <summary>
	/// Toggles the type filter the same way as DoSetAreaID.
	/// </summary>
	public override void DoSetTypeID(int i)
	{
		if (TypeID != i || !TypeCheck)
		{
			SetHeadType(i);
			GetShowData();
			FreshData();
			FreshOldData();
		}
		else
		{
			SetHeadType(-1);
			GetShowData();
			FreshData();
			FreshOldData();
		}
	}
	
	/// <summary>
	/// Type button names "Type Btn 01" to "Type Btn 03" give indexes 0 to 2 the same way.
	/// </summary>
	public override void TypeOnPress(GameObject button)
	{
		string UnitName = button.gameObject.name;
		int UnitNum = UnityBuiltins.parseInt(UnitName.Substring(9)) - 1;
		DoSetTypeID(UnitNum);
	}
	
	/// <summary>
	/// Restores area, type and page together before a single reload; the page number is set before
	/// FreshData reads it.
	/// </summary>
	public override void DoSetStat(int area, int type, int page)
	{
		SetArea(area);
		SetHeadType(type);
		Page.NowPageNum = page;
		GetShowData();
		FreshData();
		FreshOldData();
	}
	
	/// <summary>
	/// Only visible slots on the current page are affected. When AllSelected is set, selected slots
	/// are unselected; otherwise unselected slots are selected. The flag then flips.
	/// </summary>
	public override void AllOnPress(GameObject button)
	{
		int i = 1;
		int MaxNum = ElementNumMax;
		i = 1;
		for (i = 1; i <= MaxNum; i++)
		{
			if (!EleShowList[i - 1].CardInfoRootObject.activeInHierarchy)
			{
				continue;
			}
			int SelectState = EleShowList[i - 1].CheckSelected();
			if (AllSelected && SelectState == 1)
			{
				ElementOnSelectNum(i);
			}
			if (!AllSelected && SelectState == 0)
			{
				ElementOnSelectNum(i);
			}
		}
		AllSelected = !AllSelected;
	}
	
	/// <summary>
	/// The drag is forwarded only when UseDrag is on and a handler is set; otherwise the head snaps
	/// back to its rest position.
	/// </summary>
	public override void HeadOnDrag(GameObject obj, Vector2 delta)
	{
		string UnitName = obj.gameObject.transform.parent.gameObject.name;
		int UnitNum = UnityBuiltins.parseInt(UnitName.Substring(13));
		if (OnHeadDragFunc != null && UseDrag)
		{
			int ArrIndex = UnitNum - 1 + (Page.NowPageNum - 1) * ElementNumMax;
			UnityScript.Lang.Array tmpArr = (UnityScript.Lang.Array)OnShowDataArr[ArrIndex];
			UnityScript.Lang.Array resultArr = new UnityScript.Lang.Array();
			resultArr.push(tmpArr);
			resultArr.push(SelectedDataDict);
			resultArr.push(OnShowDataArr);
			OnHeadDragFunc(resultArr, UnitNum, ArrIndex, EleShowList[UnitNum - 1].HeadBtn, obj, delta);
		}
		else
		{
			EleShowList[UnitNum - 1].ResetPos();
		}
	}
	
	/// <summary>
	/// Uses the same forwarding rule as HeadOnDrag, with the press state in place of the drag
	/// delta.
	/// </summary>
	public override void HeadOnPress(GameObject obj, bool ispressed)
	{
		string UnitName = obj.gameObject.transform.parent.gameObject.name;
		int UnitNum = UnityBuiltins.parseInt(UnitName.Substring(13));
		if (OnHeadPressFunc != null && UseDrag)
		{
			int ArrIndex = UnitNum - 1 + (Page.NowPageNum - 1) * ElementNumMax;
			UnityScript.Lang.Array tmpArr = (UnityScript.Lang.Array)OnShowDataArr[ArrIndex];
			UnityScript.Lang.Array resultArr = new UnityScript.Lang.Array();
			resultArr.push(tmpArr);
			resultArr.push(SelectedDataDict);
			resultArr.push(OnShowDataArr);
			OnHeadPressFunc(resultArr, UnitNum, ArrIndex, EleShowList[UnitNum - 1].HeadBtn, obj, ispressed);
		}
		else
		{
			EleShowList[UnitNum - 1].ResetPos();
		}
	}
	
	/// <summary>
	/// Must run after SetObject, which creates the buttons it wires up.
	/// </summary>
	private void BindEvent(bool force)
	{
		int i = 0;
		i = 0;
		for (i = 0; i < AreaButtonNumMax; i++)
		{
			if (AreaButton[i] != null)
			{
				AreaButton[i].InitButton(new CompilerGenerated.mv(AreaOnPress), force);
			}
		}
		if (Type01Button != null)
		{
			Type01Button.InitButton(new CompilerGenerated.mv(TypeOnPress), force);
		}
		if (Type02Button != null)
		{
			Type02Button.InitButton(new CompilerGenerated.mv(TypeOnPress), force);
		}
		if (Type03Button != null)
		{
			Type03Button.InitButton(new CompilerGenerated.mv(TypeOnPress), force);
		}
		if (AllButton != null)
		{
			AllButton.InitButton(new CompilerGenerated.mv(AllOnPress), force);
		}
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		StartCoroutine(CheckUI(active, false));
	}
	
	/// <summary>
	/// Runs the order the code relies on: find objects, bind button events, then hide every
	/// element.
	/// </summary>
	public override void Start()
	{
		ZALLARELListUI self = this;
		self.SetObject(core.UseUIForceInit);
		self.BindEvent(core.UseUIForceInit);
		StartObject();
	}
	
	public ZALLARELListUI()
	{
	}
}
