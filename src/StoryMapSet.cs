/*
 * Holds the story-map picture arrays and the area, stage, map, formula and sigil tables, and
 * serves pictures, map contents, formulas and sigils through getters that return null for unknown
 * or out-of-range IDs instead of throwing. SortFormula reorders the formula ID lists by level, and
 * CompMapLevel orders map IDs by level. StartInfo runs once per component. With an InfoText asset
 * it loads CInner through the DataSerializer on the Tools object and calls SetData(true, this);
 * without one it falls back to GetInner(false).
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StoryMapSet:UnityEngine.MonoBehaviour{
public Texture2D[] AreaPicArr;
[System.NonSerialized]
public AreaContent[] AreaContentArr;
/// <summary>
/// GetAreaPic checks area IDs against this bound, so AreaContentArr must hold at least this many
/// entries or the lookup throws.
/// </summary>
[System.NonSerialized]
public int MaxAreaNum=6;

[System.NonSerialized]
public AreaContent[] StageContentArr;
[System.NonSerialized]
public int MaxStageNum=200;

public Texture2D[] MapPicArr;
public Texture2D[] MapObjPicArr;
public Texture2D[] StageObjPicArr;
[System.NonSerialized]
private MapContent[] MapContentArr;
[System.NonSerialized]
public int MaxNodeNum=10;
[System.NonSerialized]
public int MaxMapNum=6000;
/// <summary>
/// Map contents keyed by map ID; GetMapContainData and CompMapLevel both treat a missing key as
/// absent rather than as an error.
/// </summary>
public Dictionary<int,MapContent> MapDataDict=new Dictionary<int,MapContent>();

[System.NonSerialized]
public UnityScript.Lang.Array AreaMapNumArr;
[System.NonSerialized]
public UnityScript.Lang.Array StageMapNumArr01;
[System.NonSerialized]
public UnityScript.Lang.Array StageMapNumArr02;
[System.NonSerialized]
public UnityScript.Lang.Array StageMapNumArr03;

[System.NonSerialized]
public UnityScript.Lang.Array StageArr01;
[System.NonSerialized]
public UnityScript.Lang.Array StageArr02;
[System.NonSerialized]
public UnityScript.Lang.Array StageArr03;

public Texture2D[] SigilPicArr;
public Texture2D[] SigilBigPicArr;
public Texture2D[] SigilTypePicArr;
public Texture2D[] SigilTypeBigPicArr;
public Texture2D[] SigilPowerPicArr;
public Texture2D[] SigilPowerBigPicArr;

public Texture2D[] FormulaPicArr;
public Texture2D[] FormulaBigPicArr;
public Texture2D[] FormulaFadePicArr;

[System.NonSerialized]
public int MaxFormulaNum=200;
[System.NonSerialized]
public MapFormula[] FormulaArr;
/// <summary>
/// Formula ID lists held as untyped UnityScript arrays; SortFormula reorders each in place by the
/// level of the FormulaArr entry that each ID indexes.
/// </summary>
[System.NonSerialized]
public UnityScript.Lang.Array FormulaType01Arr;
[System.NonSerialized]
public UnityScript.Lang.Array FormulaType02Arr;
[System.NonSerialized]
public int MaxSigilNum=10;
[System.NonSerialized]
public SigilData[] SigilArr;
public TextAsset InfoText;
public StoryDataInfoInner CInner;
public bool Inited=false;

/// <summary>
/// ContainsKey guards the indexer, so an unknown ID returns null instead of raising
/// KeyNotFoundException.
/// </summary>
public virtual MapContent GetMapContainData(int i){
	if(MapDataDict.ContainsKey(i)){
		return MapDataDict[i];
		}
	return null;
	}

public virtual void SortFormula(){
SortByFormulaLevel(FormulaType01Arr);
SortByFormulaLevel(FormulaType02Arr);
}
/// <summary>
/// Copies the boxed IDs into a List&lt;int&gt; through Convert.ToInt32, sorts that list, and writes
/// the ints back over the same slots, so the array keeps its length. Every ID must be a valid
/// FormulaArr index.
/// </summary>
private void SortByFormulaLevel(UnityScript.Lang.Array arr){
	List<int> ids=new List<int>();
	for(int i=0;i<arr.length;i++)
		ids.Add(System.Convert.ToInt32(arr[i]));
	ids.Sort(CompFormulaByLevel);
	for(int i=0;i<ids.Count;i++)
		arr[i]=ids[i];
}
/// <summary>
/// The level difference gives the sort order: levels 3 and 5 give -2, so id1 goes first. Equal
/// levels give 0, and List.Sort is not stable, so tied IDs may come out in any order.
/// </summary>
public virtual int CompFormulaByLevel(int id1,int id2){
return FormulaArr[id1].Level-FormulaArr[id2].Level;
}


/// <summary>
/// Takes a picture index directly, unlike GetAreaPic, which goes through the area's PicID.
/// </summary>
public virtual Texture2D GetAreaPicByPicID(int picID){
if(picID<0||picID>=AreaPicArr.Length){
	return null;
	}
return AreaPicArr[picID];
}

/// <summary>
/// Three guards each yield null: an area ID outside 0 to MaxAreaNum-1, an empty area slot, and a
/// PicID outside AreaPicArr.
/// </summary>
public virtual Texture2D GetAreaPic(int areaID){
if(areaID<0||areaID>=MaxAreaNum){
	return null;
	}
if(AreaContentArr[areaID]==null){
	return null;
	}
var id=this.AreaContentArr[areaID].PicID;
if(id<0||id>=AreaPicArr.Length){
	return null;
	}
return AreaPicArr[id];
}


/// <summary>
/// Takes object so it can compare boxed IDs from untyped arrays. IDs absent from MapDataDict or
/// mapped to null sort before present ones. Otherwise the lower level goes first, and on equal
/// levels the lower ID: IDs 12 and 7, both at level 2, give 12-7=5, so 7 sorts first.
/// </summary>
public virtual int CompMapLevel(object m1,object m2){
	var id1=System.Convert.ToInt32(m1);
	var id2=System.Convert.ToInt32(m2);
	if(!MapDataDict.ContainsKey(id1)){
		return -1;
	}
	if(!MapDataDict.ContainsKey(id2)){
		return 1;
	}
	MapContent mp1=MapDataDict[id1];
	MapContent mp2=MapDataDict[id2];
	if(mp1==null){
		return -1;
	}
	if(mp2==null){
		return 1;
	}
	var l1=mp1.Level;
	var l2=mp2.Level;
	if(l1==l2){
		return id1-id2;
		}
		else{
		return l1-l2;
		}
}

/// <summary>
/// Like the other picture getters below, a negative or too-large id returns null instead of
/// throwing IndexOutOfRangeException.
/// </summary>
public virtual Texture2D GetFormulaPic(int id){
if(id<0||FormulaPicArr.Length<=id){
	return null;
	}
return this.FormulaPicArr[id];
}
public virtual Texture2D GetFormulaFadePic(int id){
if(id<0||FormulaFadePicArr.Length<=id){
return null;
	}
	return this.FormulaFadePicArr[id];
}
/// <summary>
/// IDs 100 to 199 are folded onto 0 to 99, so 103 reads SigilArr[3]. Any ID still outside the
/// array, such as 250 or -1, returns null.
/// </summary>
public virtual SigilData GetSigilData(int id){
if(id>=100&&id<200){
	id-=100;
}
if(id<0|| SigilArr.Length<=id){
	return null;
	}
return SigilArr[id];
}
public virtual MapFormula GetFormulaData(int id){
if(id<0|| FormulaArr.Length<=id){
	return null;
	}
return FormulaArr[id];
}



public virtual Texture2D GetStoryMapPic(int id){
if(id<0||MapObjPicArr.Length<=id){
	return null;
	}
return MapObjPicArr[id];
}


public virtual Texture2D GetStageObjPic(int id){
if(id<0||StageObjPicArr.Length<=id){
	return null;
	}
return StageObjPicArr[id];
}

/// <summary>
/// Creates CInner on first use. When fresh is true it clears CInner's Inited flag before
/// SetData(false, this), which runs on every call, and the same instance is returned each time.
/// </summary>
public virtual StoryDataInfoInner GetInner(bool fresh){
	if(CInner==null||!CInner.Inited){
		if(CInner==null)
	 	CInner=new  StoryDataInfoInner();
	}
	if(fresh)
		CInner.Inited=false;
	this.CInner.SetData(false,this);
	return CInner;
}

/// <summary>
/// Supplies the empty object passed to InfoLoad along with the text; being virtual, a subclass can
/// change what gets loaded.
/// </summary>
public virtual StoryDataInfoInner GetInnerCons(){
	return new StoryDataInfoInner();
	}

/// <summary>
/// Inited is set before any loading, so a second call returns at once even if the first load did
/// not complete. Loading needs a scene object named Tools that carries a DataSerializer.
/// </summary>
public virtual void StartInfo(){
	if(Inited){
		return;
		}
	Inited=true;
	// A UnityEngine.Object converts to false when the asset is unassigned or destroyed, which
	// selects the GetInner fallback.
	if(InfoText){
		var dit=GameObject.Find("Tools").GetComponent(typeof(DataSerializer))as DataSerializer;
		if(dit){
			CInner=dit.InfoLoad(InfoText,GetInnerCons())as StoryDataInfoInner;
			}
		CInner.SetData(true,this);
	   }
	   else{
		   GetInner(false);
		   }
	}
}
