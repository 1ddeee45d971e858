/*
 * Drives the world map screen: serialized fields hold tuning values, and the non-serialized fields
 * hold widget references the screen works with. GetStat reports which panel or mode is current. It
 * checks a one-shot override first, then the first enabled stat toggle, then the Show flags in a
 * fixed order. Refresh sets FreshStat and reloads the map through SetData with the stored AreaID,
 * StageID and MapID. SetRotation turns the fate wheel tween to the focused spell slot.
 * OnInitDragItem hooks OnDragEnd onto draggable items, and OnDragEnd matches a dropped item to a
 * spell node, calls ActiveStory and sends the item back home.
 */
using System;

using UnityEngine;

[Serializable]
public partial class ZALLARELWorldMapUI: ZALLARELBaseUI
{
	//-Data
	public string UIObjectName = "World Map UI";
	
	///+--------------------
	public int NodeButtonNumMax = 8;
	public int NodeShowNum = 4;
	public bool UseNodeCircle = true;
	public bool UseMapBarBack = true;
	
	public Texture2D[] TitleAreaPicArr;
	public Texture2D[] MapAreaPicArr;
	
	/// <summary>
	/// GetStat turns the index of the first toggle whose value is true into a state, counted from
	/// UIStat.WorldStatShowStart, and skips null entries.
	/// </summary>
	public UIToggle[] StatShowUIArr;
	
	///+-----------------
	bool AutoSigil;
	
	public float MapStoryMoveNodeValue;
	public float MapStoryDelayTime = 0.2f;
	public float MapStoryShowTime = 1f;
	
	public bool UseMapSpellTurn = true;
	/// <summary>
	/// Each spell slot spans 360 / MapSpellMaxNodeNum degrees, so 5 gives 72. SetRotation uses
	/// integer division by this value, so it must not be zero. OnDragEnd reads this many entries of
	/// MapSpellNodeArr.
	/// </summary>
	public int MapSpellMaxNodeNum = 5;
	[NonSerialized]
	public ZALLARELMapSpellNodeUI[] MapSpellNodeArr;
	
	/// <summary>
	/// These fields are slot indexes, not degrees. SetRotation turns OnFocusMapSpellAngle into the
	/// target angle and OnFocusMapSpellAngleLast into the tween's start angle.
	/// </summary>
	public int OnFocusMapSpell;
	public int OnFocusMapSpellAngle;
	public int OnFocusMapSpellAngleLast;
	
	[NonSerialized]
	public GameObject MapSpellRoot;
	[NonSerialized]
	public ZALLARELButtonUI MapSpellUpButton;
	[NonSerialized]
	public ZALLARELButtonUI MapSpellDownButton;
	[NonSerialized]
	public ZALLARELButtonUI MapAutoSigilButton;
	
	public float FocusAngleVelocity = 90;
	public float MapSpellEffectTime = 0.5f;
	
	[NonSerialized]
	public bool ShowFinalStep = true;
	int FinalStepNum = -1;
	
	public MapEffectSet[] MapEffectArr;
	
	public float TitleActionLastTime = 0.5f;
	public string TitleActionName = string.Empty;
	
	public UITweener[] TitleTweeners;
	public Animator TitleAnimator;
	
	public int FilmTestNodeNum = 7;
	[NonSerialized]
	public ZALLARELButtonUI[] FilmTestButton;
	
	[NonSerialized]
	public GameObject TitleObject;
	[NonSerialized]
	public ZALLARELButtonUI TitleCloseButton;
	[NonSerialized]
	public ZALLARELButtonUI TitleSweepButton;
	[NonSerialized]
	public UITexture TitleMapBackPic;
	[NonSerialized]
	public UITexture TitleBossHeadPic;
	[NonSerialized]
	public UILabel TitleBossNameLabel;
	[NonSerialized]
	public ZALLARELStarUI TitleMapStar;
	[NonSerialized]
	public UITexture TitleBossSkillPic;
	[NonSerialized]
	public UILabel TitleBossSkillNameLabel;
	[NonSerialized]
	public UILabel TitleBossInfoLabel;
	[NonSerialized]
	public UILabel TitleMapInfoLabel;
	[NonSerialized]
	public ZALLARELButtonUI TitleFilmButton;
	[NonSerialized]
	public UITexture[] TitleItemPicTex;
	[NonSerialized]
	public ZALLARELCardInfo[] TitleItemCardInfo;
	
