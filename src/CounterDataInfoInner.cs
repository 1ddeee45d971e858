/*
 * Holds the counter table as a fixed array of CounterInfo slots and groups the used slots by
 * TypeName into the target's CounterTypeDict. The first SetData call without XML allocates every
 * slot, writes the built-in entries through the parameterless SetData and then builds the groups.
 * An XML call, or any later call, only regroups whatever the array already holds. Afterwards the
 * count and the array reference are assigned to the target, while the dictionary is filled on the
 * target directly. Each grouped value is a slot index, which matches the ID for every entry the
 * defaults write.
 */
using UnityEngine;
using System;
using System.Collections.Generic;//引用命名空间   


[System.Serializable] 

public class CounterDataInfoInner 
{	
	/// <summary>
	/// Sizes the array and bounds every loop over it. The highest ID the defaults write is 73, so
	/// the built-in table needs at least 74 slots.
	/// </summary>
	public int MaxCounterInfoNum ;  //CounterInfo数量
	public CounterInfo[] CounterInfoArr ;
	
	/// <summary>
	/// Set once the defaults exist, so later non-XML calls regroup the existing entries instead of
	/// rebuilding them.
	/// </summary>
	public bool Inited;
	
	public CounterDataInfoInner()
	{
		MaxCounterInfoNum = 100 ;
	}
	
	
	//数据读取 ///////////////////////////////////////////////////////////////////////////////////////////////////////	
	public virtual void SetData( bool usexml , CounterDataInfo cinfo)
	{
		// Inited is set only on the non-XML branch, so after an XML call a later non-XML call
		// still builds the defaults and replaces the array.
		if( usexml || Inited){
			  CreateDataDict( cinfo ) ;
			} else {
			  InitCounterDataInfo( cinfo) ;
			  Inited = true ;
			}

		// The target gets the same array object, not a copy, so edits to entries are seen through
		// either reference.
		cinfo.MaxCounterInfoNum = MaxCounterInfoNum ;
		cinfo.CounterInfoArr = CounterInfoArr ;
	
	}
	
	
	public virtual void CreateDataDict( CounterDataInfo cinfo)
	{
		// Clearing first is needed because this runs again on every later SetData call, and
		// without it each index would be pushed into its group a second time.
		cinfo.CounterTypeDict.Clear() ;
		
		int i = 0 ;
		for( i = 0 ; i < MaxCounterInfoNum ; i ++){
			
			// A negative ID marks a slot that is not grouped. Slot 0 and the gaps between the
			// default entries get no ID from SetData, so whether they are grouped depends on the
			// ID a new CounterInfo starts with.
			if( CounterInfoArr[i].ID < 0)
				continue ;
			
			// The first slot seen with a given TypeName creates its list and key, and later slots
			// append to that same list. The loop runs upward, so each list stays in ascending
			// order. With the defaults, SHOP gets 1 to 10, BATTLE gets 51 and GAMBLE gets 60 to
			// 73.
			UnityScript.Lang.Array alist = null ;
			string tname = CounterInfoArr[i].TypeName ; 
			
			
			if( !cinfo.CounterTypeDict.ContainsKey( tname ) ){
				alist = new UnityScript.Lang.Array() ;
				alist.push( i ) ;
				cinfo.CounterTypeDict.Add( tname , alist ) ;
			}
			else{
				// The list in the dictionary is changed in place, so the push below needs no
				// re-insert of the key.
				alist = cinfo.CounterTypeDict[ tname ] ;
				alist.push( i ) ;
			}
			
		}	
		
	}
	
