/*
 * Binds one shop or gamble entry to its NGUI widgets and fills them from item data. The
 * constructor finds the row root. SetObject then looks up each widget by appending a fixed child
 * name to RootName under the given UI object. SetData either does a full refresh or, with
 * freshTimeOnly, a partial one. A full refresh sets the picture, name, description, price and the
 * currency icon for the cost type. A time-only refresh updates just the draw counter from
 * PlayerPackData.GetCounterNum, the time label and the Free marker; these three are updated on
 * every call with a non-null item.
 */
using UnityEngine;
using System;

[Serializable]
public class ShopItem
{
	/// <summary>
	/// Whole entry row; SetData hides it for a null item and shows it otherwise, but leaves it
	/// alone during time-only refreshes.
	/// </summary>
	public GameObject RootObject;
	public UITexture ItemPicTex;
	public UILabel ItemName;
	public UILabel ItemContent;
	
	public UILabel CostValue;
	public GameObject CostGoldObject;
	public GameObject CostMoneyObject;
	public GameObject CostBattleObject;
	
	public ZALLARELButtonUI BuyBtn;

	//Additional gambling items
	public UILabel TimeLabel;
	public UILabel NumLabel;
	public GameObject FreeObject;
	
	//-----------------------------------------------------
	public ShopItem(){}
	
	//-----------------------------------------------------
	public ShopItem(ZALLARELBaseUIManager UIManager, GameObject UIObject, string RootName){
		// Each lookup in SetObject appends its child name straight onto RootName, so a folder root
		// must carry its own trailing separator.
		RootObject = UIManager.FindUIObject(UIObject, RootName);
		SetObject(UIObject, RootName, UIManager);
	}
	
	//-----------------------------------------------------
	public virtual void SetObject(GameObject UIObject, string RootName, ZALLARELBaseUIManager UIManager){
		
		//-----------------------------------------------------
		//以RootName定義页面查询根目录
		ItemPicTex = (UITexture)UIManager.FindUIComponent(UIObject, RootName+"Item Tex", "UITexture");
		ItemName = (UILabel)UIManager.FindUIComponent(UIObject, RootName+"Name Label", "UILabel");
		ItemContent = (UILabel)UIManager.FindUIComponent(UIObject, RootName+"Content Label", "UILabel");
		
		CostValue = (UILabel)UIManager.FindUIComponent(UIObject, RootName+"Value Label", "UILabel");
		CostMoneyObject = UIManager.FindUIObject(UIObject, RootName+"Money Tex");
		CostGoldObject = UIManager.FindUIObject(UIObject, RootName+"Gold Tex");
		CostBattleObject = UIManager.FindUIObject(UIObject, RootName+"Battle Tex");
		
		BuyBtn = new ZALLARELButtonUI(UIManager, UIObject, RootName+"Buy Btn");
		
		TimeLabel = (UILabel)UIManager.FindUIComponent(UIObject, RootName+"Time Label", "UILabel");
		FreeObject = UIManager.FindUIObject(UIObject, RootName+"Free");
		
		NumLabel = (UILabel)UIManager.FindUIComponent(UIObject, RootName+"Num Label", "UILabel");
		
	}
	
	//-----------------------------------------------------
	//No New Time Sets Data.
	public virtual void SetData(ZALLARELBaseUIManager UIManager, object item, Texture2D pic, string type, int subid){
		// Full refresh with an empty time string and the Free marker switched off.
		SetData(UIManager, item, pic, type, subid, string.Empty, false, false);
	}
	
