/*
 * Runs the item pack panel that lists owned items of one item type and lets the player use one or
 * open ObtainUI for it. Start resolves the widgets in SetObject, then wires the template and tab
 * buttons in BindEvent. SetData rebuilds the list through InitData, which walks
 * PlayerPackData.ItemPackBaseArr. For each entry, SetItemData filters it and writes it into a
 * hidden template element, which is then cloned into the list and stacked downward from InitPos.
 * Clone buttons are renamed with the pack index, so GoUse and GoGet recover both numbers from
 * object names. DoUse sends the use request and rebuilds the list on success.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class ZALLARELPropUI : ZALLARELBaseUI
{
	/// <summary>
	/// Name passed to FindTopObject when UIObject is not yet set.
	/// </summary>
	public string UIObjectName = "Prop UI";
	
	//-----------------------------------------------------
	//Pack Element
	[NonSerialized]
	public GameObject ListObject;
	
	[NonSerialized]
	public GameObject ElementObject;
	
	[NonSerialized]
	public UILabel ElementNameLabel;
	
	[NonSerialized]
	public UILabel ElementContentLabel;
	
	[NonSerialized]
	public UILabel ElementNumLabel;
	
	[NonSerialized]
	public UITexture ElementTex;
	
	[NonSerialized]
	public ZALLARELButtonUI ElementButton;
	
	/// <summary>
	/// Vertical step between listed entries in local units: the entry shown n-th from 0 sits at
	/// InitPos.y minus n times this, so the third is 200 * 2 = 400 lower.
	/// </summary>
	public int ListObjectHeight = 200;
	
	
	//-----------------------------------------------------
	//Item Commander
	[NonSerialized]
	public ZALLARELButtonUI ItemButton01;
	
	[NonSerialized]
	public ZALLARELButtonUI ItemButton02;
	
	[NonSerialized]
	public ZALLARELButtonUI ItemButton03;
	
	[NonSerialized]
	public ZALLARELButtonUI ItemButton04;
	
	//-----------------------------------------------------
	//此物件初始位置
	public Vector3 InitPos;
	
	//-----------------------------------------------------
	//目前管理的道具类型
	private int ItemType = 01;
	
	//-----------------------------------------------------
	public override int GetStat(){ return 0; }
	
	//-----------------------------------------------------
	//Set all UI components to object.
	private void SetObject(){
		
		// Manager and root are resolved only when unset; the manager is taken from the object
		// named "Data Logic Root".
		if(UIManager==null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();

		if(UIObject==null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		// Lookups run with the panel shown, and ShowUI(false) at the end reverses this.
		ShowUI(true);  //better performance, activate the UI and find behind the components.
		
		//-----------------------------------------------------
		//Find Panel Name
		// Paths are concatenated, so each folder segment must end in '/'.
		string tmpName = "Prop UI Panel/";  //the object name ".../" this '/' is needed
		PanelName = tmpName;
		if(PanelObject==null)
			PanelObject = UIManager.FindUIObject(UIObject, tmpName);
			
		string elename = tmpName+"Element/";
	
		if(ElementObject==null)
			ElementObject = UIManager.FindUIObject(UIObject, elename);
			
		if(ElementNameLabel==null)
			ElementNameLabel = (UILabel)UIManager.FindUIComponent(UIObject, elename+"Name Label", "UILabel");
		if(ElementContentLabel==null)
			ElementContentLabel = (UILabel)UIManager.FindUIComponent(UIObject, elename+"Content Label", "UILabel");
		if(ElementNumLabel==null)
			ElementNumLabel = (UILabel)UIManager.FindUIComponent(UIObject, elename+"Value Label", "UILabel");
	
		if(ElementTex==null)
			ElementTex = (UITexture)UIManager.FindUIComponent(UIObject, elename+"Item Tex", "UITexture");
	
		// The template button is later bound in BindEvent. Right after this, the template's local
		// position is stored in InitPos as the anchor InitData lays clones out from.
		if(ElementButton==null)
			ElementButton = new ZALLARELButtonUI(UIManager, UIObject, elename+"Buy Btn");
		
		//--------------------------------------------------------
		//记录预设UI显示物件的起始位置
		//当NL2DPropUI.Start()时记录此起始位置
		InitPos = ElementObject.transform.localPosition;
		
		//-----------------------------------------------------
		//Find List View Name
		if(ListObject==null)
			ListObject = UIManager.FindUIObject(UIObject, tmpName+"Element List");
			
		
		//-----------------------------------------------------
		//Find Button Name
		string btnname = tmpName+"Background/";  //the object name ".../" this '/' is needed
			
		// Four tab buttons under the background, wired in BindEvent to GoItem01 through GoItem04.
		if(ItemButton01==null)
			ItemButton01 = new ZALLARELButtonUI(UIManager, UIObject, btnname+"Prop UI Tex 01");
		if(ItemButton02==null)
			ItemButton02 = new ZALLARELButtonUI(UIManager, UIObject, btnname+"Material UI Tex 01");
		if(ItemButton03==null)
			ItemButton03 = new ZALLARELButtonUI(UIManager, UIObject, btnname+"Fragment UI Tex 01");
		if(ItemButton04==null)
			ItemButton04 = new ZALLARELButtonUI(UIManager, UIObject, btnname+"Skill Fragment UI Tex 01");
		
		//-----------------------------------------------------
		ShowUI(false);  //better performance, deactivate the UI before finishing to find components.
		
	}
	
	//-----------------------------------------------------
	public override void SetData(){  InitData(); }
	
	//-----------------------------------------------------
	//Set specify DATA.
	public override int SetItemData(UnityScript.Lang.Array data, int num){
		// Reads entry field 0 as the pack index and field 5 as the owned count. Returns -1 when
		// the entry's type differs from ItemType (1), none are owned, or no item info exists.
		// Otherwise it writes picture, name, description and count into the template element's
		// widgets and returns the pack index.
		int pack_index = (int)data[0];
		
		if(ItemType!=UIManager.PlayerPackData.GetItemType(pack_index))
			return -1;
		
		int ownedNum = (int)data[5];  //物品数量
		if(ownedNum < 1)
			return -1;
		
		ItemInfoContent itemValue = UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(pack_index);
		if(itemValue==null)
			return -1;
			
		Texture2D picTex = UIManager.PlayerPackData.ShopInfoManager.GetItemContentPicTex(itemValue.PicID);
		
		//-----------------------------------------------------
		//Item Info Object
		UIManager.SetCompValue(null, picTex, "Texture2D", ElementTex, "UITexture", true, true);
		UIManager.SetCompValue(string.Empty, itemValue.Name, true, ElementNameLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, itemValue.Content, true, ElementContentLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, string.Empty+ownedNum, true, ElementNumLabel, "UILabel", true);
		
		return pack_index;  //get current index
	}
	
	//-----------------------------------------------------
	public override void ClearData(){
		// Activates the list and destroys the old clones; Unity defers Destroy to the end of the
		// frame, so they still exist while InitData adds new ones.
		ListObject.SetActive(true);
		
		foreach(Transform child in ListObject.transform)
			GameObject.Destroy(child.gameObject);
		
	}
	
	//-----------------------------------------------------
	public override void InitData(){
		// Clearing first keeps clones from piling up across rebuilds, since each successful use
		// calls SetData again.
		ClearData();
		
		//-----------------------------------------------------
		//先显示原始面板
		UnityScript.Lang.Array itemPack = UIManager.PlayerPackData.ItemPackBaseArr;
		
		int idx = 0;
		int ary_len = itemPack.length;
		int showNum = 0;
		GameObject newElement;
		GameObject btnBuy;
		string btnBuyName;
		GameObject btnGo;
		string btnGoName;
		
		// The template stays hidden; only its clones are activated, after being placed.
		ElementObject.SetActive(false);
		for(idx = 0; idx < ary_len; idx++){
			UnityScript.Lang.Array singleItem = (UnityScript.Lang.Array)itemPack[idx];
			
		//-----------------------------------------------------
			int packidx = SetItemData(singleItem, idx);
			// Skipped entries neither get a clone nor advance showNum, so shown rows stack without
			// gaps.
			if(packidx < 0)
				continue;
			
			ItemInfoContent itemValue = UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(packidx);
			int ownedNum = (int)singleItem[5];  //物品数量
			
		//-----------------------------------------------------
			newElement = (GameObject)GameObject.Instantiate(ElementObject);
			
			// Names use the array position idx padded to three digits, e.g. idx 7 gives "Element
			// 007", not showNum. GoUse and GoGet parse this number back from character 8 on.
			if(idx<10)
				newElement.name = "Element 00"+idx;
			else if(idx<100)
				newElement.name = "Element 0"+idx;
			else
				newElement.name = "Element "+idx;
			
		//-----------------------------------------------------
			//偏移值暂时以 1 为基础，无论分辨率为多少
			newElement.transform.parent = ListObject.transform;
			newElement.transform.localPosition = InitPos;
			// Position is offset downward by showNum; e.g. the second shown entry sits at
			// InitPos.y - 200.
			newElement.transform.localPosition = new Vector3(InitPos.x, InitPos.y-(ListObjectHeight*showNum), InitPos.z);
			newElement.transform.localScale = new Vector3(1,1,1);
			
			newElement.SetActive(true);
			
		//-----------------------------------------------------
			//Set Button
			UIButton tmpButton;
			
			//-----------------------------------------------------			
			//Set Buy Button
			btnBuyName = ListObject.name+"/"+newElement.name+"/Buy Btn";
			// The clone's buy button is found by path, gets GoUse as its click handler and is
			// renamed "Buy Btn <packidx>" so the handler can read the pack index back.
			btnBuy = UIManager.FindUIObject(UIObject, btnBuyName);
			if(btnBuy){
				UIEventListener.Get(btnBuy).onClick = GoUse;
				btnBuy.name = "Buy Btn "+packidx;
				tmpButton = btnBuy.GetComponent("UIButton") as UIButton;
				if(tmpButton){
					// Disabled when fewer are owned than the item's Num, e.g. Num 3 with 2 owned.
					if(itemValue.Num>ownedNum)
						tmpButton.isEnabled = false;
				}
			}
		
			//-----------------------------------------------------			
			//Set Go Button
			btnGoName = ListObject.name+"/"+newElement.name+"/Go Btn";
			btnGo = UIManager.FindUIObject(UIObject, btnGoName);
			if(btnGo){
				// Wired to GoGet and renamed "Go Btn <packidx>" the same way.
				UIEventListener.Get(btnGo).onClick = GoGet;
				btnGo.name = "Go Btn "+packidx;
			}
			
			showNum++;
		}
	}
	
	//-----------------------------------------------------
	public override void GoUse(GameObject button){
		// Element "Element 007" from index 8 gives itemnum 7. Button "Buy Btn 12" from index 7
		// gives " 12", which int.Parse accepts as 12, as itemtype.
		string ridTxt = button.transform.parent.gameObject.name;
		int rid = int.Parse(ridTxt.Substring(8));
		int itemnum = rid;
		
		string txtsub = button.name;
		int subid = int.Parse(txtsub.Substring(7));
		int itemtype = subid;
		
		StartCoroutine(DoUse(itemnum, itemtype));
	}
	
	//-----------------------------------------------------
	public override void GoGet(GameObject button){
		// Same parsing as GoUse; "Go Btn 12" from index 7 is "12".
		string ridTxt = button.transform.parent.gameObject.name;
		int rid = int.Parse(ridTxt.Substring(8));
		int itemnum = rid;
		
		string txtsub = button.name;
		int subid = int.Parse(txtsub.Substring(7));
		int itemtype = subid;
		
		// ObtainUI must be invoked before its SetData; it gets "PropUI" through SetUI before being
		// shown.
		UIManager.InvokeUI("ObtainUI");
		UIManager.ObtainUI.SetData(itemtype, itemnum);
		UIManager.ObtainUI.SetUI("PropUI", true);
		UIManager.ShowUI("ObtainUI", true);
	}
	
	//-----------------------------------------------------
	public override IEnumerator DoUse(int itemnum, int itemtype){
		// Clears the reply array so that only data from this request is read afterwards.
		UIManager.PlayerNet.InfoGetRdArr = null;
		//Wait for Network
		yield return StartCoroutine(UIManager.PlayerNet.DoUseItem(itemnum, itemtype));
		
		//Net to DATA
		if(UIManager.PlayerNet.GetPackStat(true)==PackStatEnum.PACK_STAT_SUCCESS)
		{
			// Success rebuilds the list with fresh counts and refreshes the top bar from the
			// returned person data.
			SetData();
			
			//Update Player Top UI Condition
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
			
			//Get Info Array
			UnityScript.Lang.Array infoData = UIManager.PlayerNet.InfoGetRdArr;
			// An empty reply array (length 0 gives -1) shows the plain use-ok message; otherwise
			// InfoGetUI receives the array and length-1 as its count.
			int infoTotalNum = infoData.length-1;
			if(infoTotalNum<0)
				UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ITEM_USE_OK);  //直接使用的道具必须要求回传讯息
			else
			{
				UIManager.InvokeUI("InfoGetUI");
				UIManager.InfoGetUI.SetData(infoData, infoTotalNum);
				UIManager.InfoGetUI.ShowUI(true);
			}
			
		}else
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ITEM_USE_ERROR);
		
	}	
	
	
	//-----------------------------------------------------
	//物品分区按钮
	public override void GoItem01(GameObject button)
	{
		//Already in here
		return;
	}
	
	//-----------------------------------------------------
	public override void GoItem02(GameObject button)
	{
		// Hides this panel, invokes the target UI before reading its UIManager field, shows it,
		// then fills it; GoItem03 and GoItem04 follow the same order.
		UIManager.ShowUI("PropUI", false);
		UIManager.InvokeUI("MaterialUI");
		UIManager.ShowUI("MaterialUI", true);
		UIManager.MaterialUI.SetData();
		return;
	}
	
	//-----------------------------------------------------
	public override void GoItem03(GameObject button)
	{
		UIManager.ShowUI("PropUI", false);
		UIManager.InvokeUI("FragmentUI");
		UIManager.ShowUI("FragmentUI", true);
		UIManager.FragmentUI.SetData();
		return;
	}
	
	//-----------------------------------------------------
	public override void GoItem04(GameObject button)
	{
		UIManager.ShowUI("PropUI", false);
		UIManager.InvokeUI("SkillFragmentUI");
		UIManager.ShowUI("SkillFragmentUI", true);
		UIManager.SkillFragmentUI.SetData();
		return;
	}
	
	//-----------------------------------------------------
	//Register callback funcs
	private void BindEvent(){
		
		//-----------------------------------------------------
		//UI資料檔有定義委派函式的要改此行
		ElementButton.InitButton(this.GoUse);
		
		//-----------------------------------------------------
		ItemButton01.InitButton(this.GoItem01);
		// Every button field is created in SetObject, so this must run after it; GoItem01 returns
		// at once as this tab is current.
		ItemButton02.InitButton(this.GoItem02);
		ItemButton03.InitButton(this.GoItem03);
		ItemButton04.InitButton(this.GoItem04);
		
		return ;
	}
	
	//-----------------------------------------------------
	public override void ShowUI(bool active){
		// InitUI runs on every call; showing also shows DownUI before CheckUI applies the
		// requested state.
		InitUI();
		
		if(active)
			UIManager.ShowUI("DownUI", true);
		
		CheckUI(active);
		
	}
	
	//-----------------------------------------------------
	public override void Start(){
		// SetObject must come first, since BindEvent calls InitButton on the buttons it creates.
		SetObject();
		BindEvent();
	}
	
	//-----------------------------------------------------
	
}
