/*
 * Holds one card's configuration record with its defaults, and computes stat values from level,
 * quality, equip, slv and optional per-stat bonus arrays. The seven-argument GetTypeLevelBaseData
 * does the main work. It clamps its inputs, replaces missing or short arrays with zeros, and picks
 * a formula by the type string. The overload taking paramArr only unpacks two arrays and delegates
 * to it. GetParamTypeQualityData and GetParamTypeBaseData return bonus amounts chosen by an
 * integer type. Every formula reads CardData and factors from CardDataInfo, so CardData must be
 * assigned before any of them is called.
 */
using UnityEngine;

[System.Serializable]
public class CardInfoContent
{
	public int ID;
	public int CardID;
	public string Name;
	public string Describe;
	public int ShowID;
	public bool ToShow;
	public int Star;
	public int ActType;
	public int ActNum;
	public int MaxLevel;
	public int DataID;
	/// <summary>
	/// The constructor never assigns this, so the stat methods fail on a fresh instance until it is
	/// set.
	/// </summary>
	public BaseCardDataClass CardData;
	public string DataRate;
	public int AreaID;
	public int ClassID;
	public int UsefulID;
	public string ClassName;
	public int[] SkillIDList;
	public int FightType;
	public int RebornID;
	public int RebornType;
	public string EXDescribe;//额外特殊属性描述（例如升星技能描述）
	public string ATDescribe;//特殊属性描述（例如升星属性加成描述）
	public int PropHPBase;
	public float PropHPFactor;
	public int PropAttBase;
	public float PropAttFactor;
	public int CostExpType;
	
	/// <summary>
	/// Read only in the constructor to size DropCheckList; changing it afterwards does not resize
	/// the array.
	/// </summary>
	public int MaxDropCheckNum;
	public DropCheckContent[] DropCheckList;

	public int ScoreBuy;
	public int ScoreLevelUpBase;
	public int ScoreLevelUpFactor;

	public CardInfoContent()
	{
		ID=-1;
		CardID = -1;
		Name = string.Empty;
		Describe = string.Empty;
		ShowID = -1;
		ToShow = true;
		Star = 1;
		MaxLevel=20;
		DataID = 2;
		DataRate="普通";
		ClassName="战士";
		// Four slots, all zero; CheckNoSkill reads index 1, so the array needs at least two
		// entries.
		SkillIDList = new int[4];
		FightType = -1;
		RebornID = -1;
		EXDescribe = string.Empty;
		ATDescribe = string.Empty;
		PropHPBase=1000;
		PropHPFactor=10;
		PropAttBase=200;
		PropAttFactor=5;
		MaxDropCheckNum=5;
		ScoreLevelUpBase=10;
		ScoreLevelUpFactor=1;

		// Every slot gets a new instance, so a default-built list holds no null entries.
		DropCheckList=new DropCheckContent[MaxDropCheckNum];
		for(int i=0;i<MaxDropCheckNum;i++)
			DropCheckList[i]=new DropCheckContent();
	}
	/// <summary>
	/// Returns true whenever UsefulID is neither 0 nor 1. For 0 or 1 it returns true only when
	/// SkillIDList[1] is negative, so UsefulID 1 with the default SkillIDList[1] of 0 gives false.
	/// </summary>
	public virtual bool CheckNoSkill()
	{
		var result=UsefulID!=0;
		if(result)
		{
			result=UsefulID!=1;
		}
		if(!result)
		{
			result=SkillIDList[1]<0;
		}
		return result;
	}

