/*
 * Describes gamble items and loads their data once per component. StartInfo reads InfoText with
 * the DataSerializer on the "Tools" object into the object from GetInnerCons, or falls back to
 * GetInner, and the inner object then receives this component through SetData.
 */
using UnityEngine;
using System;

[Serializable]
public class GambleItemContent{
	
	public int ID;
	public string Name;
	public string Content;
	
	public int CostType;
	public int Cost;
	
	public int ItemBackPicID;
	
	public int GambleID;
	
	public int FreeCounter;
	
	public float FreeCDHour;
	
	/// <summary>
	/// -1 marks each numeric field as not set; Content is left null while Name starts empty.
	/// </summary>
	public GambleItemContent(){
		ID=-1;
		Name=string.Empty;
		
		CostType=-1;
		Cost=-1;
		
		ItemBackPicID=-1;
		GambleID=-1;
		
		FreeCounter=-1;
		FreeCDHour=-1;
	}
}


[Serializable]
public class GambleDataInfo : MonoBehaviour {
	
	[NonSerialized]
	public GambleItemContent[] GambleItemContentArr;	//游戏的装备等内容
	
	[NonSerialized]
	public int MaxGambleItemNum;	//游戏装备项目数目，含空
	
	[NonSerialized]
	public UnityScript.Lang.Array GambleItemNumArr;	//游戏装备每项数目
	
	[NonSerialized]
	public int[] GambleItemIDDict;	//词典，可以根据ID调出
	
	
	public Texture2D[] ItemPicArr;	//装备等图片

	public TextAsset InfoText;//配置文件;
	public GambleDataInfoInner CInner;
	
	
	public GambleDataInfo()
	{
		MaxGambleItemNum=100;		//装备项目个数		
	}

	public bool Inited=false;

	//FRESH是否不管已有强制刷新
	public virtual GambleDataInfoInner GetInner(bool fresh){
		// CInner is created only when it is null, and the same object is returned on later calls.
		if(CInner==null||!CInner.Inited)
		{
			if(CInner==null)
				CInner=new GambleDataInfoInner();
		}
		
		// A fresh request clears the inner object's Inited flag before SetData runs.
		if(fresh)
			CInner.Inited=false;
		
		CInner.SetData(false,this);
		return CInner;
	}
	
	public virtual GambleDataInfoInner GetInnerCons(){return new GambleDataInfoInner();}

	public virtual void StartInfo(){
		if(Inited)
			return;
		Inited=true;

		if (InfoText) {
			DataSerializer infotools=GameObject.Find("Tools").GetComponent(typeof(DataSerializer)) as DataSerializer;

			if(infotools){
				CInner=infotools.InfoLoad(InfoText,GetInnerCons()) as GambleDataInfoInner;
			}
		
			CInner.SetData(true,this);
		}else{
			GetInner(false);
		}

	}

	public virtual void Main(){}
	
}
