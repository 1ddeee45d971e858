/*
 * Shows a popup with one item's picture, name and count, plus up to ElementNumMax rows that list
 * where the item can be obtained, each with a button that jumps to the matching screen. Start
 * first runs SetObject, which finds every widget under the panel path through UIManager and then
 * hides the panel. It then runs BindEvent, which wires the buttons that SetObject filled in.
 * SetData stores the item ID and bag slot and loads ItemInfo; Refresh and GoStageMap reuse those
 * stored values. SetUI records the screen to return to and a one-shot callback that GoBack fires
 * after hiding the popup.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ZALLARELObtainUI : ZALLARELBaseUI{
	
	/// <summary>
	/// SetObject passes this name to UIManager.FindTopObject to find the root object that all
	/// widget paths below are resolved against.
	/// </summary>
	public string UIObjectName="Obtain UI";
	
	/*==================================內容物件==================================*/
	//關閉按鈕
	[System.NonSerialized]
	public	ZALLARELButtonUI	CloseButton;
	//確認按鈕
	[System.NonSerialized]
	public	ZALLARELButtonUI	DoButton;
	//轉換碎片按鈕
	[System.NonSerialized]
	public	ZALLARELButtonUI	ChangeButton;
	//名字
	[System.NonSerialized]
	public	UILabel	NameLabel;
	//數量
	[System.NonSerialized]
	public	UILabel	ValueLabel;
	//道具圖
	[System.NonSerialized]
	public	UITexture	ItemTex;
	//元素數量
	public	int	ElementNumMax=3;
	//元素物件
	[System.NonSerialized]
	public	GameObject[]	ElementRoot;
	//元素按鈕
	[System.NonSerialized]
	public	ZALLARELButtonUI[]	ElementButton;
	//元素關閉物件
	[System.NonSerialized]
	public	GameObject[]	ElementNotObject;
	//元素 名字
	[System.NonSerialized]
	public	UILabel[]	ElementNameLabel;
	//元素 內容
	[System.NonSerialized]
	public	UILabel[]	ElementContentLabel;
	//元素 圖示
	[System.NonSerialized]
	public	UITexture[]	ElementContentTex;
	//詳細資訊
	public	Array	ItemData;
	/// <summary>
	/// SetData fills this from ShopInfoManager and GoStageMap reads it to pick the drop row; when
	/// it is null GoStageMap returns without doing anything.
	/// </summary>
	public	ItemInfoContent	ItemInfo;
	//背包編號
	private int	BagNum=-1;
	//道具編號
	private int	ItemID=-1;
	//回主UI
	private string	UIName=string.Empty;
	/// <summary>
	/// UIName and UITop are only passed on, to StageMapUI.SetObtain in the stage branch of
	/// GoStageMap.
	/// </summary>
	private bool	UITop;	
	/// <summary>
	/// GoBack invokes this at most once and then clears it, so a second close does not fire the
	/// callback again.
	/// </summary>
	private System.Action ObtainRdFunc;
	/*==================================內容物件==================================*/
	
	/*==================================一般選單==================================*/
	//設置回主UI
	public override void SetUI(string uname,bool utop){
		// Passing null here clears any callback left by an earlier three-argument call.
		SetUI(uname,utop,null);
	}
	public override void SetUI(string uname,bool utop,System.Action rdFunc){
		UIName=uname;
		UITop=utop;
		ObtainRdFunc=rdFunc;
	}
	//設置物件
	void SetObject(){
		// The manager is found once by scene object name and then reused, because of the null
		// check.
		if(UIManager==null)	UIManager=GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		//取得觸發設定物件
		if(UIObject==null)	UIObject=UIManager.FindTopObject(UIObjectName);
		
		//先開啟
		ShowUI(true);
		
	//取得面版物件
		//面板物件
		PanelName="Obtain UI Panel/";
		// Single widgets are cached behind null checks, so calling SetObject again keeps the
		// existing references.
		if(PanelObject==null)	PanelObject=UIManager.FindUIObject(UIObject,PanelName);
		
		//內容物件
		string	tContName=PanelName+"Content/";
		string	tControlName=PanelName+"Control/";
			
	//一般元件	
		//名字
		if(NameLabel==null)	NameLabel=(UILabel)UIManager.FindUIComponent(UIObject,tContName+"Name Label","UILabel");
		//數量
		if(ValueLabel==null)	ValueLabel=(UILabel)UIManager.FindUIComponent(UIObject,tContName+"Value Label","UILabel");
		//道具圖
		if(ItemTex==null)	ItemTex=(UITexture)UIManager.FindUIComponent(UIObject,tContName+"Normal","UITexture");
	//按鈕
		//確認按鈕
		if(DoButton==null)	DoButton=new ZALLARELButtonUI(UIManager,UIObject,tContName+"Do Btn");
		//關閉按鈕
		if(CloseButton==null)	CloseButton=new ZALLARELButtonUI(UIManager,UIObject,tControlName+"Close Btn");
		//更換按鈕
		if(ChangeButton==null)	ChangeButton=new ZALLARELButtonUI(UIManager,UIObject,tControlName+"Change Btn");

		//建立元素物件
		ElementRoot=new GameObject[ElementNumMax];
		// These arrays, together with ElementRoot, are reallocated on every call, unlike the
		// cached single widgets. They all share length ElementNumMax, which SetData and BindEvent
		// index up to.
		ElementButton=new ZALLARELButtonUI[ElementNumMax];
		ElementNotObject=new GameObject[ElementNumMax];
		ElementNameLabel=new UILabel[ElementNumMax];
		ElementContentLabel=new UILabel[ElementNumMax];
		ElementContentTex=new UITexture[ElementNumMax];

		//取得物件
		int i=0;
		// The loop counts from 1 so the object names match the hierarchy, while storage uses i-1.
		// For example, i=3 builds "Obtain UI Panel/Element 03/" and fills index 2.
		for(i=1;i<=ElementNumMax;i++){
			string tERootName=PanelName+"Element 0"+i+"/";
			
			ElementRoot[i-1]=UIManager.FindUIObject(UIObject,tERootName);
			ElementButton[i-1]=new ZALLARELButtonUI(UIManager,UIObject,tERootName+"Go Btn");
			// SetData turns this object on exactly when the row's go button is hidden, so the two
			// act as an on/off pair.
			ElementNotObject[i-1]=UIManager.FindUIObject(UIObject,tERootName+"Go Btn 01");
			
			ElementNameLabel[i-1]=(UILabel)UIManager.FindUIComponent(UIObject,tERootName+"Name Label","UILabel");
			ElementContentLabel[i-1]=(UILabel)UIManager.FindUIComponent(UIObject,tERootName+"Content Label","UILabel");
			
			ElementContentTex[i-1]=(UITexture)UIManager.FindUIComponent(UIObject,tERootName+"Normal","UITexture");
		}
		
		//初始化設定關閉
		ShowUI(false);
	}
	//重新整理介面
	public override void Refresh(){
		// Reruns SetData with the last stored values. Before any SetData both values are -1, so
		// the bag lookup is skipped and the count comes from GetItemNumFromType(-1).
		SetData(ItemID,BagNum);
	}
	//設置內容
	public override void SetData(int itemid,int bagnum){
		ItemID=itemid;
		BagNum=bagnum;
		
		//依道具種類設定功能按鈕
		if(ChangeButton!=null)	ChangeButton.SetShow(itemid>10000);
		
		//取的道具資料
		Array	tPackList=(Array)UIManager.PlayerPackData.ItemPackBaseArr;
		// Used as the upper bound, so a bag slot of -1 or past the end of the pack list falls back
		// to counting by item type.
		int	tListNum=tPackList.length;
		
		// Cleared first so a failed lookup cannot leave the previous item's data behind for
		// GoStageMap to use.
		ItemData=null;
		ItemInfo=null;
		
		int	tValue=0;
		Texture2D	tPicTex=null;
		string	tName=string.Empty;
		string	tContent=string.Empty;
		//取得道具資料
		if(bagnum>=0&&bagnum<tListNum){
			// Each pack entry is itself an Array, and its element 5 holds the count that is read
			// below.
			ItemData=(Array)(tPackList[bagnum]);
			
			// The entry stores boxed objects, so the count is unboxed through the Boo runtime
			// helper.
			tValue=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(ItemData[5]);
		//無道具資料時
		}else	tValue=UIManager.PlayerPackData.GetItemNumFromType(itemid);
		
		//取得道具內容資訊
		ItemInfo=UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(itemid);
		// Without content info the picture stays null and the name and content stay empty, and
		// these values are still written to the widgets.
		if(ItemInfo!=null){
			tPicTex=UIManager.PlayerPackData.ShopInfoManager.GetItemContentPicTex(ItemInfo.PicID);
			tName=ItemInfo.Name;
			tContent=ItemInfo.Content;
		}
		
		//道具圖
		UIManager.SetCompValue(null,tPicTex,"Texture2D",ItemTex,"UITexture",true,true);
		//名字
		UIManager.SetCompValue(string.Empty,tName,true,NameLabel,"UILabel",true);
		//數量
		UIManager.SetCompValue(string.Empty,string.Empty+tValue,true,ValueLabel,"UILabel",true);
		
		//設定元素
		for(int i=0;i<ElementNumMax;i++){
			//預設關閉
			ElementRoot[i].SetActive(false);
			
			//有效顯示
			if(ItemInfo!=null&&ItemInfo.Drop!=null&&((System.Array)ItemInfo.Drop).Length>i&&ItemInfo.Drop[i]!=null){
				//設定掉落元素
				ItemDrop	tDrop=ItemInfo.Drop[i];
				//是否開啟前往功能
				bool	tOpenGo=false;
				//掉落名字
				string	tDropName=tDrop.Name;
				//掉落內容
				string	tDropContent=tDrop.Content;
				//掉落圖
				Texture2D	tDropPicTex=UIManager.PlayerPackData.ShopInfoManager.GetDropTypePicTex(tDrop.DropType);
				
				//開啟欄位
				ElementRoot[i].SetActive(true);
				
				//依drop type檢查是否開啟前往功能
				//依類型判斷開啟功能
					//迷宮
				if(tDrop.DropType==(int)ItemDropType._MazeSkillTree_Instance)	tOpenGo=UIManager.CheckAction("Story",10);
					//技能樹
				else if(tDrop.DropType==(int)ItemDropType._MazeItemTree_Instance)	tOpenGo=UIManager.CheckAction("Story",9);
					//商店
				else if(tDrop.DropType==(int)ItemDropType._Shop)	tOpenGo=UIManager.CheckAction("Story",2);
					//商場
				else if(tDrop.DropType==(int)ItemDropType._Mart)	tOpenGo=UIManager.CheckAction("Story",1);
					//道具合成
				else if(tDrop.DropType==(int)ItemDropType._Combine)	tOpenGo=UIManager.CheckAction("Story",0);
					//時空修練
				else if(tDrop.DropType==(int)ItemDropType._MazeAddition_Instance)	tOpenGo=UIManager.CheckAction("Story",6);
					//時空營地
				else if(tDrop.DropType==(int)ItemDropType._MazeSkillTime_Instance)	tOpenGo=UIManager.CheckAction("Story",3);
					//競技場
				else if(tDrop.DropType==(int)ItemDropType._Arena)	tOpenGo=UIManager.CheckAction("Battle",4);
					
				//無掉落條件
					//抽獎
				else if(tDrop.DropType==(int)ItemDropType._Gamble
					//傳送門
					||tDrop.DropType==(int)ItemDropType._Portal
					//道具
					||tDrop.DropType==(int)ItemDropType._Item)	tOpenGo=true;
					//地區地圖
				else if(tDrop.DropType==(int)ItemDropType._Stage){
					//檢查地區地圖成就
					MapContent map=UIManager.PlayerPackData.GetMapInfo(tDrop.MapID);
					// A stage drop enables its go button only when the map info exists and a
					// record exists for that map's ID; otherwise tOpenGo stays false.
					if(map!=null){
						Array	record=UIManager.PlayerPackData.GetRecordData(map.ID);
						tOpenGo=record!=null;
					}
				}
				
				//顯示掉落內容
				//名字
				UIManager.SetCompValue(string.Empty,tDropName,true,ElementNameLabel[i],"UILabel",true);
				//內容物
				UIManager.SetCompValue(string.Empty,tDropContent,true,ElementContentLabel[i],"UILabel",true);
				//掉落圖
				UIManager.SetCompValue(null,tDropPicTex,"Texture2D",ElementContentTex[i],"UITexture",true);
				
				//依傳送條件設定按鈕顯示
				ElementButton[i].SetShow(tOpenGo);
				
				//依傳送條件設定前往按鈕特效顯示
				ElementNotObject[i].SetActive(!tOpenGo);
			}
		}
	}
	//前往地區地圖
	public override void GoStageMap(GameObject button){
		// The clicked button's parent is an element root such as "Element 02". Substring(8) gives
		// "02", which parses to 2, and subtracting one gives row index 1.
		string	tName=button.transform.parent.gameObject.name;
		//取出設定編號
		int	tIDNum=int.Parse(tName.Substring(8))-1;
		
		//是否有掉落資料
		if(ItemInfo==null)	return;
		
		//取得掉落物件
		ItemDrop	tDrop=ItemInfo.Drop[tIDNum];
		
		//沒有掉落內容時不能觸發執行
		if(ElementContentLabel[tIDNum].text==string.Empty)	return;

		
		//進入對應介面
		//直接進入迷宮
		if(tDrop.DropType==(int)ItemDropType._MazeSkillTree_Instance){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			// Each branch closes the card and main UIs and hides this popup. It then calls
			// InvokeUI on the target before touching that target's field, and shows the target
			// only after its SetData.
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟迷宮選擇
			UIManager.InvokeUI("TDUI");
			// TDUI serves five drop types, which are told apart only by the DungeonSubType value
			// passed here.
			UIManager.TDUI.SetData((int)DungeonSubType._MazeSkillTree_Instance);
			UIManager.ShowUI("TDUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._MazeItemTree_Instance){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟迷宮選擇
			UIManager.InvokeUI("TDUI");
			UIManager.TDUI.SetData((int)DungeonSubType._MazeItemTree_Instance);
			UIManager.ShowUI("TDUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._Shop){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟商店地圖
			UIManager.InvokeUI("TDUI");
			UIManager.TDUI.SetData((int)DungeonSubType._Shop);
			UIManager.ShowUI("TDUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._Mart){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟商場地圖
			UIManager.InvokeUI("TDUI");
			UIManager.TDUI.SetData((int)DungeonSubType._Mart);
			UIManager.ShowUI("TDUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._Combine){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟道具合成地圖
			UIManager.InvokeUI("TDUI");
			UIManager.TDUI.SetData((int)DungeonSubType._Combine);
			UIManager.ShowUI("TDUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._MazeAddition_Instance){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟時空修練列表
			UIManager.InvokeUI("TDExpListUI");
			// Time-training drops go to a separate list UI instead of TDUI, but follow the same
			// invoke, set, show order.
			UIManager.TDExpListUI.SetData((int)DungeonSubType._MazeAddition_Instance);
			UIManager.ShowUI("TDExpListUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._MazeSkillTime_Instance){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟時空營地房間
			UIManager.InvokeUI("TDMoneyListUI");
			UIManager.TDMoneyListUI.SetData((int)DungeonSubType._MazeSkillTime_Instance);
			UIManager.ShowUI("TDMoneyListUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._Arena){
			//關閉相關介面
			UIManager.ShowUI("ObtainUI",false);
			//開啟競技場地圖
			UIManager.CloseAllCardUI();
			// The arena branch skips CloseAllMainUI and InvokeUI, and runs ArenaUI.SetData as a
			// coroutine on this component; ShowUI is not called for the arena here.
			StartCoroutine(UIManager.ArenaUI.SetData());
		}else if(tDrop.DropType==(int)ItemDropType._Gamble){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟抽獎介面
			UIManager.InvokeUI("GambleUI");
			UIManager.GambleUI.SetData();
			UIManager.ShowUI("GambleUI",true);
			
		}else if(tDrop.DropType==(int)ItemDropType._Portal){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟傳送門地圖
			UIManager.InvokeUI("CombineUI");
			UIManager.CombineUI.SetData();
			UIManager.ShowUI("CombineUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._Item){
			//關閉相關介面
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			UIManager.ShowUI("ObtainUI",false);
			//開啟商店介面
			UIManager.InvokeUI("ShopUI");
			UIManager.ShopUI.SetData();
			UIManager.ShowUI("ShopUI",true);
		}else if(tDrop.DropType==(int)ItemDropType._Stage){
			
			//前往地區地圖
			if(UIManager.UseStageMap){
				//關閉相關介面
				UIManager.CloseAllCardUI();
				UIManager.CloseAllMainUI();
				UIManager.ShowUI("ObtainUI",false);
				//取得地圖資片
				UIManager.InvokeUI("StageMapUI");
				// The stage map gets the drop's stage, subtype and number. SetObtain then hands
				// over the return target stored by SetUI, with no callback.
				UIManager.StageMapUI.SetData(tDrop.StageID,tDrop.SubType,tDrop.Num);
				UIManager.StageMapUI.SetStage(tDrop.Num);
				UIManager.StageMapUI.SetObtain(UIName,UITop,null);
				UIManager.ShowUI("StageMapUI",true);
			//前往世界地圖
			}else{
				//關閉相關介面
				UIManager.CloseAllCardUI();
				UIManager.CloseAllMainUI();
				UIManager.ShowUI("ObtainUI",false);
				//設定地圖資料
				UIManager.InvokeUI("WorldMapUI");
				// When stage maps are off, both WorldMapUI and WorldAreaUI receive data, but only
				// WorldMapUI is shown.
				UIManager.WorldMapUI.SetData(tDrop.AreaID,tDrop.StageID,tDrop.MapID);
				//設定地區資料
				UIManager.InvokeUI("WorldAreaUI");
				UIManager.WorldAreaUI.SetData(tDrop.AreaID,tDrop.SubType);
				UIManager.ShowUI("WorldMapUI",true);
			}
		}
	}
    
    
	//離開回上一層
	public override void GoBack(GameObject button){
		// The popup is hidden before the callback runs, so the callback sees it already closed.
		UIManager.ShowUI("ObtainUI",false,false);
		//回呼事件
		if(ObtainRdFunc!=null){
			// Cleared right after the call, which makes the callback one-shot per SetUI.
			ObtainRdFunc();
			ObtainRdFunc=null;
		}
	}
	//轉碎片
	public override void GoChange(GameObject button){
		//道具碎片
		if(ItemID>=10000&&ItemID<100000){
			// The two ID ranges do not overlap: 10000 to 99999 opens FragmentUI and 100000 to
			// 199999 opens SkillFragmentUI, so at most one branch runs. Unlike GoStageMap, these
			// branches show the target before calling SetData and leave this popup's visibility
			// alone.
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			
			//前往碎片功能
			UIManager.InvokeUI("FragmentUI");
			UIManager.ShowUI("FragmentUI",true);
			UIManager.FragmentUI.SetData();
		}
		//技能碎片
		if(ItemID>=100000&&ItemID<200000){
			UIManager.CloseAllCardUI();
			UIManager.CloseAllMainUI();
			
			//前往碎片功能
			UIManager.InvokeUI("SkillFragmentUI");
			UIManager.ShowUI("SkillFragmentUI",true);
			UIManager.SkillFragmentUI.SetData();
		}
	}
	
	//同步按鈕事件
	void BindEvent(){
		// The confirm and close buttons both route to GoBack, so either one fires the stored
		// callback.
		if(DoButton!=null)	DoButton.InitButton(GoBack);
		if(CloseButton!=null)	CloseButton.InitButton(GoBack);
		if(ChangeButton!=null)	ChangeButton.InitButton(GoChange);
		
		//元素按鈕
		int i=0;
		for(i=0;i<ElementNumMax;i++){
			// All element buttons share GoStageMap, which works out the row from the button's
			// parent name instead of from a bound index.
			if(ElementButton[i]!=null)	ElementButton[i].InitButton(GoStageMap);
		}
	}
	
	//開啟UI選單
	public override void ShowUI(bool active){
		// InitUI runs before CheckUI on every call, including the show and hide calls that
		// SetObject makes.
		InitUI();
		CheckUI(active);
	}
	
	//初始化
	public override void Start(){
		// SetObject must run before BindEvent, because BindEvent reads the button fields that
		// SetObject creates.
		SetObject();
		BindEvent();
	}
	/*==================================一般選單==================================*/
}
