using UnityEngine;
using System.Collections;
using CompilerGenerated;

/// <summary>
/// The player's cards, listed through the shared ListUI. SetData shows the plain pack (with the
/// area tab bar); SetModeData lets another screen pick one card (or several, ModePickNum): the
/// pick, or null on back, is handed to that screen's callback.
/// </summary>
[System.Serializable]
public class ZALLARELCardPackUI : ZALLARELBaseUI
{
	public string UIObjectName = "Card Pack UI";
	
	[System.NonSerialized]
	public GameObject ListPositionObject;
	[System.NonSerialized]
	public GameObject AreaFuncTabPositionObject;
	public Vector3 AreaFuncTabPosition;
	[System.NonSerialized]
	public UILabel CardNumLabel;
	
	public int ShowListNumMax = 6;
	
	//-----------------------------------------------------
	//Mode: the screen that asked for a pick, whether it is shown again after the pick, the list
	//type and the callback. An empty ModeUIName is the plain pack.
	public string ModeUIName = string.Empty;
	public bool ModeShowBack;
	public string ModeType = string.Empty;
	[System.NonSerialized]
	public mo ModeFunc;
	//The rows a pick of several takes (the caller sets it after SetModeData; 0 picks one entry): the
	//pick ends, with the list's selection (GetPickArr), when it holds them all or on back.
	public int ModePickNum;
	
	//-----------------------------------------------------
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Card Pack Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		if (ListPositionObject == null)
			ListPositionObject = UIManager.FindUIObject(UIObject,rootName+"Position/List Position");
		
		if (AreaFuncTabPositionObject == null)
		{
			AreaFuncTabPositionObject = UIManager.FindUIObject(UIObject,rootName+"Position/AreaFuncTab Position");
			if (AreaFuncTabPositionObject)
				AreaFuncTabPosition = AreaFuncTabPositionObject.transform.localPosition;
		}
		
		if (CardNumLabel == null)
			CardNumLabel = UIManager.FindUIComponent(UIObject,rootName+"Content/Card Num Label","UILabel") as UILabel;
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	//The plain pack: every card, the head opens the card screen.
	public override void SetData()
	{
		InitUI();
		
		ModeUIName = string.Empty;
		ModeShowBack = false;
		ModeType = "PACKLIST";
		ModeFunc = null;
		
		ZALLARELAreaFuncTabUI areafunctab = UIManager.AreaFuncTabUI;
		areafunctab.InitUI();
		areafunctab.SetAdjustPosition(AreaFuncTabPosition);
		// Drawn two steps above this panel, as the card book does.
		areafunctab.SetDepth(PanelObject.GetComponent<UIPanel>().depth + 2);
		areafunctab.SetData("CARDPACK");
		
		SetList(ModeType,-1,-1,-1,-1,null,null,false);
		FreshInfo();
		
		UIManager.BindBackBtn(this,GoBack);
	}
	
	public virtual void SetModeData(string uiName, bool showBack, string uiType, int onselectID, int param1, int param2, int onselectType, mo func)
	{
		SetModeData(uiName,showBack,uiType,onselectID,param1,param2,onselectType,func,null,null,false);
	}
	
	/// <summary>
	/// onselectID is left out of the list, param1/param2 are the list's parameters (star range for
	/// COSTLIST), onselectType the wanted card type (-1 any), addTypeArr further allowed types,
	/// subIDArr card IDs to leave out, auto the auto-select filter.
	/// </summary>
	public virtual void SetModeData(string uiName, bool showBack, string uiType, int onselectID, int param1, int param2, int onselectType, mo func, UnityScript.Lang.Array addTypeArr, UnityScript.Lang.Array subIDArr, bool auto)
	{
		InitUI();
		
		ModeUIName = uiName;
		ModeShowBack = showBack;
		ModeType = uiType;
		ModeFunc = func;
		ModePickNum = 0;
		
		SetList(uiType,onselectID,param1,param2,onselectType,addTypeArr,subIDArr,auto);
		FreshInfo();
		
		UIManager.BindBackBtn(this,GoBack);
	}
	
