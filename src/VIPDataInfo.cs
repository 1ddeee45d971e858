/*
 * Holds VIP level entries and the component that loads them. Each VIPInfo starts at Level -1 and
 * Gold 20, with four count arrays of MaxContentNum (100) zeros. VIPDataInfo loads its CInner once
 * through StartInfo, like the other data components.
 */
using UnityEngine;



[System.Serializable]
public class VIPInfo{
public int Level=-1;
public int Gold=20;
[System.NonSerialized]
public static int MaxContentNum=100;
public int[] CounterNumArr;
public int[] BuyCounterNumArr;
public int[] TDNumArr;
public int[] BuyTDNumArr;

public VIPInfo(){
BuyTDNumArr=new int[MaxContentNum];
TDNumArr=new int[MaxContentNum];
CounterNumArr=new int[MaxContentNum];
BuyCounterNumArr=new int[MaxContentNum];
	for(var i=0;i<MaxContentNum;i++){
	TDNumArr[i]=0;
	CounterNumArr[i]=0;
	BuyTDNumArr[i]=0;
	BuyCounterNumArr[i]=0;
	}
}
}

[System.Serializable]
public class VIPDataInfo:MonoBehaviour{
[System.NonSerialized]
public int MaxVIPInfoNum=20;
[System.NonSerialized]
public VIPInfo[] VIPInfoArr;

public TextAsset InfoText;
public VIPDataInfoInner CInner;
public bool Inited=false;

/// <summary>
/// Creates CInner when it is null; fresh clears Inited before the SetData(false, this) call that
/// runs every time.
/// </summary>
public virtual VIPDataInfoInner GetInner(bool fresh){
	if(CInner==null||!CInner.Inited){
		if(CInner==null)
	 	CInner=new  VIPDataInfoInner();
	}
	if(fresh)
		CInner.Inited=false;
	this.CInner.SetData(false,this);
	return CInner;
}

public virtual VIPDataInfoInner GetInnerCons(){
	return new VIPDataInfoInner();
	}

/// <summary>
/// Needs a Tools object with a DataSerializer when InfoText is set; Inited blocks any second run.
/// </summary>
public virtual void StartInfo(){
	if(Inited){
		return;
		}
	Inited=true;
	if(InfoText){
		var dit=GameObject.Find("Tools").GetComponent(typeof(DataSerializer))as DataSerializer;
		if(dit){
			CInner=dit.InfoLoad(InfoText,GetInnerCons())as VIPDataInfoInner;
			}
		CInner.SetData(true,this);
	   }
	   else{
		   GetInner(false);
		   }
	}
}