	[NonSerialized]
	public GameObject InfoObject;
	[NonSerialized]
	public ZALLARELButtonUI InfoBackButton;
	[NonSerialized]
	public UITexture InfoBossHeadPic;
	[NonSerialized]
	public UITexture InfoBossSkillPic;
	[NonSerialized]
	public UITexture InfoNodeObjPic;
	[NonSerialized]
	public UILabel InfoBossNameLabel;
	[NonSerialized]
	public UILabel InfoBossLevelLabel;
	[NonSerialized]
	public UILabel InfoBossInfoLabel;
	[NonSerialized]
	public UILabel InfoNodeInfoLabel;
	[NonSerialized]
	public UILabel InfoNodeMoneyLabel;
	[NonSerialized]
	public UILabel InfoNodeExpLabel;
	
	[NonSerialized]
	public UILabel InfoNodeActionLabel;
	
	//+ Player -------
	[NonSerialized]
	public UILabel InfoPlayerPowerLabel;
	[NonSerialized]
	public UILabel InfoPlayerAttackLabel;
	[NonSerialized]
	public GameObject[] InfoPlayerActObject = new GameObject[3];
	//+ Boss ---------
	[NonSerialized]
	public UILabel InfoBossPowerLabel;
	[NonSerialized]
	public UILabel InfoBossAttackLabel;
	[NonSerialized]
	public GameObject[] InfoBossActObject = new GameObject[3];
	//--------
	[NonSerialized]
	public UILabel InfoWinLabel;
	
	[NonSerialized]
	public ZALLARELButtonUI InfoFightButton;
	[NonSerialized]
	public ZALLARELButtonUI InfoSkipButton;
	
	public int ItemPicTexMaxNum = 3;
	[NonSerialized]
	public UITexture[] ItemPicTex;
	[NonSerialized]
	public ZALLARELCardInfo[] ItemCardInfo;
	[NonSerialized]
	public UILabel InfoNodeHeadLabel;
	[NonSerialized]
	public ZALLARELButtonUI UpButton;
	[NonSerialized]
	public ZALLARELButtonUI DownButton;
	
	[NonSerialized]
	public GameObject InfoPopObject;
	[NonSerialized]
	public ZALLARELButtonUI InfoMoreShowButton;
	[NonSerialized]
	public ZALLARELButtonUI InfoMoreBackButton;
	public int InfoSigilMaxNum = 4;
	[NonSerialized]
	public UITexture[] InfoSigilPic;
	[NonSerialized]
	public UILabel[] InfoSigilLabel;
	[NonSerialized]
	public UILabel InfoPassNumLabel;
	[NonSerialized]
	public UILabel InfoHardLabel;
	[NonSerialized]
	public UILabel InfoGetRateLabel;
	[NonSerialized]
	public GameObject InfoBattleUpObject;
	[NonSerialized]
	public GameObject InfoBattleDownObject;
	
	[NonSerialized]
	public GameObject GoldObject;
	[NonSerialized]
	public ZALLARELButtonUI GoldBackButton;
	
	//- DefaultButton
	
	public int DefaultNodeFocusMaxNum = 3;
	public int DefaultNodeEffectMaxNum = 2;
	public int DefaultNodeTypeMaxNum = 10;
	[NonSerialized]
	public ZALLARELButtonUI[] NodeStatList;
	[NonSerialized]
	public GameObject NodeFreshObject;
	[NonSerialized]
	public GameObject NodeListObject;
	[NonSerialized]
	public ZALLARELButtonUI[] NodeButtonList;
	[NonSerialized]
	public ZALLARELButtonUI NodeButtonEffect;
	
	[NonSerialized]
	public ZALLARELButtonUI FightButton;
	[NonSerialized]
	public ZALLARELButtonUI InfoButton;
	[NonSerialized]
	public ZALLARELButtonUI BossButton;
	[NonSerialized]
	public ZALLARELButtonUI PositionButton;
	[NonSerialized]
	public ZALLARELButtonUI GoldButton;
	[NonSerialized]
	public ZALLARELButtonUI ResetButton;
	[NonSerialized]
	public ZALLARELButtonUI BuffButton;
	[NonSerialized]
	public ZALLARELButtonUI ToggleButton;
	
	[NonSerialized]
	public UITexture FightHeadPic;
	
	[NonSerialized]
	public UILabel FightInfoLabel;
	
	[NonSerialized]
	public UILabel FightNameLabel;
	
	[NonSerialized]
	public UITexture MapBackTex;
	
	[NonSerialized]
	public UILabel MapInfoLabel;
	
