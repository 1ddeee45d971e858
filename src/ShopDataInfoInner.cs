/*
 * Builds the shop and card tables once and hands references to them to a ShopItemInfo. SetData
 * runs InitShopItem the first time it is called with usexml false, then copies every table and
 * size into cinfo. InitShopItem fills the arrays with placeholder entries, calls SetShopItem, and
 * then indexes the slots whose CostType is above -1.
 */
using System;

[Serializable]
public partial class ShopDataInfoInner
{
    public ShopItemContent[] ShopItemContentArr;
    public int MaxShopItemNum;
    /// <summary>
    /// Slot indices of the shop items that have a cost type, in ascending order.
    /// </summary>
    public int[] ShopItemNumArr;
    /// <summary>
    /// Indexed by BuyID and holds that item's slot index, or -1 if there is none.
    /// </summary>
    public int[] ShopItemIDDict;
    public bool Inited;

    public ItemInfoContent[] ItemInfoContentArr;  // 卡片表.
    public int MaxItemInfoContentNum;

    public ItemTypeCardQuality ItemCardQualityTypeCostBasic;  // 基本星的各种类型数量表.
    public int ItemCardQualityBasicRankLen;

    public ItemHighCardQuality[] ItemCardQualityCostCommon;    // 卡片出现概率表3.
    public int ItemCardQualityCommonRankLen;
    public ItemHighCardQuality[] ItemCardQualityCostHigh;      // 卡片出现概率表2,3星.
    public int ItemCardQualityCostHighNum;

    public ShopDataInfoInner()
    {
        // These sizes fix the array lengths InitShopItem allocates, so changing them afterwards
        // does not resize existing tables.
        MaxShopItemNum = 100;
        MaxItemInfoContentNum = 3000;
        ItemCardQualityBasicRankLen = 160;
        ItemCardQualityCommonRankLen = 10;
        ItemCardQualityCostHighNum = 5;
    }

    public virtual void SetData(bool usexml, ShopItemInfo cinfo)
    {
        // With usexml true nothing is built here, and the existing arrays are passed on as they
        // are.
        if (!usexml && !Inited)
        {
            InitShopItem();
            Inited = true;
        }


        // Arrays are reference types, so cinfo shares these tables with this object rather than
        // getting copies.
        cinfo.ShopItemContentArr = ShopItemContentArr;
        cinfo.MaxShopItemNum = MaxShopItemNum;
        cinfo.ShopItemNumArr = ShopItemNumArr;
        cinfo.ShopItemIDDict = ShopItemIDDict;

        cinfo.ItemInfoContentArr = ItemInfoContentArr;
        cinfo.MaxItemInfoContentNum = MaxItemInfoContentNum;
        cinfo.ItemCardQualityTypeCostBasic = ItemCardQualityTypeCostBasic;
        cinfo.ItemCardQualityBasicRankLen = ItemCardQualityBasicRankLen;
        cinfo.ItemCardQualityCostCommon = ItemCardQualityCostCommon;
        cinfo.ItemCardQualityCommonRankLen = ItemCardQualityCommonRankLen;
        cinfo.ItemCardQualityCostHigh = ItemCardQualityCostHigh;
        cinfo.ItemCardQualityCostHighNum = ItemCardQualityCostHighNum;
    }

    public virtual void InitShopItem()
    {
        int i = 0;

        ShopItemIDDict = new int[MaxShopItemNum];
        ShopItemContentArr = new ShopItemContent[MaxShopItemNum];

        for (i = 0; i < MaxShopItemNum; i++)
        {
            ShopItemIDDict[i] = -1;
            ShopItemContentArr[i] = new ShopItemContent();

            ShopItemContentArr[i].ID = i;
            ShopItemContentArr[i].Name = string.Empty;
            ShopItemContentArr[i].Content = string.Empty;
            // A CostType of -1 marks an unused slot, and the scan after SetShopItem skips such
            // slots.
            ShopItemContentArr[i].CostType = -1;
            ShopItemContentArr[i].Cost = -1;
            ShopItemContentArr[i].ItemPicID = -1;
            ShopItemContentArr[i].BuyID = -1;
        }

        ItemInfoContentArr = new ItemInfoContent[MaxItemInfoContentNum];
        for (i = 0; i < MaxItemInfoContentNum; i++)
        {
            ItemInfoContentArr[i] = new ItemInfoContent();
            ItemInfoContentArr[i].ID = -1;
        }

        ItemCardQualityCostCommon = new ItemHighCardQuality[1];
        ItemCardQualityCostCommon[0] = new ItemHighCardQuality(-1, ItemCardQualityCommonRankLen);

        ItemCardQualityCostHigh = new ItemHighCardQuality[ItemCardQualityCostHighNum];
        for (i = 0; i < ItemCardQualityCostHighNum; i++)
            ItemCardQualityCostHigh[i] = new ItemHighCardQuality(i, -1);

        ItemCardQualityTypeCostBasic = new ItemTypeCardQuality(ItemCardQualityBasicRankLen);
        

        // SetShopItem runs after the placeholders exist, so whatever it assigns overwrites them
        // before the scan.
        SetShopItem();

        int len = 0;
        UnityScript.Lang.Array arr = new UnityScript.Lang.Array();
        for (i = 0; i < MaxShopItemNum; i++)
        {
            if (ShopItemContentArr[i].CostType > -1)
            {
                // BuyID must be between 0 and MaxShopItemNum-1, and if two slots share one, the
                // later slot wins. For example, slot 7 with BuyID 3 sets ShopItemIDDict[3] = 7.
                ShopItemIDDict[ShopItemContentArr[i].BuyID] = i;
                len++;
                arr.push(i);
            }
        }

        // For example, if only slots 2 and 5 have costs, ShopItemNumArr becomes {2, 5}.
        ShopItemNumArr = new int[len];
        for (i = 0; i < len; i++)
        {
            int arrI = Convert.ToInt32(arr[i]);
            ShopItemNumArr[i] = arrI;
        }
    }
}
