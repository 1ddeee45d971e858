/*
 * Runs a turn-based card battle in a Unity scene. It builds card objects from the data returned by
 * the GameBase component's PrepareData, then replays a queue of turns and actions as timed
 * animations, effects, bullets and HP changes, and ends with a staged result sequence. StartBattle
 * resets and prepares everything, makes a dry pass over all actions, and leaves the battle paused
 * in state 1. A 0.2 s TimeUpdate tick calls DoUpdate, which calls ProcTurn once the battle is
 * unpaused and the start delay has passed; ProcTurn starts ProcAction, which hands each action to
 * ProcessAction. The _OnAction flag is the shared lock between them, and cards are found by object
 * name through CardPosDict.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class BattleCore : MonoBehaviour {
	/// <summary>
	/// Callback passed to StartBattle; ProcResult invokes it once with a new empty Array at the end
	/// of the result sequence and then drops it.
	/// </summary>
	public delegate void BaseComplexFunctionV3 (Array result);

	/// <summary>
	/// Maps each created card's object name, such as "BattleCard8_2" for position 8 at battle
	/// number 2, to its object. GetBattleCardObject builds the same key, and InvokeCard's swap mode
	/// reassigns entries so they follow renamed objects.
	/// </summary>
	public System.Collections.Generic.Dictionary<string, GameObject> CardPosDict = new System.Collections.Generic.Dictionary<string, GameObject>();

	// all game base class object
	public @base GameBaseClass;
	public AudioManager AudioMgr;

	// battle parameter
	public bool UseCameraMoveBattle = false;
	/// <summary>
	/// Scene object names resolved with GameObject.Find in BattleDataInit; each named object must
	/// exist with the expected component.
	/// </summary>
	public string GameBaseObjectName = "GameBase";
	public string GameSkillManagerObjectName = "Skills"; // for battle set
	public string GameCardManagerObjectName = "Cards";
	public string GameEffectManagerObjectName = "Effects";
	public string GameCardInfoManagerObjectName = "Info";
	public Camera BattleCamera;
	// battle object
	public string MapDefaultObjectName = "Map";
	/// <summary>
	/// Base name of the template card; each clone is named this plus its position, an underscore
	/// and its battle number.
	/// </summary>
	public string CardDefaultObjectName = "BattleCard";
	public string HPRootDefaultObjectName = "BattleHpRoot";
	public string HPDefaultObjectName = "BattleHpBase";
	public string SPDefaultObjectName = "BattleSpBase";
	public string AnimDefaultObjectName = "BattleCardAnimationBase";

	public string FrontShowObjectName = "FrontShow";
	/// <summary>
	/// Found by name in BattleDataInit, but only when neither the object nor its Animator has been
	/// set yet.
	/// </summary>
	GameObject FrontShowObject = null;
	Animator FrontShowAnim = null;
	Vector2 FrontShowSize = new Vector2(0,0);

	public string PositionDefaultObjectName = "Position";
	// battle action name
	public string DefaultHitActionName = "hit";
	public string DefaultStunActionName = "stun";
	public string DefaultBattleObjTagName = "BattleObj";
	// for normal battle
	public Texture2D[] MapPicArr;
	public bool PrePositionObjectMode = true;
	/// <summary>
	/// Copied into each acted ProcessAction. A positive value makes the action hold a fixed
	/// turnActionTime before it releases the lock, a negative one waits on WaitEffectNum, and zero
	/// releases at once; front-action skills override it with -1. It is also passed to every effect
	/// call.
	/// </summary>
	public int InfiniteFactor = 1; // if < 0 not auto remove, > 0 auto remove
	
	/// <summary>
	/// Per-axis factors for CountScale; a component smaller than 0.00001 in magnitude turns that
	/// axis off.
	/// </summary>
	public Vector3 ScaleK = new Vector3(0, 0.0005f, 0); // size scale distance
	public Vector3 MapAddPosition = new Vector3(0, 0, 0); // battle map add position
	public Vector3 CardAddPosition = new Vector3(0, 0, 0); // card add position
	public Vector3 FadeCardAddPosition = new Vector3(0, 0, 50000); // fade card add position
	public Vector3 BulletAddPosition = new Vector3(0, 2.5f, 0); // bullet effect add position
	public Vector3 EffectCommonAddPosition = new Vector3(0, 0, 0); // common effect add position
	public Vector3 EffectNumAddPosition = new Vector3(0, 5, 0); // be attack num add position
	/// <summary>
	/// Recomputed by BattleDataInit as the map's local position plus MapEffectAddPosition, and used
	/// as the base point for all map effects.
	/// </summary>
	[System.NonSerialized]
	public Vector3 MapEffectPosition = new Vector3(0, 0, 0); // map effect position
	public Vector3 MapEffectAddPosition = new Vector3(0, 0, 0); // map effect add position
	public Vector3 UpMapEffectAddPosition = new Vector3(0, 0, 0); // map effect add position up
	public Vector3 DownMapEffectAddPosition = new Vector3(0, 0, 0); // map effect add position down

	/// <summary>
	/// Skill data IDs that ProcessAction looks up in place of the action codes -2 and -3 when a
	/// card source uses them.
	/// </summary>
	public int ExtraSkillEscapeID = -2; // extra escape id
	public float ExtraSkillEscapeDelayTime = 0.5f;
	public int ExtraSkillChangeID = -3; // extra change id
	public float ExtraSkillChangeDelayTime = 0.5f;
	
	/// <summary>
	/// Multiplies most waits and effect durations, e.g. 2.0 doubles them. ResultTime, the map spell
	/// waits, FinalCastTime, FrontShowTime and the extra-skill delays are used unscaled.
	/// </summary>
	public float DelayFactor = 1.0f;
	public float ResultTime = 2.0f;
	public float ActionStayTime = 2.0f;
	// value adjust
	public float SrcActionDelayTime = 0;
	public float DestActionDelayTime = 0;
	public float SrcActionLastTime = 0.2f;
	public float DestActionLastTime = 0.2f;
	public float BulletDelayTime = 0;
	public float BulletLastTime = 0.2f;
	public float SrcEffectDelayTime = 0;
	public float SrcEffectLastTime = 0.2f;
	public float MapEffectDelayTime = 0;
	public float MapEffectLastTime = 0.2f;
	public float SrcMapEffectDelayTime = 0;
	public float SrcMapEffectLastTime = 0.2f;
	public float DestMapEffectDelayTime = 0;
	public float DestMapEffectLastTime = 0.2f;

	public float DestEffectDelayTime = 0.2f;
	public float DestEffectLastTime = 0.3f;
	public float DestNumEffectDelayTime = 0.2f;
	public float DestNumEffectLastTime = 1.2f;
	public float HPBarDelayTime = 0.25f;
	public bool CardXPositionInverse = false;

	/// <summary>
	/// Skill ID whose action names and timings override the source skill when an action carries
	/// combine data; -1 or lower turns this off.
	/// </summary>
	public int CombineSkillDefaultSetID = 0;
	public float StunLastTime = 2.0f;
	public float ShieldLastMinTime = 0.5f;
	// battle game winning parameter
	public int MaxTurnNum = 30;
	public int MaxTurnNumShow = 30;
	public TextAsset TextFile;
	
	// battle result score
	public bool ResultWin = false;
	public int ResultScore = 0;

	private SkillManager _SkillManager;
	private CardManager _CardManager;
	private EffectManager _EffectManager;
	private CardDataInfo _CardInfoManager;
	// battle action data
	private GameObject _MapObject;
	private int _MapPicID = 0;

	/// <summary>
	/// Array of turns, each an Array of actions; ProcAction shifts one turn at a time off the front
	/// into _ActionDataQueue and then shifts the actions off one by one.
	/// </summary>
	private Array _TurnDataQueue; // turn queue
	private Array _ActionDataQueue; // action queue
	/// <summary>
	/// Set by ProcAction and cleared on each finishing path of ProcessAction, by ProcResult and by
	/// PrepareBattleObject; while it stays set, ProcTurn starts nothing.
	/// </summary>
	private bool _OnAction = false; // when use this flags, other attack action will not to show
	private bool _OnPause = false; // pause all action
	public bool _OnHelp = false; // enable to in help mode
	
	/// <summary>
	/// 0 before the first StartBattle, when DoUpdate does nothing; 1 while turns play; then 2, 3
	/// and 4 as ProcResult steps through its stages.
	/// </summary>
	private int _BattleStat = 0; // battle stat
	private float _ActionTime = 0; // action time
	/// <summary>
	/// Raised by ProcAction at each new turn; PrepareBattleObject seeds it from the result data
	/// minus one.
	/// </summary>
	private int _TurnNum = 0;
	
	/// <summary>
	/// Current battle number of the first side (positions 1 to 6), used as the name suffix that
	/// selects which card set at those positions is live. The Max fields hold the highest number
	/// found in the card data.
	/// </summary>
	private int _FirstBattleNum = 0;
	private int _FirstBattleNumMax = 1;
	private int _SecondBattleNum = 0;
	private int _SecondBattleNumMax = 1;
	public int FirstBattleNumMaxShow = 1;
	public int SecondBattleNumMaxShow = 1;
	public string FirstBattleNumEffectShowName = string.Empty;
	public string SecondBattleNumEffectShowName = string.Empty;
	public float BattleNumEffectLastTime = 1.5f;
	public float BattleNumShowDelayTime = 0.5f;
	public float BattleNumShowPauseTime = 1.0f;
	
	// card battle
	private GameObject _BaseBattleCard;

	// front show
	private float FrontShowStartTime = 0;
	public bool UseCardSkillFrontAnimation = true;
	public float FrontShowTime = 1.2f;

	// timer
	public float WaitBattleStartTime = 2.0f;
	private float _BattleTime = 0;
	private float _BattleStartTime = 0;

	// for test
	public int WaitEffectNum = 0;
	
	public int BonusScore = 0;
	
	public GameObject BattleRootObj;
	public GameObject MapSetObj;
	/// <summary>
	/// Indexed by card position 0 to 12. Slot 0 is passed to every card action as dPosition, 1 to 6
	/// belong to the first side and 7 to 12 to the second.
	/// </summary>
	public Vector3[] BattlePositions;
	public Quaternion[] BattleDirections;
	
	// 20150319 add boss mode
	private bool BattleDataInited = false;
	public Vector3[] BossScale;
	public Texture2D[] BossFrontShow; // SPECIAL SKILL
	public Texture2D[] BossBackShow; // BASIC SKILL
	// 20150527 add final cast mode
	public bool FinalCast = false;
	[System.NonSerialized]
	public float FinalCastTime = 0.5f;
	[System.NonSerialized]
	public SkillData FinalCastSkillData = null;
	[System.NonSerialized]
	public int FinalCastShowID = -1;
	[System.NonSerialized]
	public Texture2D FinalCastShowTex = null;
	[System.NonSerialized]
	public int FinalClassID = -1;
	[System.NonSerialized]
	public Array FinalCombineData = null;
	
	// 20151202 add power show
	[System.NonSerialized]
	public int[] FirstPowerValues = new int[4];
	/// <summary>
	/// SecondPowerValues is the counterpart of FirstPowerValues for positions 7 to 12: index 0 sums
	/// the live cards' PowerAttack and index 1 their PowerDefense, recounted by InvokeCard, while
	/// indexes 2 and 3 are only zeroed by PrepareBattleObject.
	/// </summary>
	[System.NonSerialized]
	public int[] SecondPowerValues = new int[4];
	/// <summary>
	/// Snapshot of a side's power sums, taken right after each InvokeCard recount of that side.
	/// </summary>
	[System.NonSerialized]
	public int[] MaxFirstPowerValues = new int[4];
	[System.NonSerialized]
	public int[] MaxSecondPowerValues = new int[4];
	// 20160724
	[System.NonSerialized]
	public int OnPos = -1;
	/// <summary>
	/// Capped at 10 whenever an acted action starts, and reset to -1 by StartBattle.
	/// </summary>
	public int Hint = -1;
	/// <summary>
	/// Reset to zero by ProcAction at the start of every turn.
	/// </summary>
	public int KillNum = 0;

	// bonus score
	[System.NonSerialized]
	public int BonusScoreOnStart = 0;
	[System.NonSerialized]
	public int BonusScoreOnEnd = 0;
	[System.NonSerialized]
	public int BonusScoreOnAdd = 0;

	// map spell add
	[System.NonSerialized]
	public int MapSpellType = -1;
	/// <summary>
	/// Buff values are set from the first two target values of a position-0 action with skill -1,
	/// and debuff values from one with skill -2; StartBattle resets both pairs.
	/// </summary>
	[System.NonSerialized]
	public int MapSpellBuffType = -1; // 0card  attack 1card  skill 2 role attack 3role skill 4 role combo
	[System.NonSerialized]
	public int MapSpellBuffLevel = 0;
	[System.NonSerialized]
	public int MapSpellDebuffType = -1; // 0card  attack 1card  skill 2 role attack 3role skill 4 role combo
	[System.NonSerialized]
	public int MapSpellDebuffLevel = 0;
	/// <summary>
	/// Filled from item 7 of result item 8 by PrepareBattleObject when that item exists; otherwise
	/// null.
	/// </summary>
	[System.NonSerialized]
	public Array MapSpellStatArr = null;
	public float MapSpellBuffTime = 1.0f;
	public float MapSpellAttackTime = 1.0f;
	/// <summary>
	/// Raised when a map buff or debuff is recorded. The next acted action then waits
	/// MapSpellBuffTime once before it runs, and lowers the flag.
	/// </summary>
	[System.NonSerialized]
	public bool OnMapSpellBuffCheck = false;

	private BaseComplexFunctionV3 BackFunc;
	
	public virtual CardManager GetCardManager () {
		return _CardManager;
	}
	
	/// <summary>
	/// Type 0 returns the first side's number; any other value returns the second side's.
	/// </summary>
	public virtual int GetBattleNum (int type) {
		if (type == 0)  return _FirstBattleNum;
		else return _SecondBattleNum;
	}
	
	public virtual int GetTurnNum () {
		return _TurnNum;
	}
	
	public virtual int GetStat () {
		return _BattleStat;
	}
	
	public virtual EffectManager GetEffectManager () {
		return _EffectManager;
	}
	
	/// <summary>
	/// World position of the map object, available once BattleDataInit has found it.
	/// </summary>
	public virtual Vector3 GetMidPosition () {
		return _MapObject.transform.position;
	}
	
	/// <summary>
	/// Clones the inactive template card at BattlePositions[cardPos] under BattleRootObj and
	/// returns it still inactive, for InvokeCard to activate later. It returns null when there is
	/// no template. The clone gets the suffix cardPos_cardStat, and since Dictionary.Add throws on
	/// an existing key, creating the same position and battle number twice before CardPosDict is
	/// cleared raises an exception.
	/// </summary>
	public virtual GameObject CreateBattleCard (int cardPos, int cardID, int maxHP, int cardStat, Array info, Array pinfo) {
		if (_BaseBattleCard == null) {
			print ("base battle card not absent");
			return null;
		}
		GameObject go = (GameObject) Instantiate (_BaseBattleCard, BattlePositions[cardPos], _BaseBattleCard.transform.rotation);

		go.SetActive (true);
		
		go.tag = DefaultBattleObjTagName;
		go.transform.parent = BattleRootObj.transform;
		
		// battle root scale set
		float scalesx = go.transform.localScale.x * GameBaseClass.gameObject.transform.localScale.x;
		Vector3 scales = go.transform.localScale;
		scales.x = scalesx;
		go.transform.localScale = scales;
		float scalesy = go.transform.localScale.y * GameBaseClass.gameObject.transform.localScale.y;
		scales = go.transform.localScale;
		scales.y = scalesy;
		go.transform.localScale = scales;
		float scalesz = go.transform.localScale.z * GameBaseClass.gameObject.transform.localScale.z;
		scales = go.transform.localScale;
		scales.z = scalesz;
		go.transform.localScale = scales;
		
		go.name = CardDefaultObjectName + cardPos + "_" + cardStat;
		
		// card position set
		go.transform.localPosition.Set (BattlePositions[cardPos].x, BattlePositions[cardPos].y, BattlePositions[cardPos].z);
		
		// Offsets handed to PrepareData, taken from the world position where the clone was
		// spawned.
		Vector3 cardCountAdd = go.transform.position + CardAddPosition;
		Vector3 fadeCardCountAdd = go.transform.position + FadeCardAddPosition;
		
		// The HP root and its HP, SP and animation children get the same suffix as the card, so
		// ClearAllBattleObj, which spares only the unsuffixed names, destroys them along with the
		// card.
		Transform hpRootTransform = go.transform.FindChild (HPRootDefaultObjectName);
		if (hpRootTransform) {
			hpRootTransform.name = HPRootDefaultObjectName + cardPos + "_" + cardStat;
			hpRootTransform.tag = DefaultBattleObjTagName;
		}
		Transform hp = null;
		// In PrePositionObjectMode the HP and SP bars sit under the HP root, otherwise directly
		// under the card; either way the child has to exist.
		if (PrePositionObjectMode) hp = hpRootTransform.FindChild (HPDefaultObjectName);
		else hp = go.transform.FindChild (HPDefaultObjectName);
		hp.name = HPDefaultObjectName + cardPos + "_" + cardStat;
		hp.tag = DefaultBattleObjTagName;
		
		Transform sp = null;
		if (PrePositionObjectMode) sp = hpRootTransform.FindChild (SPDefaultObjectName);
		else sp = go.transform.FindChild (SPDefaultObjectName);
		sp.name = SPDefaultObjectName + cardPos + "_" + cardStat;
		sp.tag = DefaultBattleObjTagName;
		
		Transform anim = go.transform.FindChild (AnimDefaultObjectName);
		anim.name = AnimDefaultObjectName + cardPos + "_" + cardStat;
		anim.tag = DefaultBattleObjTagName;
		// Each position's facing comes from BattleDirections, which in PrePositionObjectMode is
		// loaded from the scene Position objects.
		anim.transform.localRotation = BattleDirections[cardPos];
		
		BattleCardControl cardControl = go.GetComponent (typeof(BattleCardControl)) as BattleCardControl;
		cardControl.PrepareData (this, _CardInfoManager, cardPos, cardID, info, pinfo, maxHP, cardStat, cardCountAdd, fadeCardCountAdd);
		CardPosDict.Add (go.name, go);
		// Left inactive so it stays hidden until InvokeCard selects its battle number.
		go.SetActive (false);
		return go;
	}
	
	/// <summary>
	/// Activates and initialises the card sets selected by the current battle numbers, then
	/// recounts attack and defense power. src -1 covers every position from 1 to 12. src 0 or 1
	/// covers one side after ProcessAction has changed its number, with oNum as the previous
	/// number, and does nothing when oNum equals the new number. For each position it reaches both
	/// the card for the new number and the card for oNum, and addType decides what happens to them.
	/// </summary>
	public virtual void InvokeCard (int src, int oNum, int addType) {
		int i = 1;
		GameObject go = null;
		GameObject fadego = null;
		BattleCardControl cardControl = null;
		BattleCardControl fadecardControl = null;
		string ori = string.Empty;
		
		// A side's power sums are reset only when that side is recounted below.
		if (src == -1 || (src == 0 && oNum != _FirstBattleNum)) {
			FirstPowerValues[0] = 0;
			FirstPowerValues[1] = 0;
		}
		
		if (src == -1 || (src == 1 && oNum != _SecondBattleNum)) {
			SecondPowerValues[0] = 0;
			SecondPowerValues[1] = 0;
		}
		
		// Positions 1 to 6 form the first side.
		for (i = 1; i < 7; i++) {
			if (src == -1) {
				go = GetBattleCardObject (i);
				if (!go) continue;
				go.SetActive (true);
				cardControl = go.GetComponent (typeof(BattleCardControl)) as BattleCardControl;
				cardControl.InitCard (_FirstBattleNum);
				FirstPowerValues[0] += cardControl.PowerAttack;
				FirstPowerValues[1] += cardControl.PowerDefense;
			} else if (src == 0 && oNum != _FirstBattleNum) {
				go = null;
				cardControl = null;
				fadego = null;
				fadecardControl = null;
				go = GetBattleCardObject (i);
				if (go) {
					go.SetActive (true);
					cardControl = go.GetComponent (typeof(BattleCardControl)) as BattleCardControl;
				}
				// The card at the same position under the previous battle number, e.g.
				// "BattleCard3_1" when the side moves from 1 to 2.
				fadego = GetBattleCardObject (i, oNum);
				if (fadego) {
					fadego.SetActive (true);
					fadecardControl = fadego.GetComponent (typeof(BattleCardControl)) as BattleCardControl;
				}
				
				// addType 0 initialises both cards, and 1 initialises the old one only when both
				// exist. addType 2 initialises neither and swaps the two objects' names and
				// dictionary entries, so lookups by the new number then return the old object and
				// lookups by the old number return the new one.
				if (addType == 0) {
					if (fadecardControl) fadecardControl.InitCard (_FirstBattleNum);
					if (cardControl) cardControl.InitCard (_FirstBattleNum);
				} else if (addType == 1) {
					if (cardControl && fadecardControl) fadecardControl.InitCard (_FirstBattleNum);
					if (cardControl) cardControl.InitCard (_FirstBattleNum);
				} else if (addType == 2 && cardControl && fadecardControl) {
					ori = go.name;
					go.name = fadego.name;
					fadego.name = ori;
					CardPosDict[go.name] = go;
					CardPosDict[fadego.name] = fadego;
				}
				
				// Power is always counted from the card built for the new number, even after a
				// swap.
				if (cardControl) {
					FirstPowerValues[0] += cardControl.PowerAttack;
					FirstPowerValues[1] += cardControl.PowerDefense;
				}
			}
		}
		
		// The Max values record the freshly recounted sums.
		if (src == -1 || (src == 0 && oNum != _FirstBattleNum)) {
			MaxFirstPowerValues[0] = FirstPowerValues[0];
			MaxFirstPowerValues[1] = FirstPowerValues[1];
		}
		
		// Positions 7 to 12 form the second side and follow the same rules with _SecondBattleNum.
		for (i = 7; i < 13; i++) {
			if (src == -1) {
				go = GetBattleCardObject (i);
				if (!go) continue;
				go.SetActive (true);
				cardControl = go.GetComponent (typeof(BattleCardControl)) as BattleCardControl;
				cardControl.InitCard (_SecondBattleNum);
				SecondPowerValues[0] += cardControl.PowerAttack;
				SecondPowerValues[1] += cardControl.PowerDefense;
			} else if (src == 1 && oNum != _SecondBattleNum) {
				go = null;
				cardControl = null;
				fadego = null;
				fadecardControl = null;
				go = GetBattleCardObject (i);
				if (go) {
					go.SetActive (true);
					cardControl = go.GetComponent (typeof(BattleCardControl)) as BattleCardControl;
				}
				fadego = GetBattleCardObject (i, oNum);
				if (fadego) {
					fadego.SetActive (true);
					fadecardControl = fadego.GetComponent (typeof(BattleCardControl)) as BattleCardControl;
				}
				if (addType == 0) {
					if (fadecardControl) fadecardControl.InitCard (_SecondBattleNum);
					if (cardControl) cardControl.InitCard (_SecondBattleNum);
				} else if (addType == 1) {
					if (cardControl && fadecardControl) fadecardControl.InitCard (_SecondBattleNum);
					if (cardControl) cardControl.InitCard (_SecondBattleNum);
				} else if (addType == 2 && cardControl && fadecardControl) {
					ori = go.name;
					go.name = fadego.name;
					fadego.name = ori;
					CardPosDict[go.name] = go;
					CardPosDict[fadego.name] = fadego;
				}
				
				if (cardControl) {
					SecondPowerValues[0] += cardControl.PowerAttack;
					SecondPowerValues[1] += cardControl.PowerDefense;
				}
			}
		}
		
		if (src == -1 || (src == 1 && oNum != _SecondBattleNum)) {
			MaxSecondPowerValues[0] = SecondPowerValues[0];
			MaxSecondPowerValues[1] = SecondPowerValues[1];
		}
	}
	
	/// <summary>
	/// Destroys every object carrying the battle tag except those whose names equal the unsuffixed
	/// map, HP, animation and SP names. GameObject.FindGameObjectsWithTag returns only active
	/// objects, so cards that were created but never activated are not reached here. Destroy takes
	/// effect at the end of the frame.
	/// </summary>
	public virtual void ClearAllBattleObj () {
		GameObject[] gos = GameObject.FindGameObjectsWithTag (DefaultBattleObjTagName);
		foreach (GameObject go in gos) {
			if (go.name == MapDefaultObjectName) continue;
			if (go.name == HPDefaultObjectName) continue;
			if (go.name == AnimDefaultObjectName) continue;
			if (go.name == SPDefaultObjectName) continue;
			Destroy (go);
		}
	}
	
	public virtual GameObject GetBattleCardObject (int cardPos) {
		return GetBattleCardObject (cardPos, -1);
	}
	
	/// <summary>
	/// Builds the card key from the position and a battle number. It uses anum when that is zero or
	/// more; otherwise it uses the current number of the position's side, with positions below 7 on
	/// the first side. E.g. position 8, anum -1 and second number 2 give "BattleCard8_2". It
	/// returns null when no card is registered under that name.
	/// </summary>
	public virtual GameObject GetBattleCardObject (int cardPos, int anum) {
		string getName = CardDefaultObjectName + cardPos;
		if (cardPos < 7) {
			if (anum >= 0) getName += "_" + anum;
			else getName += "_" + _FirstBattleNum;
		} else {
			if (anum >= 0) getName += "_" + anum;
			else getName += "_" + _SecondBattleNum;
		}
		if (!CardPosDict.ContainsKey(getName)) return null;
		GameObject go = CardPosDict[getName];
		return go;
	}
	
	// Use this for initialization
	public virtual void BattleDataInit () {
		// Falls back to a built-in table of 13 positions when the serialized array is short or
		// PrePositionObjectMode is off. In PrePositionObjectMode, scene objects named
		// PositionDefaultObjectName plus 1 to 12 then replace the position and rotation of each
		// slot they exist for.
		if (BattlePositions.Length < 13 || !PrePositionObjectMode) BattlePositions = new Vector3[13] {
			new Vector3 (0f, 0f, 0f), // dark
			
			new Vector3 (450f, -480f, 1f), // front
			new Vector3 (  0f, -480f, 1f),
			new Vector3 (-450f, -480f, 1f),

			new Vector3 (480f, -990f, 1f), // current
			new Vector3 (  0f, -990f, 1f),
			new Vector3 (-480f, -990f, 1f),
			
			new Vector3 (400f, 610f, 1f), // behind
			new Vector3 (  0f, 610f, 1f),
			new Vector3 ( -400f, 610f, 1f),

			new Vector3 (400f,  1060f, 1f), // the layer
			new Vector3 (  0f,  1060f, 1f),
			new Vector3 (-400f,  1060f, 1f)
		};
		// A short direction array is replaced by 13 default entries; below, entries are filled
		// only for positions that have a scene object.
		if (BattleDirections.Length < 13) BattleDirections = new Quaternion[13];
		
		if (PrePositionObjectMode) {
			for (int q = 1; q <= 12; q++) {
				GameObject qO = GameObject.Find (PositionDefaultObjectName + q);
				if (qO != null) {
					BattlePositions[q] = qO.transform.localPosition;
					BattleDirections[q] = qO.transform.localRotation;
				}
			}
		}
		
		// The GameBase object must exist. Its scale is applied to positions here and to card and
		// bullet clones later.
		GameBaseClass = GameObject.Find (GameBaseObjectName).GetComponent (typeof(@base)) as @base;
		if (!BattleRootObj) BattleRootObj = gameObject;
		
		int j = 0;
		// Each position is scaled in place by the base's x and y scale, e.g. (450, -480) under a
		// scale of 0.5 becomes (225, -240). x is also negated when CardXPositionInverse is set,
		// and z is left unchanged.
		for (j = 0; j < BattlePositions.Length; j++) {
			BattlePositions[j].x = BattlePositions[j].x * GameBaseClass.gameObject.transform.localScale.x;
			BattlePositions[j].y = BattlePositions[j].y * GameBaseClass.gameObject.transform.localScale.y;
			if (CardXPositionInverse) BattlePositions[j].x = -BattlePositions[j].x;
		}
		
		// Manager lookups by object name; each named object must exist and carry the component.
		_SkillManager = GameObject.Find (GameSkillManagerObjectName).GetComponent (typeof(SkillManager)) as SkillManager;
		_CardManager = GameObject.Find (GameCardManagerObjectName).GetComponent (typeof(CardManager)) as CardManager;
		_EffectManager = GameObject.Find (GameEffectManagerObjectName).GetComponent (typeof(EffectManager)) as EffectManager;
		if (!_CardInfoManager) _CardInfoManager = GameObject.Find (GameCardInfoManagerObjectName).GetComponent <CardDataInfo>();
		
		// MapSetObj, when assigned, takes priority over searching the scene for the map name.
		if (!MapSetObj) _MapObject = GameObject.Find (MapDefaultObjectName);
		else _MapObject = MapSetObj;
		// Map effects are placed relative to the map's local position, not its world position.
		MapEffectPosition = _MapObject.transform.localPosition + MapEffectAddPosition;
		
		// get base battle card
		if (!_BaseBattleCard) _BaseBattleCard = GameObject.Find (CardDefaultObjectName);
		// disable it
		_BaseBattleCard.SetActive (false);
		
		// The front show overlay is optional; when it is absent, StartFrontShow and
		// UpdateFrontShow do nothing.
		if (!FrontShowObject && !FrontShowAnim) {
			FrontShowObject = GameObject.Find (FrontShowObjectName);
			if (FrontShowObject != null) FrontShowAnim = FrontShowObject.GetComponent <Animator>();
		}
	}
	
	/// <summary>
	/// Reads the battle data from GameBaseClass.PrepareData: item 0 lists the cards, item 1 is the
	/// turn queue and the optional item 2 holds result values. It creates every card, activates
	/// battle number 1 on both sides and loads the turn queue. When the result data has at least
	/// six items, it also sets the turn, score, shown maxima and map picture from it.
	/// </summary>
	public virtual void PrepareBattleObject () {
		if (!BattleDataInited) BattleDataInit ();
		
		int i = 0;
		Array dataArr = GameBaseClass.PrepareData ();
		// dataArr[0] == cards infomation
		// dataArr[1] == all turn array
		// dataArr[2] == result information
		_FirstBattleNumMax = 1;
		_SecondBattleNumMax = 1;
		
		// Clears all four power slots of both sides before InvokeCard recounts slots 0 and 1.
		for (i = 0; i < FirstPowerValues.Length; i++) {
			FirstPowerValues[i] = 0;
			SecondPowerValues[i] = 0;
		}
		
		MapSpellStatArr = null;
		
		Array dA1 = dataArr[0] as Array;
		for (i = 0; i < dA1.length; i++) {
			// card pos0 id1 hp2 battlenum3 skillinfo4 passiveskillinfo5
			object cardItem = dA1[i] as System.Object;
			if (!(cardItem is Array)) cardItem = RuntimeServices.Coerce (cardItem, typeof(Array));
			Array datas = (Array) cardItem;
			// A missing battle number defaults to 1, and missing info arrays default to null.
			int cardPos = RuntimeServices.UnboxInt32 (datas[0]);
			int cardID = RuntimeServices.UnboxInt32 (datas[1]);
			int maxHP = RuntimeServices.UnboxInt32 (datas[2]);
			int cardStat = 1;
			if (datas.length > 3) cardStat = RuntimeServices.UnboxInt32 (datas[3]);
			// Tracks the highest battle number per side, e.g. cards at position 2 with numbers 1
			// and 3 make _FirstBattleNumMax 3.
			if (cardPos < 7 && cardStat > _FirstBattleNumMax) _FirstBattleNumMax = cardStat;
			else if (cardPos >= 7 && cardStat > _SecondBattleNumMax) _SecondBattleNumMax = cardStat;
			
			Array cardInfo = null;
			if (datas.length > 4) {
				object infoItem = datas[4];
				if (!(infoItem is Array)) infoItem = RuntimeServices.Coerce (infoItem, typeof(Array));
				cardInfo = (Array) infoItem;
			}
			Array passiveSkillInfo = null;
			if (datas.length > 5) {
				object passiveItem = datas[5];
				if (!(passiveItem is Array)) passiveItem = RuntimeServices.Coerce (passiveItem, typeof(Array));
				passiveSkillInfo = (Array) passiveItem;
			}
			CreateBattleCard (cardPos, cardID, maxHP, cardStat, cardInfo, passiveSkillInfo);
		}
		
		// Both sides start at battle number 1, so only cards created with number 1 are activated
		// by InvokeCard(-1, ...).
		_FirstBattleNum = 1;
		_SecondBattleNum = 1;
		InvokeCard (-1, -1, -1);
		
		if (FrontShowObject != null) FrontShowObject.GetComponent <Renderer>().enabled = false;
		
		_TurnDataQueue = dataArr[1] as Array;
		
		ResultWin = false;
		_TurnNum = 0;
		// The shown maxima default to the starting number 1 and are replaced by result data below.
		FirstBattleNumMaxShow = _FirstBattleNum;
		SecondBattleNumMaxShow = _SecondBattleNum;
		MaxTurnNumShow = MaxTurnNum;
		ResultScore = 0;
		BonusScore = 0;
		BonusScoreOnStart = 0;
		BonusScoreOnEnd = 0;
		BonusScoreOnAdd = 0;
		
		_MapPicID = 0;
		if (dataArr.length > 2) {
			Array result = dataArr[2] as Array;
			// Indexes 0 to 5 are the win flag, turn count, shown maximum turn, the two sides'
			// shown maximum battle numbers and the score. Index 6 is the map picture ID and index
			// 8 an extra array, each read only when present. The turn count is stored minus one,
			// e.g. 5 becomes 4.
			if (!RuntimeServices.EqualityOperator (result, null) && result.length >= 6) {
				ResultWin = RuntimeServices.UnboxBoolean (result[0]);
				_TurnNum = RuntimeServices.UnboxInt32 (result[1]);
				_TurnNum--;
				MaxTurnNumShow = RuntimeServices.UnboxInt32 (result[2]);
				FirstBattleNumMaxShow = RuntimeServices.UnboxInt32 (result[3]);
				SecondBattleNumMaxShow = RuntimeServices.UnboxInt32 (result[4]);
				ResultScore = RuntimeServices.UnboxInt32 (result[5]);
				BonusScoreOnEnd = RuntimeServices.UnboxInt32 (result[5]);
				if (result.length >= 7) _MapPicID = RuntimeServices.UnboxInt32 (result[6]);
				// 20150207 boss life add
				if (result.length >= 9) {
					// From the extra array, item 5 seeds both BonusScoreOnStart and BonusScore,
					// and item 7 becomes MapSpellStatArr. StartBattle later sets BonusScore back
					// to zero, while BonusScoreOnStart keeps the value.
					object rI8 = result [8];
					if(!(rI8 is Array)) rI8 = RuntimeServices.Coerce(rI8, typeof(Array));
					Array result8 = (Array) rI8;
					if (result8.length >= 6) {
						BonusScoreOnStart = RuntimeServices.UnboxInt32 (result8[5]);
						BonusScore = BonusScoreOnStart;
					}
					if (result8.length >= 8) {
						object rI81 = result8[7];
						if (!(rI81 is Array)) rI81 = RuntimeServices.Coerce (rI81, typeof(Array));
						MapSpellStatArr = (Array) rI81;
					}
				}
			}
		}
		// MapPicArr[0] is read unconditionally, so the array needs at least one texture. A valid
		// _MapPicID with a non-null entry then replaces it.
		_MapObject.GetComponent <Renderer>().material.mainTexture = MapPicArr[0];
		if (_MapPicID >= 0 && MapPicArr.Length > _MapPicID && MapPicArr[_MapPicID] != null) _MapObject.GetComponent <Renderer>().material.mainTexture = MapPicArr[_MapPicID];
		
		if (UseCameraMoveBattle) {
			BattleCameraControl cameraControl = BattleCamera.gameObject.GetComponent <BattleCameraControl> ();
			if (cameraControl == null) print ("battle camera get error");
			else cameraControl.SetToMode ("BattleMode");
		}
		
		_OnAction = false;
	}
	
	/// <summary>
	/// Staged end sequence: state 2, wait ResultTime, clear the battle objects when not in camera
	/// mode, wait again, then state 3. In camera mode it switches the camera to story mode and
	/// clears after a third wait. With the default 2 s that is 4 s or 6 s before state 4, where the
	/// score is added in AllServerMode, effects are cleared, GameBase processes its state and the
	/// callback fires once.
	/// </summary>
	public virtual IEnumerator ProcResult () {
		_OnAction = false;

		_BattleStat = 2;
		yield return new WaitForSeconds (ResultTime);
		// 20170111 add
		if (!UseCameraMoveBattle) ClearAllBattleObj ();
		yield return new WaitForSeconds (ResultTime);
		_BattleStat = 3;
		// change camera ...
		if (UseCameraMoveBattle) {
			BattleCameraControl cameraControl = BattleCamera.gameObject.GetComponent <BattleCameraControl> ();
			if (cameraControl == null) print ("battle camera get error");
			else cameraControl.SetToMode ("StoryMode");

			yield return new WaitForSeconds (ResultTime);
			
			ClearAllBattleObj ();
		}
		
		_BattleStat = 4;
		if (GameBaseClass.AllServerMode) GameBaseClass.score += ResultScore;
		_EffectManager.ClearAllEffects ();
		GameBaseClass.ProcessStat ();
		if (BackFunc != null) BackFunc (new Array ());
		BackFunc = null;
	}
	
	/// <summary>
	/// Returns true for front-action skills and ignores the ID. ProcessAction uses the result to
	/// switch the action to waiting on WaitEffectNum and to allow the front show.
	/// </summary>
	public virtual bool CheckSkillShow (int skillShowID, SkillData skill) {
		return skill.BaseData.UseFrontAction;
	}
	
	/// <summary>
	/// Starts the next action, or returns at once if one is already running. When the current
	/// turn's actions are used up, it shifts the next turn, waits ActionStayTime (at least 0.1 s)
	/// times DelayFactor, and counts the turn; an empty turn releases the lock and returns without
	/// an action. When no turns are left, or the turn count is past MaxTurnNum, it starts
	/// ProcResult instead.
	/// </summary>
	public virtual IEnumerator ProcAction () {
		if (_OnAction) yield break;
		
		_OnAction = true;
		if (_TurnNum > MaxTurnNum) {
			StartCoroutine (ProcResult ());
			_OnAction = false;
			yield break;
		}
		
		if (RuntimeServices.EqualityOperator (_ActionDataQueue, null) || _ActionDataQueue.length < 1) {
			// get data from turn queue
			if (RuntimeServices.EqualityOperator (_TurnDataQueue, null) || _TurnDataQueue.length < 1) {
				StartCoroutine (ProcResult ());
				_OnAction = false;
				yield break;
			}

			_ActionDataQueue = _TurnDataQueue.shift () as Array;
			
			_OnAction = true;
			
			// stay two second for action time
			float stayEndTime = ActionStayTime * 1;
			// The stay wait runs with the lock held, so ProcTurn cannot start a second action
			// meanwhile; e.g. the default 2 s at DelayFactor 1 waits 2 s.
			if (stayEndTime < 0.1f) stayEndTime = 0.1f;
			yield return new WaitForSeconds (stayEndTime * DelayFactor);
			
			_TurnNum++;
			KillNum = 0;
			if (_ActionDataQueue.length < 1) {
				_OnAction = false;
				yield break;
			}
		}
		
		// From here ProcessAction owns the lock and clears it when the action is done.
		Array actionDataArr = _ActionDataQueue.shift () as Array;
		StartCoroutine (ProcessAction (actionDataArr, true));
	}

	/// <summary>
	/// Spawns the named bullet at the source position, sends it to the target through
	/// BulletControl.ShootToDest, and destroys it lastTime plus 0.01 s later. A name that is empty
	/// or "0" means no bullet. A scene object with that name is used first, otherwise the effect
	/// manager's "Bullet" prefab, and the prefab flag is passed on. With act false it only does the
	/// lookup, with no delay and no spawn.
	/// </summary>
	public virtual IEnumerator ShowBulletAction (string bulletName, int srcPos, int destPos, int bulletID, float delayTime, float lastTime, bool act) {
		// for bullet
		if (bulletName == string.Empty || bulletName == "0") yield break;
		
		if (act && delayTime > 0) 		yield return new WaitForSeconds (delayTime);
		
		bool prefab = false;
		
		// for bullet
		GameObject bObj = GameObject.Find (bulletName);
		if (bObj == null) {
			prefab = true;
			bObj = _EffectManager.GetEffectPrefab (bulletName, "Bullet");
			if (bObj == null) {
				print ("bullet " + bulletName + " not found");
				yield break;
			}
		}
		if (!act) {
			bObj = null;
			yield break;
		}
		GameObject bullet = (GameObject) Instantiate (bObj, BattlePositions[srcPos], bObj.transform.rotation);
		// The clone is scaled by the GameBase scale one axis at a time, in the same way as the
		// cards.
		float scalesx = bullet.transform.localScale.x * GameBaseClass.gameObject.transform.localScale.x;
		Vector3 scales = bullet.transform.localScale;
		scales.x = scalesx;
		bullet.transform.localScale = scales;
		float scalesy = bullet.transform.localScale.y * GameBaseClass.gameObject.transform.localScale.y;
		scales = bullet.transform.localScale;
		scales.y = scalesy;
		bullet.transform.localScale = scales;
		float scalesz = bullet.transform.localScale.z * GameBaseClass.gameObject.transform.localScale.z;
		scales = bullet.transform.localScale;
		scales.z = scalesz;
		bullet.transform.localScale = scales;
		
		// Bullets are named "bullet" and tagged EffectObj instead of the battle tag, so
		// ClearAllBattleObj does not remove them; the timed Destroy below does.
		bullet.name = "bullet";
		bullet.tag = "EffectObj";
		
		BulletControl control = bullet.GetComponent (typeof (BulletControl)) as BulletControl;
		control.InitBulletEffect (_EffectManager);
		if (BattlePositions[srcPos] != null && BattlePositions[destPos] != null && control) 
			StartCoroutine (control.ShootToDest (BattlePositions[srcPos], BattlePositions[destPos], lastTime, BulletAddPosition, prefab, this));

		if (bullet) 
			Destroy (bullet, lastTime + 0.01f);
	}
	
	// return show id
	public virtual int ShowObjectAction (GameObject srcObj, string actionName, float delayTime, float lastTime, bool srcAction, float ft, GameObject destObj, Array combData) {
		// Plays the action on the source card, and on every card whose position is listed in
		// combData[1], with the same timings, and returns the source card's CardID. An ft strictly
		// between 0 and 0.9 asks for the lower variant, e.g. 0.5 does while -1 or 1.0 do not.
		// BattlePositions[0] is passed to every card as dPosition.
		BattleCardControl control = srcObj.GetComponent(typeof(BattleCardControl)) as BattleCardControl;
		bool showLower = false;
		if (ft > 0 && ft < 0.9f) showLower = true;
		Vector3 dPosition = BattlePositions[0];
		control.PlayAction (actionName, delayTime, lastTime, _TurnNum, srcAction, showLower, destObj, combData, dPosition);
		int showID = control.CardID;
		if (!RuntimeServices.EqualityOperator (combData, null)) {
			int i = 0;
			object arrObj = combData[1];
			if (!(arrObj is Array)) arrObj = RuntimeServices.Coerce (arrObj, typeof(Array));
			Array arr = (Array) arrObj;
			int arrLen = arr.length;
			for (i = 0; i < arrLen; i++) {
				int showPos = RuntimeServices.UnboxInt32 (arr[i]);
				GameObject showObj = GetBattleCardObject (showPos);
				if (showObj == null) {
					continue;
				}
				control = showObj.GetComponent <BattleCardControl>();
				control.PlayAction (actionName, delayTime, lastTime, _TurnNum, srcAction, showLower, destObj, combData, dPosition);
			}
		}
		return showID;
	}
	
	/// <summary>
	/// Runs ProcessAction with act false on every action of every turn, each in its own coroutine.
	/// In that mode battle numbers, card actions, SP, HP and number effects are skipped, while
	/// effect and bullet lookups still go to the effect manager with act false. Null turns are
	/// skipped.
	/// </summary>
	public virtual void PrepareAllEffect () {
		int i = 0;
		int dataLen = _TurnDataQueue.length;
		for (i = 0; i < dataLen; i++) {
			object _TDA1 = _TurnDataQueue[i];
			if (!(_TDA1 is Array)) _TDA1 = RuntimeServices.Coerce (_TDA1, typeof(Array));
			Array actionDataArr = (Array) _TDA1;
			
			// pre show all effect
			if (RuntimeServices.EqualityOperator (actionDataArr, null)) {
				continue;
			}
			
			int j = 0;
			int actionDataArrLen = actionDataArr.length;
			for (j = 0; j < actionDataArrLen; j++) {
				object _TDA11 = actionDataArr[j];
				if (!(_TDA11 is Array)) _TDA11 = RuntimeServices.Coerce (_TDA11, typeof(Array));
				Array newData = (Array) _TDA11;
				StartCoroutine (ProcessAction (newData, false));
			}
		}
	}
	
	/// <summary>
	/// Handles action codes -2 and -3 for a card source; any other code does nothing. -2 destroys
	/// the source after ExtraSkillEscapeDelayTime. -3 waits ExtraSkillChangeDelayTime, unregisters
	/// and destroys the source, waits 0.1 s, then creates and initialises a replacement from
	/// newData, which is laid out like a card entry in PrepareBattleObject.
	/// </summary>
	public virtual IEnumerator ProcessExtraSkill (GameObject srcObj, int skillID, Array newData) {
		// escape escape card
		if (skillID == -2) {
			yield return new WaitForSeconds (ExtraSkillEscapeDelayTime);
			Destroy (srcObj);
		}
		
		if (skillID == -3) {
			yield return new WaitForSeconds (ExtraSkillChangeDelayTime);
			BattleCardControl ccontrol = null;
			GameObject delObj = srcObj;
			// The old object is renamed before Destroy, which only takes effect at the end of the
			// frame, so that it no longer carries the card name the replacement will use.
			CardPosDict.Remove (delObj.name);
			delObj.name = "to del";
			Destroy (delObj);
			yield return new WaitForSeconds (0.1f);
			int pos = RuntimeServices.UnboxInt32 (newData[0]);
			int cardID = RuntimeServices.UnboxInt32 (newData[1]);
			int hp = RuntimeServices.UnboxInt32 (newData[2]);
			int stat = 1;
			Array info = null;
			if (newData.length > 4) {
				object rI4 = newData[4];
				if(!(rI4 is Array)) rI4 = RuntimeServices.Coerce(rI4, typeof(Array));
				info = (Array) rI4;
			}
			Array pinfo = null;
			if (newData.length > 5) {
				object rI5 = newData[5];
				if(!(rI5 is Array)) rI5 = RuntimeServices.Coerce(rI5, typeof(Array));
				pinfo = (Array) rI5;
			}
			
			// The replacement's battle number follows the side of OnPos, the source position
			// recorded by ProcessAction, e.g. OnPos 9 uses _SecondBattleNum.
			if (OnPos < 7) stat = _FirstBattleNum;
			else stat = _SecondBattleNum;

			srcObj = CreateBattleCard (pos, cardID, hp, stat, info, pinfo);
			srcObj.SetActive (true);
			ccontrol = srcObj.GetComponent (typeof(BattleCardControl)) as BattleCardControl;
			ccontrol.InitCard (stat);
		}
	}
	
	/// <summary>
	/// Plays one action. Layout: [0] either a battle-number change [side, new number, addType] or
	/// the card data for a change skill, [1] source position, [2] skill code, [3] target entries,
	/// [4] source SP, [5] optional combine data. With act true it animates, applies HP and SP,
	/// waits for the action to end and clears _OnAction; with act false it only walks through the
	/// effect lookups. Position 0 is the map.
	/// </summary>
	public virtual IEnumerator ProcessAction (Array actionDataArr, bool act) {
		int infiniteFactor = 0;
		if (!RuntimeServices.EqualityOperator (actionDataArr[0], null)) {
			object specialObj = actionDataArr[0];
			if (!(specialObj is Array)) specialObj = RuntimeServices.Coerce (specialObj, typeof(Array));
			Array specialArr = (Array) specialObj;
			// A first item with at least two entries whose side is 0 or 1 switches that side's
			// battle number; any other side value falls through to the normal action path below.
			if (specialArr.length >= 2) {
				int srcType = RuntimeServices.UnboxInt32 (specialArr[0]);
				int destType = RuntimeServices.UnboxInt32 (specialArr[1]);
				int addType = 0;
				if (specialArr.length >= 3) addType = RuntimeServices.UnboxInt32 (specialArr[2]);
				
				int oNum = -1;
				if (srcType == 0) {
					// oNum keeps the previous number so InvokeCard can reach the cards being
					// replaced, e.g. moving from 1 to 2 passes oNum 1.
					if (_FirstBattleNum >= 0) oNum = _FirstBattleNum;
					if (act) _FirstBattleNum = destType;
					
					StartCoroutine (_EffectManager.AddTypeEffect (FirstBattleNumEffectShowName, "MapEffect", _MapObject.transform.position, 0, BattleNumEffectLastTime * DelayFactor, 1, true, act, null));
					
					// stay second for action time
					if (!act) yield break;

					// With act false only the effect above runs and the number stays unchanged.
					// Otherwise the switch waits BattleNumShowDelayTime, swaps the card sets,
					// pauses for BattleNumShowPauseTime (both times DelayFactor) and then releases
					// the lock.
					if (BattleNumShowDelayTime > 0)		yield return new WaitForSeconds (BattleNumShowDelayTime * DelayFactor);
					
					InvokeCard (srcType, oNum, addType);
					
					if (BattleNumShowPauseTime > 0)		yield return new WaitForSeconds (BattleNumShowPauseTime * DelayFactor);
					
					_OnAction = false;
					yield break;
				} else if (srcType == 1) {
					if (_SecondBattleNum >= 0) oNum = _SecondBattleNum;
					if (act) _SecondBattleNum = destType;
					
					StartCoroutine (_EffectManager.AddTypeEffect (SecondBattleNumEffectShowName, "MapEffect", _MapObject.transform.position, 0, BattleNumEffectLastTime * DelayFactor, 1, true, act, null));
					
					// stay second for action time
					if (!act) yield break;

					if (BattleNumShowDelayTime > 0)		yield return new WaitForSeconds (BattleNumShowDelayTime * DelayFactor);
					
					InvokeCard (srcType, oNum, addType);
					
					if (BattleNumShowPauseTime > 0)		yield return new WaitForSeconds (BattleNumShowPauseTime * DelayFactor);
					
					_OnAction = false;
					yield break;
				}
			}
		}
		
		// For every other action, item 0 is kept as newData, which ProcessExtraSkill reads for a
		// change skill.
		object newDataObj = actionDataArr[0];
		if (!(newDataObj is Array)) newDataObj = RuntimeServices.Coerce (newDataObj, typeof(Array));
		Array newData = (Array) newDataObj;
		
		// srcPos
		int srcPos = RuntimeServices.UnboxInt32 (actionDataArr[1]);
		int skillID = RuntimeServices.UnboxInt32 (actionDataArr[2]);
		Array destDataArr = actionDataArr[3] as Array;
		int destNum = destDataArr.length;
		// Positions below 7 count as the first side, and every effect call receives this as
		// srcDown.
		bool srcDown = (srcPos < 7);
		int srcSP = RuntimeServices.UnboxInt32 (actionDataArr[4]);
		
		Array comsData = null;
		if (actionDataArr.length >= 6) {
			object rI5 = actionDataArr[5];
			if(!(rI5 is Array)) rI5 = RuntimeServices.Coerce(rI5, typeof(Array));
			comsData = (Array) rI5;
		}
		
		// 20160724
		int origSkillID = skillID;
		// -1 unless a map spell is cast. When one is, it holds srcSP: below 1000 selects the first
		// side's action name and map offsets, 1000 or more selects the second side's.
		int mapSpellType = -1;
		// For the map, skill -1 stores a buff and -2 a debuff from the first two target values and
		// ends at once. Any other skill first waits out a pending buff check, records srcSP as
		// MapSpellType and waits MapSpellAttackTime before animating. SP is never applied for the
		// map.
		if (srcPos == 0) {
			if (act) {
				if (skillID == -1) {
					MapSpellBuffType = RuntimeServices.UnboxInt32 (destDataArr[0]);
					MapSpellBuffLevel = RuntimeServices.UnboxInt32 (destDataArr[1]);
					OnMapSpellBuffCheck = true;
					// The lock is cleared without any wait, so recording a buff takes no turn
					// time.
					_OnAction = false;
					srcSP = 0;
					yield break;
				} else if (skillID == -2) {
					MapSpellDebuffType = RuntimeServices.UnboxInt32 (destDataArr[0]);
					MapSpellDebuffLevel = RuntimeServices.UnboxInt32 (destDataArr[1]);
					OnMapSpellBuffCheck = true;
					_OnAction = false;
					srcSP = 0;
					yield break;
				} else {
					// await spell action issue
					if (OnMapSpellBuffCheck) {
						yield return new WaitForSeconds (MapSpellBuffTime);
						OnMapSpellBuffCheck = false;					
					}
					
					MapSpellType = srcSP;
					mapSpellType = MapSpellType;
					srcSP = 0;
					yield return new WaitForSeconds (MapSpellAttackTime);
				}
			} else srcSP = 0;
		}
		// 20160724
		if (act && OnMapSpellBuffCheck) {
			// A buff or debuff recorded by an earlier map action delays the next acted action
			// once, by MapSpellBuffTime.
			yield return new WaitForSeconds (MapSpellBuffTime);
			OnMapSpellBuffCheck = false;
		}
		
		GameObject srcObj = GetBattleCardObject (srcPos);
		// A card source that no longer exists, e.g. one destroyed by an escape, ends the action
		// and releases the lock.
		if (srcPos != 0 && act && srcObj == null) {
			_OnAction = false;
			yield break;
		}
		
		// Recorded here for ProcessExtraSkill, which reads it after its delay.
		OnPos = srcPos;
		
		Vector3 srcPosition = new Vector3 ();
		if (srcObj) srcPosition = srcObj.transform.position;

		// 20160724
		if (origSkillID == -2) skillID = ExtraSkillEscapeID;
		else if (origSkillID == -3) skillID = ExtraSkillChangeID;
		// Codes -2 and -3 are remapped to ExtraSkillEscapeID and ExtraSkillChangeID before the
		// lookup, while origSkillID keeps the raw code for the stun and extra-skill checks. A null
		// result leaves all names empty and all timings at the component defaults.
		SkillData skillData = _SkillManager.GetSkillData (skillID);
		string actName = string.Empty;
		string destActName = string.Empty;
		string bulletName = string.Empty;
		string srcEffectName = string.Empty;
		string destEffectName = string.Empty;
		string srcMapEffectName = string.Empty;
		string destMapEffectName = string.Empty;
		string mapEffectName = string.Empty;
		
		// Timing defaults come from the component. A skill value of zero or more replaces a
		// default, and a negative value keeps it.
		float srcActionDelayTime = SrcActionDelayTime;
		float srcActionLastTime = SrcActionLastTime;
		float srcEffectDelayTime = SrcEffectDelayTime;
		float srcEffectLastTime = SrcEffectLastTime;
		float mapEffectDelayTime = MapEffectDelayTime;
		float mapEffectLastTime = MapEffectLastTime;
		float srcMapEffectDelayTime = SrcMapEffectDelayTime;
		float srcMapEffectLastTime = SrcMapEffectLastTime;
		float destMapEffectDelayTime = DestMapEffectDelayTime;
		float destMapEffectLastTime = DestMapEffectLastTime;
		
		float bulletDelayTime = BulletDelayTime;
		float bulletLastTime = BulletLastTime;
		float destActionDelayTime = DestActionDelayTime;
		float destActionLastTime = DestActionLastTime;
		float destEffectDelayTime = DestEffectDelayTime;
		float destEffectLastTime = DestEffectLastTime;
		float destNumDelayTime = DestNumEffectDelayTime;
		float hpDelayTime = HPBarDelayTime;
		
		float turnActionTime = ActionStayTime;
		
		if (skillData) {
			// action
			actName = skillData.BaseData.SrcActionName;
			destActName = skillData.BaseData.DestActionName;
			bulletName = skillData.BaseData.BulletEffectName;
			srcEffectName = skillData.BaseData.SrcEffectName;
			destEffectName = skillData.BaseData.DestEffectName;
			mapEffectName = skillData.BaseData.MapEffectName;
			srcMapEffectName = skillData.BaseData.SrcMapEffectName;
			destMapEffectName = skillData.BaseData.DestMapEffectName;
			// 20150104 add src act group
			if (skillData.BaseData.SrcActionNameGroup.Length >= 2) {
				// A two-entry source action group picks the action by side: entry 0 for positions
				// 1 to 6 or a map spell below 1000, entry 1 otherwise.
				if (srcPos > 0) {
					if (srcPos < 7) {
						actName = skillData.BaseData.SrcActionNameGroup[0];
					} else {
						actName = skillData.BaseData.SrcActionNameGroup[1];
					}
				} else {
					// 20160724
					if (mapSpellType < 1000) {
						actName = skillData.BaseData.SrcActionNameGroup[0];
					} else {
						actName = skillData.BaseData.SrcActionNameGroup[1];
					}
				}
			}
			if (skillData.BaseData.SrcActionDelayTime >= 0) 	srcActionDelayTime = skillData.BaseData.SrcActionDelayTime;
			if (skillData.BaseData.DestActionDelayTime >= 0) 	destActionDelayTime = skillData.BaseData.DestActionDelayTime;
			if (skillData.BaseData.SrcActionLastTime >= 0) 		srcActionLastTime = skillData.BaseData.SrcActionLastTime;
			if (skillData.BaseData.DestActionLastTime >= 0) 	destActionLastTime = skillData.BaseData.DestActionLastTime;
			if (skillData.BaseData.SrcDelayTime >= 0) 			srcEffectDelayTime = skillData.BaseData.SrcDelayTime;
			if (skillData.BaseData.SrcLastTime >= 0) 			srcEffectLastTime = skillData.BaseData.SrcLastTime;
			if (skillData.BaseData.BulletDelayTime >= 0) 		bulletDelayTime = skillData.BaseData.BulletDelayTime;
			if (skillData.BaseData.BulletLastTime >= 0) 		bulletLastTime = skillData.BaseData.BulletLastTime;
			if (skillData.BaseData.DestDelayTime >= 0) 			destEffectDelayTime = skillData.BaseData.DestDelayTime;
			if (skillData.BaseData.DestLastTime >= 0) 			destEffectLastTime = skillData.BaseData.DestLastTime;
			if (skillData.BaseData.MapDelayTime >= 0) 			mapEffectDelayTime = skillData.BaseData.MapDelayTime;
			if (skillData.BaseData.MapLastTime >= 0) 			mapEffectLastTime = skillData.BaseData.MapLastTime;
			if (skillData.BaseData.NumEffectDelayTime >= 0) 	destNumDelayTime = skillData.BaseData.NumEffectDelayTime;
			if (skillData.BaseData.HPEffectDelayTime >= 0) 		hpDelayTime = skillData.BaseData.HPEffectDelayTime;

			if (skillData.BaseData.SrcMapEffectDelayTime >= 0) 			srcMapEffectDelayTime = skillData.BaseData.SrcMapEffectDelayTime;
			if (skillData.BaseData.SrcMapEffectLastTime >= 0) 			srcMapEffectLastTime = skillData.BaseData.SrcMapEffectLastTime;
			if (skillData.BaseData.DestMapEffectDelayTime >= 0) 			destMapEffectDelayTime = skillData.BaseData.DestMapEffectDelayTime;
			if (skillData.BaseData.DestMapEffectLastTime >= 0) 			destMapEffectLastTime = skillData.BaseData.DestMapEffectLastTime;
			
			// TurnActionTime sets how long an acted action holds the lock at its end.
			if (skillData.BaseData.TurnActionTime >= 0) 		turnActionTime = skillData.BaseData.TurnActionTime;
		}
		// Overwritten on every action, including with null.
		FinalCombineData = comsData;
		// 20150811 special skill
		if (CombineSkillDefaultSetID > -1 && !RuntimeServices.EqualityOperator (comsData, null)) {
			// With combine data present, the combine skill replaces the source action name,
			// replaces the target action name only when the base skill had one, and replaces any
			// timing it sets to zero or more. Bullet and effect names stay those of the base
			// skill.
			SkillData combSkill = _SkillManager.GetSkillData (CombineSkillDefaultSetID);
			if (combSkill) {
				// action
				actName = combSkill.BaseData.SrcActionName;
				if (destActName != string.Empty) destActName = combSkill.BaseData.DestActionName;
				// 20150104 add
				if (combSkill.BaseData.SrcActionNameGroup.Length >= 2) {
					if (srcPos > 0) {
						if (srcPos < 7) {
							actName = combSkill.BaseData.SrcActionNameGroup[0];
						} else {
							actName = combSkill.BaseData.SrcActionNameGroup[1];
						}
					} else {
						// 20160724
						if (mapSpellType < 1000) {
							actName = combSkill.BaseData.SrcActionNameGroup[0];
						} else {
							actName = combSkill.BaseData.SrcActionNameGroup[1];
						}
					}
				}

				if (combSkill.BaseData.SrcActionDelayTime >= 0) 	srcActionDelayTime = combSkill.BaseData.SrcActionDelayTime;
				if (combSkill.BaseData.DestActionDelayTime >= 0) 	destActionDelayTime = combSkill.BaseData.DestActionDelayTime;
				if (combSkill.BaseData.SrcActionLastTime >= 0) 		srcActionLastTime = combSkill.BaseData.SrcActionLastTime;
				if (combSkill.BaseData.DestActionLastTime >= 0) 	destActionLastTime = combSkill.BaseData.DestActionLastTime;
				if (combSkill.BaseData.SrcDelayTime >= 0) 			srcEffectDelayTime = combSkill.BaseData.SrcDelayTime;
				if (combSkill.BaseData.SrcLastTime >= 0) 			srcEffectLastTime = combSkill.BaseData.SrcLastTime;
				if (combSkill.BaseData.BulletDelayTime >= 0) 		bulletDelayTime = combSkill.BaseData.BulletDelayTime;
				if (combSkill.BaseData.BulletLastTime >= 0) 		bulletLastTime = combSkill.BaseData.BulletLastTime;
				if (combSkill.BaseData.DestDelayTime >= 0) 			destEffectDelayTime = combSkill.BaseData.DestDelayTime;
				if (combSkill.BaseData.DestLastTime >= 0) 			destEffectLastTime = combSkill.BaseData.DestLastTime;
				if (combSkill.BaseData.MapDelayTime >= 0) 			mapEffectDelayTime = combSkill.BaseData.MapDelayTime;
				if (combSkill.BaseData.MapLastTime >= 0) 			mapEffectLastTime = combSkill.BaseData.MapLastTime;
				if (combSkill.BaseData.NumEffectDelayTime >= 0) 	destNumDelayTime = combSkill.BaseData.NumEffectDelayTime;
				if (combSkill.BaseData.HPEffectDelayTime >= 0) 		hpDelayTime = combSkill.BaseData.HPEffectDelayTime;

				if (combSkill.BaseData.SrcMapEffectDelayTime >= 0) 			srcMapEffectDelayTime = combSkill.BaseData.SrcMapEffectDelayTime;
				if (combSkill.BaseData.SrcMapEffectLastTime >= 0) 			srcMapEffectLastTime = combSkill.BaseData.SrcMapEffectLastTime;
				if (combSkill.BaseData.DestMapEffectDelayTime >= 0) 			destMapEffectDelayTime = combSkill.BaseData.DestMapEffectDelayTime;
				if (combSkill.BaseData.DestMapEffectLastTime >= 0) 			destMapEffectLastTime = combSkill.BaseData.DestMapEffectLastTime;
				
				if (combSkill.BaseData.TurnActionTime >= 0) 		turnActionTime = combSkill.BaseData.TurnActionTime;
			}
		}
		
		int i = 0;
		GameObject firstDestEnemyObj = null;
		// Everything in this block changes card state and runs only for acted actions.
		if (act) {
			// 20150127 chk limit
			if (Hint > 10) Hint = 10;
			// auto remove bugfix
			infiniteFactor = InfiniteFactor;
			// WaitEffectNum -1 marks a front-action skill; the end wait below then loops until the
			// value changes to zero or more, and again until it is back at zero.
			WaitEffectNum = 0;
			if (skillData && CheckSkillShow (skillID, skillData)) {
				infiniteFactor = -1; // smart add
				WaitEffectNum = -1;
			}
			
			// Code -1 from a card source is a stun: the default stun action plays, and the source
			// action and the turn hold both last StunLastTime. This is applied after any combine
			// override.
			if (origSkillID == -1) {
				actName = DefaultStunActionName;
				turnActionTime = StunLastTime;
				srcActionLastTime = StunLastTime;
			}
			
			// Started for every acted action, but it only acts on codes -2 and -3.
			StartCoroutine (ProcessExtraSkill (srcObj, origSkillID, newData));
			
			int srcCardShowID = -1;
			// 20160724
			FinalCast = false;
			// FinalCast is cleared before the source action plays, so the final cast branch below
			// runs only when it is set during ShowObjectAction, StartFrontShow or SetSP. ProcTurn
			// starts no actions while it is set.
			FinalClassID = -1;
			FinalCastSkillData = null;
			// For moving skills, the first target on the other side of the field becomes the bound
			// object for the source action and effect. E.g. source 2 with targets 3 and then 8
			// picks 8, since 3 is on the source's own side.
			if (skillData != null && skillData.BaseData.SrcMoveType > 0) {
				// 20150815 chk class for after used escape card and auto class issue
				for (i = 0; i < destNum; i++) {
					Array chkDestEffectArr = destDataArr[i] as Array;
					if (RuntimeServices.EqualityOperator (chkDestEffectArr, null)) {
						continue;
					}
					int chkDestPos = RuntimeServices.UnboxInt32 (chkDestEffectArr[0]);
					if ((chkDestPos > 6) == (srcPos > 6)) {
						continue;
					}
					firstDestEnemyObj = GetBattleCardObject (chkDestPos);
					break;
				}
			}

			if (srcObj) {
				// Source timings are scaled by DelayFactor, and ft -1 keeps the source out of the
				// lower variant.
				srcCardShowID = ShowObjectAction (srcObj, actName, srcActionDelayTime * DelayFactor, srcActionLastTime * DelayFactor, true, -1f, firstDestEnemyObj, comsData);
				BattleCardControl control = srcObj.GetComponent(typeof(BattleCardControl)) as BattleCardControl;
				
				// The front show opens only for front-action skills, and only when an audio
				// manager is assigned.
				if (AudioMgr && WaitEffectNum == -1) StartFrontShow (control, srcCardShowID);
				// SP is set from the action's srcSP, which is forced to zero for map sources.
				StartCoroutine (control.SetSP (srcSP, 0));
				// 20160724
				if (FinalCast) {
					// The final cast records the source's class, skill, show ID and full-show
					// texture, plays voice 9 through AudioMgr, and holds for FinalCastTime before
					// the effects start; AudioMgr must be set on this path.
					control.ProcessPowerValue (true, _TurnNum);
					FinalClassID = control.CardClass;
					FinalCastSkillData = skillData;
					FinalCastShowID = srcCardShowID;
					FinalCastShowTex = (Texture2D) control.CardAnimationControl.FullShowObject.GetComponent <Renderer>().material.mainTexture;
					AudioMgr.CastShowCardVoice (srcCardShowID, 9);
					yield return new WaitForSeconds (FinalCastTime);
				}
			}
			// 20160724
			FinalCast = false;
			// The flag and the skill are cleared after the hold, while the class, show ID and
			// texture keep their values until the next final cast.
			FinalCastSkillData = null;
		}

		// Each effect runs in its own coroutine with its own delay; act and infiniteFactor are
		// passed through to each.
		StartCoroutine (_EffectManager.AddTypeEffect (srcEffectName, "SrcEffect", srcPosition, srcEffectDelayTime * DelayFactor, srcEffectLastTime * DelayFactor, infiniteFactor, srcDown, act, firstDestEnemyObj));
		
		StartCoroutine (_EffectManager.AddTypeEffect (mapEffectName, "MapEffect", MapEffectPosition, mapEffectDelayTime * DelayFactor, mapEffectLastTime * DelayFactor, infiniteFactor, srcDown, act, null));
		
// 20160724 add more map spell sort effect		
		Vector3 srcMapPosition = MapEffectPosition;
		// The source-side map effect gets DownMapEffectAddPosition and the target-side one
		// UpMapEffectAddPosition when the source is on the first side or a map spell is below
		// 1000, and the reverse otherwise. A map source with no spell keeps both at
		// MapEffectPosition.
		Vector3 destMapPosition = MapEffectPosition;
		if (srcPos > 0) {
			if (srcPos < 7) {
				srcMapPosition += DownMapEffectAddPosition;
				destMapPosition += UpMapEffectAddPosition;
			} else {
				destMapPosition += DownMapEffectAddPosition;
				srcMapPosition += UpMapEffectAddPosition;
			}
		} else {
			if (mapSpellType > -1) {
				if (mapSpellType < 1000) {
					srcMapPosition += DownMapEffectAddPosition;
					destMapPosition += UpMapEffectAddPosition;
				} else {
					destMapPosition += DownMapEffectAddPosition;
					srcMapPosition += UpMapEffectAddPosition;
				}
			}
		}
		
		StartCoroutine (_EffectManager.AddTypeEffect (srcMapEffectName, "MapEffect", srcMapPosition, srcMapEffectDelayTime * DelayFactor, srcMapEffectLastTime * DelayFactor, infiniteFactor, srcDown, act, null));
		StartCoroutine (_EffectManager.AddTypeEffect (destMapEffectName, "MapEffect", destMapPosition, destMapEffectDelayTime * DelayFactor, destMapEffectLastTime * DelayFactor, infiniteFactor, srcDown, act, null));
		
		// show all dest object
		for (i = 0; i < destNum; i++) {
			// await one frame
			yield return null;
			
			// A target entry is [position, effect ID, param1, param2, extra show skill, ft, bonus
			// score], and the last three are optional. One frame passes before each target, so the
			// targets start staggered.
			Array destEffectArr = destDataArr[i] as Array;
			if (RuntimeServices.EqualityOperator (destEffectArr, null)) {
				continue;
			}
			
			int destPos = RuntimeServices.UnboxInt32 (destEffectArr[0]);
			int destEffectID = RuntimeServices.UnboxInt32 (destEffectArr[1]);
			// Map spells always pass effect ID 0 to AddHP.
			if (srcPos == 0) destEffectID = 0;
			int destEffectParam1 = RuntimeServices.UnboxInt32 (destEffectArr[2]);
			int destEffectParam2 = RuntimeServices.UnboxInt32 (destEffectArr[3]);
			int addScore = 0;
			int exShowID = -1;
			if (destEffectArr.length >= 5) exShowID = RuntimeServices.UnboxInt32 (destEffectArr[4]);
			float exFT = -1;
			if (destEffectArr.length >= 6) exFT = RuntimeServices.UnboxSingle (destEffectArr[5]);
			// 20151213 add bonus info
			if (act && destEffectArr.length >= 7) addScore = RuntimeServices.UnboxInt32 (destEffectArr[6]);
			
			// 20150425 fix param1
			if (destEffectParam1 > 0) exFT = -1;

			// A positive param1 has already forced exFT to -1, so only targets with a param1 of
			// zero or less can get the lower action variant. In acted mode a target that does not
			// exist is skipped.
			GameObject destObj = GetBattleCardObject (destPos);
			if (act && destObj == null) {
				continue;
			}
			
			// 20150104 add
			string doBulletName = bulletName;
			string doDestActName = destActName;
			string doDestEffectName = destEffectName;
			bool doShow= true;
			bool onEx = false;
			
			// The base skill's two-entry target action group picks the hit action by the target's
			// side.
			if (skillData && skillData.BaseData.DestActionNameGroup.Length >= 2) {
				if (destPos < 7) {
					doDestActName = skillData.BaseData.DestActionNameGroup[0];
				} else {
					doDestActName = skillData.BaseData.DestActionNameGroup[1];
				}
			}
			
			// An extra show skill replaces the bullet, target action and target effect names, plus
			// any timing it sets; the changed timing locals carry over to later targets of the
			// same action. An unknown extra skill hides the bullet, action and effect for this
			// target, while its number effect and HP change still apply.
			if (exShowID > -1) {
				SkillData exSkillData = _SkillManager.GetSkillData (exShowID);
				if (exSkillData) {
					doBulletName = exSkillData.BaseData.BulletEffectName;
					doDestActName = exSkillData.BaseData.DestActionName;
					doDestEffectName = exSkillData.BaseData.DestEffectName;
					if (exSkillData.BaseData.NumEffectDelayTime >= 0) 	destNumDelayTime = exSkillData.BaseData.NumEffectDelayTime;
					if (exSkillData.BaseData.HPEffectDelayTime >= 0) 		hpDelayTime = exSkillData.BaseData.HPEffectDelayTime;
					if (exSkillData.BaseData.DestDelayTime >= 0) 			destEffectDelayTime = exSkillData.BaseData.DestDelayTime;
					if (exSkillData.BaseData.DestLastTime >= 0) 			destEffectLastTime = exSkillData.BaseData.DestLastTime;
					if (exSkillData.BaseData.BulletDelayTime >= 0) 		bulletDelayTime = exSkillData.BaseData.BulletDelayTime;
					if (exSkillData.BaseData.BulletLastTime >= 0) 		bulletLastTime = exSkillData.BaseData.BulletLastTime;
					if (exSkillData.BaseData.DestActionDelayTime >= 0) 	destActionDelayTime = exSkillData.BaseData.DestActionDelayTime;
					if (exSkillData.BaseData.DestActionLastTime >= 0) 	destActionLastTime = exSkillData.BaseData.DestActionLastTime;
					
					if (exSkillData.BaseData.DestActionNameGroup.Length >= 2) {
						if (destPos < 7) {
							doDestActName = exSkillData.BaseData.DestActionNameGroup[0];
						} else {
							doDestActName = exSkillData.BaseData.DestActionNameGroup[1];
						}
					}
					onEx = true;
				} else doShow = false;
			}

			if (doShow) {
				StartCoroutine (ShowBulletAction (doBulletName, srcPos, destPos, 0, bulletDelayTime * DelayFactor, bulletLastTime * DelayFactor, act));
				// Without a target action name the default hit plays, unless an extra show skill
				// was used, in which case no target action plays.
				if (act) {
					// 20150129 add try for all dest not to be move when it's source is destroyed ..
					if (doDestActName == string.Empty && !onEx) 
						ShowObjectAction (destObj, DefaultHitActionName, destActionDelayTime * DelayFactor, destActionLastTime * DelayFactor, false, exFT, null, null);
					else if (doDestActName != string.Empty) {
						ShowObjectAction (destObj, doDestActName, destActionDelayTime * DelayFactor, destActionLastTime * DelayFactor, false, exFT, null, null);
					}
				}
				GameObject bindDestObj = null;
				// The target effect is bound to the target only when a card targets itself.
				if (srcPos == destPos) bindDestObj = destObj;
				StartCoroutine (_EffectManager.AddTypeEffect (doDestEffectName, "DestEffect", destObj.transform.position, destEffectDelayTime * DelayFactor, destEffectLastTime * DelayFactor, infiniteFactor, srcDown, act, bindDestObj));
			}
			
			if (act) {
				// The number effect uses the component's DestNumEffectLastTime, never a skill
				// value, and AddHP receives param1 together with the bonus score.
				StartCoroutine (_EffectManager.CreateNumberEffect (destEffectParam1, destEffectParam2, destObj.transform.position, destNumDelayTime * DelayFactor, DestNumEffectLastTime * DelayFactor, infiniteFactor));
				BattleCardControl destControl = destObj.GetComponent(typeof(BattleCardControl)) as BattleCardControl;
				StartCoroutine (destControl.AddHP (destEffectParam1, hpDelayTime * DelayFactor, destEffectID, addScore));
			}
		}
		
		// Dry-pass runs stop here and never touch the lock.
		if (!act) yield break;
		
		// wait action's end
		float stayTime = turnActionTime;
		// End wait: a positive infiniteFactor holds turnActionTime (at least 0.1 s) times
		// DelayFactor, e.g. 2 s at factor 1. A negative one waits until WaitEffectNum leaves -1
		// and then reaches zero, and then holds half the stay time. Zero holds nothing.
		if (infiniteFactor > 0) {
			if (stayTime < 0.1f) stayTime = 0.1f;
			yield return new WaitForSeconds (stayTime * DelayFactor);
		} else if (infiniteFactor < 0) {
			// 20150527 chk effect number
			while (WaitEffectNum < 0) {
				yield return null;
			}
			while (WaitEffectNum > 0) {
				yield return null;
			}
			yield return new WaitForSeconds (stayTime * DelayFactor * 0.5f);
		}
		_OnAction = false;
	}
	
	/// <summary>
	/// Runs only in state 1 with a turn queue. It keeps starting ProcAction while the lock is free,
	/// so actions that finish without yielding are chained within the same call. It stops once an
	/// action holds the lock, the battle leaves state 1, or a final cast is running.
	/// </summary>
	public virtual void ProcTurn () {
		if (RuntimeServices.EqualityOperator (_TurnDataQueue, null) || _BattleStat != 1) return;
		while (!_OnAction && _BattleStat == 1 && !FinalCast) StartCoroutine (ProcAction ());
	}
	
	/// <summary>
	/// Replaces the turn queue with one fixed turn of nine actions in the [item 0, source, skill,
	/// targets] layout, and clears the lock. The first action object is queued four times by
	/// reference.
	/// </summary>
	public virtual void PrepareData () {
		Array actionDataArr1 = new Array ();
		// specialArr
		// [11, 0, 0, 1]
		Array sDataArr1 = new Array ();
		sDataArr1.push (11);
		sDataArr1.push (0);
		sDataArr1.push (0);
		sDataArr1.push (1);
		// [12, 0, 20, 0]
		Array sDataArr2 = new Array ();
		sDataArr2.push (12);
		sDataArr2.push (0);
		sDataArr2.push (20);
		sDataArr2.push (0);
		// [10, 0, -51, 0]
		Array sDataArr3 = new Array ();
		sDataArr3.push (10);
		sDataArr3.push (0);
		sDataArr3.push (-51);
		sDataArr3.push (0);
		// [sDataArr1, sDataArr2, sDataArr3]
		Array psDataArr1 = new Array ();
		psDataArr1.push (sDataArr1);
		psDataArr1.push (sDataArr2);
		psDataArr1.push (sDataArr3);
		// [null, 1, 0, pSDataArr1]
		Array actDataArr1 = new Array ();
		actDataArr1.push (null);
		actDataArr1.push (1);
		actDataArr1.push (0);
		actDataArr1.push (psDataArr1);
		
		actionDataArr1.push (actDataArr1);
		actionDataArr1.push (actDataArr1);
		actionDataArr1.push (actDataArr1);
		actionDataArr1.push (actDataArr1);
		
		actionDataArr1.push (new Array (new object[] {null, 2, 1, new Array (new object[] {new Array (new object[] {7, 0, 0, 1}), new Array (new object[] {8, 0, -30, 0}), new Array (new object[] {9, 0, -51, 0})}) }));
		
		actionDataArr1.push (new Array (new object[] {null, 7, 2, new Array (new object[] {new Array (new object[] {7, 0, 20, 0}), new Array (new object[] {8, 0, 20, 0}), new Array (new object[] {9, 0, 20, 0})}) }));
		actionDataArr1.push (new Array (new object[] {null, 2, 1, new Array (new object[] {new Array (new object[] {7, 0, -80, 0}), new Array (new object[] {8, 0, -40, 0}), new Array (new object[] {9, 0, -100, 0})}) }));
		
		actionDataArr1.push (new Array (new object[] {null, 7, 2, new Array (new object[] {new Array (new object[] {7, 0, 20, 0}), new Array (new object[] {8, 0, 20, 0}), new Array (new object[] {9, 0, 40, 0})}) }));
		
		actionDataArr1.push (new Array (new object[] {null, 7, 2, new Array (new object[] {new Array (new object[] {7, 0, 20, 0}), new Array (new object[] {8, 0, 20, 0}), new Array (new object[] {9, 0, 20, 0})}) }));
		
		_TurnDataQueue = new Array ();
		
		_TurnDataQueue.push (actionDataArr1);
		
		_OnAction = false;
	}
	
	public virtual void SetPause (bool pause) {
		_OnPause = pause;
	}
	
	public virtual bool GetPause () {
		return _OnPause;
	}

	/// <summary>
	/// Starts a battle with no completion callback.
	/// </summary>
	public virtual void StartBattle () {
		StartCoroutine (StartBattle (null));
	}
	
	/// <summary>
	/// Clears the card dictionary and battle objects, prepares cards and turns, runs the dry pass
	/// and waits one frame. It then enters state 1 with scores, hint, final cast, help and map
	/// spell state reset. It ends paused, and DoUpdate skips while paused, so turns begin only
	/// after SetPause(false) and once WaitBattleStartTime times DelayFactor has passed since
	/// _BattleStartTime, a span that includes paused time.
	/// </summary>
	public virtual IEnumerator StartBattle (BaseComplexFunctionV3 func) {
		BackFunc = func;
		CardPosDict.Clear ();
		ClearAllBattleObj ();
		
		PrepareBattleObject ();
		PrepareAllEffect ();
		
		yield return null;
		
		_BattleStartTime = Time.time;
		_BattleTime = 0;
		_BattleStat = 1;
		// BonusScore is zeroed after PrepareBattleObject may have seeded it from the result data;
		// BonusScoreOnStart keeps the seeded value.
		BonusScore = 0;
		Hint = -1;
		FinalCast = false;
		_OnHelp = false;
		
		MapSpellType = -1;
		MapSpellBuffType = -1;
		MapSpellBuffLevel = 0;
		MapSpellDebuffType = -1;
		MapSpellDebuffLevel = 0;
		OnMapSpellBuffCheck = false;

		SetPause (true);
	}
	
	/// <summary>
	/// With a null control it hides the overlay and stops its animation. Otherwise it dresses
	/// FrontShowObject and its named children with the card's pictures, shows it, and records the
	/// start time for UpdateFrontShow. The pictures come from CardManager by show ID, while the
	/// area, class and frame textures come from the battle card's control.
	/// </summary>
	public virtual void StartFrontShow (BattleCardControl control, int showID) {
		if (FrontShowObject == null) return;
		if (control == null) {
			FrontShowObject.GetComponent <Renderer>().enabled = false;
			if (FrontShowAnim) FrontShowAnim.SetBool ("Play", false);
			return;
		}
		
		GameObject cCard = _CardManager.GetCardObject (showID);
		CardData cData = cCard.GetComponent (typeof(CardData)) as CardData;
		Texture2D cTex = null;
		// 20170110 plus
		if (cCard.GetComponent <Renderer>()) cTex = (Texture2D) cCard.GetComponent <Renderer>().material.mainTexture;
		Texture2D subTex = null;
		Texture2D headTex = null;
		Vector2 cSize = new Vector2 (0, 0);
		Vector2 tSize = new Vector2 (0, 0);
		Vector2 zeroPos = new Vector2 (0, 0);
		if (cData) {
			// Only the first entry of each size and zero-point array is used, and only when the
			// card has CardData.
			if (cData.CardFrontSizeArr.Length > 0) tSize = (Vector2) cData.CardFrontSizeArr[0];
			if (cData.CardFrontZeroPosArr.Length > 0) zeroPos = (Vector2) cData.CardFrontZeroPosArr[0];
			if (_CardManager.DefaultCardSizeArr.Length > 0) cSize = (Vector2) _CardManager.DefaultCardSizeArr[0];
		}
		
		// With three or more picture names, picture 0 replaces the renderer texture, and pictures
		// 1 and 2 supply the sub and head textures.
		if (cData.CardPicNameArr.Length >= 3) {
			cTex = cData.GetCardPicArr (0);
			subTex = cData.GetCardPicArr (1);
			headTex = cData.GetCardPicArr (2);
		}
		
		Texture2D cardEffectTex = null;
		Texture2D cardEffectFrontTex = null;
		if (cData.CardEffectPicNameArr.Length >= 2) {
			cardEffectTex = cData.GetCardEffectPicArr (0);
			cardEffectFrontTex = cData.GetCardEffectPicArr (1);
		}
		
		Texture2D cardFrontTex = null;
		Texture2D cardFrontFrontTex = null;
		if (cData.CardFrontPicNameArr.Length >= 2) {
			cardFrontTex = cData.GetCardFrontPicArr (0);
			cardFrontFrontTex = cData.GetCardFrontPicArr (1);
		}

		FrontShowObject.GetComponent <Renderer>().material.mainTexture = cTex;
		Vector2 countScale = new Vector2 (1, 1);
		Vector3 oSize = new Vector3 (0, 0, 1);
		Vector2 oOffset = new Vector2 (0, 0);
		// Texture scale is the default card size divided by the card's own size on each axis, e.g.
		// 200 over 400 gives 0.5. The offset is the negated zero point divided by the default
		// size, e.g. 50 over 200 gives -0.25. Zero sizes leave a scale of 1 and an offset of 0.
		if (FrontShowObject) {
			oSize = (Vector3) cSize;
			countScale = new Vector2 (1, 1);
			if (tSize.x > 0 && oSize.x > 0) countScale.x = oSize.x / tSize.x;
			if (tSize.y > 0 && oSize.y > 0) countScale.y = oSize.y / tSize.y;
			FrontShowObject.GetComponent <Renderer>().material.SetTextureScale ("_MainTex", countScale);
			if (zeroPos.x != 0 && oSize.x > 0) oOffset.x = -zeroPos.x / oSize.x;
			if (zeroPos.y != 0 && oSize.y > 0) oOffset.y = -zeroPos.y / oSize.y;
			FrontShowObject.GetComponent <Renderer>().material.SetTextureOffset ("_MainTex", oOffset);
		}
		
		Texture2D ctex = _CardInfoManager.GetAreaPic (control.CardArea, 0);
		Texture2D claTex = _CardInfoManager.GetClassPic (control.CardClass);
		Texture2D frameTex = _CardInfoManager.GetFramePic (control.CardStar, 0, false);
		Texture2D frameFrontTex = _CardInfoManager.GetFramePic (control.CardStar, 0, true);

		// Each named child is optional and is skipped when absent.
		Transform sub = FrontShowObject.transform.Find ("Sub");
		if (sub != null) {
			sub.gameObject.GetComponent <Renderer>().material.mainTexture = subTex;
			Transform effect = sub.Find("Effect");
			if (effect != null) {
				if (cardEffectFrontTex) {
					effect.gameObject.SetActive (true);
					effect.gameObject.GetComponent <Renderer>().material.mainTexture = cardEffectFrontTex;
				} else {
					effect.gameObject.SetActive (false);
					effect.gameObject.GetComponent <Renderer>().material.mainTexture = null;
				}
			}
		}
		
		Transform head = FrontShowObject.transform.Find ("Head");
		if (head != null) head.gameObject.GetComponent <Renderer>().material.mainTexture = headTex;
		
		Transform back = FrontShowObject.transform.Find ("Back");
		if (back != null) back.gameObject.GetComponent <Renderer>().material.mainTexture = ctex;
		
		Transform frame = FrontShowObject.transform.Find ("Frame");
		if (frame != null) frame.gameObject.GetComponent <Renderer>().material.mainTexture = frameTex;

		Transform ffrontframe = FrontShowObject.transform.Find ("Front Frame");
		if (ffrontframe != null) ffrontframe.gameObject.GetComponent <Renderer>().material.mainTexture = frameFrontTex;
		
		Transform clattr = FrontShowObject.transform.Find ("Class");
		if (clattr != null) clattr.gameObject.GetComponent <Renderer>().material.mainTexture = claTex;

		Transform effectF = FrontShowObject.transform.Find ("Effect");
		if (effectF != null) {
			if (cardEffectTex) {
				effectF.gameObject.SetActive (true);
				effectF.gameObject.GetComponent <Renderer>().material.mainTexture = cardEffectTex;
			} else effectF.gameObject.SetActive (false);
		}
		
		Transform front = FrontShowObject.transform.Find ("Front");
		if (front != null) {
			if (cardEffectTex) {
				front.gameObject.SetActive (true);
				front.gameObject.GetComponent <Renderer>().material.mainTexture = cardFrontTex;
			} else front.gameObject.SetActive (false);
		}
		
		// start show
		FrontShowObject.GetComponent <Renderer>().enabled = true;
		if (FrontShowAnim) FrontShowAnim.SetBool ("Play", true);
		FrontShowStartTime = Time.time;
	}
	
	/// <summary>
	/// Hides the front show once FrontShowTime has passed since it opened, 1.2 s by default. Since
	/// DoUpdate runs on 0.2 s ticks, the overlay can stay up to one tick longer. It only acts in
	/// state 1.
	/// </summary>
	public virtual void UpdateFrontShow () {
		if (_BattleStat != 1 || FrontShowObject == null || !FrontShowObject.GetComponent <Renderer>().enabled) return;
		float elapseTime = Time.time - FrontShowStartTime;
		if (elapseTime > FrontShowTime) StartFrontShow (null, -1);
	}
	
	// Use this for initialization
	public virtual void Start () {
		// Starts the 0.2 s tick that drives DoUpdate, applies MapAddPosition to MapSetObj once,
		// disables the template card and records the front show's scale; OnPos starts at 1.
		StartCoroutine (TimeUpdate (0.2f));
		
		if (MapSetObj) MapSetObj.transform.localPosition = MapSetObj.transform.localPosition + MapAddPosition;

		// get base battle card
		if (!_BaseBattleCard) _BaseBattleCard = GameObject.Find (CardDefaultObjectName);
		// disable it
		_BaseBattleCard.SetActive (false);
		
		if (FrontShowObject) 
			FrontShowSize = new Vector2 (FrontShowObject.transform.localScale.x, FrontShowObject.transform.localScale.y);
		
		OnPos = 1;
	}
	
	/// <summary>
	/// Calls DoUpdate every tick seconds for as long as the coroutine lives; WaitForSeconds counts
	/// scaled time.
	/// </summary>
	public virtual IEnumerator TimeUpdate (float tick) {
		while (true) {
			yield return new WaitForSeconds(tick);
			DoUpdate ();
		}
	}
	
	/// <summary>
	/// Skips while no battle has started, while paused, and while in help mode.
	/// </summary>
	public virtual void DoUpdate () {
		if (_BattleStat == 0 || _OnPause || _OnHelp) return;
		
		UpdateFrontShow ();
		
		_BattleTime = Time.time - _BattleStartTime;
		if (_BattleTime > WaitBattleStartTime * DelayFactor) ProcTurn ();
	}
	
	/// <summary>
	/// Scales orgin by factors taken from pos. For each axis whose ScaleK component has a magnitude
	/// of 0.00001 or more, fk = 1 - k * pos on that axis, clamped to 0.01..100, multiplies all
	/// three components. On the y axis, a pos.y at or below zero uses the unclamped ky = 1 - 0.2 *
	/// k * pos.y instead. With the default k of 0.0005, y 1000 gives fk 0.5 and halves the size,
	/// while y -1000 gives ky 1.1.
	/// </summary>
	public virtual Vector3 CountScale (Vector3 pos, Vector3 orgin) {
		Vector3 newSize = orgin;
		float fk = 1.0f;
		float ky = 1.0f;
		
		if (Mathf.Abs (ScaleK.x) >= 0.000010f) {
			fk = 1.0f - ScaleK.x * pos.x;
			ky = 1.0f - ScaleK.x * pos.x * 0.2f;
			if (fk > 100) fk = 100;
			if (fk < 0.01f) fk = 0.01f;
			
			newSize.x = fk * newSize.x;
			newSize.y = fk * newSize.y;
			newSize.z = fk * newSize.z;
		}
		if (Mathf.Abs (ScaleK.y) >= 0.000010f) {
			fk = 1.0f - ScaleK.y * pos.y;
			ky = 1.0f - ScaleK.y * pos.y * 0.2f;
			if (fk > 100) fk = 100;
			if (fk < 0.01f) fk = 0.01f;
			
			if (pos.y > 0.0) {
				newSize.x = fk * newSize.x;
				newSize.y = fk * newSize.y;
				newSize.z = fk * newSize.z;
			} else {
				newSize.x = ky * newSize.x;
				newSize.y = ky * newSize.y;
				newSize.z = ky * newSize.z;
			}
		}
		
		if (Mathf.Abs (ScaleK.z) >= 0.000010f) {
			fk = 1.0f - ScaleK.z * pos.z;
			ky = 1.0f - ScaleK.z * pos.z * 0.2f;
			if (fk > 100) fk = 100;
			if (fk < 0.01f) fk = 0.01f;
			
			newSize.x = fk * newSize.x;
			newSize.y = fk * newSize.y;
			newSize.z = fk * newSize.z;
		}
		
		return newSize;
	}
}
