using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class ZALLARELWorldMapUI : ZALLARELBaseUI
{
	private IEnumerator ShowMapEffectBoss(int mid, int sid, int param)
	{
		if (!OnMapSaveActive)
		{
			yield break;
		}
		if (FinalStepNum > 0)
		{
			ShowFinalStep = true;
		}
		else
		{
			ShowFinalStep = false;
		}
		Array saveArr = UIManager.PlayerNet.SaveArr;
		// Takes a snapshot of the values at saveArr[5][1] before the request, so they can be
		// compared with the refreshed values later.
		Array hisArr = ((!(saveArr[5] is Array)) ? ((Array)RuntimeServices.Coerce(saveArr[5], typeof(Array))) : ((Array)saveArr[5]));
		Array oldNodeCondArr = ((!(hisArr[1] is Array)) ? ((Array)RuntimeServices.Coerce(hisArr[1], typeof(Array))) : ((Array)hisArr[1]));
		OldBossOpen = RuntimeServices.UnboxInt32(oldNodeCondArr[0]);
		yield return StartCoroutine(UIManager.PlayerNet.DoStorySet(mid, sid, param));
		// On a failed request nothing is refreshed, and ShowFinalStep keeps the value set above.
		if (UIManager.PlayerNet.GetPackStat(true) != PackStatEnum.PACK_STAT_SUCCESS)
		{
			yield break;
		}
		int setResult = RuntimeServices.UnboxInt32(UIManager.PlayerNet.StorySetArr[0]);
		// A first result of -1 leaves the screen as it is.
		if (setResult != -1)
		{
			InfoBack(null);
			CloseTitle(null);
			CloseSigilInfo(null);
			Array newSaveArr = UIManager.PlayerNet.SaveArr;
			Array newHisArr = ((!(newSaveArr[5] is Array)) ? ((Array)RuntimeServices.Coerce(newSaveArr[5], typeof(Array))) : ((Array)newSaveArr[5]));
			Array newNodeCondArr = ((!(newHisArr[1] is Array)) ? ((Array)RuntimeServices.Coerce(newHisArr[1], typeof(Array))) : ((Array)newHisArr[1]));
			// Only the first 10 entries are compared, and each one that changed plays the map
			// effect with its index.
			for (int i = 0; i < 10; i++)
			{
				int oldCond = RuntimeServices.UnboxInt32(oldNodeCondArr[i]);
				int newCond = RuntimeServices.UnboxInt32(newNodeCondArr[i]);
				if (oldCond != newCond)
				{
					StartCoroutine_Auto(ShowMapEffect(i));
				}
			}
			if (mid == 0)
			{
				if (sid == 50)
				{
					ShowEffect(1);
					ShowEffect(2);
				}
				else if (sid < 4)
				{
					StartCoroutine_Auto(ShowMapEffect(sid));
				}
				else
				{
					StartCoroutine_Auto(ShowMapEffect(9));
				}
				if (sid >= 100)
				{
					FreshBuff();
				}
			}
			else if (mid == 4)
			{
				ShowEffect(2);
			}
			SetRotation();
			FreshData();
			StartCoroutine_Auto(ShowSigilEffect());
		}
	}

	private IEnumerator ShowMapEffectStormGate()
	{
		ShowFinalStep = true;
		yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(-1, MapID, false, false, false, false, null));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			StartCoroutine_Auto(ShowMapEffect(5));
			Refresh();
			ShowEffect(2);
		}
	}

	private IEnumerator ShowMapEffectDemonClash()
	{
		TmpUIStat = -1;
		UIManager.OnBattleMapID = MapID;
		UIManager.OnBattleNodeID = -1;
		UIManager.OnBattleMapType = -1;
		ShowFinalStep = true;
		yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(TargetID, MapID, true, false, false, false, null));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			// The sweep reward shows only for a non-negative command status.
			int cmdStat = RuntimeServices.UnboxInt32(UIManager.PlayerNet.SaveCmdStat[0]);
			if (cmdStat >= 0)
			{
				UIManager.RewardUI.ShowWipeReward(MapID);
			}
			StartCoroutine_Auto(UIManager.WaitingUI.ShowStat(0));
		}
		// Runs whether or not the fight request succeeded, so OnRequest is always cleared.
		UIManager.PlayerNet.OnRequest = false;
	}

	// A second copy of ShowSigilEffect; the one built is the fuller override in ZALLARELWorldMapUI.Actions.cs.
