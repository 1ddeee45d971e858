/*
 * Sets up and drives the world overview screen. Start runs SetObject, which finds the area
 * buttons, their Finish marks and the in-progress row, then BindEvent wires them to GoArea,
 * GoAction and CancelAction. SetData and FreshData fill each area button from CheckAreaMapStat and
 * read the saved map from SaveArr[0] into SaveMapID and SaveAreaID, which the resume and give-up
 * handlers use. GoArea and GoAction hand control to the world area screen, and GoMainPage, also
 * bound to the back button, returns to the main page.
 */
using UnityEngine;
using System;
using System.Collections;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The world overview (world mode, UseStageMap off): one button per area, marked new while the
/// area has a map to fight and finished once all are won, and the map left in progress, which can
/// be resumed or given up.
/// </summary>
[Serializable]
public class ZALLARELWorldGlobalUI : ZALLARELBaseUI
{
	public string UIObjectName = "World Global UI";
	
	public int AreaButtonNumMax = 6;
	
	[NonSerialized]
	public ZALLARELButtonUI[] AreaButton;
	[NonSerialized]
	public GameObject[] AreaFinishObject;
	
	[NonSerialized]
	public GameObject OnActionObject;
	[NonSerialized]
	public UILabel OnActionLabel;
	[NonSerialized]
	public ZALLARELButtonUI OnActionButton;
	[NonSerialized]
	public ZALLARELButtonUI OnActionCancelButton;
	
	public int SaveMapID = -1;
	public int SaveAreaID = -1;
	
	//-----------------------------------------------------
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "World Global Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		string rootContent = rootName+"Content/";
		
		AreaButton = new ZALLARELButtonUI[AreaButtonNumMax];
		AreaFinishObject = new GameObject[AreaButtonNumMax];
		// Names are built as "0"+i, so i = 3 looks up "Area Btn 03" and its "Finish" child; index
		// i-1 keeps the arrays zero-based.
		for( int i = 1 ; i <= AreaButtonNumMax ; ++i )
		{
			AreaButton[i-1] = new ZALLARELButtonUI(UIManager,UIObject,rootContent+"Area Btn 0"+i);
			AreaFinishObject[i-1] = UIManager.FindUIObject(UIObject,rootContent+"Area Btn 0"+i+"/Finish");
		}
		
		string rootAction = rootContent+"OnAction/";
		
		if (OnActionObject == null)
			OnActionObject = UIManager.FindUIObject(UIObject,rootAction);
		
		if (OnActionLabel == null)
			OnActionLabel = UIManager.FindUIComponent(UIObject,rootAction+"OnAction Label","UILabel") as UILabel;
		
		if (OnActionButton == null)
			OnActionButton = new ZALLARELButtonUI(UIManager,UIObject,rootAction+"OnAction Btn");
		
		if (OnActionCancelButton == null)
			OnActionCancelButton = new ZALLARELButtonUI(UIManager,UIObject,rootAction+"OnActionCancel Btn");
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	public override void SetData()
	{
		InitUI();
		
		FreshData();
		
		// The back button drops its GameObject argument and always goes to the main page.
		UIManager.BindBackBtn(this,(GameObject obj) => GoMainPage());
	}
	
