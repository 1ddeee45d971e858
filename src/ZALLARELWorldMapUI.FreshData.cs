/*
 * Rebuilds the world-map panel from the player's saved run in UIManager.PlayerNet.SaveArr and from
 * the static map definition returned by GetMapInfo(MapID). FreshData first decides whether the
 * save belongs to this map, then fills the step counters, spell nodes, fate rotations, formula
 * rows, node buttons, sigil icons and fight details from either the save or the map's start
 * values. It sets fields that other members read, such as NowNodeID, OnMapSaveActive,
 * FinalStepNum, TargetID, NowMapStar and MapInfoData. SetQueueSigil is a coroutine that shows one
 * sigil slot and plays its effect sequence, and BattleEndBack starts the map and sigil effect
 * coroutines after a battle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Array = UnityScript.Lang.Array;

public partial class ZALLARELWorldMapUI : ZALLARELBaseUI
{
	public new virtual bool FreshData()
	{
		int isOpen;
		int tMapCount;
		int tNowMapHP;
		int tNowMapIn;
		int tNowNodeID;

		// Slot 0 is read by index below: element 1 is compared to MapID, element 2 becomes the
		// current node index, and elements 3 and 4 only feed the OnSave check.
		Array tNowMapTime = UIManager.PlayerNet.SaveArr[0] as Array;
		Array tNowNodeStep = (Array)UIManager.PlayerNet.SaveArr[1];
		// Slot 5 holds sub-arrays: [0] is the sigil id list for the queue, [1] holds per-formula
		// counts whose element 0 also drives the boss object, and [7] holds spell-node pairs.
		Array tNowMapActionInfo = (Array)UIManager.PlayerNet.SaveArr[5];
		Array formulaInfo = tNowMapActionInfo[0] as Array;
		Array formulaInfo2 = (Array)tNowMapActionInfo[1];
		Array formulaInfo3 = (Array)tNowMapActionInfo[2];
		Array formulaInfo4 = (Array)tNowMapActionInfo[3];
		Array formulaInfo5 = (Array)tNowMapActionInfo[4];
		Array MapLvInfo = (Array)tNowMapActionInfo[7];

		tNowMapHP = ((int)tNowMapTime[1]);
		tNowMapIn = ((int)tNowMapTime[2]);
		tMapCount = ((int)tNowMapTime[3]);
		tNowNodeID = ((int)tNowMapTime[4]);


		// Either count or node id may be negative, but not both. For example, count -1, node 2,
		// map 5, index 0 gives true.
		bool OnSave = (((tMapCount >= 0) || (tNowNodeID >= 0)) 
						&& (tNowMapHP >= 0)) 
						&& (tNowMapIn >= 0);

		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;

		isOpen = 1;
		// MapInfoData is replaced before the action check, so a rejected map returns false with
		// this field already changed and the rest of the panel untouched.
		MapInfoData = UIManager.PlayerPackData.GetMapInfo(MapID);
		
		if(!UIManager.CheckAction("Story",MapInfoData.TypeID))
			return(false);

		int tMaxNodeNum = MapInfoData.StartMaxStep;
		int tNowNum = 0;
		int tFinalStepMaxNum = 7;

		int tFinalLv = 0;
		int tRewardType = 1;
		int tRewardLv = 0;

		int tAllSeal = 0;

		int tTargetID = 0;

		int FormulaMaxNum = 0;
		int Formula2MaxNum = 0;
		int Formula3MaxNum = 0;
		int Formula4MaxNum = 0;

		NowNodeID = 0;

		Array tMapSpellArr = new Array();

		// The save is used only when it is valid and names this map. NowNodeID is the saved index
		// plus one, so a saved 2 resumes at node 3. tMapSpellArr is filled only here, so without a
		// save every sigil slot gets an empty array.
		if((tNowMapHP == MapID)&&(OnSave))
		{
			OnMapSaveActive = true;
			NowNodeID = ((int)tNowMapIn + 1);

			tNowNum = ((int)tNowNodeStep[0]);
			tAllSeal = ((int)tNowNodeStep[1]);
			tTargetID = ((int)tNowNodeStep[3]);
			FormulaMaxNum = ((int)tNowNodeStep[10]);
			Formula2MaxNum = ((int)tNowNodeStep[11]);
			Formula3MaxNum = ((int)tNowNodeStep[12]);
			tFinalStepMaxNum = ((int)tNowNodeStep[14]);
			FinalStepNum = tFinalStepMaxNum;
			tFinalLv = ((int)tNowNodeStep[15]);
			tRewardType = ((int)tNowNodeStep[16]);
			tRewardLv = ((int)tNowNodeStep[17]);
			Formula4MaxNum = ((int)tNowNodeStep[18]);
			tMapSpellArr = formulaInfo;

			// The flag is cleared before effect 4 starts, so later refreshes do not start it again
			// while the flag stays false.
			if((tFinalStepMaxNum < 1)&&(ShowFinalStep))
			{
				ShowFinalStep = false;
				StartCoroutine(ShowMapEffect(4));
			}
		}
		else
		{
			// Without a matching save, the final-step and reward values come from the map
			// definition, and tNowNum, tAllSeal and the formula maxima stay 0.
			OnMapSaveActive = false;
			tFinalStepMaxNum = MapInfoData.StartFinalStep;
			FinalStepNum = tFinalStepMaxNum;
			tFinalLv = MapInfoData.StartFinalLevel;
			tRewardType = MapInfoData.StartRewardType;
			tRewardLv = MapInfoData.StartRewardLevel;
		}
		
		ResetButton.SetActive(OnMapSaveActive);

		// effectid -1 takes the plain branch of SetQueueSigil, which sets the picture with no
		// waits. While OnShowSigilEffect is set, the slots are left as they are.
		if(!OnShowSigilEffect)
		{
			for(isOpen = 0;(isOpen < NodeSigilListMaxNum);isOpen++)
			{
				StartCoroutine(SetQueueSigil(isOpen,tMapSpellArr,-1));
			}
		}

		int tNodeNum;

		tNodeNum = 0;
		for(isOpen = 0;(isOpen < MapSpellMaxNodeNum);isOpen++)
		{
			int tCheckType;
			int tCheckLv;
			int tNum;

			tCheckType = -1;
			tCheckLv = 0;

			// MapLvInfo holds (type, level) pairs, with node i at 2*i and 2*i+1. With fewer than
			// 10 entries every node reads type -1, level 0.
			if((MapLvInfo != null)&&(MapLvInfo.length >= 10))
			{
				tCheckType = ((int)MapLvInfo[(isOpen * 2)]);
				tCheckLv = ((int)MapLvInfo[((isOpen * 2)+ 1)]);
			}

			// tNodeNum counts the nodes that have a type and a positive level. It later decides
			// how many fate rotations run.
			if((tCheckLv > 0)&&(tCheckType > -1))
				tNodeNum ++;

			if(OnMapSaveActive)
			{
				// The level difference is taken before SetData overwrites the node, so the
				// comparison sees the old values. New level 3 over old level 2 gives 1, so the
				// effect gets true.
				tNum = Mathf.Abs(tCheckLv) - Mathf.Abs(MapSpellNodeArr[isOpen].Level);


				if((MapSpellNodeArr[isOpen].Type != tCheckType)||(tCheckLv != MapSpellNodeArr[isOpen].Level))
				{
					StartCoroutine(ShowMapSpellNodeEffect((tNum >= 0),isOpen));
				}
				MapSpellNodeArr[isOpen].SetData(tCheckType,tCheckLv);

			}
			else
			{
				// Without a save, every spell node is reset to the empty type -1, level 0.
				MapSpellNodeArr[isOpen].SetData(-1,0);
			}

			MapSpellNodeArr[isOpen].SetFocusNum(OnFocusMapSpell);

		}

		if(!OnMapSaveActive)
		{
			for(isOpen = 0;(isOpen < MapFateStatRotationNum);isOpen++)
			{
				if(MapFateStatRotation[isOpen])
				MapFateStatRotation[isOpen].enabled = false;
			}

			if(MapFateBossObject)
				MapFateBossObject.SetActive(false);
		}
		else
		{
			// Only the first tNodeNum rotations are enabled. With tNodeNum 2, indices 0 and 1 run
			// and the rest stop.
			for(isOpen = 0;(isOpen < MapFateStatRotationNum);isOpen++)
			{
				if(MapFateStatRotation[isOpen])
					MapFateStatRotation[isOpen].enabled = tNodeNum > isOpen;
			}

			// The same formulaInfo2[0] value later decides the FadeType 0 state of each node.
			bool OnOpen = ((int)formulaInfo2[0] > 0);
			if(MapFateBossObject)
				MapFateBossObject.SetActive(OnOpen);
		}

		int PlayerFormulaLv = (int)UIManager.PlayerNet.PersonDataArr[4];

		// Rows past Formula.EleNum get a null formula. A row's count comes from formulaInfo2 at
		// the formula's ID only with a matching save and an ID inside the array; otherwise it is
		// 0.
		for(isOpen = 0;(isOpen < NodeFormulaMaxNum);isOpen++)
		{
			MapFormula tFormula = null;
			if(isOpen < MapInfoData.Formula.EleNum)
				tFormula = MapInfoData.Formula.EleList[isOpen];

			int tNum = 0;
			if(tNowMapHP == MapID
			&&(OnSave))
			{
				if((tFormula != null)&&(tFormula.ID >= 0)&&(tFormula.ID < formulaInfo2.length))
					tNum = ((int)formulaInfo2[tFormula.ID]);
			}

			NodeFormulaList[isOpen].SetData(UIManager,mapManager,tFormula,tNum,PlayerFormulaLv);

		}

		// Shows the step as "now / max", for example "3 / 10".
		UIManager.SetCompValue(string.Empty,""+((string)(""+tNowNum + " / ")+tMaxNodeNum),
		                     true,MapStepLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,tFinalStepMaxNum,
		                     true,MapFinalStepLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,((string)("LV "+tFinalLv)),
		                     true,MapFinalLvLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,((string)("LV "+tRewardLv)),
		                     true,MapRewardLvLabel,"UILabel",true);
		
		// Only the object whose index equals tRewardType is active. A type outside the range hides
		// all of them.
		for(isOpen = 0;(isOpen < MapRewardTypeNum);isOpen ++)
			MapRewardTypeObject[isOpen].SetActive((isOpen == tRewardType));

		UIManager.SetCompValue(string.Empty,tAllSeal,
		                     true,MapScoreLabel,"UILabel",true);

		UIManager.SetCompValue(string.Empty,MapInfoData.Describe,
		                     true,MapInfoLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,MapInfoData.Name,
		                     true,MapNameLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,""+InfoText.GetInfo().INFOTEXT_MAP_NAME_MAPLV+MapInfoData.Level ,
		                     true,MapLevelLabel,"UILabel",true);
	
		
		NowMapStar = 0;
		
		// Element 1 of the record is the star count. With no record the stars stay 0.
		Array tMapRecordInfo = UIManager.PlayerPackData.GetRecordData(MapID);
		if(tMapRecordInfo != null)
			NowMapStar = (int)tMapRecordInfo[1];
		
		if(MapStar != null)
			MapStar.SetStarNum(NowMapStar);
		
		NodeContent tNodeInfo = null;
		
		Texture2D tPic = null;
		int tMaxID = MapInfoData.MaxID;
		int tStartID = MapInfoData.StartID;
		
		// TargetID is the last valid node index, and the clamp below uses it as the upper bound.
		TargetID = (tMaxID - 1);
		
		int tListID;

		
		// Without a save for this map the map starts at StartID. Any node outside 0..MaxID-1 is clamped to 0 so
		// that the NodeContentArr lookups below stay in range.
		if(!OnMapSaveActive)
			NowNodeID = tStartID;
		
		if((NowNodeID > TargetID)||(NowNodeID < 0))
			NowNodeID = 0;

		// Slots are 1-based, so every list is indexed with isOpen - 1. A stat marker is normal for
		// slots up to NowNodeID. With NowNodeID 2, slots 1 and 2 are normal and slot 3 onward are
		// not.
		for(isOpen = 1;(isOpen <= NodeButtonNumMax);isOpen++)
		{

			int tPicID;
			
			int tType;
			int tHPType;
			
			if(isOpen > tMaxID)
			{
				NodeStatList[(isOpen - 1)].SetShow(false);
			}
			else
			{
				NodeStatList[(isOpen - 1)].SetShow(true);
				if(isOpen < (NowNodeID + 1))
					NodeStatList[(isOpen - 1)].SetStatNormal(true);
				else
					NodeStatList[(isOpen - 1)].SetStatNormal(false);
			}
			
			
			// A button with no normal texture skips all remaining setup for that slot, including
			// its sigils and fade UI.
			if(NodeButtonList[(isOpen - 1)].GetButtonNormal() == null)
				continue;

			int tReallyID;
			// Slot 1 shows the current node and each next slot shows the following node. With
			// NowNodeID 4, slot 3 shows node 6.
			tReallyID = ((int)(((int)(isOpen - 1))+NowNodeID));

			
			// A button is hidden past the map size, past NodeShowNum, or, without circling, past
			// the last node.
			if((isOpen > tMaxID)||(isOpen > NodeShowNum)||((tReallyID >= tMaxID)&&(!UseNodeCircle)))
			{
				NodeButtonList[(isOpen - 1)].SetShow(false);
			}
			else
			{
				NodeButtonList[(isOpen - 1)].SetStatClick(true);

				tListID = tReallyID;
				// One subtraction is enough: isOpen ≤ tMaxID and NowNodeID ≤ tMaxID-1 keep
				// tReallyID ≤ 2*tMaxID-2. With tMaxID 8, tReallyID 9 wraps to node 1.
				if((UseNodeCircle)&&(tListID >= tMaxID))
					tListID -= tMaxID;
				
				tNodeInfo = MapInfoData.NodeContentArr[tListID];
				
				tPicID = tNodeInfo.TypeID;
				
				// Negative picture types become 0. Without circling, the last node is forced to
				// picture 1, so it gets the boss suffix in its label.
				if(!UseNodeCircle)
				{
					if(tPicID < 0)
						tPicID = 0;
					
					if(tListID == (tMaxID - 1))
						tPicID = 1;
				}
				else
				{
					if(tPicID < 0)
						tPicID = 0;
				}

				// The label reads "(n / max)  Name", for example "(3 / 8)  Name", with the boss
				// suffix added when the picture is not 0.
				int tNodeNo = ((int)(tListID + 1));
				if(tPicID == 0)
				NodeButtonList[(isOpen - 1)].SetLabel(((string)("(" + tNodeNo + " / " + tMaxID + ")  ")+tNodeInfo.Name));
				else
				NodeButtonList[(isOpen - 1)].SetLabel(((string)("(" + tNodeNo + " / " + tMaxID + ")  ")+tNodeInfo.Name + InfoText.GetInfo().INFOTEXT_MAP_NAME_NODEBOSSADD));
				
				Texture2D tTex = UIManager.PlayerPackData.GetMapBossPicID(MapID,tListID,3,!UIManager.UseDynamicMapObj);

				Texture2D tSigilTex = null;
				
				int tID = -1;
				SigilData tSigil = null;
				
				bool OnType = false;
				
				// Sigil ids of 100 or more show TypePic, and lower ids show Pic. A missing or
				// unknown id leaves the texture null, which clears the slot.
				if(tNodeInfo.SigilID.Length >= 1)
				{
				tID = tNodeInfo.SigilID[0];
					OnType = (tID >= 100);
				tSigil = mapManager.GetSigilData(tID);
				
				if(tSigil != null)
				{
						if(!OnType)
					tSigilTex = tSigil.Pic;
						else
							tSigilTex = tSigil.TypePic;
				}
				}
				
				UIManager.SetCompValue(null,tSigilTex,"Texture2D",NodeSigilAList[isOpen-1],"UITexture",true,true);
				
				// Reset so that the second sigil slot does not inherit the first slot's texture
				// when the node has only one id.
				tSigilTex = null;
				
				if(tNodeInfo.SigilID.Length >= 2)
				{
				tID = tNodeInfo.SigilID[1];
					OnType = (tID >= 100);
				tSigil = mapManager.GetSigilData(tID);
				
				if(tSigil != null)
				{
						if(!OnType)
					tSigilTex = tSigil.Pic;
						else
							tSigilTex = tSigil.TypePic;
				}
				}

				UIManager.SetCompValue(null,tSigilTex,"Texture2D",NodeSigilBList[isOpen-1],"UITexture",true,true);

				tHPType = 0;
				tType = -1;
				// FadeType 0 reads formulaInfo2[0] and FadeType 1 reads formulaInfo2[3]; any other
				// type keeps 0. With a save and a positive value, FadeType 0 lowers FailureType 2
				// to 1.
				int tFailureType = tNodeInfo.FailureType;
				if(tNodeInfo.FadeType == 0)
				{
					tHPType = ((int)formulaInfo2[0]);
					if((tFailureType == 2)&&(tHPType > 0)&&(OnMapSaveActive))
						tFailureType = 1;
				}
				else if(tNodeInfo.FadeType == 1)
				{
					tHPType = ((int)formulaInfo2[3]);
				}

				// The effect type is the node's FadeType only when its value is positive and a
				// save is active; otherwise it stays -1 and no effect is set.
				if((tHPType > 0)&&(OnMapSaveActive))
					tType = tNodeInfo.FadeType;

				NodeInfUI[isOpen-1].SetType(tNodeInfo.FadeType,(tHPType <= 0));
				NodeInfUI[isOpen-1].SetEffect(tType);
				NodeInfUI[isOpen-1].SetFocus(tFailureType);
				
				// Dynamic objects take the picture for tPicID and the click picture for tPicID+1.
				// Static ones use ObjTexList pairs at 2*tPicID and 2*tPicID+1, and with
				// UseMapBarBack only the back texture is set.
				if(UIManager.UseDynamicMapObj)
				{
					tPic = UIManager.PlayerPackData.GetMapObjPicFromPicID(tPicID);
					NodeButtonList[(isOpen - 1)].SetButtonNormal(tPic);
					NodeButtonList[(isOpen - 1)].SetButtonBack(tPic);
					
					tPic = UIManager.PlayerPackData.GetMapObjPicFromPicID(tPicID+1);
					NodeButtonList[(isOpen - 1)].SetButtonClick(tPic);
				}
				else
				{
					NodeButtonList[(isOpen - 1)].SetButtonBack(ObjTexList[tPicID * 2]);
					if(!UseMapBarBack)
						NodeButtonList[(isOpen - 1)].SetButtonNormal(ObjTexList[tPicID * 2]);
					
					if(!UseMapBarBack)
						NodeButtonList[(isOpen - 1)].SetButtonClick(ObjTexList[(tPicID * 2)+1]);
				}
				NodeButtonList[(isOpen - 1)].SetShow(true);
				NodeButtonList[(isOpen - 1)].SetActive(true);
				NodeButtonList[(isOpen - 1)].SetSelected((object)true);
				NodeButtonList[(isOpen - 1)].SetButtonCanPress(false);

				
				UITexture tHeadTex = NodeButtonList[(isOpen - 1)].GetButtonHeadTex();

				UIManager.SetUIFromMapBossPicID(tHeadTex,MapID,tListID,0,!UIManager.UseDynamicMapObj);

				int tAreaPicID = MapInfoData.AreaID;

				// Slot 1 is the current node: its click state is off and the area picture becomes
				// its normal texture. Later slots use the area picture as their click texture, and
				// only when AreaID indexes MapAreaPicArr.
				if(isOpen == 1)
				{
					NodeButtonList[(isOpen - 1)].SetStatClick(false);
					if((tAreaPicID > -1)&&(MapAreaPicArr.Length > tAreaPicID))
						NodeButtonList[(isOpen - 1)].SetButtonNormal(MapAreaPicArr[tAreaPicID]);
				}
				else if(isOpen > 1)
				{
					NodeButtonList[(isOpen - 1)].SetStatClick(true);
					if((tAreaPicID > -1)&&(MapAreaPicArr.Length > tAreaPicID))
					{
						NodeButtonList[(isOpen - 1)].SetButtonClick(MapAreaPicArr[tAreaPicID]);
					}
				}
			}
		}
		
		
		
		// NowNodeID was clamped into 0..TargetID above, so this lookup stays in range.
		tNodeInfo = MapInfoData.NodeContentArr[NowNodeID];
		
		int tFightPic = tNodeInfo.PicID;
		
		UIManager.SetCompValue(string.Empty,tNodeInfo.Describe,
		                     true,FightInfoLabel,"UILabel",true);
		UIManager.SetCompValue(string.Empty,tNodeInfo.Name,
		                     true,FightNameLabel,"UILabel",true);

		Texture2D tBackTex = UIManager.PlayerPackData.GetMapPic(MapID);
		
		if(tBackTex == null)
			tBackTex = OldBackTex;
		
		UIManager.SetUIFromMapBossPicID(FightHeadPic,MapID,NowNodeID,1,!UIManager.UseDynamicMapObj);
		UIManager.SetCompValue(null,tBackTex,"Texture2D",MapBackTex,"UITexture",true);
		
		int tActionPic = 0;
		// Action points are the node's positive Action plus the map's positive Action at node 0
		// only. Node Action 2 with map Action 3 at node 0 shows "5".
		if(tNodeInfo.Action > 0)
		{
			tActionPic += tNodeInfo.Action;
		}
		if(NowNodeID == 0)
		if(MapInfoData.Action > 0)
		{
			tActionPic += MapInfoData.Action;
		}
		
		string tPointText = "0";
		
		if(tActionPic > 0)
			tPointText = ""+tActionPic;
		
		UIManager.SetCompValue(string.Empty,tPointText,
		                     true,MapActionLabel,"UILabel",true);
		
		StartCoroutine(SetEffectButton());

		SetRotation();


		
		InfoObject.SetActive(ShowInfo);
		
		NodeSigilListRoot.SetActive(SigilToggle);
		MapSpellRoot.SetActive(SigilToggle);
		
		MapAutoSigilButton.SetShow(SigilToggle);
		BuffButton.SetShow(SigilToggle);
		
		return(true);
	}
	
	/// <summary>
	/// An out-of-range id exits before any list is touched. The slot is shown only when tArr has an
	/// entry at id and that value names known sigil data; otherwise the slot is hidden and the
	/// coroutine ends. effectid 0 plays the start effect, 1 plays the pre and end effects and then
	/// hides the slot, 2 swaps the picture halfway through the start effect, and any other value
	/// sets the picture at once.
	/// </summary>
	public override IEnumerator SetQueueSigil(int id,Array tArr,int effectid)
	 {
		if((id >= NodeSigilListMaxNum)||(id < 0))
			yield break;
		
		int tType = -1;
		bool OnCheck = false;
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		SigilData getSigilData = null;
		
		if((tArr != null)&&(tArr.length > id)&&(mapManager != null))
		{
			tType = ((int)tArr[id]);
			getSigilData = mapManager.GetSigilData(tType);
			
			if(getSigilData != null)
				OnCheck = true;
		}
		
		NodeSigilList[id].SetActive(OnCheck);

		if(!OnCheck)
			yield break;
		
		// Every effect object is switched off and the front is shown before a branch runs, so a
		// sequence never starts with a leftover effect still visible.
		if(NodeSigilStartEffect[id])
			NodeSigilStartEffect[id].SetActive(false);
		
		if(NodeSigilEndEffect[id])
			NodeSigilEndEffect[id].SetActive(false);
		
		if(NodeSigilPreEffect[id])
			NodeSigilPreEffect[id].SetActive(false);

		if(NodeSigilListFront[id])
			NodeSigilListFront[id].gameObject.SetActive(true);
		
		if(NodeSigilListBack[id])
			NodeSigilListBack[id].gameObject.SetActive(false);

		if(effectid == 0)
		{
		UIManager.SetCompValue(null,getSigilData.Pic,"Texture2D",NodeSigilListFront[id],"UITexture",true);
			
			if((NodeSigilStartEffect[id])&&(NodeSigilStartEffectTime > 0.1f))
			{
				NodeSigilStartEffect[id].SetActive(true);
				yield return new WaitForSeconds(NodeSigilStartEffectTime);

				NodeSigilStartEffect[id].SetActive(false);
			}
			else 
			{
				// The wait still happens when the effect object is missing or its time is short,
				// so callers see the same delay.
				yield return new WaitForSeconds(NodeSigilStartEffectTime);
			}
		}
		else if(effectid == 1)
		{
		UIManager.SetCompValue(null,getSigilData.Pic,"Texture2D",NodeSigilListFront[id],"UITexture",true);

			if((NodeSigilPreEffect[id])&&(NodeSigilPreEffectTime > 0.1f))
			{
				NodeSigilPreEffect[id].SetActive(true);
				
				yield return new WaitForSeconds(NodeSigilPreEffectTime);

				
				NodeSigilPreEffect[id].SetActive(false);
			}
			else 
			{
				yield return new WaitForSeconds(NodeSigilPreEffectTime);
			}
						
			if((NodeSigilEndEffect[id])&&(NodeSigilEndEffectTime > 0.1f))
			{
				NodeSigilEndEffect[id].SetActive(true);
				
				yield return new WaitForSeconds(NodeSigilEndEffectTime);

				NodeSigilEndEffect[id].SetActive(false);
			}
			
			// After the end effect the slot is hidden, so effectid 1 leaves the sigil removed.
			NodeSigilList[id].SetActive(false);
		}
		else if(effectid == 2)
		{
			if(NodeSigilListFront[id])
				NodeSigilListFront[id].gameObject.SetActive(OnCheck);
			
			if((NodeSigilStartEffect[id])&&(NodeSigilStartEffectTime > 0.1f))
				NodeSigilStartEffect[id].SetActive(true);
			
			// The picture changes between two half-waits, so the total delay equals
			// NodeSigilStartEffectTime.
			yield return new WaitForSeconds(NodeSigilStartEffectTime * 0.5f);

			
			if(getSigilData != null)
			{
				if(OnCheck)
				UIManager.SetCompValue(null,getSigilData.Pic,"Texture2D",NodeSigilListFront[id],"UITexture",true);
			}
			
			yield return new WaitForSeconds(NodeSigilStartEffectTime * 0.5f);

			
			if((NodeSigilStartEffect[id])&&(NodeSigilStartEffectTime > 0.1f))
				NodeSigilStartEffect[id].SetActive(false);
			
			NodeSigilList[id].SetActive(OnCheck);
		}
		else 
		{
		UIManager.SetCompValue(null,getSigilData.Pic,"Texture2D",NodeSigilListFront[id],"UITexture",true);

			if(NodeSigilStartEffect[id])
				NodeSigilStartEffect[id].SetActive(false);
			
			if(NodeSigilEndEffect[id])
				NodeSigilEndEffect[id].SetActive(false);
		}
	}
	
	/// <summary>
	/// Reads SaveArr[5][1][0], the same value FreshData uses for the boss object. When it is 1 and
	/// OldBossOpen is 0, map effect 0 plays. The sigil effect coroutine starts in every case.
	/// </summary>
	public override void BattleEndBack()
	{

		Array tNowMapTime = UIManager.PlayerNet.SaveArr[0] as Array;
		Array tNowNodeStep = (Array)UIManager.PlayerNet.SaveArr[1];
		Array tNowMapActionInfo = (Array)UIManager.PlayerNet.SaveArr[5];
		Array tFloorIngoInfo = tNowMapActionInfo[1] as Array;

		int FloorNum = ((int)tFloorIngoInfo[0]);

		if(FloorNum == 1)
		{
			if(OldBossOpen == 0)
				StartCoroutine(ShowMapEffect(0));
		}
		
		StartCoroutine(ShowSigilEffect());

	}
}
