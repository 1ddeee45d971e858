/*
 * Shop and item catalogue data plus card-quality cost tables, held by a Unity component. An
 * ItemHighCardQuality holds three type tables, each ItemTypeCardQuality holds twenty rank entries,
 * and each ItemRankCardQuality holds parallel ID and number arrays; the component picks a rank
 * entry by type, class and rank index. Item info is found through a dictionary built on the first
 * lookup, and texture getters check bounds and return null. StartInfo loads data once, from
 * InfoText through DataSerializer or through GetInner.
 */
using UnityEngine;



using System.Collections.Generic;

using System.Xml.Serialization;

using System;



[System.Serializable]
public class ShopItemContent
{
	public int ID = -1;
	public string Name = string.Empty;
	public string Content;

	public int CostType = -1;
	public int Cost = -1;

	public int ItemPicID = -1;
	public int BuyID = -1;
}

[System.Serializable]
public class ItemDrop
{
	public int ID = -1;
	public int DropType;
	public int SubType = -1;
	
	public int AreaID = -1;
	public int StageID = -1;
	
	public int MapID = -1;
	
	public int Num = -1;
	
	public string Name = string.Empty;
	public string Content = string.Empty;
}

[System.Serializable]
public class ItemInfoContent
{
	public int ID = -1;
	public int PicID;
	public string Name = string.Empty;
	public string Content = string.Empty;
	public int Num = 1;
	
	private int DropNum = 5;

	public ItemDrop[] Drop;

	/// <summary>
	/// Creates DropNum drop slots whose IDs are their indices, 0 to 4.
	/// </summary>
	public ItemInfoContent()
	{
		Drop = new ItemDrop[DropNum];
		int i;
		for(i = 0; i < DropNum; i++)
		{
			Drop[i] = new ItemDrop();
			Drop[i].ID = i;
		}
	}
}

[System.Serializable]
public class ItemHighCardQuality
{
	public int Class;
	public ItemTypeCardQuality[] TypeData;
	
	private int TypeMaxNum = 3;
	private int TypeLen = 20;

	/// <summary>
	/// Uses class -1, so each of the three type tables gets rank groups of length 20.
	/// </summary>
	public ItemHighCardQuality()
	{
		Init(-1,20);
	}
	public ItemHighCardQuality(int classType,int typeLen)
	{
		Init(classType,typeLen);
	}
	/// <summary>
	/// A negative class gives each type table rank groups of length typeLen; otherwise each uses
	/// the default length of 1. Type is set to the slot index in both cases.
	/// </summary>
	public virtual void Init(int classType,int typeLen)
	{
		Class = classType;
		TypeLen = typeLen;

		int i;
		if(Class < 0)
		{
			TypeData = new ItemTypeCardQuality[TypeMaxNum];
			for(i = 0; i < TypeMaxNum; i++)
			{
				TypeData[i] = new ItemTypeCardQuality(TypeLen);
				TypeData[i].Type = i;
			}
		}
		else
		{
			TypeData = new ItemTypeCardQuality[TypeMaxNum];
			for(i = 0; i < TypeMaxNum; i++)
			{
				TypeData[i] = new ItemTypeCardQuality();
				TypeData[i].Type = i;
			}
		}
	}
}

[System.Serializable]
public class ItemTypeCardQuality
{
	public int Type;
	public int RankLen = 1;
	
	public ItemRankCardQuality[] RankData;
	//共20组不同品质
	private int RankMaxNum = 20;
	
