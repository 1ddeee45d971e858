/*
 * Lists the player's pack items whose type matches the fixed ItemType value, one cloned row per
 * item, and handles the row and category buttons. Start first locates every UI object by path
 * through the UI manager, then binds the buttons. SetData rebuilds the list from the pack array:
 * for each item, SetItemData writes its image, name, text and count into the hidden template, and
 * the template is then cloned, so each clone carries those values. The row buttons are renamed
 * with the item's ID, and the click handlers parse the row and button names back into numbers for
 * using an item or opening ObtainUI.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

[System.Serializable]
public class ZALLARELSkillFragmentUI : ZALLARELBaseUI
{

	/// <summary>
	/// Passed to FindTopObject in SetObject to locate this screen's root object.
	/// </summary>
	public string UIObjectName = "Skill Fragment UI";	// 目录名称

	/// <summary>
	/// 物品显示UI数据
	/// </summary>
	[System.NonSerialized]
	public GameObject ListObject;						// 列表对象
	[System.NonSerialized]
	public GameObject ElementObject;					// 元素对象
	[System.NonSerialized]
	public UILabel ElementNameLabel;					// 元素名称标签
	[System.NonSerialized]
	public UILabel ElementContentLabel;					// 元素内容标签
	[System.NonSerialized]
	public UILabel ElementNumLabel;						// 元素数量标签
	[System.NonSerialized]
	public UITexture ElementTex;						// 元素图像
	[System.NonSerialized]
	public ZALLARELButtonUI ElementButton;					// 元素按钮
	/// <summary>
	/// Vertical gap in local units between consecutive rows; row n sits at InitPos.y - n *
	/// ListObjectHeight.
	/// </summary>
	public int ListObjectHeight = 200;					// 列表对象行高

	/// <summary>
	/// UI功能按钮
	/// </summary> 
	[System.NonSerialized]
	public ZALLARELButtonUI ItemButton01;					// 物品按钮 - 道具
	[System.NonSerialized]
	public ZALLARELButtonUI ItemButton02;					// 物品按钮 - 材料
	[System.NonSerialized]
	public ZALLARELButtonUI ItemButton03;					// 物品按钮 - 碎片	
	[System.NonSerialized]	
	public ZALLARELButtonUI ItemButton04;					// 物品按钮 - 技能碎片

	/// <summary>
	/// 其他数据
	/// </summary> 
	public Vector3 InitPos;								// 元素对象初始位置
	/// <summary>
	/// Only pack entries whose type from GetItemType equals this value are listed. GoUse and GoGet
	/// declare a local of the same name that hides this field.
	/// </summary>
	private int ItemType = 3;							// 物品类型

	// UI状态
	public override int GetStat()
	{
		return 0;
	}

	/// <summary>
	/// 设置对象
	/// </summary>
	void SetObject()
	{
		// Each lookup runs only while its field is still null, so calling this again reuses
		// references already found.
		if(UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();		// UI管理器

		// 根据名称找到UI对象()
		if(UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);

		// The lookups below run between ShowUI(true) and ShowUI(false), so the screen is shown
		// during the search and hidden again at the end.
		ShowUI(true);

		PanelName = "Skill Fragment UI Panel/";
		if(PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,this.PanelName);

		string ElementName = PanelName + "Element/";

		if(ElementObject == null)
			ElementObject = UIManager.FindUIObject(UIObject,ElementName);
		
		if(ElementNameLabel == null)
			ElementNameLabel = UIManager.FindUIComponent(UIObject,ElementName + "Name Label","UILabel") as UILabel;
		
		if(ElementContentLabel == null)
			ElementContentLabel = UIManager.FindUIComponent(UIObject,ElementName + "Content Label","UILabel") as UILabel;
		
		if(ElementNumLabel == null)
			ElementNumLabel = UIManager.FindUIComponent(UIObject,ElementName + "Value Label","UILabel") as UILabel;
		
		if(ElementTex == null)
			ElementTex =  UIManager.FindUIComponent(UIObject,ElementName + "Item Tex","UITexture") as UITexture;
		
		if(ElementButton == null)
			ElementButton = new ZALLARELButtonUI(UIManager,UIObject,ElementName + "Buy Btn");
		
		// Each cloned row is positioned relative to this captured template position.
		InitPos = ElementObject.transform.localPosition;

		if(ListObject == null)
			ListObject = UIManager.FindUIObject(UIObject,PanelName + "Element List");

		string BackgroundName = PanelName + "Background/";
		
		if(ItemButton01 == null)
			ItemButton01 = new ZALLARELButtonUI(UIManager,UIObject,BackgroundName +  "Prop UI Tex 01");
		
		if(ItemButton02 == null)
			ItemButton02 = new ZALLARELButtonUI(UIManager,UIObject,BackgroundName +  "Material UI Tex 01");

		if(ItemButton03 == null)
			ItemButton03 = new ZALLARELButtonUI(UIManager,UIObject,BackgroundName +  "Fragment UI Tex 01");

		if(ItemButton04 == null)
			ItemButton04 = new ZALLARELButtonUI(UIManager,UIObject,BackgroundName +  "Skill Fragment UI Tex 01");
		
		ShowUI(false);
	}

	// 设置数据
	public override void SetData()
	{
		InitData();
	}

	/// <summary>
	/// Fills the template row from one pack entry, where index 0 is the unique ID and index 5 is
	/// the count. It returns -1 if the type differs, the count is below 1 or no content info
	/// exists; otherwise it returns the ID, which InitData uses to fetch content and rename
	/// buttons.
	/// </summary>
	public override int SetItemData(UnityScript.Lang.Array data, int num)
	{
		int	OnlyID = (int) data[0] ;				// 唯一性编号
		int mState = 0;								// 添加状态

		if(ItemType != this.UIManager.PlayerPackData.GetItemType(OnlyID))
		{
			mState = -1;
		}
		else
		{
			// 解析信息
			int mItemNum = (int) data[5] ;			// 物品数量

			if( mItemNum < 1)
			{
				mState = -1;
			}
			else
			{
				ItemInfoContent mItemContent = UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(OnlyID);		// 解析内容

				if(mItemContent == null)
				{
					mState = -1;
				}
				else
				{
					Texture2D mPicTex = this.UIManager.PlayerPackData.ShopInfoManager.GetItemContentPicTex(mItemContent.PicID);
					// 设置物品图像
					UIManager.SetCompValue(null,mPicTex,"Texture2D",ElementTex,"UITexture",true,true);

					// 设置名称
					UIManager.SetCompValue(string.Empty,mItemContent.Name,true,ElementNameLabel,"UILabel",true);
					// 设置内容
					UIManager.SetCompValue(string.Empty,mItemContent.Content,true,ElementContentLabel,"UILabel",true);
					// 设置数量
					UIManager.SetCompValue(string.Empty,string.Empty + mItemNum,true,ElementNumLabel,"UILabel",true);

					mState = OnlyID;
				}
			}
		}

		return mState;
	}

	public override void ClearData()
	{
		ListObject.SetActive(true);
		// Removes every previously built row before the list is rebuilt.
		foreach(Transform mComObj in ListObject.transform)
		{
			GameObject.Destroy(mComObj.gameObject);
		}
	}

	// 初始化数据
	public override void InitData()
	{
		// 列表清理
		ClearData();

		// 转换数据
		UnityScript.Lang.Array PackDataArr = this.UIManager.PlayerPackData.ItemPackBaseArr;
		
		int mi = 0;												// 序号
		int mMax = PackDataArr.length;							// 总数量
		
		int SetNum = 0;
		
		GameObject ElementObj = null;
		GameObject BtnObj = null;
		string BtnName = null;
		
		GameObject ElementGoBtnObj = null;
		string ElementGoBtnName = null;
		
		// 将原来的模板隐藏
		ElementObject.SetActive(false);
		
		// mi counts every pack entry, while SetNum counts only rows actually added. Skipped
		// entries leave gaps in the row names but not in the row positions.
		for( mi=0; mi< mMax; mi++)
		{
			UnityScript.Lang.Array mItemData = PackDataArr[mi] as UnityScript.Lang.Array;

			// 设置数据
			int Setdata = SetItemData(mItemData,mi);
			
			if(Setdata < 0)
				continue;

			// 设置表数据
			ItemInfoContent mItemContent = UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(Setdata);		// 解析内容
			int mItemNum = (int) mItemData[5] ;			// 物品数量			

			// 添加模板
			ElementObj = Instantiate (ElementObject) as GameObject;
			// Pads the index to three digits, for example mi 7 becomes "Element 007" and mi 42
			// becomes "Element 042". GoUse and GoGet read this number back from character 8
			// onward.
			if(mi < 10)
				ElementObj.name = "Element 00" + mi;
			else if(mi < 100)
				ElementObj.name = "Element 0" + mi;
			else
				ElementObj.name = "Element " + mi;
			// Reparenting keeps the world transform, so the local position and scale are reset
			// next.
			ElementObj.transform.parent = ListObject.transform;
			ElementObj.transform.localPosition = InitPos;
			// For example, with ListObjectHeight 200 the third added row (SetNum 2) sits 400 units
			// below the template.
			ElementObj.transform.localPosition = new Vector3(InitPos.x,InitPos.y - ((ListObjectHeight) * SetNum),InitPos.z);
			ElementObj.transform.localScale = new Vector3(1,1,1);
			ElementObj.SetActive(true);
			
			// 购买按钮事件
			BtnName = ListObject.name + "/" 
				+ ElementObj.name + "/"
					+ "Buy Btn";
            UIButton _BtButton;
			BtnObj = UIManager.FindUIObject(UIObject,BtnName);
			if(BtnObj)
			{
				// Renaming the button to "Buy Btn <ID>" is what lets GoUse recover the item ID
				// from the clicked object.
				UIEventListener.Get(BtnObj).onClick = GoUse;
				
				// 将编号设置到名字上
				BtnObj.name = "Buy Btn " + Setdata;

                _BtButton = BtnObj.GetComponent<UIButton>();
                // The use button is disabled when the content's Num is greater than the owned
                // count.
                if (_BtButton && mItemContent.Num > mItemNum)
                {
                    
                    _BtButton.isEnabled = false;
                }
			}

			// 跳转获取按钮事件
			ElementGoBtnName = ListObject.name + "/" 
				+ ElementObj.name + "/"
					+ "Go Btn";
			
			ElementGoBtnObj = UIManager.FindUIObject(UIObject,ElementGoBtnName);
			
			if(ElementGoBtnObj)
			{
				// "Go Btn " is exactly 7 characters, so GoGet's Substring(7) yields just the ID.
				UIEventListener.Get(ElementGoBtnObj).onClick = GoGet;
				
				// 将编号设置到名字上
				ElementGoBtnObj.name = "Go Btn " + Setdata;
			}

			SetNum ++;
		}
	}

	/// <summary>
	/// 事件函数
	/// </summary>
	public override void GoUse(GameObject button)					// 使用物品
	{
		// Parent name "Element 005" gives 5, the pack index. Button name "Buy Btn 1234" after
		// Substring(7) keeps a leading space, which int.Parse accepts, giving 1234. The index goes
		// to DoUse as itemnum and the ID as itemtype.
		string obj_name = button.transform.parent.gameObject.name;
		int GoNum = int.Parse( obj_name.Substring(8) );
		
		int ItemNum = GoNum;
		
		obj_name = button.name;
		GoNum = int.Parse( obj_name.Substring(7) );
		
		int ItemType = GoNum;
		
		StartCoroutine(  DoUse(ItemNum,ItemType) );
	}

	public override void GoGet(GameObject button)					// 跳转获取
	{
		// Here the row index becomes ItemType and the button's ID becomes ItemNum, and both are
		// passed to ObtainUI.SetData.
		string obj_name = button.transform.parent.gameObject.name;
		int GoNum = int.Parse( obj_name.Substring(8) );
		
		int ItemType = GoNum;
		
		obj_name = button.name;
		GoNum = int.Parse( obj_name.Substring(7) );
		
		int ItemNum = GoNum;

		// 跳转获取界面
		UIManager.InvokeUI("ObtainUI");
		
		UIManager.ObtainUI.SetData(ItemNum,ItemType);
		
		UIManager.ObtainUI.SetUI("SkillFragmentUI",true);

		UIManager.ShowUI("ObtainUI",true);
	}

	// 使用物品
	public override  IEnumerator DoUse(int itemnum,int itemtype)
	{
		// Cleared before the request so that the reward array read afterwards comes from this
		// call.
		UIManager.PlayerNet.InfoGetRdArr = null;
		yield return StartCoroutine(UIManager.PlayerNet.DoUseItem(itemnum,itemtype));

		// On success the list is rebuilt to reflect the changed counts, and the top bar is
		// refreshed from the returned player data.
		if(UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			SetData();
			
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);

			UnityScript.Lang.Array mRdArr = UIManager.PlayerNet.InfoGetRdArr;
			// An empty reward array gives -1 and only the success message is shown. Otherwise
			// InfoGetUI receives the array and its last index.
			int mNum = mRdArr.length - 1;

			if(mNum < 0)
			{
				UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ITEM_USE_OK);
			}
			else
			{
				UIManager.InvokeUI("InfoGetUI");
				
				UIManager.InfoGetUI.SetData(mRdArr,mNum);
				
				UIManager.InfoGetUI.ShowUI(true);
			}
		}
		else
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ITEM_CHANGE_ERROR);
		}
	}


	/// <summary>
	/// Each category button hides this screen, makes sure the target UI exists, shows it and then
	/// loads its data.
	/// </summary>
	public override void GoItem01(GameObject button)				// 物品按钮 - 道具
	{
		UIManager.ShowUI("SkillFragmentUI",false);
		
		UIManager.InvokeUI("PropUI");
		UIManager.ShowUI("PropUI",true);
		UIManager.PropUI.SetData();
	}
	
	public override void GoItem02(GameObject button)				// 物品按钮 - 材料
	{
		UIManager.ShowUI("SkillFragmentUI",false);
		
		UIManager.InvokeUI("MaterialUI");
		UIManager.ShowUI("MaterialUI",true);
		UIManager.MaterialUI.SetData();
	}

	public override void GoItem03(GameObject button)				// 物品按钮 - 碎片	
	{
		UIManager.ShowUI("SkillFragmentUI",false);
		
		UIManager.InvokeUI("FragmentUI");
		UIManager.ShowUI("FragmentUI",true);	
		UIManager.FragmentUI.SetData();
	}

	public override void GoItem04(GameObject button)				// 物品按钮 - 技能碎片
	{

	}
	/// <summary>
	/// Depends on SetObject having created the button wrappers, which is why Start calls SetObject
	/// first.
	/// </summary>
	private void BindEvent()
	{
		ElementButton.InitButton(GoUse);
		ItemButton01.InitButton(GoItem01);
		ItemButton02.InitButton(GoItem02);
		ItemButton03.InitButton(GoItem03);
		ItemButton04.InitButton(GoItem04);
	}

		// 显示UI
	public override void ShowUI(bool active)
	{
		this.InitUI();
		if(active)
		{
			// Opening this screen also shows DownUI. Hiding it leaves DownUI as it is.
			UIManager.ShowUI("DownUI",true);
		}
		this.CheckUI(active);
	}

	/// <summary>
	/// 各种关键性时间响应函数
	/// </summary>
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
