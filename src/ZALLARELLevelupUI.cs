/*
 * Shows a level-up popup that compares an old and a new level, each with its leadership and action
 * values, plus an info text. Start resolves the seven labels under "Levelup UI Panel/Content/" and
 * the back button, then binds that button to hide the popup. SetData stores a level pair and calls
 * Fresh, which reads the player's per-level arrays and writes each value into its label.
 */
using System;

using UnityEngine;

[Serializable]
public class ZALLARELLevelupUI : ZALLARELBaseUI
{
	#region UI Object

	public string UIObjectName = "Levelup UI";

	[NonSerialized]
	public UILabel RightLabel;

	[NonSerialized]
	public UILabel Lv1;

	[NonSerialized]
	public UILabel Lv2;

	[NonSerialized]
	public UILabel Leader1;

	[NonSerialized]
	public UILabel Leader2;

	[NonSerialized]
	public UILabel Action1;

	[NonSerialized]
	public UILabel Action2;

	[NonSerialized]
	public ZALLARELButtonUI BackButton;
	#endregion

	/// <summary>
	/// Both levels are used directly as indices into the per-level arrays in Fresh, so they must
	/// stay within those arrays.
	/// </summary>
	public int Level1 = 1;
	public int Level2 = 2;

	#region Intialize UI

	/// <summary>
	/// The popup is shown while its labels and button are resolved, then hidden. Each lookup is
	/// skipped when the field is already set.
	/// </summary>
	private void SetObject() {
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent(typeof(ZALLARELBaseUIManager)) as ZALLARELBaseUIManager;
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		
		PanelName = "Levelup UI Panel/";
		string tAllName = PanelName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, tAllName);
		
		string tPName = tAllName +"Content/";
		string tPNameStr1 = tPName+"Level Info/";
		string tPNameStr2 = tPName+"Leadership Info/";
		string tPNameStr3 = tPName+"Action Info/";
		string tPNameStr4 = tPName+"Right/";
		
		if (Lv1 == null)
			Lv1 = UIManager.FindUIComponent(UIObject, tPNameStr1 + "Src Label",
			                                "UILabel") as UILabel;
		if (Lv2 == null)
			Lv2 = UIManager.FindUIComponent(UIObject, tPNameStr1 + "Dest Label",
			                                "UILabel") as UILabel;
		if (Leader1 == null)
			Leader1 = UIManager.FindUIComponent(UIObject, tPNameStr2 + "Src Label",
			                                    "UILabel") as UILabel;
		if (Leader2 == null)
		    Leader2 = UIManager.FindUIComponent(UIObject, tPNameStr2 + "Dest Label",
		                                  		"UILabel") as UILabel;
		if (Action1 == null)
			Action1 = UIManager.FindUIComponent(UIObject, tPNameStr3 + "Src Label",
			                  					"UILabel") as UILabel;
		if (Action2 == null)
			Action2 = UIManager.FindUIComponent(UIObject, tPNameStr3 + "Dest Label",
			                  					"UILabel") as UILabel;
		if (RightLabel == null)
			RightLabel = UIManager.FindUIComponent(UIObject, tPNameStr4 + "Info Label",
			                         			   "UILabel") as UILabel;
		
		
		string tPControlPrefix = tAllName + "Control/";
		
		if (BackButton == null)
			BackButton = new ZALLARELButtonUI(UIManager, UIObject, tPControlPrefix + "Back Btn");
		
		ShowUI(false);
	}


	/// <summary>
	/// A pair whose first level is not below the second is ignored. SetData(5, 5) or SetData(6, 5)
	/// leaves the stored levels and labels as they were. SetData(3, 4) stores 3 and 4 and
	/// refreshes.
	/// </summary>
	public override void SetData(int lv1, int lv2) {
		InitUI();
		if (lv1 >= lv2) return;
		Level1 = lv1;
		Level2 = lv2;
		Fresh();
	}


	/// <summary>
	/// Each level indexes the leadership and action arrays. With Level1 = 3 and Level2 = 4,
	/// elements 3 and 4 of each array fill the source and destination labels. The info text is
	/// built from the same pair.
	/// </summary>
	public override void Fresh() {
		PlayerDataInfo tPInfo = UIManager.PlayerPackData.PlayerInfoManager;
		int tLeader1 = tPInfo.LeadershipLevelArr[Level1];
		int tLeader2 = tPInfo.LeadershipLevelArr[Level2];
		int tAction1 = tPInfo.LevelUpActionArr[Level1];
		int tAction2 = tPInfo.LevelUpActionArr[Level2];
		string tInfo = UIManager.PlayerPackData.RightInfoManager.GetLevelActionStr(Level1, Level2);

		UIManager.SetCompValue("", Level1, true, Lv1, "UILabel");
		UIManager.SetCompValue("", Level2, true, Lv2, "UILabel");
		UIManager.SetCompValue("", tLeader1, true, Leader1, "UILabel");
		UIManager.SetCompValue("", tLeader2, true, Leader2, "UILabel");
		UIManager.SetCompValue("", tAction1, true, Action1, "UILabel");
		UIManager.SetCompValue("", tAction2, true, Action2, "UILabel");
		UIManager.SetCompValue("", tInfo, true, RightLabel, "UILabel");
	}

	public override void GoBack(GameObject button) {
		ShowUI(false);
	}
	
	#endregion
	
	#region Event
	
	/// <summary>
	/// The null check lets binding pass if the back button was never created.
	/// </summary>
	private void BindEvent()
	{
		if (BackButton != null)
			BackButton.InitButton(GoBack);
	}
	#endregion

	#region Public Api
	
	public override void ShowUI(bool active) {
		InitUI();
		StartCoroutine(CheckUI(active, false));
	}
	
	#endregion

	#region Caution

	public override void Start()
	{
		SetObject();
		BindEvent();
	}
	
	#endregion	
}
