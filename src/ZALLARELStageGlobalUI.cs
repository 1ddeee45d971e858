/// <summary>
/// Drives a stage-selection screen made of three tabbed stage lists, a resume bar for a saved map,
/// and back navigation to the main page. Start looks up the panel's widgets by path and binds the
/// buttons. SetData turns a negative type code into a list index and calls FreshData. On first use
/// FreshData builds one cloned button per stage from MapInfoManager's StageArr01 to StageArr03.
/// Later calls only update which stages are visible, their Finish and New markers, and the scroll
/// offset of the selected list. FreshData also reads the first entry of PlayerNet.SaveArr to fill
/// the Save fields that GoAction and DoReset act on.
/// </summary>
[System.Serializable]
public class ZALLARELStageGlobalUI : ZALLARELBaseUI
{
	public string UIObjectName = "Stage Global UI";
	
	/// <summary>
	/// The resume bar: FreshData shows it only when the saved area, map and stage IDs are all above
	/// -1.
	/// </summary>
	[System.NonSerializedAttribute]
	public UnityEngine.GameObject OnActionObject = null;
	[System.NonSerializedAttribute]
	public UILabel OnActionLabel = null;
	[System.NonSerializedAttribute]
	public ZALLARELButtonUI OnActionButton = null;
	[System.NonSerializedAttribute]
	public ZALLARELButtonUI OnActionCancelButton = null;
	
	[System.NonSerializedAttribute]
	public UnityEngine.GameObject TypeObject = null;
	[System.NonSerializedAttribute]
	public ZALLARELButtonUI[] TypeButton;
	/// <summary>
	/// One tab per stage list; FreshData reads StageObjectArr at each tab's index, so this must not
	/// exceed StageObjectArrNum.
	/// </summary>
	public int TypeButtonNumMax = 3;
	
	[System.NonSerializedAttribute]
	public ZALLARELButtonUI StageBtn = null;
	[System.NonSerializedAttribute]
	public UnityEngine.GameObject StageBtnObject = null;
	[System.NonSerializedAttribute]
	public UITexture StageTex = null;
	[System.NonSerializedAttribute]
	public UILabel StageLabel = null;
	[System.NonSerializedAttribute]
	public UnityEngine.GameObject[] StageTypeObject;
	public int StageTypeObjectNum = 4;
	public int StageListNum = 3;
	
	[System.NonSerializedAttribute]
	public UnityEngine.GameObject[] StageList;
	/// <summary>
	/// Vertical step between cloned stage buttons in a list.
	/// </summary>
	public int ListInfoObjectHeight = 200;
	/// <summary>
	/// Four parallel lists per stage type: clones, their textures, their Finish objects and their
	/// New objects. Element j of each belongs to the same stage, and FreshData reads all four by
	/// that index.
	/// </summary>
	public UnityScript.Lang.Array[] StageObjectArr;
	public UnityScript.Lang.Array[] StageTexArr;
	public UnityScript.Lang.Array[] StageFinishObjectArr;
	public UnityScript.Lang.Array[] StageNewObjectArr;
	public int StageObjectArrNum = 3;
	
	/// <summary>
	/// -1 means no saved value; FreshData rewrites all six fields on every call.
	/// </summary>
	public int SaveMapID = -1;
	public int SaveStageID = -1;
	public int SaveAreaID = -1;
	public string SaveMapName = string.Empty;
	public string SaveStageName = string.Empty;
	public string SaveAreaName = string.Empty;
	
	/// <summary>
	/// Type is the list and tab index, and TypeID is the negative code passed to GetStageData and
	/// the map UIs. SetData keeps them related as Type = -TypeID - 1.
	/// </summary>
	public int Type = 0;
	public int TypeID = -1;
	
	/// <summary>
	/// Guards InitData so the stage buttons are cloned only once per SetObject.
	/// </summary>
	private bool DataInited = false;
	
