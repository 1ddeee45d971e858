using UnityEngine;
using System;
using System.Collections;
using CompilerGenerated;
using Array = UnityScript.Lang.Array;

/// <summary>
/// One area of the world (world mode, UseStageMap off): its maps of one type, cleared ones and
/// the next one to fight, each in a stage element; a map opens the map screen.
/// </summary>
[Serializable]
public class ZALLARELWorldAreaUI : ZALLARELBaseUI
{
	public string UIObjectName = "World Area UI";
	
	public int NowAreaID = -1;
	public int NowType = -1;	//-1, -2 or -3, as MapContent.TypeID
	
	public int ElementNumMax = 9;
	public int TypeButtonNumMax = 3;
	
	[NonSerialized]
	public ZALLARELStageElementUI[] StageElementList;
	[NonSerialized]
	public ZALLARELButtonUI[] TypeButton;
	
	[NonSerialized]
	public UILabel AreaNameLabel;
	[NonSerialized]
	public UILabel AreaInfoLabel;
	[NonSerialized]
	public UITexture AreaMapTex;
	
	[NonSerialized]
	public Array MapContentList;
	
	//-----------------------------------------------------
	/// <summary>
	/// One map of a list (the world area's, and the stage map's): picture, name, level, the stars
	/// won, and marks for the boss map, a locked map and the map in progress. The button sits in
	/// "Content", so its click can find the element two levels up.
	/// </summary>
	[Serializable]
	public class ZALLARELStageElementUI
	{
		[NonSerialized]
		public GameObject RootObject;
		[NonSerialized]
		public GameObject ContentObject;
		[NonSerialized]
		public GameObject BossObject;
		[NonSerialized]
		public GameObject LockObject;
		[NonSerialized]
		public GameObject OnActionObject;
		[NonSerialized]
		public ZALLARELButtonUI SelectButton;
		[NonSerialized]
		public UILabel NameLabel;
		[NonSerialized]
		public UILabel LevelLabel;
		[NonSerialized]
		public ZALLARELStarUI Star;
		
		[NonSerialized]
		public MapContent MapInfo;
		
		public ZALLARELStageElementUI(ZALLARELBaseUIManager UIManager, GameObject UIObject, string rootName)
		{
			RootObject = UIManager.FindUIObject(UIObject,rootName);
			
			string rootContent = rootName+"Content/";
			
			ContentObject = UIManager.FindUIObject(UIObject,rootContent);
			BossObject = UIManager.FindUIObject(UIObject,rootContent+"Boss");
			LockObject = UIManager.FindUIObject(UIObject,rootContent+"Lock");
			OnActionObject = UIManager.FindUIObject(UIObject,rootContent+"OnAction");
			
			SelectButton = new ZALLARELButtonUI(UIManager,UIObject,rootContent+"Select Btn");
			
			NameLabel = UIManager.FindUIComponent(UIObject,rootContent+"Name Label","UILabel") as UILabel;
			LevelLabel = UIManager.FindUIComponent(UIObject,rootContent+"Level Label","UILabel") as UILabel;
			
			Star = new ZALLARELStarUI(UIManager,UIObject,rootContent+"Map Star");
		}
		
		/// <summary>
		/// lv is the player's level, onActionMapID the map saved in progress (SaveArr[0][1]),
		/// lockStat shows the map locked, picType the boss picture's sub type. A null map empties the
		/// element.
		/// </summary>
		public virtual void SetData(ZALLARELBaseUIManager UIManager, MapContent mapInfo, int lv, int onActionMapID, bool lockStat, int picType)
		{
			MapInfo = mapInfo;
			
			if (mapInfo == null)
			{
				if (ContentObject)
					ContentObject.SetActive(false);
				Star.SetStarNum(0);
				return;
			}
			
			if (ContentObject)
				ContentObject.SetActive(true);
			
			// A map above the player's level is locked too.
			bool locked = lockStat || mapInfo.Level > lv;
			
			int starNum = 0;
			Array record = UIManager.PlayerPackData.GetRecordData(mapInfo.ID);
			if (record != null)
				starNum = System.Convert.ToInt32(record[1]);
			
			Star.SetStarNum(starNum);
			
			UIManager.SetCompValue(string.Empty,mapInfo.Name,true,NameLabel,"UILabel",true);
			UIManager.SetCompValue(string.Empty,InfoText.GetInfo().INFOTEXT_AREA_NAME_MAPLV+mapInfo.Level,true,LevelLabel,"UILabel",true);
			
			if (SelectButton.Button)
			{
				UIManager.SetUIFromMapBossPicID(SelectButton.NormalTex,mapInfo.ID,-1,picType,!UIManager.UseDynamicMapObj);
				SelectButton.SetActive(!locked);
			}
			
			if (LockObject)
				LockObject.SetActive(locked);
			
			if (OnActionObject)
				OnActionObject.SetActive(mapInfo.ID == onActionMapID);
			
			if (BossObject)
				BossObject.SetActive(false);
		}
		
		public virtual void BindEvent(mv func)
		{
			SelectButton.InitButton(func);
		}
	}
	
	//-----------------------------------------------------
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "World Area Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		string rootContent = rootName+"Content/";
		
		if (AreaNameLabel == null)
			AreaNameLabel = UIManager.FindUIComponent(UIObject,rootContent+"Area Name Label","UILabel") as UILabel;
		
		if (AreaInfoLabel == null)
			AreaInfoLabel = UIManager.FindUIComponent(UIObject,rootContent+"Area Info Label","UILabel") as UILabel;
		