#if false
	private IEnumerator ShowSigilEffect()
	{
		Array saveArr = UIManager.PlayerNet.SaveArr;
		Array array = ((!(saveArr[0] is Array)) ? ((Array)RuntimeServices.Coerce(saveArr[0], typeof(Array))) : ((Array)saveArr[0]));
		Array array4 = ((!(saveArr[5] is Array)) ? ((Array)RuntimeServices.Coerce(saveArr[5], typeof(Array))) : ((Array)saveArr[5]));
		Array array12 = ((!(array4[5] is Array)) ? ((Array)RuntimeServices.Coerce(array4[5], typeof(Array))) : ((Array)array4[5]));
		Array array13 = ((!(array4[6] is Array)) ? ((Array)RuntimeServices.Coerce(array4[6], typeof(Array))) : ((Array)array4[6]));
		int num = RuntimeServices.UnboxInt32(array[1]);
		int num2 = RuntimeServices.UnboxInt32(array[2]);
		int num3 = RuntimeServices.UnboxInt32(array[3]);
		int num4 = RuntimeServices.UnboxInt32(array[4]);
		// The sigil sequence plays only when entries 1 and 2 are non-negative and at least one of
		// entries 3 and 4 is also non-negative.
		bool flag = (num3 >= 0 || num4 >= 0) && num >= 0 && num2 >= 0;
		int num5 = 1;
		int num6 = 0;
		MapInfoData = UIManager.PlayerPackData.GetMapInfo(MapID);
		Array outStat = new Array();
		if (num == MapID && flag)
		{
			outStat = array12;
			OnShowSigilEffect = true;
		}
		else
		{
			OnShowSigilEffect = false;
			yield break;
		}
		Array array14 = new Array();
		// Every slot is first reset with mode -1 from the starting queue before the recorded steps
		// replay on top of it.
		for (num5 = 0; num5 < NodeSigilListMaxNum; num5++)
		{
			array14.push(-1);
			StartCoroutine_Auto(SetQueueSigil(num5, outStat, -1));
		}
		int length = array13.length;
		int num7 = 0;
		for (num5 = 0; num5 < length; num5++)
		{
			Array array15 = ((!(array13[num5] is Array)) ? ((Array)RuntimeServices.Coerce(array13[num5], typeof(Array))) : ((Array)array13[num5]));
			int num8 = RuntimeServices.UnboxInt32(array15[0]);
			Array array16 = ((!(array15[1] is Array)) ? ((Array)RuntimeServices.Coerce(array15[1], typeof(Array))) : ((Array)array15[1]));
			int length2 = array16.length;
			// A step with no pairs is skipped, except mode 2, which needs no pairs because it
			// clears the whole queue.
			if (length2 < 1 && num8 != 2)
			{
				continue;
			}
			num7 = 0;
			int num9 = -1;
			int num10 = -1;
			int num11 = -1;
			int num12 = -1;
			if (num8 == 0)
			{
				for (num6 = 0; num6 < length2; num6++)
				{
					Array array18 = ((!(array16[num6] is Array)) ? ((Array)RuntimeServices.Coerce(array16[num6], typeof(Array))) : ((Array)array16[num6]));
					if (array18.length >= 2)
					{
						num9 = RuntimeServices.UnboxInt32(array18[0]);
						num10 = RuntimeServices.UnboxInt32(array18[1]);
						num7++;
						outStat.push(num10);
						StartCoroutine_Auto(SetQueueSigil(num9, outStat, 0));
					}
				}
				if (num7 > 0)
				{
					yield return new WaitForSeconds(NodeSigilStartEffectTime + 0.1f);
				}
			}
			if (num8 == 1 || num8 == 3)
			{
				num6 = 0;
				for (num6 = 0; num6 < length2; num6++)
				{
					Array array19 = ((!(array16[num6] is Array)) ? ((Array)RuntimeServices.Coerce(array16[num6], typeof(Array))) : ((Array)array16[num6]));
					if (array19.length >= 2)
					{
						num9 = RuntimeServices.UnboxInt32(array19[0]);
						num10 = RuntimeServices.UnboxInt32(array19[1]);
						if (num11 < 0)
						{
							num11 = num9;
							num12 = num10;
						}
						num7++;
						// Marks the slot as removed, so the mode 3 rebuild below leaves it out.
						array14[num9] = 0;
						StartCoroutine_Auto(SetQueueSigil(num9, outStat, 1));
					}
				}
				if (num8 == 1)
				{
					// In mode 1 the removed entries form one run: it starts at the first pair's
					// index and is as long as the step's pair count.
					outStat.splice(num11, length2);
				}
				else
				{
					Array array20 = new Array();
					num6 = 0;
					for (num6 = 0; num6 < NodeSigilListMaxNum; num6++)
					{
						// In mode 3 the queue is rebuilt from the slots whose array14 entry is
						// still -1, so only the survivors keep their order and shift down to fill
						// the gaps.
						if (RuntimeServices.EqualityOperator(array14[num6], -1) && outStat.length > num6)
						{
							int num13 = RuntimeServices.UnboxInt32(outStat[num6]);
							array20.push(num13);
						}
					}
					outStat = array20;
				}
				for (num6 = 0; num6 < NodeSigilListMaxNum; num6++)
				{
					array14[num6] = -1;
				}
				if (num7 > 0)
				{
					if (num8 == 1 && num7 > 1)
					{
						// The extra map effect plays only when a mode 1 step removes more than one
						// sigil, and it uses the value from the first pair.
						StartCoroutine_Auto(ShowSigilMapEffect(num12, length2 - 1));
					}
					// Waits through the removal's pre and end effects before the remaining slots
					// are redrawn.
					yield return new WaitForSeconds(NodeSigilPreEffectTime + NodeSigilEndEffectTime + 0.1f);
				}
			}
			if (num8 == 2)
			{
				// Mode 2 clears every slot, so num7 is set to a nonzero count here; without it,
				// the waits and the map effects below would be skipped.
				num7 = 8;
				for (num6 = 0; num6 < NodeSigilListMaxNum; num6++)
				{
					StartCoroutine_Auto(SetQueueSigil(num6, outStat, 1));
				}
				outStat = new Array();
				if (num7 > 0)
				{
					StartCoroutine_Auto(ShowMapEffect(7));
					StartCoroutine_Auto(ShowMapEffect(8));
					yield return new WaitForSeconds(NodeSigilPreEffectTime + NodeSigilEndEffectTime + 0.1f);
				}
				for (num6 = 0; num6 < NodeSigilListMaxNum; num6++)
				{
					StartCoroutine_Auto(SetQueueSigil(num6, outStat, 2));
				}
				if (num7 > 0)
				{
					yield return new WaitForSeconds(NodeSigilStartEffectTime + 0.1f);
				}
			}
			if (num8 == 1 || num8 == 3)
			{
				for (num6 = 0; num6 < NodeSigilListMaxNum; num6++)
				{
					StartCoroutine_Auto(SetQueueSigil(num6, outStat, 2));
				}
				if (num7 > 0)
				{
					yield return new WaitForSeconds(NodeSigilStartEffectTime + 0.1f);
				}
			}
			// Steps that changed nothing add no delay, so empty or skipped steps play back to
			// back.
			if (num7 > 0)
			{
				yield return new WaitForSeconds(NodeSigilWaitEffectTime + 0.1f);
			}
		}
		// Cleared only when every step has finished, so OnShowSigilEffect stays true for the whole
		// replay.
		OnShowSigilEffect = false;
	}
#endif
}