	private void SetObject()
	{
		var _this = this;
		
		if(UIManager == null)
			UIManager = UnityEngine.GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if(UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		// The lookups below run between ShowUI(true) and ShowUI(false), so the screen is hidden
		// once Start finishes.
		ShowUI(true);
		var panelPath = "Stage Global Panel/";
		
		PanelName = panelPath;
		if(PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, panelPath);
		
		var contentPath = panelPath + "Content/";
		var onActionPath = contentPath + "OnAction/";
		
		if(OnActionObject == null)
			OnActionObject = UIManager.FindUIObject(UIObject, onActionPath);
		
		if(OnActionLabel == null)
			OnActionLabel = UIManager.FindUIComponent(UIObject, onActionPath + "OnAction Label", "UILabel") as UILabel;
		
		if(OnActionButton == null)
			OnActionButton = new ZALLARELButtonUI(UIManager, UIObject, onActionPath + "OnAction Btn");
		// InitButton runs again even when the button was kept from an earlier call.
		OnActionButton.InitButton((UnityEngine.GameObject obj)=> {
			_this.GoAction(obj);
		});
		
		if(OnActionCancelButton == null)
			OnActionCancelButton = new ZALLARELButtonUI(UIManager, UIObject, onActionPath + "OnActionCancel Btn");
		OnActionCancelButton.InitButton((UnityEngine.GameObject obj)=> {
			_this.CancelAction(obj);
		});
		
		var controlPath = panelPath + "Control/";
		
		// Child names are built as "0" + i, which assumes counts from 1 to 9, giving "Stage List
		// 01" to "Stage List 03".
		StageList = new UnityEngine.GameObject[StageListNum];
		int i = 0;
		for(i = 1; i <= StageListNum; i++)
			StageList[i - 1] = UIManager.FindUIObject(UIObject, controlPath + "Stage List 0" + i);
		
		StageBtnObject = UIManager.FindUIObject(UIObject, controlPath + "Stage Btn");
		StageBtn = new ZALLARELButtonUI(UIManager, UIObject, controlPath + "Stage Btn");
		
		if(StageTex == null)
			StageTex = UIManager.FindUIComponent(UIObject, controlPath + "Stage Btn/Normal", "UITexture") as UITexture;
		if(StageLabel == null)
			StageLabel = UIManager.FindUIComponent(UIObject, controlPath + "Stage Btn/Normal/Info Label", "UILabel") as UILabel;
		
		StageTypeObject = new UnityEngine.GameObject[StageTypeObjectNum];
		for(i = 1; i <= StageTypeObjectNum; i++)
			StageTypeObject[i - 1] = UIManager.FindUIObject(UIObject, controlPath + "Stage Btn/Info Back 0" + i);
		
		TypeButton = new ZALLARELButtonUI[TypeButtonNumMax];
		for(i = 1; i <= TypeButtonNumMax; i++)
			TypeButton[i - 1] = new ZALLARELButtonUI(UIManager, UIObject, controlPath + "Type/Type Btn 0" + i);
		
		// Resetting the flag lets the next FreshData rebuild the clones under the newly found
		// StageList objects.
		DataInited = false;
		
		ShowUI(false);
	}
	
	public override void SetData()
	{
		// The default code -1 selects the first list (Type 0).
		SetData(-1);
	}
	
	public override void SetData(int type)
	{
		// SetData(-1) gives Type 0 and TypeID -1; SetData(-3) gives Type 2 and TypeID -3.
		Type = -type - 1;
		TypeID = type;
		
		FreshData();
		
		UIManager.BindBackBtn(this, (UnityEngine.GameObject obj)=> {
			GoMainPage();
		});
	}
	
	/// <summary>
	/// Dresses the shared template button for one stage: its texture comes from the stage's ObjID,
	/// its label from the stage's name, and one background is chosen. InitData calls this just
	/// before each clone, so each clone keeps that stage's look.
	/// </summary>
	public override void SetStageData(AreaContent stage, int num)
	{
		var picTex = UIManager.PlayerPackData.MapInfoManager.GetStageObjPic(stage.ObjID);
		UIManager.SetCompValue(null, picTex, "Texture2D", StageTex, "UITexture", true, true);
		UIManager.SetCompValue(string.Empty, stage.Name, true, StageLabel, "UILabel", true);
		
		StageTex.gameObject.transform.localPosition = stage.Pos;
		
		int i = 0;
		// Backgrounds repeat every StageTypeObjectNum stages: with 4, stage 5 shows index 1, "Info
		// Back 02".
		int numMod = num % StageTypeObjectNum;
		for(i = 0; i < StageTypeObjectNum; i++)
			StageTypeObject[i].SetActive(i == numMod);
	}
	
	/// <summary>
	/// Fills lists 0, 1 and 2 from StageArr01, StageArr02 and StageArr03, so StageObjectArrNum must
	/// be at least 3. Each StageList entry receives the clones for its array.
	/// </summary>
	public override void InitData()
	{
		if(DataInited)
			return;
		DataInited = true;
		
		int i = 0;
		UnityScript.Lang.Array tmpArr;
		int arrLen = 0;
		AreaContent tmpStage = null;
		UnityEngine.GameObject tmpObj = null;
		UnityEngine.GameObject newObj = null;
		string finishPath = string.Empty;
		UnityEngine.GameObject finishObj = null;
		string newPath = string.Empty;
		UITexture tmpTex = null;
		// The template's position is the base for every clone; only y changes per stage.
		var objPos = StageBtnObject.transform.localPosition;
		
		StageObjectArr = new UnityScript.Lang.Array[StageObjectArrNum];
		StageTexArr = new UnityScript.Lang.Array[StageObjectArrNum];
		StageFinishObjectArr = new UnityScript.Lang.Array[StageObjectArrNum];
		StageNewObjectArr = new UnityScript.Lang.Array[StageObjectArrNum];
		for(i = 0; i < StageObjectArrNum; i++)
		{
			StageObjectArr[i] = new UnityScript.Lang.Array();
			StageTexArr[i] = new UnityScript.Lang.Array();
			StageFinishObjectArr[i] = new UnityScript.Lang.Array();
			StageNewObjectArr[i] = new UnityScript.Lang.Array();
		}
		
		tmpArr = UIManager.PlayerPackData.MapInfoManager.StageArr01;
		arrLen = tmpArr.length;
		for(i = 0; i < arrLen; i++)
		{
			tmpStage = (AreaContent)tmpArr[i];
			// SetStageData must run before Instantiate, because the clone copies the template as
			// it stands at that moment.
			SetStageData(tmpStage, i);
			
			//做副本的BUTTON
			tmpObj = UnityEngine.Object.Instantiate(StageBtnObject) as UnityEngine.GameObject;
			
			// This naming form matters: the child paths below are built from it, and GoMap parses
			// the number out of it.
			if(i < 10)
				tmpObj.name = "Stage Btn 0" + i;
			else
				tmpObj.name = "Stage Btn " + i;
			
			UIEventListener.Get(tmpObj).onClick = GoMap;
			
			tmpObj.transform.parent = StageList[0].transform;
			tmpObj.transform.localPosition = objPos;
			
			// With the template at y -300 and a height of 200, stage 2 lands at y 100.
			var numPos = objPos.y + ListInfoObjectHeight * i;
			var tmpLocalPos = tmpObj.transform.localPosition;
			var localPosY = numPos;
			tmpObj.transform.localPosition = tmpLocalPos = new UnityEngine.Vector3(tmpLocalPos.x, localPosY, tmpLocalPos.z );
			
			StageObjectArr[0].push(tmpObj);
			tmpObj.SetActive(true);
			
			// Whatever each lookup returns is pushed, so the four lists stay aligned by index.
			newPath = StageList[0].name + "/" + tmpObj.name + "/Normal/New";
			newObj = UIManager.FindUIObject(UIObject, newPath);
			StageNewObjectArr[0].push(newObj);
			if(newObj != null && newObj.transform.parent.gameObject != null)
				tmpTex = newObj.transform.parent.gameObject.GetComponent<UITexture>();
			StageTexArr[0].push(tmpTex);
			
			finishPath = StageList[0].name + "/" + tmpObj.name + "/Finish";
			finishObj = UIManager.FindUIObject(UIObject, finishPath);
			StageFinishObjectArr[0].push(finishObj);
		}
		
		// Same steps for the second list.
		tmpArr = UIManager.PlayerPackData.MapInfoManager.StageArr02;
		arrLen = tmpArr.length;
		for(i = 0; i < arrLen; i++)
		{
			tmpStage = (AreaContent)tmpArr[i];
			SetStageData(tmpStage, i);
			
			//做BUTTON
			tmpObj = UnityEngine.Object.Instantiate(StageBtnObject) as UnityEngine.GameObject;
			
			if(i < 10)
				tmpObj.name = "Stage Btn 0" + i;
			else
				tmpObj.name = "Stage Btn " + i;
			
			UIEventListener.Get(tmpObj).onClick = GoMap;
			
			tmpObj.transform.parent = StageList[1].transform;
			tmpObj.transform.localPosition = objPos;
			var numPos2 = objPos.y + ListInfoObjectHeight * i;
			var tmpLocalPos2 = tmpObj.transform.localPosition;
			var localPosY2 = numPos2;
			tmpObj.transform.localPosition = tmpLocalPos2 = new UnityEngine.Vector3(tmpLocalPos2.x, localPosY2, tmpLocalPos2.z );
			
			StageObjectArr[1].push(tmpObj);
			tmpObj.SetActive(true);
			
			newPath = StageList[1].name + "/" + tmpObj.name + "/Normal/New";
			newObj = UIManager.FindUIObject(UIObject, newPath);
			StageNewObjectArr[1].push(newObj);
			if(newObj != null && newObj.transform.parent.gameObject != null)
				tmpTex = newObj.transform.parent.gameObject.GetComponent<UITexture>();
			StageTexArr[1].push(tmpTex);
			
			finishPath = StageList[1].name + "/" + tmpObj.name + "/Finish";
			finishObj = UIManager.FindUIObject(UIObject, finishPath);
			StageFinishObjectArr[1].push(finishObj);
		}
		
		// Same steps for the third list.
		tmpArr = UIManager.PlayerPackData.MapInfoManager.StageArr03;
		arrLen = tmpArr.length;
		for(i = 0; i < arrLen; i++)
		{
			tmpStage = (AreaContent)tmpArr[i];
			SetStageData(tmpStage, i);
			
			//做BUTTON
			tmpObj = UnityEngine.Object.Instantiate(StageBtnObject) as UnityEngine.GameObject;
			
			if(i < 10)
				tmpObj.name = "Stage Btn 0" + i;
			else
				tmpObj.name = "Stage Btn " + i;
			
			UIEventListener.Get(tmpObj).onClick = GoMap;
			
			tmpObj.transform.parent = StageList[2].transform;
			tmpObj.transform.localPosition = objPos;
			
			var numPos3 = objPos.y + ListInfoObjectHeight * i;
			var tmpLocalPos3 = tmpObj.transform.localPosition;
			var localPosY3 = numPos3;
			tmpObj.transform.localPosition = tmpLocalPos3 = new UnityEngine.Vector3(tmpLocalPos3.x, localPosY3, tmpLocalPos3.z );
			
			StageObjectArr[2].push(tmpObj);
			tmpObj.SetActive(true);
			
			newPath = StageList[2].name + "/" + tmpObj.name + "/Normal/New";
			newObj = UIManager.FindUIObject(UIObject, newPath);
			StageNewObjectArr[2].push(newObj);
			if(newObj != null && newObj.transform.parent.gameObject != null)
				tmpTex = newObj.transform.parent.gameObject.GetComponent<UITexture>();
			StageTexArr[2].push(tmpTex);
			
			finishPath = StageList[2].name + "/" + tmpObj.name + "/Finish";
			finishObj = UIManager.FindUIObject(UIObject, finishPath);
			StageFinishObjectArr[2].push(finishObj);
		}
	}
	
	/// <summary>
	/// Only the list whose index equals Type is shown. It is walked in order: stages count as
	/// finished until the first one the status check treats as open, which is marked New and
	/// scrolled to. Some later stages are then shown locked. Afterwards the tabs and the resume bar
	/// are updated.
	/// </summary>
	public override void FreshData()
	{
		bool doCheck = true;
		
		InitUI();
		InitData();
		
		// The template is hidden once it has been cloned; InitData already activated the clones.
		StageBtnObject.SetActive(false);
		
		int i = 0;
		int j = 0;
		// Past the open stage, items below index ignoreMinNum are always shown locked. From that
		// index on, an item shows only while fewer than titleNum locked items have been shown.
		int ignoreMinNum = 4;
		int titleNum = 1;
		int tempNum = 0;
		int tempStat = -1;
		
		for(i = 0; i < StageObjectArrNum; i++)
		{
			// Other lists are deactivated and skipped; they are refreshed when their type is
			// selected.
			var toActive = (Type == i) ? true : false;
			StageList[i].SetActive(toActive);
			
			if(!toActive)
				continue;
			
			var stageObjArr = StageObjectArr[i];
			var stageFisArr = StageFinishObjectArr[i];
			var arrLen = stageObjArr.length;
			bool isFind = false;
			var stageNewObjArr = StageNewObjectArr[i];
			var stageTexArr = StageTexArr[i];
			
			UIPanel objPanel = StageList[i].GetComponent<UIPanel>();
			UnityEngine.Vector2 objPanelOffset = objPanel.clipOffset;
			float panelOffsetY = objPanelOffset.y;
			
			for(j = 0; j < arrLen; j++)
			{
				var objTitleItem = stageObjArr[j] as UnityEngine.GameObject;
				var objTitleItemTex = stageTexArr[j] as UITexture;
				var objTitleFin = stageFisArr[j] as UnityEngine.GameObject;
				var objTitleNew = stageNewObjArr[j] as UnityEngine.GameObject;
				var objTitleBtn = objTitleItem.GetComponent<UIButton>();
				
				if(isFind)
				{
					// With the open stage at j = 1, items 2 and 3 show locked and items from 4 on
					// are hidden. With it at j = 6, only item 7 shows locked.
					if(j >= ignoreMinNum && tempNum >= titleNum)		//只有当最少显示数比忽只显示的数组小 并前面有跳过的数字 设置active为FALSE
					{
						objTitleItem.SetActive(false);
					}
					else
					{
						tempNum ++;
						objTitleItem.SetActive(true);
						
						if(objTitleFin != null) objTitleFin.SetActive(false);
						if(objTitleNew != null) objTitleNew.SetActive(false);
						if(objTitleBtn != null) objTitleBtn.isEnabled = false;
					}
				}
				else
				{
					if(objTitleBtn != null)
						objTitleBtn.isEnabled = true;
					
					// The status is keyed by the stage ID from GetStageData(j, TypeID) and by the
					// list index i, so clone order must match GetStageData's order.
					tempStat = UIManager.PlayerPackData.CheckStageMapStat(UIManager.PlayerPackData.GetStageData(j, TypeID).ID, i);
					
					// At j = 0 a negative status goes to the else branch instead, so the first
					// stage stays visible even when unplayed.
					if(tempStat < 0 && j > 0)
					{
						if(objTitleItem.activeSelf)
							objTitleItem.SetActive(false);		//第一个打完后 会把第二个隐藏
						
						if(objTitleFin != null)				//没打之前都不会显示的
							objTitleFin.SetActive(false);
						if(objTitleNew != null)
							objTitleNew.SetActive(true);
						
						isFind = true;						//只有找到没打的再次查询
						
						// The item's local y becomes the scroll target.
						panelOffsetY = objTitleItem.transform.localPosition.y;
					}
					else
					{
						if(objTitleItem.activeSelf != doCheck)
							objTitleItem.SetActive(true);
						
						// Status 1, or a negative status at j = 0, ends the search with the item
						// visible and marked New. Any other status counts as finished.
						if(tempStat == 1 || tempStat < 0)
						{
							isFind = true;
							panelOffsetY = objTitleItem.transform.localPosition.y;
							
							if(objTitleFin != null)
								objTitleFin.SetActive(false);
							if(objTitleNew != null)
								objTitleNew.SetActive(true);
						}
						else
						{
							if(objTitleFin != null)
								objTitleFin.SetActive(true);
							if(objTitleNew != null)
								objTitleNew.SetActive(false);
						}
					}
				}
			}
			
			if(panelOffsetY < 0)		//什么也没打的情况下  设置成最初值
				panelOffsetY = 0;
			
			// The clip offset and the list's local y move by equal and opposite amounts. An item
			// at y 600 gives clipOffset.y 600 and list y -600. If no stage matched, the panel's
			// existing clipOffset.y is reused.
			objPanelOffset.y = panelOffsetY;
			objPanel.clipOffset = objPanelOffset;
			
			var y = 0 - panelOffsetY;
			var objTransPos = StageList[i].gameObject.transform.localPosition;
			var localPosY4 = y;
			StageList[i].gameObject.transform.localPosition = objTransPos = new UnityEngine.Vector3(objTransPos.x, localPosY4, objTransPos.z );
		}
		
		// The selected tab is shown and selected. Each other tab is shown only if its list
		// received at least one clone.
		var idmaxNum = TypeButtonNumMax;
		var idTapNum = Type;
		for(i = 0; i < idmaxNum; i++)
		{
			TypeButton[i].SetShowNew(false);
			if(i == idTapNum)
			{
				TypeButton[i].SetShow(true);
				TypeButton[i].SetSelected(true);
			}
			else
			{
				var id2Arr = StageObjectArr[i];
				
				TypeButton[i].SetSelected(false);
				TypeButton[i].SetShow(id2Arr.length > 0);
			}
		}
		
		//-------------------------------------------------------------
		//体验中 若到了AREA最后一张MAP 设置中断进度
		//-------------------------------------------------------------
		var tArr = (UnityScript.Lang.Array)UIManager.PlayerNet.SaveArr[0];
		int Tint = System.Convert.ToInt32(tArr[1]);		//地图ID
		int testint = System.Convert.ToInt32(tArr[2]);	//STAGE
		int tF = System.Convert.ToInt32(tArr[3]);		//地区
		int tTestint = System.Convert.ToInt32(tArr[4]);	//地区系列
		
		// The save entry counts when index 3 or index 4 is non-negative and indices 1 and 2 are
		// both non-negative.
		var bl = tF >= 0;
		if(!bl)
		{
			bl = tTestint >= 0;
		}
		if(bl)
		{
			bl = Tint >= 0;
		}
		if(bl)
		{
			bl = testint >= 0;
		}
		
		bool tf = bl;
		AreaContent testAreaObj = null;
		MapContent testMapObj = null;
		AreaContent testStageObj = null;
		
		// SaveMapID is kept even when the check fails. Area and stage stay at -1, so the bar is
		// hidden and GoAction does nothing.
		SaveMapID = Tint;
		SaveAreaID = -1;
		SaveStageID = -1;
		SaveMapName = string.Empty;
		SaveAreaName = string.Empty;
		SaveStageName = string.Empty;
		
		if(tf)
		{
			// Area and stage IDs come from the map's own record, not from the save entry. A
			// StageID of -1 leaves SaveStageName empty and hides the bar below.
			testMapObj = UIManager.PlayerPackData.MapInfoManager.GetMapContainData(SaveMapID);
			SaveMapName = testMapObj.Name;
			SaveAreaID = testMapObj.AreaID;
			SaveStageID = testMapObj.StageID;
			
			testStageObj = UIManager.PlayerPackData.MapInfoManager.AreaContentArr[SaveAreaID];
			SaveAreaName = testStageObj.Name;
			
			if(SaveStageID > -1)
			{
				testAreaObj = UIManager.PlayerPackData.MapInfoManager.StageContentArr[SaveStageID];
				SaveStageName = testAreaObj.Name;
			}
		}
		
		if(SaveAreaID > -1 && SaveMapID > -1 && SaveStageID > -1)
		{
			OnActionObject.SetActive(true);
			
			UIManager.SetCompValue(
				string.Empty, 
				InfoText.GetInfo().INFOTEXT_GLOBLE_NAME_NOWMAP + "(" + SaveStageName + ")" + SaveMapName, 
				true, OnActionLabel, "UILabel", true);
		}
		else
		{
			OnActionObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Back navigation, bound in SetData: hides this screen, starts the main page's SetData
	/// coroutine and shows that page. TopUI rechecks its type when TopUI is set.
	/// </summary>
	public override void GoMainPage()
	{
		UIManager.ShowUI("StageGlobalUI", false);
		
		StartCoroutine(UIManager.MainPageUI.SetData());
		UIManager.ShowUI("MainPageUI", true);
		
		if(UIManager.TopUI)
			UIManager.TopUI.CheckType(true);
	}
	
	public override void GoAction(UnityEngine.GameObject button)
	{
		// Only the area and map IDs are checked here; the bar that calls this is shown only when
		// the stage ID is valid as well. UseStageMap decides which map UI gets the data before
		// OpenMapUI runs.
		if(SaveAreaID > -1 && SaveMapID > -1)
		{
			MapContent testMapObject = UIManager.PlayerPackData.GetMapInfo(SaveMapID);
			
			if(!UIManager.UseStageMap)
				UIManager.WorldAreaUI.SetData(SaveAreaID, testMapObject.TypeID);
			else
				UIManager.StageMapUI.SetData(SaveStageID, testMapObject.TypeID, -1);
			
			UIManager.ShowUI("StageGlobalUI", false);
			UIManager.OpenMapUI(SaveAreaID, SaveStageID, SaveMapID, false);
		}
	}
	
	public override void CancelAction(UnityEngine.GameObject button)
	{
		StartCoroutine(DoReset());
	}
	
	public override System.Collections.IEnumerator DoReset()
	{
		// Waits for the server call made with SaveMapID. FreshData re-reads SaveArr only when the
		// response status is success.
		yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(-1, SaveMapID, false, false, false, false, null));
		
		if(UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
			FreshData();
	}
	
	public override void TypeOnPress(UnityEngine.GameObject button)
	{
		var name = button.gameObject.name;
		// "Type Btn 02" gives "02", so tmpType is 1 and tmpTypeToShow is -2. Pressing the current
		// tab only reselects it.
		var tmpType = int.Parse(name.Substring(9)) - 1;
		var tmpTypeToShow = -1 - tmpType;
		
		if(tmpTypeToShow == TypeID)
			TypeButton[tmpType].SetSelected(true);
		else
			SetData(tmpTypeToShow);
	}
	
	public override void GoMap(UnityEngine.GameObject button)
	{
		var name = button.name;
		// Clone names are "Stage Btn 0N" or "Stage Btn NN", so skipping 10 characters leaves the
		// list index. "Stage Btn 07" gives 7, but for i >= 10 "Stage Btn 12" leaves only "2",
		// because the prefix there is one character shorter. The stage map takes the stage's ID
		// (the maps are filed under it: elite stages are 100 on), not its place in the list.
		var mapId = UIManager.PlayerPackData.GetStageData(int.Parse(name.Substring(10)), TypeID).ID;
		
		// The -1 third argument matches the call in GoAction.
		UIManager.ShowUI("StageGlobalUI", false);
		UIManager.StageMapUI.SetData(mapId, TypeID, -1);
		UIManager.ShowUI("StageMapUI", true);
	}
	
	private void BindEvent()
	{
		int i = 0;
		
		// Only the template button is bound here; the clones get GoMap through UIEventListener in
		// InitData.
		StageBtn.InitButton(GoMap);
		
		for(i = 1; i <= TypeButtonNumMax; i++)
			if(TypeButton[i - 1] != null)
				TypeButton[i - 1].InitButton(TypeOnPress);
	}
	
	public override void ShowUI(bool active)
	{
		// InitUI runs before every show or hide. DownUI is shown with this screen but not hidden
		// with it.
		InitUI();
		
		if(active)
			UIManager.ShowUI("DownUI", true);
		
		CheckUI(active);
	}
	
	public override void Start()
	{
		// SetObject must come first, because BindEvent uses StageBtn and TypeButton, which
		// SetObject creates.
		SetObject();
		BindEvent();
	}
}
