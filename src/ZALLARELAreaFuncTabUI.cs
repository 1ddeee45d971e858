/*
 * Runs a tab bar that switches between the card pack, skill pack and book screens of an area, plus
 * a back button that returns to the world or stage map. Start finds the manager, panel and widgets
 * through SetObject, then BindEvent wires each button to a Go handler. SetData marks one tab as
 * selected from a type string and stores it in DataType. GetAreaID uses DataType to choose which
 * screen supplies the area ID that the handlers pass on. Each tab handler hides the other two
 * screens, fills the chosen one and shows it.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ZALLARELAreaFuncTabUI : ZALLARELBaseUI
{
	public string UIObjectName = "AreaFuncTab UI";

	public string DataType;

	public ZALLARELButtonUI BackButton;

	public ZALLARELButtonUI Tab01Button;

	public ZALLARELButtonUI Tab02Button;

	public ZALLARELButtonUI Tab03Button;

	public UILabel TabMainLabel;

	/// <summary>
	/// Only raises the depth, and only while the panel is active in the hierarchy: with depth 5, dp
	/// 10 gives 10, but dp 3 leaves it at 5.
	/// </summary>
	public override void CompDepth(int dp)
	{
		if (PanelObject)
		{
			UIPanel component = PanelObject.GetComponent<UIPanel>();
			if (component.depth < dp && PanelObject.activeInHierarchy)
				component.depth = dp;
		}
	}

	public override void SetDepth(int dp)
	{
		if (PanelObject)
		{
			UIPanel component = PanelObject.GetComponent<UIPanel>();
			component.depth = dp;
		}
	}

	/// <summary>
	/// Copies only x and y from pos and keeps the panel's current z. Vector3 is a struct, so each
	/// change is made on a copy and written back to localPosition.
	/// </summary>
	public override void SetAdjustPosition(Vector3 pos)
	{
		if (PanelObject)
		{
			float x = pos.x;
			Vector3 localPosition = PanelObject.transform.localPosition;
			Vector3 vector;
			localPosition.x = x;
			PanelObject.transform.localPosition = localPosition;
			float y = pos.y;
			vector = PanelObject.transform.localPosition;
			vector.y = y;
			PanelObject.transform.localPosition = vector;
		}
	}

	/// <summary>
	/// All three tabs are cleared first so at most one ends up selected; a type other than the
	/// three known strings leaves none selected but is still stored in DataType.
	/// </summary>
	public override void SetData(string type)
	{
		InitUI();
		if (BackButton != null)
			BackButton.SetLabel(InfoText.GetInfo().INFOTEXT_TAB_NAME_BACK);
		Tab01Button.SetSelected(false);
		Tab02Button.SetSelected(false);
		Tab03Button.SetSelected(false);
		if (type == "CARDPACK")
			Tab01Button.SetSelected(true);
		if (type == "SKILLPACK")
			Tab02Button.SetSelected(true);
		if (type == "BOOK")
			Tab03Button.SetSelected(true);
		DataType = type;
	}

	private void SetObject(bool force)
	{
		if (UIManager == null)
			UIManager = (ZALLARELBaseUIManager)RuntimeServices.Coerce(GameObject.Find("Data Logic Root").GetComponent(typeof(ZALLARELBaseUIManager)), typeof(ZALLARELBaseUIManager));
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		// The prefix is stored in PanelName and also used to build every child path below. With
		// force set, references that already exist are looked up again.
		string text = (PanelName = "AreaFuncTab Panel/");
		if (force || PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, text);
		BackButton = ZALLARELButtonUI.New(BackButton, UIManager, UIObject, (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("+", text, "Control/Back Btn"), typeof(string)), force);
		Tab01Button = ZALLARELButtonUI.New(Tab01Button, UIManager, UIObject, (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("+", text, "Control/Tab Btn 01"), typeof(string)), force);
		Tab02Button = ZALLARELButtonUI.New(Tab02Button, UIManager, UIObject, (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("+", text, "Control/Tab Btn 02"), typeof(string)), force);
		Tab03Button = ZALLARELButtonUI.New(Tab03Button, UIManager, UIObject, (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("+", text, "Control/Tab Btn 03"), typeof(string)), force);
		if (force || TabMainLabel == null)
			TabMainLabel = ((UILabel)RuntimeServices.Coerce(UIManager.FindUIComponent(UIObject, (string)RuntimeServices.Coerce(RuntimeServices.InvokeBinaryOperator("+", text, "Content/Tab Main Label"), typeof(string)), "UILabel"), typeof(UILabel)));
		// Hiding here also resets the panel depth to 102 through ShowUI.
		ShowUI(false);
	}

	public override void StartObject()
	{
	}

	public override int GetAreaID()
	{
		// Only "BOOK" takes the area from CardBookUI; any other value, null included, reads
		// ListUI.AreaID.
		return (!(DataType == "BOOK")) ? UIManager.ListUI.AreaID : UIManager.CardBookUI.AreaID;
	}

	/// <summary>
	/// With a real area (above -1) and no stage map, the area view is reloaded only if it shows
	/// another area, and the main screens are closed only if that view is hidden. Otherwise the
	/// world or stage global map opens. Either way, ListUI receives the area ID, even -1.
	/// </summary>
	public override void GoBack(GameObject button)
	{
		int areaID = GetAreaID();
		UIManager.CloseAllCardUI();
		if (areaID > -1 && !UIManager.UseStageMap)
		{
			if (UIManager.WorldAreaUI.NowAreaID != areaID)
				UIManager.WorldAreaUI.SetData(areaID, -1);
			if (!UIManager.WorldAreaUI.UIObject.activeInHierarchy)
			{
				UIManager.CloseAllMainUI();
				UIManager.ShowUI("WorldAreaUI", true);
			}
		}
		else
		{
			UIManager.CloseAllMainUI();
			if (!UIManager.UseStageMap)
			{
				UIManager.WorldGlobalUI.SetData();
				UIManager.ShowUI("WorldGlobalUI", true);
			}
			else
			{
				UIManager.ShowUI("StageGlobalUI", true);
				UIManager.StageGlobalUI.SetData();
			}
		}
		UIManager.ListUI.PreSetListArea(areaID);
	}

	public override void GoTab(GameObject button)
	{
		// Only logs the button's name; it is not bound by BindEvent.
		print(button.gameObject.name);
	}

	public override void GoSkillPack(GameObject button)
	{
		int areaID = GetAreaID();
		UIManager.ShowUI("CardBookUI", false);
		UIManager.ShowUI("CardPackUI", false);
		UIManager.SkillPackUI.SetData();
		UIManager.ShowUI("SkillPackUI", true);
		UIManager.ListUI.PreSetListArea(areaID);
	}

	public override void GoCardPack(GameObject button)
	{
		int areaID = GetAreaID();
		UIManager.ShowUI("CardBookUI", false);
		UIManager.ShowUI("SkillPackUI", false);
		UIManager.CardPackUI.SetData();
		UIManager.ShowUI("CardPackUI", true);
		UIManager.ListUI.PreSetListArea(areaID);
	}

	public override void GoBook(GameObject button)
	{
		// Unlike the other two tab handlers, this one does not pass the area to
		// ListUI.PreSetListArea.
		int areaID = GetAreaID();
		UIManager.ShowUI("CardPackUI", false);
		UIManager.ShowUI("SkillPackUI", false);
		UIManager.CardBookUI.SetData(0, 0);
		UIManager.CardBookUI.SetData(areaID, 0);
		UIManager.ShowUI("CardBookUI", true);
	}

	/// <summary>
	/// Buttons that SetObject could not fill are skipped. The back button's label is set in SetData
	/// rather than here.
	/// </summary>
	private void BindEvent(bool force)
	{
		if (BackButton != null)
			BackButton.InitButton(GoBack, force);
		if (Tab01Button != null)
		{
			Tab01Button.SetLabel(InfoText.GetInfo().INFOTEXT_MAP_NAME_CARD);
			Tab01Button.InitButton(GoCardPack, force);
		}
		if (Tab02Button != null)
		{
			Tab02Button.SetLabel(InfoText.GetInfo().INFOTEXT_MAP_NAME_SKILL);
			Tab02Button.InitButton(GoSkillPack, force);
		}
		if (Tab03Button != null)
		{
			Tab03Button.SetLabel(InfoText.GetInfo().INFOTEXT_MAP_NAME_BOOK);
			Tab03Button.InitButton(GoBook, force);
		}
	}

	public override void ShowUI(bool active)
	{
		InitUI();
		// The show or hide itself is left to the CheckUI coroutine; a hide also resets the depth
		// to 102.
		StartCoroutine(CheckUI(active, false));
		if (!active)
			SetDepth(102);
	}

	public override void Start()
	{
		ZALLARELAreaFuncTabUI zallaRelAreaFuncTabUI = this;
		// SetObject must come first, since BindEvent works on the buttons it finds;
		// core.UseUIForceInit decides whether existing references are looked up again.
		zallaRelAreaFuncTabUI.SetObject(core.UseUIForceInit);
		zallaRelAreaFuncTabUI.BindEvent(core.UseUIForceInit);
		StartObject();
	}
}
