/*
 * Builds and shares a table of gamble offers: a fixed array of MaxGambleItemNum slots, a lookup
 * from each offer's GambleID to its slot, and a list of the filled slot indices. On the first
 * SetData call without usexml, InitGambleItem fills every slot with -1 placeholders, SetGambleItem
 * writes twenty built-in offers into slots 0 to 19, and CreateDataDict indexes them. Later calls,
 * or calls with usexml, only rebuild the index from whatever the arrays already hold. SetData then
 * hands all of these to the given GambleDataInfo.
 */
using UnityEngine;
using SimpleJSON;
using System;

[System.Serializable]
public class GambleDataInfoInner{

    public GambleItemContent[] GambleItemContentArr;//全屏的物品信息
	public int MaxGambleItemNum = 100;//全屏物品的数量
	/// <summary>
	/// Indices of the slots whose CostType is above -1, in ascending slot order; CreateDataDict
	/// replaces it on every call.
	/// </summary>
	private UnityScript.Lang.Array GambleItemNumArr;
	
	/// <summary>
	/// Filled by InitGambleItem with -1, meaning no slot for that GambleID; CreateDataDict then
	/// stores slot indices at the position given by each offer's GambleID.
	/// </summary>
	public int[] GambleItemIDDict;//构建唯一的ID字段访问这个GambleItemContentArr数组
    /// <summary>
    /// Becomes true after the first default fill, so later SetData calls keep the existing offers
    /// and only rebuild the index.
    /// </summary>
    public bool Inited = false;


    /// <summary>
    /// With usexml true the arrays are expected to be filled already, so only the index is rebuilt;
    /// otherwise the built-in table is created once.
    /// </summary>
    public virtual void SetData(bool usexml,GambleDataInfo cinfo)
    {
        if (usexml == true || Inited == true)
        {
            this.CreateDataDict();
        }
        else
        {
            this.InitGambleItem();
            Inited = true;
        }

        // The arrays are reference types, so cinfo shares them with this object and later changes
        // through either one are seen by both.
        cinfo.GambleItemContentArr = GambleItemContentArr;
        cinfo.MaxGambleItemNum = MaxGambleItemNum;
        cinfo.GambleItemNumArr = GambleItemNumArr;
        cinfo.GambleItemIDDict = GambleItemIDDict;
    }

	public virtual void CreateDataDict(){
        var ii = 0;
		// A new list on each call, so calling CreateDataDict repeatedly does not append the same
		// slot indices again.
		GambleItemNumArr = new UnityScript.Lang.Array();
		ii = 0;


		while (ii < MaxGambleItemNum) {


			// CostType -1 is the placeholder value, so only slots that were given an offer get
			// indexed. With the built-in table, slots 0 to 19 pass and GambleItemNumArr ends up
			// holding 0 through 19.
			if (GambleItemContentArr[ii].CostType > -1) {
				// GambleID is used directly as an index, so it must lie within GambleItemIDDict's
				// length; if two slots share a GambleID, the later slot wins. For example, slot 6
				// with GambleID 6 stores 6 at position 6.
				GambleItemIDDict[GambleItemContentArr[ii].GambleID] = ii;
				GambleItemNumArr.push(ii);
			}
			
			ii++;
		}
	}

    public virtual void InitGambleItem()
    {
        var ii = 0;
        // Both arrays are sized by MaxGambleItemNum, so changing that value before this runs
        // changes how many slots exist.
        GambleItemContentArr = new GambleItemContent[MaxGambleItemNum];
        GambleItemIDDict = new int[MaxGambleItemNum];


        for (ii = 0; ii < MaxGambleItemNum; ii++)
        {

            GambleItemIDDict[ii] =- 1;

			GambleItemContentArr[ii] = new GambleItemContent();

			GambleItemContentArr[ii].ID = ii;
			GambleItemContentArr[ii].Name = string.Empty;
			GambleItemContentArr[ii].Content = string.Empty;
			// Leaving CostType at -1 is what keeps an unused slot out of the index built by
			// CreateDataDict.
			GambleItemContentArr[ii].CostType = -1;
			GambleItemContentArr[ii].Cost = -1;
			GambleItemContentArr[ii].ItemBackPicID = -1;
			GambleItemContentArr[ii].GambleID = -1;
        }

        // The offers must be written before the index is built; in the other order every slot
        // would still have CostType -1 and nothing would be indexed.
        SetGambleItem();
        CreateDataDict();
    }

