/*
 * Builds the help book page table on start. InitInfo allocates MaxMainPageInfoNum blank pages with
 * IDs equal to their index, SetData writes headings for pages 0 to 9, and a scan then records how
 * many leading pages have headings.
 */
using UnityEngine;
using System;

[Serializable]
public class MainPageInfo {
	
	public int ID;
	
	public string Head;
	public string Content;
	public string ContentAdd;
	
	public MainPageInfo()
	{
		ID=-1;
		Head= string.Empty;
		Content=string.Empty;
		ContentAdd=string.Empty;		
	}
}

[Serializable]
public class HelpDataInfo : MonoBehaviour {
	
	//书本数目最大值
	public int MaxMainPageInfoNum;
	
	//书本内容
	[NonSerialized]
	public MainPageInfo[] MainPageInfoArr;
	
	//现有数目最大值
	public int NowMainPageInfoNumMax;
	
	/// <summary>
	/// Because MaxMainPageInfoNum is public and serialized, the value saved on the component may
	/// replace this 100; SetData writes to pages 0 to 9, so it must be at least 10.
	/// </summary>
	public HelpDataInfo()
	{
		MaxMainPageInfoNum=100;
	}
	
	public virtual void InitInfo()
	{
		int i;
		
		//初始化书本内容结构
		MainPageInfoArr=new MainPageInfo[MaxMainPageInfoNum];
		
		for(i=0;i<MaxMainPageInfoNum;i++)
		{
			MainPageInfoArr[i]=new MainPageInfo();
			MainPageInfoArr[i].ID=i;			
		}
		
		SetData();
		
		// NowMainPageInfoNumMax becomes the index of the first page with an empty heading, which
		// is 10 with the data below; if every page has a heading, it keeps its earlier value.
		for(i=0;i<MaxMainPageInfoNum;i++)
			if(MainPageInfoArr[i].Head==string.Empty)
			{
				NowMainPageInfoNumMax=i;
				break;
			}
		
		
	}
	
	
	public virtual void Start(){
		InitInfo();
	}
	
	/// <summary>
	/// The scan after this call checks only Head, so the empty Content and ContentAdd values do not
	/// change the page count.
	/// </summary>
	public virtual void SetData()
	{
		MainPageInfoArr[0].Head="天朝仙术秘籍 01";
		MainPageInfoArr[0].Content=string.Empty;
		MainPageInfoArr[0].ContentAdd=string.Empty;
		
		MainPageInfoArr[1].Head="天朝仙术秘籍 02";
		MainPageInfoArr[1].Content=string.Empty;
		MainPageInfoArr[1].ContentAdd=string.Empty;
		
		MainPageInfoArr[2].Head="天朝道家真籍 01";
		MainPageInfoArr[2].Content=string.Empty;
		MainPageInfoArr[2].ContentAdd=string.Empty;
		
		MainPageInfoArr[3].Head="天朝道家真籍 02";
		MainPageInfoArr[3].Content=string.Empty;
		MainPageInfoArr[3].ContentAdd=string.Empty;
				
		MainPageInfoArr[4].Head="天朝天条法籍 01";
		MainPageInfoArr[4].Content=string.Empty;
		MainPageInfoArr[4].ContentAdd=string.Empty;
		
		MainPageInfoArr[5].Head="天朝天条法籍 02";
		MainPageInfoArr[5].Content=string.Empty;
		MainPageInfoArr[5].ContentAdd=string.Empty;
		
		MainPageInfoArr[6].Head="天朝魔派狂籍 01";
		MainPageInfoArr[6].Content=string.Empty;
		MainPageInfoArr[6].ContentAdd=string.Empty;
		
		MainPageInfoArr[7].Head="天朝魔派狂籍 02";
		MainPageInfoArr[7].Content=string.Empty;
		MainPageInfoArr[7].ContentAdd=string.Empty;
		
		MainPageInfoArr[8].Head="天朝心术度籍 01";
		MainPageInfoArr[8].Content=string.Empty;
		MainPageInfoArr[8].ContentAdd=string.Empty;
		
		MainPageInfoArr[9].Head="天朝心术度籍 02";
		MainPageInfoArr[9].Content=string.Empty;
		MainPageInfoArr[9].ContentAdd=string.Empty;
	}
	
	public virtual void Main(){}
	
}
