/*
 * Unity component holding permission entries that gate content by level and VIP rank. StartInfo
 * runs once, either deserializing InfoText through the DataSerializer on the object named Tools,
 * or building an inner object through GetInner; the inner object's SetData receives this
 * component. GetLevelActionStr and CheckRight read RightInfoArr and RightTypeDict, which nothing
 * in this class fills.
 */
using UnityEngine;



using System.Collections.Generic;

using System.Xml.Serialization;

using System;

[System.Serializable]
public class RightDataInfo : MonoBehaviour {

	[NonSerialized]
	public int MaxRightInfoNum = 100;
	[NonSerialized]
	public RightInfo[] RightInfoArr;

	[NonSerialized]
	public Dictionary<string,UnityScript.Lang.Array> RightTypeDict = new Dictionary<string,UnityScript.Lang.Array>();
	
	//Text
	public TextAsset InfoText;
	
	public RightDataInfoInner CInner = null;
	public bool Inited = false;


	/// <summary>
	/// Joins the Content of each entry whose Level is above lv1 and at most lv2, one per line.
	/// Example: lv1 3 and lv2 5 pick levels 4 and 5. It walks MaxRightInfoNum entries, so
	/// RightInfoArr needs at least that many non-null entries.
	/// </summary>
	public virtual String GetLevelActionStr(int lv1,int lv2)
	{
		string str = string.Empty;
		for(int i = 0;i < MaxRightInfoNum;i++)
		{
			RightInfo ri = RightInfoArr[i];
			if(ri.Level <= lv1 || ri.Level > lv2)
			{
				continue;
			}
			str = str + ri.Content + "\n";
		}
		return str;
	}


	//检查
	public virtual string CheckRight(string type,int subid, int lv, int vip)
	{
		if(!RightTypeDict.ContainsKey(type))
		{
			return null;
		}
		UnityScript.Lang.Array iarr = RightTypeDict[type];
		if(iarr == null)
		{
			return null;
		}
		int len = iarr.length;
		int iTarget = -1;
		int i;
		for(i = 0;i < len;i++)
		{
			int ii = (int)iarr[i];
			if(RightInfoArr[ii].SubType)
			{
				if(!RightInfoArr[ii].CheckID(subid))
				{
					continue;
				}
			}
			{
				iTarget = ii;
				break;
			}
		}
		if(iTarget < 0)
		{
			return null;
		}
		if(lv < RightInfoArr[iTarget].Level || vip < RightInfoArr[iTarget].Vip)
		{
			return RightInfoArr[iTarget].Content;
		}
		return null;
	}



	/// <summary>
	/// Creates the inner object if it is absent; fresh clears its Inited flag before SetData(false,
	/// this) is called.
	/// </summary>
	public virtual RightDataInfoInner GetInner(bool fresh)
	{
		if(CInner == null || !CInner.Inited)
		{
			if(CInner == null)
				CInner = new RightDataInfoInner();
		}
		if(fresh)
			CInner.Inited = false;
			
		CInner.SetData(false,this);
		
		return CInner;
	}

	public virtual RightDataInfoInner GetInnerCons()
	{
		return new RightDataInfoInner();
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
				CInner = ds.InfoLoad(InfoText,GetInnerCons()) as RightDataInfoInner;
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
