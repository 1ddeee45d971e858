/*
 * A data record only: public fields with defaults and no methods, marked Serializable. Several
 * ids, counts and the buy cost start at -1, and four of its five flags start true.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

[Serializable]
public class CounterInfo {
		public int ID = -1;
		public string Name = string.Empty;
		public string TypeName = string.Empty;
		public bool SubCheck = true;
		public int SubType = -1;
		public bool TimerSave = true;
		public bool TimerFresh = true;
		public bool Block = true;
		public int CheckNum = -1;
		public bool VIPCheck;
		public float CDHour;
		public float FreeCDHour;
		public int ActionNum = -1;
		public int ActionType;
		public int ActionID = -1;
		public int BuyCost = -1;

}