	[NonSerialized]
	public UILabel MapLevelLabel;
	
	[NonSerialized]
	public UILabel MapNameLabel;
	[NonSerialized]
	public ZALLARELStarUI MapStar;
	[NonSerialized]
	public UILabel MapActionLabel;
	[NonSerialized]
	public UILabel MapScoreLabel;
	[NonSerialized]
	public GameObject MapFateObject;
	[NonSerialized]
	public GameObject MapFateBossObject;
	[NonSerialized]
	public TweenRotation MapFateRotation;
	[NonSerialized]
	public TweenRotation[] MapFateStatRotation;
	public int MapFateStatRotationNum = 3;
		
	///+-----------------------
	[NonSerialized]
	public MapNodeInfoUI[] NodeInfUI;
		
	[NonSerialized]
	public UITexture[] NodeSigilAList;
	[NonSerialized]
	public UITexture[] NodeSigilBList;

	public int NodeSigilListMaxNum = 8;
	[NonSerialized]
	public GameObject NodeSigilListRoot;
	
	[NonSerialized]
	public GameObject[] NodeSigilList;
	
	[NonSerialized]
	public UITexture[] NodeSigilListBack;
	[NonSerialized]
	public UITexture[] NodeSigilListFront;
	
	[NonSerialized]
	public GameObject[] NodeSigilStartEffect;
	[NonSerialized]
	public GameObject[] NodeSigilEndEffect;
	[NonSerialized]
	public GameObject[] NodeSigilPreEffect;
		
	[NonSerialized]
	public ZALLARELButtonUI[] NodeSigilButton;
	
	public float NodeSigilStartEffectTime = 0.5f;
	public float NodeSigilEndEffectTime = 1f;
	public float NodeSigilPreEffectTime = 1f;
	public float NodeSigilWaitEffectTime = 0.3f;
	
	[NonSerialized]
	public GameObject SigilInfoObject;
	[NonSerialized]
	public UITexture SigilInfoTex;
	[NonSerialized]
	public UILabel SigilInfoLabel;
	[NonSerialized]
	public UILabel SigilInfoBombLabel;
	[NonSerialized]
	public ZALLARELButtonUI SigilInfoBackButton;
	[NonSerialized]
	public ZALLARELButtonUI SigilInfoDelButton;
	
	public int NodeFormulaMaxNum = 8;
	[NonSerialized]
	public NodeFormulaUI[] NodeFormulaList;
	[NonSerialized]
	public ZALLARELButtonUI FormulaUpButton;
	[NonSerialized]
	public GameObject NodeFormulaRoot;
	[NonSerialized]
	public int NodeFormulaRootStat;
	public int NodeFormulaRootUpValue = 58;
	public string[] DefaultFormulaNameList;
	
	
	[NonSerialized]
	public GameObject BuffFormulaRoot;
	
	[NonSerialized]
	public UILabel BuffInfoLabel;
	
	[NonSerialized]
	public NodeFormulaUI[] BuffFormulaList;
	[NonSerialized]
	public ZALLARELButtonUI BuffFormulaCloseButton;
	
	[NonSerialized]
	public ZALLARELButtonUI BuffFormulaType01Button;
	[NonSerialized]
	public ZALLARELButtonUI BuffFormulaType02Button;
	
	public int BuffFormulaMaxNum = 7;
	
	[NonSerialized]
	public UILabel BuffFormulaPageLabel;
	[NonSerialized]
	public ZALLARELButtonUI BuffFormulaPageUpButton;
	[NonSerialized]
	public ZALLARELButtonUI BuffFormulaPageDownButton;
	public int BuffFormulaPageMaxNum = 1;
	public int BuffFormulaPageNow = 1;
	public int BuffFormulaShowType;
	
	///+-----------------------
	int OldBossOpen;
	
	//1 -> 2
	[NonSerialized]
	public UITexture MapStoryPic;
	[NonSerialized]
	public UISlider MapStorySlider;
	
	[NonSerialized]
	public UILabel MapStepLabel;
	[NonSerialized]
	public UILabel MapFinalStepLabel;
	[NonSerialized]
	public UILabel MapFinalLvLabel;
	[NonSerialized]
	public UILabel MapRewardLvLabel;
	
	[NonSerialized]
	public GameObject[] MapRewardTypeObject;
	[NonSerialized]
	public int MapRewardTypeNum = 4;
	
	//2 -> 3

	Texture2D OldBackTex;
	Texture2D OldHeadTex;
	//3 -> 4
	
