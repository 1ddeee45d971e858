using UnityEngine;
using System.Collections;
using CompilerGenerated;

/// <summary>
/// The player's skills, listed through the shared ListUI. SetData shows the plain pack (with the
/// area tab bar); SetModeData lets another screen pick one skill: the pick, or null on back, is
/// handed to that screen's callback.
/// </summary>
[System.Serializable]
public class ZALLARELSkillPackUI : ZALLARELBaseUI
{
	public string UIObjectName = "Skill Pack UI";
	
	[System.NonSerialized]
	public GameObject ListPositionObject;
	[System.NonSerialized]
	public GameObject AreaFuncTabPositionObject;
	public Vector3 AreaFuncTabPosition;
	[System.NonSerialized]
	public UILabel SkillNumLabel;
	
	public int ShowListNumMax = 6;
	
	//ID of the skill last picked here; the skill update screen keeps it in step with its target.
	public int SelectID = -1;
	
	//-----------------------------------------------------
	//Mode: the screen that asked for a pick, whether it is shown again after the pick, the list
	//type and the callback. An empty ModeUIName is the plain pack.
	public string ModeUIName = string.Empty;
	public bool ModeShowBack;
	public string ModeType = string.Empty;
	[System.NonSerialized]
	public mo ModeFunc;
	
	//-----------------------------------------------------
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Skill Pack Panel/";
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
		
		if (SkillNumLabel == null)
			SkillNumLabel = UIManager.FindUIComponent(UIObject,rootName+"Content/Skill Num Label","UILabel") as UILabel;
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	//The plain pack: every skill, the head opens the skill info.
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
		areafunctab.SetDepth(PanelObject.GetComponent<UIPanel>().depth + 2);
		areafunctab.SetData("SKILLPACK");
		
		SetList(ModeType,-1,-1,-1);
		FreshInfo();
		
		UIManager.BindBackBtn(this,GoBack);
	}
	
	/// <summary>
	/// onselectID is left out of the list; for POSITION, param1 is the active type and param2 the
	/// area.
	/// </summary>
	public virtual void SetModeData(string uiName, bool showBack, string uiType, int onselectID, int param1, int param2, mo func)
	{
		InitUI();
		
		ModeUIName = uiName;
		ModeShowBack = showBack;
		ModeType = uiType;
		ModeFunc = func;
		
		SetList(uiType,onselectID,param1,param2);
		FreshInfo();
		
		UIManager.BindBackBtn(this,GoBack);
	}
	
	private void SetList(string uiType, int onselectID, int param1, int param2)
	{
		ZALLARELListUI listUI = UIManager.ListUI;
		listUI.InitUI();
		listUI.ElementNumMax = ShowListNumMax;
		listUI.SetAdjustPositionObject(ListPositionObject);
		listUI.SetDepth(PanelObject.GetComponent<UIPanel>().depth + 1);
		listUI.SetListUI("SKILL",uiType,UIManager.GetCardStackNum(),onselectID,param1,param2,-1);
		listUI.SetUICallBackFunc(OnHeadClick,OnSelectClick);
	}
	
	public override void FreshInfo()
	{
		int maxSkillNum = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_MAXSKILL]);
		int curSkillNum = UIManager.PlayerPackData.SkillPackArr.length;
		
		UIManager.SetCompValue(string.Empty,string.Empty+curSkillNum+"/"+maxSkillNum,true,SkillNumLabel,"UILabel",true);
	}
	
	//-----------------------------------------------------
	//dataArr is [clicked entry, selection, shown list]; an entry is [skill data, SkillInfoContent, pack number].
	public override void OnHeadClick(UnityScript.Lang.Array dataArr)
	{
		if (dataArr == null || dataArr[0] == null)
			return;
		
		UIManager.InvokeUI("SkillInfoUI");
		UIManager.SkillInfoUI.SetSkillInfoData((UnityScript.Lang.Array)dataArr[0]);
		UIManager.ShowUI("SkillInfoUI",true);
	}
	
	public override void OnSelectClick(UnityScript.Lang.Array dataArr)
	{
		if (ModeFunc == null || dataArr == null || dataArr[0] == null)
			return;
		
		DoPick((UnityScript.Lang.Array)dataArr[0]);
	}
	
	/// <summary>
	/// Ends the mode and hands skillPackData (null when backed out) to the caller's callback.
	/// </summary>
	public virtual void DoPick(UnityScript.Lang.Array skillPackData)
	{
		mo func = ModeFunc;
		string uiName = ModeUIName;
		ModeFunc = null;
		
		if (skillPackData != null)
		{
			UnityScript.Lang.Array skillData = (UnityScript.Lang.Array)skillPackData[0];
			SelectID = System.Convert.ToInt32(skillData[4]);
		}
		
		// The list is shared: it is hidden with this screen before the callback, which may set it
		// up again for the caller, and the caller is shown after its data is set.
		bool shown = CheckShow();
		if (shown)
			UIManager.ShowUI("SkillPackUI",false);
		
		if (func != null)
			func(skillPackData);
		
		if (shown && ModeShowBack && uiName != string.Empty)
			UIManager.ShowUI(uiName,true);
	}
	
	public override void GoBack(GameObject button)
	{
		if (ModeFunc != null)
		{
			DoPick(null);
			return;
		}
		
		UIManager.BindBackBtnToLast();
		UIManager.ShowUI("SkillPackUI",false);
	}
	
	//-----------------------------------------------------
	public override void ShowUI(bool active)
	{
		InitUI();
		
		ZALLARELListUI listUI = UIManager.ListUI;
		if (listUI)
			listUI.ShowUI(active);
		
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