	//-----------------------------------------------------
	//Freash Time Only or NOT!!!
	public virtual void SetData(ZALLARELBaseUIManager UIManager, object item, Texture2D pic, string type, int subid, string time, bool freshTimeOnly, bool showFree){
		// A null item hides the row on a full refresh; on a time-only refresh nothing at all is
		// changed.
		if(item==null){
			if(!freshTimeOnly)
				RootObject.SetActive(false);
		}else{
			if(!freshTimeOnly)
				RootObject.SetActive(true);
			
		//-----------------------------------------------------
			string itemContentName = string.Empty;
			string itemContentString = string.Empty;
			int itemCheckValue = 0;
			int cost_type = 1;
		
		//-----------------------------------------------------
			if(type=="SHOP"){
				itemContentName = (item as ShopItemContent).Name;
				itemContentString = (item as ShopItemContent).Content;
				itemCheckValue = (item as ShopItemContent).Cost;
				cost_type = (item as ShopItemContent).CostType;
			}else{
				itemContentName = (item as GambleItemContent).Name;
				itemContentString = (item as GambleItemContent).Content;
				itemCheckValue = (item as GambleItemContent).Cost;
				cost_type = (item as GambleItemContent).CostType;
			}
		
		//-----------------------------------------------------
			if(!freshTimeOnly){
				UIManager.SetCompValue(null, pic, "Texture2D", ItemPicTex, "UITexture", true);
				UIManager.SetCompValue(string.Empty, itemContentName, true, ItemName, "UILabel", true);
				UIManager.SetCompValue(string.Empty, itemContentString, true, ItemContent, "UILabel", true);
				UIManager.SetCompValue(string.Empty, itemCheckValue, true, CostValue, "UILabel", true);
				
				//Set Money Cost
				if(cost_type==1){
					CostMoneyObject.SetActive(true);
					CostGoldObject.SetActive(false);
					if(CostBattleObject)
						CostBattleObject.SetActive(false);
				}else if(cost_type==0){
					CostMoneyObject.SetActive(false);
					CostGoldObject.SetActive(true);
					if(CostBattleObject)
						CostBattleObject.SetActive(false);
				}else if(cost_type==2){
					CostMoneyObject.SetActive(false);
					CostGoldObject.SetActive(false);
					if(CostBattleObject)
						CostBattleObject.SetActive(true);
				}
			}
				
		//-----------------------------------------------------
			UnityScript.Lang.Array ClimeArr = UIManager.PlayerPackData.GetCounterNum(type, subid);  //累积记数值
			
			string countStr = string.Empty;
			string totalStr = string.Empty;
			// A null counter array leaves NumLabel empty. Otherwise, for counters [3, 5, 1, 2, 4]
			// the owned total becomes 5+1+2 = 8 and NumLabel shows "3 / 8".
			if(ClimeArr!=null){
				int countValue = (int)ClimeArr[0];  //抽籤记录
				int total1Value = (int)ClimeArr[1];  //商品总数
				int total2Value = (int)ClimeArr[2];  //Bonus总数
				int total3Value = (int)ClimeArr[3];  //免费总数
				int total4Value = (int)ClimeArr[4];  //未获得总数
				
				//注意:: 当Bonus总数的最后一个值等于0时,则没有Bonus,显示用的数量得忽略此值以防搞错
				
				total1Value = total1Value+total2Value+total3Value;  //有获得数量
				
				countStr = string.Empty+countValue+" / "+total1Value;  //抽籤记录 / 已有数量 , 已有数量等于商品数量+免费数量
				totalStr = string.Empty+total2Value+" / "+total4Value;  //有获得Bonus数量 / 可获得Bonus数量
				
			}
			
			UIManager.SetCompValue(string.Empty, countStr, true, NumLabel, "UILabel", true);
			
			// The time label is rewritten on every call; the Free marker after it is skipped when
			// absent and only toggled when its state differs from showFree.
			UIManager.SetCompValue(string.Empty, time, true, TimeLabel, "UILabel", true);
			
			//-----------------------------------------------------
			//把highlight显示出来
			if(FreeObject)
				if(FreeObject.activeSelf!=showFree)
			    	FreeObject.SetActive(showFree);
			
		}
		
	}
	
	//-----------------------------------------------------
	
}
