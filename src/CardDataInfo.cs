/*
 * Holds card configuration and the arithmetic built on it: a card-id dictionary of
 * CardInfoContent, texture arrays for backs, frames and action art, and static cost tables and
 * factor constants. StartInfo must run first, and it runs once. It fills ProCardManager from the
 * "Cards" object and ProSkillDataInfo from this object when they are unset. It then loads a
 * CardDataInfoInner from InfoText through the DataSerializer on "Tools" and hands this component
 * to its SetData. Picture getters turn a card id into its ShowID, then into the CardData component
 * on the matching CardManager object. Power is computed from a nested card record, star-indexed
 * base values and SkillDataInfo skill power.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class CardDataInfo : MonoBehaviour {
		public bool InitOK = false;
		[System.NonSerialized]
		public CardManager ProCardManager = null;
		[System.NonSerialized]
		public SkillDataInfo ProSkillDataInfo = null;
		[System.NonSerialized]
		private CardInfoContent[] CardInfoArr = null;
		[System.NonSerialized]
		public int MaxCardNum = 10000;
		/// <summary>
		/// Keyed by card id; GetCardInfo returns null for a missing key instead of throwing.
		/// </summary>
		public Dictionary<int, CardInfoContent> CardInfoDict = new Dictionary<int, CardInfoContent>();
		/// <summary>
		/// Indexed by card type id and holds a card id, with a negative entry meaning no card;
		/// callers bound the index by MaxCardNum.
		/// </summary>
		[System.NonSerialized]
		public int[] CardIDDict = null;
		public Texture2D[] ClassPicArr = null;
		public Texture2D[] BackPicArr = null;

// 1b
		public Texture2D[] FramePicArr = null;
		public Texture2D[] FrontFramePicArr = null;
		public Texture2D[] ActFrontFramePicArr = null;
		public Texture2D[] ActPicArr = null;

		// 1d

		[System.NonSerialized]
		public int[] CardCostExp = null;
		// 1e
		[System.NonSerialized]
		public int MaxCostExpType = 20;
		/// <summary>
		/// Nested lists where [area][use type] gives a list of type ids, read by
		/// GetAreaTypeCardDataArr, with MaxCardUseTypeNum bounding the second index.
		/// </summary>
		[System.NonSerialized]
		public Array AreaCardNumArr = null;
		[System.NonSerialized]
		public int MaxCardUseTypeNum = 3;
		/// <summary>
		/// Indexed by a card's Star in GetRebornCostArr.
		/// </summary>
		[System.NonSerialized]
		public RebornContent[] RebornInfoArr = null;
		[System.NonSerialized]
		public int[] RebornCostLvArr = null;
		[System.NonSerialized]
		public static int MaxStarNum = 7;
        /// <summary>
        /// Each star has a pair of entries: entry star*2 is the base cost and entry star*2+1 the
        /// per-level rate. GetQualityCost reads this money list when moneyType is true and the gold
        /// list below otherwise.
        /// </summary>
        [System.NonSerialized]
        public static int[] CardQualityMoneyStarList = null;
		[System.NonSerialized]
        public static int[] CardQualityGoldStarList = null;
		/// <summary>
		/// Same base and rate pair layout, read by GetSkillCost.
		/// </summary>
		[System.NonSerialized]
        public static int[] CardSkillMoneyStarList = null;
        /// <summary>
        /// Indexed by card star in CountPower, so stars 0 to 6 are the valid range for this
        /// seven-entry table and for the factor table below.
        /// </summary>
        public int[] DefaultPowerfulBase = { 0, 700, 850, 1000, 1150, 1300, 1450 }; //注： （7星卡为12000费用卡，7星5级战斗值根据12000费用卡强化参数计算）
        public Array DefaultPowerfulFactor = new int[] { 0, 70, 85, 100, 115, 130, 145 };
        [System.NonSerialized]
        public static int RebornCostNumMax = 6;
        /// <summary>
        /// Per-slot weights that GetCardEquip sums for each set slot bit when the effect is
        /// requested.
        /// </summary>
        [System.NonSerialized]
        public static float[] CardRebornEquipEffectArr = { 1.0f, 2.0f, 3.0f, 4.0f, 5.0f, 6.0f };

        /// <summary>
        /// Added once per star in CountPower, e.g. 50 * 3 = 150 for a three-star card.
        /// </summary>
        public int DefaultPowerfulStar = 50;
        public float DefaultCardUpdateExpFactor = 0.05f;
        [System.NonSerialized]
        public static float CardUpdateLevelFactor = 0.4f;
        [System.NonSerialized]
        public static int CardQualityMaxNumFactor = 2;
        [System.NonSerialized]
        public static float CardQualityEffectFactor = 0.1f;
        [System.NonSerialized]
        public static float CardQualityExtraLevelNum = 1; //1
        /// <summary>
        /// Weights the first three entries of the extra quality list and all six entries of the
        /// extra reborn list.
        /// </summary>
        [System.NonSerialized]
        public static float CardQualityExtraLevelFactor = 0.2f; //0.2
        [System.NonSerialized]
        public static float CardQualityExtraLevelCostFactor = 0.6f; //0.6
        [System.NonSerialized]
        public static float CardQualityHighExtraLevelNum = 0.2f;
        /// <summary>
        /// Weights entries 3 to 5 of the extra quality list.
        /// </summary>
        [System.NonSerialized]
        public static float CardQualityHighExtraLevelFactor = 1.0f;
        [System.NonSerialized]
        public static float CardQualityHighExtraLevelCostFactor = 10.0f;
        [System.NonSerialized]
        public static float CardQualityHighExtraMainRequest = 3.0f; //注：强化额外的等级，需要主卡3级15星 - 之后15星对应的强化只按 3级10星 算
        [System.NonSerialized]
        public static float CardQualityHighExtraMainTop = 5.0f;
        [System.NonSerialized]
        public static float CardRebornLevelFactor = 1.0f;
        [System.NonSerialized]
        public static int CardRebornCardMaxNum = 5;
        [System.NonSerialized]
        public static float[] CardRebornCardCostFactor = { 2.0f, 3.0f };
        [System.NonSerialized]
        public static int CardRebornExtraNum = 5;
        [System.NonSerialized]
        public static float CardRebornExtraFactor = 1.0f;
        [System.NonSerialized]
        public static float CardRebornExtraLvAttackFactor = 1.0f;
        [System.NonSerialized]
        public static float CardRebornExtraLvDefenseFactor = 2.2f;
        [System.NonSerialized]
        public static float[] CardRebornExtraCostFactor = { 0.2f, 0.1f };
        [System.NonSerialized]
        public static float[] CardRebornExtraClearCostFactor = { 0.3f, 0.15f };
        [System.NonSerialized]
        public static int CardRebornExtraPointMax = 40;
		//卡牌配置 - 1f
		public TextAsset InfoText = null; //0001CardInfo.txt
		public CardDataInfoInner CInner = null;
		public bool Inited = false;

		/// <summary>
		/// Backs are laid out in blocks of ten: type 0 or below uses index area, and any positive
		/// type uses area + 10. For example, area 3 with type 1 reads index 13, and an index past
		/// the array end gives null.
		/// </summary>
		public Texture2D GetAreaPic(int area, int type){//0：区域，1：属性 2种类型
			if(area < 0) return null;
			int id = area;
			if(type > 0) id += (1 * 10);
			if(id >= BackPicArr.Length)	return null;
			return BackPicArr[id];
		}

		/// <summary>
		/// type is only tested for a negative value and does not choose the texture; frame picks
		/// the front-frame array over the plain action array.
		/// </summary>
		public Texture2D GetActPic(int actid, int type, bool frame){
			if(type < 0) return null;
			int id = actid;
			if(frame){
				if(id >= ActFrontFramePicArr.Length) return null;
				return ActFrontFramePicArr[id];
			} else {
				if(id >= ActPicArr.Length) return null;
				return ActPicArr[id];
			}
		}

// 1b
		public Texture2D GetFramePic(int star, int type, bool front){ return GetFramePic(star, type, front, 0); }
		/// <summary>
		/// The index is star, plus 10 for type 1 or 20 for type 2 (other types add nothing), plus
		/// 30 per ctype. For example, star 2, type 2, ctype 1 gives 2 + 20 + 30 = 52. The
		/// three-argument overload passes ctype 0, and front selects FrontFramePicArr over
		/// FramePicArr.
		/// </summary>
		public Texture2D GetFramePic(int star, int type, bool front, int ctype){
			if(star < 0) return null;
			int id = star;
			if(type == 1) id += (1 * 10);
			else if(type == 2) id += (2 * 10);
			id += ctype * 30;
			if(front){
				if(id >= FrontFramePicArr.Length) return null;
				return FrontFramePicArr[id];
			} else {
				if(id >= FramePicArr.Length) return null;
				return FramePicArr[id];
			}
		}
		public CardInfoContent GetCardInfo(int cardid){ //有调用
			if(CardInfoDict.ContainsKey(cardid)) return CardInfoDict[cardid];
			return null;
		}

		/// <summary>
		/// Looks up the card and uses its Star to pick the RebornContent. It returns SubCost when
		/// RebornType is 1 and MainCost for any other value; a missing card or a star outside
		/// RebornInfoArr gives null.
		/// </summary>
		public RebornCost GetRebornCostArr(int cardtype){ //有调用
			if(cardtype < 0) return null;
			CardInfoContent info = GetCardInfo(cardtype);
			if(info == null) return null;
			if(info.Star < 0 || info.Star >= RebornInfoArr.Length) return null;
			RebornContent rcontent = RebornInfoArr[info.Star];
			if(info.RebornType != 1){
				return rcontent.MainCost;
			}
			return rcontent.SubCost;
		}

		public static int GetSkillCost(int star, int slv){
			if(star < 0) star = 0;
			// A star at or above MaxStarNum is set to MaxStarNum itself, so the tables are read at
			// index MaxStarNum*2 and MaxStarNum*2+1, which is 14 and 15 for 7.
			if(star >= MaxStarNum) star = MaxStarNum;
			if(slv < 0) slv = 0;
			int baseValue = 0;
			int rateValue = 0;
			baseValue = CardSkillMoneyStarList[star*2];
			rateValue = CardSkillMoneyStarList[star*2+1];
			// The cost is linear in skill level: with base 100 and rate 20, level 3 costs 100 + 20
			// * 3 = 160.
			return baseValue + rateValue * slv;
		}

		public static int GetQualityCost(bool moneyType, int star, int qlv, int mlv, bool all){ //有调用
			if(star < 0) star = 0;
			if(star >= MaxStarNum) star = MaxStarNum;
			if(qlv < 0) qlv = 0;
			// The target level mlv is capped at ten above the current level qlv.
			if(mlv > qlv + 10) mlv = qlv + 10;
			int baseValue = 0;
			int rateValue = 0;
			// Equal levels mean no step is needed, so both parts are zero and the result is 0.
			if(qlv == mlv){
				baseValue = 0;
				rateValue = 0;
			} else if(moneyType){
				baseValue = CardQualityMoneyStarList[star*2];
				rateValue = CardQualityMoneyStarList[star*2+1];
			} else {
				baseValue = CardQualityGoldStarList[star*2];
				rateValue = CardQualityGoldStarList[star*2+1];
			}
			// Without all, returns the cost of the single step from qlv.
			if(!all) return baseValue + rateValue * qlv;
			// With all, sums the steps qlv to mlv-1 as an arithmetic series, count times first
			// plus last over two. Base 100, rate 10, qlv 2, mlv 5 gives 3 * (120 + 140) / 2 = 390,
			// which equals 120 + 130 + 140.
			int sum = (((mlv - qlv)) * (baseValue + rateValue * qlv + baseValue + rateValue * (mlv-1))) / 2;
			return sum;
		}

		/// <summary>
		/// A null or empty pack gives 0; element 0 must itself be a card record in the layout
		/// CountPower(Array) reads.
		/// </summary>
		public virtual int CountPackPower(Array cardPackArr){
			if(cardPackArr == null) return 0;
			if(cardPackArr.length < 1) return 0;
				 // The power of the first card in the pack is returned.
				 return CountPower((Array)((Array)cardPackArr[0])); //start 0
		}

		/// <summary>
		/// Unpacks a card record: index 0 is the id, 1 the level, 3 quality, 4 inner level and 5
		/// reborn. Index 7 is the skill list, with the id at 2 and the level at 3. Index 9 is the
		/// extra list, whose entries 1 and 10 are read, and equip comes from GetCardEquip.
		/// </summary>
		public virtual int CountPower(Array cardArr){ //有调用
			if(cardArr == null) return 0;
			int cardID = (int)cardArr[0];
			int cardLv = (int)cardArr[1];
			int quality = (int)cardArr[3];
			int innerlv = (int)cardArr[4];
			int reborn = (int)cardArr[5];
			float equip = GetCardEquip(cardArr, true);
			
			//贰 - 额外列表
			Array elist = (Array)cardArr[9];
			int ereborn = (int)elist[1];
			Array rtlist = (Array)elist[10]; 
			Array esqList = null; 
			Array erqList = null; 
			// The two lists are read only when entry 10 has at least three elements; otherwise
			// both stay null and their terms in the power formula are zero.
			if(rtlist != null && rtlist.length >= 3){
				esqList = (Array)rtlist[0];  //获得技能提升
				erqList = (Array)rtlist[1];  //获得品质提升
			}

			Array skillArr = (Array)cardArr[7];
			int skillid1 = (int)skillArr[2];
			int skilllv1 = (int)skillArr[3];
			
			return CountPower(cardID, cardLv, ereborn, equip, quality, skillid1, innerlv, skilllv1, reborn, esqList, erqList);
		}

		public virtual int CountPower(int cardID, int cardLv, int quality, float equip, 
			int innerlv, int skillid1, int skilllv1, int skillid2, int skilllv2, Array qualityArr, Array rebornArr){
			// Returns 0 for ids outside 0 to MaxCardNum-1, for levels below 1, or for cards
			// missing from the dictionary.
			if(cardID < 0 || cardID >= MaxCardNum || cardLv < 1) return 0;
			CardInfoContent cinfo = GetCardInfo(cardID);
			if(cinfo == null) return 0;
			int star = cinfo.Star;
			// The card's second configured skill is valued with innerlv and the true flag,
			// separately from the two skills passed in.
			int extraSkillID = cinfo.SkillIDList[1];

			int extraSkillPoint = ProSkillDataInfo.CountPower(extraSkillID, innerlv, true);
			int skillPoint1 = ProSkillDataInfo.CountPower(skillid1, skilllv1, false);
			int skillPoint2 = ProSkillDataInfo.CountPower(skillid2, skilllv2, false);

			int defaultPowerfulBase = DefaultPowerfulBase[star];
			int defaultPowerfulFactor = (int)DefaultPowerfulFactor[star];

			// Computes base plus factor times the weighted sum of level, equip, quality and the
			// two extra lists, plus 50 per star. A three-star card (base 1000, factor 100) at
			// level 10 with all else zero gives 1000 + 100 * (0.4 * 10) + 150 = 1550.
			int theoPowerful = (int)(defaultPowerfulBase + ((1.0f * defaultPowerfulFactor) * ((DefaultCardUpdateExpFactor*0) + CardUpdateLevelFactor*cardLv + CardRebornLevelFactor*equip + CardQualityEffectFactor*quality + GetCardExtraQuality(qualityArr) + GetCardExtraReborn(rebornArr))) + DefaultPowerfulStar*star); //必定计算，int转float进float算取整

			// Skill power from SkillDataInfo is added on top of the card's own value.
			int result = theoPowerful + extraSkillPoint + skillPoint1 + skillPoint2;
			return result;
		}


		public virtual float GetCardEquip(Array cardData, bool usereffect){ //有调用
			if(cardData == null) return 0;
			// Reads the bit field at entry 5 of the extra list at index 9; a negative field counts
			// as 0.
			Array ei = ((Array)cardData[9]);
			int inbit = (int)ei[5]; //改造额外一个分项
			if(inbit < 0) inbit = 0;
			int i = 0;
			float inbitval = 0f;
			for(i = 0; i < 6; i++){
				// Only the even bits 0, 2, 4, 6, 8 and 10 are tested, one per slot. A field of 17
				// sets bits 0 and 4, which are slots 0 and 2, giving 1 + 3 = 4 with effect weights
				// or 2 as a plain count.
				int val = (inbit >> (2*i)) & 0x1;
				if(val > 0){
					if(usereffect)
						inbitval += CardRebornEquipEffectArr[i];
					else
						inbitval += 1;
				}
			}
			return inbitval;
		}

		/// <summary>
		/// Needs at least six entries, else returns 0, and entries past the sixth are ignored. With
		/// [1, 0, 0, 2, 0, 0] the result is 0.2 * 1 + 1.0 * 2 = 2.2.
		/// </summary>
		public virtual float GetCardExtraQuality(Array paramArr){ //有调用
			if(paramArr == null) return 0;
			if(paramArr.length < 6) return 0;
			float quality = 0;
			for(int i=0; i<6; i++){
				float val = Convert.ToSingle(paramArr[i]);
				if(i < 3) quality += CardQualityExtraLevelFactor*val;
				else quality += CardQualityHighExtraLevelFactor*val;
			}
			return quality;
		}

		/// <summary>
		/// Same six-entry rule, with every entry weighted by CardQualityExtraLevelFactor, e.g. six
		/// ones give 1.2.
		/// </summary>
		public virtual float GetCardExtraReborn(Array paramArr){ //有调用
			if(paramArr == null) return 0;
			if(paramArr.length < 6) return 0;
			float quality = 0;
			for(int i=0; i<6; i++){
				float val = Convert.ToSingle(paramArr[i]);
				quality += CardQualityExtraLevelFactor*val;
			}
			return quality;
		}

		/// <summary>
		/// Returns null for a negative or out-of-range area or use type, or when the area table is
		/// not loaded. Otherwise it returns a new Array of the CardInfoContent found for each
		/// listed id. Ids out of range or absent from the dictionary are skipped, so an empty list
		/// gives an empty Array rather than null.
		/// </summary>
		public virtual Array GetAreaTypeCardDataArr(int areaID, int usefulID){ //有调用
			if(areaID < 0 || usefulID < 0){
				return null;
			} else if(AreaCardNumArr == null || areaID >= AreaCardNumArr.length || usefulID >= MaxCardUseTypeNum){
				return null;
			} else {
				Array cardlist = (Array)((Array)AreaCardNumArr[areaID])[usefulID];
				Array cardarr = new Array();
				int i = 0; int len = cardlist.length;
				CardInfoContent cinfo = null;
				int typeid;
				for(i=0; i<len; i++){
					//取得TypeID
					typeid = (int)cardlist[i];
					if(typeid < 0 || typeid >= MaxCardNum) continue;
					cinfo = GetCardInfo(typeid); //typeid不是cardid
					if(cinfo == null) continue;
					cardarr.push(cinfo);
				}
				return cardarr;
			}
		}



		public Texture2D GetClassPic(int classID){
			if(classID < 0 || classID >= ClassPicArr.Length) return null;
			return ClassPicArr[classID];
		}
		//卡牌类型卡牌基本属性 - 1g
		public CardInfoContent GetCardTypeIDData(int typeID){ //有调用
			if(typeID < 0 || typeID >= MaxCardNum) return null;
			int cardID = CardIDDict[typeID];
			if(cardID < 0) return null;
			return GetCardInfo(cardID);
		}
		/// <summary>
		/// There is no negative check here: a negative mapped id is turned into null by GetCardPic.
		/// </summary>
		public Texture2D GetCardTypeIDPic(int cardTypeID, int subType){ //subType = 0，第1个，1，第2个... 有调用
			if(cardTypeID < 0 || cardTypeID >= MaxCardNum) return null;
			int cardID = CardIDDict[cardTypeID];
			return GetCardPic(cardID, subType);
		}
		public Texture2D GetCardPic(int cardID, int subType){
			if(cardID < 0) return null;
			//subType = 0，第1个，1，第2个...
			//ShowID 需要使用CardInfo表
			//需要多图片 - 不能直接使用 ShowID
			CardInfoContent info = GetCardInfo(cardID);
			if(info == null) return null;
			int showID = info.ShowID;
			// A negative ShowID is logged and yields null rather than a texture.
			if(showID < 0){
				Debug.Log("error cardid " + cardID);
				showID = 0;
				return null;
			}
			return GetCardPicFromShowID(showID, subType);
		}
		public Texture2D GetCardEffectPic(int cardID, int subType){
			if(cardID < 0) return null;
			//subType = 0，第1个，1，第2个...
			//ShowID 需要使用CardInfo表
			//需要多图片 - 不能直接使用 ShowID
			CardInfoContent info = GetCardInfo(cardID);
			if(info == null) return null;
			int showID = info.ShowID;
			if(showID < 0){
				Debug.Log("error cardid " + cardID);
				showID = 0;
				return null;
			}
			return GetCardEffectPicFromShowID(showID, subType);
		}
		public Texture2D GetCardFrontPic(int cardID, int subType){
			if(cardID < 0) return null;
			//subType = 0，第1个，1，第2个...
			//ShowID 需要使用CardInfo表
			//需要多图片 - 不能直接使用 ShowID
			CardInfoContent info = GetCardInfo(cardID);
			if(info == null) return null;
			int showID = info.ShowID;
			if(showID < 0){
				Debug.Log("error cardid " + cardID);
				showID = 0;
				return null;
			}
			return GetCardFrontPicFromShowID(showID, subType);
		}

		/// <summary>
		/// ShowID indexes CardManager.CardObjectSet, and the texture comes from that object's
		/// CardData. A subType inside the name array returns that picture; any other subType,
		/// including a negative one, returns null.
		/// </summary>
		public Texture2D GetCardPicFromShowID(int showID, int subType){
			if(showID < 0){
				return null;
			}
			GameObject cardInfo = ProCardManager.CardObjectSet[showID];
			Texture2D pic = null;
			CardData data = cardInfo.GetComponent(typeof(CardData)) as CardData;
			if(subType >= 0 && subType < data.CardPicNameArr.Length){
				pic = data.GetCardPicArr(subType);
			} else if(subType >= data.CardPicNameArr.Length){
				return null;
			}
			return pic;
		}
		/// <summary>
		/// Same lookup as GetCardPicFromShowID, bounded by the effect name array.
		/// </summary>
		public Texture2D GetCardEffectPicFromShowID(int showID, int subType){
			if(showID < 0){
				return null;
			}
			GameObject cardInfo = ProCardManager.CardObjectSet[showID];
			Texture2D pic = null;
			CardData data = cardInfo.GetComponent(typeof(CardData)) as CardData;
			if(subType >= 0 && subType < data.CardEffectPicNameArr.Length){
				pic = data.GetCardEffectPicArr(subType);
			} else if(subType >= data.CardEffectPicNameArr.Length){
				return null;
			}
			return pic;
		}
		/// <summary>
		/// Same lookup, bounded by the front name array.
		/// </summary>
		public Texture2D GetCardFrontPicFromShowID(int showID, int subType){
			if(showID < 0){
				return null;
			}
			GameObject cardInfo = ProCardManager.CardObjectSet[showID];
			Texture2D pic = null;
			CardData data = cardInfo.GetComponent(typeof(CardData)) as CardData;
			if(subType >= 0 && subType < data.CardFrontPicNameArr.Length){
				pic = data.GetCardFrontPicArr(subType);
			} else if(subType >= data.CardFrontPicNameArr.Length){
				return null;
			}
			return pic;
		}

		/// <summary>
		/// Shares the id-to-ShowID-to-CardData path of the picture getters but returns the
		/// component itself.
		/// </summary>
		public CardData GetCardData(int cardID){
			if(cardID < 0){
				return null;
			}
			CardInfoContent info = GetCardInfo(cardID);
			if(info == null) return null;
			int showID = info.ShowID;
			if(showID < 0){
				Debug.Log("error cardid " + cardID);
				return null;
			}
			GameObject cardInfo = ProCardManager.CardObjectSet[showID];
			CardData data = cardInfo.GetComponent(typeof(CardData)) as CardData;
			return data;
		}



		/// <summary>
		/// Creates the inner object only when it is missing and otherwise reuses CInner. fresh
		/// clears its Inited flag before SetData(false, this) runs.
		/// </summary>
		public CardDataInfoInner GetInner(bool fresh){
			if(CInner == null || (!CInner.Inited)){
				if(CInner == null)
					CInner = new CardDataInfoInner();
			}
			if(fresh) CInner.Inited = false;
			CInner.SetData(false, this);
			return CInner;
		}

		/// <summary>
		/// Supplies an empty instance that DataSerializer.InfoLoad receives along with the text.
		/// </summary>
		public CardDataInfoInner GetInnerCons(){
			return new CardDataInfoInner();
		}

		//文本起始加载函数
		public virtual void StartInfo(){
			// Inited makes the start-up run once per component; InitOK is cleared here.
			if(Inited) return;
			Inited = true;
			InitOK = false;

			if(ProCardManager == null) ProCardManager = GameObject.Find("Cards").GetComponent(typeof(CardManager)) as CardManager;
			if(ProSkillDataInfo == null) ProSkillDataInfo = gameObject.GetComponent(typeof(SkillDataInfo)) as SkillDataInfo;
			// With a text asset, the loaded inner object replaces CInner and SetData gets true.
			// Without one, GetInner builds or reuses it and SetData gets false.
			if(InfoText){
				DataSerializer sd = GameObject.Find("Tools").GetComponent(typeof(DataSerializer)) as DataSerializer;
				if(sd != null)
					CInner = (CardDataInfoInner)sd.InfoLoad(InfoText, GetInnerCons());
				CInner.SetData(true, this);
			} else {
				GetInner(false);
			}
 
		}
		public virtual void Main(){
		}
}
