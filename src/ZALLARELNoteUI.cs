/*
 * Shows a queue of gift notices one at a time. SetData appends new entries to InfoArr and, if
 * nothing is on screen, pops one into NowInfoArr. Fresh turns the current entry into headline and
 * body text. The back button pops the next entry, and the UI hides once the queue is empty. pop
 * takes from the end, so the most recently added notice shows first.
 */
using UnityEngine;

[System.Serializable]
public class ZALLARELNoteUI : ZALLARELBaseUI
{
	public string	UIObjectName = "Note UI";
	
	[System.NonSerialized]
	public UILabel				HeadLabel = null;
	[System.NonSerialized]
	public UILabel				ContentLabel = null;
	[System.NonSerialized]
	public ZALLARELButtonUI		BackButton = null;
	
	public UnityScript.Lang.Array		InfoArr = null;
	public UnityScript.Lang.Array		NowInfoArr = null;
	
	private void SetObject()
	{
		if(UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if(UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		string str = "Note UI Panel/";
		PanelName = str;
		if(PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, str);
		
		string contentStr = str + "Content/";
		
		if(HeadLabel == null)
			HeadLabel = (UILabel)UIManager.FindUIComponent(UIObject, contentStr + "Head Label", "UILabel");
		if(ContentLabel == null)
			ContentLabel = (UILabel)UIManager.FindUIComponent(UIObject, contentStr + "Content Label", "UILabel");
		
		string ctrlStr = str + "Control/";
		
		if(BackButton == null)
			BackButton = new ZALLARELButtonUI(UIManager, UIObject, ctrlStr + "Back Btn");
		
		ShowUI(false);
	}
	
	/// <summary>
	/// The current notice is kept while new ones are queued; a null or empty info only refreshes
	/// the labels.
	/// </summary>
	public override void SetData(UnityScript.Lang.Array info)
	{
		InitUI();
		
		if(info != null && info.length > 0)
			MergeInfo(info);
		if(NowInfoArr == null)
			PopInfo();
		
		Fresh();
	}
	
	public override void Fresh()
	{
		string headStr = string.Empty;
		string contentStr = string.Empty;
		
		if(!ReferenceEquals(NowInfoArr,null))
		{
			// Slot 2 indexes GiftNoteInfoArr and slot 3 is a level; a negative index leaves both
			// labels empty. A level above zero is prefixed to the gift text, so 3 gives "3级".
			int indexId = System.Int32.Parse(NowInfoArr[2] + "");
			int useLv = System.Int32.Parse(NowInfoArr[3] + "");
			if(indexId >= 0)
			{
				GiftNoteInfo info = UIManager.PlayerPackData.GiftInfoManager.GiftNoteInfoArr[indexId];
				string lvStr = string.Empty;
				if(useLv > 0)
					lvStr = "" + useLv + "级";
				headStr = "获得 " + lvStr + info.HeadStr + " 礼包";
				contentStr = "恭喜你获得了一个 " + lvStr + info.ContentStr + " 礼包，请去消息中领取吧~";
			}
		}
		
		UIManager.SetCompValue(string.Empty, headStr, true, HeadLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, contentStr, true, ContentLabel, "UILabel", true);
	}
	
	/// <summary>
	/// When the queue is empty, NowInfoArr stays null and the UI is hidden without refreshing the
	/// labels.
	/// </summary>
	private void PopInfo()
	{
		NowInfoArr = null;
		if(InfoArr == null || InfoArr.length <= 0)
			NowInfoArr = null;
		else
		{
			NowInfoArr = InfoArr.pop() as UnityScript.Lang.Array;
		}
		if(NowInfoArr == null)
		{
			ShowUI(false);
			return;
		}
		
		Fresh();
	}
	
	private void MergeInfo(UnityScript.Lang.Array info)
	{
		if(InfoArr == null)
			InfoArr = new UnityScript.Lang.Array();
		for (int i = 0, j = info.length; i < j; i++)
		{
			InfoArr.push(info[i]);
	    }
	}
	
	public override void GoBack(GameObject button)
	{
		PopInfo();
	}
	
	private void BindEvent()
	{
		if(BackButton != null)
			BackButton.InitButton(GoBack);
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		StartCoroutine(CheckUI(active, false));
	}
	
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
