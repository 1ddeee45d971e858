/*
 * Holds built-in default tables for daily tasks and VIP levels, loads player data once at startup,
 * and describes entries that keep a list of sub-IDs. The two Inner classes follow one pattern:
 * SetData(usexml, cinfo) either keeps the data already present or fills an array with hard-coded
 * defaults. It then copies the count and the array reference onto the target info object, so both
 * sides share the same array rather than copies. PlayerDataInfo.StartInfo loads player and text
 * data from assigned TextAssets through the DataSerializer on the scene object named Tools, or
 * falls back to GetInner. CountCardLevel turns accumulated experience into a level using a
 * per-star threshold table.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TaskDataInfoInner
{

	/// <summary>
	/// Length of TaskInfoArr when defaults are built; CreateDataDict also reads up to this many
	/// entries, so a loaded array must be at least this long.
	/// </summary>
	public int MaxTaskInfoNum = 100;
	public TaskInfo[] TaskInfoArr;
	/// <summary>
	/// Number of leading entries with a non-negative Type, recomputed by CreateDataDict.
	/// </summary>
	public int MaxTaskNum;
	public bool Inited;

	/// <summary>
	/// When data came from XML or was already set up, only the type lookup is rebuilt; otherwise
	/// the default table is built first, and that path rebuilds the lookup too. Either way cinfo
	/// ends up pointing at this object's array.
	/// </summary>
	public virtual void SetData (bool usexml, TaskDataInfo cinfo)
	{
		if (usexml || Inited) {
			CreateDataDict (cinfo);
		}
		else {
			InitTaskDataInfo (cinfo);
		}
		cinfo.MaxTaskInfoNum = MaxTaskInfoNum;
		cinfo.TaskInfoArr = TaskInfoArr;
		cinfo.MaxTaskNum = MaxTaskNum;
	}

	/// <summary>
	/// Rebuilds cinfo.TaskTypeDict, mapping each task Type to its array index. The scan stops at
	/// the first negative Type, so a negative Type acts as an end marker and later entries are
	/// neither counted nor mapped. Example: Types 21, 22, -1, 31 give MaxTaskNum 2 and keys 21 and
	/// 22 only. Dictionary.Add throws ArgumentException if two counted entries share a Type.
	/// </summary>
	public virtual void CreateDataDict (TaskDataInfo cinfo)
	{
		MaxTaskNum = 0;
		int i = 0;
		// The dictionary is created lazily and then cleared rather than replaced, so any holder of
		// the existing dictionary sees the new contents.
		if (cinfo.TaskTypeDict == null) cinfo.TaskTypeDict = new Dictionary<int, int> ();
		cinfo.TaskTypeDict.Clear ();
		for (i = 0; i < MaxTaskInfoNum; i++) {
			if (TaskInfoArr[i].Type < 0) break;
			MaxTaskNum++;
			cinfo.TaskTypeDict.Add (TaskInfoArr[i].Type, i);
		}
	}

	public virtual void InitTaskDataInfo (TaskDataInfo cinfo)
	{
		int i = 0;
		// Allocates a fresh array of MaxTaskInfoNum tasks, each with ID equal to its index;
		// SetData() must come after this because it writes into these instances.
		TaskInfoArr = new TaskInfo[MaxTaskInfoNum];
		for (i = 0; i < MaxTaskInfoNum; i++) {
			TaskInfoArr[i] = new TaskInfo ();
			TaskInfoArr[i].ID = i;
		}
		// The lookup is built only after the defaults are written, because CreateDataDict reads
		// each entry's Type.
		SetData ();
		CreateDataDict (cinfo);
	}

	/// <summary>
	/// Writes nine default tasks into slots 0 to 8. Later slots keep whatever TaskInfo's
	/// constructor gives them, and the Type stored there decides whether CreateDataDict stops at
	/// slot 9. Each entry's CardIDArr must already hold at least one element.
	/// </summary>
	public virtual void SetData ()
	{
		TaskInfoArr[0].Type = 21;
		TaskInfoArr[0].Pic = 0;
		TaskInfoArr[0].HeadStr = "每日完成5次卡牌升级";
		TaskInfoArr[0].ContentStr = "获得经验,银两,经验卡,1级心法丹,3星进阶材料碎片";
		TaskInfoArr[0].MaxNum = 5;
		TaskInfoArr[0].Money = 200;
		TaskInfoArr[0].Gold = 0;
		TaskInfoArr[0].Exp = 100;
		TaskInfoArr[0].CardIDArr[0] = 3001;

		TaskInfoArr[1].Type = 22;
		TaskInfoArr[1].Pic = 1;
		TaskInfoArr[1].HeadStr = "每日完成5次卡牌强化";
		TaskInfoArr[1].ContentStr = "获得经验,银两,经验卡,2级心法丹,3星进阶材料碎片";
		TaskInfoArr[1].MaxNum = 5;
		TaskInfoArr[1].Money = 200;
		TaskInfoArr[1].Gold = 0;
		TaskInfoArr[1].Exp = 100;
		TaskInfoArr[1].CardIDArr[0] = 3001;
		
		TaskInfoArr[2].Type = 23;
		TaskInfoArr[2].Pic = 2;
		TaskInfoArr[2].HeadStr = "每日完成5次技能升级";
		TaskInfoArr[2].ContentStr = "获得经验,银两,经验卡,武者心法丹2,3星进阶材料碎片";
		TaskInfoArr[2].MaxNum = 5;
		TaskInfoArr[2].Money = 200;
		TaskInfoArr[2].Gold = 0;
		TaskInfoArr[2].Exp = 100;
		TaskInfoArr[2].CardIDArr[0] = 3001;
		
		TaskInfoArr[3].Type = 31;
		TaskInfoArr[3].Pic = 3;
		TaskInfoArr[3].HeadStr = "每日挑战5次普通副本";
		TaskInfoArr[3].ContentStr = "获得经验,银两,经验卡,仙术士心法丹2,4星进阶材料碎片";
		TaskInfoArr[3].MaxNum = 5;
		TaskInfoArr[3].Money = 200;
		TaskInfoArr[3].Gold = 0;
		TaskInfoArr[3].Exp = 100;
		TaskInfoArr[3].CardIDArr[0] = 3001;
		
		// From this slot on rewards rise to Money 430, Exp 145 and card 3002, against 200, 100 and
		// 3001 for the first four tasks.
		TaskInfoArr[4].Type = 32;
		TaskInfoArr[4].Pic = 4;
		TaskInfoArr[4].HeadStr = "每日挑战5次精英副本";
		TaskInfoArr[4].ContentStr = "获得经验,银两,经验卡,刺客心法丹2,4星进阶材料碎片";
		TaskInfoArr[4].MaxNum = 5;
		TaskInfoArr[4].Money = 430;
		TaskInfoArr[4].Gold = 0;
		TaskInfoArr[4].Exp = 145;
		TaskInfoArr[4].CardIDArr[0] = 3002;
		
		TaskInfoArr[5].Type = 34;
		TaskInfoArr[5].Pic = 5;
		TaskInfoArr[5].HeadStr = "每日镇妖塔并战斗5次";
		TaskInfoArr[5].ContentStr = "获得经验,银两,经验卡,药师心法丹2,4星进阶材料碎片";
		TaskInfoArr[5].MaxNum = 5;
		TaskInfoArr[5].Money = 430;
		TaskInfoArr[5].Gold = 0;
		TaskInfoArr[5].Exp = 145;
		TaskInfoArr[5].CardIDArr[0] = 3002;
				
		TaskInfoArr[6].Type = 51;
		TaskInfoArr[6].Pic = 6;
		TaskInfoArr[6].HeadStr = "每日挑战5次竞技场";
		TaskInfoArr[6].ContentStr = "获得经验,银两,经验卡,祭祀心法丹2,5星进阶材料碎片";
		TaskInfoArr[6].MaxNum = 5;
		TaskInfoArr[6].Money = 430;
		TaskInfoArr[6].Gold = 0;
		TaskInfoArr[6].Exp = 145;
		TaskInfoArr[6].CardIDArr[0] = 3002;

		TaskInfoArr[7].Type = 35;
		TaskInfoArr[7].Pic = 7;
		TaskInfoArr[7].HeadStr = "每日挑战汉子的证明并战斗5次";
		TaskInfoArr[7].ContentStr = "获得经验,银两,经验卡,3级心法丹,5星进阶材料碎片";
		TaskInfoArr[7].MaxNum = 5;
		TaskInfoArr[7].Money = 430;
		TaskInfoArr[7].Gold = 0;
		TaskInfoArr[7].Exp = 145;
		TaskInfoArr[7].CardIDArr[0] = 3002;
		
		TaskInfoArr[8].Type = 36;
		TaskInfoArr[8].Pic = 8;
		TaskInfoArr[8].HeadStr = "每日挑战神兵吃货并战斗5次";
		TaskInfoArr[8].ContentStr = "获得经验,银两,经验卡,4级心法丹,5星进阶材料碎片";
		TaskInfoArr[8].MaxNum = 5;
		TaskInfoArr[8].Money = 430;
		TaskInfoArr[8].Gold = 0;
		TaskInfoArr[8].Exp = 145;
		TaskInfoArr[8].CardIDArr[0] = 3002;
	}
}

[System.Serializable]
public class VIPDataInfoInner
{
	/// <summary>
	/// Array length for VIP levels, with index equal to level. Only levels 0 to 15 get values in
	/// SetData(), so levels 16 to 19 keep VIPInfo's constructor defaults.
	/// </summary>
	public int MaxVIPInfoNum = 20;
	public VIPInfo[] VIPInfoArr;
	public bool Inited;

	/// <summary>
	/// Unlike the task table, Inited is set here, so the defaults are built at most once per
	/// instance. On later calls, or when usexml is true, the existing array is passed on unchanged.
	/// </summary>
	public virtual void SetData (bool usexml, VIPDataInfo cinfo)
	{
		if (!usexml && !Inited) {
			InitVIPDataInfo ();
			Inited = true;
		}
		cinfo.MaxVIPInfoNum = MaxVIPInfoNum;
		cinfo.VIPInfoArr = VIPInfoArr;
	}

	public virtual void InitVIPDataInfo ()
	{
		int i = 0;
		// Level is set to the index so each entry carries its own level before SetData() fills it.
		VIPInfoArr = new VIPInfo[MaxVIPInfoNum];
		for (i = 0; i < MaxVIPInfoNum; i++) {
			VIPInfoArr[i] = new VIPInfo ();
			VIPInfoArr[i].Level = i;
		}
		SetData ();
	}

	/// <summary>
	/// Fills levels 0 to 15. Gold rises from 0 to 150000. BuyCounterNumArr[51] is the level plus
	/// one, 1 at level 0 and 16 at level 15. BuyTDNumArr steps up by one every three levels: 0 for
	/// levels 0-2, 1 for 3-5, and so on up to 5 at level 15. CounterNumArr and BuyCounterNumArr
	/// need at least 52 elements, and TDNumArr and BuyTDNumArr at least 11.
	/// </summary>
	public virtual void SetData ()
	{
		VIPInfoArr[0].Gold = 0;
		VIPInfoArr[0].CounterNumArr[0] = 0;
		VIPInfoArr[0].CounterNumArr[1] = 0;
		VIPInfoArr[0].CounterNumArr[51] = 0;
		VIPInfoArr[0].TDNumArr[0] = 0;
		VIPInfoArr[0].TDNumArr[1] = 0;
		VIPInfoArr[0].TDNumArr[2] = 0;
		VIPInfoArr[0].TDNumArr[9] = 0;
		VIPInfoArr[0].TDNumArr[10] = 0;
		VIPInfoArr[0].BuyCounterNumArr[0] = 0;
		VIPInfoArr[0].BuyCounterNumArr[1] = 0;
		VIPInfoArr[0].BuyCounterNumArr[51] = 1;
		VIPInfoArr[0].BuyTDNumArr[0] = 0;
		VIPInfoArr[0].BuyTDNumArr[1] = 0;
		VIPInfoArr[0].BuyTDNumArr[2] = 0;
		VIPInfoArr[0].BuyTDNumArr[9] = 0;
		VIPInfoArr[0].BuyTDNumArr[10] = 0;
		
		VIPInfoArr[1].Gold = 10;
		VIPInfoArr[1].CounterNumArr[0] = 0;
		VIPInfoArr[1].CounterNumArr[1] = 0;
		VIPInfoArr[1].CounterNumArr[51] = 0;
		VIPInfoArr[1].TDNumArr[0] = 0;
		VIPInfoArr[1].TDNumArr[1] = 0;
		VIPInfoArr[1].TDNumArr[2] = 0;
		VIPInfoArr[1].TDNumArr[9] = 0;
		VIPInfoArr[1].TDNumArr[10] = 0;
		VIPInfoArr[1].BuyCounterNumArr[0] = 0;
		VIPInfoArr[1].BuyCounterNumArr[1] = 0;
		VIPInfoArr[1].BuyCounterNumArr[51] = 2;
		VIPInfoArr[1].BuyTDNumArr[0] = 0;
		VIPInfoArr[1].BuyTDNumArr[1] = 0;
		VIPInfoArr[1].BuyTDNumArr[2] = 0;
		VIPInfoArr[1].BuyTDNumArr[9] = 0;
		VIPInfoArr[1].BuyTDNumArr[10] = 0;
		
		VIPInfoArr[2].Gold = 100;
		VIPInfoArr[2].CounterNumArr[0] = 0;
		VIPInfoArr[2].CounterNumArr[1] = 0;
		VIPInfoArr[2].CounterNumArr[51] = 0;
		VIPInfoArr[2].TDNumArr[0] = 0;
		VIPInfoArr[2].TDNumArr[1] = 0;
		VIPInfoArr[2].TDNumArr[2] = 0;
		VIPInfoArr[2].TDNumArr[9] = 0;
		VIPInfoArr[2].TDNumArr[10] = 0;
		VIPInfoArr[2].BuyCounterNumArr[0] = 0;
		VIPInfoArr[2].BuyCounterNumArr[1] = 0;
		VIPInfoArr[2].BuyCounterNumArr[51] = 3;
		VIPInfoArr[2].BuyTDNumArr[0] = 0;
		VIPInfoArr[2].BuyTDNumArr[1] = 0;
		VIPInfoArr[2].BuyTDNumArr[2] = 0;
		VIPInfoArr[2].BuyTDNumArr[9] = 0;
		VIPInfoArr[2].BuyTDNumArr[10] = 0;
		
		VIPInfoArr[3].Gold = 300;
		VIPInfoArr[3].CounterNumArr[0] = 0;
		VIPInfoArr[3].CounterNumArr[1] = 0;
		VIPInfoArr[3].CounterNumArr[51] = 0;
		VIPInfoArr[3].TDNumArr[0] = 0;
		VIPInfoArr[3].TDNumArr[1] = 0;
		VIPInfoArr[3].TDNumArr[2] = 0;
		VIPInfoArr[3].TDNumArr[9] = 0;
		VIPInfoArr[3].TDNumArr[10] = 0;
		VIPInfoArr[3].BuyCounterNumArr[0] = 0;
		VIPInfoArr[3].BuyCounterNumArr[1] = 0;
		VIPInfoArr[3].BuyCounterNumArr[51] = 4;
		// Level 3 is the first with a non-zero BuyTDNumArr, and all five indices are set alike.
		VIPInfoArr[3].BuyTDNumArr[0] = 1;
		VIPInfoArr[3].BuyTDNumArr[1] = 1;
		VIPInfoArr[3].BuyTDNumArr[2] = 1;
		VIPInfoArr[3].BuyTDNumArr[9] = 1;
		VIPInfoArr[3].BuyTDNumArr[10] = 1;
		
		VIPInfoArr[4].Gold = 500;
		VIPInfoArr[4].CounterNumArr[0] = 0;
		VIPInfoArr[4].CounterNumArr[1] = 0;
		VIPInfoArr[4].CounterNumArr[51] = 0;
		VIPInfoArr[4].TDNumArr[0] = 0;
		VIPInfoArr[4].TDNumArr[1] = 0;
		VIPInfoArr[4].TDNumArr[2] = 0;
		VIPInfoArr[4].TDNumArr[9] = 0;
		VIPInfoArr[4].TDNumArr[10] = 0;
		VIPInfoArr[4].BuyCounterNumArr[0] = 0;
		VIPInfoArr[4].BuyCounterNumArr[1] = 0;
		VIPInfoArr[4].BuyCounterNumArr[51] = 5;
		VIPInfoArr[4].BuyTDNumArr[0] = 1;
		VIPInfoArr[4].BuyTDNumArr[1] = 1;
		VIPInfoArr[4].BuyTDNumArr[2] = 1;
		VIPInfoArr[4].BuyTDNumArr[9] = 1;
		VIPInfoArr[4].BuyTDNumArr[10] = 1;
		
		VIPInfoArr[5].Gold = 1000;
		VIPInfoArr[5].CounterNumArr[0] = 0;
		VIPInfoArr[5].CounterNumArr[1] = 0;
		VIPInfoArr[5].CounterNumArr[51] = 0;
		VIPInfoArr[5].TDNumArr[0] = 0;
		VIPInfoArr[5].TDNumArr[1] = 0;
		VIPInfoArr[5].TDNumArr[2] = 0;
		VIPInfoArr[5].TDNumArr[9] = 0;
		VIPInfoArr[5].TDNumArr[10] = 0;
		VIPInfoArr[5].BuyCounterNumArr[0] = 0;
		VIPInfoArr[5].BuyCounterNumArr[1] = 0;
		VIPInfoArr[5].BuyCounterNumArr[51] = 6;
		VIPInfoArr[5].BuyTDNumArr[0] = 1;
		VIPInfoArr[5].BuyTDNumArr[1] = 1;
		VIPInfoArr[5].BuyTDNumArr[2] = 1;
		VIPInfoArr[5].BuyTDNumArr[9] = 1;
		VIPInfoArr[5].BuyTDNumArr[10] = 1;
				
		VIPInfoArr[6].Gold = 2000;
		VIPInfoArr[6].CounterNumArr[0] = 0;
		VIPInfoArr[6].CounterNumArr[1] = 0;
		VIPInfoArr[6].CounterNumArr[51] = 0;
		VIPInfoArr[6].TDNumArr[0] = 0;
		VIPInfoArr[6].TDNumArr[1] = 0;
		VIPInfoArr[6].TDNumArr[2] = 0;
		VIPInfoArr[6].TDNumArr[9] = 0;
		VIPInfoArr[6].TDNumArr[10] = 0;
		VIPInfoArr[6].BuyCounterNumArr[0] = 0;
		VIPInfoArr[6].BuyCounterNumArr[1] = 0;
		VIPInfoArr[6].BuyCounterNumArr[51] = 7;
		VIPInfoArr[6].BuyTDNumArr[0] = 2;
		VIPInfoArr[6].BuyTDNumArr[1] = 2;
		VIPInfoArr[6].BuyTDNumArr[2] = 2;
		VIPInfoArr[6].BuyTDNumArr[9] = 2;
		VIPInfoArr[6].BuyTDNumArr[10] = 2;
		
		VIPInfoArr[7].Gold = 3000;
		VIPInfoArr[7].CounterNumArr[0] = 0;
		VIPInfoArr[7].CounterNumArr[1] = 0;
		VIPInfoArr[7].CounterNumArr[51] = 0;
		VIPInfoArr[7].TDNumArr[0] = 0;
		VIPInfoArr[7].TDNumArr[1] = 0;
		VIPInfoArr[7].TDNumArr[2] = 0;
		VIPInfoArr[7].TDNumArr[9] = 0;
		VIPInfoArr[7].TDNumArr[10] = 0;
		VIPInfoArr[7].BuyCounterNumArr[0] = 0;
		VIPInfoArr[7].BuyCounterNumArr[1] = 0;
		VIPInfoArr[7].BuyCounterNumArr[51] = 8;
		VIPInfoArr[7].BuyTDNumArr[0] = 2;
		VIPInfoArr[7].BuyTDNumArr[1] = 2;
		VIPInfoArr[7].BuyTDNumArr[2] = 2;
		VIPInfoArr[7].BuyTDNumArr[9] = 2;
		VIPInfoArr[7].BuyTDNumArr[10] = 2;
		
		VIPInfoArr[8].Gold = 5000;
		VIPInfoArr[8].CounterNumArr[0] = 0;
		VIPInfoArr[8].CounterNumArr[1] = 0;
		VIPInfoArr[8].CounterNumArr[51] = 0;
		VIPInfoArr[8].TDNumArr[0] = 0;
		VIPInfoArr[8].TDNumArr[1] = 0;
		VIPInfoArr[8].TDNumArr[2] = 0;
		VIPInfoArr[8].TDNumArr[9] = 0;
		VIPInfoArr[8].TDNumArr[10] = 0;
		VIPInfoArr[8].BuyCounterNumArr[0] = 0;
		VIPInfoArr[8].BuyCounterNumArr[1] = 0;
		VIPInfoArr[8].BuyCounterNumArr[51] = 9;
		VIPInfoArr[8].BuyTDNumArr[0] = 2;
		VIPInfoArr[8].BuyTDNumArr[1] = 2;
		VIPInfoArr[8].BuyTDNumArr[2] = 2;
		VIPInfoArr[8].BuyTDNumArr[9] = 2;
		VIPInfoArr[8].BuyTDNumArr[10] = 2;
		
		VIPInfoArr[9].Gold = 7000;
		VIPInfoArr[9].CounterNumArr[0] = 0;
		VIPInfoArr[9].CounterNumArr[1] = 0;
		VIPInfoArr[9].CounterNumArr[51] = 0;
		VIPInfoArr[9].TDNumArr[0] = 0;
		VIPInfoArr[9].TDNumArr[1] = 0;
		VIPInfoArr[9].TDNumArr[2] = 0;
		VIPInfoArr[9].TDNumArr[9] = 0;
		VIPInfoArr[9].TDNumArr[10] = 0;
		VIPInfoArr[9].BuyCounterNumArr[0] = 0;
		VIPInfoArr[9].BuyCounterNumArr[1] = 0;
		VIPInfoArr[9].BuyCounterNumArr[51] = 10;
		VIPInfoArr[9].BuyTDNumArr[0] = 3;
		VIPInfoArr[9].BuyTDNumArr[1] = 3;
		VIPInfoArr[9].BuyTDNumArr[2] = 3;
		VIPInfoArr[9].BuyTDNumArr[9] = 3;
		VIPInfoArr[9].BuyTDNumArr[10] = 3;
		
		VIPInfoArr[10].Gold = 10000;
		VIPInfoArr[10].CounterNumArr[0] = 0;
		VIPInfoArr[10].CounterNumArr[1] = 0;
		VIPInfoArr[10].CounterNumArr[51] = 0;
		VIPInfoArr[10].TDNumArr[0] = 0;
		VIPInfoArr[10].TDNumArr[1] = 0;
		VIPInfoArr[10].TDNumArr[2] = 0;
		VIPInfoArr[10].TDNumArr[9] = 0;
		VIPInfoArr[10].TDNumArr[10] = 0;
		VIPInfoArr[10].BuyCounterNumArr[0] = 0;
		VIPInfoArr[10].BuyCounterNumArr[1] = 0;
		VIPInfoArr[10].BuyCounterNumArr[51] = 11;
		VIPInfoArr[10].BuyTDNumArr[0] = 3;
		VIPInfoArr[10].BuyTDNumArr[1] = 3;
		VIPInfoArr[10].BuyTDNumArr[2] = 3;
		VIPInfoArr[10].BuyTDNumArr[9] = 3;
		VIPInfoArr[10].BuyTDNumArr[10] = 3;
		
		VIPInfoArr[11].Gold = 15000;
		VIPInfoArr[11].CounterNumArr[0] = 0;
		VIPInfoArr[11].CounterNumArr[1] = 0;
		VIPInfoArr[11].CounterNumArr[51] = 0;
		VIPInfoArr[11].TDNumArr[0] = 0;
		VIPInfoArr[11].TDNumArr[1] = 0;
		VIPInfoArr[11].TDNumArr[2] = 0;
		VIPInfoArr[11].TDNumArr[9] = 0;
		VIPInfoArr[11].TDNumArr[10] = 0;
		VIPInfoArr[11].BuyCounterNumArr[0] = 0;
		VIPInfoArr[11].BuyCounterNumArr[1] = 0;
		VIPInfoArr[11].BuyCounterNumArr[51] = 12;
		VIPInfoArr[11].BuyTDNumArr[0] = 3;
		VIPInfoArr[11].BuyTDNumArr[1] = 3;
		VIPInfoArr[11].BuyTDNumArr[2] = 3;
		VIPInfoArr[11].BuyTDNumArr[9] = 3;
		VIPInfoArr[11].BuyTDNumArr[10] = 3;
		
		VIPInfoArr[12].Gold = 20000;
		VIPInfoArr[12].CounterNumArr[0] = 0;
		VIPInfoArr[12].CounterNumArr[1] = 0;
		VIPInfoArr[12].CounterNumArr[51] = 0;
		VIPInfoArr[12].TDNumArr[0] = 0;
		VIPInfoArr[12].TDNumArr[1] = 0;
		VIPInfoArr[12].TDNumArr[2] = 0;
		VIPInfoArr[12].TDNumArr[9] = 0;
		VIPInfoArr[12].TDNumArr[10] = 0;
		VIPInfoArr[12].BuyCounterNumArr[0] = 0;
		VIPInfoArr[12].BuyCounterNumArr[1] = 0;
		VIPInfoArr[12].BuyCounterNumArr[51] = 13;
		VIPInfoArr[12].BuyTDNumArr[0] = 4;
		VIPInfoArr[12].BuyTDNumArr[1] = 4;
		VIPInfoArr[12].BuyTDNumArr[2] = 4;
		VIPInfoArr[12].BuyTDNumArr[9] = 4;
		VIPInfoArr[12].BuyTDNumArr[10] = 4;
		
		VIPInfoArr[13].Gold = 40000;
		VIPInfoArr[13].CounterNumArr[0] = 0;
		VIPInfoArr[13].CounterNumArr[1] = 0;
		VIPInfoArr[13].CounterNumArr[51] = 0;
		VIPInfoArr[13].TDNumArr[0] = 0;
		VIPInfoArr[13].TDNumArr[1] = 0;
		VIPInfoArr[13].TDNumArr[2] = 0;
		VIPInfoArr[13].TDNumArr[9] = 0;
		VIPInfoArr[13].TDNumArr[10] = 0;
		VIPInfoArr[13].BuyCounterNumArr[0] = 0;
		VIPInfoArr[13].BuyCounterNumArr[1] = 0;
		VIPInfoArr[13].BuyCounterNumArr[51] = 14;
		VIPInfoArr[13].BuyTDNumArr[0] = 4;
		VIPInfoArr[13].BuyTDNumArr[1] = 4;
		VIPInfoArr[13].BuyTDNumArr[2] = 4;
		VIPInfoArr[13].BuyTDNumArr[9] = 4;
		VIPInfoArr[13].BuyTDNumArr[10] = 4;
		
		VIPInfoArr[14].Gold = 80000;
		VIPInfoArr[14].CounterNumArr[0] = 0;
		VIPInfoArr[14].CounterNumArr[1] = 0;
		VIPInfoArr[14].CounterNumArr[51] = 0;
		VIPInfoArr[14].TDNumArr[0] = 0;
		VIPInfoArr[14].TDNumArr[1] = 0;
		VIPInfoArr[14].TDNumArr[2] = 0;
		VIPInfoArr[14].TDNumArr[9] = 0;
		VIPInfoArr[14].TDNumArr[10] = 0;
		VIPInfoArr[14].BuyCounterNumArr[0] = 0;
		VIPInfoArr[14].BuyCounterNumArr[1] = 0;
		VIPInfoArr[14].BuyCounterNumArr[51] = 15;
		VIPInfoArr[14].BuyTDNumArr[0] = 4;
		VIPInfoArr[14].BuyTDNumArr[1] = 4;
		VIPInfoArr[14].BuyTDNumArr[2] = 4;
		VIPInfoArr[14].BuyTDNumArr[9] = 4;
		VIPInfoArr[14].BuyTDNumArr[10] = 4;
		
		VIPInfoArr[15].Gold = 150000;
		VIPInfoArr[15].CounterNumArr[0] = 0;
		VIPInfoArr[15].CounterNumArr[1] = 0;
		VIPInfoArr[15].CounterNumArr[51] = 0;
		VIPInfoArr[15].TDNumArr[0] = 0;
		VIPInfoArr[15].TDNumArr[1] = 0;
		VIPInfoArr[15].TDNumArr[2] = 0;
		VIPInfoArr[15].TDNumArr[9] = 0;
		VIPInfoArr[15].TDNumArr[10] = 0;
		VIPInfoArr[15].BuyCounterNumArr[0] = 0;
		VIPInfoArr[15].BuyCounterNumArr[1] = 0;
		VIPInfoArr[15].BuyCounterNumArr[51] = 16;
		VIPInfoArr[15].BuyTDNumArr[0] = 5;
		VIPInfoArr[15].BuyTDNumArr[1] = 5;
		VIPInfoArr[15].BuyTDNumArr[2] = 5;
		VIPInfoArr[15].BuyTDNumArr[9] = 5;
		VIPInfoArr[15].BuyTDNumArr[10] = 5;
	}
}

[System.Serializable]
public class PlayerDataInfo : MonoBehaviour
{
	/// <summary>
	/// NonSerialized fields are not saved by Unity, so they keep their initialisers or get filled
	/// in code. CountCardLevel reads CardLevelUpExpArr as [star, level].
	/// </summary>
	[System.NonSerialized]
	public int[] LevelUpExpArr;
	[System.NonSerialized]
	public int MaxLevelNum = 101;//may have levels 1~101
	[System.NonSerialized]
	public int[] LevelUpActionArr;
	[System.NonSerialized]
	public int[,] CardLevelUpExpArr;
	[System.NonSerialized]
	public int MaxStarLevelNum = 7;
	[System.NonSerialized]
	public int[] LeadershipLevelArr;
	[System.NonSerialized]
	public int[] LeadershipVipArr;
	[System.NonSerialized]
	public int[] CardStarLeadershipArr;
	/// <summary>
	/// Unity serializes this public field, so an inspector value overrides this default.
	/// </summary>
	public bool LeadershipLimit = true;
	[System.NonSerialized]
	public int MaxOutLeadershipNum = 4;
	[System.NonSerialized]
	public int[] OutLeadershipArr;
	[System.NonSerialized]
	public int[] OutLeadershipGetArr;
	[System.NonSerialized]
	public int[] StageScoreArr;
	[System.NonSerialized]
	public string[] StageContentArr;
	[System.NonSerialized]
	public int MaxStageNum = 45;
	[System.NonSerialized]
	public int StageBaseScore = 1000;
	/// <summary>
	/// Optional assets; when either is assigned, StartInfo loads from it instead of using the
	/// built-in defaults.
	/// </summary>
	public TextAsset AllTextInfoText;
	public InfoText TextCInner;
	public TextAsset PlayerInfoText;
	public PlayerDataInfoInner CInner;
	public bool Inited;

	/// <summary>
	/// Searches the threshold row for star, where CardLevelUpExpArr[star, n] is the experience
	/// needed for level n. It returns the level whose band [row[n], row[n+1]) holds exp. The search
	/// starts at band sLv, or at level 1 when sLv is 2 or less, and ends at cap x, which is mLv + 1
	/// when mLv is below MaxLevelNum. Example: row 0, 10, 30, 60 at levels 1 to 4 and exp 35. Steps
	/// a=2 and a=3 fail, a=4 matches 30 &lt;= 35 &lt; 60, i becomes 4, and 3 is returned.
	/// </summary>
	public virtual int CountCardLevel (int sLv, int star, int exp, int mLv)
	{
		int x = MaxLevelNum;
		int s = 2;
		// A start level above 2 resumes the scan at band sLv and skips lower thresholds, so an exp
		// below row[sLv] matches no step.
		if (s < sLv) s = sLv + 1;
		// The loop reads index x, so the row needs at least x + 1 entries, which is 102 with the
		// default cap.
		if (x > mLv)
			x = mLv + 1;
		int i = 1;
		int b2 = 0;
		int b1 = 0;
		int a = 0;
		for (a = s; a <= x; a++) {
			b2 = CardLevelUpExpArr [star, a];
			b1 = CardLevelUpExpArr [star, a - 1];
			i = a;
			if (b2 > exp && exp >= b1) {
				break;
			}
		}
		// Turns the upper bound of the matched band into its level. With no match the loop leaves
		// i at x, giving x - 1. That is mLv when mLv is below MaxLevelNum, so experience past the
		// last threshold yields the cap. When s exceeds x the loop never runs and 0 is returned.
		i--;
		return i;
	}

	/// <summary>
	/// Makes sure CInner exists, then passes it with this component to SetData with usexml false;
	/// fresh clears CInner.Inited before that call. TextCInner is filled from InfoText.GetInfo()
	/// when it is null. The outer Inited checks only wrap the null checks, so a field is created
	/// only when it is null.
	/// </summary>
	public virtual PlayerDataInfoInner GetInner (bool fresh)
	{
		if (CInner == null || !CInner.Inited)
			if (CInner == null)
				CInner = new PlayerDataInfoInner ();
		if (fresh)
			CInner.Inited = false;
		CInner.SetData (false, this);
		if (TextCInner == null || !TextCInner.Inited)
			if (TextCInner == null)
				TextCInner = InfoText.GetInfo ();
		return CInner;
	}

	public virtual PlayerDataInfoInner GetInnerCons ()
	{
		return new PlayerDataInfoInner ();
	}

	/// <summary>
	/// Runs once per component. Inited is set before any loading, so a repeated call returns even
	/// if loading throws partway. A scene object named Tools is required: otherwise GameObject.Find
	/// returns null and calling GetComponent on it throws.
	/// </summary>
	public virtual void StartInfo ()
	{
		if (Inited)
			return;
		Inited = true;
		DataSerializer te = GameObject.Find ("Tools").GetComponent (typeof(DataSerializer)) as DataSerializer;
		// With a player asset, CInner is replaced by data deserialised into a fresh
		// PlayerDataInfoInner, then passed on with usexml true. Without a DataSerializer on Tools,
		// the existing CInner is used as it is.
		if (PlayerInfoText) {
			if (te)
				CInner = te.InfoLoad (PlayerInfoText, GetInnerCons ()) as PlayerDataInfoInner;
			CInner.SetData (true, this);
		} else
			GetInner (false);
		// Text data goes to the shared InfoText.Inst. Only GetInner fills TextCInner, so on the
		// player-asset path with no text asset assigned, Inst is set only if TextCInner already
		// holds a value.
		if (AllTextInfoText) {
			if (te)
				InfoText.Inst = te.InfoLoad (AllTextInfoText, InfoText.GetInfo ()) as InfoText;
		} else if (TextCInner != null)
			InfoText.Inst = TextCInner;
	}

	public virtual void Main ()
	{
	}
}

[System.Serializable]
public class RightInfo
{
	public int ID;
	public string TypeName;
	public string Content;
	public int TypeID;
	public bool SubType;
	public UnityScript.Lang.Array SubIDArr;
	public int Level;
	public int Vip;

	/// <summary>
	/// Uses -1 as the unset ID and TypeID and starts at Level 1; SubType stays false and Vip stays
	/// 0 until set.
	/// </summary>
	public RightInfo ()
	{
		ID = -1;
		TypeName = string.Empty;
		Content = string.Empty;
		TypeID = -1;
		SubIDArr = new UnityScript.Lang.Array ();
		Level = 1;
	}

	/// <summary>
	/// Any sub-ID marks the entry as sub-typed. A duplicate is appended again, not ignored.
	/// </summary>
	public virtual void AddSub (int id)
	{
		SubType = true;
		SubIDArr.push (id);
	}

	/// <summary>
	/// Scans SubIDArr in order and returns false when it is empty. Each element is cast to int,
	/// which throws InvalidCastException for an element that is not a boxed int; AddSub only stores
	/// ints. Because id is typed object, the comparison goes through the Boo runtime equality
	/// operator rather than reference equality.
	/// </summary>
	public virtual bool CheckID (object id)
	{
		int i = 0;
		int count = SubIDArr.length;
		for (i = 0; i < count; i++) {
			int subId = (int)SubIDArr[i];
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (subId, id))
				return true;
		}
		return false;
	}
}
