//////////////////////////
//Parameters for building TD
//////////////////////////
using UnityEngine;

[System.Serializable]
public partial class TDDataInfoInner
{
	public int MaxTDStoryContentNum;
	public TDStoryContent[] TDStoryContentArr;
	//保存加强图中建造房屋的价格
	public int[] TDBuyCostArr;
	
	public int MaxTDNodeContentNum;
	

	public bool Inited;
	/// <summary>
	/// The constructor fixes the sizes that InitTD allocates: 11 stories of 100 nodes each.
	/// </summary>
	public TDDataInfoInner()
	{
		//TD配置
		MaxTDStoryContentNum = 11;
		TDBuyCostArr = new int[]{50,50,50,-1,-1,-1,-1,-1,-1,50,50,-1};
		
		MaxTDNodeContentNum = 100;
	}
	
	//读取数据
	public virtual void SetData(bool usexml,TDStoryInfo cinfo)
	{
		//如果不从xml读取，从代码中读取，执行相应操作
		if(!usexml && !Inited)
		{
			// Inited stops later code-path calls from rebuilding the arrays. When usexml is true,
			// nothing is built here.
			InitTD();
			Inited = true;
		}
		
		cinfo.MaxTDStoryContentNum = MaxTDStoryContentNum;
		// This assigns the array reference, so cinfo and this object share one array.
		cinfo.TDStoryContentArr = TDStoryContentArr;
		
		// This is a static field, so the cost array is set on the type rather than on cinfo.
		TDStoryInfo.TDBuyCostArr = TDBuyCostArr;
	}
	

	public virtual void InitTD()
	{
		int i = 0;
		int w =0;
		TDStoryContentArr = new TDStoryContent[MaxTDStoryContentNum];
		for(i = 0;i < MaxTDStoryContentNum;i++)
		{
			TDStoryContentArr[i] = new TDStoryContent();
			
			TDStoryContentArr[i].TDNodeContentArr = new TDNodeContent[MaxTDNodeContentNum];
			// Each node is constructed with its own index, from 0 to 99.
			for(w = 0;w < MaxTDNodeContentNum;w++)
				TDStoryContentArr[i].TDNodeContentArr[w] = new TDNodeContent(w);
		}
		
		SetTD();
	}
}