	public ItemTypeCardQuality()
	{
		Init(1);
	}
	public ItemTypeCardQuality(int rankLen)
	{
		Init(rankLen);
	}
	/// <summary>
	/// Maps a running count to a rank slot by dividing by RankLen, clamped to the last slot.
	/// Example: RankLen 20 and num 45 give remainder 5 and slot 2, while num 500 gives 25 and is
	/// clamped to 19. A num below 1 returns slot 0.
	/// </summary>
	public virtual ItemRankCardQuality GetRankData(int num)
	{
		if(RankData.Length < 1)
		{
			return null;
		}
		if(num < 1 || RankLen < 1)
		{
			return RankData[0];
		}
		int n = num % RankLen;
		int mi = (int)((num - n) / RankLen);
		if(mi >= RankData.Length)
		{
			mi = RankData.Length - 1;
		}
		return RankData[mi];
	}
	/// <summary>
	/// Returns the part of num left over within its group; 45 with RankLen 20 gives 5.
	/// </summary>
	public virtual int GetRankMore(int num)
	{
		if(RankData.Length < 1)
		{
			return 0;
		}
		if(num < 1 || RankLen < 1)
		{
			return 0;
		}
		int n = num % RankLen;
		return n;
	}
	/// <summary>
	/// Clamps rankLen to at least 1; RankMaxNum entries numbered by index are built either way, and
	/// only the size passed to each entry differs.
	/// </summary>
	public virtual void Init(int rankLen)
	{
		RankLen = rankLen;
		if(RankLen < 1)
		{
			RankLen = 1;
		}
		int i;
		if(RankLen == 1)
		{
			RankData = new ItemRankCardQuality[RankMaxNum];
			for(i = 0; i < RankMaxNum; i++)
			{
				RankData[i] = new ItemRankCardQuality();
				RankData[i].Rank = i;
			}
		}
		else
		{
			RankData = new ItemRankCardQuality[RankMaxNum];
			for(i = 0; i < RankMaxNum; i++)
			{
				RankData[i] = new ItemRankCardQuality(RankLen);
				RankData[i].Rank = i;
			}
		}
	}
}
[System.Serializable]
public class ItemRankCardQuality
{
	public int Rank;
	
	public int ID = -1;

	private int IDMaxNum = 3;
	public int[] IDArr;
	//id对应抽卡几率
	public int[] NumArr;
	public string Name = string.Empty;
	public int PicID = -1;
	public ItemRankCardQuality()
	{
		Init(-1);
	}
	public ItemRankCardQuality(int idnum)
	{
		Init(idnum);
	}

	/// <summary>
	/// A negative idnum gives IDMaxNum slots in both arrays; otherwise IDArr gets one slot and
	/// NumArr gets idnum slots.
	/// </summary>
	public virtual void Init(int idnum)
	{
		if(idnum < 0)
		{
			IDArr = new int[IDMaxNum];
			NumArr = new int[IDMaxNum];
		}
		else
		{
			IDArr = new int[1];
			NumArr = new int[idnum];
		}
	}
}

[System.Serializable]
public class ShopItemInfo : MonoBehaviour {

	//数组和字典都要
	[NonSerialized]
	public ShopItemContent[] ShopItemContentArr;
	[NonSerialized]
	public int MaxShopItemNum = 100;
	[NonSerialized]
	public int[] ShopItemNumArr;
	[NonSerialized]
	public int[] ShopItemIDDict;

	public Texture2D[] ItemPicArr;
	public Texture2D[] DropTypePicArr;
	public Texture2D[] ItemInfoContentPicArr;

	[NonSerialized]
	public ItemInfoContent[] ItemInfoContentArr;
	[NonSerialized]
	public int MaxItemInfoContentNum = 100;

	public Dictionary<int,ItemInfoContent> ItemInfoContentDict;

//装备部分
	[NonSerialized]
	//共3种类型
	public ItemTypeCardQuality ItemCardQualityTypeCostBasic;
	[NonSerialized]
	public int ItemCardQualityBasicRankLen = 160;
	[NonSerialized]
	public ItemHighCardQuality[] ItemCardQualityCostCommon;
	[NonSerialized]
	public int ItemCardQualityCommonRankLen = 20;
	[NonSerialized]
	public ItemHighCardQuality[] ItemCardQualityCostHigh;
	[NonSerialized]
	public int ItemCardQualityCostHighNum = 5;
	
	public Texture2D[] ItemRankPicArr;
	
	
	//Text
	public TextAsset InfoText;
	
