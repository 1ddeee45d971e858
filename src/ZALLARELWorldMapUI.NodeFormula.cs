/*
 * Drives parts of a world-map screen: per-type node visuals, a formula card (NodeFormulaUI) filled
 * from MapFormula data, and coroutines that play map, node and sigil effects with timed waits. A
 * NodeFormulaUI has its widgets and click callback bound by SetObject before SetData fills them.
 * Its OnClick forwards the formula ID through the map's ActiveStory delegate. The coroutines read
 * shared map state (MapInfoData, MapID, NowNodeID, MapEffectArr, the NodeSigil arrays) and write
 * the story scroll and slider fields. Effects whose LastTime exceeds 0.01 seconds are dismissed
 * after that time by calling their OnClick with null.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class ZALLARELWorldMapUI : ZALLARELBaseUI
{
	/// <summary>
	/// Click callback taking a mode, an id and a parameter; NodeFormulaUI always calls it as (0,
	/// formula ID, 0).
	/// </summary>
	public delegate void StoryClickFunc(int mode, int id, int param);

	public partial class MapNodeInfoUI
	{
		/// <summary>
		/// Shows only the type object whose index equals id, so an id outside 0 to Length-1 hides
		/// them all. NodeTypeActiveObject and NodeTypeFadeObject are indexed with the same i, so
		/// they must be at least as long as NodeTypeObject. SetActive is called only when the state
		/// actually changes.
		/// </summary>
		public virtual void SetType(int id, bool active)
		{
			int i = 0;
			bool isType = false;
			for (i = 0; i < NodeTypeObject.Length; i++)
			{
				isType = id == i;
				if (NodeTypeObject[i] != null)
				{
					if (NodeTypeObject[i].activeSelf != isType)
					{
						NodeTypeObject[i].SetActive(isType);
					}
					// Overlays are set for every slot whose type object exists, not only the shown
					// one: the active overlay follows active and the fade overlay gets its
					// opposite.
					if (NodeTypeActiveObject[i] != null && NodeTypeActiveObject[i].activeSelf != active)
					{
						NodeTypeActiveObject[i].SetActive(active);
					}
					if (NodeTypeFadeObject[i] != null && NodeTypeFadeObject[i].activeSelf != !active)
					{
						NodeTypeFadeObject[i].SetActive(!active);
					}
				}
			}
		}
	}

	/// <summary>
	/// One formula card: four sigil slots, a target picture with lit and faded variants, four
	/// labels and an activation button.
	/// </summary>
	[Serializable]
	public class NodeFormulaUI
	{
		public ZALLARELWorldMapUI MapUI;

		public GameObject RootObject;

		public UITexture[] SigilTexList;

		public UITexture[] SigilBackList;

		public UITexture TargetTex;

		public UITexture TargetBack;

		public ZALLARELButtonUI ActiveButton;

		public UILabel NameLabel;

		public UILabel InfoLabel;

		public UILabel StatLabel;

		public UILabel ContentLabel;

		public UITexture TargetFadeTex;

		public UITexture TargetFadeBack;

		public MapFormula FData;

		public int SetNum;

		public StoryClickFunc onClickFunc;

		/// <summary>
		/// The four-slot arrays match the fixed four-pass loops in SetObject and SetData.
		/// </summary>
		public NodeFormulaUI()
		{
			SigilTexList = new UITexture[4];
			SigilBackList = new UITexture[4];
		}

		/// <summary>
		/// Finds each widget by a child name built from rootName plus a suffix. For example,
		/// rootName "F1" gives "F1Head 01" to "F1Head 04" for sigils, "F1Head 05" for the lit
		/// target and "F1Head 06" for the faded one. SetData reads RootObject, TargetTex and the
		/// sigil slots without null checks, so they must be bound here first.
		/// </summary>
		public virtual void SetObject(ZALLARELBaseUIManager uiMgr, GameObject UIObject, string rootName, ZALLARELWorldMapUI map)
		{
			MapUI = map;
			onClickFunc = map.ActiveStory;
			RootObject = uiMgr.FindUIObject(UIObject, rootName);
			ActiveButton = new ZALLARELButtonUI(uiMgr, UIObject, rootName + "Click");
			ActiveButton.InitButton(OnClick);
			NameLabel = (UILabel)uiMgr.FindUIComponent(UIObject, rootName + "Back Label", "UILabel");
			InfoLabel = (UILabel)uiMgr.FindUIComponent(UIObject, rootName + "Back Label 01", "UILabel");
			StatLabel = (UILabel)uiMgr.FindUIComponent(UIObject, rootName + "Back Label 02", "UILabel");
			ContentLabel = (UILabel)uiMgr.FindUIComponent(UIObject, rootName + "Head Label", "UILabel");
			int i;
			for (i = 1; i <= 4; i++)
			{
				SigilTexList[i - 1] = (UITexture)uiMgr.FindUIComponent(UIObject, rootName + "Head 0" + i, "UITexture");
				SigilBackList[i - 1] = (UITexture)uiMgr.FindUIComponent(UIObject, rootName + "Back 0" + i, "UITexture");
			}
			TargetTex = (UITexture)uiMgr.FindUIComponent(UIObject, rootName + "Head 05", "UITexture");
			TargetBack = (UITexture)uiMgr.FindUIComponent(UIObject, rootName + "Back 05", "UITexture");
			TargetFadeTex = (UITexture)uiMgr.FindUIComponent(UIObject, rootName + "Head 06", "UITexture");
			TargetFadeBack = (UITexture)uiMgr.FindUIComponent(UIObject, rootName + "Back 06", "UITexture");
		}

		/// <summary>
		/// Forwards only when a callback is set and bound data has an ID of 0 or more.
		/// </summary>
		public virtual void OnClick(GameObject button)
		{
			if (onClickFunc != null && !RuntimeServices.EqualityOperator((object)FData, (object)null) && FData.ID >= 0)
			{
				onClickFunc(0, FData.ID, 0);
			}
		}

		/// <summary>
		/// A null data hides the card and returns, leaving FData and SetNum from the previous call.
		/// A setNum above 0 shows the lit target picture; 0 or less shows the faded picture from
		/// GetFormulaFadePic instead.
		/// </summary>
		public virtual void SetData(ZALLARELBaseUIManager uiMgr, StoryMapSet mMgr, MapFormula data, int setNum, int plv)
		{
			if (RuntimeServices.EqualityOperator((object)data, (object)null))
			{
				RootObject.SetActive(false);
				return;
			}
			RootObject.SetActive(true);
			FData = data;
			SetNum = setNum;
			Texture2D texture = null;
			// Both back textures are hidden in either branch; only the choice between TargetTex
			// and TargetFadeTex depends on setNum.
			if (setNum > 0)
			{
				TargetTex.gameObject.SetActive(true);
				if (TargetBack != null)
				{
					TargetBack.gameObject.SetActive(false);
				}
				if (TargetFadeTex != null)
				{
					TargetFadeTex.gameObject.SetActive(false);
				}
				if (TargetFadeBack != null)
				{
					TargetFadeBack.gameObject.SetActive(false);
				}
				texture = mMgr.GetFormulaPic(data.PicID);
				uiMgr.SetCompValue(null, texture, "Texture2D", TargetTex, "UITexture", true, true);
			}
			else
			{
				TargetTex.gameObject.SetActive(false);
				if (TargetBack != null)
				{
					TargetBack.gameObject.SetActive(false);
				}
				if (TargetFadeTex != null)
				{
					TargetFadeTex.gameObject.SetActive(true);
				}
				if (TargetFadeBack != null)
				{
					TargetFadeBack.gameObject.SetActive(false);
				}
				texture = mMgr.GetFormulaFadePic(data.PicID);
				uiMgr.SetCompValue(null, texture, "Texture2D", TargetFadeTex, "UITexture", true, true);
			}
			// An ID of 100 or more keeps data.Name and appends a level suffix with data.Level. An
			// ID within the default name list takes the list entry instead. Any other value, such
			// as a negative ID, keeps data.Name.
			string text = data.Name;
			if (data.ID >= 100)
			{
				text = data.Name + " 开放等级LV" + data.Level;
			}
			else if (data.ID >= 0 && data.ID < MapUI.DefaultFormulaNameList.Length)
			{
				text = MapUI.DefaultFormulaNameList[data.ID];
			}
			uiMgr.SetCompValue(string.Empty, text, true, NameLabel, "UILabel", true);
			uiMgr.SetCompValue(string.Empty, data.Info, true, InfoLabel, "UILabel", true);
			uiMgr.SetCompValue(string.Empty, "激活强度:LV" + setNum, true, StatLabel, "UILabel", true);
			uiMgr.SetCompValue(string.Empty, data.Content, true, ContentLabel, "UILabel", true);
			// Visibility follows data.Active, but the button is enabled only when the map allows
			// activation and plv reaches data.Level. For example, plv 10 against level 12 leaves
			// it disabled.
			ActiveButton.SetShow(data.Active);
			ZALLARELButtonUI button = ActiveButton;
			bool canActive = MapUI.OnMapSaveActive;
			if (canActive)
			{
				canActive = plv >= data.Level;
			}
			button.SetActive(canActive);
			int i = 0;
			int sigilID = -1;
			int sigilCount = data.SigilID.Length;
			// Always walks four slots. Slots past the data's SigilID length look up ID -1, and any
			// lookup that returns null hides both textures of that slot. SigilID entries beyond
			// the fourth are ignored.
			for (i = 0; i < 4; i++)
			{
				sigilID = -1;
				if (i < sigilCount)
				{
					sigilID = data.SigilID[i];
				}
				SigilData sigilData = mMgr.GetSigilData(sigilID);
				if (RuntimeServices.EqualityOperator((object)sigilData, (object)null))
				{
					SigilTexList[i].gameObject.SetActive(false);
					SigilBackList[i].gameObject.SetActive(false);
					continue;
				}
				SigilTexList[i].gameObject.SetActive(true);
				SigilBackList[i].gameObject.SetActive(true);
				uiMgr.SetCompValue(null, sigilData.Pic, "Texture2D", SigilTexList[i], "UITexture", true, true);
			}
		}
	}

	/// <summary>
	/// Always plays effect slot 6. id is a sigil ID, not an effect index, and lv is shown as text.
	/// BigPic falls back to Pic. An unknown sigil shows a null picture and empty content.
	/// </summary>
	public virtual IEnumerator StartNodeEffect(int id, int lv)
	{
		int effectID = 6;
		if (effectID < 0 || effectID >= MapEffectArr.Length)
		{
			yield break;
		}
		StoryMapSet mapInfoManager = UIManager.PlayerPackData.MapInfoManager;
		SigilData sigilData = mapInfoManager.GetSigilData(id);
		Texture2D pic = null;
		string content = string.Empty;
		if (!RuntimeServices.EqualityOperator((object)sigilData, (object)null))
		{
			pic = sigilData.BigPic;
			if (pic == null)
			{
				pic = sigilData.Pic;
			}
			content = sigilData.BombContent;
		}
		MapEffectArr[effectID].Show(pic, string.Empty + lv, content);
		if (MapEffectArr[effectID].LastTime > 0.01f)
		{
			float waitTime = MapEffectArr[effectID].LastTime;
			yield return new WaitForSeconds(waitTime);
			MapEffectArr[effectID].OnClick(null);
		}
		yield return null;
	}

	/// <summary>
	/// Unlike StartNodeEffect, id here is used directly as the index into MapEffectArr.
	/// </summary>
	public virtual IEnumerator StartFormulaEffect(int id)
	{
		if (id < 0 || id >= MapEffectArr.Length)
		{
			yield break;
		}
		MapEffectArr[id].Show();
		if (MapEffectArr[id].LastTime > 0.01f)
		{
			float waitTime = MapEffectArr[id].LastTime;
			yield return new WaitForSeconds(waitTime);
			MapEffectArr[id].OnClick(null);
		}
		yield return null;
	}

	/// <summary>
	/// Type 1 first waits MapStoryDelayTime, so MapStoryStartTime records the time after that
	/// delay. The position is reset to NowNodeID, clamped to 0 to maxID-1, only when the map
	/// changed or type is 0; otherwise the previous MapStoryPosID is kept.
	/// </summary>
	public virtual IEnumerator SetStoryMapPic(int type)
	{
		if (MapStoryPic == null)
		{
			yield break;
		}
		if (RuntimeServices.EqualityOperator((object)MapInfoData, (object)null))
		{
			yield break;
		}
		if (type == 1)
		{
			yield return new WaitForSeconds(MapStoryDelayTime);
		}
		MapStoryStartTime = Time.time;
		Texture2D pic = UIManager.PlayerPackData.MapInfoManager.GetStoryMapPic(MapInfoData.PicID);
		UIManager.SetCompValue(null, pic, "Texture2D", MapStoryPic, "UITexture", true);
		int maxID = MapInfoData.MaxID;
		if (MapStoryLastMapID != MapID || type == 0)
		{
			MapStoryPosID = NowNodeID;
			if (MapStoryPosID < 0)
			{
				MapStoryPosID = 0;
			}
			if (MapStoryPosID >= maxID)
			{
				MapStoryPosID = maxID - 1;
			}
		}
		// The scroll values divide by maxID plus MapStoryMoveNodeValue, but the slider values
		// divide by maxID alone. With maxID 10, move value 2 and PosID 3, the target is 4, TargetU
		// is 4/12, DeltaU is 1/12 and PosU is 0.25. The slider gets a delta of 0.1, PosV 0.3 and
		// TargetV 0.4.
		MapStoryTargetID = MapStoryPosID + 1;
		MapStoryTargetU = 1f * MapStoryTargetID / (maxID + MapStoryMoveNodeValue);
		MapStoryDeltaU = 1f / (maxID + MapStoryMoveNodeValue);
		MapStoryPosU = 1f * MapStoryPosID / (maxID + MapStoryMoveNodeValue);
		// Only the x offset changes; it scrolls the story strip to the current node.
		MapStoryPic.uvRect = new Rect(MapStoryPosU, 0f, 1f, 1f);
		MapStorySliderDelta = 1f / maxID;
		MapStorySliderPosV = 1f * MapStoryPosID / maxID;
		MapStorySliderTargetV = 1f * MapStoryTargetID / maxID;
		UIManager.SetCompValue(0, MapStorySliderPosV, true, MapStorySlider, "UISlider", true);
		yield return null;
	}

	/// <summary>
	/// Waits 1.5 seconds, then dresses NodeButtonEffect for the current node. A negative TypeID
	/// becomes 0, and the last node is always forced to type 1. The label reads, for NowNodeID 4 of
	/// 10, "(5 / 10)  " followed by the map name.
	/// </summary>
	public virtual IEnumerator NodeMapObjInEffect()
	{
		yield return new WaitForSeconds(1.5f);
		Texture2D headPic = UIManager.PlayerPackData.GetMapBossPicID(MapID, NowNodeID, 3, !UIManager.UseDynamicMapObj);
		NodeContent nodeContent = MapInfoData.NodeContentArr[NowNodeID];
		int maxID = MapInfoData.MaxID;
		int typeID = nodeContent.TypeID;
		if (typeID < 0)
		{
			typeID = 0;
		}
		if (NowNodeID == maxID - 1)
		{
			typeID = 1;
		}
		int nodeNumber = NowNodeID + 1;
		NodeButtonEffect.SetLabel("(" + nodeNumber + " / " + maxID + ")  " + MapInfoData.Name);
		Texture2D objPic = null;
		// Dynamic pictures use typeID and typeID+1. Static ones use the ObjTexList pair at
		// 2*typeID and 2*typeID+1, so type 1 uses entries 2 and 3. The static normal and click
		// states are set only when UseMapBarBack is false.
		if (UIManager.UseDynamicMapObj)
		{
			objPic = UIManager.PlayerPackData.GetMapObjPicFromPicID(typeID);
			NodeButtonEffect.SetButtonNormal(objPic);
			NodeButtonEffect.SetButtonBack(objPic);
			objPic = UIManager.PlayerPackData.GetMapObjPicFromPicID(typeID + 1);
			NodeButtonEffect.SetButtonClick(objPic);
		}
		else
		{
			NodeButtonEffect.SetButtonBack(ObjTexList[typeID * 2]);
			if (!UseMapBarBack)
			{
				NodeButtonEffect.SetButtonNormal(ObjTexList[typeID * 2]);
			}
			if (!UseMapBarBack)
			{
				NodeButtonEffect.SetButtonClick(ObjTexList[typeID * 2 + 1]);
			}
		}
		// Runs after both branches, so the normal state ends with the area picture for
		// MapInfoData.AreaID.
		NodeButtonEffect.SetButtonNormal(MapAreaPicArr[MapInfoData.AreaID]);
		NodeButtonEffect.SetButtonHead(headPic);
		yield return null;
	}

	/// <summary>
	/// id is a sigil slot bounded by NodeSigilListMaxNum, and tArr holds sigil IDs indexed by slot.
	/// The slot stays visible only when its sigil resolves. Effectid 0 sets the picture and plays
	/// the start effect. 1 plays the pre and end effects and then hides the slot. 2 swaps the
	/// picture halfway through the start effect. Any other value sets the picture with no wait.
	/// </summary>
	public virtual IEnumerator ShowMulItemEffect(int id, UnityScript.Lang.Array tArr, int effectid)
	{
		if (id >= NodeSigilListMaxNum || id < 0)
		{
			yield break;
		}
		int sigilID = -1;
		bool show = false;
		StoryMapSet mapInfoManager = UIManager.PlayerPackData.MapInfoManager;
		SigilData sigilData = null;
		if (!RuntimeServices.EqualityOperator((object)tArr, (object)null) && tArr.length > id && mapInfoManager != null)
		{
			sigilID = RuntimeServices.UnboxInt32(tArr[id]);
			sigilData = mapInfoManager.GetSigilData(sigilID);
			if (!RuntimeServices.EqualityOperator((object)sigilData, (object)null))
			{
				show = true;
			}
		}
		NodeSigilList[id].SetActive(show);
		if (!show)
		{
			yield break;
		}
		// Every effect is reset off, with the front texture on and the back texture off, before
		// the chosen sequence plays.
		if (NodeSigilStartEffect[id] != null)
		{
			NodeSigilStartEffect[id].SetActive(false);
		}
		if (NodeSigilEndEffect[id] != null)
		{
			NodeSigilEndEffect[id].SetActive(false);
		}
		if (NodeSigilPreEffect[id] != null)
		{
			NodeSigilPreEffect[id].SetActive(false);
		}
		if (NodeSigilListFront[id] != null)
		{
			NodeSigilListFront[id].gameObject.SetActive(true);
		}
		if (NodeSigilListBack[id] != null)
		{
			NodeSigilListBack[id].gameObject.SetActive(false);
		}
		if (effectid == 0)
		{
			UIManager.SetCompValue(null, sigilData.Pic, "Texture2D", NodeSigilListFront[id], "UITexture", true);
			// When the effect object is missing or its time is 0.1 seconds or less, the coroutine
			// still waits that time, so the sequence length stays the same.
			if (NodeSigilStartEffect[id] != null && NodeSigilStartEffectTime > 0.1f)
			{
				NodeSigilStartEffect[id].SetActive(true);
				yield return new WaitForSeconds(NodeSigilStartEffectTime);
				NodeSigilStartEffect[id].SetActive(false);
			}
			else
			{
				yield return new WaitForSeconds(NodeSigilStartEffectTime);
			}
		}
		else if (effectid == 1)
		{
			UIManager.SetCompValue(null, sigilData.Pic, "Texture2D", NodeSigilListFront[id], "UITexture", true);
			if (NodeSigilPreEffect[id] != null && NodeSigilPreEffectTime > 0.1f)
			{
				NodeSigilPreEffect[id].SetActive(true);
				yield return new WaitForSeconds(NodeSigilPreEffectTime);
				NodeSigilPreEffect[id].SetActive(false);
			}
			else
			{
				yield return new WaitForSeconds(NodeSigilPreEffectTime);
			}
			if (NodeSigilEndEffect[id] != null && NodeSigilEndEffectTime > 0.1f)
			{
				NodeSigilEndEffect[id].SetActive(true);
				yield return new WaitForSeconds(NodeSigilEndEffectTime);
				NodeSigilEndEffect[id].SetActive(false);
			}
			NodeSigilList[id].SetActive(false);
		}
		else if (effectid == 2)
		{
			if (NodeSigilListFront[id] != null)
			{
				NodeSigilListFront[id].gameObject.SetActive(show);
			}
			if (NodeSigilStartEffect[id] != null && NodeSigilStartEffectTime > 0.1f)
			{
				NodeSigilStartEffect[id].SetActive(true);
			}
			// The start time is split in two. With a time of 1.0, the picture is swapped at 0.5
			// seconds and the effect turns off at 1.0.
			yield return new WaitForSeconds(NodeSigilStartEffectTime * 0.5f);
			if (sigilData != null && show)
			{
				UIManager.SetCompValue(null, sigilData.Pic, "Texture2D", NodeSigilListFront[id], "UITexture", true);
			}
			yield return new WaitForSeconds(NodeSigilStartEffectTime * 0.5f);
			if (NodeSigilStartEffect[id] != null && NodeSigilStartEffectTime > 0.1f)
			{
				NodeSigilStartEffect[id].SetActive(false);
			}
			NodeSigilList[id].SetActive(show);
		}
		else
		{
			UIManager.SetCompValue(null, sigilData.Pic, "Texture2D", NodeSigilListFront[id], "UITexture", true);
			if (NodeSigilStartEffect[id] != null)
			{
				NodeSigilStartEffect[id].SetActive(false);
			}
			if (NodeSigilEndEffect[id] != null)
			{
				NodeSigilEndEffect[id].SetActive(false);
			}
		}
		yield return null;
	}
}
