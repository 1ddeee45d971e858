using UnityEngine;
using System.Collections;

/// <summary>
/// Top bar shown over the other screens: the player's row (name, level, exp, VIP, action, money,
/// gold) and the shared back button that UIManager.BindBackBtn rebinds for each screen.
/// </summary>
[System.Serializable]
public class ZALLARELTopUI : ZALLARELBaseUI
{
	public string UIObjectName = "Top UI";
	
	//-----------------------------------------------------
	//Back
	[System.NonSerialized]
	public ZALLARELButtonUI BackButton;
	
	//Where the scene placed the back button; used when a screen has no "Top Back Position" marker.
	public Vector3 BackButtonPosition;
	
	//Read by each screen when it is shown and handed on to UIManager.CheckUI.
	public bool TopFade = false;
	
	//-----------------------------------------------------
	//Player
	//The part shown only on the main page: head, name, level, exp and VIP.
	[System.NonSerialized]
	public GameObject InfoObject;
	[System.NonSerialized]
	public UILabel NameLabel;
	[System.NonSerialized]
	public UILabel LevelLabel;
	[System.NonSerialized]
	public UILabel ExpLabel;
	[System.NonSerialized]
	public UISlider ExpSlider;
	[System.NonSerialized]
	public UILabel VIPLabel;
	
	//Always shown.
	[System.NonSerialized]
	public UILabel ActionLabel;
	[System.NonSerialized]
	public UILabel MoneyLabel;
	[System.NonSerialized]
	public UILabel GoldLabel;
	
	//-----------------------------------------------------
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Top Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		string rootControl = rootName+"Control/";
		
		if (BackButton == null)
			BackButton = new ZALLARELButtonUI(UIManager,UIObject,rootControl+"Back Btn");
		
		// The scene's own place of the back button is the default that SetBackPosition falls back
		// to.
		if (BackButton.Button)
			BackButtonPosition = BackButton.Button.gameObject.transform.localPosition;
		
		string rootInfo = rootName+"Info/";
		
		if (InfoObject == null)
			InfoObject = UIManager.FindUIObject(UIObject,rootInfo);
		
		if (NameLabel == null)
			NameLabel = UIManager.FindUIComponent(UIObject,rootInfo+"Name Label","UILabel") as UILabel;
		
		if (LevelLabel == null)
			LevelLabel = UIManager.FindUIComponent(UIObject,rootInfo+"Level Label","UILabel") as UILabel;
		
		if (ExpLabel == null)
			ExpLabel = UIManager.FindUIComponent(UIObject,rootInfo+"Exp Slider/Exp Label","UILabel") as UILabel;
		
		if (ExpSlider == null)
			ExpSlider = UIManager.FindUIComponent(UIObject,rootInfo+"Exp Slider","UISlider") as UISlider;
		
		if (VIPLabel == null)
			VIPLabel = UIManager.FindUIComponent(UIObject,rootInfo+"VIP Label","UILabel") as UILabel;
		
		string rootContent = rootName+"Content/";
		
		if (ActionLabel == null)
			ActionLabel = UIManager.FindUIComponent(UIObject,rootContent+"Action Label","UILabel") as UILabel;
		
		if (MoneyLabel == null)
			MoneyLabel = UIManager.FindUIComponent(UIObject,rootContent+"Money Label","UILabel") as UILabel;
		
		if (GoldLabel == null)
			GoldLabel = UIManager.FindUIComponent(UIObject,rootContent+"Gold Label","UILabel") as UILabel;
		
		ShowUI(false);
	}
	
	/// <summary>
	/// dataArr is the player row in PlayerDataEnum order (PackNet.PersonDataArr). A null row leaves
	/// the labels as they are.
	/// </summary>
	public virtual void SetPlayerData(UnityScript.Lang.Array dataArr)
	{
		InitUI();
		
		if (dataArr == null)
			return;
		
		// The nick is the shown name; a player who has none yet shows the account name.
		string name = System.Convert.ToString(dataArr[(int)PlayerDataEnum.PLAYER_DATA_NAME]);
		if (dataArr.length > (int)PlayerDataEnum.PLAYER_DATA_NICK)
		{
			string nick = System.Convert.ToString(dataArr[(int)PlayerDataEnum.PLAYER_DATA_NICK]);
			if (!string.IsNullOrEmpty(nick))
				name = nick;
		}
		
		int lv = System.Convert.ToInt32(dataArr[(int)PlayerDataEnum.PLAYER_DATA_LV]);
		int exp = System.Convert.ToInt32(dataArr[(int)PlayerDataEnum.PLAYER_DATA_EXP]);
		int vip = System.Convert.ToInt32(dataArr[(int)PlayerDataEnum.PLAYER_DATA_VIP]);
		int action = System.Convert.ToInt32(dataArr[(int)PlayerDataEnum.PLAYER_DATA_ACTION]);
		int money = System.Convert.ToInt32(dataArr[(int)PlayerDataEnum.PLAYER_DATA_MONEY]);
		int gold = System.Convert.ToInt32(dataArr[(int)PlayerDataEnum.PLAYER_DATA_GOLD]);
		
		int maxExp = PlayerNetData.GetPlayerLVMaxExp(lv);
		int maxAction = PlayerNetData.GetPlayerLVMaxAction(lv);
		
		// The bar is full when the table has no exp left for this level.
		float rate = 1f;
		if (maxExp > 0)
			rate = 1f*exp/maxExp;
		if (rate > 1f)
			rate = 1f;
		
		UIManager.SetCompValue(string.Empty,name,true,NameLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_LVLESS+lv,true,LevelLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,string.Empty+exp+" / "+maxExp,true,ExpLabel,"UILabel",true);
		UIManager.SetCompValue(0,rate,true,ExpSlider,"UISlider",true);
		UIManager.SetCompValue(string.Empty,"VIP"+vip,true,VIPLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,string.Empty+action+" / "+maxAction,true,ActionLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,string.Empty+money,true,MoneyLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,string.Empty+gold,true,GoldLabel,"UILabel",true);
	}
	
	/// <summary>
	/// Picks the bar's type for the screen now shown: the full player part only while the main page
	/// is open. fresh also reloads the player row.
	/// </summary>
	public virtual void CheckType(bool fresh)
	{
		InitUI();
		
		if (fresh && UIManager.PlayerNet)
			SetPlayerData(UIManager.PlayerNet.PersonDataArr);
		
		bool mainType = UIManager.MainPageUI && UIManager.MainPageUI.CheckShow();
		
		if (InfoObject)
			InfoObject.SetActive(mainType);
	}
	
	/// <summary>
	/// Moves the back button to pos, or back to BackButtonPosition when useDefault is set. Returns
	/// true only when pos was used.
	/// </summary>
	public virtual bool SetBackPosition(bool useDefault, Vector3 pos)
	{
		if (BackButton == null || !BackButton.Button)
			return false;
		
		Transform backTransform = BackButton.Button.gameObject.transform;
		
		if (useDefault)
		{
			backTransform.localPosition = BackButtonPosition;
			return false;
		}
		
		backTransform.localPosition = pos;
		return true;
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		// The bar is a shared layer like the list, so it does not register as the active screen.
		StartCoroutine(CheckUI(active,false));
		
		if (active && UIObject)
			CheckType(false);
	}
	
	public override void Start()
	{
		SetObject();
	}
}
