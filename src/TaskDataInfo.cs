/*
 * Holds task definitions and the component that loads them. Each TaskInfo starts with three card
 * IDs set to -1. TaskDataInfo loads its CInner once through StartInfo, using the DataSerializer on
 * the Tools object or, when there is no InfoText, GetInner(false).
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class TaskInfo{
public int ID=-1;
public int Type=-1;
public int MaxNum=-1;
public string HeadStr=string.Empty;
public int Pic=-1;
public string ContentStr=string.Empty;
/// <summary>
/// Fixes CardIDArr at three slots, each starting at -1.
/// </summary>
private int CardIDNum=3;
public int[] CardIDArr;
public int Gold;
public int Money;
public int Exp;
public TaskInfo(){
CardIDArr=new int[CardIDNum];
for(var i=0;i<CardIDNum;i++)
CardIDArr[i]=-1;
}
}

[System.Serializable]
public class TaskDataInfo:MonoBehaviour{
[System.NonSerialized]
public int MaxTaskInfoNum=100;
[System.NonSerialized]
public TaskInfo[] TaskInfoArr;
public Texture2D[] HeadPicArr;
public int MaxTaskNum;

[System.NonSerialized]
public Dictionary<int,int> TaskTypeDict=new Dictionary<int,int>();

public TextAsset InfoText;
public TaskDataInfoInner CInner;
public bool Inited=false;

/// <summary>
/// Creates CInner when it is null and clears Inited if fresh. It calls SetData(false, this) on
/// every call before returning the same instance.
/// </summary>
public virtual TaskDataInfoInner GetInner(bool fresh){
	if(CInner==null||!CInner.Inited){
		if(CInner==null)
	 	CInner=new  TaskDataInfoInner();
	}
	if(fresh)
		CInner.Inited=false;
	this.CInner.SetData(false,this);
	return CInner;
}

public virtual TaskDataInfoInner GetInnerCons(){
	return new TaskDataInfoInner();
	}

/// <summary>
/// Inited is set first, so repeat calls return at once even if loading fails.
/// </summary>
public virtual void StartInfo(){
	if(Inited){
		return;
		}
	Inited=true;
	if(InfoText){
		var dit=GameObject.Find("Tools").GetComponent(typeof(DataSerializer))as DataSerializer;
		if(dit){
			CInner=dit.InfoLoad(InfoText,GetInnerCons())as TaskDataInfoInner;
			}
		CInner.SetData(true,this);
	   }
	   else{
		   GetInner(false);
		   }
	}
}
