using UnityEngine;
using System.Collections;

/// <summary>
/// Pop-up with one skill's details, opened from a skill list's head button.
/// </summary>
[System.Serializable]
public class ZALLARELSkillInfoUI : ZALLARELBaseUI
{
	public string UIObjectName = "Skill Info UI";
	
	[System.NonSerialized]
	public ZALLARELCardInfo SkillShowDataInfo;
	[System.NonSerialized]
	public ZALLARELButtonUI CloseButton;
	
	public UnityScript.Lang.Array SkillDataOnShow;
	
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Skill Info Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		if (SkillShowDataInfo == null)
			SkillShowDataInfo = new ZALLARELCardInfo(UIManager,UIObject,rootName+"Content/Skill Info",0);
		
		if (SkillShowDataInfo != null)
			SkillShowDataInfo.BindEvent(null,null);
		
		if (CloseButton == null)
			CloseButton = new ZALLARELButtonUI(UIManager,UIObject,rootName+"Control/Close Btn");
		
		ShowUI(false);
	}
	
	/// <summary>
	/// skillPackData is a skill pack entry: [skill data, SkillInfoContent, pack number].
	/// </summary>
	public virtual void SetSkillInfoData(UnityScript.Lang.Array skillPackData)
	{
		InitUI();
		
		SkillDataOnShow = skillPackData;
		
		if (SkillShowDataInfo != null)
			SkillShowDataInfo.SetData(SkillDataOnShow,UIManager,"SKILL",true);
	}
	
	public override void DoClose(GameObject button)
	{
		UIManager.ShowUI("SkillInfoUI",false);
	}
	
	private void BindEvent()
	{
		CloseButton.InitButton(DoClose);
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		// A pop-up over the list: it leaves the screen under it and the back button alone.
		StartCoroutine(CheckUI(active,false));
	}
	
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