	public Texture2D[] ObjTexList;
	
	[NonSerialized]
	public MapContent MapInfoData;
	/// <summary>
	/// Refresh passes these three IDs back into SetData, so they must keep the IDs of the map that
	/// is shown.
	/// </summary>
	public int AreaID;
	public int StageID;
	public int MapID;
	public int TargetID = 8;
	public int NowMapStar;
	public int NowNodeID;
	/// <summary>
	/// GetStat checks these flags in the order ShowInfo, ShowTitle, ShowGold, ShowBuff, ShowSigil.
	/// If more than one is set, the first true flag wins.
	/// </summary>
	public bool ShowInfo;
	public bool ShowTitle;
	public bool ShowGold;
	public bool ShowBuff;
	public bool ShowSigil;
	public int NowInfoNodeID;
	public bool FreshStat;
	
	//WinPercentFormula
	public float WinPerFactor = 50;
	public float ActPerFactor = 35;
	public float ActZeroFactor = 60;
	
	public bool OnMapSaveActive;
	
	//+ Sigil Effect
	public bool OnShowSigilEffect;
	
	/// <summary>
	/// This is a one-shot state override. Any positive value is returned by GetStat ahead of
	/// everything else, and GetStat(true) resets it to -1. Zero or a negative value means there is
	/// no override.
	/// </summary>
	public int TmpUIStat = -1;
	public int OnChooseSigilID = -1;
	
	//StoryData
	public int MapStoryLastMapID = -1;
	public int MapStoryPosID;
	public int MapStoryTargetID = 1;
	public float MapStoryPosU;
	public float MapStoryTargetU;

	public float MapStoryDeltaU;
	public float MapStoryStartTime;
	
	public float MapStorySliderDelta;
	
	public float MapStorySliderPosV;
	public float MapStorySliderTargetV;
	