	public ShopDataInfoInner CInner = null;
	public bool Inited = false;
	/// <summary>
	/// typeID 0 to 2 read the first common table; 3 to 5 read the high table chosen by classID,
	/// moved down by 3 to its type slot. Example: typeID 4 and classID 1 read
	/// ItemCardQualityCostHigh[1].TypeData[1]. valueNum indexes RankData directly, without the
	/// grouping of GetRankData, and any out-of-range value gives null.
	/// </summary>
	public virtual ItemRankCardQuality GetCardQualityCostItem(int typeID, int classID,int valueNum)
	{
		if(typeID < 0 || typeID > 5)
		{
			return null;
		}
		ItemTypeCardQuality itemQualityContent = null;
		if(typeID < 3)
		{
			itemQualityContent = ItemCardQualityCostCommon[0].TypeData[typeID];
		}
		else
		{
			if(classID < 0 || classID >= ItemCardQualityCostHigh.Length)
			{
				return null;
			}
			itemQualityContent = ItemCardQualityCostHigh[classID].TypeData[typeID - 3];
		}
		if(itemQualityContent == null)
		{
			return null;
		}
		if(valueNum < 0 || valueNum >= itemQualityContent.RankData.Length)
		{
			return null;
		}
		return itemQualityContent.RankData[valueNum];
	}
	
	public virtual Texture2D GetDropTypePicTex(int id)
	{
		if(id < 0 || DropTypePicArr == null || id >= DropTypePicArr.Length)
		{
			return null;
		}
		return DropTypePicArr[id];
	}
	public virtual Texture2D GetItemRankPicTex(int id)
	{
		if(id < 0 || ItemRankPicArr == null || id >= ItemRankPicArr.Length)
		{
			return null;
		}
		return ItemRankPicArr[id];
	}
	
	public virtual Texture2D GetItemContentPicTex(int id)
	{
		if(id < 0 || ItemInfoContentPicArr == null || id >= ItemInfoContentPicArr.Length)
		{
			return null;
		}
		return ItemInfoContentPicArr[id];
	}
	/// <summary>
	/// Resolves an item ID to its PicID and then to a texture, returning null if either step fails.
	/// </summary>
	public virtual Texture2D GetItemContentPic(int id)
	{
		ItemInfoContent iic = GetItemContentInfo(id);
		if(iic == null)
		{
			return null;
		}
		return GetItemContentPicTex(iic.PicID);
	}
	/// <summary>
	/// Builds the dictionary on the first call from the first MaxItemInfoContentNum entries and
	/// skips negative IDs. Later changes to the array are not picked up, and a repeated ID would
	/// make Add throw.
	/// </summary>
	public virtual ItemInfoContent GetItemContentInfo(int id)
	{
		if(ItemInfoContentDict == null)
		{
			ItemInfoContentDict = new Dictionary<int,ItemInfoContent>();
			int i;
			for(i = 0; i < MaxItemInfoContentNum; i++)
			{
				ItemInfoContent iic = ItemInfoContentArr[i];
				if(iic.ID < 0)
				{
					continue;
				}
				ItemInfoContentDict.Add(iic.ID,iic);
			}
		}
		if(ItemInfoContentDict.ContainsKey(id))
		{
			return ItemInfoContentDict[id];
		}
		return null;
	}



	public virtual ShopDataInfoInner GetInner(bool fresh)
	{
		if(CInner == null || !CInner.Inited)
		{
			if(CInner == null)
				CInner = new ShopDataInfoInner();
		}
		if(fresh)
			CInner.Inited = false;
			
		CInner.SetData(false,this);
		
		return CInner;
	}

	public virtual ShopDataInfoInner GetInnerCons()
	{
		return new ShopDataInfoInner();
	}
	
	/// <summary>
	/// Inited is set first, so a second call does nothing.
	/// </summary>
	public virtual void StartInfo()
	{
		if(Inited)
		{
			return;
		}
		Inited = true;
		
		if(InfoText)
		{
			DataSerializer ds = GameObject.Find("Tools").GetComponent(typeof(DataSerializer))as DataSerializer;
			
			if(ds)
			{
				CInner = ds.InfoLoad(InfoText,GetInnerCons()) as ShopDataInfoInner;
			}
			
			CInner.SetData(true,this);
		}
		else
		{
			GetInner(false);
		}
	}

	public virtual void Main()
	{

	}

}
