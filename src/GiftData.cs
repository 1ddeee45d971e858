/*
 * Builds a fixed table of gift notes when the component starts. InitGiftNoteInfo creates
 * MaxGiftNoteInfoNum blank notes, each typed by its index, and SetData then writes the text of
 * note 0.
 */
using UnityEngine;
using System;

[Serializable]
public class GiftNoteInfo {
	
	public int Type;

	public int Param;
	
	public string HeadStr;
	public string ContentStr;
	
	public GiftNoteInfo()
	{
		Type=-1;
		Param=-1;
		HeadStr=string.Empty;
		ContentStr=string.Empty;
	}
}

[Serializable]
public class GiftDataInfo : MonoBehaviour {
	
	[NonSerialized]
	public int MaxGiftNoteInfoNum;	//最大礼物数目个数
	
	[NonSerialized]
	public GiftNoteInfo[] GiftNoteInfoArr;	//礼物本身组

	public GiftDataInfo()
	{
		MaxGiftNoteInfoNum=100;
	}
	
	public virtual void InitGiftNoteInfo()
	{
		int i;
		
		//初始化礼物文本结构
		GiftNoteInfoArr=new GiftNoteInfo[MaxGiftNoteInfoNum];
		
		for(i=0;i<MaxGiftNoteInfoNum;i++)
		{
			GiftNoteInfoArr[i]=new GiftNoteInfo();
			GiftNoteInfoArr[i].Type=i;					//其类型为礼物编号
		}
		
		SetData();
	}
	
	
	public virtual void Start(){
		InitGiftNoteInfo();
	}
	
	/// <summary>
	/// Relies on the array from InitGiftNoteInfo having at least one slot; a subclass can override
	/// it to fill more notes.
	/// </summary>
	public virtual void SetData()
	{
		GiftNoteInfoArr[0].Param=0;							//礼包字典
		GiftNoteInfoArr[0].HeadStr="每日任务";					//礼包名称
		GiftNoteInfoArr[0].ContentStr="每日任务奖励礼包";				//礼包内容
	}
	
	public virtual void Main(){}
	
}