	public virtual int GetTypeLevelBaseData(int lv,string type,int quality,float equip,int slv,UnityScript.Lang.Array paramArr)
	{
		UnityScript.Lang.Array qualityArr=null;
		UnityScript.Lang.Array rebornArr=null;
		// paramArr needs at least three entries even though only [0] and [1] are read; otherwise
		// both arrays stay null and the callee falls back to zeros.
		if(paramArr!=null&&paramArr.length>=3)
		{
			qualityArr=(UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(paramArr[0],typeof(UnityScript.Lang.Array));
			rebornArr=(UnityScript.Lang.Array)Boo.Lang.Runtime.RuntimeServices.Coerce(paramArr[1],typeof(UnityScript.Lang.Array));
		}
		return this.GetTypeLevelBaseData(lv,type,quality,equip,slv,qualityArr,rebornArr);
	}

	/// <summary>
	/// Reads quality indices 0 to 2 (HP, attack, defense) and returns the matching factor scaled by
	/// CardQualityExtraLevelFactor; types other than 0 to 2 return 0.
	/// </summary>
	public virtual int GetParamTypeQualityData(int type,UnityScript.Lang.Array qualityArr,bool dif)
	{
		var tempQuality=new UnityScript.Lang.Array(new object[]{0,0,0,0,0,0});
		// An array shorter than six is ignored as a whole, not partly used.
		if(qualityArr!=null&&qualityArr.length>=6)
			tempQuality=qualityArr;
		
		var qualityLvHp=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempQuality[0]);
		var qualityLvAttack=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempQuality[1]);
		var qualityLvDefense=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempQuality[2]);

		// With dif every level becomes 1, giving the amount of one level: HpFactor 2 and a factor
		// of 3 give floor(2*10*1*3) = 60 for type 0.
		if(dif)
		{
			qualityLvHp=1;
			qualityLvAttack=1;
			qualityLvDefense=1;
		}

		var dVal=0;
		if(type==0)
			dVal=Mathf.FloorToInt(this.CardData.HpFactor*10*qualityLvHp*CardDataInfo.CardQualityExtraLevelFactor);
		if(type==1)
			dVal=Mathf.FloorToInt(this.CardData.AttackFactor*10*qualityLvAttack*CardDataInfo.CardQualityExtraLevelFactor);
		if(type==2)
			dVal=Mathf.FloorToInt(this.CardData.DefenseFactor*10*qualityLvDefense*CardDataInfo.CardQualityExtraLevelFactor);
		return dVal;
	}

	/// <summary>
	/// The branches below do not overlap, so at most one applies and unknown types give 0. Types 13
	/// to 18 repeat types 0 to 5. Types 0, 3, 6, 8 and 10 return the raw level count; the others
	/// scale a CardData factor by 10, the level and a CardDataInfo factor.
	/// </summary>
	public virtual int GetParamTypeBaseData(int type,UnityScript.Lang.Array qualityArr,UnityScript.Lang.Array rebornArr,bool dif)
	{
		var tempQuality=new UnityScript.Lang.Array(new object[]{0,0,0,0,0,0});
		var tempReborn=new UnityScript.Lang.Array(new object[]{0,0,0,0,0,0});
		if(qualityArr!=null&&qualityArr.length>=6)
			tempQuality=qualityArr;
		if(rebornArr!=null&&rebornArr.length>=6)
			tempReborn=rebornArr;
		
		var qualityLvHeal=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempQuality[3]);
		var qualityLvHp=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempQuality[4]);
		var qualityLvAttack=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempQuality[5]);
		
		var rebornLvHp=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempReborn[4]);
		var rebornLvAttack=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(tempReborn[5]);
		
		if(dif)
		{
			qualityLvHeal=1;
			qualityLvHp=1;
			qualityLvAttack=1;
			
			rebornLvHp=1;
			rebornLvAttack=1;
		}

		var dVal=0;
		if(type==0||type==13)
			dVal=qualityLvHp;
		if(type==1||type==14)
			dVal=Mathf.FloorToInt(this.CardData.AttackFactor*10*qualityLvHp*CardDataInfo.CardQualityHighExtraLevelFactor);
		if(type==2||type==15)
			dVal=Mathf.FloorToInt(this.CardData.DefenseFactor*10*qualityLvHp*CardDataInfo.CardQualityHighExtraLevelFactor);
		if(type==3||type==16)
			dVal=qualityLvAttack;
		if(type==4||type==17)
			dVal=Mathf.FloorToInt(this.CardData.AttackFactor*10*qualityLvAttack*CardDataInfo.CardQualityHighExtraLevelFactor);
		if(type==5||type==18)
			dVal=Mathf.FloorToInt(this.CardData.DefenseFactor*10*qualityLvAttack*CardDataInfo.CardQualityHighExtraLevelFactor);
		if(type==6)
			dVal=rebornLvHp;
		if(type==7)
			dVal=Mathf.FloorToInt(this.CardData.AttackFactor*10*rebornLvHp*CardDataInfo.CardRebornExtraLvAttackFactor);
		if(type==8)
			dVal=rebornLvAttack;
		if(type==9)
			dVal=Mathf.FloorToInt(this.CardData.DefenseFactor*10*rebornLvAttack*CardDataInfo.CardRebornExtraLvAttackFactor);
		if(type==10)
			dVal=qualityLvHeal;
		if(type==11)
			dVal=Mathf.FloorToInt(this.CardData.HpFactor*10*qualityLvHeal*CardDataInfo.CardQualityHighExtraLevelFactor);
		if(type==12)
			dVal=Mathf.FloorToInt(2*this.CardData.HealFactor*10*qualityLvHeal*CardDataInfo.CardQualityHighExtraLevelFactor);
		return dVal;
	}

	public virtual int GetTypeLevelBaseData(int lv,string type,int quality,float equip,int slv,UnityScript.Lang.Array qualityArr,UnityScript.Lang.Array rebornArr)
	{
		// Negative quality becomes 0, and lv and slv below 1 become 1, so the slv multiplier never
		// drops below 1.
		if(quality<0)
			quality=0;
		if(lv<1)
			lv=1;
		if(slv<1)
			slv=1;
		
		int returnVal=0;
		var tempQuality=new UnityScript.Lang.Array(new object[]{0,0,0,0,0,0});
		var tempReborn=new UnityScript.Lang.Array(new object[]{0,0,0,0,0,0});
		if(qualityArr!=null&&qualityArr.length>=6)
			tempQuality=qualityArr;
		if(rebornArr!=null&&rebornArr.length>=6)
			tempReborn=rebornArr;
		

		float extraVal=0;
		float extraReborn=0;
		// lvSlvData sums the level, equip and quality contributions; lvSlvData2 halves the equip
		// and quality parts and is only used for the slv bonus of ATTACK and DEFENSE.
		float lvSlvData=lv*CardDataInfo.CardUpdateLevelFactor+equip*CardDataInfo.CardRebornLevelFactor+quality*CardDataInfo.CardQualityEffectFactor;
		float lvSlvData2=lv*CardDataInfo.CardUpdateLevelFactor*1+equip*CardDataInfo.CardRebornLevelFactor*0.5f+quality*CardDataInfo.CardQualityEffectFactor*0.5f;
		float extSlvData2=lvSlvData2;
		
		if(type=="HP")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempQuality[0]);
			extraReborn=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempQuality[3]);
			returnVal=this.CardData.BaseHP+Mathf.FloorToInt((lvSlvData+extraVal*CardDataInfo.CardQualityExtraLevelFactor+extraReborn*CardDataInfo.CardQualityHighExtraLevelFactor)*this.CardData.HpFactor);
			// Adds 4% per slv above 1 in integer arithmetic, truncating: returnVal 1000 with slv 3
			// gives 1000*10800/10000 = 1080.
			returnVal=Mathf.FloorToInt(returnVal*(10000+400*(slv-1))/10000);
		}
		if(type=="ATTACK")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempQuality[1]);
			// Attack and defense keep CardData values times 10. Their slv bonus is computed from
			// lvSlvData2 alone and added, rather than scaling the whole total.
			returnVal=this.CardData.BaseAttack*10+Mathf.FloorToInt((lvSlvData+extraVal*CardDataInfo.CardQualityExtraLevelFactor)*this.CardData.AttackFactor*10);
			extSlvData2=this.CardData.AttackFactor*10*lvSlvData2*400*(slv-1)/10000;
			returnVal=Mathf.FloorToInt(returnVal+extSlvData2);
		}
		if(type=="MAGIC")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempQuality[1]);
			extraReborn=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempQuality[3]);
			returnVal=this.CardData.BaseMagic*10+Mathf.FloorToInt((lvSlvData+extraVal*CardDataInfo.CardQualityExtraLevelFactor+extraReborn*CardDataInfo.CardQualityHighExtraLevelFactor)*this.CardData.MagicFactor*10);
			returnVal=Mathf.FloorToInt(returnVal*(10000+400*(slv-1))/10000);
		}
		if(type=="DEFENSE")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempQuality[2]);
			returnVal=this.CardData.BaseDefense*10+Mathf.FloorToInt((lvSlvData+extraVal*CardDataInfo.CardQualityExtraLevelFactor)*this.CardData.DefenseFactor*10);
			extSlvData2=this.CardData.DefenseFactor*10*lvSlvData2*400*(slv-1)/10000;
			returnVal=Mathf.FloorToInt(returnVal+extSlvData2);
		}
		if(type=="RESIST")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempQuality[2]);
			returnVal=this.CardData.BaseResist*10+Mathf.FloorToInt((lvSlvData+extraVal*CardDataInfo.CardQualityExtraLevelFactor)*this.CardData.ResistFactor*10);
			returnVal=Mathf.FloorToInt(returnVal*(10000+400*(slv-1))/10000);
		}
		if(type=="CRITRATE")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempReborn[2]);
			// The rate stats read the reborn array (index 2 crit, 3 crit resist, 0 hit, 1 dodge),
			// skip the times-10 scaling and get no slv bonus.
			returnVal=this.CardData.BaseCritRate+Mathf.FloorToInt(lvSlvData*this.CardData.CritRateFactor+extraVal*CardDataInfo.CardRebornExtraFactor);
		}
		if(type=="CRITRESISTRATE")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempReborn[3]);
			returnVal=this.CardData.BaseCritResistRate+Mathf.FloorToInt(lvSlvData*this.CardData.CritResistRateFactor+extraVal*CardDataInfo.CardRebornExtraFactor);
		}
		if(type=="HITRATE")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempReborn[0]);
			// Hit rate alone adds a fixed 95 on top of the formula.
			returnVal=this.CardData.BaseHitRate+Mathf.FloorToInt(lvSlvData*this.CardData.HitRateFactor+extraVal*CardDataInfo.CardRebornExtraFactor)+95;
		}
		if(type=="DODGERATE")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempReborn[1]);
			returnVal=this.CardData.BaseDodgeRate+Mathf.FloorToInt(lvSlvData*this.CardData.DodgeRateFactor+extraVal*CardDataInfo.CardRebornExtraFactor);
		}
		if(type=="HEAL")
		{
			extraVal=Boo.Lang.Runtime.RuntimeServices.UnboxSingle(tempQuality[3]);
			// Heal doubles the quality index 3 extra and uses the high-level factor; HP and MAGIC
			// also read index 3, with a single weight.
			returnVal=this.CardData.BaseHeal*10+Mathf.FloorToInt((lvSlvData+2*extraVal*CardDataInfo.CardQualityHighExtraLevelFactor)*this.CardData.HealFactor*10);
			returnVal=Mathf.FloorToInt(returnVal*(10000+400*(slv-1))/10000);
		}
		// type must match one of the strings exactly, case included; any other value returns 0.
		return returnVal;
	}
}
