/*
 * Serializable map data: a map holds nodes, a drop table, a film of talk lines and a formula list,
 * and each node holds its own drop table and two films. Unused slots are marked by a negative ID
 * or type, so the -1 defaults make freshly constructed slots count as empty. MapContent.FreshData
 * drives one pass over all of it: it compacts the formula list, names every drop, and cuts each
 * film down to its leading valid lines. Films left with no valid line are set to null. After the
 * pass the arrays no longer have their constructor sizes.
 */
using UnityEngine;


using System.Xml.Serialization;

using System;

[System.Serializable]
public class DropCheckContent
{
	public int AreaID = -1;
	public int MapID = -1;
	public int NodeID = -1;
}
[System.Serializable]
public class DropElementContent
{
	public int DropID = -1;
	public int DropType = -1;

	public string DropTypeName = string.Empty;//0CardInfo 1Skill
	
	/// <summary>
	/// Derives the name from DropType: 0 gives CardInfo, 1 gives Skill, and any other value,
	/// including the -1 default, clears it.
	/// </summary>
	public virtual void FreshData()
	{
		if(DropType < 0 || DropType > 1)
		{
			DropTypeName = string.Empty;
		}
		else if(DropType == 0)
		{
			DropTypeName = "CardInfo";
		}
		else if(DropType == 1)
		{
			DropTypeName = "Skill";
		}
	}
}
[System.Serializable]
public class DropContent
{
	public int DropElementMaxNum = 3;
	public DropElementContent[] DropList;

	/// <summary>
	/// DropElementMaxNum is read only here, so changing it later does not resize the list; every
	/// slot starts as a default element.
	/// </summary>
	public DropContent()
	{
		DropList = new DropElementContent[DropElementMaxNum];
		for(int i = 0;i < DropElementMaxNum;i++)
			DropList[i] = new DropElementContent();
	}
	/// <summary>
	/// Calls each element in turn and assumes no slot is null, as the constructor leaves it.
	/// </summary>
	public virtual void FreshData()
	{
		int i;
		int len = DropList.Length;
		for(i = 0;i < len;i++)
		{
			DropList[i].FreshData();
		}
	}
}

[System.Serializable]
public class FilmTalkContent
{
	public int ID = -1;
	//-1为无
	public int ShowLeftID = -1;
	//-1为无
	public int ShowRightID = -1;
	//-1为无
	public int ShowBackID = -1;
	//-1为无
	public int BackID = -1;

	public string Content = string.Empty;
	public string HeadName = string.Empty;
	
	public int VoiceID = -1;
	
	//每句话显示时间，如果是-1则无限（战斗时间）
	public float TimeLength = 3f;
}
[System.Serializable]
public class FilmContent
{
	public int MapID = -1;
	public int NodeID = -1;
	
	public FilmTalkContent[] TalkDataArr;
	public int MaxTalkDataNum = 20;
	
	/// <summary>
	/// Count of leading valid talk lines; it stays -1 until FreshData sets it, so CheckEmpty
	/// reports a newly built film as empty.
	/// </summary>
	public int MaxNum = -1;

	/// <summary>
	/// Fills all MaxTalkDataNum slots with default lines whose ID is -1.
	/// </summary>
	public FilmContent()
	{
		MaxNum = -1;
		TalkDataArr = new FilmTalkContent[MaxTalkDataNum];
		for(int i = 0;i < MaxTalkDataNum;i++)
		TalkDataArr[i] = new FilmTalkContent();
	}
	
