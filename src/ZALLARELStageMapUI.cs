/*
 * Drives the stage map screen: a list of up to nine stage slots for one stage, a star total with a
 * slider, and a title panel that gives details of the selected map and starts a battle or a sweep.
 * Start runs SetObject and then BindEvent, so every widget exists before any click handler is
 * attached. SetData or Refresh loads the map list into MapContentList, and FreshElementData fills
 * the slots and scrolls the list. A slot click goes OnSelectStage, then SetStage, then OpenTitle,
 * then FreshTitle, which stores NowMapID and NowTargetID. GoSweep and DoSweep later read those two
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object=UnityEngine.Object;
using UnityObject=UnityEngine.Object;
using Array=UnityScript.Lang.Array;

[Serializable]
public class ZALLARELStageMapUI : ZALLARELBaseUI{

public string UIObjectName="Stage Map UI";

// TopPanel

[NonSerialized]
public ZALLARELButtonUI BookButton;

[NonSerialized]
public UILabel AreaInfoLabel;

[NonSerialized]
public UILabel AreaNameLabel;

[NonSerialized]
public UITexture AreaMapTex;

/// <summary>
/// Holds the texture the area map widget had when it was first found. It is used whenever no area
/// picture exists for the stage's PicID.
/// </summary>
private Texture2D OldAreaMapTex;


// ControlPanel

[NonSerialized]
public UILabel StarLabel;

[NonSerialized]
public UISlider StarSlider;

[NonSerialized]
public ZALLARELButtonUI ObtainButton;

// TitlePanel

public int ItemPicTexMaxNum=3;

[NonSerialized]
public GameObject TitleObject;

[NonSerialized]
public ZALLARELButtonUI TitleCloseButton;

[NonSerialized]
public ZALLARELButtonUI TitleSweepButton;

[NonSerialized]
public ZALLARELButtonUI TitlePositionButton;

[NonSerialized]
public UITexture TitleMapBackPic;

[NonSerialized]
public UITexture TitleBossHeadPic;

[NonSerialized]
public UILabel TitleBossNameLabel;

[NonSerialized]
public ZALLARELStarUI TitleMapStar;

[NonSerialized]
public UITexture TitleBossSkillPic;

[NonSerialized]
public UILabel TitleBossSkillNameLabel;

[NonSerialized]
public UILabel TitleBossInfoLabel;

[NonSerialized]
public UILabel TitleMapInfoLabel;

[NonSerialized]
public ZALLARELButtonUI TitleBattleButton;

[NonSerialized]
public UILabel TitleBossExpLabel;

[NonSerialized]
public UILabel TitleBossMoneyLabel;

[NonSerialized]
public UILabel TitleBossActionLabel;

[NonSerialized]
public UITexture[] TitleItemPicTex;

[NonSerialized]
public ZALLARELCardInfo[] TitleItemCardInfo;

public Texture2D[] TitleAreaPicArr;


public float TitleActionLastTime=0.5f;

public string TitleActionName="";

public UITweener[] TitleTweeners;

public Animator TitleAnimator;

// Element

[NonSerialized]
public ZALLARELWorldAreaUI.ZALLARELStageElementUI[] StageElementList;

[NonSerialized]
public UIPanel ElementPanel;

[NonSerialized]
public Array MapContentList; // 全關卡

[NonSerialized]
public Array MapTopContentList; // 標題關卡

/// <summary>
/// SetData sets this to -1. GoBattle takes its area from MapInfoData instead.
/// </summary>
public int NowAreaID;

public int NowStageID;

public int NowType;

/// <summary>
/// Sets how many slot widgets SetObject builds and FreshElementData fills. The slot paths are
/// "Stage Element 0" plus a 1-based index.
/// </summary>
public int ElementNumMax=9;

public AreaContent NowStageInfo;

public bool EndForbid=false;

[NonSerialized]
public MapContent MapInfoData;

/// <summary>
/// Stays -1 until SetStage picks a map. DoSweep and the boss head picture both use it.
/// </summary>
private int NowMapID=-1;
/// <summary>
/// Zero-based index of the boss node. FreshTitle sets it and DoSweep sends it.
/// </summary>
private int NowTargetID=-1;
private int NowStarNum;
/// <summary>
/// Three stars per listed map. FreshElementData computes it as the denominator of the star label
/// and slider.
/// </summary>
private int MaxStarNum;

/// <summary>
/// SetObtain stores these three values and GoObtain uses them: which UI to open, whether to skip
/// the main page, and an optional callback.
/// </summary>
private string ObtainUIName="";
private bool ObtainTop=false;
private Action ObtainRdFunc;

public override int GetStat(){
	// Returns 1 while the title detail panel is open and 0 otherwise.
	return TitleObject.activeSelf ? 1 : 0;
}

public override void SetEndForbid(bool setEnd){
	EndForbid = setEnd;
}

/// <summary>
/// Reloads the same stage with the stored NowStageID and NowType. It passes -2 to FreshElementData
/// so the current scroll position is kept.
/// </summary>
public override void Refresh(){
	MapContentList = UIManager.PlayerPackData.GetStageMapArr(NowStageID,NowType);
	if(MapContentList==null)MapContentList= new Array();
	
	MapTopContentList = MapContentList;
	if(MapTopContentList==null)MapTopContentList= new Array();
	
	NowStageInfo=UIManager.PlayerPackData.MapInfoManager.StageContentArr[NowStageID];
	if(NowStageInfo!=null){
		UIManager.SetCompValue(String.Empty,NowStageInfo.Name,true,AreaNameLabel,"UILabel",true);
		UIManager.SetCompValue(String.Empty,NowStageInfo.Describe,true,AreaInfoLabel,"UILabel",true);
		

		FreshElementData(-2);

		Texture2D areaPic=UIManager.PlayerPackData.GetAreaPicByPicID(NowStageInfo.PicID);
		// Falls back to the map texture captured in SetObject.
		if(areaPic==null)areaPic=OldAreaMapTex;

		UIManager.SetCompValue(null,areaPic,"Texture2D",AreaMapTex,"UITexture",true);
	}

}
private void SetObject(){
	// Finds the manager and the top UI object lazily. Each widget lookup below is skipped if the
	// field is already set, so repeated calls do not rebuild them.
	if(UIManager==null)UIManager=GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
	if(UIObject==null)UIObject=UIManager.FindTopObject(UIObjectName);
	
	// The UI is shown while the lookups run and hidden again at the end, so after Start it is left
	// hidden.
	ShowUI(true);

	int index=0;

	string panelPath="Stage Map Panel/";
	PanelName=panelPath;
	if(PanelObject==null)PanelObject=UIManager.FindUIObject(UIObject,panelPath);
	
	string contentPath = panelPath+"Content/";
	string controlPath = panelPath+"Control/";
	if(StarLabel==null)StarLabel=(UILabel)UIManager.FindUIComponent(UIObject,controlPath+"Star Label","UILabel");
	if(StarSlider==null)StarSlider=(UISlider)UIManager.FindUIComponent(UIObject,controlPath+"Star Slider","UISlider");

	if(ObtainButton==null)ObtainButton=new ZALLARELButtonUI(UIManager,UIObject,controlPath+"Close Btn");

	// Element
	string listPath = panelPath+"Stage List/";
	if(AreaInfoLabel==null)AreaInfoLabel=(UILabel)UIManager.FindUIComponent(UIObject,contentPath+"Area Info Label","UILabel");
	if(AreaNameLabel==null)AreaNameLabel=(UILabel)UIManager.FindUIComponent(UIObject,contentPath+"Area Name Label","UILabel");
	if(AreaMapTex==null)AreaMapTex=(UITexture)UIManager.FindUIComponent(UIObject,listPath+"World Area Back Tex","UITexture");
	// Captures the scene's original map texture before any stage picture replaces it.
	if(AreaMapTex)OldAreaMapTex=(Texture2D)AreaMapTex.mainTexture;


	GameObject listObject = UIManager.FindUIObject(UIObject,listPath);
	if(ElementPanel==null)ElementPanel=listObject.GetComponent<UIPanel>();

	StageElementList=new ZALLARELWorldAreaUI.ZALLARELStageElementUI[ElementNumMax];
	index=1;
	while(index<=ElementNumMax){
		// Builds slot widgets at paths "Stage Element 01" through "Stage Element 09".
		// OnSelectStage parses the index back out of those names.
		StageElementList[index-1]=new ZALLARELWorldAreaUI.ZALLARELStageElementUI(UIManager,UIObject,listPath+"Stage Element 0"+index+"/");
		index+=1;
	}



	// TitlePanel
	string titlePath = panelPath+"Title/";
	if(TitleObject==null)TitleObject=UIManager.FindUIObject(UIObject,titlePath);

	if(TitleCloseButton==null)TitleCloseButton=new ZALLARELButtonUI(UIManager,UIObject,titlePath+"Close Btn");
	// Each title button is wired here. Only the obtain button and the stage slots are bound later,
	// in BindEvent.
	if(TitleCloseButton!=null)TitleCloseButton.InitButton(CloseTitle);

	if(TitleSweepButton==null)TitleSweepButton=new ZALLARELButtonUI(UIManager,UIObject,titlePath+"Sweep Btn");
	if(TitleSweepButton!=null)TitleSweepButton.InitButton(GoSweep);

	if(TitleBattleButton==null)TitleBattleButton=new ZALLARELButtonUI(UIManager,UIObject,titlePath+"Do Btn");
	if(TitleBattleButton!=null)TitleBattleButton.InitButton(GoBattle);
	
	if(TitlePositionButton==null)TitlePositionButton=new ZALLARELButtonUI(UIManager,UIObject,titlePath+"Position Btn");
	if(TitlePositionButton!=null)TitlePositionButton.InitButton(OpenPosition);


	// Boss Head
	if(TitleBossHeadPic==null)TitleBossHeadPic=(UITexture)UIManager.FindUIComponent(UIObject,titlePath+"Boss Head Pic","UITexture");
	// Map Back
	if(TitleMapBackPic==null)TitleMapBackPic=(UITexture)UIManager.FindUIComponent(UIObject,titlePath+"Map Back Pic","UITexture");
	// Boss Skill
	if(TitleBossSkillPic==null)TitleBossSkillPic=(UITexture)UIManager.FindUIComponent(UIObject,titlePath+"Boss Skill Pic","UITexture");
	// Text
	if(TitleBossNameLabel==null)TitleBossNameLabel=(UILabel)UIManager.FindUIComponent(UIObject,titlePath+"Boss Name Label","UILabel");
	if(TitleBossSkillNameLabel==null)TitleBossSkillNameLabel=(UILabel)UIManager.FindUIComponent(UIObject,titlePath+"Boss Skill Label","UILabel");
	if(TitleBossInfoLabel==null)TitleBossInfoLabel=(UILabel)UIManager.FindUIComponent(UIObject,titlePath+"Boss Info Label","UILabel");
	if(TitleMapInfoLabel==null)TitleMapInfoLabel=(UILabel)UIManager.FindUIComponent(UIObject,titlePath+"Map Info Label","UILabel");
	if(TitleBossExpLabel==null)TitleBossExpLabel=(UILabel)UIManager.FindUIComponent(UIObject,titlePath+"Exp Label","UILabel");
	if(TitleBossMoneyLabel==null)TitleBossMoneyLabel=(UILabel)UIManager.FindUIComponent(UIObject,titlePath+"Money Label","UILabel");
	if(TitleBossActionLabel==null)TitleBossActionLabel=(UILabel)UIManager.FindUIComponent(UIObject,titlePath+"Action Label","UILabel");

	if(TitleMapStar==null)TitleMapStar=new ZALLARELStarUI(UIManager,UIObject,titlePath+"Map Star");

	TitleItemPicTex=new UITexture[ItemPicTexMaxNum];
	TitleItemCardInfo=new ZALLARELCardInfo[ItemPicTexMaxNum];
	index=1;
	while(index<=ItemPicTexMaxNum){
		string itemPath = titlePath+"Item Get Info/Item Tex 0"+index;
		TitleItemPicTex[index-1]=(UITexture)UIManager.FindUIComponent(UIObject,itemPath,"UITexture");
		// Dereferences the texture found on the line above, so each "Item Tex 0n" object must
		// exist under "Item Get Info".
		TitleItemCardInfo[index-1]=new ZALLARELCardInfo(UIManager,TitleItemPicTex[index-1].gameObject,itemPath,2);
		index+=1;
	}

	// The animator is looked up only when an action name is configured. Otherwise InitTitleAction
	// and CastTitleAction skip the animator.
	if(TitleActionName!="")TitleAnimator=TitleObject.GetComponent<Animator>();


	TitleTweeners=TitleObject.GetComponents<UITweener>();

	ShowUI(false);
}

public override void CloseTitle(GameObject button){
	TitleObject.SetActive(false);
	InitTitleAction();

	// With the title closed, the back button returns to the global stage UI.
	UIManager.BindBackBtn(this,obj=>GoGlobal());
}

public override void GoSweep(GameObject button){
	// Stops with an info message when the leadership check fails, and returns silently when
	// CheckBattleEmpty reports true.
	if(!UIManager.PlayerPackData.CheckLeadrship(false)){
		UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP);
		return;
	}

	if(UIManager.CheckBattleEmpty(true)){
		return;
	}

	StartCoroutine(DoSweep());
}

public override IEnumerator DoSweep(){
	// Node and map type are set to -1, and only the map ID identifies the sweep target.
	UIManager.OnBattleMapID=NowMapID;
	UIManager.OnBattleNodeID=-1;
	UIManager.OnBattleMapType=-1;

	yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(NowTargetID,NowMapID,true,false,false,false,null));
	if(UIManager.PlayerNet.GetPackStat(true)==PackStatEnum.PACK_STAT_SUCCESS){
		// The first saved command status decides the reward popup: zero or more shows the wipe
		// reward for this map.
		int rewardStat=Convert.ToInt32(UIManager.PlayerNet.SaveCmdStat[0]);
		if(rewardStat>=0)UIManager.RewardUI.ShowWipeReward(NowMapID);

		StartCoroutine(UIManager.WaitingUI.ShowStat(0));
	}
	// Clears the request flag whether or not the packet succeeded.
	UIManager.PlayerNet.OnRequest=false;
}


public override void InitTitleAction(){
	if(TitleAnimator!=null)TitleAnimator.SetBool(TitleActionName,false);
}

public override IEnumerator CastTitleAction(){
	TitleObject.SetActive(true);


	Animator animator = TitleAnimator;
	if(animator!=null)
		animator.SetBool(TitleActionName,true);

	// Each tweener on the title object is rewound and played forward, so the entrance effect
	// replays every time.
	foreach(UITweener tweeners in TitleTweeners){
		tweeners.enabled=true;
		tweeners.ResetToBeginning();
		tweeners.Play(true);
	}

	// After TitleActionLastTime seconds the animator bool is cleared, so the next open can trigger
	// it again.
	yield return new WaitForSeconds(TitleActionLastTime);

	if(animator)animator.SetBool(TitleActionName,false);
}

public override void GoBattle(GameObject button){
	UIManager.ShowUI("StageMapUI",false);

	UIManager.OpenMapUI(MapInfoData.AreaID,NowStageID,NowMapID,false);

	TitleObject.SetActive(false);
}
public override void OpenPosition(GameObject button){
	// Closes the title first. The position UI gets GoGlobal as its back action and OpenTitle as
	// its return function, so coming back reopens this map's details.
	CloseTitle(null);

	UIManager.PositionUI.SetData(true,this,obj=>GoGlobal());
	UIManager.PositionUI.SetRegFunc(OpenTitle);
	
	UIManager.ShowUI("PositionUI",true);
}
public override void OpenTitle(GameObject button){
	// The entrance coroutine starts only if the panel was closed. Picking another stage while the
	// panel is open just refreshes its contents.
	if(!TitleObject.activeSelf)StartCoroutine(CastTitleAction());
	FreshTitle();
	TitleObject.SetActive(true);
}

public override void SetStage(int mapNum){
	
	// Indices below the length of MapTopContentList read from it, and higher indices are offset
	// into MapContentList. Both fields refer to the same array here.
	int OneNum=MapTopContentList.length;
	MapInfoData=null;
	if(mapNum<OneNum){
		MapInfoData=(MapContent)MapTopContentList[mapNum];
	}else{
		MapInfoData=(MapContent)MapContentList[mapNum-OneNum];
	}
	NowMapID=MapInfoData.ID;
	OpenTitle(null);
}

public override void OnSelectStage(GameObject button){
	string stageName=button.transform.parent.parent.gameObject.name;
	// "Stage Element " is 14 characters long, so for the slot "Stage Element 03" the substring is
	// "03". That parses to 3, giving index 2. The clicked button sits two levels below that slot
	// object.
	int stageIndex=UnityScript.Lang.UnityBuiltins.parseInt(stageName.Substring(14))-1;
	int mapNum=stageIndex;

	SetStage(mapNum);
}

public new virtual void SetData(int stageID,int type,int mapNum){
	InitUI();

	UIManager.BindBackBtn(this,obj=>GoGlobal());

	CloseTitle(null);



	// The obtain button is hidden on every SetData and shown only after a later SetObtain call.
	ObtainButton.SetShow(false);

	NowAreaID=-1;
	NowStageID=stageID;
	NowType=type;

	MapContentList = UIManager.PlayerPackData.GetStageMapArr(NowStageID,NowType);
	if(MapContentList==null)MapContentList= new Array();
	
	MapTopContentList = MapContentList;
	if(MapTopContentList==null)MapTopContentList= new Array();
	
	// Unlike Refresh, this path does not check NowStageInfo for null before reading Name and
	// Describe.
	NowStageInfo=UIManager.PlayerPackData.MapInfoManager.StageContentArr[stageID];

	UIManager.SetCompValue(String.Empty,NowStageInfo.Name,true,AreaNameLabel,"UILabel",true);
	UIManager.SetCompValue(String.Empty,NowStageInfo.Describe,true,AreaInfoLabel,"UILabel",true);
	
// A mapNum of -1 scrolls to the first unplayed map, and 0 or more scrolls to that slot.
FreshElementData(mapNum);


		Texture2D areaPic=UIManager.PlayerPackData.GetAreaPicByPicID(NowStageInfo.PicID);
		if(areaPic==null)areaPic=OldAreaMapTex;

		UIManager.SetCompValue(null,areaPic,"Texture2D",AreaMapTex,"UITexture",true);
		


}

/// <summary>
/// Passing -2 skips scrolling entirely.
/// </summary>
public override void FreshElementData(int mapNum){
//	mapNum 用於定位

	int oneNum=MapTopContentList.length;
	int preNumLimit=oneNum;
	MaxStarNum=3*preNumLimit;

	int centerNum=-1;
	int i=0;
	int limit=ElementNumMax;

	i=0;
	Array shownMaps=new Array();
	
	MapContent MapInfo=null;
	while(i<limit){
		// The loop stops at the list length or at ElementNumMax, whichever is smaller, so no more
		// maps are collected than there are slots.
		if(i>=preNumLimit)break;

		if(i<oneNum){
			MapInfo=(MapContent)MapTopContentList[i];
		}else{
			MapInfo=(MapContent)MapContentList[i-oneNum];
		}
		if(MapInfo!=null){
			shownMaps.push(MapInfo);

			Array record=UIManager.PlayerPackData.GetRecordData(MapInfo.ID);
			// centerNum becomes the index of the first map with no record. For example, if maps 0
			// and 1 have records and map 2 has none, centerNum is 2.
			if(centerNum<0 && record==null)centerNum=i;
		}

		i+=1;
	}


	// When every collected map has a record, centerNum is set past the last slot, so every map is
	// shown and none is treated as the scroll target.
	if(centerNum<0)centerNum=ElementNumMax;

	Array p1=UIManager.PlayerNet.PersonDataArr;
	// The player level is field 4 of PersonDataArr, and the second value of the first save entry
	// is passed along with it to every slot.
	int lv=Convert.ToInt32(p1[4]);

	Array saveArr=UIManager.PlayerNet.SaveArr;
	Array save=(Array)saveArr[0];
	int sub=Convert.ToInt32(save[1]);

	NowStarNum=0;
	int shownCount=shownMaps.length;
	i=0;
	while(i<ElementNumMax){
		// Slots past the list and slots after the first unplayed map are cleared. With centerNum
		// 2, slots 0 to 2 show maps and slots 3 to 8 are empty.
		if(i>=shownCount || i>centerNum){
			StageElementList[i].SetData(UIManager,null,lv,sub,false,2);
		}else{
			MapInfo=(MapContent)shownMaps[i];
			StageElementList[i].SetData(UIManager,MapInfo,lv,sub,(i>centerNum),2);
			// The boss marker is enabled only on the slot holding the last map in the list.
			if(StageElementList[i].BossObject)StageElementList[i].BossObject.SetActive((i==oneNum-1));
			NowStarNum+=StageElementList[i].Star.NowStarNum;
		}
		i+=1;
	}


	if(mapNum>-2){
		int targetIndex=mapNum;

		// -1 resolves to the first unplayed slot when there is one, and otherwise to the top slot.
		if(targetIndex<0){
			if(centerNum<ElementNumMax){
				targetIndex=centerNum;
			}else{
				targetIndex=0;
			}
			
		}

		Vector2 clipOffset=Vector2.zero;
		if(targetIndex<ElementNumMax){
			Vector3 elementPos=StageElementList[targetIndex].ContentObject.transform.localPosition;
			Vector2 offset = ElementPanel.clipOffset;
			float diff=elementPos.y-offset.y;
			// Keeps the target between 180 above and 320 below the current clip offset, then
			// clamps the result to the 0 to 490 range. For example, an element at y 400 with
			// offset 0 gives a diff of 400, so the offset becomes 220.
			if(diff>180)offset.y=elementPos.y-180;
			else if(diff<-320)offset.y=elementPos.y+320;
			if(offset.y<0)offset.y=0;
			if(offset.y>490)offset.y=490;

			clipOffset=offset;
		}
		ElementPanel.clipOffset=clipOffset;

		// The panel is moved opposite to its clip offset, with offset 220 placing it at y -220.
		// This shifts the content while the visible window stays in place.
		float panelY=0-clipOffset.y;
		Vector3 panelPos=ElementPanel.gameObject.transform.localPosition;
		panelPos.y=panelY;
		ElementPanel.gameObject.transform.localPosition=panelPos;
	}


	// For example, 9 stars across 5 maps gives "9 / 15" and a slider value of 0.6.
	float starPer=(1.0f*NowStarNum)/MaxStarNum;
	UIManager.SetCompValue(String.Empty,""+NowStarNum+" / "+MaxStarNum,true,StarLabel,"UILabel",true);
	UIManager.SetCompValue(String.Empty,starPer,true,StarSlider,"UISlider",true);
}

public override void FreshTitle(){
	if(MapInfoData==null)return;

	// MaxID is used as a 1-based index into NodeContentArr, so the title describes that node as
	// the boss, and NowTargetID holds the zero-based form.
	int index=MapInfoData.MaxID;
	NodeContent content=MapInfoData.NodeContentArr[index-1];

	int bossID=MapInfoData.MaxID;
	NowTargetID=bossID-1;

	UIManager.SetCompValue(String.Empty,content.BossInfo,true,TitleBossInfoLabel,"UILabel",true);
	UIManager.SetCompValue(String.Empty,content.Name,true,TitleBossNameLabel,"UILabel",true);

	UIManager.SetUIFromMapBossPicID(TitleBossHeadPic,NowMapID,-1,1,!UIManager.UseDynamicMapObj);

	int areaID=MapInfoData.AreaID;

	// The background is changed only when the area ID indexes into TitleAreaPicArr. Otherwise the
	// previous picture stays.
	if(areaID>-1 && areaID<TitleAreaPicArr.Length)
		UIManager.SetCompValue(null,TitleAreaPicArr[areaID],"Texture2D",TitleMapBackPic,"UITexture",true,true);

	Texture2D skillpic=UIManager.PlayerPackData.GetSkillIcon(content.SkillID);

	string skillname=String.Empty;
	// The skill name is looked up only when an icon exists, so a missing icon leaves the name
	// label empty.
	if(skillpic!=null){
		SkillInfoContent tempSkill=UIManager.PlayerPackData.SkillInfoManager.GetSkill(content.SkillID);
		if(tempSkill!=null)skillname=tempSkill.Name;
	}
	UIManager.SetCompValue(null,skillpic,"Texture2D",TitleBossSkillPic,"UITexture",true,true);
	UIManager.SetCompValue(String.Empty,skillname,true,TitleBossSkillNameLabel,"UILabel",true);


	UIManager.SetCompValue(String.Empty,MapInfoData.Describe,true,TitleMapInfoLabel,"UILabel",true);

	UIManager.SetCompValue(String.Empty,MapInfoData.Exp,true,TitleBossExpLabel,"UILabel",true);
	UIManager.SetCompValue(String.Empty,MapInfoData.Money,true,TitleBossMoneyLabel,"UILabel",true);
	UIManager.SetCompValue(String.Empty,MapInfoData.Action,true,TitleBossActionLabel,"UILabel",true);
	
	int cat=0;
	
	Array peg=UIManager.PlayerPackData.GetRecordData(NowMapID);
	// The second record field is the star count for this map, and it stays 0 when the map has
	// never been played.
	if(peg!=null)cat=Convert.ToInt32(peg[1]);

	if(TitleMapStar!=null)
		TitleMapStar.SetStarNum(cat);
	
	int act=Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[7]);
	// The sweep button is usable with 3 stars, or with any stars when field 7 of PersonDataArr is
	// at least 3. It is shown but disabled with 1 or 2 stars otherwise, and hidden with no stars.
	if(cat==3 || (cat>0 && act>=3)){
		TitleSweepButton.SetShow(true);
		TitleSweepButton.SetActive(true);
	}else if(cat>0){
		TitleSweepButton.SetShow(true);
		TitleSweepButton.SetActive(false);
	}else{
		TitleSweepButton.SetShow(false);
		TitleSweepButton.SetActive(false);
	}

	// Item
	int i=0;
	while(i<ItemPicTexMaxNum){
		
		// Reads one drop entry per item slot, so DropList needs at least ItemPicTexMaxNum entries.
		int itemID=content.Drop.DropList[i].DropID;
		
		if(itemID<0){
			// A negative drop ID clears the slot texture and hides its card info.
			UIManager.SetCompValue(null,itemID,2,TitleItemPicTex[i],"CardInfoTexture",true);
			TitleItemCardInfo[i].SetShow(false);
		}else{
			TitleItemCardInfo[i].SetShow(true);
			
			int itemType=content.Drop.DropList[i].DropType;
			// The seed array carries the looked-up card or skill info in position 1 and -1 in
			// position 2.
			Array seedArr=new Array(new object[]{null,null,-1});
			if(itemType==0){ // 卡片
				UIManager.SetCompValue(null,itemID,2,TitleItemPicTex[i],"CardInfoTexture",true);
				seedArr[1]=UIManager.PlayerPackData.CardInfoManager.GetCardInfo(itemID);

				TitleItemCardInfo[i].SetData(seedArr,UIManager,"CARD",false);
			}else{
				// Skill drops clear the card texture first and then draw the skill icon on the
				// same widget.
				UIManager.SetCompValue(null,-1,2,TitleItemPicTex[i],"CardInfoTexture",true);
				UIManager.SetCompValue(null,itemID,"Skill",TitleItemPicTex[i],"UITexture",true);
				seedArr[1]=UIManager.PlayerPackData.SkillInfoManager.GetSkill(itemID);

				TitleItemCardInfo[i].SetData(seedArr,UIManager,"SKILL",false);			
			}

		}
		
				
		i+=1;
	}

}



public override void GoGlobal(){
	UIManager.ShowUI("StageMapUI",false);

	UIManager.ShowUI("StageGlobalUI",true);
	// Passes the current type so the global stage UI opens on the same category.
	UIManager.StageGlobalUI.SetData(NowType);
}

public override void SetObtain(string uiname,bool topui,Action rdFunc){
	ObtainUIName=uiname;
	ObtainTop=topui;
	ObtainRdFunc=rdFunc;
	ObtainButton.SetShow(true);
}

public override void GoObtain(){

	// A top-level target only hides this UI. Otherwise the main page is shown and its data is
	// loaded before the target UI opens.
	if(ObtainTop){
		UIManager.ShowUI("StageMapUI",false);
	}else{
		UIManager.ShowUI("StageMapUI",false);

		UIManager.ShowUI("MainPageUI",true);
		StartCoroutine(UIManager.MainPageUI.SetData());
	}

	UIManager.ShowUI(ObtainUIName,true);
	
	UIManager.ObtainUI.Refresh();
	UIManager.ShowUI("ObtainUI",true);

	// The optional callback runs last, after the obtain UI is shown.
	if(ObtainRdFunc!=null)ObtainRdFunc();
}

private void BindEvent(){
	int index=0;
	index=1;
	while(index<=ElementNumMax){
		// Every slot routes its click to OnSelectStage. This relies on SetObject having filled
		// StageElementList first.
		if(StageElementList[index-1]!=null)
			StageElementList[index-1].BindEvent(OnSelectStage);

		index+=1;
	}

	ObtainButton.InitButton(obj=>GoObtain());
}

public override void ShowUI(bool active){
	InitUI();

	// Opening this UI hides "DownUI", while closing it leaves "DownUI" unchanged.
	if(active)UIManager.ShowUI("DownUI",false);

	CheckUI(active);
}

public override void Start(){
	
	// The order matters: BindEvent uses the slots and the obtain button that SetObject creates.
	SetObject();
	
	BindEvent();
}

}
