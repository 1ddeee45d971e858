/*
 * Describes card-combination recipes and loads them. A CombineInfo has CardListNumMax slots, and
 * each slot accepts either one exact id set through AddID or a star range set through SetStar.
 * CheckCard tests a candidate against a slot, and CheckNeedNum counts how many leading slots are
 * filled. CombineDataInfo loads its CombineDataInfoInner once in StartInfo from InfoText through
 * the DataSerializer on "Tools", or builds one through GetInner, and hands itself to SetData.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class StarRange{
		/// <summary>
		/// Holds the inclusive lower and upper star bounds as CheckCard uses them; -1 in both marks
		/// an unset range.
		/// </summary>
		public int[] Star;
		public StarRange(){
			Star = new int[2]{-1, -1};
		}
}
[System.Serializable]
public class CombineInfo {
		public int ID = -1;
		public string Name = string.Empty;
		public int TypeID;
		public int UseID;
		public int CostType = -1;
		public int Cost = -1;
		public int Level = 1;
		public string Content = string.Empty;
		public int ItemBackPicID = -1;
		public int CardBackInfoID = -1;
		public int CardListNumMax = 6;
		public StarRange[] CardUseStarList;
		public int NeedNum;
		public int[] CardUseIDList;
		/// <summary>
		/// One set per slot, keyed by id with value 1, filled by FreshData from the [pos, id] pairs
		/// queued in AddIDData.
		/// </summary>
		private Dictionary<int,int>[] CardUseIDDictList;
		private Array AddIDData = new Array();
		
		
		/// <summary>
		/// Array sizes come from CardListNumMax at construction, so later changes to it do not
		/// resize them; each slot starts with id -1 and range -1 to -1.
		/// </summary>
		public CombineInfo(){	
			int i=0;
			CardUseIDDictList = new Dictionary<int,int>[CardListNumMax];
			CardUseIDList = new int[CardListNumMax];
			CardUseStarList = new StarRange[CardListNumMax];
			for(i=0; i<CardListNumMax; i++){
				CardUseIDDictList[i] = new Dictionary<int,int>();
				CardUseStarList[i] = new StarRange();
				CardUseIDList[i] = -1;
			}
		}	

		/// <summary>
		/// The count is taken before popping, so the queue is drained exactly once; an id already
		/// in its slot's set is skipped.
		/// </summary>
		public virtual void FreshData(){
				int len = AddIDData.length;
				int i = 0;
				for(i=0; i<len; i++){
					Array arr = (Array)AddIDData.pop();
					int pos = (int)arr[0];
					int id = (int)arr[1];
					if(CardUseIDDictList[pos].ContainsKey(id)){
						continue;
					}
					CardUseIDDictList[pos].Add(id, 1);
				}
//只是标记TypeID，不是CardID
		}

		public virtual void AddID(int pos, int num){ //必须在这里完成所有卡牌的设置和检查
			if(pos < 0 || pos >= CardListNumMax) return;
			CardUseIDList[pos] = num;
		}
		
		public virtual void SetStar(int pos, int s1, int s2){ //必须在这里完成所有卡牌的设置和检查
			if(pos < 0 || pos >= CardListNumMax) return;
			CardUseStarList[pos] = new StarRange();
			CardUseStarList[pos].Star[0] = s1;
			CardUseStarList[pos].Star[1] = s2;
		}

		/// <summary>
		/// An exact id wins over the star range. Slot id 120 accepts only id 120 at any star, while
		/// a slot with id -1 and range 3 to 5 accepts star 4 and rejects 6.
		/// </summary>
		public virtual bool CheckCard(int pos, int id, int star){ //必须在这里完成所有卡牌的设置和检查
			if(pos < 0 || pos >= CardListNumMax) return false;
			if(CardUseIDList[pos] > -1)
				return CardUseIDList[pos] == id;
			int s1, s2;
			s1 = CardUseStarList[pos].Star[0];
			s2 = CardUseStarList[pos].Star[1];
			if(star < s1 || star > s2) return false;
			return true;
		}

		/// <summary>
		/// Counts filled slots from slot 0 and stops at the first slot with neither an id nor a
		/// star minimum: slots 0 and 1 set, 2 empty and 3 set give 2.
		/// </summary>
		public virtual void CheckNeedNum(){
			int i=0;
			NeedNum = 0;
			for(i=0; i<CardListNumMax; i++){
				if(CardUseIDList[i] > -1)
					NeedNum = i + 1;
				else if(CardUseStarList[i].Star[0] > -1)
					NeedNum = i + 1;
				else
					break;
			}
		}
//所需 ID
		
		public virtual Array GetIDArr(int pos){ //需要返回null
			// Gives null when the slot has no exact id, else a one-element Array holding it.
			if(CardUseIDList[pos] < 0) return null;
			Array temparr = new Array(); 
			temparr.push(CardUseIDList[pos]);
			return temparr;
		}
		public virtual int GetFirstID(int pos){
			return CardUseIDList[pos];
		}
		public virtual int GetFirstStar(int pos){
			return CardUseStarList[pos].Star[0];
		}
}
[System.Serializable]
public class CombineDataInfo : MonoBehaviour {
		//卡牌组合 - 1h/2b
		public Texture2D[] ItemPicArr = null;
		//卡牌组合 - 1k
		public int CombineInfoMaxNum = 100;
		public CombineInfo[] CombineInfoArr = null;
		public Array CombineDataList = null; //卡牌组合组 - 最后存储成其他格式存档吧
		//卡牌配置 - 1f
		public TextAsset InfoText = null; //0001CardInfo.txt
		public CombineDataInfoInner CInner = null;
		public bool Inited = false;
	

		public CombineDataInfoInner GetInner(bool fresh){
			if(CInner == null || (!CInner.Inited)){
				if(CInner == null)
					CInner = new CombineDataInfoInner();
			}
			if(fresh) CInner.Inited = false;
			CInner.SetData(false, this);
			return CInner;
		}

		public CombineDataInfoInner GetInnerCons(){
			return new CombineDataInfoInner();
		}

		//卡牌组合 - 1b
		public virtual void StartInfo(){
			// Runs once per component because of Inited; the loaded inner object replaces CInner
			// only when the DataSerializer is found.
			if(Inited) return;
			Inited = true;

			if(InfoText){
				DataSerializer sd = GameObject.Find("Tools").GetComponent(typeof(DataSerializer)) as DataSerializer;
				if(sd != null)
					CInner = (CombineDataInfoInner)sd.InfoLoad(InfoText, GetInnerCons());
				CInner.SetData(true, this);
			} else {
				GetInner(false);
			}
 
		}
		public virtual void Main(){
		}
}