	private void SetList(string uiType, int onselectID, int param1, int param2, int onselectType, UnityScript.Lang.Array addTypeArr, UnityScript.Lang.Array subIDArr, bool auto)
	{
		ZALLARELListUI listUI = UIManager.ListUI;
		listUI.InitUI();
		listUI.ElementNumMax = ShowListNumMax;
		listUI.SetAdjustPositionObject(ListPositionObject);
		listUI.SetDepth(PanelObject.GetComponent<UIPanel>().depth + 1);
		listUI.SetListUI("CARD",uiType,UIManager.GetCardStackNum(),onselectID,param1,param2,onselectType,addTypeArr,subIDArr,auto);
		listUI.SetUICallBackFunc(OnHeadClick,OnSelectClick);
	}
	
	public override void FreshInfo()
	{
		int maxCardNum = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_MAXCARD]);
		int curCardNum = UIManager.PlayerPackData.CardPackArr.length;
		
		UIManager.SetCompValue(string.Empty,string.Empty+curCardNum+"/"+maxCardNum,true,CardNumLabel,"UILabel",true);
	}
	
	//-----------------------------------------------------
	//dataArr is [clicked entry, selection, shown list]; an entry is [card data, CardInfoContent, pack number].
	public override void OnHeadClick(UnityScript.Lang.Array dataArr)
	{
		if (dataArr == null || dataArr[0] == null)
			return;
		
		UnityScript.Lang.Array cardPackData = (UnityScript.Lang.Array)dataArr[0];
		
		UIManager.InvokeUI("CardInfoUI");
		UIManager.CardInfoUI.SetCardInfoData(cardPackData);
		UIManager.ShowUI("CardInfoUI",true);
	}
	
	public override void OnSelectClick(UnityScript.Lang.Array dataArr)
	{
		// The plain pack has no pick.
		if (ModeFunc == null || dataArr == null || dataArr[0] == null)
			return;
		
		if (ModePickNum > 0 && UIManager.ListUI.SelectedDataDict.Count < ModePickNum)
			return;
		
		DoPick((ModePickNum > 0) ? GetPickArr() : (UnityScript.Lang.Array)dataArr[0]);
	}
	
	//The list's selection, in the order picked.
	public virtual UnityScript.Lang.Array GetPickArr()
	{
		UnityScript.Lang.Array pickArr = new UnityScript.Lang.Array();
		foreach (UnityScript.Lang.Array entry in UIManager.ListUI.SelectedDataDict.Values)
			pickArr.push(entry);
		return pickArr;
	}
	
	/// <summary>
	/// Ends the mode and hands cardPackData (null when backed out) to the caller's callback. The
	/// screens are swapped only when this one is shown, so an auto-select that never opened it
	/// leaves the caller as it is.
	/// </summary>
	public virtual void DoPick(UnityScript.Lang.Array cardPackData)
	{
		mo func = ModeFunc;
		string uiName = ModeUIName;
		ModeFunc = null;
		
		// The list is shared: it is hidden with this screen before the callback, which may set it
		// up again for the caller, and the caller is shown after its data is set.
		bool shown = CheckShow();
		if (shown)
			UIManager.ShowUI("CardPackUI",false);
		
		if (func != null)
			func(cardPackData);
		
		if (shown && ModeShowBack && uiName != string.Empty)
			UIManager.ShowUI(uiName,true);
	}
	
	public override void GoBack(GameObject button)
	{
		if (ModeFunc != null)
		{
			DoPick((ModePickNum > 0) ? GetPickArr() : null);
			return;
		}
		
		UIManager.BindBackBtnToLast();
		UIManager.ShowUI("CardPackUI",false);
	}
	
	//-----------------------------------------------------
	public override void ShowUI(bool active)
	{
		InitUI();
		
		ZALLARELListUI listUI = UIManager.ListUI;
		if (listUI)
			listUI.ShowUI(active);
		
		// The area tab bar belongs to the plain pack only.
		ZALLARELAreaFuncTabUI areafunctab = UIManager.AreaFuncTabUI;
		if (areafunctab && (!active || ModeUIName == string.Empty))
			areafunctab.ShowUI(active);
		
		CheckUI(active);
	}
	
	public override void Start()
	{
		SetObject();
	}
}
