/*
 * Builds the card catalogue and its tuning values, then hands them to a CardDataInfo. SetData
 * generates default data on its first call when usexml is false (InitCardInfo) and rebuilds from
 * the saved snapshot otherwise (CreateDataDict). InitCardInfo fills 10000 placeholder slots and
 * keeps only those whose CardID ends above -1, then snapshots the kept ones into SaveCardInfoArr.
 * Both paths rebuild AreaCardNumArr, which is not serialized. SetData then copies every array and
 * factor onto the CardDataInfo, partly onto its static fields, and marks it ready.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.Xml.Xsl;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array=UnityScript.Lang.Array;

[Serializable]
public partial class CardDataInfoInner : object
{
	/// <summary>
	/// Working slot array that exists only during InitCardInfo. Its index equals each entry's ID
	/// and DataID, and it is set to null before InitCardInfo returns.
	/// </summary>
	private CardInfoContent[] CardInfoArr;

	private int MaxCardNum;

	public CardInfoContent[] SaveCardInfoArr;

	/// <summary>
	/// Maps a CardID to its slot index, or -1 when no slot uses that CardID. Its length is
	/// MaxCardNum, so every CardID must be below MaxCardNum.
	/// </summary>
	public int[] CardIDDict;

	/// <summary>
	/// Filled by InitCardInfo as i * 10 + 10, so the default 20 types give 10, 20, … 200.
	/// </summary>
	public int[] CardCostExp;

	public int MaxCostExpType;

	/// <summary>
	/// Grid of area, then use type, then a list of slot IDs. It is excluded from serialization and
	/// rebuilt on every SetData call, so it never goes stale against SaveCardInfoArr.
	/// </summary>
	[NonSerialized]
	private Array AreaCardNumArr;

	public int MaxCardUseTypeNum;

	public int MaxStarNum;

	public int RebornCostNumMax;

	public RebornContent[] RebornInfoArr;

	public int[] RebornCostLvArr;

	public float[] CardRebornEquipEffectArr;

	public float CardUpdateLevelFactor;

	public int CardQualityMaxNumFactor;

	public float CardQualityEffectFactor;

	public float CardQualityExtraLevelNum;

	public float CardQualityExtraLevelFactor;

	public float CardQualityExtraLevelCostFactor;

	public float CardQualityHighExtraLevelNum;

	public float CardQualityHighExtraLevelFactor;

	public float CardQualityHighExtraLevelCostFactor;

	public float CardQualityHighExtraMainRequest;

	public float CardQualityHighExtraMainTop;

	public float CardRebornLevelFactor;

	public int CardRebornCardMaxNum;

	public float[] CardRebornCardCostFactor;

	public int CardRebornExtraNum;

	public float CardRebornExtraFactor;

	public float CardRebornExtraLvAttackFactor;

	public float CardRebornExtraLvDefenseFactor;

	public float[] CardRebornExtraCostFactor;

	public float[] CardRebornExtraClearCostFactor;

	public int CardRebornExtraPointMax;

	public int[] CardQualityMoneyStarList;

	public int[] CardQualityGoldStarList;

	public int[] CardSkillMoneyStarList;

	public int[] DefaultPowerfulBase;

	public int[] DefaultPowerfulFactor;

	public int DefaultPowerfulStar;

	public float DefaultCardUpdateExpFactor;

	/// <summary>
	/// Set after the first generated build. Later SetData calls then take the CreateDataDict path,
	/// even when usexml is false.
	/// </summary>
	public bool Inited;

	public CardDataInfoInner() : base()
	{
		// Bounds the slot range 0..9999 used by InitCardInfo, including the size of CardIDDict.
		this.MaxCardNum = 10000;
		this.MaxCostExpType = 20;
		this.MaxCardUseTypeNum = 3;
		this.MaxStarNum = 7;
		this.RebornCostNumMax = 6;
		// Six entries, matching the default RebornCostNumMax of 6.
		this.CardRebornEquipEffectArr = new float[]{ 1f, 2f, 3f, 4f, 5f, 6f };
		this.CardUpdateLevelFactor = 0.4f;
		this.CardQualityMaxNumFactor = 2;
		this.CardQualityEffectFactor = 0.1f;
		this.CardQualityExtraLevelNum = 1f;
		this.CardQualityExtraLevelFactor = 0.2f;
		this.CardQualityExtraLevelCostFactor = 0.6f;
		this.CardQualityHighExtraLevelNum = 0.2f;
		this.CardQualityHighExtraLevelFactor = 1f;
		this.CardQualityHighExtraLevelCostFactor = 10f;
		this.CardQualityHighExtraMainRequest = 3f;
		this.CardQualityHighExtraMainTop = 5f;
		this.CardRebornLevelFactor = 1f;
		this.CardRebornCardMaxNum = 5;
		this.CardRebornCardCostFactor = new float[]{ 10f, 15f };
		this.CardRebornExtraNum = 5;
		this.CardRebornExtraFactor = 1f;
		this.CardRebornExtraLvAttackFactor = 1f;
		this.CardRebornExtraLvDefenseFactor = 2.2f;
		this.CardRebornExtraCostFactor = new float[]{ 4f, 2f };
		this.CardRebornExtraClearCostFactor = new float[]{ 1f, 0.5f };
		this.CardRebornExtraPointMax = 40;
		// Seven entries, matching the default MaxStarNum of 7. Index 0 is zero in both arrays.
		this.DefaultPowerfulBase = new int[]{ 0, 700, 850, 1000, 1150, 1300, 1450 };
		this.DefaultPowerfulFactor = new int[]{ 0, 70, 85, 100, 115, 130, 145 };
		this.DefaultPowerfulStar = 50;
		this.DefaultCardUpdateExpFactor = 0.05f;
	}

	public virtual void SetData(bool usexml, CardDataInfo cinfo)
	{
		// Throws if the CardDataInfo's GameObject has no StoryMapSet component, because
		// GetComponent then returns null.
		int maxAreaNum = cinfo.gameObject.GetComponent<StoryMapSet>().MaxAreaNum;
		// The rebuild path needs SaveCardInfoArr and the other serialized arrays to be populated
		// already, either loaded or produced by an earlier InitCardInfo.
		if ( usexml || this.Inited )
		{
			cinfo.CardInfoDict = this.CreateDataDict(cinfo.CardInfoDict, maxAreaNum);
		}
		else
		{
			cinfo.CardInfoDict = this.InitCardInfo(cinfo.CardInfoDict, maxAreaNum, cinfo.ProCardManager);
			this.Inited = true;
		}
		// Arrays are handed over by reference, so the CardDataInfo and this object share the same
		// instances.
		cinfo.CardIDDict = this.CardIDDict;
		cinfo.CardCostExp = this.CardCostExp;
		cinfo.MaxCostExpType = this.MaxCostExpType;
		cinfo.AreaCardNumArr = this.AreaCardNumArr;
		cinfo.MaxCardUseTypeNum = this.MaxCardUseTypeNum;
		// These assignments go to static members. They apply to every CardDataInfo, not just
		// cinfo.
		CardDataInfo.MaxStarNum = this.MaxStarNum;
		CardDataInfo.RebornCostNumMax = this.RebornCostNumMax;
		cinfo.RebornInfoArr = this.RebornInfoArr;
		cinfo.RebornCostLvArr = this.RebornCostLvArr;
		CardDataInfo.CardRebornEquipEffectArr = this.CardRebornEquipEffectArr;
		CardDataInfo.CardUpdateLevelFactor = this.CardUpdateLevelFactor;
		CardDataInfo.CardQualityMaxNumFactor = this.CardQualityMaxNumFactor;
		CardDataInfo.CardQualityEffectFactor = this.CardQualityEffectFactor;
		CardDataInfo.CardQualityExtraLevelNum = this.CardQualityExtraLevelNum;
		CardDataInfo.CardQualityExtraLevelFactor = this.CardQualityExtraLevelFactor;
		CardDataInfo.CardQualityExtraLevelCostFactor = this.CardQualityExtraLevelCostFactor;
		CardDataInfo.CardQualityHighExtraLevelNum = this.CardQualityHighExtraLevelNum;
		CardDataInfo.CardQualityHighExtraLevelFactor = this.CardQualityHighExtraLevelFactor;
		CardDataInfo.CardQualityHighExtraLevelCostFactor = this.CardQualityHighExtraLevelCostFactor;
		CardDataInfo.CardQualityHighExtraMainRequest = this.CardQualityHighExtraMainRequest;
		CardDataInfo.CardQualityHighExtraMainTop = this.CardQualityHighExtraMainTop;
		CardDataInfo.CardRebornLevelFactor = this.CardRebornLevelFactor;
		CardDataInfo.CardRebornCardMaxNum = this.CardRebornCardMaxNum;
		CardDataInfo.CardRebornCardCostFactor = this.CardRebornCardCostFactor;
		CardDataInfo.CardRebornExtraNum = this.CardRebornExtraNum;
		CardDataInfo.CardRebornExtraFactor = this.CardRebornExtraFactor;
		CardDataInfo.CardRebornExtraLvAttackFactor = this.CardRebornExtraLvAttackFactor;
		CardDataInfo.CardRebornExtraLvDefenseFactor = this.CardRebornExtraLvDefenseFactor;
		CardDataInfo.CardRebornExtraCostFactor = this.CardRebornExtraCostFactor;
		CardDataInfo.CardRebornExtraClearCostFactor = this.CardRebornExtraClearCostFactor;
		CardDataInfo.CardRebornExtraPointMax = this.CardRebornExtraPointMax;
		CardDataInfo.CardQualityMoneyStarList = this.CardQualityMoneyStarList;
		CardDataInfo.CardQualityGoldStarList = this.CardQualityGoldStarList;
		CardDataInfo.CardSkillMoneyStarList = this.CardSkillMoneyStarList;
		cinfo.DefaultPowerfulBase = this.DefaultPowerfulBase;
		cinfo.DefaultPowerfulFactor = ((Array)this.DefaultPowerfulFactor);
		cinfo.DefaultPowerfulStar = this.DefaultPowerfulStar;
		cinfo.DefaultCardUpdateExpFactor = this.DefaultCardUpdateExpFactor;
		// Set last, so InitOK only becomes true after all fields above have been assigned.
		cinfo.InitOK = true;
	}

	public virtual Dictionary<int, CardInfoContent> CreateDataDict(Dictionary<int, CardInfoContent> CardInfoDict, int MaxAreaNum)
	{
		int i = 0;
		// Reading Length throws if SaveCardInfoArr is null, which is the case when nothing has
		// been saved or generated.
		int saveLength = this.SaveCardInfoArr.Length;
		CardInfoDict.Clear();
		// Each area gets MaxCardUseTypeNum empty lists. These lists hold card slot IDs, not
		// counts.
		this.AreaCardNumArr = new Array(MaxAreaNum);
		int j = 0;
		i = 0;
		while (i < MaxAreaNum)
		{
			Array tmpArr = new Array(this.MaxCardUseTypeNum);
			j = 0;
			while (j < this.MaxCardUseTypeNum)
			{
				tmpArr[j] = new Array();
				j++;
			}
			this.AreaCardNumArr[i] = tmpArr;
			i++;
		}
		i = 0;
		while (i < saveLength)
		{
			int slotID = this.SaveCardInfoArr[i].ID;
			// Add throws on a repeated slot ID, so saved entries must have unique IDs.
			CardInfoDict.Add( slotID, this.SaveCardInfoArr[i] );
			// An entry whose AreaID or UsefulID is out of range stays in the dictionary but is not
			// listed under any area.
			if (
				this.SaveCardInfoArr[i].AreaID > -1
				&&
				this.SaveCardInfoArr[i].AreaID < MaxAreaNum 
				&& 
				this.SaveCardInfoArr[i].UsefulID > -1
                && 
                this.SaveCardInfoArr[i].UsefulID < this.MaxCardUseTypeNum
				) 
			{
				((Array)((Array)this.AreaCardNumArr[this.SaveCardInfoArr[i].AreaID])[this.SaveCardInfoArr[i].UsefulID]).push( slotID );
			}
			i++;
		}
		return CardInfoDict;
	}

	public virtual Dictionary<int, CardInfoContent> InitCardInfo(Dictionary<int, CardInfoContent> CardInfoDict, int MaxAreaNum, CardManager ProCardManager)
	{
		int i = 0;
		// Regenerated on every InitCardInfo call, which replaces any values that were loaded.
		this.CardCostExp = new int[this.MaxCostExpType];
		i = 0;
		while (i < this.MaxCostExpType)
		{
			this.CardCostExp[i] = i * 10 + 10;
			i++;
		}
		this.RebornCostLvArr = new int[this.RebornCostNumMax];
		i = 0;
		while (i < this.RebornCostNumMax)
		{
			this.RebornCostLvArr[i] = 1;
			i++;
		}
		// Two entries per star level, so 7 stars give 14 entries, each defaulting to 10.
		this.CardQualityMoneyStarList = new int[this.MaxStarNum * 2];
		this.CardQualityGoldStarList = new int[this.MaxStarNum * 2];
		this.CardSkillMoneyStarList = new int[this.MaxStarNum * 2];
		// One more slot than MaxStarNum, so star values 0 through MaxStarNum each have an entry.
		// The last one is filled after the loop.
		this.RebornInfoArr = new RebornContent[this.MaxStarNum + 1];
		i = 0;
		while (i < this.MaxStarNum)
		{
			this.CardQualityMoneyStarList[i * 2] = 10;
			this.CardQualityMoneyStarList[i * 2 + 1] = 10;
			this.CardQualityGoldStarList[i * 2] = 10;
			this.CardQualityGoldStarList[i * 2 + 1] = 10;
			this.CardSkillMoneyStarList[i * 2] = 10;
			this.CardSkillMoneyStarList[i * 2 + 1] = 10;
			this.RebornInfoArr[i] = new RebornContent(i);
			i++;
		}
		this.RebornInfoArr[this.MaxStarNum] = new RebornContent(this.MaxStarNum);
		CardInfoDict.Clear();
		this.CardIDDict = new int[this.MaxCardNum];
		this.CardInfoArr = new CardInfoContent[this.MaxCardNum];
		i = 0;
		while ( i < this.MaxCardNum )
		{
			this.CardIDDict[i] = -1;
			this.CardInfoArr[i] = new CardInfoContent();
			this.CardInfoArr[i].ID = i;
			this.CardInfoArr[i].CardID = -1;
			// Boo runtime string concatenation, so slot 42 gets the name "MZ 42".
			this.CardInfoArr[i].Name = RuntimeServices.op_Addition( "MZ " , i);
			this.CardInfoArr[i].Describe = RuntimeServices.op_Addition( "DIS " , i);
			this.CardInfoArr[i].ShowID = -1;
			this.CardInfoArr[i].ToShow = false;
			this.CardInfoArr[i].Star = 1;
			this.CardInfoArr[i].MaxLevel = 100;
			this.CardInfoArr[i].DataID = i;
			this.CardInfoArr[i].CardData = new BaseCardDataClass();
			this.CardInfoArr[i].DataRate = "普通";
			// Integer hundreds of the slot index, with 0 and 1 swapped. Slot 57 gives 0 and
			// becomes area 1, slot 150 gives 1 and becomes area 0, and slot 250 stays area 2.
			int tmpInt = (i - i % 100) / 100;
			if ( tmpInt == 0 ) 
			{
				tmpInt = 1;
			}
			else if ( tmpInt == 1 )
			{
				tmpInt = 0;
			}
			this.CardInfoArr[i].AreaID = tmpInt;
			this.CardInfoArr[i].SkillIDList = new int[4];
			this.CardInfoArr[i].SkillIDList[0] = 0;
			this.CardInfoArr[i].SkillIDList[1] = 1;
			this.CardInfoArr[i].SkillIDList[2] = -1;
			this.CardInfoArr[i].SkillIDList[3] = -1;
			this.CardInfoArr[i].EXDescribe = RuntimeServices.op_Addition( "EX " , i);
			this.CardInfoArr[i].ATDescribe = RuntimeServices.op_Addition( "AT " , i);
			this.CardInfoArr[i].ScoreBuy = 0;
			this.CardInfoArr[i].ScoreLevelUpBase = 10;
			this.CardInfoArr[i].ScoreLevelUpFactor = 10;
			i++;
		}
		// Every slot still has CardID -1 at this point. Slots whose CardID is still -1 after
		// SetCard are dropped by the loop below.
		this.SetCard();
		this.AreaCardNumArr = new Array(MaxAreaNum);
		int j = 0;
		i = 0;
		while (i < MaxAreaNum)
		{
			Array tmpArr = new Array(this.MaxCardUseTypeNum);
			j = 0;
			while (j < this.MaxCardUseTypeNum)
			{
				tmpArr[j] = new Array();
				j++;
			}
			this.AreaCardNumArr[i] = tmpArr;
			i++;
		}
		i = 0;
		while (i < this.MaxCardNum)
		{
			if ( this.CardInfoArr[i].CardID > -1 )
			{
				// Throws if a CardID is at or above MaxCardNum. If two slots share a CardID, the
				// later slot index wins.
				this.CardIDDict[this.CardInfoArr[i].CardID] = i;
				// The dictionary key here is the slot index i, not the CardID. CreateDataDict also
				// keys by the slot index stored in ID.
				CardInfoDict.Add(i, this.CardInfoArr[i] );
			}
			else
			{
				// Discards unused placeholders. The explicit increment is needed because continue
				// skips the i++ at the end of the loop.
				this.CardInfoArr[i] = null;
				i++;
				continue;
			}
			if (
				this.CardInfoArr[i].AreaID > -1 
				&&
				this.CardInfoArr[i].AreaID < MaxAreaNum 
				&& 
				this.CardInfoArr[i].UsefulID > -1
                && 
                this.CardInfoArr[i].UsefulID < this.MaxCardUseTypeNum
				)
			{
				((Array)((Array)this.AreaCardNumArr[this.CardInfoArr[i].AreaID])[this.CardInfoArr[i].UsefulID]).push(i);
			}
			// When the card manager has data for this DataID, its BaseData replaces the
			// placeholder and its four skill IDs overwrite the default list 0, 1, -1, -1. When it
			// has none, the defaults remain.
			if ( this.CardInfoArr[i].DataID > -1 )
			{
				CardData tmpProCardData = ProCardManager.GetCardData(this.CardInfoArr[i].DataID);
				if ( tmpProCardData != null )
				{
					this.CardInfoArr[i].CardData = tmpProCardData.BaseData;
					this.CardInfoArr[i].SkillIDList[0] = this.CardInfoArr[i].CardData.AttackSkillID;
					this.CardInfoArr[i].SkillIDList[1] = this.CardInfoArr[i].CardData.SpellSkillID;
					this.CardInfoArr[i].SkillIDList[2] = this.CardInfoArr[i].CardData.TeamSkillID;
					this.CardInfoArr[i].SkillIDList[3] = this.CardInfoArr[i].CardData.SpecialSkillID;
				}
			}
			i++;
		}
		// The full 10000-slot array is dropped. Only the kept entries survive, through the
		// dictionary and the snapshot below.
		this.CardInfoArr = null;
		// The kept entries are snapshotted in dictionary enumeration order. Later calls rebuild
		// from this array through CreateDataDict, whose area lists hold the slot IDs.
		this.SaveCardInfoArr = new CardInfoContent[CardInfoDict.Count];
		int tmpNum = 0;
		foreach (KeyValuePair<int, CardInfoContent> kvp in CardInfoDict)
		{
			this.SaveCardInfoArr[tmpNum] = kvp.Value;
			tmpNum++;
		}
		return CardInfoDict;
	}
}
