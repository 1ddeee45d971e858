/*
 * Unity component that stores skill definitions in a dictionary keyed by ID, returns skill
 * pictures, and scores a skill's power from its star rank and level. The power score uses per-star
 * base and factor tables plus a flat bonus for each star. StartInfo loads data once, from InfoText
 * through DataSerializer or through GetInner.
 */
using UnityEngine;



using System.Collections.Generic;

using System.Xml.Serialization;

using System;

[System.Serializable]
public class SkillInfoContent
{
	public int ID = -1;
	
	public string Name = string.Empty;
	public string Describe = string.Empty;
	public int PicID = -1;
	
	public int Star;
	
	public int MaxLevel = 10;
	
	public int AreaID;
	
	public bool ActiveType = true;
	public int AT = 0;

	//强化分页文本
	public string EXDescribe = string.Empty;
	//动态分页文本
	public string ATDescribe = string.Empty;
	//等级分页描述
	public string[] LVDescribe;
}

[System.Serializable]
public class SkillDataInfo : MonoBehaviour {

	//数组和字典都要
	[NonSerialized]
	public int MaxSkillNum = 20000;
	
	public Dictionary<int,SkillInfoContent> SkillInfoDict = new Dictionary<int,SkillInfoContent>();
	
	public Texture2D[] SkillPicArr;
	
	public int DefaultMaxSkillLevel = 10;
	public int DefaultMaxSkillStar = 4;


	[NonSerialized]
	public int[] DefaultSkillUpdatePercent;
	[NonSerialized]
	public int[,] DefaultSkillUpStarValue;

	public UnityScript.Lang.Array DefaultPowerfulBase = new UnityScript.Lang.Array(new object[]{10,20,40,80,160});
	public UnityScript.Lang.Array DefaultPowerfulFactor = new UnityScript.Lang.Array(new object[]{5,10,20,40,80});
	public int DefaultPowerfulStar = 10;

	//Text
	public TextAsset InfoText;

	public SkillDataInfoInner CInner = null;
	public bool Inited = false;

	public virtual SkillInfoContent GetSkill(int sid)
	{
		if(SkillInfoDict.ContainsKey(sid))
		{
			return SkillInfoDict[sid];
		}
		return null;
	}
	/// <summary>
	/// Returns null for an ID outside 0 to MaxSkillNum minus 1, for an unknown skill, or for a
	/// PicID outside SkillPicArr.
	/// </summary>
	public virtual Texture2D GetSkillPic(int skillID)
	{
		if(skillID< 0 || skillID >= MaxSkillNum)
		{
			return null;
		}
		SkillInfoContent sc = GetSkill(skillID);
		if(sc == null)
		{
			return null;
		}
		int id = sc.PicID;
		if(id < 0 || id >= SkillPicArr.Length)
		{
			return null;
		}
		return SkillPicArr[id];
	}

	/// <summary>
	/// Reads the skill ID from element 0 and the level from element 1, then scores without the
	/// inner offset.
	/// </summary>
	public virtual int CountPower(UnityScript.Lang.Array skillData)
	{
		if(skillData == null)
		{
			return 0;
		}
		int sid = (int)skillData[0];
		int sLv = (int)skillData[1];
		return CountPower(sid,sLv,false);
	}
	
	/// <summary>
	/// Power is base plus factor times level plus DefaultPowerfulStar times star; the inner form
	/// counts one level fewer. Example: Star 2 and level 3 give 40 + 20*3 + 10*2 = 120, or 100 with
	/// inner. Star indexes the five-entry tables, so it must be 0 to 4.
	/// </summary>
	public virtual int CountPower(int skillID, int skillLv, bool inner)
	{
		if(skillID< 0 || skillID >= MaxSkillNum || skillLv < 1)
		{
			return 0;
		}
		SkillInfoContent sc = GetSkill(skillID);
		if(sc == null)
		{
			return 0;
		}
		int scStar = sc.Star;
		int v = (int)DefaultPowerfulBase[scStar];
		int f = (int)DefaultPowerfulFactor[scStar];
		if(inner)
		{
			int pvi = v + f * (skillLv - 1) + DefaultPowerfulStar * scStar;
			return pvi;
		}
		int pv = v + f * skillLv + DefaultPowerfulStar * scStar;
		return pv;
	}

	/// <summary>
	/// Creates the inner object if it is absent; fresh clears its Inited flag before SetData(false,
	/// this) is called.
	/// </summary>
	public virtual SkillDataInfoInner GetInner(bool fresh)
	{
		if(CInner == null || !CInner.Inited)
		{
			if(CInner == null)
				CInner = new SkillDataInfoInner();
		}
		if(fresh)
			CInner.Inited = false;
			
		CInner.SetData(false,this);
		
		return CInner;
	}

	public virtual SkillDataInfoInner GetInnerCons()
	{
		return new SkillDataInfoInner();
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
				CInner = ds.InfoLoad(InfoText,GetInnerCons()) as SkillDataInfoInner;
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
