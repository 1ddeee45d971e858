/*
 * Builds a fixed-size table of right entries and indexes each entry's slot number by its TypeName
 * into a RightDataInfo. SetData(bool, cinfo) either rebuilds that index from the existing array,
 * or first allocates the array and fills it with hardcoded entries. It then hands the array and
 * its size to cinfo. Entries with a negative TypeID stay out of the index.
 */
using UnityEngine;
using UnityScript.Lang;
[System.Serializable]
public class RightDataInfoInner
{
	/// <summary>
	/// Slot count. CreateDataDict reads slots 0 to MaxRightInfoNum-1, so RightInfoArr must hold at
	/// least this many entries, and the hardcoded slots up to 71 need a value above 71.
	/// </summary>
	public int MaxRightInfoNum = 100;
	public RightInfo[] RightInfoArr;
	public virtual void SetData (bool usexml, RightDataInfo cinfo)
	{
		// When usexml or Inited is set, RightInfoArr is assumed to be filled already, so only the
		// index is rebuilt.
		if (usexml || Inited) {
			CreateDataDict (cinfo);
		} else {
			InitRightDataInfo (cinfo);
		}
		cinfo.MaxRightInfoNum = MaxRightInfoNum;
		// Array assignment copies the reference, so cinfo and this object share one array.
		cinfo.RightInfoArr = RightInfoArr;
	}
	public virtual void CreateDataDict (RightDataInfo cinfo)
	{		
		int i = 0;
		// Clearing first lets a repeated call rebuild the index instead of appending duplicate
		// slot numbers.
		cinfo.RightTypeDict.Clear ();
		for (i = 0; i < MaxRightInfoNum; i++) {
			if (RightInfoArr [i].TypeID < 0) {
				continue;
			}
			Array tarr = null;
			string typestr = RightInfoArr [i].TypeName;
			// Slots are visited in ascending order, so the list for "Story" ends up as 21, 23, 24,
			// 25, 26, 27, 28, 29.
			if (!cinfo.RightTypeDict.ContainsKey (typestr)) {
				tarr = new Array ();
				tarr.push (i);
				cinfo.RightTypeDict.Add (typestr, tarr);
			} else {
				tarr = cinfo.RightTypeDict [typestr];
				tarr.push (i);
			}
		}
	}
	public bool Inited;
	public virtual void InitRightDataInfo (RightDataInfo cinfo)
	{		
		int i = 0;
		// Each slot gets its own RightInfo so that the indexed writes in SetData() find an object.
		// Slots that SetData() doesn't touch keep RightInfo's defaults.
		RightInfoArr = new RightInfo[MaxRightInfoNum];
		for (i = 0; i < MaxRightInfoNum; i++)
			RightInfoArr [i] = new RightInfo ();
		// This must run before CreateDataDict, or the index would be built from unfilled entries.
		SetData ();
		CreateDataDict (cinfo);
	}
	public virtual void SetData ()
	{
 // Each entry is stored at the slot equal to its TypeID, with its required Level, Vip 0 and zero
 // or more AddSub values.
 RightInfoArr[11].TypeName = "ChangePosCard";  RightInfoArr[11].Content = "等级10开放后排"; RightInfoArr[11].TypeID = 11; RightInfoArr[11].AddSub(4); RightInfoArr[11].AddSub(5); RightInfoArr[11].AddSub(6); RightInfoArr[11].Level = 10; RightInfoArr[11].Vip = 0; RightInfoArr[21].TypeName = "Story";  RightInfoArr[21].Content = "等级10开放精英副本"; RightInfoArr[21].TypeID = 21; RightInfoArr[21].AddSub(-2); RightInfoArr[21].Level = 10; RightInfoArr[21].Vip = 0; RightInfoArr[23].TypeName = "Story";  RightInfoArr[23].Content = "等级15开放镇妖塔"; RightInfoArr[23].TypeID = 23; RightInfoArr[23].AddSub(0); RightInfoArr[23].Level = 15; RightInfoArr[23].Vip = 0; RightInfoArr[24].TypeName = "Story";  RightInfoArr[24].Content = "等级10开放坐地收钱"; RightInfoArr[24].TypeID = 24; RightInfoArr[24].AddSub(3); RightInfoArr[24].AddSub(4); RightInfoArr[24].AddSub(5); RightInfoArr[24].Level = 10; RightInfoArr[24].Vip = 0; RightInfoArr[25].TypeName = "Story";  RightInfoArr[25].Content = "等级10开放寻灵炼化"; RightInfoArr[25].TypeID = 25; RightInfoArr[25].AddSub(6); RightInfoArr[25].AddSub(7); RightInfoArr[25].AddSub(8); RightInfoArr[25].Level = 10; RightInfoArr[25].Vip = 0; RightInfoArr[26].TypeName = "Story";  RightInfoArr[26].Content = "等级25开放汉子的证明"; RightInfoArr[26].TypeID = 26; RightInfoArr[26].AddSub(1); RightInfoArr[26].Level = 25; RightInfoArr[26].Vip = 0; RightInfoArr[27].TypeName = "Story";  RightInfoArr[27].Content = "等级28开放神兵吃货"; RightInfoArr[27].TypeID = 27; RightInfoArr[27].AddSub(2); RightInfoArr[27].Level = 28; RightInfoArr[27].Vip = 0; RightInfoArr[28].TypeName = "Story";  RightInfoArr[28].Content = "等级32开放敢死队"; RightInfoArr[28].TypeID = 28; RightInfoArr[28].AddSub(9); RightInfoArr[28].Level = 32; RightInfoArr[28].Vip = 0; RightInfoArr[29].TypeName = "Story";  RightInfoArr[29].Content = "等级35开放误伤人质"; RightInfoArr[29].TypeID = 29; RightInfoArr[29].AddSub(10); RightInfoArr[29].Level = 35; RightInfoArr[29].Vip = 0; RightInfoArr[51].TypeName = "QualityUpCard";  RightInfoArr[51].Content = "等级3开放卡牌强化"; RightInfoArr[51].TypeID = 51; RightInfoArr[51].Level = 3; RightInfoArr[51].Vip = 0; RightInfoArr[52].TypeName = "RebornCard";  RightInfoArr[52].Content = "等级18开放卡牌进阶"; RightInfoArr[52].TypeID = 52; RightInfoArr[52].Level = 18; RightInfoArr[52].Vip = 0; RightInfoArr[53].TypeName = "SkillUpCard";  RightInfoArr[53].Content = "等级15开放奥义修炼"; RightInfoArr[53].TypeID = 53; RightInfoArr[53].Level = 15; RightInfoArr[53].Vip = 0; RightInfoArr[54].TypeName = "LevelUpSkill";  RightInfoArr[54].Content = "等级21开放技能增强"; RightInfoArr[54].TypeID = 54; RightInfoArr[54].Level = 21; RightInfoArr[54].Vip = 0; RightInfoArr[71].TypeName = "Battle";  RightInfoArr[71].Content = "等级17开放竞技场"; RightInfoArr[71].TypeID = 71; RightInfoArr[71].AddSub(4); RightInfoArr[71].Level = 17; RightInfoArr[71].Vip = 0; 
	}
}
