/*
 * Handles the world-map screen's actions: button callbacks, story-step and fight requests, sweeps,
 * and an animated replay of sigil queue changes. Most flows read UIManager.PlayerNet.SaveArr, a
 * nested UnityScript Array in which index 0 holds status values, 1 conditions and 5 a history
 * block of sub-arrays. Request flows clear TmpUIStat, start a PlayerNet coroutine and, when
 * GetPackStat reports success, play map effects and redraw through FreshData and ShowSigilEffect.
 * Start calls SetObject before BindEvent, and BindEvent skips any button field that is null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using Array = UnityScript.Lang.Array;

public partial class ZALLARELWorldMapUI : ZALLARELBaseUI
{
	/// <summary>
	/// Popup made of a texture, a title label and an info label under RootObject. CloseButton and
	/// UIManager are not serialized and are filled at runtime by SetObject.
	/// </summary>
	[Serializable]
	public class MapEffectSet
	{
		public GameObject RootObject;
		public GameObject ButtonObject;
		/// <summary>
		/// Set to 3 by the constructor.
		/// </summary>
		public float LastTime;
		[NonSerialized]
		public ZALLARELButtonUI CloseButton;
		[NonSerialized]
		public ZALLARELBaseUIManager UIManager;
		public UITexture ShowTexture;
		public UILabel ShowLabel;
		public UILabel ShowInfo;
		public MapEffectSet()
		{
			CloseButton = null;
			RootObject = null;
			ButtonObject = null;
			LastTime = 3f;
		}

		/// <summary>
		/// Must run before Show, because Show calls UIManager. When RootObject is unset it returns
		/// after storing the manager, so CloseButton stays null. When ButtonObject is not assigned
		/// it is looked up at "&lt;root name&gt;/Close Btn". The final OnClick(null) makes the
		/// popup start hidden.
		/// </summary>
		public virtual void SetObject(ZALLARELBaseUIManager uiMgr)
		{
			UIManager = uiMgr;
			if (RootObject == null)
			{
				return;
			}
			string text = RootObject.name;
			if (ButtonObject == null)
			{
				ButtonObject = UIManager.FindUIObject(ButtonObject, RuntimeServices.op_Addition(text, "/Close Btn"));
			}
			// The close button is built without a manager and wired to OnClick, so pressing it
			// hides the popup.
			CloseButton = new ZALLARELButtonUI((ZALLARELBaseUIManager)null, ButtonObject, string.Empty);
			CloseButton.InitButton(OnClick);
			OnClick((GameObject)null);
		}

		/// <summary>
		/// Ignores its argument and only deactivates RootObject, which lets other code call it as a
		/// plain hide.
		/// </summary>
		public virtual void OnClick(GameObject button)
		{
			if (RootObject != null)
			{
				RootObject.SetActive(false);
			}
		}

		/// <summary>
		/// Shows the popup with no texture and empty title and info text.
		/// </summary>
		public virtual void Show()
		{
			Show((Texture2D)null, string.Empty, string.Empty);
		}

		/// <summary>
		/// Does nothing when RootObject is null. Content is written before the root is activated,
		/// so the popup never appears with stale values.
		/// </summary>
		public virtual void Show(Texture2D tex, string head, string info)
		{
			if (RootObject != null)
			{
				UIManager.SetCompValue(null, tex, "Texture2D", ShowTexture, "UITexture", true, true);
				UIManager.SetCompValue(string.Empty, head, true, ShowLabel, "UILabel", true);
				UIManager.SetCompValue(string.Empty, info, true, ShowInfo, "UILabel", true);
				RootObject.SetActive(true);
			}
		}
	}

	[Serializable]
	public partial class MapNodeInfoUI
	{
		/// <summary>
		/// Per-node child objects, filled by the parameterised constructor. SetFocus and SetEffect
		/// tolerate null entries.
		/// </summary>
		public GameObject[] NodeFocusObject;
		public GameObject[] NodeEffectObject;
		public GameObject[] NodeTypeObject;
		public GameObject[] NodeTypeActiveObject;
		public GameObject[] NodeTypeFadeObject;
		public MapNodeInfoUI()
		{
		}

		/// <summary>
		/// Paths are built by appending the index after a literal "0". With rootName "Node/" and i
		/// = 3, the focus path is "Node/Focus/Focus Tex/Focus Tex 03". For index 10 it becomes
		/// "...Focus Tex 010". Each type object also has an active child at "/Show 00" and a fade
		/// child at "/Show 01".
		/// </summary>
		public MapNodeInfoUI(ZALLARELBaseUIManager uiMgr, GameObject UIObject, string rootName, int fNum, int eNum, int tNum)
		{
			int i = 0;
			NodeFocusObject = new GameObject[fNum];
			for (i = 0; i < fNum; i++)
			{
				NodeFocusObject[i] = uiMgr.FindUIObject(UIObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Focus/Focus Tex/Focus Tex 0"), (object)i));
			}
			NodeEffectObject = new GameObject[eNum];
			for (i = 0; i < eNum; i++)
			{
				NodeEffectObject[i] = uiMgr.FindUIObject(UIObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Effect/Effect 0"), (object)i));
			}
			NodeTypeObject = new GameObject[tNum];
			NodeTypeActiveObject = new GameObject[tNum];
			NodeTypeFadeObject = new GameObject[tNum];
			for (i = 0; i < tNum; i++)
			{
				NodeTypeObject[i] = uiMgr.FindUIObject(UIObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Type/Type 0"), (object)i));
				NodeTypeActiveObject[i] = uiMgr.FindUIObject(UIObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Type/Type 0"), (object)i), "/Show 00"));
				NodeTypeFadeObject[i] = uiMgr.FindUIObject(UIObject, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Type/Type 0"), (object)i), "/Show 01"));
			}
		}

		/// <summary>
		/// Activates only the entry whose index equals id; any id outside the array, such as -1,
		/// hides all of them. SetActive is called only when activeSelf differs from the wanted
		/// state.
		/// </summary>
		public virtual void SetFocus(int id)
		{
			int i = 0;
			bool active = false;
			for (i = 0; i < NodeFocusObject.Length; i++)
			{
				active = id == i;
				if (NodeFocusObject[i] != null && NodeFocusObject[i].activeSelf != active)
				{
					NodeFocusObject[i].SetActive(active);
				}
			}
		}

		/// <summary>
		/// Same rule as SetFocus, applied to the effect objects.
		/// </summary>
		public virtual void SetEffect(int id)
		{
			int i = 0;
			bool active = false;
			for (i = 0; i < NodeEffectObject.Length; i++)
			{
				active = id == i;
				if (NodeEffectObject[i] != null && NodeEffectObject[i].activeSelf != active)
				{
					NodeEffectObject[i].SetActive(active);
				}
			}
		}
	}

	/// <summary>
	/// Coroutine that replays the recorded sigil queue changes for the current map. It starts from
	/// the saved start queue and walks the effect queue. Each entry adds to the queue or removes
	/// from it, animating slots through SetQueueSigil with mode -1 (initial), 0 (added), 1
	/// (removed) or 2 (redraw). After each step it waits on the Node* timing values.
	/// OnShowSigilEffect is true while the replay runs.
	/// </summary>
	public override IEnumerator ShowSigilEffect()
	{
		// Every element is either already an Array or coerced to one. The same pattern repeats for
		// each nested read below.
		Array dataArr = UIManager.PlayerNet.SaveArr;
		object value;
		if (dataArr[0] is Array)
		{
			value = dataArr[0];
		}
		else
		{
			value = RuntimeServices.Coerce(dataArr[0], typeof(Array));
		}
		Array statArr = (Array)value;
		if (dataArr[1] is Array)
		{
			value = dataArr[1];
		}
		else
		{
			value = RuntimeServices.Coerce(dataArr[1], typeof(Array));
		}
		Array condArr = (Array)value;
		if (dataArr[5] is Array)
		{
			value = dataArr[5];
		}
		else
		{
			value = RuntimeServices.Coerce(dataArr[5], typeof(Array));
		}
		Array hisArr = (Array)value;
		if (hisArr[0] is Array)
		{
			value = hisArr[0];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[0], typeof(Array));
		}
		Array nodeQueueArr = (Array)value;
		if (hisArr[1] is Array)
		{
			value = hisArr[1];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[1], typeof(Array));
		}
		Array nodeCondArr = (Array)value;
		if (hisArr[2] is Array)
		{
			value = hisArr[2];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[2], typeof(Array));
		}
		Array nodePassArr = (Array)value;
		if (hisArr[3] is Array)
		{
			value = hisArr[3];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[3], typeof(Array));
		}
		Array mapKeyArr = (Array)value;
		if (hisArr[4] is Array)
		{
			value = hisArr[4];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[4], typeof(Array));
		}
		Array allCondArr = (Array)value;
		if (hisArr[5] is Array)
		{
			value = hisArr[5];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[5], typeof(Array));
		}
		Array startQueueArr = (Array)value;
		if (hisArr[6] is Array)
		{
			value = hisArr[6];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[6], typeof(Array));
		}
		Array effectQeueuArr = (Array)value;
		// Status layout used here: index 1 is the map, 2 the node, 3 and 4 two parameters.
		int saveMapID = RuntimeServices.UnboxInt32(statArr[1]);
		int saveNodeID = RuntimeServices.UnboxInt32(statArr[2]);
		int saveParam1 = RuntimeServices.UnboxInt32(statArr[3]);
		int saveParam2 = RuntimeServices.UnboxInt32(statArr[4]);
		bool act;
		// The save counts as non-empty when the map and node are both non-negative and at least
		// one parameter is non-negative. Example: params -1 and 2, map 0, node 3 gives true;
		// params -1 and -1 gives false.
		if (saveParam1 >= 0)
		{
			act = true;
		}
		else
		{
			act = saveParam2 >= 0;
		}
		if (act)
		{
			act = saveMapID >= 0;
		}
		if (act)
		{
			act = saveNodeID >= 0;
		}
		bool saveNotEmpty = act;
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		int i = 1;
		int j = 0;
		// MapInfoData is refreshed before the early exit, so it updates even when no replay plays.
		MapInfoData = UIManager.PlayerPackData.GetMapInfo(MapID);
		Array getNode = new Array();
		if (saveMapID != MapID || !saveNotEmpty)
		{
			OnShowSigilEffect = false;
			yield break;
		}
		// Until reassigned, getNode is the same Array object as hisArr[5], so the push and splice
		// calls below change that history array in place.
		getNode = startQueueArr;
		OnShowSigilEffect = true;
		Array createArr = new Array();
		// Every slot is first drawn from the start queue with mode -1, and createArr gets one -1
		// entry per slot.
		for (i = 0; i < NodeSigilListMaxNum; i++)
		{
			createArr.push(-1);
			StartCoroutine_Auto(SetQueueSigil(i, getNode, -1));
		}
		int showLen = effectQeueuArr.length;
		int chkNum = 0;
		for (i = 0; i < showLen; i++)
		{
			if (effectQeueuArr[i] is Array)
			{
				value = effectQeueuArr[i];
			}
			else
			{
				value = RuntimeServices.Coerce(effectQeueuArr[i], typeof(Array));
			}
			// Each queue entry is [type, list], and the list holds [slot id, value] pairs. Pairs
			// shorter than 2 are skipped. An entry with an empty list is skipped unless its type
			// is 2.
			Array showQueue = (Array)value;
			int showtype = RuntimeServices.UnboxInt32(showQueue[0]);
			if (showQueue[1] is Array)
			{
				value = showQueue[1];
			}
			else
			{
				value = RuntimeServices.Coerce(showQueue[1], typeof(Array));
			}
			Array showArr = (Array)value;
			int showNum = showArr.length;
			if (showNum < 1 && showtype != 2)
			{
				continue;
			}
			int nodeArrLen = getNode.length;
			chkNum = 0;
			Array eleArr = null;
			int eleid = -1;
			int elevalue = -1;
			int startNodeid = -1;
			int startNodeType = -1;
			// Type 0 appends each value to the queue and animates its slot with mode 0. It waits
			// for the start effect only if at least one pair was used.
			if (showtype == 0)
			{
				for (j = 0; j < showNum; j++)
				{
					if (showArr[j] is Array)
					{
						value = showArr[j];
					}
					else
					{
						value = RuntimeServices.Coerce(showArr[j], typeof(Array));
					}
					eleArr = (Array)value;
					if (eleArr.length < 2)
					{
						continue;
					}
					eleid = RuntimeServices.UnboxInt32(eleArr[0]);
					elevalue = RuntimeServices.UnboxInt32(eleArr[1]);
					chkNum++;
					getNode.push(elevalue);
					StartCoroutine_Auto(SetQueueSigil(eleid, getNode, 0));
				}
				if (chkNum > 0)
				{
					yield return new WaitForSeconds(NodeSigilStartEffectTime + 0.1f);
				}
			}
			// Types 1 and 3 mark each listed slot in createArr and animate it with mode 1. The
			// first valid pair supplies startNodeid and startNodeType.
			if (showtype == 1 || showtype == 3)
			{
				for (j = 0; j < NodeSigilListMaxNum; j++)
				{
					createArr[j] = -1;
				}
				for (j = 0; j < showNum; j++)
				{
					if (showArr[j] is Array)
					{
						value = showArr[j];
					}
					else
					{
						value = RuntimeServices.Coerce(showArr[j], typeof(Array));
					}
					eleArr = (Array)value;
					if (eleArr.length < 2)
					{
						continue;
					}
					eleid = RuntimeServices.UnboxInt32(eleArr[0]);
					elevalue = RuntimeServices.UnboxInt32(eleArr[1]);
					if (startNodeid < 0)
					{
						startNodeid = eleid;
						startNodeType = elevalue;
					}
					chkNum++;
					createArr[eleid] = 0;
					StartCoroutine_Auto(SetQueueSigil(eleid, getNode, 1));
				}
				// Type 1 removes showNum consecutive elements starting at the first pair's slot.
				// Example: queue [a,b,c,d] with pairs for slots 1 and 2 calls splice(1,2) and
				// leaves [a,d].
				if (showtype == 1)
				{
					getNode.splice(startNodeid, showNum, new object[0]);
				}
				else
				{
					// Type 3 keeps only the slots still marked -1. Example: removing slots 0 and 2
					// from [a,b,c,d] leaves [b,d].
					Array newArr = new Array();
					for (j = 0; j < NodeSigilListMaxNum; j++)
					{
						if (RuntimeServices.EqualityOperator(createArr[j], -1) && getNode.length > j)
						{
							elevalue = RuntimeServices.UnboxInt32(getNode[j]);
							newArr.push(elevalue);
						}
					}
					getNode = newArr;
				}
				if (chkNum > 0)
				{
					// The extra map effect plays only for type 1 when more than one pair was used,
					// and it is passed showNum - 1.
					if (showtype == 1 && chkNum > 1)
					{
						StartCoroutine_Auto(ShowSigilMapEffect(startNodeType, showNum - 1));
					}
					yield return new WaitForSeconds(NodeSigilPreEffectTime + NodeSigilEndEffectTime + 0.1f);
				}
				// After the removal animation, every slot is redrawn with mode 2 from the updated
				// queue.
				for (j = 0; j < NodeSigilListMaxNum; j++)
				{
					StartCoroutine_Auto(SetQueueSigil(j, getNode, 2));
				}
				if (chkNum > 0)
				{
					yield return new WaitForSeconds(NodeSigilStartEffectTime + 0.1f);
				}
			}
			// Type 2 clears the whole queue: mode 1 on every slot, an empty queue, map effects 7
			// and 8, then a mode 2 redraw. chkNum is forced positive so the waits happen even when
			// the list is empty.
			if (showtype == 2)
			{
				chkNum = 8;
				for (j = 0; j < NodeSigilListMaxNum; j++)
				{
					StartCoroutine_Auto(SetQueueSigil(j, getNode, 1));
				}
				getNode = new Array();
				if (chkNum > 0)
				{
					StartCoroutine_Auto(ShowMapEffect(7));
					StartCoroutine_Auto(ShowMapEffect(8));
					yield return new WaitForSeconds(NodeSigilPreEffectTime + NodeSigilEndEffectTime + 0.1f);
				}
				for (j = 0; j < NodeSigilListMaxNum; j++)
				{
					StartCoroutine_Auto(SetQueueSigil(j, getNode, 2));
				}
				if (chkNum > 0)
				{
					yield return new WaitForSeconds(NodeSigilStartEffectTime + 0.1f);
				}
			}
			// The pause between entries applies only when the entry showed something.
			if (chkNum > 0)
			{
				yield return new WaitForSeconds(NodeSigilWaitEffectTime + 0.1f);
			}
		}
		OnShowSigilEffect = false;
	}

	/// <summary>
	/// When the info panel is open, this only closes it. Otherwise it hides the map and opens the
	/// stage map or the area view, depending on UseStageMap.
	/// </summary>
	public override void GoArea(GameObject button)
	{
		TmpUIStat = -1;
		if (ShowInfo)
		{
			InfoBack((GameObject)null);
			return;
		}
		UIManager.ShowUI("WorldMapUI", false);
		if (!UIManager.UseStageMap)
		{
			UIManager.WorldAreaUI.SetData(AreaID, MapInfoData.TypeID);
			UIManager.ShowUI("WorldAreaUI", true);
		}
		else
		{
			UIManager.StageMapUI.SetData(StageID, MapInfoData.TypeID, -1);
			UIManager.ShowUI("StageMapUI", true);
		}
	}

	/// <summary>
	/// Snapshots the node-condition array and its first value into OldBossOpen, then sends
	/// DoStorySet. It stops if the request fails or StorySetArr[0] is -1. Otherwise it closes the
	/// panels, rereads SaveArr and plays ShowMapEffect(i) for each of the first 10 node-condition
	/// entries that changed. It then plays effects chosen by mid and sid, redraws, and restarts the
	/// sigil replay.
	/// </summary>
	public override IEnumerator DoActiveStory(int mid, int sid, int param)
	{
		if (!OnMapSaveActive)
		{
			yield break;
		}
		// ShowFinalStep follows whether FinalStepNum is positive.
		if (FinalStepNum > 0)
		{
			ShowFinalStep = true;
		}
		else
		{
			ShowFinalStep = false;
		}
		Array dataArr = UIManager.PlayerNet.SaveArr;
		object value;
		if (dataArr[0] is Array)
		{
			value = dataArr[0];
		}
		else
		{
			value = RuntimeServices.Coerce(dataArr[0], typeof(Array));
		}
		Array statArr = (Array)value;
		Array condArr;
		if (dataArr[1] is Array)
		{
			condArr = (Array)dataArr[1];
		}
		else
		{
			condArr = (Array)RuntimeServices.Coerce(dataArr[1], typeof(Array));
		}
		if (dataArr[5] is Array)
		{
			value = dataArr[5];
		}
		else
		{
			value = RuntimeServices.Coerce(dataArr[5], typeof(Array));
		}
		Array hisArr = (Array)value;
		if (hisArr[1] is Array)
		{
			value = hisArr[1];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[1], typeof(Array));
		}
		Array oldNodeCondArr = (Array)value;
		OldBossOpen = RuntimeServices.UnboxInt32(oldNodeCondArr[0]);
		yield return StartCoroutine(UIManager.PlayerNet.DoStorySet(mid, sid, param));
		if (UIManager.PlayerNet.GetPackStat(true) != PackStatEnum.PACK_STAT_SUCCESS)
		{
			yield break;
		}
		int chkRd = RuntimeServices.UnboxInt32(UIManager.PlayerNet.StorySetArr[0]);
		if (chkRd == -1)
		{
			yield break;
		}
		InfoBack((GameObject)null);
		CloseTitle((GameObject)null);
		CloseSigilInfo((GameObject)null);
		dataArr = UIManager.PlayerNet.SaveArr;
		if (dataArr[0] is Array)
		{
			statArr = (Array)dataArr[0];
		}
		else
		{
			statArr = (Array)RuntimeServices.Coerce(dataArr[0], typeof(Array));
		}
		if (dataArr[1] is Array)
		{
			condArr = (Array)dataArr[1];
		}
		else
		{
			condArr = (Array)RuntimeServices.Coerce(dataArr[1], typeof(Array));
		}
		if (dataArr[5] is Array)
		{
			hisArr = (Array)dataArr[5];
		}
		else
		{
			hisArr = (Array)RuntimeServices.Coerce(dataArr[5], typeof(Array));
		}
		if (hisArr[1] is Array)
		{
			value = hisArr[1];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[1], typeof(Array));
		}
		Array newNodeCondArr = (Array)value;
		// Both condition arrays need at least 10 entries.
		for (int i = 0; i < 10; i++)
		{
			int oldN = RuntimeServices.UnboxInt32(oldNodeCondArr[i]);
			int newN = RuntimeServices.UnboxInt32(newNodeCondArr[i]);
			if (oldN != newN)
			{
				StartCoroutine_Auto(ShowMapEffect(i));
			}
		}
		// For mid 0: sid 50, which GoSkipFight sends, shows effects 1 and 2; sid below 4 plays map
		// effect sid; any other sid plays 9. In addition, sid of 100 or more calls FreshBuff. mid
		// 4, which GoDelSigil sends, shows effect 2.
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

	/// <summary>
	/// Story requests are sent only while OnMapSaveActive is set.
	/// </summary>
	public override void ActiveStory(int mid, int sid, int param)
	{
		if (OnMapSaveActive)
		{
			StartCoroutine_Auto(DoActiveStory(mid, sid, param));
		}
	}

	public override void GoSkipFight(GameObject button)
	{
		TmpUIStat = -1;
		ActiveStory(0, 50, 0);
	}

	/// <summary>
	/// Only slots 0 to 7 are accepted; the slot is sent as sid with mid 4.
	/// </summary>
	public override void GoDelSigil(GameObject button)
	{
		TmpUIStat = -1;
		if (OnChooseSigilID < 0 || OnChooseSigilID >= 8)
		{
			return;
		}
		ActiveStory(4, OnChooseSigilID, 0);
	}

	/// <summary>
	/// Sends DoStoryFight with target -1 for this map. On success it plays map effect 5, refreshes
	/// and shows effect 2.
	/// </summary>
	public override IEnumerator DoReset()
	{
		ShowFinalStep = true;
		yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(-1, MapID, false, false, false, false, (Array)null));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			StartCoroutine_Auto(ShowMapEffect(5));
			Refresh();
			ShowEffect(2);
		}
	}

	public override void Reset(GameObject button)
	{
		TmpUIStat = -1;
		if (OnMapSaveActive)
		{
			StartCoroutine_Auto(DoReset());
		}
	}

	/// <summary>
	/// Reads the auto-sigil toggle into AutoSigil and records OldBossOpen from the node conditions.
	/// It stops, with a message, when the leadership check fails, or silently when CheckBattleEmpty
	/// returns true. The fight request is started without waiting. Its film flag is set when
	/// NowMapStar is below 1 or the guide forces films.
	/// </summary>
	public override void GoFight(GameObject button)
	{
		TmpUIStat = -1;
		FreshData();
		AutoSigil = MapAutoSigilButton.Toggle.value;
		Array dataArr = UIManager.PlayerNet.SaveArr;
		object value;
		if (dataArr[0] is Array)
		{
			value = dataArr[0];
		}
		else
		{
			value = RuntimeServices.Coerce(dataArr[0], typeof(Array));
		}
		Array statArr = (Array)value;
		Array condArr;
		if (dataArr[1] is Array)
		{
			condArr = (Array)dataArr[1];
		}
		else
		{
			condArr = (Array)RuntimeServices.Coerce(dataArr[1], typeof(Array));
		}
		if (dataArr[5] is Array)
		{
			value = dataArr[5];
		}
		else
		{
			value = RuntimeServices.Coerce(dataArr[5], typeof(Array));
		}
		Array hisArr = (Array)value;
		if (hisArr[1] is Array)
		{
			value = hisArr[1];
		}
		else
		{
			value = RuntimeServices.Coerce(hisArr[1], typeof(Array));
		}
		Array nodeCondArr = (Array)value;
		OldBossOpen = RuntimeServices.UnboxInt32(nodeCondArr[0]);
		if (!UIManager.PlayerPackData.CheckLeadrship(false))
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP);
			return;
		}
		if (UIManager.CheckBattleEmpty(true))
		{
			return;
		}
		UIManager.OnBattleMapID = MapID;
		UIManager.OnBattleNodeID = NowNodeID;
		UIManager.OnBattleMapType = -1;
		StartCoroutine_Auto(UIManager.PlayerNet.DoStoryFight(TargetID, MapID, false, NowMapStar < 1 || UIManager.GuideUI.SetAlwaysShowFilm > 0, AutoSigil, true, (Array)null));
		ShowFinalStep = true;
	}

	/// <summary>
	/// Runs the same leadership and battle checks as GoFight before starting DoSweep.
	/// </summary>
	public override void GoSweep(GameObject button)
	{
		FreshData();
		if (!UIManager.PlayerPackData.CheckLeadrship(false))
		{
			UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP);
		}
		else if (!UIManager.CheckBattleEmpty(true))
		{
			StartCoroutine_Auto(DoSweep());
		}
	}

	/// <summary>
	/// Sends the request in sweep mode with node -1. On success it shows the sweep reward when
	/// SaveCmdStat[0] is non-negative. OnRequest is cleared whether or not the request succeeded.
	/// </summary>
	public override IEnumerator DoSweep()
	{
		TmpUIStat = -1;
		UIManager.OnBattleMapID = MapID;
		UIManager.OnBattleNodeID = -1;
		UIManager.OnBattleMapType = -1;
		ShowFinalStep = true;
		yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(TargetID, MapID, true, false, false, false, (Array)null));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			int storyActionRd = RuntimeServices.UnboxInt32(UIManager.PlayerNet.SaveCmdStat[0]);
			if (storyActionRd >= 0)
			{
				UIManager.RewardUI.ShowWipeReward(MapID);
			}
			StartCoroutine_Auto(UIManager.WaitingUI.ShowStat(0));
		}
		UIManager.PlayerNet.OnRequest = false;
	}

	/// <summary>
	/// Plays the map's title film only when MapID is non-negative.
	/// </summary>
	public override void GoTitleFilm(GameObject button)
	{
		if (MapID >= 0)
		{
			UIManager.FilmUI.ShowFilm(MapID, -1, false, null);
		}
	}

	/// <summary>
	/// Buttons are matched by GameObject name. Slot 0 plays the whole-map film. Node i, counted
	/// from 1, uses slots 2i-1 and 2i, passing false and then true as the third argument. Example:
	/// i = 2 uses slots 3 and 4 and plays node 1. FilmTestButton needs at least 2 * FilmTestNodeNum
	/// + 1 entries.
	/// </summary>
	public override void GoTestFilm(GameObject button)
	{
		if (FilmTestButton[0].Button != null && button.name == FilmTestButton[0].Button.gameObject.name)
		{
			UIManager.FilmUI.ShowFilm(MapID, -1, false, null);
			return;
		}
		int i = 1;
		for (i = 1; i <= FilmTestNodeNum; i++)
		{
			int index = 1 + (i - 1) * 2;
			UIButton firstButton = FilmTestButton[index].Button;
			if (firstButton != null && button.name == firstButton.gameObject.name)
			{
				UIManager.FilmUI.ShowFilm(MapID, i - 1, false, null);
				break;
			}
			UIButton secondButton = FilmTestButton[index + 1].Button;
			if (secondButton != null && button.name == secondButton.gameObject.name)
			{
				UIManager.FilmUI.ShowFilm(MapID, i - 1, true, null);
				break;
			}
		}
	}

	/// <summary>
	/// Passes GoArea as the callback for the position screen.
	/// </summary>
	public override void OpenPosition(GameObject button)
	{
		TmpUIStat = -1;
		UIManager.PositionUI.SetData(true, this, GoArea);
		UIManager.ShowUI("PositionUI", true);
	}

	/// <summary>
	/// No-op handler. The auto-sigil button only changes its toggle, which GoFight reads.
	/// </summary>
	public override void Empty(GameObject button)
	{
	}

	/// <summary>
	/// The focus index wraps within 0..4, so 4 steps to 0. The angle counter is unbounded, with its
	/// previous value kept in OnFocusMapSpellAngleLast for the redraw.
	/// </summary>
	public override void MapSpellUp(GameObject button)
	{
		OnFocusMapSpell++;
		if (OnFocusMapSpell >= 5)
		{
			OnFocusMapSpell = 0;
		}
		OnFocusMapSpellAngleLast = OnFocusMapSpellAngle;
		OnFocusMapSpellAngle++;
		TmpUIStat = 6;
		FreshData();
	}

	/// <summary>
	/// Mirror of MapSpellUp: 0 wraps to 4, and TmpUIStat becomes 7.
	/// </summary>
	public override void MapSpellDown(GameObject button)
	{
		OnFocusMapSpell--;
		if (OnFocusMapSpell < 0)
		{
			OnFocusMapSpell = 4;
		}
		OnFocusMapSpellAngleLast = OnFocusMapSpellAngle;
		OnFocusMapSpellAngle--;
		TmpUIStat = 7;
		FreshData();
	}

	/// <summary>
	/// Toggles the formula root by NodeFormulaRootUpValue. State 0 moves it up; any other state
	/// moves it down and sets the state back to 0. The position is copied, edited and reassigned
	/// because localPosition returns a Vector3 value.
	/// </summary>
	public override void UpFormulaRoot(GameObject button)
	{
		if (NodeFormulaRootStat == 0)
		{
			NodeFormulaRootStat = 1;
			float newY = NodeFormulaRoot.transform.localPosition.y + NodeFormulaRootUpValue;
			Vector3 localPosition = NodeFormulaRoot.transform.localPosition;
			localPosition.y = newY;
			NodeFormulaRoot.transform.localPosition = localPosition;
		}
		else
		{
			NodeFormulaRootStat = 0;
			float newY = NodeFormulaRoot.transform.localPosition.y - NodeFormulaRootUpValue;
			Vector3 localPosition = NodeFormulaRoot.transform.localPosition;
			localPosition.y = newY;
			NodeFormulaRoot.transform.localPosition = localPosition;
		}
	}

	/// <summary>
	/// Flips the sigil display and redraws.
	/// </summary>
	public override void ShowSigilToggle(GameObject button)
	{
		SigilToggle = !SigilToggle;
		FreshData();
	}

	/// <summary>
	/// Wires each button to its handler, skipping any field that is null. Both FightButton and
	/// InfoFightButton lead to GoFight.
	/// </summary>
	private void BindEvent()
	{
		if (FightButton != null)
		{
			FightButton.InitButton(GoFight);
		}
		if (InfoSkipButton != null)
		{
			InfoSkipButton.InitButton(GoSkipFight);
		}
		if (InfoButton != null)
		{
			InfoButton.InitButton(OpenNowInfo);
		}
		if (BossButton != null)
		{
			BossButton.InitButton(OpenTitle);
		}
		if (GoldButton != null)
		{
			GoldButton.InitButton(OpenGold);
		}
		if (ResetButton != null)
		{
			ResetButton.InitButton(Reset);
		}
		if (BuffButton != null)
		{
			BuffButton.InitButton(OpenBuff);
		}
		if (MapSpellUpButton != null)
		{
			MapSpellUpButton.InitButton(MapSpellUp);
		}
		if (MapSpellDownButton != null)
		{
			MapSpellDownButton.InitButton(MapSpellDown);
		}
		if (MapAutoSigilButton != null)
		{
			MapAutoSigilButton.InitButton(Empty);
		}
		if (ToggleButton != null)
		{
			ToggleButton.InitButton(ShowSigilToggle);
		}
		if (PositionButton != null)
		{
			PositionButton.InitButton(OpenPosition);
		}
		if (InfoBackButton != null)
		{
			InfoBackButton.InitButton(InfoBack);
		}
		if (InfoFightButton != null)
		{
			InfoFightButton.InitButton(GoFight);
		}
		if (InfoMoreShowButton != null)
		{
			InfoMoreShowButton.InitButton(InfoShowMore);
		}
		if (InfoMoreBackButton != null)
		{
			InfoMoreBackButton.InitButton(InfoShowBack);
		}
		if (FormulaUpButton != null)
		{
			FormulaUpButton.InitButton(UpFormulaRoot);
		}
	}

	/// <summary>
	/// Calls InitUI on every show or hide, and hides DownUI while this screen is shown.
	/// </summary>
	public override void ShowUI(bool active)
	{
		InitUI();
		if (active)
		{
			UIManager.ShowUI("DownUI", false);
		}
		CheckUI(active);
	}

	public override void Start()
	{
		SetObject();
		BindEvent();
	}

	/// <summary>
	/// Ticks each map spell node every frame before updating the story picture. MapSpellNodeArr and
	/// its elements must be non-null.
	/// </summary>
	public override void Update()
	{
		int i = 0;
		for (i = 0; i < MapSpellNodeArr.Length; i++)
		{
			MapSpellNodeArr[i].Update();
		}
		UpdateMapStoryPic();
	}
}
