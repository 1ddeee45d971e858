/*
 * Drives a skill upgrade panel: a target skill is chosen, other skills are picked from the shared
 * list as material, and the upgrade request is sent over the network. Start finds the widgets in
 * SetObject before BindEvent wires the buttons. SetData stores the target, resets the totals and
 * sets up UIManager.ListUI with this panel's callbacks. List picks reach OnSelectClick, which
 * rebuilds the cost arrays in CountExp and shows the totals in FreshAddData. SelectTargetSkill
 * hands control to SkillPackUI, which returns its choice through SetData.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using CompilerGenerated;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ZALLARELSkillUpdateUI : ZALLARELBaseUI
{
    public string UIObjectName = "Card SkillUpdate UI";
    [NonSerialized]
    public Vector3 ListPosition;
    [NonSerialized]
    public GameObject ListPositionObject;
    [NonSerialized]
    public ZALLARELCardInfo SkillShowDataInfo;
    [NonSerialized]
    public ZALLARELButtonUI SkillSelectButton;
    [NonSerialized]
    public ZALLARELButtonUI DoButton;
    [NonSerialized]
    public UILabel SumNumLabel;
    [NonSerialized]
    public UILabel SumExpLabel;
    /// <summary>
    /// Layout read by SetData: [0] info array ([1] level, [4] skill ID), [1] SkillInfoContent, [2]
    /// number.
    /// </summary>
    public Array OnSelectSkillData;
    public int OnSelectSkillID;
    public int OnSelectSkillNum;
    /// <summary>
    /// This array and CostSkillIDArr are filled in step by CountExp, so each index pairs a number
    /// with an ID. DoUpdate sends both.
    /// </summary>
    public Array CostSkillNumArr;
    public Array CostSkillIDArr;
    public int SumNum;
    public int SumExp;
    /// <summary>
    /// CountExp sets UpLv to NowLv on every path.
    /// </summary>
    public int UpLv = 1;
    public int NowLv = 1;
    public int MaxLv = 1;
    /// <summary>
    /// Copied into ListUI.ElementNumMax by SetData.
    /// </summary>
    public int ShowListNumMax = 5;
    
    /// <summary>
    /// Returns 0 with no target, 1 with a target but no material picks, and 2 with both.
    /// </summary>
    public override int GetStat()
    {
        if (RuntimeServices.EqualityOperator(OnSelectSkillData, null))
        {
            return 0;
        }
        if (!(!RuntimeServices.EqualityOperator(CostSkillNumArr, null) && CostSkillNumArr.length > 0))
        {
            return 1;
        }
        return 2;
    }
    
    /// <summary>
    /// The page and area are read before SetData reconfigures the list, so DoSetStat can restore
    /// them afterward. The target is reloaded by ID so its data reflects the current pack.
    /// </summary>
    public override void Refresh()
    {
        InitUI();
        ZALLARELListUI listUI = UIManager.ListUI;
        int pageNum = listUI.Page.NowPageNum;
        int areaID = listUI.AreaID;
        int selectID = -1;
        OnSelectSkillData = UIManager.PlayerPackData.GetSkillPackDataFromID(OnSelectSkillID);
        SetData(OnSelectSkillData);
        listUI.InitUI();
        listUI.DoSetStat(areaID, selectID, pageNum);
    }
    
    /// <summary>
    /// A null dictionary only zeroes the totals and leaves the cost arrays as they were; SetData
    /// clears them just before calling this. Otherwise the arrays are rebuilt from every dictionary
    /// value, so three picks give SumNum 3, and SumExp is the pack manager's percent cast to int.
    /// </summary>
    public override void CountExp(Dictionary<int, Array> skillDict)
    {
        if (RuntimeServices.EqualityOperator(skillDict, null))
        {
            SumExp = 0;
            SumNum = 0;
            UpLv = NowLv;
            return;
        }
        Array skillArr = new Array();
        CostSkillNumArr = new Array();
        CostSkillIDArr = new Array();
        System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(skillDict.Values);
        while (enumerator.MoveNext())
        {
            object item = enumerator.Current;
            item = ((item is Array) ? ((Array)item) : ((Array)RuntimeServices.Coerce(item, typeof(Array))));
            Array skillPackData = (Array)item;
            object obj = skillPackData[0];
            obj = ((obj is Array) ? ((Array)obj) : ((Array)RuntimeServices.Coerce(obj, typeof(Array))));
            Array skillInfoData = (Array)obj;
            UnityRuntimeServices.Update(enumerator, skillPackData);
            int skillID = RuntimeServices.UnboxInt32(skillInfoData[4]);
            int skillNum = RuntimeServices.UnboxInt32(skillPackData[2]);
            UnityRuntimeServices.Update(enumerator, skillPackData);
            skillArr.push(skillPackData);
            UnityRuntimeServices.Update(enumerator, skillPackData);
            CostSkillNumArr.push(skillNum);
            CostSkillIDArr.push(skillID);
        }
        SumNum = skillArr.length;
        if (SumNum > 0)
        {
            SumExp = 0 + (int)UIManager.PlayerPackData.CountPackSkillSumPercent(OnSelectSkillData, skillArr);
            UpLv = NowLv;
            return;
        }
        SumExp = 0;
        UpLv = NowLv;
    }
    
    public override void FreshAddData()
    {
        UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_SKILLUPDATE_NAME_SELECTNUM, SumNum), true, SumNumLabel, "UILabel", true);
        UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_SKILLUPDATE_NAME_SELECTEFFECT, SumExp), true, SumExpLabel, "UILabel", true);
    }

    /// <summary>
    /// Each widget is looked up only while its field is null, so repeated calls reuse what was
    /// found. The lookups sit between ShowUI(true) and ShowUI(false), so the panel ends hidden.
    /// </summary>
    private new void SetObject()
    {
		if (UIManager == null) 
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		string panelPath = "Card SkillUpdate Panel/";
		PanelName = panelPath;
		if(PanelObject == null) 
			PanelObject = UIManager.FindUIObject(UIObject, panelPath);
		string contentPath = RuntimeServices.op_Addition(panelPath, "Content/");
		if(SumNumLabel == null) SumNumLabel = (UILabel)UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(contentPath, "Sum Num Label"), "UILabel");
		if(SumExpLabel == null) SumExpLabel = (UILabel)UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(contentPath, "Sum Exp Label"), "UILabel");
		if(RuntimeServices.EqualityOperator(SkillShowDataInfo, null)) 
			SkillShowDataInfo = new ZALLARELCardInfo(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Skill Info"), 0);
		// The target-skill event is bound again on every call, including when the info object
		// already existed.
		if(SkillShowDataInfo != null) SkillShowDataInfo.BindEvent(new mv(this.SelectTargetSkill), null);
		if(RuntimeServices.EqualityOperator(SkillSelectButton, null)) 
			SkillSelectButton = new ZALLARELButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Skill Select Btn"));
		if(RuntimeServices.EqualityOperator(DoButton, null)) 
			DoButton = new ZALLARELButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(contentPath, "Do Btn"));
		if(ListPositionObject == null)
		{
			ListPositionObject = UIManager.FindUIObject(UIObject, RuntimeServices.op_Addition(panelPath, "Position/List Position"));
			// ListPosition is captured only on the first lookup of the position object.
			ListPosition = ListPositionObject.transform.localPosition;
		}
		ShowUI(false);
    }

    /// <summary>
    /// A null dataArr leaves the IDs at -1 and the levels at 1, yet the list is still set up with
    /// skill ID -1.
    /// </summary>
    public override void SetData(Array dataArr)
    {
		InitUI();
		OnSelectSkillData = dataArr;
		CostSkillNumArr = new Array();
		CostSkillIDArr = new Array();
		SumNum = 0;
		SumExp = 0;
		MaxLv = 1;
		NowLv = 1;
		OnSelectSkillID = -1;
		OnSelectSkillNum = -1;
		if(OnSelectSkillData != null)
		{
			object obj = OnSelectSkillData[0];
			obj = (obj is Array) ? ((Array)obj) : ((Array)RuntimeServices.Coerce(obj, typeof(Array)));
			Array skillInfoData = (Array)obj;
			object obj2 = OnSelectSkillData[1];
			obj2 = (obj2 is SkillInfoContent) ? ((SkillInfoContent)obj2) : ((SkillInfoContent)RuntimeServices.Coerce(obj2, typeof(SkillInfoContent)));
			SkillInfoContent skillInfoContent = (SkillInfoContent)obj2;
			OnSelectSkillNum = RuntimeServices.UnboxInt32(OnSelectSkillData[2]);
			OnSelectSkillID = RuntimeServices.UnboxInt32(skillInfoData[4]);
			MaxLv = skillInfoContent.MaxLevel;
			NowLv = RuntimeServices.UnboxInt32(skillInfoData[1]);
		}
		ZALLARELListUI listUI = UIManager.ListUI;
		listUI.InitUI();
		listUI.ElementNumMax = ShowListNumMax;
		listUI.SetAdjustPositionObject(ListPositionObject);
        // Places the list one depth above this panel.
        listUI.SetDepth((PanelObject.GetComponent<UIPanel>().depth + 1));
		listUI.SetListUI("SKILL", "COSTLIST", UIManager.GetCardStackNum(), OnSelectSkillID, -1, -1, -1);
		listUI.SetUICallBackFunc(new mo(this.OnHeadClick), new mo(this.OnSelectClick));
		if(SkillShowDataInfo != null) SkillShowDataInfo.SetData(OnSelectSkillData, UIManager, "SKILL", true);
		UIManager.BindBackBtn(this, new mv(this.GoBack));
		// Zeroes the totals for the new target, then shows those zeros.
		CountExp(null);
		FreshAddData();
		// Keeps SkillPackUI's selection in step with this target.
		UIManager.SkillPackUI.SelectID = OnSelectSkillID;
    }
    
    /// <summary>
    /// Ignored until a target exists. dataArr[1] must hold the dictionary of current picks, and the
    /// whole selection is recounted on each click.
    /// </summary>
    public override void OnSelectClick(Array dataArr)
    {
        if (RuntimeServices.EqualityOperator(OnSelectSkillData, null))
        {
            return;
        }
        object obj = dataArr[1];
        obj = ((obj is Dictionary<int, Array>) ? ((Dictionary<int, Array>)obj) : ((Dictionary<int, Array>)RuntimeServices.Coerce(obj, typeof(Dictionary<int, Array>))));
        Dictionary<int, Array> skillDict = (Dictionary<int, Array>)obj;
        CountExp(skillDict);
        FreshAddData();
    }
    
    /// <summary>
    /// Opens SkillInfoUI with the clicked entry's info array. A null array or a null first element
    /// is ignored.
    /// </summary>
    public override void OnHeadClick(Array dataArr)
    {
		if (RuntimeServices.EqualityOperator(dataArr, null) || RuntimeServices.EqualityOperator(dataArr[0], null))
		{
			return;
		}
		object obj = dataArr[0];
		obj = ((obj is Array) ? ((Array)obj) : ((Array)RuntimeServices.Coerce(obj, typeof(Array))));
		Array skillInfoData = (Array)obj;
		UIManager.SkillInfoUI.SetSkillInfoData(skillInfoData);
		UIManager.ShowUI("SkillInfoUI", true);
    }
    
    /// <summary>
    /// Hides this panel and passes SetData as SkillPackUI's callback, so the chosen skill comes
    /// back as a new target.
    /// </summary>
    public override void SelectTargetSkill(GameObject button)
    {
		UIManager.ShowUI("SkillUpdateUI", false);
		UIManager.SkillPackUI.SetModeData("SkillUpdateUI", true, "COMMONTARGET", -1, -1, -1, new mo(this.SetData));
		UIManager.ShowUI("SkillPackUI", true);
    }
    
    /// <summary>
    /// Needs a valid target and at least one material in each cost array. Otherwise the request is
    /// not started.
    /// </summary>
    public override void DoUpdate(GameObject button)
    {
		if(OnSelectSkillNum < 0 || OnSelectSkillID < 0 || RuntimeServices.EqualityOperator(CostSkillNumArr, null) || RuntimeServices.EqualityOperator(CostSkillIDArr, null))
			return;
		if(CostSkillNumArr.length < 1 || CostSkillIDArr.length < 1)
			return;
		StartCoroutine_Auto(UIManager.PlayerNet.DoSkillUpdate(OnSelectSkillNum, CostSkillNumArr, OnSelectSkillID, CostSkillIDArr));
    }
    
    public override void GoBack(GameObject button)
    {
		UIManager.ShowUI("SkillUpdateUI", false);
		UIManager.PositionUI.SetData();
		UIManager.ShowUI("PositionUI", true);
    }
    
    private void BindEvent()
    {
		SkillSelectButton.InitButton(new mv(this.SelectTargetSkill));
		DoButton.InitButton(new mv(this.DoUpdate));
    }
    
    /// <summary>
    /// The list is shown only when opening with a target set, and hiding always hides it.
    /// ShowControl is set to the opposite of active.
    /// </summary>
    public override void ShowUI(bool active)
    {
		InitUI();
		ZALLARELListUI listUI = UIManager.ListUI;
		if (listUI)
		{
			ZALLARELListUI zallaRelListUI = listUI;
			bool showList = active;
			if (active)
			{
				showList = !RuntimeServices.EqualityOperator(OnSelectSkillData, null);
			}
			zallaRelListUI.ShowUI(showList);
		}
		UIManager.ShowControl = !active;
		CheckUI(active);
    }

    /// <summary>
    /// SetObject must run first, because BindEvent uses the buttons it creates.
    /// </summary>
    public override void Start()
    {
		ZALLARELSkillUpdateUI zallaRelSkillUpdateUI = this;
		zallaRelSkillUpdateUI.SetObject();
		zallaRelSkillUpdateUI.BindEvent();
    }

    /// <summary>
    /// Reapplies the same defaults as the field initializers.
    /// </summary>
    public ZALLARELSkillUpdateUI() : base()
    {
        UIObjectName = "Card SkillUpdate UI";
        UpLv = 1;
        NowLv = 1;
        MaxLv = 1;
        ShowListNumMax = 5;
    }
	
}