		string rootList = rootName+"Stage List/";
		
		if (AreaMapTex == null)
			AreaMapTex = UIManager.FindUIComponent(UIObject,rootList+"World Area Back Tex","UITexture") as UITexture;
		
		StageElementList = new ZALLARELStageElementUI[ElementNumMax];
		for( int i = 1 ; i <= ElementNumMax ; ++i )
			StageElementList[i-1] = new ZALLARELStageElementUI(UIManager,UIObject,rootList+"Stage Element 0"+i+"/");
		
		TypeButton = new ZALLARELButtonUI[TypeButtonNumMax];
		for( int i = 1 ; i <= TypeButtonNumMax ; ++i )
			TypeButton[i-1] = new ZALLARELButtonUI(UIManager,UIObject,rootName+"Control/Type/Type Btn 0"+i);
		
		ShowUI(false);
	}
	
	//-----------------------------------------------------
	/// <summary>
	/// typeID is the map type, -1 to -3; any other value shows type -1.
	/// </summary>
	public override void SetData(int areaID, int typeID)
	{
		InitUI();
		
		if (typeID > -1 || typeID < -TypeButtonNumMax)
			typeID = -1;
		
		NowAreaID = areaID;
		NowType = typeID;
		
		FreshData();
		
		UIManager.BindBackBtn(this,GoGlobal);
	}
	
	public override void FreshData()
	{
		PackData pack = UIManager.PlayerPackData;
		
		// Cleared maps and the next one to fight, as the map list allows.
		MapContentList = pack.GetMapDataArr(NowAreaID,NowType,null);
		if (MapContentList == null)
			MapContentList = new Array();
		
		if (NowAreaID >= 0 && NowAreaID < pack.MapInfoManager.MaxAreaNum)
		{
			AreaContent area = pack.MapInfoManager.AreaContentArr[NowAreaID];
			UIManager.SetCompValue(string.Empty,area.Name,true,AreaNameLabel,"UILabel",true);
			UIManager.SetCompValue(string.Empty,area.Describe,true,AreaInfoLabel,"UILabel",true);
			UIManager.SetCompValue(null,pack.GetAreaPicByPicID(area.PicID),"Texture2D",AreaMapTex,"UITexture",true);
		}
		
		int lv = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_LV]);
		
		Array save = (Array)UIManager.PlayerNet.SaveArr[0];
		int onActionMapID = System.Convert.ToInt32(save[1]);
		
		int mapNum = MapContentList.length;
		
		for( int i = 0 ; i < ElementNumMax ; ++i )
		{
			if (i >= mapNum)
			{
				StageElementList[i].SetData(UIManager,null,lv,onActionMapID,false,1);
				continue;
			}
			
			MapContent mapInfo = (MapContent)MapContentList[i];
			StageElementList[i].SetData(UIManager,mapInfo,lv,onActionMapID,false,1);
			
			// The last map listed is the one to fight next.
			if (StageElementList[i].BossObject)
				StageElementList[i].BossObject.SetActive(i == mapNum-1);
		}
		
		// Type -1 is tab 1; a tab whose type has no map here is hidden.
		for( int i = 0 ; i < TypeButtonNumMax ; ++i )
		{
			int type = -1-i;
			
			if (type == NowType)
			{
				TypeButton[i].SetShow(true);
				TypeButton[i].SetSelected(true);
			}
			else
			{
				TypeButton[i].SetSelected(false);
				TypeButton[i].SetShow(pack.CheckAreaMapStat(NowAreaID,i) >= 0);
			}
		}
	}
	
	//-----------------------------------------------------
	public override void OnSelectStage(GameObject button)
	{
		// The button sits in "Stage Element 0N/Content/"; "Stage Element " is 14 characters.
		string elementName = button.transform.parent.parent.gameObject.name;
		int index = UnityScript.Lang.UnityBuiltins.parseInt(elementName.Substring(14))-1;
		
		if (MapContentList == null || index < 0 || index >= MapContentList.length)
			return;
		
		MapContent mapInfo = (MapContent)MapContentList[index];
		
		// The area stays open until the map screen really opens.
		if (UIManager.OpenMapUI(NowAreaID,mapInfo.StageID,mapInfo.ID,true))
			UIManager.ShowUI("WorldAreaUI",false);
	}
	
	public override void TypeOnPress(GameObject button)
	{
		// "Type Btn 0N": tab N shows type -N.
		string typeName = button.gameObject.name;
		int tab = UnityScript.Lang.UnityBuiltins.parseInt(typeName.Substring(9));
		
		if (-tab == NowType)
			return;
		
		NowType = -tab;
		FreshData();
	}
	
	public override void GoGlobal(GameObject button)
	{
		UIManager.ShowUI("WorldAreaUI",false);
		
		UIManager.InvokeUI("WorldGlobalUI");
		UIManager.WorldGlobalUI.SetData();
		UIManager.ShowUI("WorldGlobalUI",true);
	}
	
	//-----------------------------------------------------
	private void BindEvent()
	{
		for( int i = 0 ; i < ElementNumMax ; ++i )
			StageElementList[i].BindEvent(OnSelectStage);
		
		for( int i = 0 ; i < TypeButtonNumMax ; ++i )
			TypeButton[i].InitButton(TypeOnPress);
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		
		// As the stage map, this screen hides the bottom bar.
		if (active)
			UIManager.ShowUI("DownUI",false);
		
		CheckUI(active);
	}
	
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
