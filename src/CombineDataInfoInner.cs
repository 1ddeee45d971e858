/*
 * Holds the combine recipe table as a fixed array of CombineInfo slots and hands it to a
 * CombineDataInfo. The first SetData call without XML allocates every slot, fills the built-in
 * recipes and then builds the filtered list. An XML call, or any later call, only rebuilds
 * CombineDataList from the array already held. Either way the count, the array and the list are
 * then assigned to the target, which shares them with this object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;//引用命名空间   


[System.Serializable] 

public class CombineDataInfoInner 
{	
	public int CombineInfoMaxNum ;  //Combine数量
	public CombineInfo[] CombineInfoArr ;
	/// <summary>
	/// Holds the entries that pass the CostType filter, in slot order, and is rebuilt from scratch
	/// on each CreateDataDict call.
	/// </summary>
	private UnityScript.Lang.Array CombineDataList ;
	
	public bool Inited;
	
	public CombineDataInfoInner()
	{
		CombineInfoMaxNum = 100 ;
	}
	
	
	//数据读取 ///////////////////////////////////////////////////////////////////////////////////////////////////////	
	public virtual void SetData( bool usexml , CombineDataInfo cinfo)
	{
		// Inited is set only on the non-XML branch, so an XML call leaves it false, and a later
		// non-XML call would still build the defaults and overwrite the array.
		if( usexml || Inited){
			  CreateDataDict() ;
			} else {
			  InitCombineInfo() ;
			  Inited = true ;
			}

		// These are reference assignments. If CreateDataDict is called directly, only this
		// object's list is replaced, and cinfo keeps the previous list until SetData assigns
		// again.
		cinfo.CombineInfoMaxNum = CombineInfoMaxNum ;
		cinfo.CombineInfoArr = CombineInfoArr ;
		cinfo.CombineDataList = CombineDataList ;
	
	}
	
	
	public virtual void CreateDataDict()
	{
		int i = 0 ;
		
		// A fresh list on each call keeps repeated calls from pushing the same entries twice.
		CombineDataList = new UnityScript.Lang.Array() ;
		
		for( i = 0 ; i < CombineInfoMaxNum ;i ++){
			// A negative CostType marks a slot that is skipped: it is neither refreshed nor
			// listed. In the built-in table slots 0 to 6 carry CostType 1, so they are listed
			// first and in that order.
			if( CombineInfoArr[ i ].CostType >= 0 ) {
				CombineInfoArr[ i].FreshData() ;  //不需要读图 一次性读图太多
				CombineInfoArr[ i ].CheckNeedNum() ; //进阶材料需要不足 自动+
				CombineDataList.push( CombineInfoArr[ i ]  ) ;
			}
		}	
		
	}
	
	public virtual void InitCombineInfo()
	{
		int i = 0 ;
		
		CombineInfoArr = new CombineInfo[ CombineInfoMaxNum ] ;
		for( i = 0 ; i < CombineInfoMaxNum ;i ++){
			CombineInfoArr[i] = new CombineInfo() ;
			CombineInfoArr[i].ID = i ;
		}

		// The recipes must be filled before CreateDataDict runs, because its filter reads CostType
		// and only the slots filled here set it.
		SetCombineInfoData() ;
		
		CreateDataDict() ;
	}
	
	public virtual void SetCombineInfoData()
	{
		// Slots 0 and 1 fill positions 0 to 5 with SetStar, while slots 2 to 6 fill the same six
		// positions with AddID. All seven use CardBackInfoID -1.
		CombineInfoArr[0].Name = "1星经验卡"; 
		CombineInfoArr[0].CostType = 1; 
		CombineInfoArr[0].Cost = 100; 
		CombineInfoArr[0].Level = 1; 
		CombineInfoArr[0].Content = "任意6张1星卡=合成1星经验卡"; 
		CombineInfoArr[0].ItemBackPicID = 0; 
		CombineInfoArr[0].CardBackInfoID = -1; 
		CombineInfoArr[0].SetStar( 0 , 1 , 1 ); 
		CombineInfoArr[0].SetStar( 1 , 1 , 1 ); 
		CombineInfoArr[0].SetStar( 2 , 1 , 1 ); 
		CombineInfoArr[0].SetStar( 3 , 1 , 1 ); 
		CombineInfoArr[0].SetStar( 4 , 1 , 1 ); 
		CombineInfoArr[0].SetStar( 5 , 1 , 1 ); 

		CombineInfoArr[1].Name = "2星经验卡"; 
		CombineInfoArr[1].CostType = 1; 
		CombineInfoArr[1].Cost = 500; 
		CombineInfoArr[1].Level = 10; 
		CombineInfoArr[1].Content = "任意6张2星卡 = 合成2星经验卡"; 
		CombineInfoArr[1].ItemBackPicID = 1; 
		CombineInfoArr[1].CardBackInfoID = -1; 
		CombineInfoArr[1].SetStar( 0 , 2 , 2 ); 
		CombineInfoArr[1].SetStar( 1 , 2 , 2 ); 
		CombineInfoArr[1].SetStar( 2 , 2 , 2 ); 
		CombineInfoArr[1].SetStar( 3 , 2 , 2 ); 
		CombineInfoArr[1].SetStar( 4 , 2 , 2 ); 
		CombineInfoArr[1].SetStar( 5 , 2 , 2 ); 
		// Slots 2 to 6 share Cost 100000 and Level 1, and they differ only in name, text,
		// ItemBackPicID and the six IDs.
		CombineInfoArr[2].Name = "北京6星豆汁"; 
		CombineInfoArr[2].CostType = 1; 
		CombineInfoArr[2].Cost = 100000; 
		CombineInfoArr[2].Level = 1; 
		CombineInfoArr[2].Content = "北京6张不同5星英雄卡 = 北京6星豆汁"; 
		CombineInfoArr[2].ItemBackPicID = 5; 
		CombineInfoArr[2].CardBackInfoID = -1; 
		CombineInfoArr[2].AddID( 0 , 103 ); 
		CombineInfoArr[2].AddID( 1 , 106 ); 
		CombineInfoArr[2].AddID( 2 , 109 ); 
		CombineInfoArr[2].AddID( 3 , 115 ); 
		CombineInfoArr[2].AddID( 4 , 118 ); 
		CombineInfoArr[2].AddID( 5 , 111 ); 

		CombineInfoArr[3].Name = "上海6星白骨精"; 
		CombineInfoArr[3].CostType = 1; 
		CombineInfoArr[3].Cost = 100000; 
		CombineInfoArr[3].Level = 1; 
		CombineInfoArr[3].Content = "上海6张不同5星英雄卡 = 上海6星白骨精"; 
		CombineInfoArr[3].ItemBackPicID = 6; 
		CombineInfoArr[3].CardBackInfoID = -1; 
		CombineInfoArr[3].AddID( 0 , 3 ); 
		CombineInfoArr[3].AddID( 1 , 9 ); 
		CombineInfoArr[3].AddID( 2 , 12 ); 
		CombineInfoArr[3].AddID( 3 , 15 ); 
		CombineInfoArr[3].AddID( 4 , 18 ); 
		CombineInfoArr[3].AddID( 5 , 5 ); 

		CombineInfoArr[4].Name = "广州6星西关小姐"; 
		CombineInfoArr[4].CostType = 1; 
		CombineInfoArr[4].Cost = 100000; 
		CombineInfoArr[4].Level = 1; 
		CombineInfoArr[4].Content = "广州6张不同5星英雄卡 = 广州6星西关小姐"; 
		CombineInfoArr[4].ItemBackPicID = 7; 
		CombineInfoArr[4].CardBackInfoID = -1; 
		CombineInfoArr[4].AddID( 0 , 203 ); 
		CombineInfoArr[4].AddID( 1 , 206 ); 
		CombineInfoArr[4].AddID( 2 , 212 ); 
		CombineInfoArr[4].AddID( 3 , 215 ); 
		CombineInfoArr[4].AddID( 4 , 218 ); 
		CombineInfoArr[4].AddID( 5 , 208 ); 

		CombineInfoArr[5].Name = "重庆6星毛肚火锅"; 
		CombineInfoArr[5].CostType = 1; 
		CombineInfoArr[5].Cost = 100000; 
		CombineInfoArr[5].Level = 1; 
		CombineInfoArr[5].Content = "重庆6张不同5星英雄卡 = 重庆6星毛肚火锅"; 
		CombineInfoArr[5].ItemBackPicID = 8; 
		CombineInfoArr[5].CardBackInfoID = -1; 
		CombineInfoArr[5].AddID( 0 , 303 ); 
		CombineInfoArr[5].AddID( 1 , 306 ); 
		CombineInfoArr[5].AddID( 2 , 312 ); 
		CombineInfoArr[5].AddID( 3 , 315 ); 
		CombineInfoArr[5].AddID( 4 , 318 ); 
		CombineInfoArr[5].AddID( 5 , 308 ); 

		CombineInfoArr[6].Name = "沈阳6星真汉子"; 
		CombineInfoArr[6].CostType = 1; 
		CombineInfoArr[6].Cost = 100000; 
		CombineInfoArr[6].Level = 1; 
		CombineInfoArr[6].Content = "沈阳6张不同5星英雄卡 = 沈阳6星真汉子"; 
		CombineInfoArr[6].ItemBackPicID = 9; 
		CombineInfoArr[6].CardBackInfoID = -1; 
		CombineInfoArr[6].AddID( 0 , 406 ); 
		CombineInfoArr[6].AddID( 1 , 409 ); 
		CombineInfoArr[6].AddID( 2 , 412 ); 
		CombineInfoArr[6].AddID( 3 , 415 ); 
		CombineInfoArr[6].AddID( 4 , 418 ); 
		CombineInfoArr[6].AddID( 5 , 402 ); 
	
	}
}
