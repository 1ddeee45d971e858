/*
 * Builds fixed-size trees of book entries and reads card data back from them. With default sizes a
 * BookAreaInfo holds 5 BookTypeInfo, each with 3 BookElementInfo, each with 12 BookIDInfo carrying
 * 6 data-ID slots, and each level hands the card flag and its loop index down to the next.
 * BookDataInfo reads from the first tree in BookInfoArr and maps an entry's MaxID to card info
 * through CardDataInfo. StartInfo runs once, loading a BookDataInfoInner from a text asset through
 * the DataSerializer on the "Tools" object, or else falling back to GetInner. RebornCost and
 * RebornContent hold default costs and per-star cost-type slots.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BookIDInfo
{
	public int Area;
	public int Type;
	public bool CardType;
		
	public int IDNum;
	public int[] DataIDList;
	
	/// <summary>
	/// Field initializers run before any constructor body, so this is false on entry and the
	/// guarded block below always runs; the sibling classes use the same flag the same way.
	/// </summary>
	private bool BookBaseInit = false;
	
	public int BookIDInfoNumMax = 6;
	
	//Code相关
	public int Code = -1;
	public int MaxID = -1;

	public BookIDInfo ()
	{
		if(BookBaseInit == false)
		{
			BookBaseInit = true;
			
			CardType = true;
			BookIDInfoNumMax = 6;
		
			Code = -1;
			MaxID = -1;
		}
		new BookIDInfo (true , 0 , 0 , 0);
	}
	
	public BookIDInfo (bool ctype , int area , int type , int inum)
	{
		if(BookBaseInit == false)
		{
			BookBaseInit = true;
			
			CardType = true;
			BookIDInfoNumMax = 6;
		
			Code = -1;
			MaxID = -1;
		}
		CardType = ctype;
		Area = area;
		Type = type;
		IDNum = inum; 
		// Every slot starts at -1, the same empty marker used for Code and MaxID.
		DataIDList = new int[BookIDInfoNumMax];
			
		for(int i = 0; i < BookIDInfoNumMax; i ++)
			DataIDList[i] = -1;	
	}

}


[System.Serializable]
public class BookElementInfo
{
	public int Area;
	public int Type;
	public bool CardType;	
	public BookIDInfo[] InfoList;
	
	private bool BookBaseInit = false;
	
	public int BookElementInfoNumMax = 12;

	public BookElementInfo ()
	{		
		if(BookBaseInit == false)
		{
			BookBaseInit = true;
			
			CardType = true;
			BookElementInfoNumMax = 12;
		}
		new BookElementInfo (true , 0 , 0);
	}
	
	public BookElementInfo (bool ctype , int area , int type)
	{		
		if(BookBaseInit == false)
		{
			BookBaseInit = true;
			
			CardType = true;
			BookElementInfoNumMax = 12;
		}
		Area = area;
		Type = type;
		CardType = ctype;
		InfoList = new BookIDInfo[BookElementInfoNumMax];
		
		for(int i = 0; i < BookElementInfoNumMax; i ++)
			InfoList[i] = new BookIDInfo (ctype , area , type , i);
	}
}

[System.Serializable]
public class BookTypeInfo
{
	public int Area;
	public BookElementInfo[] InfoList;
	
	private bool BookBaseInit = false;
	
	public int BookTypeInfoNumMax = 3;

	public BookTypeInfo ()
	{
			
		if(BookBaseInit == false)
		{
			BookBaseInit = true;
			
			BookTypeInfoNumMax = 3;
		}
		new BookTypeInfo (true , 0);
	}

	public BookTypeInfo (bool ctype ,int area)
	{		
		if(BookBaseInit == false)
		{
			BookBaseInit = true;
			
			BookTypeInfoNumMax = 3;
		}
		Area = area;
		InfoList = new BookElementInfo[BookTypeInfoNumMax];
		
		for(int i = 0; i < BookTypeInfoNumMax; i ++)
			InfoList[i] = new BookElementInfo (ctype , area , i);
	}
}

//前5个地图
[System.Serializable]
public class BookAreaInfo
{
	public BookTypeInfo[] InfoList;
	
	private bool BookBaseInit = false;
	
	public int BookAreaInfoNumMax = 5;

	public BookAreaInfo ()
	{
			
		if(BookBaseInit == false)
		{
			BookBaseInit = true;
			
			BookAreaInfoNumMax = 5;
		}
		new BookAreaInfo (true);
	}
	
	public BookAreaInfo (bool ctype)
	{		
		if(BookBaseInit == false)
		{
			BookBaseInit = true;
			
			BookAreaInfoNumMax = 5;
		}
		InfoList = new BookTypeInfo[BookAreaInfoNumMax];
		
		for(int i = 0; i < BookAreaInfoNumMax; i ++)
			InfoList[i] = new BookTypeInfo (ctype , i);
	}
}

[System.Serializable]
public class BookDataInfo :MonoBehaviour
{
	public Dictionary<int,int> CardBookIDDict;
	public Dictionary<int,int> SkillBookIDDict;
	public int BookInfoMaxNum;
	
	//BookInfo
	public BookAreaInfo[] BookInfoArr;
	public CardDataInfo CardInfoManager;
	
	public TextAsset InfoText;
	public BookDataInfoInner CInner;
	public bool Inited = false;

	public BookDataInfo ()
	{
		CardBookIDDict = new Dictionary<int, int> ();
		SkillBookIDDict = new Dictionary<int, int> ();
		BookInfoMaxNum = 1;
	}
	
	public virtual int[] GetAreaTypeCardIDArr (int areaID , int typeID , int numID)
	{
		// Always reads the first tree; areaID, typeID and numID index its three levels, so with
		// default sizes they must lie in 0–4, 0–2 and 0–11 or IndexOutOfRangeException is thrown.
		// The stored array is returned, not a copy, so writes by the caller change the entry
		// itself.
		BookIDInfo tmpInfo = BookInfoArr[0].InfoList[areaID].InfoList[typeID].InfoList[numID];
		return tmpInfo.DataIDList;
	}
	
	public virtual UnityScript.Lang.Array GetAreaTypeCardDataArr (int areaID , int typeID)
	{
		BookElementInfo tmpInfo = BookInfoArr[0].InfoList[areaID].InfoList[typeID];
		UnityScript.Lang.Array tmpList = new UnityScript.Lang.Array ();
			
		// Each entry's MaxID is used as a card ID, in slot order. E.g. MaxIDs 5, -1 and 900 with
		// MaxCardNum 500: -1 and 900 are skipped, and 5 is kept only if GetCardInfo returns an
		// object.
		for(int i = 0; i < tmpInfo.BookElementInfoNumMax; i ++)
		{
			int tmpCodeID = tmpInfo.InfoList[i].MaxID;
			if(tmpCodeID < 0 || tmpCodeID >= CardInfoManager.MaxCardNum)
				continue;
				
			CardInfoContent tmpCardInfo = CardInfoManager.GetCardInfo(tmpCodeID);
			if(tmpCardInfo == null)
				continue;
			
			tmpList.push(tmpCardInfo);
		}
		return tmpList;
	}
		
	public virtual BookDataInfoInner GetInner (bool fresh)
	{		
		// The nested checks come down to one rule: a new inner object is created only when CInner
		// is null, and an existing one is reused whatever its Inited flag.
		if(CInner == null || CInner.Inited == false)
			if(CInner == null)
			CInner = new BookDataInfoInner ();
			
		// fresh only clears CInner.Inited before SetData; otherwise the current flag reaches
		// SetData unchanged.
		if(fresh)
			CInner.Inited = false;
		
		CInner.SetData (false , this);
		return CInner;
	}
	
	public virtual BookDataInfoInner GetInnerCons ()
	{
		BookDataInfoInner tmpInfo = new BookDataInfoInner ();
		return tmpInfo;
	}
	
	public virtual void StartInfo ()
	{
		if(Inited == true)
			return;
		
		// Set before loading, so any later call returns at once even if the load below throws.
		Inited = true;
		
		// The UnityEngine.Object bool conversion is false when no asset is assigned, which sends
		// control to GetInner instead.
		if(InfoText)
		{
			DataSerializer tmpSerializer = GameObject.Find("Tools").GetComponent(typeof(DataSerializer)) as DataSerializer;
			if(tmpSerializer)
				CInner = tmpSerializer.InfoLoad(InfoText , GetInnerCons()) as BookDataInfoInner;
				
			CInner.SetData (true , this);
		}
		else
			GetInner (false);
	}
	
	public virtual void Main ()
	{
		
	}
}
[System.Serializable]
public class RebornCost{
	public int Star;
	public int TypeID;
		
	public int[] CostTypeIDArr;
	public int Cost;
	public int SmallGold;
	public int LargeGold;
	public int EquipCost;
	public int EquipGold;
		
	private bool RebornBaseInit = false;

	public RebornCost ()
	{
		if(RebornBaseInit == false)
		{
			Cost = 10;
			SmallGold = 10;
			LargeGold = 20;
			EquipCost = 10;
			EquipGold = 10;
			
			RebornBaseInit = true;
		}
		new RebornCost (1 , 0);
	}
	
	public RebornCost (int star, int type)
	{
		if(RebornBaseInit == false)
		{
			Cost = 10;
			SmallGold = 10;
			LargeGold = 20;
			EquipCost = 10;
			EquipGold = 10;
			
			RebornBaseInit = true;
		}
		Star = star;
		TypeID = type;
		// One slot per cost type, all -1 until set; GetCostNum counts the slots holding 0 or more.
		CostTypeIDArr = new int[CardDataInfo.RebornCostNumMax];
		
		for(int i = 0; i < CardDataInfo.RebornCostNumMax; i ++)
			CostTypeIDArr[i] = -1;
	}
		
	public virtual int GetCostNum ()
	{
		int i = 0;
		int result = 0;
			
		// E.g. slots 3, -1, 0, -1 give 2, because 0 is counted as a set type.
		for(i = 0; i < CardDataInfo.RebornCostNumMax; i ++)
			if(CostTypeIDArr[i] >= 0)
				result ++;
		
		return result;
	}
}
	
[System.Serializable]
public class RebornContent
{
	public int Star;
		
	public RebornCost MainCost;
	public RebornCost SubCost;
		
	private bool RebornBaseInit = false;

	public RebornContent ()
	{
		if(RebornBaseInit == false)
		{
			
			RebornBaseInit = true;
		}
		new RebornContent (1);
	}
		
	public RebornContent (int star)
	{
		if(RebornBaseInit == false)
		{
			
			RebornBaseInit = true;
		}
		Star = star;
		MainCost = new RebornCost (star , 0);
		// Star was assigned just above, so both costs share it; TypeID 0 goes to MainCost and 1 to
		// SubCost.
		SubCost = new RebornCost (Star , 1);
	}
}