	bool SigilToggle;
	
	
	/// <summary>
	/// GetStat resolves the state in priority order: the override, then the stat toggles, then the
	/// Show flags, then World as the fallback. For example, with no override and toggles [off, on],
	/// it returns WorldStatShowStart + 1.
	/// </summary>
	public override int GetStat (bool change)
	{
		if(TmpUIStat>0)
		{
			int RVal = TmpUIStat;
			// Only a consuming call clears the override, so the next query falls through to the
			// toggles and flags.
			if(change) TmpUIStat = -1;
			return RVal;
		}
		else
		{
			bool bVal = true;
			if(StatShowUIArr.Length>0)
			{
				int SIdx = (int)UIStat.WorldStatShowStart;
				for(int i = 0;i<StatShowUIArr.Length;i++)
				{
					if(StatShowUIArr[i] != null && StatShowUIArr[i].value == bVal)
					{
						return i + SIdx;
					}
				}
			}
			if(ShowInfo) return (int)UIStat.WorldInfo;
			if(ShowTitle) return (int)UIStat.WorldShowTitle;
			if(ShowGold) return (int)UIStat.WorldShowGold;
			if(ShowBuff) return (int)UIStat.WorldShowBuff;
			if(ShowSigil) return (int)UIStat.WorldShowSigil;
			return (int)UIStat.World;
		}
	}
	/// <summary>
	/// This form reads the state without consuming the TmpUIStat override.
	/// </summary>
	public override int GetStat ()
	{
		return GetStat(false);
	}
	/// <summary>
	/// FreshStat is raised before SetData runs the reload.
	/// </summary>
	public override void Refresh ()
	{
		FreshStat = true;
		SetData (AreaID,StageID,MapID);
	}	
	public override void SetRotation ()
	{
		if(!UseMapSpellTurn) return;
		
		// The first two entries of the player's save array are used as nested arrays. Each is
		// coerced to an UnityScript Array when it is not already one, and the first item of the
		// second is unboxed as an int.
		UnityScript.Lang.Array SaveArr = UIManager.PlayerNet.SaveArr;
		object obj = SaveArr[0];
		if(!(obj is UnityScript.Lang.Array)) obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(UnityScript.Lang.Array));
		UnityScript.Lang.Array mSData = (UnityScript.Lang.Array)obj;
		object obj02 = SaveArr[1];
		if(!(obj02 is UnityScript.Lang.Array)) obj02 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj02, typeof(UnityScript.Lang.Array));
		UnityScript.Lang.Array mMData = (UnityScript.Lang.Array)obj02;
		int SID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(mMData[0]);
		
		int NewAngle = 0;
		// Multiplying before dividing keeps the integer result as exact as possible. For example,
		// slot 2 of 5 gives 720 / 5 = 144, and slot 2 of 7 gives 720 / 7 = 102 after truncation.
		NewAngle = OnFocusMapSpellAngle * 360 / MapSpellMaxNodeNum;
		
		// The tween restarts only when the new target is at least 2 degrees from the current 'to'
		// value. This stops repeated calls for the same slot from replaying the animation.
		if(Mathf.Abs(NewAngle - MapFateRotation.to.z) >= 2)
		{
			int tmp = 0;
			MapFateRotation.SetStartToCurrentValue();
			// The z start is overwritten with the last focused slot's angle, so the turn starts
			// from that slot rather than from wherever the tween stopped.
			MapFateRotation.from.z = OnFocusMapSpellAngleLast * 360 / MapSpellMaxNodeNum;
			tmp = (int)MapFateRotation.from.z;
			
			// The turn plays only if the start and target differ by more than 2 degrees. For
			// example, last slot 1 and new slot 1 with 5 slots both give 72, so nothing plays.
			if(tmp - NewAngle > 2 || tmp - NewAngle < -2)
			{
				
				MapFateRotation.to = new Vector3(0,0,NewAngle);
				MapFateRotation.enabled = true;
				MapFateRotation.ResetToBeginning();
				// DontRequireReceiver lets this message pass without an error when nothing on
				// MapFateObject handles it.
				MapFateObject.SendMessage("SetCurrentValueToStart", SendMessageOptions.DontRequireReceiver);
				MapFateRotation.Play(true);
			}
		}		
	}	
	
	/// <summary>
	/// The dropped item's home container gives the target index through its name. The node under
	/// the drop point gives the spell slot, and both go to ActiveStory.
	/// </summary>
	public override void OnDragEnd(GameObject obj)
	{
		AddonUIDragDropItem Drag = obj.GetComponent<AddonUIDragDropItem>();
		
		if(Drag == null) return;
		// The home parent is required because its name carries the index parsed below.
		if(Drag.mOriginParent == null) return;
		
		string DropArea = Drag.mOriginParent.name;
		
		UnityEngine.MonoBehaviour.print(DropArea);
		// The parent name must be at least five characters long. The text from the sixth character
		// on is read as a 1-based number and turned into a 0-based index, so '3' gives 2 and '0'
		// gives -1.
		int DIdx = UnityScript.Lang.UnityBuiltins.parseInt(DropArea.Substring(5)) - 1;
		Vector3 DPos = obj.transform.position;
		
		int i = 0;
		int IdxP = -1;
		// Nodes are tested in order and the first match wins. Slots whose root object is missing
		// are skipped.
		for(i = 0;i<MapSpellMaxNodeNum;i++)
		{
			GameObject RObj = MapSpellNodeArr[i].RootObject;
			if(RObj == null)
			{
				continue;	
			}
			else
			{
			
				Vector3 RPos = RObj.transform.position;
				Vector3 RScale = RObj.transform.localScale;
				Vector3 RScaleL = RObj.transform.lossyScale;
				// The 48 local units are converted to world units by the ratio of world scale to
				// local scale. For example, a lossy x of 0.004 and a local x of 1 give a hit
				// half-size of 0.192. The test is a square box around the node, not a circle.
				float Dist = RScaleL.x/RScale.x * 48;
				
				if(Mathf.Abs(RPos.x - DPos.x) < Dist && Mathf.Abs(RPos.y - DPos.y) < Dist)
				{
					IdxP = i;
					break;	
				}
			}
		}
		// ActiveStory runs only when a node was hit and the parsed index is not negative.
		if(IdxP >= 0 && DIdx >= 0)
		{
			ActiveStory(1,IdxP,DIdx);
		}
		// Once the item has passed the early checks, it returns to its origin whether or not the
		// drop matched a node.
		Drag.BackOriginPosition();
	}
	/// <summary>
	/// The drag end callback is assigned, not added, so it replaces any earlier onDragEnd handler
	/// on the item. Depth 450 raises the item's texture above lower-depth widgets while it is
	/// dragged.
	/// </summary>
	public override void OnInitDragItem (AddonUIDragDropItem item)
	{
		GameObject obj = item.gameObject;
		
		UIEventListener.Get(obj).onDragEnd = OnDragEnd;
		UITexture tex = obj.GetComponent<UITexture>();
		if(tex) tex.depth = 450;
	}
}
