/*
 * Holds up to MaxHelpUINum help pages, found by name under the help panel. ShowHelp activates one
 * page, hides the guide UI and shows the close button. DoClose reverses this: it restores the
 * guide UI, hides the close button and deactivates every page; Start closes everything after the
 * lookup.
 */
using UnityEngine;

[System.Serializable]
public class ZALLARELHelpUI : ZALLARELBaseUI
{
	public string UIObjectName; 
	
	[System.NonSerialized]
	public ZALLARELButtonUI CloseButton;
	[System.NonSerialized]
	public GameObject[] HelpUIObjectArr;
	public int MaxHelpUINum; // max help count

	public ZALLARELHelpUI()
	{
		UIObjectName = "Help UI";
		MaxHelpUINum = 20; // max help 20
	}

	private void SetObject()
	{
		if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if (UIObject == null) UIObject = UIManager.FindUIObject(UIObject,UIObjectName); 
		ShowUI(true);
		
		string PanelName;
		
		PanelName = "Help Panel/";
		this.PanelName = PanelName;
		if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, PanelName); //for open & close
		
		//close
		if (CloseButton == null) CloseButton = new ZALLARELButtonUI(UIManager, UIObject, PanelName+"Close Btn");
		CloseButton.InitButton(DoClose);
		
		//content
		string ContentName = PanelName+"Content/";
		int num = 0;
		
		HelpUIObjectArr = new GameObject[MaxHelpUINum];
		num = 0;
		while (num < MaxHelpUINum)
		{
			// Names are padded to two digits: 3 gives "Help UI 03", 12 gives "Help UI 12".
			if (num < 10)
				HelpUIObjectArr[num] = UIManager.FindUIObject(UIObject, ContentName+"Help UI 0"+num);
			else	
				HelpUIObjectArr[num] = UIManager.FindUIObject(UIObject, ContentName+"Help UI "+num);

			num++;
		}
		
		DoClose(null);
	}

	public override bool ShowHelp( int iid )
	{
		InitUI();
		
		// Returns false for an out-of-range index or a missing page, so the guide leaves that UI's
		// help flag unset.
		if (iid < 0 || iid >= MaxHelpUINum) return false;
		if (HelpUIObjectArr[iid] == null) return false;
		
		HelpUIObjectArr[iid].SetActive(true);
		UIManager.GuideUI.ShowUI(false);
		CloseButton.SetShow(true);
		
		return true;
	}

	public override void DoClose( GameObject button )
	{
		// The guide UI is restored only when both the manager and its GuideUI exist.
		if (UIManager && UIManager.GuideUI)
			UIManager.GuideUI.ShowUI(true);
		
		CloseButton.SetShow(false);
		
		int num = 0;
		num = 0;
		while (num < MaxHelpUINum)
		{
			if (HelpUIObjectArr[num]) HelpUIObjectArr[num].SetActive(false);
			num++;
		}
	}

	public override void ShowUI( bool active )
	{
		InitUI();
		UIObject.SetActive(active);
	}

	public override void Start()
	{
		SetObject();
	}
}
