/*
 * Holds counter records and finds them by type and sub-id. StartInfo runs once: it loads an inner
 * data object from InfoText through the DataSerializer on the "Tools" object, or else builds one
 * through GetInner, then passes this component to that object's SetData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[Serializable]
public class CounterDataInfo : MonoBehaviour {

	[NonSerialized]
	public int MaxCounterInfoNum;	//最大计数结构个数
	
	[NonSerialized]
	public CounterInfo[] CounterInfoArr;//计数结构数组

	[NonSerialized]
	public Dictionary<string,UnityScript.Lang.Array> CounterTypeDict = new Dictionary<string,UnityScript.Lang.Array>();

	public TextAsset InfoText;//计数配置文件;

	public CounterDataInfoInner CInner;
	
	public CounterDataInfo()
	{
		MaxCounterInfoNum=100;			//计数结构最大个数100个
		
	}
	
	//得到某类型的相关计数结构
	public virtual CounterInfo GetCounter(string type,int subid)
	{
		if(!CounterTypeDict.ContainsKey(type))
			return null;

		UnityScript.Lang.Array CArr=CounterTypeDict[type];

		if(CArr==null)
			return null;


		int i;
		
		for(i=0;i<CArr.length;i++)
		{
			int tempval=Convert.ToInt32(CArr[i]);

			if(CounterInfoArr[tempval].SubCheck==true&&CounterInfoArr[tempval].SubType==subid)
				return CounterInfoArr[tempval];		
		}

		return null;
	}

	public bool Inited=false;

	//FRESH是否不管已有强制刷新
	public virtual CounterDataInfoInner GetInner(bool fresh){
		// A new inner object is created only when CInner is null; an existing one is reused
		// whether or not its Inited flag is set.
		if(CInner==null||!CInner.Inited)
		{
			if(CInner==null)
				CInner=new CounterDataInfoInner();
		}
		
		if(fresh)
			CInner.Inited=false;
		
		CInner.SetData(false,this);
		return CInner;
	}
	

	/// <summary>
	/// Virtual so a subclass can give InfoLoad a different inner type to fill.
	/// </summary>
	public virtual CounterDataInfoInner GetInnerCons(){return new CounterDataInfoInner();}

	public virtual void StartInfo(){
		// Inited makes repeat calls return at once.
		if(Inited)
			return;
		Inited=true;

		if (InfoText) {
			DataSerializer infotools=GameObject.Find("Tools").GetComponent(typeof(DataSerializer)) as DataSerializer;

			if(infotools){
				CInner=infotools.InfoLoad(InfoText,GetInnerCons()) as CounterDataInfoInner;
			}
		
			CInner.SetData(true,this);
		}else{
			GetInner(false);
		}

	}

	public virtual void Main(){}
	
}