	/// <summary>
	/// Each test runs only when the earlier ones found nothing, so the reads of index 0 are guarded
	/// by the null and length checks before them.
	/// </summary>
	public virtual bool CheckEmpty()
	{
		bool b = TalkDataArr == null;
		if(!b)
		{
			b = MaxNum < 1;
		}
		if(!b)
		{
			b = TalkDataArr.Length < 1;
		}
		if(!b)
		{
			b = TalkDataArr[0] == null;
		}
		if(!b)
		{
			b = TalkDataArr[0].ID < 0;
		}
		return b;
	}
	/// <summary>
	/// Keeps only the run of lines before the first one with a negative ID. Example: IDs 5, 8, -1,
	/// 9 in a 20-slot array give MaxNum 2 and a two-element array, and the line with ID 9 is
	/// dropped. A null slot does not stop the scan and is copied as null. If the first line has a
	/// negative ID, MaxNum is 0 and the array becomes null.
	/// </summary>
	public virtual void FreshData()
	{
		// Scans no more than MaxTalkDataNum lines, even when a loaded array is longer.
		int maxLen = Math.Min(MaxTalkDataNum, TalkDataArr.Length);
		MaxNum = maxLen;
		int i;
		for(i = 0;i < maxLen;i++)
		{
			if(TalkDataArr[i] != null && TalkDataArr[i].ID < 0)
			{
				MaxNum = i;
				break;
			}
		}
		if(MaxNum > 0)
		{
			FilmTalkContent[] tarr = new FilmTalkContent[MaxNum];
			for(i = 0;i < MaxNum;i++)
			{
				tarr[i] = TalkDataArr[i];
			}
			TalkDataArr = tarr;
		}
		else
		{
			TalkDataArr = null;
		}
	}
	
}


[System.Serializable]
public class NodeContent
{
	public int ID = -1;
	public string Name = string.Empty;
	public string Describe = string.Empty;
	
	public Vector2 Pos = new Vector2(5000,5000);
	public int TypeID = -1;

	//对应旧地图背景，可能要logic中根据类型调用
	public int PicID = -1;

	//世界地球图显示id
	public int ShowID = -1;

	public int BossID = -1;
	public int SkillID = -1;
	public string BossContent = string.Empty;
	public string BossInfo = string.Empty;
	public int BossLevel = 1;
	public string BossName = string.Empty;

	public int Action = -1;

	public int Money = -1;
	public int Exp = -1;

	//在整个屏幕中的位置范围
	public Rect ScreenRect = new Rect(0,0,100,100);
	
	public bool UseScreen = false;
	
	/// <summary>
	/// Each node gets its own drop table and two films with default empty slots, which
	/// MapContent.FreshData later trims or nulls.
	/// </summary>
	public DropContent Drop = new DropContent();
	public int Powerful = 0;
	
	//3种：0 直接使用数据库内数据  1可选数据   2 强制选择数据


	public int ActType = 0;
	public int SkillPower = 0;
	
	public FilmContent Film = new FilmContent();
	public FilmContent FilmHide = new FilmContent();
	
	//淡入表现类型
	public int FadeType = -1;
	
	public int FailureType;
	
	public int[] SigilID = new int[4]{-1,-1,-1,-1};
}

[System.Serializable]
public class MapFormula
{
	public int ID = -1;
	

	//对应旧地图背景，可能要logic中根据类型调用
	public int PicID = -1;

	public string Name = string.Empty;

	public bool Active = true;
	public int Type = 1;
	public int Level = -1;
	public int[] SigilID = new int[4]{-1,-1,-1,-1};
	public string Content = string.Empty;
	public string Info = string.Empty;
}

[System.Serializable]
public class MapFormulaList
{
	public int EleNum = 0;
	public MapFormula[] EleList;
	