	/// <summary>
	/// The order matters. Every slot is allocated first because SetData writes fields on existing
	/// objects, and grouping comes last because it reads the ID and TypeName that SetData writes.
	/// </summary>
	public virtual void InitCounterDataInfo( CounterDataInfo cinfo)
	{
		int i = 0 ;
		
		CounterInfoArr = new CounterInfo[ MaxCounterInfoNum ] ;
		// Every slot gets an object, so CreateDataDict can read ID on all of them, including those
		// the defaults never fill.
		for( i = 0 ; i < MaxCounterInfoNum ;i ++)
			CounterInfoArr[i] = new CounterInfo() ;

		// This resolves to the parameterless overload that writes the defaults, not to
		// SetData(bool, CounterDataInfo), so there is no recursion.
		SetData() ;
		
		CreateDataDict( cinfo) ;
	}
	
	public virtual void SetData()
	{
	// Each entry sets ID to its own slot index. In every entry SubCheck, TimerSave, TimerFresh and
	// Block are true, CDHour and FreeCDHour are -1, and ActionType and ActionID are 0. Only
	// TypeName, SubType, CheckNum, VIPCheck and the slot 51 extras vary. SHOP SubType equals ID
	// minus 1, so slot 1 gets 0 and slot 10 gets 9.
	CounterInfoArr[1].ID = 1;
	CounterInfoArr[1].Name = "购买行动力"; 
	CounterInfoArr[1].TypeName = "SHOP"; 
	CounterInfoArr[1].SubCheck = true; 
	CounterInfoArr[1].SubType = 0; 
	CounterInfoArr[1].TimerSave = true; 
	CounterInfoArr[1].TimerFresh = true; 
	CounterInfoArr[1].Block = true; 
	// CheckNum is 3 for slots 1 and 2, then 2 for slots 3 to 5.
	CounterInfoArr[1].CheckNum = 3; 
	CounterInfoArr[1].VIPCheck = true; 
	CounterInfoArr[1].CDHour = -1; 
	CounterInfoArr[1].FreeCDHour = -1; 
	CounterInfoArr[1].ActionNum = -1; 
	CounterInfoArr[1].ActionType = 0; 
	CounterInfoArr[1].ActionID = 0; 

	CounterInfoArr[2].ID = 2;
	CounterInfoArr[2].Name = "购买游戏币"; 
	CounterInfoArr[2].TypeName = "SHOP"; 
	CounterInfoArr[2].SubCheck = true; 
	CounterInfoArr[2].SubType = 1; 
	CounterInfoArr[2].TimerSave = true; 
	CounterInfoArr[2].TimerFresh = true; 
	CounterInfoArr[2].Block = true; 
	CounterInfoArr[2].CheckNum = 3; 
	CounterInfoArr[2].VIPCheck = true; 
	CounterInfoArr[2].CDHour = -1; 
	CounterInfoArr[2].FreeCDHour = -1; 
	CounterInfoArr[2].ActionNum = -1; 
	CounterInfoArr[2].ActionType = 0; 
	CounterInfoArr[2].ActionID = 0; 

	CounterInfoArr[3].ID = 3;
	CounterInfoArr[3].Name = "购买2星经验卡"; 
	CounterInfoArr[3].TypeName = "SHOP"; 
	CounterInfoArr[3].SubCheck = true; 
	CounterInfoArr[3].SubType = 2; 
	CounterInfoArr[3].TimerSave = true; 
	CounterInfoArr[3].TimerFresh = true; 
	CounterInfoArr[3].Block = true; 
	CounterInfoArr[3].CheckNum = 2; 
	// Slot 3 is the only entry with VIPCheck false.
	CounterInfoArr[3].VIPCheck = false; 
	CounterInfoArr[3].CDHour = -1; 
	CounterInfoArr[3].FreeCDHour = -1; 
	CounterInfoArr[3].ActionNum = -1; 
	CounterInfoArr[3].ActionType = 0; 
	CounterInfoArr[3].ActionID = 0; 

	CounterInfoArr[4].ID = 4;
	CounterInfoArr[4].Name = "购买3星经验卡"; 
	CounterInfoArr[4].TypeName = "SHOP"; 
	CounterInfoArr[4].SubCheck = true; 
	CounterInfoArr[4].SubType = 3; 
	CounterInfoArr[4].TimerSave = true; 
	CounterInfoArr[4].TimerFresh = true; 
	CounterInfoArr[4].Block = true; 
	CounterInfoArr[4].CheckNum = 2; 
	CounterInfoArr[4].VIPCheck = true; 
	CounterInfoArr[4].CDHour = -1; 
	CounterInfoArr[4].FreeCDHour = -1; 
	CounterInfoArr[4].ActionNum = -1; 
	CounterInfoArr[4].ActionType = 0; 
	CounterInfoArr[4].ActionID = 0; 

	CounterInfoArr[5].ID = 5;
	CounterInfoArr[5].Name = "购买4星经验卡"; 
	CounterInfoArr[5].TypeName = "SHOP"; 
	CounterInfoArr[5].SubCheck = true; 
	CounterInfoArr[5].SubType = 4; 
	CounterInfoArr[5].TimerSave = true; 
	CounterInfoArr[5].TimerFresh = true; 
	CounterInfoArr[5].Block = true; 
	CounterInfoArr[5].CheckNum = 2; 
	CounterInfoArr[5].VIPCheck = true; 
	CounterInfoArr[5].CDHour = -1; 
	CounterInfoArr[5].FreeCDHour = -1; 
	CounterInfoArr[5].ActionNum = -1; 
	CounterInfoArr[5].ActionType = 0; 
	CounterInfoArr[5].ActionID = 0; 

	CounterInfoArr[6].ID = 6;
	CounterInfoArr[6].Name = "2级心法丹"; 
	CounterInfoArr[6].TypeName = "SHOP"; 
	CounterInfoArr[6].SubCheck = true; 
	CounterInfoArr[6].SubType = 5; 
	CounterInfoArr[6].TimerSave = true; 
	CounterInfoArr[6].TimerFresh = true; 
	CounterInfoArr[6].Block = true; 
	// Slots 6 to 8 raise CheckNum to 5.
	CounterInfoArr[6].CheckNum = 5; 
	CounterInfoArr[6].VIPCheck = true; 
	CounterInfoArr[6].CDHour = -1; 
	CounterInfoArr[6].FreeCDHour = -1; 
	CounterInfoArr[6].ActionNum = -1; 
	CounterInfoArr[6].ActionType = 0; 
	CounterInfoArr[6].ActionID = 0; 

	CounterInfoArr[7].ID = 7;
	CounterInfoArr[7].Name = "3级心法丹"; 
	CounterInfoArr[7].TypeName = "SHOP"; 
	CounterInfoArr[7].SubCheck = true; 
	CounterInfoArr[7].SubType = 6; 
	CounterInfoArr[7].TimerSave = true; 
	CounterInfoArr[7].TimerFresh = true; 
	CounterInfoArr[7].Block = true; 
	CounterInfoArr[7].CheckNum = 5; 
	CounterInfoArr[7].VIPCheck = true; 
	CounterInfoArr[7].CDHour = -1; 
	CounterInfoArr[7].FreeCDHour = -1; 
	CounterInfoArr[7].ActionNum = -1; 
	CounterInfoArr[7].ActionType = 0; 
	CounterInfoArr[7].ActionID = 0; 

	CounterInfoArr[8].ID = 8;
	CounterInfoArr[8].Name = "4级心法丹"; 
	CounterInfoArr[8].TypeName = "SHOP"; 
	CounterInfoArr[8].SubCheck = true; 
	CounterInfoArr[8].SubType = 7; 
	CounterInfoArr[8].TimerSave = true; 
	CounterInfoArr[8].TimerFresh = true; 
	CounterInfoArr[8].Block = true; 
	CounterInfoArr[8].CheckNum = 5; 
	CounterInfoArr[8].VIPCheck = true; 
	CounterInfoArr[8].CDHour = -1; 
	CounterInfoArr[8].FreeCDHour = -1; 
	CounterInfoArr[8].ActionNum = -1; 
	CounterInfoArr[8].ActionType = 0; 
	CounterInfoArr[8].ActionID = 0; 

	CounterInfoArr[9].ID = 9;
	CounterInfoArr[9].Name = "4星卡进阶碎片"; 
	CounterInfoArr[9].TypeName = "SHOP"; 
	CounterInfoArr[9].SubCheck = true; 
	CounterInfoArr[9].SubType = 8; 
	CounterInfoArr[9].TimerSave = true; 
	CounterInfoArr[9].TimerFresh = true; 
	CounterInfoArr[9].Block = true; 
	// Slots 9 and 10, the last SHOP entries, use CheckNum 10. Slots 11 to 50 are left as
	// allocated.
	CounterInfoArr[9].CheckNum = 10; 
	CounterInfoArr[9].VIPCheck = true; 
	CounterInfoArr[9].CDHour = -1; 
	CounterInfoArr[9].FreeCDHour = -1; 
	CounterInfoArr[9].ActionNum = -1; 
	CounterInfoArr[9].ActionType = 0; 
	CounterInfoArr[9].ActionID = 0; 

	CounterInfoArr[10].ID = 10;
	CounterInfoArr[10].Name = "5星卡进阶碎片"; 
	CounterInfoArr[10].TypeName = "SHOP"; 
	CounterInfoArr[10].SubCheck = true; 
	CounterInfoArr[10].SubType = 9; 
	CounterInfoArr[10].TimerSave = true; 
	CounterInfoArr[10].TimerFresh = true; 
	CounterInfoArr[10].Block = true; 
	CounterInfoArr[10].CheckNum = 10; 
	CounterInfoArr[10].VIPCheck = true; 
	CounterInfoArr[10].CDHour = -1; 
	CounterInfoArr[10].FreeCDHour = -1; 
	CounterInfoArr[10].ActionNum = -1; 
	CounterInfoArr[10].ActionType = 0; 
	CounterInfoArr[10].ActionID = 0; 

	// Slot 51 is the only BATTLE entry. Its SubType 3 is also used by slot 4 under SHOP, so a
	// SubType matches an entry only together with its TypeName.
	CounterInfoArr[51].ID = 51;
	CounterInfoArr[51].Name = "竞技场次数"; 
	CounterInfoArr[51].TypeName = "BATTLE"; 
	CounterInfoArr[51].SubCheck = true; 
	CounterInfoArr[51].SubType = 3; 
	CounterInfoArr[51].TimerSave = true; 
	CounterInfoArr[51].TimerFresh = true; 
	CounterInfoArr[51].Block = true; 
	CounterInfoArr[51].CheckNum = 10; 
	CounterInfoArr[51].VIPCheck = true; 
	CounterInfoArr[51].CDHour = -1; 
	CounterInfoArr[51].FreeCDHour = -1; 
	// This is the only entry with an ActionNum other than -1, and the only one that sets BuyCost.
	// The other entries keep whatever BuyCost a new CounterInfo has.
	CounterInfoArr[51].ActionNum = 5; 
	CounterInfoArr[51].ActionType = 0; 
	CounterInfoArr[51].ActionID = 0; 
	CounterInfoArr[51].BuyCost = 20; 

	// The GAMBLE entries run from 60 to 73 with SubType equal to ID minus 54, so slot 60 gets 6
	// and slot 73 gets 19. SubTypes 6 to 9 repeat values that SHOP also uses.
	CounterInfoArr[60].ID = 60;
	CounterInfoArr[60].Name = "竞技场抽卡"; 
	CounterInfoArr[60].TypeName = "GAMBLE"; 
	CounterInfoArr[60].SubCheck = true; 
	CounterInfoArr[60].SubType = 6; 
	CounterInfoArr[60].TimerSave = true; 
	CounterInfoArr[60].TimerFresh = true; 
	CounterInfoArr[60].Block = true; 
	CounterInfoArr[60].CheckNum = 10; 
	CounterInfoArr[60].VIPCheck = true; 
	CounterInfoArr[60].CDHour = -1; 
	CounterInfoArr[60].FreeCDHour = -1; 
	CounterInfoArr[60].ActionNum = -1; 
	CounterInfoArr[60].ActionType = 0; 
	CounterInfoArr[60].ActionID = 0; 

	CounterInfoArr[61].ID = 61;
	CounterInfoArr[61].Name = "竞技场10连抽卡"; 
	CounterInfoArr[61].TypeName = "GAMBLE"; 
	CounterInfoArr[61].SubCheck = true; 
	CounterInfoArr[61].SubType = 7; 
	CounterInfoArr[61].TimerSave = true; 
	CounterInfoArr[61].TimerFresh = true; 
	CounterInfoArr[61].Block = true; 
	// Slot 61 has the lowest CheckNum in the table, at 1.
	CounterInfoArr[61].CheckNum = 1; 
	CounterInfoArr[61].VIPCheck = true; 
	CounterInfoArr[61].CDHour = -1; 
	CounterInfoArr[61].FreeCDHour = -1; 
	CounterInfoArr[61].ActionNum = -1; 
	CounterInfoArr[61].ActionType = 0; 
	CounterInfoArr[61].ActionID = 0; 

	CounterInfoArr[62].ID = 62;
	CounterInfoArr[62].Name = "3星材料卡碎片4个"; 
	CounterInfoArr[62].TypeName = "GAMBLE"; 
	CounterInfoArr[62].SubCheck = true; 
	CounterInfoArr[62].SubType = 8; 
	CounterInfoArr[62].TimerSave = true; 
	CounterInfoArr[62].TimerFresh = true; 
	CounterInfoArr[62].Block = true; 
	CounterInfoArr[62].CheckNum = 10; 
	CounterInfoArr[62].VIPCheck = true; 
	CounterInfoArr[62].CDHour = -1; 
	CounterInfoArr[62].FreeCDHour = -1; 
	CounterInfoArr[62].ActionNum = -1; 
	CounterInfoArr[62].ActionType = 0; 
	CounterInfoArr[62].ActionID = 0; 

	CounterInfoArr[63].ID = 63;
	CounterInfoArr[63].Name = "4星材料卡碎片2个"; 
	CounterInfoArr[63].TypeName = "GAMBLE"; 
	CounterInfoArr[63].SubCheck = true; 
	CounterInfoArr[63].SubType = 9; 
	CounterInfoArr[63].TimerSave = true; 
	CounterInfoArr[63].TimerFresh = true; 
	CounterInfoArr[63].Block = true; 
	CounterInfoArr[63].CheckNum = 10; 
	CounterInfoArr[63].VIPCheck = true; 
	CounterInfoArr[63].CDHour = -1; 
	CounterInfoArr[63].FreeCDHour = -1; 
	CounterInfoArr[63].ActionNum = -1; 
	CounterInfoArr[63].ActionType = 0; 
	CounterInfoArr[63].ActionID = 0; 

	CounterInfoArr[64].ID = 64;
	CounterInfoArr[64].Name = "5星材料卡碎片1个"; 
	CounterInfoArr[64].TypeName = "GAMBLE"; 
	CounterInfoArr[64].SubCheck = true; 
	CounterInfoArr[64].SubType = 10; 
	CounterInfoArr[64].TimerSave = true; 
	CounterInfoArr[64].TimerFresh = true; 
	CounterInfoArr[64].Block = true; 
	CounterInfoArr[64].CheckNum = 10; 
	CounterInfoArr[64].VIPCheck = true; 
	CounterInfoArr[64].CDHour = -1; 
	CounterInfoArr[64].FreeCDHour = -1; 
	CounterInfoArr[64].ActionNum = -1; 
	CounterInfoArr[64].ActionType = 0; 
	CounterInfoArr[64].ActionID = 0; 

	CounterInfoArr[65].ID = 65;
	CounterInfoArr[65].Name = "6星材料卡碎片1个"; 
	CounterInfoArr[65].TypeName = "GAMBLE"; 
	CounterInfoArr[65].SubCheck = true; 
	CounterInfoArr[65].SubType = 11; 
	CounterInfoArr[65].TimerSave = true; 
	CounterInfoArr[65].TimerFresh = true; 
	CounterInfoArr[65].Block = true; 
	CounterInfoArr[65].CheckNum = 10; 
	CounterInfoArr[65].VIPCheck = true; 
	CounterInfoArr[65].CDHour = -1; 
	CounterInfoArr[65].FreeCDHour = -1; 
	CounterInfoArr[65].ActionNum = -1; 
	CounterInfoArr[65].ActionType = 0; 
	CounterInfoArr[65].ActionID = 0; 

	CounterInfoArr[66].ID = 66;
	CounterInfoArr[66].Name = "心法丹材料包"; 
	CounterInfoArr[66].TypeName = "GAMBLE"; 
	CounterInfoArr[66].SubCheck = true; 
	CounterInfoArr[66].SubType = 12; 
	CounterInfoArr[66].TimerSave = true; 
	CounterInfoArr[66].TimerFresh = true; 
	CounterInfoArr[66].Block = true; 
	// Slots 66 to 71 use CheckNum 5. Slots 60, 62 to 65, 72 and 73 use 10.
	CounterInfoArr[66].CheckNum = 5; 
	CounterInfoArr[66].VIPCheck = true; 
	CounterInfoArr[66].CDHour = -1; 
	CounterInfoArr[66].FreeCDHour = -1; 
	CounterInfoArr[66].ActionNum = -1; 
	CounterInfoArr[66].ActionType = 0; 
	CounterInfoArr[66].ActionID = 0; 

	CounterInfoArr[67].ID = 67;
	CounterInfoArr[67].Name = "武者心法丹材料包"; 
	CounterInfoArr[67].TypeName = "GAMBLE"; 
	CounterInfoArr[67].SubCheck = true; 
	CounterInfoArr[67].SubType = 13; 
	CounterInfoArr[67].TimerSave = true; 
	CounterInfoArr[67].TimerFresh = true; 
	CounterInfoArr[67].Block = true; 
	CounterInfoArr[67].CheckNum = 5; 
	CounterInfoArr[67].VIPCheck = true; 
	CounterInfoArr[67].CDHour = -1; 
	CounterInfoArr[67].FreeCDHour = -1; 
	CounterInfoArr[67].ActionNum = -1; 
	CounterInfoArr[67].ActionType = 0; 
	CounterInfoArr[67].ActionID = 0; 

	CounterInfoArr[68].ID = 68;
	CounterInfoArr[68].Name = "仙术士心法丹材料包"; 
	CounterInfoArr[68].TypeName = "GAMBLE"; 
	CounterInfoArr[68].SubCheck = true; 
	CounterInfoArr[68].SubType = 14; 
	CounterInfoArr[68].TimerSave = true; 
	CounterInfoArr[68].TimerFresh = true; 
	CounterInfoArr[68].Block = true; 
	CounterInfoArr[68].CheckNum = 5; 
	CounterInfoArr[68].VIPCheck = true; 
	CounterInfoArr[68].CDHour = -1; 
	CounterInfoArr[68].FreeCDHour = -1; 
	CounterInfoArr[68].ActionNum = -1; 
	CounterInfoArr[68].ActionType = 0; 
	CounterInfoArr[68].ActionID = 0; 

	CounterInfoArr[69].ID = 69;
	CounterInfoArr[69].Name = "刺客心法丹材料包"; 
	CounterInfoArr[69].TypeName = "GAMBLE"; 
	CounterInfoArr[69].SubCheck = true; 
	CounterInfoArr[69].SubType = 15; 
	CounterInfoArr[69].TimerSave = true; 
	CounterInfoArr[69].TimerFresh = true; 
	CounterInfoArr[69].Block = true; 
	CounterInfoArr[69].CheckNum = 5; 
	CounterInfoArr[69].VIPCheck = true; 
	CounterInfoArr[69].CDHour = -1; 
	CounterInfoArr[69].FreeCDHour = -1; 
	CounterInfoArr[69].ActionNum = -1; 
	CounterInfoArr[69].ActionType = 0; 
	CounterInfoArr[69].ActionID = 0; 

	CounterInfoArr[70].ID = 70;
	CounterInfoArr[70].Name = "药师心法丹材料包"; 
	CounterInfoArr[70].TypeName = "GAMBLE"; 
	CounterInfoArr[70].SubCheck = true; 
	CounterInfoArr[70].SubType = 16; 
	CounterInfoArr[70].TimerSave = true; 
	CounterInfoArr[70].TimerFresh = true; 
	CounterInfoArr[70].Block = true; 
	CounterInfoArr[70].CheckNum = 5; 
	CounterInfoArr[70].VIPCheck = true; 
	CounterInfoArr[70].CDHour = -1; 
	CounterInfoArr[70].FreeCDHour = -1; 
	CounterInfoArr[70].ActionNum = -1; 
	CounterInfoArr[70].ActionType = 0; 
	CounterInfoArr[70].ActionID = 0; 

	CounterInfoArr[71].ID = 71;
	CounterInfoArr[71].Name = "祭祀心法丹材料包"; 
	CounterInfoArr[71].TypeName = "GAMBLE"; 
	CounterInfoArr[71].SubCheck = true; 
	CounterInfoArr[71].SubType = 17; 
	CounterInfoArr[71].TimerSave = true; 
	CounterInfoArr[71].TimerFresh = true; 
	CounterInfoArr[71].Block = true; 
	CounterInfoArr[71].CheckNum = 5; 
	CounterInfoArr[71].VIPCheck = true; 
	CounterInfoArr[71].CDHour = -1; 
	CounterInfoArr[71].FreeCDHour = -1; 
	CounterInfoArr[71].ActionNum = -1; 
	CounterInfoArr[71].ActionType = 0; 
	CounterInfoArr[71].ActionID = 0; 

	CounterInfoArr[72].ID = 72;
	// Slots 72 and 73 close the table. Slots 74 to 99 are left as allocated, so with a count of
	// 100 they are still visited by CreateDataDict.
	CounterInfoArr[72].Name = "主动技能10连抽"; 
	CounterInfoArr[72].TypeName = "GAMBLE"; 
	CounterInfoArr[72].SubCheck = true; 
	CounterInfoArr[72].SubType = 18; 
	CounterInfoArr[72].TimerSave = true; 
	CounterInfoArr[72].TimerFresh = true; 
	CounterInfoArr[72].Block = true; 
	CounterInfoArr[72].CheckNum = 10; 
	CounterInfoArr[72].VIPCheck = true; 
	CounterInfoArr[72].CDHour = -1; 
	CounterInfoArr[72].FreeCDHour = -1; 
	CounterInfoArr[72].ActionNum = -1; 
	CounterInfoArr[72].ActionType = 0; 
	CounterInfoArr[72].ActionID = 0; 

	CounterInfoArr[73].ID = 73;
	CounterInfoArr[73].Name = "被动技能10连抽"; 
	CounterInfoArr[73].TypeName = "GAMBLE"; 
	CounterInfoArr[73].SubCheck = true; 
	CounterInfoArr[73].SubType = 19; 
	CounterInfoArr[73].TimerSave = true; 
	CounterInfoArr[73].TimerFresh = true; 
	CounterInfoArr[73].Block = true; 
	CounterInfoArr[73].CheckNum = 10; 
	CounterInfoArr[73].VIPCheck = true; 
	CounterInfoArr[73].CDHour = -1; 
	CounterInfoArr[73].FreeCDHour = -1; 
	CounterInfoArr[73].ActionNum = -1; 
	CounterInfoArr[73].ActionType = 0; 
	CounterInfoArr[73].ActionID = 0; 
	}
}
