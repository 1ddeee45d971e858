/*
 * Builds the story map data (areas, stages, maps, sigils and formulas) and copies it, with lookup
 * lists, onto a StoryMapSet. SetData picks the path: on the first call without xml, InitMap builds
 * everything from code through SetMap and the ten StoryInfoNN.SetMap calls, keeps only maps whose
 * MaxID is above 0, and stores them in SaveMapContentArr. On the xml path, and on every call once
 * Inited is true, CreateDataDict rebuilds the map dictionary and the per-area and per-stage ID
 * lists from the arrays already held in the fields. SetData then copies the arrays and limits onto
 * the StoryMapSet. CreateFormulaArr runs last and splits formula slots into two lists sorted by
 * the StoryMapSet's comparer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Unity serializes the public fields of a Serializable class, so the public arrays, limits and
/// Inited are the state that can persist; the private MapContentArr is scratch space.
/// </summary>
[Serializable]
public class StoryDataInfoInner
{
	/// <summary>
	/// One entry per area, indexed by area ID; InitMap sizes it to MaxAreaNum and sets each ID to
	/// its index.
	/// </summary>
	public AreaContent[] AreaContentArr;

	public int MaxAreaNum;

	/// <summary>
	/// Holds only maps that have content (MaxID above 0) and is rebuilt at the end of InitMap.
	/// CreateDataDict reads it, so it must be non-null before that runs.
	/// </summary>
	public MapContent[] SaveMapContentArr;

	/// <summary>
	/// Stages indexed by ID. CreateDataDict sorts a stage into StageArr01, 02 or 03 only when its
	/// TypeID is -1, -2 or -3.
	/// </summary>
	public AreaContent[] StageContentArr;

	public int MaxStageNum;

	/// <summary>
	/// Filled with MaxMapNum blank maps inside InitMap and set back to null before InitMap returns.
	/// </summary>
	private MapContent[] MapContentArr;

	public int MaxNodeNum;

	public int MaxMapNum;

	public int MaxFormulaNum;

	/// <summary>
	/// Indexed by slot. CreateFormulaArr reads slots from 100 up to MaxFormulaNum - 1 and counts a
	/// slot only when its ID is 0 or more.
	/// </summary>
	public MapFormula[] FormulaArr;

	public int MaxSigilNum;

	public SigilData[] SigilArr;

	/// <summary>
	/// Set after the first InitMap. From then on SetData only rebuilds lookups from the stored
	/// arrays, so the built-in tables are built once per instance.
	/// </summary>
	public bool Inited;

	/// <summary>
	/// InitMap sizes its arrays from these limits. SetMap writes stage index 104, formula index
	/// 158, sigil index 15 and area index 5, so each limit must stay above those.
	/// </summary>
	public StoryDataInfoInner()
	{
		MaxAreaNum = 6;
		MaxStageNum = 200;
		MaxNodeNum = 10;
		MaxMapNum = 6000;
		MaxFormulaNum = 200;
		MaxSigilNum = 20;
	}

	/// <summary>
	/// Either path leaves the map dictionary and lookup lists rebuilt on cinfo, and then the shared
	/// fields are copied. CreateFormulaArr has to come after the copy because it rebuilds cinfo's
	/// formula lists from this instance's FormulaArr.
	/// </summary>
	public virtual void SetData(bool usexml, StoryMapSet cinfo)
	{
		// On this path the fields must already hold data, loaded from xml or from an earlier
		// InitMap. CreateDataDict reads SaveMapContentArr.Length and StageContentArr.Length
		// without a null check.
		if (usexml || Inited)
		{
			cinfo.MapDataDict = CreateDataDict(cinfo, cinfo.MapDataDict);
		}
		else
		{
			// InitMap clears the dictionary passed in, refills it and also fills AreaMapNumArr on
			// cinfo, sorted.
			cinfo.MapDataDict = InitMap(cinfo.MapDataDict, cinfo);
			Inited = true;
			// InitMap builds no stage lists (StageArr01-03, StageMapNumArr01-03): they come from
			// the saved maps, as on the xml path; the area lists stay InitMap's, sorted by level.
			global::UnityScript.Lang.Array areaMapNumArr = cinfo.AreaMapNumArr;
			cinfo.MapDataDict = CreateDataDict(cinfo, cinfo.MapDataDict);
			cinfo.AreaMapNumArr = areaMapNumArr;
		}
		// These assignments run on both paths, so cinfo always ends up pointing at this instance's
		// current arrays and limits.
		cinfo.AreaContentArr = AreaContentArr;
		cinfo.MaxAreaNum = MaxAreaNum;
		cinfo.StageContentArr = StageContentArr;
		cinfo.MaxStageNum = MaxStageNum;
		cinfo.MaxNodeNum = MaxNodeNum;
		cinfo.MaxMapNum = MaxMapNum;
		cinfo.MaxSigilNum = MaxSigilNum;
		cinfo.SigilArr = SigilArr;
		cinfo.FormulaArr = FormulaArr;
		CreateFormulaArr(cinfo);
	}

	/// <summary>
	/// Rebuilds two lists of formula slot indices. Slots 100-149 go to FormulaType01Arr and slots
	/// 150 and above go to FormulaType02Arr, and any slot whose ID is below 0 is skipped. With
	/// SetMap's data, slots 100-123 (24 entries) and 150-158 (9 entries) have IDs set. Any other
	/// slot enters a list only if its ID is 0 or more.
	/// </summary>
	public virtual void CreateFormulaArr(StoryMapSet cinfo)
	{
		int slot = 0;
		cinfo.FormulaType01Arr = new global::UnityScript.Lang.Array();
		cinfo.FormulaType02Arr = new global::UnityScript.Lang.Array();
		// Slots below 100 are never listed. MaxFormulaNum must not exceed FormulaArr.Length, or
		// indexing FormulaArr[slot] goes out of range.
		slot = 100;
		while (slot < MaxFormulaNum)
		{
			// The slot >= 100 check is always true here, because the loop starts at 100.
			if (slot >= 100 && slot < 150 && FormulaArr[slot].ID >= 0)
			{
				cinfo.FormulaType01Arr.push(slot);
			}
			if (slot >= 150 && FormulaArr[slot].ID >= 0)
			{
				cinfo.FormulaType02Arr.push(slot);
			}
			slot++;
		}
		// The lists hold slot numbers as objects, so the lambda casts them to int before passing
		// them to cinfo.CompFormulaByLevel, which decides the order.
		cinfo.FormulaType01Arr.sort(new global::UnityScript.Lang.Array.Comparison((lhs, rhs) => cinfo.CompFormulaByLevel((int)lhs, (int)rhs)));
		cinfo.FormulaType02Arr.sort(new global::UnityScript.Lang.Array.Comparison((lhs, rhs) => cinfo.CompFormulaByLevel((int)lhs, (int)rhs)));
	}

	/// <summary>
	/// Clears the passed dictionary and refills it from SaveMapContentArr, keyed by each map's ID,
	/// then returns the same instance. A duplicate map ID makes Dictionary.Add throw. AreaID and
	/// StageID are only checked for being 0 or more, so they must stay below MaxAreaNum and
	/// MaxStageNum to index the lists built here.
	/// </summary>
	public virtual Dictionary<int, MapContent> CreateDataDict(StoryMapSet cinfo, Dictionary<int, MapContent> MapDataDict)
	{
		int num = 0;
		int count = SaveMapContentArr.Length;
		MapDataDict.Clear();
		// Each slot gets its own empty Array so the push calls below have a target. Without this
		// the cast and push would fail on an empty slot.
		cinfo.AreaMapNumArr = new global::UnityScript.Lang.Array(MaxAreaNum);
		num = 0;
		while (num < MaxAreaNum)
		{
			cinfo.AreaMapNumArr[num] = new global::UnityScript.Lang.Array();
			num++;
		}
		// Three parallel sets of MaxStageNum lists, one set for each map TypeID -1, -2 and -3,
		// each indexed by stage ID.
		cinfo.StageMapNumArr01 = new global::UnityScript.Lang.Array(MaxStageNum);
		cinfo.StageMapNumArr02 = new global::UnityScript.Lang.Array(MaxStageNum);
		cinfo.StageMapNumArr03 = new global::UnityScript.Lang.Array(MaxStageNum);
		num = 0;
		while (num < MaxStageNum)
		{
			cinfo.StageMapNumArr01[num] = new global::UnityScript.Lang.Array();
			cinfo.StageMapNumArr02[num] = new global::UnityScript.Lang.Array();
			cinfo.StageMapNumArr03[num] = new global::UnityScript.Lang.Array();
			num++;
		}
		num = 0;
		while (num < count)
		{
			// Example: a saved map with ID 42, AreaID 1, StageID 3 and TypeID -2 lands in the
			// dictionary under 42, in AreaMapNumArr[1] and in StageMapNumArr02[3]. With TypeID 0
			// it would join no stage list.
			int mapID = SaveMapContentArr[num].ID;
			int areaID = SaveMapContentArr[num].AreaID;
			int stageID = SaveMapContentArr[num].StageID;
			MapDataDict.Add(mapID, SaveMapContentArr[num]);
			// A negative AreaID keeps the map in the dictionary but out of every area list. The
			// same holds for StageID below.
			if (areaID >= 0)
			{
				((global::UnityScript.Lang.Array)cinfo.AreaMapNumArr[areaID]).push(mapID);
			}
			if (stageID >= 0)
			{
				if (SaveMapContentArr[num].TypeID == -1)
				{
					((global::UnityScript.Lang.Array)cinfo.StageMapNumArr01[stageID]).push(mapID);
				}
				if (SaveMapContentArr[num].TypeID == -2)
				{
					((global::UnityScript.Lang.Array)cinfo.StageMapNumArr02[stageID]).push(mapID);
				}
				if (SaveMapContentArr[num].TypeID == -3)
				{
					((global::UnityScript.Lang.Array)cinfo.StageMapNumArr03[stageID]).push(mapID);
				}
			}
			num++;
		}
		// Unlike the map lists, these stage lists hold the AreaContent objects themselves, in
		// StageContentArr order.
		cinfo.StageArr01 = new global::UnityScript.Lang.Array();
		cinfo.StageArr02 = new global::UnityScript.Lang.Array();
		cinfo.StageArr03 = new global::UnityScript.Lang.Array();
		// count is reused: it now counts stages, not saved maps.
		count = StageContentArr.Length;
		num = 0;
		while (num < count)
		{
			AreaContent areaContent = StageContentArr[num];
			// TypeIDs outside -3 to -1 are skipped. The three checks below then match exactly one
			// list.
			if (areaContent.TypeID >= 0 || areaContent.TypeID < -3)
			{
				num++;
				continue;
			}
			if (areaContent.TypeID == -1)
			{
				cinfo.StageArr01.push(areaContent);
			}
			if (areaContent.TypeID == -2)
			{
				cinfo.StageArr02.push(areaContent);
			}
			if (areaContent.TypeID == -3)
			{
				cinfo.StageArr03.push(areaContent);
			}
			num++;
		}
		return MapDataDict;
	}

	/// <summary>
	/// Builds all the data from code. It allocates default formulas, sigils, areas, stages and
	/// MaxMapNum blank maps, lets SetMap and the StoryInfoNN setters fill them, and drops maps
	/// still at MaxID 0. It keys the remaining maps by slot index, groups them by area, copies them
	/// into SaveMapContentArr and attaches sigil pictures from cinfo.
	/// </summary>
	public virtual Dictionary<int, MapContent> InitMap(Dictionary<int, MapContent> MapDataDict, StoryMapSet cinfo)
	{
		int num = 0;
		int node = 0;
		MapDataDict.Clear();
		// Every slot gets an object, so SetMap and the StoryInfo setters can write fields without
		// null checks.
		FormulaArr = new MapFormula[MaxFormulaNum];
		num = 0;
		while (num < MaxFormulaNum)
		{
			FormulaArr[num] = new MapFormula();
			num++;
		}
		SigilArr = new SigilData[MaxSigilNum];
		num = 0;
		while (num < MaxSigilNum)
		{
			SigilArr[num] = new SigilData();
			num++;
		}
		// Areas and stages start with empty text and ID equal to their index. SetMap overwrites
		// only the entries it names.
		AreaContentArr = new AreaContent[MaxAreaNum];
		num = 0;
		while (num < MaxAreaNum)
		{
			AreaContentArr[num] = new AreaContent();
			AreaContentArr[num].ID = num;
			AreaContentArr[num].Name = string.Empty;
			AreaContentArr[num].PicID = -1;
			AreaContentArr[num].Describe = string.Empty;
			num++;
		}
		StageContentArr = new AreaContent[MaxStageNum];
		num = 0;
		while (num < MaxStageNum)
		{
			StageContentArr[num] = new AreaContent();
			StageContentArr[num].ID = num;
			StageContentArr[num].Name = string.Empty;
			StageContentArr[num].PicID = -1;
			StageContentArr[num].Describe = string.Empty;
			num++;
		}
		// With the default limits this allocates 6000 maps times 10 nodes, which is 60,000
		// NodeContent objects. Most are dropped below when their map keeps MaxID 0.
		MapContentArr = new MapContent[MaxMapNum];
		num = 0;
		while (num < MaxMapNum)
		{
			MapContentArr[num] = new MapContent();
			MapContentArr[num].ID = num;
			MapContentArr[num].Name = string.Empty;
			MapContentArr[num].Level = 1;
			MapContentArr[num].Describe = string.Empty;
			MapContentArr[num].Position = string.Empty;
			MapContentArr[num].PicID = -1;
			MapContentArr[num].BossID = -1;
			MapContentArr[num].Size = new Vector2(5000f, 5000f);
			// MaxID 0 is the mark of an unused map. Any map that no setter raises above 0 is
			// removed in the filtering loop below.
			MapContentArr[num].MaxID = 0;
			MapContentArr[num].NodeContentArr = new NodeContent[MaxNodeNum];
			node = 0;
			while (node < MaxNodeNum)
			{
				MapContentArr[num].NodeContentArr[node] = new NodeContent();
				MapContentArr[num].NodeContentArr[node].ID = node;
				MapContentArr[num].NodeContentArr[node].Name = string.Empty;
				MapContentArr[num].NodeContentArr[node].Describe = string.Empty;
				MapContentArr[num].NodeContentArr[node].Pos = new Vector2(0f, 0f);
				MapContentArr[num].NodeContentArr[node].PicID = -1;
				MapContentArr[num].NodeContentArr[node].BossID = -1;
				MapContentArr[num].NodeContentArr[node].ScreenRect = new Rect(0f, 0f, 100f, 100f);
				MapContentArr[num].NodeContentArr[node].UseScreen = false;
				node++;
			}
			num++;
		}
		// SetMap runs first, so the StoryInfo setters that follow receive the same array objects
		// and can overwrite what it wrote.
		SetMap();
		// All ten setters get the same array references, so any element they set lands directly in
		// this instance's fields.
		StoryInfo01.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo02.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo03.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo04.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo05.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo06.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo07.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo08.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo09.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		StoryInfo10.SetMap(AreaContentArr, SaveMapContentArr, MapContentArr, FormulaArr, SigilArr);
		// The area lists are rebuilt empty here because the filtering loop below pushes surviving
		// map slots into them.
		cinfo.AreaMapNumArr = new global::UnityScript.Lang.Array(MaxAreaNum);
		num = 0;
		while (num < MaxAreaNum)
		{
			cinfo.AreaMapNumArr[num] = new global::UnityScript.Lang.Array();
			num++;
		}
		num = 0;
		while (num < MaxMapNum)
		{
			// Example: slot 37 with MaxID 3 and AreaID 2 is kept under key 37 and pushed onto
			// AreaMapNumArr[2]. With AreaID -1 or 6 it goes into the dictionary only. With MaxID 0
			// the slot is nulled.
			if (MapContentArr[num].MaxID <= 0)
			{
				MapContentArr[num] = null;
			}
			else
			{
				// FreshData is called only on maps that are kept.
				MapContentArr[num].FreshData();
				int areaID = MapContentArr[num].AreaID;
				if (areaID > -1 && areaID < MaxAreaNum)
				{
					((global::UnityScript.Lang.Array)cinfo.AreaMapNumArr[areaID]).push(num);
				}
				MapDataDict.Add(num, MapContentArr[num]);
			}
			num++;
		}
		// The survivors are now referenced by the dictionary, so the scratch array with its
		// dropped slots is released.
		MapContentArr = null;
		num = 0;
		while (num < MaxAreaNum)
		{
			global::UnityScript.Lang.Array areaMaps = (global::UnityScript.Lang.Array)cinfo.AreaMapNumArr[num];
			// Each area list is sorted with cinfo.CompMapLevel, which receives the stored slot
			// numbers.
			areaMaps.sort(new global::UnityScript.Lang.Array.Comparison(cinfo.CompMapLevel));
			cinfo.AreaMapNumArr[num] = areaMaps;
			num++;
		}
		MapContentArr = null;
		// The array is sized to exactly the number of surviving maps. Its order follows the
		// dictionary's enumeration, which Dictionary does not define as sorted.
		SaveMapContentArr = new MapContent[MapDataDict.Count];
		int saveIndex = 0;
		// Walks the dictionary through the UnityScript runtime enumerator and copies each value
		// into the next array slot.
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(MapDataDict);
		while (enumerator.MoveNext())
		{
			KeyValuePair<int, MapContent> item = (KeyValuePair<int, MapContent>)enumerator.Current;
			SaveMapContentArr[saveIndex] = item.Value;
			UnityRuntimeServices.Update(enumerator, item);
			saveIndex++;
		}
		num = 0;
		while (num < MaxSigilNum)
		{
			// ID and TypeID index separate picture arrays. An index at or beyond an array's length
			// leaves that picture field unchanged. For example, sigil 3 gets SigilPicArr[3] only
			// if that array has at least 4 entries.
			if (SigilArr[num].ID >= 0)
			{
				if (cinfo.SigilPicArr.Length > SigilArr[num].ID)
				{
					SigilArr[num].Pic = cinfo.SigilPicArr[SigilArr[num].ID];
				}
				if (cinfo.SigilBigPicArr.Length > SigilArr[num].ID)
				{
					SigilArr[num].BigPic = cinfo.SigilBigPicArr[SigilArr[num].ID];
				}
			}
			// TypeID is checked independently of ID. SetMap gives TypeIDs 0-4 only to sigils 0-4,
			// while sigils 0-15 get IDs.
			if (SigilArr[num].TypeID >= 0)
			{
				if (cinfo.SigilTypePicArr.Length > SigilArr[num].TypeID)
				{
					SigilArr[num].TypePic = cinfo.SigilTypePicArr[SigilArr[num].TypeID];
				}
				if (cinfo.SigilTypeBigPicArr.Length > SigilArr[num].TypeID)
				{
					SigilArr[num].TypeBigPic = cinfo.SigilTypeBigPicArr[SigilArr[num].TypeID];
				}
			}
			num++;
		}
		return MapDataDict;
	}

	/// <summary>
	/// Writes the built-in content into the arrays InitMap has just allocated. It fills stages 0-19
	/// (TypeID -1) and 100-104 (TypeID -2), areas 0-5, sigils 0-15 with type text on 0-4, and
	/// formulas 100-123 and 150-158. It must run after those arrays exist.
	/// </summary>
	public virtual void SetMap()
	{
		// ObjID cycles 0, 1, 2, 3 through the stages, and Pos.x follows it: 37, -114, 65 and -47
		// in the same order.
		StageContentArr[0].Name = "北京深情";
		StageContentArr[0].ObjID = 0;
		StageContentArr[0].PicID = 0;
		StageContentArr[0].Pos = new Vector3(37f, 23f, 0f);
		StageContentArr[0].TypeID = -1;
		StageContentArr[0].Describe = "帝都的开场位置 1";
		StageContentArr[1].Name = "北京友情";
		StageContentArr[1].ObjID = 1;
		StageContentArr[1].PicID = 1;
		StageContentArr[1].Pos = new Vector3(-114f, 23f, 0f);
		StageContentArr[1].TypeID = -1;
		StageContentArr[1].Describe = "帝都的开场位置 2";
		StageContentArr[2].Name = "北京爱情";
		StageContentArr[2].ObjID = 2;
		StageContentArr[2].PicID = 0;
		StageContentArr[2].Pos = new Vector3(65f, 23f, 0f);
		StageContentArr[2].TypeID = -1;
		StageContentArr[2].Describe = "帝都的开场位置 3";
		StageContentArr[3].Name = "上海深情";
		StageContentArr[3].ObjID = 3;
		StageContentArr[3].PicID = 2;
		StageContentArr[3].Pos = new Vector3(-47f, 23f, 0f);
		StageContentArr[3].TypeID = -1;
		StageContentArr[3].Describe = "帝都的开场位置 4";
		StageContentArr[4].Name = "上海友情";
		StageContentArr[4].ObjID = 0;
		StageContentArr[4].PicID = 3;
		StageContentArr[4].Pos = new Vector3(37f, 23f, 0f);
		StageContentArr[4].TypeID = -1;
		StageContentArr[4].Describe = "帝都的开场位置 5";
		StageContentArr[5].Name = "上海爱情";
		StageContentArr[5].ObjID = 1;
		StageContentArr[5].PicID = 2;
		StageContentArr[5].Pos = new Vector3(-114f, 23f, 0f);
		StageContentArr[5].TypeID = -1;
		StageContentArr[5].Describe = "帝都的开场位置 5";
		StageContentArr[6].Name = "广州三角洲上";
		StageContentArr[6].ObjID = 2;
		StageContentArr[6].PicID = 4;
		StageContentArr[6].Pos = new Vector3(65f, 23f, 0f);
		StageContentArr[6].TypeID = -1;
		StageContentArr[6].Describe = "帝都的开场位置 3";
		StageContentArr[7].Name = "广州三角洲中";
		StageContentArr[7].ObjID = 3;
		StageContentArr[7].PicID = 5;
		StageContentArr[7].Pos = new Vector3(-47f, 23f, 0f);
		StageContentArr[7].TypeID = -1;
		StageContentArr[7].Describe = "帝都的开场位置 4";
		StageContentArr[8].Name = "广州三角洲下";
		StageContentArr[8].ObjID = 0;
		StageContentArr[8].PicID = 4;
		StageContentArr[8].Pos = new Vector3(37f, 23f, 0f);
		StageContentArr[8].TypeID = -1;
		StageContentArr[8].Describe = "帝都的开场位置 5";
		StageContentArr[9].Name = "重庆山城";
		StageContentArr[9].ObjID = 1;
		StageContentArr[9].PicID = 6;
		StageContentArr[9].Pos = new Vector3(-114f, 23f, 0f);
		StageContentArr[9].TypeID = -1;
		StageContentArr[9].Describe = "帝都的开场位置 5";
		StageContentArr[10].Name = "重庆渝都";
		StageContentArr[10].ObjID = 2;
		StageContentArr[10].PicID = 7;
		StageContentArr[10].Pos = new Vector3(65f, 23f, 0f);
		StageContentArr[10].TypeID = -1;
		StageContentArr[10].Describe = "帝都的开场位置 3";
		StageContentArr[11].Name = "重庆桥都";
		StageContentArr[11].ObjID = 3;
		StageContentArr[11].PicID = 6;
		StageContentArr[11].Pos = new Vector3(-47f, 23f, 0f);
		StageContentArr[11].TypeID = -1;
		StageContentArr[11].Describe = "帝都的开场位置 4";
		StageContentArr[12].Name = "沈阳长三角";
		StageContentArr[12].ObjID = 0;
		StageContentArr[12].PicID = 8;
		StageContentArr[12].Pos = new Vector3(37f, 23f, 0f);
		StageContentArr[12].TypeID = -1;
		StageContentArr[12].Describe = "帝都的开场位置 5";
		StageContentArr[13].Name = "沈阳珠三角";
		StageContentArr[13].ObjID = 1;
		StageContentArr[13].PicID = 9;
		StageContentArr[13].Pos = new Vector3(-114f, 23f, 0f);
		StageContentArr[13].TypeID = -1;
		StageContentArr[13].Describe = "帝都的开场位置 5";
		StageContentArr[14].Name = "沈阳京津冀";
		StageContentArr[14].ObjID = 2;
		StageContentArr[14].PicID = 8;
		StageContentArr[14].Pos = new Vector3(65f, 23f, 0f);
		StageContentArr[14].TypeID = -1;
		StageContentArr[14].Describe = "帝都的开场位置 3";
		StageContentArr[15].Name = "北京深情(高级)";
		StageContentArr[15].ObjID = 3;
		StageContentArr[15].PicID = 1;
		StageContentArr[15].Pos = new Vector3(-47f, 23f, 0f);
		StageContentArr[15].TypeID = -1;
		StageContentArr[15].Describe = "帝都的开场位置 5";
		StageContentArr[16].Name = "上海深情(高级)";
		StageContentArr[16].ObjID = 0;
		StageContentArr[16].PicID = 3;
		StageContentArr[16].Pos = new Vector3(37f, 23f, 0f);
		StageContentArr[16].TypeID = -1;
		StageContentArr[16].Describe = "帝都的开场位置 5";
		StageContentArr[17].Name = "广州三角洲(高级)";
		StageContentArr[17].ObjID = 1;
		StageContentArr[17].PicID = 5;
		StageContentArr[17].Pos = new Vector3(-114f, 23f, 0f);
		StageContentArr[17].TypeID = -1;
		StageContentArr[17].Describe = "帝都的开场位置 5";
		StageContentArr[18].Name = "重庆渝都(高级)";
		StageContentArr[18].ObjID = 2;
		StageContentArr[18].PicID = 7;
		StageContentArr[18].Pos = new Vector3(65f, 23f, 0f);
		StageContentArr[18].TypeID = -1;
		StageContentArr[18].Describe = "帝都的开场位置 5";
		StageContentArr[19].Name = "沈阳珠三角(高级)";
		StageContentArr[19].ObjID = 3;
		StageContentArr[19].PicID = 9;
		StageContentArr[19].Pos = new Vector3(-47f, 23f, 0f);
		StageContentArr[19].TypeID = -1;
		StageContentArr[19].Describe = "帝都的开场位置 5";
		// Stages 100-104 carry TypeID -2 and so land in StageArr02. No stage here gets TypeID -3.
		// Stages 20-99 keep the defaults from InitMap.
		StageContentArr[100].Name = "北京精英";
		StageContentArr[100].ObjID = 0;
		StageContentArr[100].PicID = 1;
		StageContentArr[100].Pos = new Vector3(37f, 23f, 0f);
		StageContentArr[100].TypeID = -2;
		StageContentArr[100].Describe = "帝都的开场位置 1";
		StageContentArr[101].Name = "上海精英";
		StageContentArr[101].ObjID = 1;
		StageContentArr[101].PicID = 3;
		StageContentArr[101].Pos = new Vector3(-114f, 23f, 0f);
		StageContentArr[101].TypeID = -2;
		StageContentArr[101].Describe = "帝都的开场位置 2";
		StageContentArr[102].Name = "广州精英";
		StageContentArr[102].ObjID = 2;
		StageContentArr[102].PicID = 5;
		StageContentArr[102].Pos = new Vector3(65f, 23f, 0f);
		StageContentArr[102].TypeID = -2;
		StageContentArr[102].Describe = "帝都的开场位置 3";
		StageContentArr[103].Name = "重庆精英";
		StageContentArr[103].ObjID = 3;
		StageContentArr[103].PicID = 7;
		StageContentArr[103].Pos = new Vector3(-47f, 23f, 0f);
		StageContentArr[103].TypeID = -2;
		StageContentArr[103].Describe = "帝都的开场位置 4";
		StageContentArr[104].Name = "沈阳精英";
		StageContentArr[104].ObjID = 0;
		StageContentArr[104].PicID = 9;
		StageContentArr[104].Pos = new Vector3(37f, 23f, 0f);
		StageContentArr[104].TypeID = -2;
		StageContentArr[104].Describe = "帝都的开场位置 4";
		// Area entries 0-5 fill the whole default MaxAreaNum of 6. Only area 5 keeps PicID -1.
		AreaContentArr[0].Name = "北京";
		AreaContentArr[0].PicID = 0;
		AreaContentArr[0].Describe = "帝都";
		AreaContentArr[1].Name = "上海";
		AreaContentArr[1].PicID = 1;
		AreaContentArr[1].Describe = "魔都";
		AreaContentArr[2].Name = "广州";
		AreaContentArr[2].PicID = 2;
		AreaContentArr[2].Describe = "妖都";
		AreaContentArr[3].Name = "重庆";
		AreaContentArr[3].PicID = 3;
		AreaContentArr[3].Describe = "山城";
		AreaContentArr[4].Name = "沈阳";
		AreaContentArr[4].PicID = 4;
		AreaContentArr[4].Describe = "雪地";
		AreaContentArr[5].Name = "魔界";
		AreaContentArr[5].PicID = -1;
		AreaContentArr[5].Describe = "冥界";
		// TypeID and TypeContent are set on sigils 0-4 only, separately from the ID and Content
		// assignments below. Sigils 16-19 keep their defaults.
		SigilArr[0].TypeID = 0;
		SigilArr[0].TypeContent = "可掉落“劫难符印”与“幸运符印”，战斗3星评价可得劫难符印，战斗胜利后得分超过400可得幸运符印";
		SigilArr[1].TypeID = 1;
		SigilArr[1].TypeContent = "可掉落“问命符印”，战斗3星评价可得劫难符印";
		SigilArr[2].TypeID = 2;
		SigilArr[2].TypeContent = "可掉落“北京”，“上海”，“广州”，“重庆”，“沈阳”符文，战斗3星评价可随机获得。";
		SigilArr[3].TypeID = 3;
		SigilArr[3].TypeContent = "可掉落“前期”，“中期”，“后期”符文，战斗3星评价可随机获得。";
		SigilArr[4].TypeID = 4;
		SigilArr[4].TypeContent = "可掉落“武者”，“仙术士”，“刺客”，“药师”，“祭祀”符文，战斗3星评价可随机获得。";
		SigilArr[0].ID = 0;
		SigilArr[0].Content = "劫难符印:1.用于开启BOSS等 2.用来激活buff和debuff";
		SigilArr[0].BombContent = "副本难度减少，黑幕步数增加";
		SigilArr[1].ID = 1;
		SigilArr[1].Content = "幸运符印:1.用于开启升级奖励等 2.用来激活buff和debuff";
		SigilArr[1].BombContent = "Buff等级增加";
		SigilArr[2].ID = 2;
		SigilArr[2].Content = "问命符印:1.用于开启更换奖励等 2.用来激活buff和debuff";
		SigilArr[2].BombContent = "收益奖励，黑幕步数，副本难度，增加或者减少咯";
		SigilArr[3].ID = 3;
		SigilArr[3].Content = "北京符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[3].BombContent = "Buff等级增加";
		SigilArr[4].ID = 4;
		SigilArr[4].Content = "上海符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[4].BombContent = "Buff等级增加";
		SigilArr[5].ID = 5;
		SigilArr[5].Content = "广州符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[5].BombContent = "Buff等级增加";
		SigilArr[6].ID = 6;
		SigilArr[6].Content = "重庆符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[6].BombContent = "Buff等级增加";
		SigilArr[7].ID = 7;
		SigilArr[7].Content = "沈阳符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[7].BombContent = "Buff等级增加";
		SigilArr[8].ID = 8;
		SigilArr[8].Content = "前期符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[8].BombContent = "Buff等级增加";
		SigilArr[9].ID = 9;
		SigilArr[9].Content = "中期符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[9].BombContent = "Buff等级增加";
		SigilArr[10].ID = 10;
		SigilArr[10].Content = "后期符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[10].BombContent = "Buff等级增加";
		SigilArr[11].ID = 11;
		SigilArr[11].Content = "武者符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[11].BombContent = "Buff等级增加";
		SigilArr[12].ID = 12;
		SigilArr[12].Content = "仙术士符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[12].BombContent = "Buff等级增加";
		SigilArr[13].ID = 13;
		SigilArr[13].Content = "刺客符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[13].BombContent = "Buff等级增加";
		SigilArr[14].ID = 14;
		SigilArr[14].Content = "药师符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[14].BombContent = "Buff等级增加";
		SigilArr[15].ID = 15;
		SigilArr[15].Content = "祭祀符文：1.用于特殊的关卡开启BOSS 2.用来激活buff和debuff";
		SigilArr[15].BombContent = "Buff等级增加";
		// Each formula lists four SigilID entries, with -1 filling the unused ones. Every value
		// used here, 0 to 10, matches a sigil ID set above. Formulas 100-109 raise Level in steps:
		// 1, then 5, 10 and on up to 45.
		FormulaArr[100].ID = 100;
		FormulaArr[100].PicID = -1;
		FormulaArr[100].Name = "10回合";
		FormulaArr[100].Active = true;
		FormulaArr[100].Type = 1;
		FormulaArr[100].Level = 1;
		FormulaArr[100].SigilID[0] = 1;
		FormulaArr[100].SigilID[1] = -1;
		FormulaArr[100].SigilID[2] = -1;
		FormulaArr[100].SigilID[3] = -1;
		FormulaArr[100].Info = "激活后，战斗超过10回合后生效";
		FormulaArr[100].Content = "双方增加100%~200%伤害";
		FormulaArr[101].ID = 101;
		FormulaArr[101].PicID = -1;
		FormulaArr[101].Name = "9回合";
		FormulaArr[101].Active = true;
		FormulaArr[101].Type = 1;
		FormulaArr[101].Level = 5;
		FormulaArr[101].SigilID[0] = 1;
		FormulaArr[101].SigilID[1] = 1;
		FormulaArr[101].SigilID[2] = -1;
		FormulaArr[101].SigilID[3] = -1;
		FormulaArr[101].Info = "激活后，战斗9回合后生效";
		FormulaArr[101].Content = "双方增加100%~200%伤害";
		FormulaArr[102].ID = 102;
		FormulaArr[102].PicID = -1;
		FormulaArr[102].Name = "8回合";
		FormulaArr[102].Active = true;
		FormulaArr[102].Type = 1;
		FormulaArr[102].Level = 10;
		FormulaArr[102].SigilID[0] = 1;
		FormulaArr[102].SigilID[1] = 1;
		FormulaArr[102].SigilID[2] = -1;
		FormulaArr[102].SigilID[3] = -1;
		FormulaArr[102].Info = "激活后，战斗8回合后生效";
		FormulaArr[102].Content = "双方增加100%~200%伤害";
		FormulaArr[103].ID = 103;
		FormulaArr[103].PicID = -1;
		FormulaArr[103].Name = "7回合";
		FormulaArr[103].Active = true;
		FormulaArr[103].Type = 1;
		FormulaArr[103].Level = 15;
		FormulaArr[103].SigilID[0] = 1;
		FormulaArr[103].SigilID[1] = 1;
		FormulaArr[103].SigilID[2] = -1;
		FormulaArr[103].SigilID[3] = -1;
		FormulaArr[103].Info = "激活后，战斗7回合后生效";
		FormulaArr[103].Content = "双方增加100%~200%伤害";
		FormulaArr[104].ID = 104;
		FormulaArr[104].PicID = -1;
		FormulaArr[104].Name = "6回合";
		FormulaArr[104].Active = true;
		FormulaArr[104].Type = 1;
		FormulaArr[104].Level = 20;
		FormulaArr[104].SigilID[0] = 1;
		FormulaArr[104].SigilID[1] = 1;
		FormulaArr[104].SigilID[2] = -1;
		FormulaArr[104].SigilID[3] = -1;
		FormulaArr[104].Info = "激活后，战斗6回合后生效";
		FormulaArr[104].Content = "双方增加100%~200%伤害";
		FormulaArr[105].ID = 105;
		FormulaArr[105].PicID = -1;
		FormulaArr[105].Name = "5回合";
		FormulaArr[105].Active = true;
		FormulaArr[105].Type = 1;
		FormulaArr[105].Level = 25;
		FormulaArr[105].SigilID[0] = 1;
		FormulaArr[105].SigilID[1] = 1;
		FormulaArr[105].SigilID[2] = -1;
		FormulaArr[105].SigilID[3] = -1;
		FormulaArr[105].Info = "激活后，战斗5回合后生效";
		FormulaArr[105].Content = "双方增加100%~200%伤害";
		FormulaArr[106].ID = 106;
		FormulaArr[106].PicID = -1;
		FormulaArr[106].Name = "4回合";
		FormulaArr[106].Active = true;
		FormulaArr[106].Type = 1;
		FormulaArr[106].Level = 30;
		FormulaArr[106].SigilID[0] = 1;
		FormulaArr[106].SigilID[1] = 1;
		FormulaArr[106].SigilID[2] = -1;
		FormulaArr[106].SigilID[3] = -1;
		FormulaArr[106].Info = "激活后，战斗4回合后生效";
		FormulaArr[106].Content = "双方增加100%~200%伤害";
		FormulaArr[107].ID = 107;
		FormulaArr[107].PicID = -1;
		FormulaArr[107].Name = "3回合";
		FormulaArr[107].Active = true;
		FormulaArr[107].Type = 1;
		FormulaArr[107].Level = 35;
		FormulaArr[107].SigilID[0] = 1;
		FormulaArr[107].SigilID[1] = 1;
		FormulaArr[107].SigilID[2] = -1;
		FormulaArr[107].SigilID[3] = -1;
		FormulaArr[107].Info = "激活后，战斗3回合后生效";
		FormulaArr[107].Content = "双方增加100%~200%伤害";
		FormulaArr[108].ID = 108;
		FormulaArr[108].PicID = -1;
		FormulaArr[108].Name = "2回合";
		FormulaArr[108].Active = true;
		FormulaArr[108].Type = 1;
		FormulaArr[108].Level = 40;
		FormulaArr[108].SigilID[0] = 1;
		FormulaArr[108].SigilID[1] = 1;
		FormulaArr[108].SigilID[2] = -1;
		FormulaArr[108].SigilID[3] = -1;
		FormulaArr[108].Info = "激活后，战斗2回合后生效";
		FormulaArr[108].Content = "双方增加100%~200%伤害";
		FormulaArr[109].ID = 109;
		FormulaArr[109].PicID = -1;
		FormulaArr[109].Name = "1回合";
		FormulaArr[109].Active = true;
		FormulaArr[109].Type = 1;
		FormulaArr[109].Level = 45;
		FormulaArr[109].SigilID[0] = 1;
		FormulaArr[109].SigilID[1] = 1;
		FormulaArr[109].SigilID[2] = -1;
		FormulaArr[109].SigilID[3] = -1;
		FormulaArr[109].Info = "激活后，战斗1回合后生效";
		FormulaArr[109].Content = "双方增加100%~200%伤害";
		// Formulas 110-114 differ only in the third SigilID (3-7) and Name. Formulas 115-117
		// repeat the pattern with 8-10.
		FormulaArr[110].ID = 110;
		FormulaArr[110].PicID = -1;
		FormulaArr[110].Name = "北京防御";
		FormulaArr[110].Active = true;
		FormulaArr[110].Type = 1;
		FormulaArr[110].Level = 30;
		FormulaArr[110].SigilID[0] = 0;
		FormulaArr[110].SigilID[1] = 0;
		FormulaArr[110].SigilID[2] = 3;
		FormulaArr[110].SigilID[3] = -1;
		FormulaArr[110].Info = string.Empty;
		FormulaArr[110].Content = "我方减少20%~40%所受到的伤害";
		FormulaArr[111].ID = 111;
		FormulaArr[111].PicID = -1;
		FormulaArr[111].Name = "上海防御";
		FormulaArr[111].Active = true;
		FormulaArr[111].Type = 1;
		FormulaArr[111].Level = 30;
		FormulaArr[111].SigilID[0] = 0;
		FormulaArr[111].SigilID[1] = 0;
		FormulaArr[111].SigilID[2] = 4;
		FormulaArr[111].SigilID[3] = -1;
		FormulaArr[111].Info = string.Empty;
		FormulaArr[111].Content = "我方减少20%~40%所受到的伤害";
		FormulaArr[112].ID = 112;
		FormulaArr[112].PicID = -1;
		FormulaArr[112].Name = "广州防御";
		FormulaArr[112].Active = true;
		FormulaArr[112].Type = 1;
		FormulaArr[112].Level = 30;
		FormulaArr[112].SigilID[0] = 0;
		FormulaArr[112].SigilID[1] = 0;
		FormulaArr[112].SigilID[2] = 5;
		FormulaArr[112].SigilID[3] = -1;
		FormulaArr[112].Info = string.Empty;
		FormulaArr[112].Content = "我方减少20%~40%所受到的伤害";
		FormulaArr[113].ID = 113;
		FormulaArr[113].PicID = -1;
		FormulaArr[113].Name = "重庆防御";
		FormulaArr[113].Active = true;
		FormulaArr[113].Type = 1;
		FormulaArr[113].Level = 30;
		FormulaArr[113].SigilID[0] = 0;
		FormulaArr[113].SigilID[1] = 0;
		FormulaArr[113].SigilID[2] = 6;
		FormulaArr[113].SigilID[3] = -1;
		FormulaArr[113].Info = string.Empty;
		FormulaArr[113].Content = "我方减少20%~40%所受到的伤害";
		FormulaArr[114].ID = 114;
		FormulaArr[114].PicID = -1;
		FormulaArr[114].Name = "沈阳防御";
		FormulaArr[114].Active = true;
		FormulaArr[114].Type = 1;
		FormulaArr[114].Level = 30;
		FormulaArr[114].SigilID[0] = 0;
		FormulaArr[114].SigilID[1] = 0;
		FormulaArr[114].SigilID[2] = 7;
		FormulaArr[114].SigilID[3] = -1;
		FormulaArr[114].Info = string.Empty;
		FormulaArr[114].Content = "我方减少20%~40%所受到的伤害";
		FormulaArr[115].ID = 115;
		FormulaArr[115].PicID = -1;
		FormulaArr[115].Name = "前期防御";
		FormulaArr[115].Active = true;
		FormulaArr[115].Type = 1;
		FormulaArr[115].Level = 5;
		FormulaArr[115].SigilID[0] = 0;
		FormulaArr[115].SigilID[1] = 0;
		FormulaArr[115].SigilID[2] = 8;
		FormulaArr[115].SigilID[3] = -1;
		FormulaArr[115].Info = string.Empty;
		FormulaArr[115].Content = "我方减少20%~40%所受到的伤害";
		FormulaArr[116].ID = 116;
		FormulaArr[116].PicID = -1;
		FormulaArr[116].Name = "中期防御";
		FormulaArr[116].Active = true;
		FormulaArr[116].Type = 1;
		FormulaArr[116].Level = 5;
		FormulaArr[116].SigilID[0] = 0;
		FormulaArr[116].SigilID[1] = 0;
		FormulaArr[116].SigilID[2] = 9;
		FormulaArr[116].SigilID[3] = -1;
		FormulaArr[116].Info = string.Empty;
		FormulaArr[116].Content = "我方减少20%~40%所受到的伤害";
		FormulaArr[117].ID = 117;
		FormulaArr[117].PicID = -1;
		FormulaArr[117].Name = "后期防御";
		FormulaArr[117].Active = true;
		FormulaArr[117].Type = 1;
		FormulaArr[117].Level = 5;
		FormulaArr[117].SigilID[0] = 0;
		FormulaArr[117].SigilID[1] = 0;
		FormulaArr[117].SigilID[2] = 10;
		FormulaArr[117].SigilID[3] = -1;
		FormulaArr[117].Info = string.Empty;
		FormulaArr[117].Content = "我方减少20%~40%所受到的伤害";
		FormulaArr[118].ID = 118;
		FormulaArr[118].PicID = -1;
		FormulaArr[118].Name = "中心防御";
		FormulaArr[118].Active = true;
		FormulaArr[118].Type = 1;
		FormulaArr[118].Level = 10;
		FormulaArr[118].SigilID[0] = 0;
		FormulaArr[118].SigilID[1] = 0;
		FormulaArr[118].SigilID[2] = 0;
		FormulaArr[118].SigilID[3] = -1;
		FormulaArr[118].Info = string.Empty;
		FormulaArr[118].Content = "我方2、5号位减少30%~50%受到的伤害";
		FormulaArr[119].ID = 119;
		FormulaArr[119].PicID = -1;
		FormulaArr[119].Name = "超级防御";
		FormulaArr[119].Active = true;
		FormulaArr[119].Type = 1;
		FormulaArr[119].Level = 50;
		FormulaArr[119].SigilID[0] = 0;
		FormulaArr[119].SigilID[1] = 0;
		FormulaArr[119].SigilID[2] = 0;
		FormulaArr[119].SigilID[3] = -1;
		FormulaArr[119].Info = string.Empty;
		FormulaArr[119].Content = "敌人减少15%~30%的攻击伤害";
		FormulaArr[120].ID = 120;
		FormulaArr[120].PicID = -1;
		FormulaArr[120].Name = "赌博战斗";
		FormulaArr[120].Active = true;
		FormulaArr[120].Type = 1;
		FormulaArr[120].Level = 3;
		FormulaArr[120].SigilID[0] = 2;
		FormulaArr[120].SigilID[1] = -1;
		FormulaArr[120].SigilID[2] = -1;
		FormulaArr[120].SigilID[3] = -1;
		FormulaArr[120].Info = string.Empty;
		FormulaArr[120].Content = "每回合双方随机增加或者减少50%伤害，分数+50";
		FormulaArr[121].ID = 121;
		FormulaArr[121].PicID = -1;
		FormulaArr[121].Name = "赌博攻击";
		FormulaArr[121].Active = true;
		FormulaArr[121].Type = 1;
		FormulaArr[121].Level = 25;
		FormulaArr[121].SigilID[0] = 2;
		FormulaArr[121].SigilID[1] = 0;
		FormulaArr[121].SigilID[2] = -1;
		FormulaArr[121].SigilID[3] = -1;
		FormulaArr[121].Info = string.Empty;
		FormulaArr[121].Content = "每回合双方随机增加或者减少10%攻击，分数+150";
		FormulaArr[122].ID = 122;
		FormulaArr[122].PicID = -1;
		FormulaArr[122].Name = "赌博防御";
		FormulaArr[122].Active = true;
		FormulaArr[122].Type = 1;
		FormulaArr[122].Level = 45;
		FormulaArr[122].SigilID[0] = 2;
		FormulaArr[122].SigilID[1] = 0;
		FormulaArr[122].SigilID[2] = -1;
		FormulaArr[122].SigilID[3] = -1;
		FormulaArr[122].Info = string.Empty;
		FormulaArr[122].Content = "每回合双方随机增加或者减少50%防御，分数+200";
		FormulaArr[123].ID = 123;
		FormulaArr[123].PicID = -1;
		FormulaArr[123].Name = "宿命对赌";
		FormulaArr[123].Active = true;
		FormulaArr[123].Type = 1;
		FormulaArr[123].Level = 15;
		FormulaArr[123].SigilID[0] = 2;
		FormulaArr[123].SigilID[1] = -1;
		FormulaArr[123].SigilID[2] = -1;
		FormulaArr[123].SigilID[3] = -1;
		FormulaArr[123].Info = string.Empty;
		FormulaArr[123].Content = "双方2、5号位每回合随机特效，分数+100";
		// Slots from 150 up fall into FormulaType02Arr in CreateFormulaArr. Slots 100-149 fall
		// into FormulaType01Arr.
		FormulaArr[150].ID = 150;
		FormulaArr[150].PicID = -1;
		FormulaArr[150].Name = "突击战斗";
		FormulaArr[150].Active = true;
		FormulaArr[150].Type = 1;
		FormulaArr[150].Level = 2;
		FormulaArr[150].SigilID[0] = 1;
		FormulaArr[150].SigilID[1] = -1;
		FormulaArr[150].SigilID[2] = -1;
		FormulaArr[150].SigilID[3] = -1;
		FormulaArr[150].Info = string.Empty;
		FormulaArr[150].Content = "1、3号位增加1%~5%属性";
		FormulaArr[151].ID = 151;
		FormulaArr[151].PicID = -1;
		FormulaArr[151].Name = "宿命战斗";
		FormulaArr[151].Active = true;
		FormulaArr[151].Type = 1;
		FormulaArr[151].Level = 22;
		FormulaArr[151].SigilID[0] = 1;
		FormulaArr[151].SigilID[1] = 1;
		FormulaArr[151].SigilID[2] = -1;
		FormulaArr[151].SigilID[3] = -1;
		FormulaArr[151].Info = string.Empty;
		FormulaArr[151].Content = "2、5号位增加2%~10%属性";
		FormulaArr[152].ID = 152;
		FormulaArr[152].PicID = -1;
		FormulaArr[152].Name = "支援战斗";
		FormulaArr[152].Active = true;
		FormulaArr[152].Type = 1;
		FormulaArr[152].Level = 42;
		FormulaArr[152].SigilID[0] = 1;
		FormulaArr[152].SigilID[1] = 1;
		FormulaArr[152].SigilID[2] = 0;
		FormulaArr[152].SigilID[3] = -1;
		FormulaArr[152].Info = string.Empty;
		FormulaArr[152].Content = "4、5号位增加6%~15%属性";
		FormulaArr[153].ID = 153;
		FormulaArr[153].PicID = -1;
		FormulaArr[153].Name = "对称防御";
		FormulaArr[153].Active = true;
		FormulaArr[153].Type = 1;
		FormulaArr[153].Level = 4;
		FormulaArr[153].SigilID[0] = 0;
		FormulaArr[153].SigilID[1] = 0;
		FormulaArr[153].SigilID[2] = -1;
		FormulaArr[153].SigilID[3] = -1;
		FormulaArr[153].Info = string.Empty;
		FormulaArr[153].Content = "对于同位置伤害降低5%~10%";
		FormulaArr[154].ID = 154;
		FormulaArr[154].PicID = -1;
		FormulaArr[154].Name = "后排防御";
		FormulaArr[154].Active = true;
		FormulaArr[154].Type = 1;
		FormulaArr[154].Level = 24;
		FormulaArr[154].SigilID[0] = 0;
		FormulaArr[154].SigilID[1] = 0;
		FormulaArr[154].SigilID[2] = 2;
		FormulaArr[154].SigilID[3] = -1;
		FormulaArr[154].Info = string.Empty;
		FormulaArr[154].Content = "己方4~6号位降低敌人4~6号位置5%~10%伤害";
		// Formula 155 is the only one that fills all four SigilID entries.
		FormulaArr[155].ID = 155;
		FormulaArr[155].PicID = -1;
		FormulaArr[155].Name = "侧翼防御";
		FormulaArr[155].Active = true;
		FormulaArr[155].Type = 1;
		FormulaArr[155].Level = 44;
		FormulaArr[155].SigilID[0] = 0;
		FormulaArr[155].SigilID[1] = 0;
		FormulaArr[155].SigilID[2] = 0;
		FormulaArr[155].SigilID[3] = 2;
		FormulaArr[155].Info = string.Empty;
		FormulaArr[155].Content = "己方1、3列降低对方1、3列1%~5%伤害";
		FormulaArr[156].ID = 156;
		FormulaArr[156].PicID = -1;
		FormulaArr[156].Name = "天问";
		FormulaArr[156].Active = true;
		FormulaArr[156].Type = 1;
		FormulaArr[156].Level = 6;
		FormulaArr[156].SigilID[0] = 2;
		FormulaArr[156].SigilID[1] = -1;
		FormulaArr[156].SigilID[2] = -1;
		FormulaArr[156].SigilID[3] = -1;
		FormulaArr[156].Info = string.Empty;
		FormulaArr[156].Content = "双方降低10%~50%职业相克效果";
		FormulaArr[157].ID = 157;
		FormulaArr[157].PicID = -1;
		FormulaArr[157].Name = "地问";
		FormulaArr[157].Active = true;
		FormulaArr[157].Type = 1;
		FormulaArr[157].Level = 26;
		FormulaArr[157].SigilID[0] = 2;
		FormulaArr[157].SigilID[1] = 0;
		FormulaArr[157].SigilID[2] = -1;
		FormulaArr[157].SigilID[3] = -1;
		FormulaArr[157].Info = string.Empty;
		FormulaArr[157].Content = "双方增加10%~100%职业相克效果";
		FormulaArr[158].ID = 158;
		FormulaArr[158].PicID = -1;
		FormulaArr[158].Name = "人问";
		FormulaArr[158].Active = true;
		FormulaArr[158].Type = 1;
		FormulaArr[158].Level = 46;
		FormulaArr[158].SigilID[0] = 2;
		FormulaArr[158].SigilID[1] = 2;
		FormulaArr[158].SigilID[2] = 1;
		FormulaArr[158].SigilID[3] = -1;
		FormulaArr[158].Info = string.Empty;
		FormulaArr[158].Content = "己方增加5%~20%职业相克效果，减轻敌人5%~20%效果";
	}
}