	/// <summary>
	/// Ten default formulas are created, but EleNum stays 0, so GetEle finds nothing until
	/// FreshData counts the valid ones.
	/// </summary>
	public MapFormulaList()
	{
		int max = 10;
		EleList = new MapFormula[max];
		for(int i = 0;i < max;i++)
		EleList[i] = new MapFormula();
	}
	//得到当前有效
	public virtual MapFormula GetEle(int id)
	{
		if(EleNum < 1)
		{
			return null;
		}
		int i;
		for(i = 0;i < EleNum;i++)
		{
			if(EleList[i].ID == id)
			{
				return EleList[i];
			}
		}
		return null;
	}
	/// <summary>
	/// Compacts the list to the non-null entries with ID zero or above, keeping their order, and
	/// sets EleNum to that count. Example: IDs 3, -1, null, 7 become a two-element list of 3 and 7
	/// with EleNum 2. Negative-ID entries are first nulled in place, so the second pass only has to
	/// copy.
	/// </summary>
	public virtual void FreshData()
	{
		int newNum = 0;
		// EleNum is reset before the null check, so a missing list leaves the count at 0 and
		// GetEle returns null.
		EleNum = newNum;
		if(EleList == null)return;
		int i;
		for(i = 0;i < EleList.Length;i++)
		{
			if(EleList[i] != null)
			{
				if(EleList[i].ID > -1)
				{
					newNum++;
				}
				else
				{
					EleList[i] = null;
				}
			}
		}
		MapFormula[] newList = new MapFormula[newNum];
		int j = 0;
		for(i = 0;i < EleList.Length;i++)
		{
			if(EleList[i] != null)
			{
				if(EleList[i].ID > -1)
				{
					newList[j] = EleList[i];
					j++;
				}
			}
		}
		EleList = newList;
		EleNum = newNum;
	}
}



[System.Serializable]
public class MapContent
{
	public int ID = -1;
	public string Name = string.Empty;
	
	public string Position = string.Empty;
	
	public int Level = 1;
	public int AreaID = -1;
	public int StageID = -1;
	public string Describe = string.Empty;

	public string WinInfo = "胜利了";

	public string LoseInfo = "失败了";
	//对应旧地图背景，可能要logic中根据类型调用
	public int PicID = -1;

	//世界地球图显示id
	public int ShowID = -1;

	public int BossID = -1;
	public int Action = -1;
	public int Money = -1;
	public int Exp = -1;

	public int MaxID;

	//显示样式，类别
	public int TypeID = -1;
	//地图基本大小，再通过情况调整格子重量，怪物节点大小   只做参考
	
	public Vector2 Size = new Vector2(5000,5000);

	public int Star = 1;

	public bool UseShowPosition = false;
	public Vector3 ShowPosition = new Vector3(0f,0f,0f);
	
	public DropContent Drop = new DropContent();

	public NodeContent[] NodeContentArr;
	
	
	public FilmContent Film = new FilmContent();
	public MapFormulaList Formula = new MapFormulaList();
	
	
	//__________________________星级挑战
	
	public int StartID;

	public int StartMaxStep = 12;
	public int StartFinalStep = 7;
	public int StartFinalLevel = 0;
	
	//奖励类型  0道具等级 1立即升级 2立即升级并获得经验
	public int StartRewardType = 1;
	//奖励值
	public int StartRewardLevel = 0;
	
	public string PassInfo = string.Empty;
	
	/// <summary>
	/// Each film is refreshed before it is tested, because the test reads the trimmed array. After
	/// this, Film and each node's Film and FilmHide may be null, so readers must check them.
	/// NodeContentArr must be set, since its length is read without a check.
	/// </summary>
	public virtual void FreshData()
	{
		Formula.FreshData();
		
		Drop.FreshData();
		
		int i;
		int len = NodeContentArr.Length;
		for(i = 0;i < len;i++)
		{
			NodeContentArr[i].Drop.FreshData();
			NodeContentArr[i].Film.FreshData();
			// A null array means no leading valid line was found, and a null first line is treated
			// the same way; either case drops the whole film.
			if(NodeContentArr[i].Film.TalkDataArr == null || NodeContentArr[i].Film.TalkDataArr[0] == null)
				NodeContentArr[i].Film = null;
			
			NodeContentArr[i].FilmHide.FreshData();
			if(NodeContentArr[i].FilmHide.TalkDataArr == null || NodeContentArr[i].FilmHide.TalkDataArr[0] == null)
				NodeContentArr[i].FilmHide = null;
		}
		
		Film.FreshData();
		if(Film.TalkDataArr == null || Film.TalkDataArr[0] == null)
			Film = null;
	}
	
}