    /// <summary>
    /// Each GambleID here equals its slot index, so GambleItemIDDict maps 0 to 19 onto themselves.
    /// Slot 19 is the highest written, so MaxGambleItemNum must be at least 20 for this to stay in
    /// range.
    /// </summary>
    public virtual void SetGambleItem (){
        this.GambleItemContentArr[0].Name = "普通抽卡";
		this.GambleItemContentArr[0].Content = "掉落3星怪物卡";
		this.GambleItemContentArr[0].CostType = 1;
		this.GambleItemContentArr[0].Cost = 10000;
		this.GambleItemContentArr[0].ItemBackPicID = -1;
        this.GambleItemContentArr[0].GambleID = 0;
        // Only slots 0 to 2 set FreeCounter and FreeCDHour; the other offers keep whatever values
        // a new GambleItemContent starts with.
        this.GambleItemContentArr[0].FreeCounter = 11;
        this.GambleItemContentArr[0].FreeCDHour = 1.0f;

        this.GambleItemContentArr[1].Name = "优秀抽卡";
		this.GambleItemContentArr[1].Content = "掉落3星英雄卡，小概率掉落4星英雄卡";
		this.GambleItemContentArr[1].CostType = 0;
		this.GambleItemContentArr[1].Cost = 98;
		this.GambleItemContentArr[1].ItemBackPicID = -1;
		this.GambleItemContentArr[1].GambleID = 1;
        this.GambleItemContentArr[1].FreeCounter = 12;
        this.GambleItemContentArr[1].FreeCDHour = 12.0f;

        this.GambleItemContentArr[2].Name = "传奇抽卡";
		this.GambleItemContentArr[2].Content = "掉落4星英雄卡，小概率掉落5星英雄卡";
		this.GambleItemContentArr[2].CostType = 0;
		this.GambleItemContentArr[2].Cost = 298;
		this.GambleItemContentArr[2].ItemBackPicID = -1;
		this.GambleItemContentArr[2].GambleID = 2;
        this.GambleItemContentArr[2].FreeCounter = 13;
        this.GambleItemContentArr[2].FreeCDHour = 24.0f;

        this.GambleItemContentArr[3].Name = "普通十连抽";
		this.GambleItemContentArr[3].Content = "获得3星怪物卡";
		this.GambleItemContentArr[3].CostType = 1;
		// The ten-draw prices are nine times the single-draw prices: 9 × 10000 = 90000 here, 9 ×
		// 98 = 882 in slot 4, and 9 × 298 = 2682 in slot 5.
		this.GambleItemContentArr[3].Cost = 90000;
		this.GambleItemContentArr[3].ItemBackPicID = -1;
		this.GambleItemContentArr[3].GambleID = 3;
		
		this.GambleItemContentArr[4].Name = "优秀十连抽";
		this.GambleItemContentArr[4].Content = "获得3星英雄卡，小概率掉落4星英雄卡";
		this.GambleItemContentArr[4].CostType = 0;
		this.GambleItemContentArr[4].Cost = 882;
		this.GambleItemContentArr[4].ItemBackPicID = -1;
		this.GambleItemContentArr[4].GambleID = 4;
		
		this.GambleItemContentArr[5].Name = "传奇十连抽";
		this.GambleItemContentArr[5].Content = "获得4星英雄卡，小概率掉落5星英雄卡";
		this.GambleItemContentArr[5].CostType = 0;
		this.GambleItemContentArr[5].Cost = 2682;
		this.GambleItemContentArr[5].ItemBackPicID = -1;
		this.GambleItemContentArr[5].GambleID = 5;
		
		this.GambleItemContentArr[6].Name = "竞技场单抽";
		this.GambleItemContentArr[6].Content = "获得3星英雄卡，小概率掉落4星英雄卡";
		this.GambleItemContentArr[6].CostType = 2;
		this.GambleItemContentArr[6].Cost = 100;
		// From this slot on, ItemBackPicID counts up from 0, one per offer, reaching 13 at slot
		// 19; slots 0 to 5 keep -1.
		this.GambleItemContentArr[6].ItemBackPicID = 0;
		this.GambleItemContentArr[6].GambleID = 6;
		
		this.GambleItemContentArr[7].Name = "竞技场10连抽";
		this.GambleItemContentArr[7].Content = "获得3星英雄卡，小概率掉落4星英雄卡";
		this.GambleItemContentArr[7].CostType = 2;
		this.GambleItemContentArr[7].Cost = 900;
		this.GambleItemContentArr[7].ItemBackPicID = 1;
		this.GambleItemContentArr[7].GambleID = 7;

		this.GambleItemContentArr[8].Name = "3星材料卡碎片";
		this.GambleItemContentArr[8].Content = "获得3星材料卡碎片4个，用于3星英雄进阶";
		this.GambleItemContentArr[8].CostType = 2;
		this.GambleItemContentArr[8].Cost = 10;
		this.GambleItemContentArr[8].ItemBackPicID = 2;
		this.GambleItemContentArr[8].GambleID = 8;
		
		this.GambleItemContentArr[9].Name = "4星材料卡碎片";
		this.GambleItemContentArr[9].Content = "获得4星材料卡碎片2个，用于4星英雄进阶";
		this.GambleItemContentArr[9].CostType = 2;
		this.GambleItemContentArr[9].Cost = 50;
		this.GambleItemContentArr[9].ItemBackPicID = 3;
		this.GambleItemContentArr[9].GambleID = 9;
		
		this.GambleItemContentArr[10].Name = "5星材料卡碎片";
		this.GambleItemContentArr[10].Content = "获得5星材料卡碎片1个，用于5星英雄进阶";
		this.GambleItemContentArr[10].CostType = 2;
		this.GambleItemContentArr[10].Cost = 70;
		this.GambleItemContentArr[10].ItemBackPicID = 4;
		this.GambleItemContentArr[10].GambleID = 10;
		
		
		this.GambleItemContentArr[11].Name = "6星材料卡碎片";
		this.GambleItemContentArr[11].Content = "获得6星材料卡碎片1个，用于6星英雄进阶";
		this.GambleItemContentArr[11].CostType = 2;
		this.GambleItemContentArr[11].Cost = 150;
		this.GambleItemContentArr[11].ItemBackPicID = 5;
		this.GambleItemContentArr[11].GambleID = 11;
		
		
		this.GambleItemContentArr[12].Name = "心法丹材料包";
		this.GambleItemContentArr[12].Content = "概率获得1级心法丹,2级心法丹,3级心法丹,4级心法丹";
		this.GambleItemContentArr[12].CostType = 2;
		this.GambleItemContentArr[12].Cost = 50;
		this.GambleItemContentArr[12].ItemBackPicID = 6;
		this.GambleItemContentArr[12].GambleID = 12;
		
		this.GambleItemContentArr[13].Name = "武者心法丹材料包";
		this.GambleItemContentArr[13].Content = "概率获得1级武者心法丹,2级武者心法丹,3级武者心法丹,4级武者心法丹";
		this.GambleItemContentArr[13].CostType = 2;
		this.GambleItemContentArr[13].Cost = 50;
		this.GambleItemContentArr[13].ItemBackPicID = 7;
		this.GambleItemContentArr[13].GambleID = 13;
		
		
		this.GambleItemContentArr[14].Name = "仙术士心法丹材料包";
		this.GambleItemContentArr[14].Content = "概率获得1级仙术士心法丹,2级仙术士心法丹,3级仙术士心法丹,4级仙术士心法丹";
		this.GambleItemContentArr[14].CostType = 2;
		this.GambleItemContentArr[14].Cost = 50;
		this.GambleItemContentArr[14].ItemBackPicID = 8;
		this.GambleItemContentArr[14].GambleID = 14;
		
		this.GambleItemContentArr[15].Name = "刺客心法丹材料包";
		this.GambleItemContentArr[15].Content = "概率获得1级刺客心法丹,2级刺客心法丹,3级刺客心法丹,4级刺客心法丹";
		this.GambleItemContentArr[15].CostType = 2;
		this.GambleItemContentArr[15].Cost = 50;
		this.GambleItemContentArr[15].ItemBackPicID = 9;
		this.GambleItemContentArr[15].GambleID = 15;
		
		this.GambleItemContentArr[16].Name = "药师心法丹材料包";
		this.GambleItemContentArr[16].Content = "概率获得1级药师心法丹,2级药师心法丹,3级药师心法丹,4级药师心法丹";
		this.GambleItemContentArr[16].CostType = 2;
		this.GambleItemContentArr[16].Cost = 50;
		this.GambleItemContentArr[16].ItemBackPicID = 10;
		this.GambleItemContentArr[16].GambleID = 16;
		
		this.GambleItemContentArr[17].Name = "祭祀心法丹材料包";
		this.GambleItemContentArr[17].Content = "概率获得1级祭祀心法丹,2级祭祀心法丹,3级祭祀心法丹,4级祭祀心法丹";
		this.GambleItemContentArr[17].CostType = 2;
		this.GambleItemContentArr[17].Cost = 50;
		this.GambleItemContentArr[17].ItemBackPicID = 11;
		this.GambleItemContentArr[17].GambleID = 17;

		this.GambleItemContentArr[18].Name = "主动技能碎片10连抽";
		this.GambleItemContentArr[18].Content = "获得主动技能碎片";
		this.GambleItemContentArr[18].CostType = 2;
		this.GambleItemContentArr[18].Cost = 90;
		this.GambleItemContentArr[18].ItemBackPicID = 12;
		this.GambleItemContentArr[18].GambleID = 18;
		
		this.GambleItemContentArr[19].Name = "被动技能碎片10连抽";
		this.GambleItemContentArr[19].Content = "获得被动技能碎片";
		this.GambleItemContentArr[19].CostType = 2;
		this.GambleItemContentArr[19].Cost = 90;
		this.GambleItemContentArr[19].ItemBackPicID = 13;
		this.GambleItemContentArr[19].GambleID = 19;

    }


}