	public override void FreshData()
	{
		PackData pack = UIManager.PlayerPackData;
		StoryMapSet mapInfoManager = pack.MapInfoManager;
		
		for( int i = 0 ; i < AreaButtonNumMax ; ++i )
		{
			// -1: no map open in the area, 0: every map won, 1: a map to fight.
			int areaStat = -1;
			// Areas at or beyond MaxAreaNum keep -1 and their buttons are hidden; with MaxAreaNum
			// 4, buttons 5 and 6 stay hidden.
			if (i < mapInfoManager.MaxAreaNum)
				areaStat = pack.CheckAreaMapStat(i,-1);
			
			AreaButton[i].SetShow(areaStat >= 0);
			
			if (areaStat < 0)
				continue;
			
			AreaButton[i].SetLabel(pack.GetAreaName(i));
			AreaButton[i].SetButtonNormal(pack.GetAreaIcon(i));
			AreaButton[i].SetShowNew(areaStat > 0);
			
			if (AreaFinishObject[i])
				AreaFinishObject[i].SetActive(areaStat == 0);
		}
		
		//-----------------------------------------------------
		//The map left in progress: save [1] map, [3] area.
		Array save = (Array)UIManager.PlayerNet.SaveArr[0];
		int saveMapID = System.Convert.ToInt32(save[1]);
		int saveAreaID = System.Convert.ToInt32(save[3]);
		
		// Cleared on every refresh, so after a give-up or an invalid save GoAction finds -1 and
		// does nothing.
		SaveMapID = -1;
		SaveAreaID = -1;
		
		MapContent saveMap = null;
		// Both save fields must be 0 or above, but the area shown is the map's own AreaID from the
		// map list, not save[3].
		if (saveMapID >= 0 && saveAreaID >= 0)
			saveMap = mapInfoManager.GetMapContainData(saveMapID);
		
		if (saveMap != null && saveMap.AreaID >= 0 && saveMap.AreaID < mapInfoManager.MaxAreaNum)
		{
			SaveMapID = saveMapID;
			SaveAreaID = saveMap.AreaID;
			
			OnActionObject.SetActive(true);
			UIManager.SetCompValue(string.Empty,InfoText.GetInfo().INFOTEXT_GLOBLE_NAME_NOWMAP+"("+pack.GetAreaName(SaveAreaID)+")"+saveMap.Name,true,OnActionLabel,"UILabel",true);
		}
		else
		{
			OnActionObject.SetActive(false);
		}
	}
	
	//-----------------------------------------------------
	public override void GoArea(GameObject button)
	{
		// "Area Btn 0N" is area N-1.
		string areaName = button.gameObject.name;
		// "Area Btn " is 9 characters, so "Area Btn 03" leaves "03", parsed as 3, giving area 2.
		int areaID = UnityScript.Lang.UnityBuiltins.parseInt(areaName.Substring(9))-1;
		
		if (areaID < 0 || areaID >= AreaButtonNumMax)
			return;
		
		UIManager.ShowUI("WorldGlobalUI",false);
		
		UIManager.InvokeUI("WorldAreaUI");
		UIManager.WorldAreaUI.SetData(areaID,-1);
		UIManager.ShowUI("WorldAreaUI",true);
	}
	
	public override void GoAction(GameObject button)
	{
		if (SaveAreaID < 0 || SaveMapID < 0)
			return;
		
		MapContent saveMap = UIManager.PlayerPackData.GetMapInfo(SaveMapID);
		
		UIManager.InvokeUI("WorldAreaUI");
		// The area screen is filled with the saved map's area and type before the map screen
		// opens, so it holds that area's data when the map is opened.
		UIManager.WorldAreaUI.SetData(SaveAreaID,saveMap.TypeID);
		
		UIManager.ShowUI("WorldGlobalUI",false);
		UIManager.OpenMapUI(SaveAreaID,saveMap.StageID,SaveMapID,false);
	}
	
	public override void CancelAction(GameObject button)
	{
		// Run as a coroutine so the server request's frames pass before the screen is refreshed.
		StartCoroutine(DoReset());
	}
	
	/// <summary>
	/// A story request with -1 for the saved map gives up the progress; the screen is refreshed
	/// only when the server took it.
	/// </summary>
	public override IEnumerator DoReset()
	{
		yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(-1,SaveMapID,false,false,false,false,null));
		
		// On any other status the old in-progress row and SaveMapID stay as they were.
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
			FreshData();
	}
	
	public override void GoMainPage()
	{
		UIManager.ShowUI("WorldGlobalUI",false);
		
		// MainPageUI.SetData is started, not waited on: the page is shown while its coroutine goes
		// on.
		StartCoroutine(UIManager.MainPageUI.SetData());
		UIManager.ShowUI("MainPageUI",true);
		
		// TopUI may be unset, so it is checked before CheckType.
		if (UIManager.TopUI)
			UIManager.TopUI.CheckType(true);
	}
	
	//-----------------------------------------------------
	private void BindEvent()
	{
		for( int i = 0 ; i < AreaButtonNumMax ; ++i )
			AreaButton[i].InitButton(GoArea);
		
		OnActionButton.InitButton(GoAction);
		OnActionCancelButton.InitButton(CancelAction);
	}
	
	public override void ShowUI(bool active)
	{
		// Unlike the world area screen, showing this one leaves the bottom bar as it is.
		InitUI();
		CheckUI(active);
	}
	
	public override void Start()
	{
		// SetObject must come first: BindEvent reads the button arrays it creates, which are null
		// before that.
		SetObject();
		BindEvent();
	}
}
