/*
 * Runs a scripted story as a queue of actions on a MonoBehaviour, driven by a 0.1 s coroutine
 * instead of Update. StartStory looks up the base object, player sprite and settings and sets the
 * state to 0. SetStory then loads the result array, action queue and change array and sets the
 * state to 1. After StartDelayTime, each tick calls ProcAction, which pops an action and
 * dispatches on its type to a Check method. That method's bool becomes _OnAction, where true keeps
 * the action running. When the queue is empty, ProResult turns the result code into a final state.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


[Serializable]
public class StoryCore
	: MonoBehaviour {

	public bool UseFullStoryMode = true;
	public float StartDelayTime = 0.1f;

	public GameObject BackMapObject;

	public UnityScript.Lang.Array WayPointQueue = new UnityScript.Lang.Array();
	/// <summary>
	/// Actor position in map units; movement changes this value and scrolls the texture rather than
	/// moving a transform.
	/// </summary>
	public Vector2 ActorPoint = new Vector2(500, 500);
	/// <summary>
	/// (0,0) means no current waypoint, so CheckMoveWayPoint pops the next one.
	/// </summary>
	public Vector2 NowTargetPoint;
	private GameObject _PlayerObject;
	private OTAnimatingSprite _PlayerAnim;
	private int _WalkDirection = -1;
	public Vector2 Speed = new Vector2(100, 100);

	public UnityScript.Lang.Array TalkContentQueue = new UnityScript.Lang.Array();
	public int TalkHeadPicID = 0;
	public int TalkStrID = 0;

	public UnityScript.Lang.Array ItemContentQueue = new UnityScript.Lang.Array();
	public int ItemValue = -1;
	public string ItemType = string.Empty;
	public int ItemParam = -1;

	public UnityScript.Lang.Array KeyContentQueue = new UnityScript.Lang.Array();
	public int KeyValue = 0;
	public string KeyType = string.Empty;
	public int KeyContent = 0;

	public int FinishBattleNum;
	public bool WaitForBattle;
	/// <summary>
	/// Seconds a later battle waits for a key press before it starts on its own.
	/// </summary>
	public float WaitBattleTime = 3f;
	public float StartWaitBattleTime;
	/// <summary>
	/// Stays true after a battle is started, which makes the next battle action wait first (see
	/// CheckBattle).
	/// </summary>
	public bool OnBattleCheckWait;

	public int StoryNum = 0;
	public int ChapterNum = 0;
	public int NowMapID = 0;
	public int NowNodeID = 0;
	public int NowTurnNum = 0;
	public int MaxTurnNum = 0;

	[System.NonSerialized]
	public Func<UnityScript.Lang.Array, bool> OnPauseFunc;
	/// <summary>
	/// When set, its return value decides whether a talk action continues after each line.
	/// </summary>
	[System.NonSerialized]
	public Func<UnityScript.Lang.Array, bool> OnTalkFunc;

	public @base GameBaseClass;

	public string BaseObjectName = "base";
	public string PlayerObjectName = "player";
	public string PlayerWalkActionBaseName = "walk";

	private bool _OnStory;
	/// <summary>
	/// True while the current action is still running; ProcAction pops a new action only when this
	/// is false.
	/// </summary>
	private bool _OnAction;
	private bool _OnWait;
	private bool _OnPause;
	/// <summary>
	/// -1 idle or quit, 0 prepared by StartStory, 1 running, 2 result 0, 3 results 1 to 3.
	/// </summary>
	private int _StoryStat = -1;
	private float _StoryStartTime;
	private float _StoryTime;
	/// <summary>
	/// Measured seconds between coroutine ticks, used to scale walking speed.
	/// </summary>
	private float _TickDelta;

	private UnityScript.Lang.Array _ChangeArr;
	private UnityScript.Lang.Array _ResultArr;
	private UnityScript.Lang.Array _ActionQueue;
	private int _ActionType = -1;
	private int _ActionSubType;
	private UnityScript.Lang.Array _ActionData;

	private int _EndType;
	private UnityScript.Lang.Array _EndQueue;

	public int TargetID = -1;
	public int TargetMapID = -1;
	public Vector2 TargetPoint = new Vector2(-1, -1);
	public int TargetActionType = -1;
	public int TargetActorID = -1;
	public UnityScript.Lang.Array TargetData;

	public StoryMapSet StoryMapSetting;
	public StoryTalkSet StoryTalkSetting;

	public string SettingObjectName = "StoryInfo";

	public int StoryResult = -1;
	public int StarResult = 0;

	public GameObject StorySceneObject;

	public virtual void SetSceneActive(bool active) {
		if(StorySceneObject) StorySceneObject.SetActive(active);
	}

	public virtual UnityScript.Lang.Array GetChange() {
		return _ChangeArr;
	}

	public virtual int GetStat() {
		return _StoryStat;
	}

	public virtual int GetActionType() {
		return _ActionType;
	}

	public virtual void Quit(int qType) {
		_StoryStat = -1;
		if( GameBaseClass != null)
			GameBaseClass.ShowStart( false );
	}

	/// <summary>
	/// A result above 3 matches no branch, so _StoryStat keeps its value, but _OnStory is false and
	/// ProcAction stops anyway.
	/// </summary>
	public virtual void ProResult() {
		_OnAction = false;
		_OnPause = false;
		_OnWait = false;
		_OnStory = false;

		int nResult = (int)_ResultArr[0];
		StoryResult = nResult;

		if(nResult < 0) {
			Quit(-1);
		} else if(nResult == 0) {
			_StoryStat = 2;
			GameBaseClass.ShowStart( false );
		} else if(nResult == 1) {
			_StoryStat = 3;
			Debug.Log("Loss Result");
			GameBaseClass.ShowStart( false );
		} else if(nResult == 2) {
			_StoryStat = 3;
			Debug.Log("Common Result");
			GameBaseClass.ShowStart( false );
		} else if(nResult == 3) {
			_StoryStat = 3;
			Debug.Log("Win Result");
			GameBaseClass.ShowStart( false );
		}
	}

	/// <summary>
	/// Each action entry is read as [?, type, subtype, data]; index 0 is not used here. Entries
	/// whose type is outside 0 to 4 are dropped and the loop tries the next one.
	/// </summary>
	public virtual void ProcAction() {
		if(!_OnStory || _StoryStat != 1)
			return;

		if(!_OnAction) {
			while(true) {
				if(_ActionQueue == null || _ActionQueue.length < 1) {
					ProResult();
					return;
				}


				UnityScript.Lang.Array actionAdata = _ActionQueue.shift() as UnityScript.Lang.Array;

				if(actionAdata == null || actionAdata.length < 1)
					continue;

				_ActionType = (int)actionAdata[1];
				_ActionSubType = (int)actionAdata[2];
				_ActionData = (UnityScript.Lang.Array)actionAdata[3];

				if(_ActionType >= 0 && _ActionType <= 4) {
					break;
				}
			}
		}

		bool nResult = true;

		if(_ActionType == 0) {
			nResult = CheckTalk();
		} else if(_ActionType == 1) {
			// Outside full story mode, move, key and item actions return false and finish on the
			// first tick.
			if(UseFullStoryMode)
				nResult = CheckMove();
			else
				nResult = false;
		} else if(_ActionType == 2) {
			if(UseFullStoryMode)
				nResult = CheckKey();
			else
				nResult = false;
		} else if(_ActionType == 3) {
			nResult = CheckBattle();
		} else if(_ActionType == 4) {
			if(UseFullStoryMode)
				nResult = CheckItem();
			else
				nResult = false;
		}

		_OnAction = nResult;
	}

	/// <summary>
	/// Item entries are [id, param, type]; the whole list is drained on the first call, and the
	/// last entry with id &gt;= 0 wins. Because the field holds the same array as _ActionData,
	/// shifting empties the action's own data.
	/// </summary>
	public virtual bool CheckItem() {
		if(!_OnAction) {
			ItemContentQueue = _ActionData;
			
			while(ItemContentQueue.length > 0) {
				UnityScript.Lang.Array itemdata = (UnityScript.Lang.Array)ItemContentQueue.shift();
				if(itemdata == null)
					continue;

				int item_id = (int)itemdata[0];
				int item_param = (int)itemdata[1];
				string item_type = (string)itemdata[2];
						
				if(item_id >= 0) {
					ItemValue = item_id;
					ItemType = item_type;
					ItemParam = item_param;
				}
			}
		}

		// First call returns true; on a later tick a key press returns false and ends the action.
		return (_OnAction && Input.anyKeyDown) ? false : true;
	}

	/// <summary>
	/// Always returns true, so a battle action only ends when NextAction clears _OnAction. Trace:
	/// the first battle starts at once and sets OnBattleCheckWait. For the next battle action, the
	/// else branch sets WaitForBattle and the start time. On later ticks, CheckKey returns false on
	/// a key press, or after 3 s the timer clears WaitForBattle, and only then is that battle
	/// started.
	/// </summary>
	public virtual bool CheckBattle() {
		if(!_OnAction || WaitForBattle) {
			if(FinishBattleNum > 0 && WaitForBattle == true) {
				float nTime = UnityEngine.Time.time - StartWaitBattleTime;
				WaitForBattle = CheckKey();
				if(nTime > WaitBattleTime)
					WaitForBattle = false;

			}
			if(!WaitForBattle) {
				if(!OnBattleCheckWait) {
					FinishBattleNum = FinishBattleNum + 1;
					GameBaseClass.SetBattleData(_ActionData);
					GameBaseClass.StartBattle();
					WaitForBattle = false;
					OnBattleCheckWait = true;
				} else {
					OnBattleCheckWait = false;
					WaitForBattle = true;
					StartWaitBattleTime = Time.time;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Clearing _OnAction makes the next tick pop the next queued action.
	/// </summary>
	public virtual void NextAction() {
		_OnAction = false;
		if(_StoryStat < 0)
			GameBaseClass.ShowStart( false );
	}

	public virtual void OnPauseCheck() {
		_OnPause = !_OnPause;
	}

	public virtual void SetJumpPause() {
		_OnPause = false;
	}

	/// <summary>
	/// Key entries are [key_type, content_id, type_name, key_id]; only type 0 entries are stored,
	/// and the last one wins.
	/// </summary>
	public virtual bool CheckKey() {
		if(!_OnAction) {
			KeyContentQueue = _ActionData;

			while(KeyContentQueue.length > 0) {
				UnityScript.Lang.Array key_data = (UnityScript.Lang.Array)KeyContentQueue.shift();
				if(key_data == null)
					continue;

				int key_type = (int)key_data[0];
				int content_id = (int)key_data[1];
				string type_name = (string)key_data[2];
				int key_id = (int)key_data[3];

				if(key_type == 0) {
					KeyValue = key_id;
					KeyContent = content_id;
					KeyType = type_name;
				}
			}
		}

		return (_OnAction && Input.anyKeyDown) ? false : true;
	}

	/// <summary>
	/// A key press unpauses, and the same tick shows the next line and pauses again, so the story
	/// advances one line per key press.
	/// </summary>
	public virtual bool CheckTalk() {
		if(!_OnAction) {
			TalkContentQueue = _ActionData;
			_OnPause = false;
		}

		if(Input.anyKeyDown)
			OnPauseCheck();

		if(!_OnPause) {
			return CheckTalkContent();
		}

		return true;
	}

	/// <summary>
	/// A null entry returns true without pausing, so the next tick pops the following entry. An
	/// empty queue returns false, which ends the action.
	/// </summary>
	public virtual bool CheckTalkContent() {
		if( (TalkContentQueue != null)
		   && (TalkContentQueue.length > 0) ) {
			UnityScript.Lang.Array talkValue = (UnityScript.Lang.Array)TalkContentQueue.shift();
			if(talkValue != null) {
				TalkHeadPicID = (int)talkValue[0];
				TalkStrID = (int)talkValue[1];

				Debug.Log("talk : " + TalkHeadPicID + " " + TalkStrID);
				_OnPause = true;
				if(OnTalkFunc != null) {
					return OnTalkFunc(talkValue);
				}

				if(!UseFullStoryMode) {
					_OnPause = false;
					return false;
				}
			}

			return true;
		}

		return false;

	}

	/// <summary>
	/// A key press toggles pause, which freezes the walk until the next press.
	/// </summary>
	public virtual bool CheckMove() {
		if(!_OnAction) {
			WayPointQueue = _ActionData;
			NowTargetPoint = new Vector2(0, 0);
		}

		if(Input.anyKeyDown)
			OnPauseCheck();

		if(!_OnPause) {
			return CheckMoveWayPoint();
		}

		return true;
	}

	/// <summary>
	/// Waypoint entries are [x, y], converted with Convert.ToSingle.
	/// </summary>
	public virtual bool CheckMoveWayPoint() {
		
		if(NowTargetPoint == new Vector2(0, 0)) {
			if(WayPointQueue.length > 0) {
				UnityScript.Lang.Array talkAdata = WayPointQueue.shift() as UnityScript.Lang.Array;
				NowTargetPoint = new Vector2(Convert.ToSingle(talkAdata[0]), Convert.ToSingle(talkAdata[1]));

			} else { 
				return false;
			}
		}

		if(NowTargetPoint != null) {
			Vector2 nDelta = ActorPoint - NowTargetPoint;

			int nWalkDir = 0;

			// Each axis moves only while more than 10 units away. Example: actor (500,500), target
			// (300,500), Speed 100 and tick 0.1 s give x -= 10 per tick with direction 2.
			if(Mathf.Abs(nDelta.x) > 10) {
				if(nDelta.x > 0) {
					ActorPoint.x -= (Speed.x * _TickDelta);
					nWalkDir = 2;
				} else {
					ActorPoint.x += (Speed.x * _TickDelta);
					nWalkDir = 6;
				}
			}

			// Direction codes: 2 is -x, 6 is +x, 4 is -y only, 3 is -x-y, 5 is +x-y, 1 is -x+y and
			// 7 is +x+y. +y alone stays 0.
			if(Mathf.Abs(nDelta.y) > 10) {
				if(nDelta.y > 0) {
					ActorPoint.y -= (Speed.y * _TickDelta);
					if(nWalkDir == 0)
						nWalkDir = 4;
					else if(nWalkDir == 6)
						nWalkDir = 5;
					else
						nWalkDir = 3;
				} else {
					ActorPoint.y += (Speed.y * _TickDelta);
					if(nWalkDir == 6)
						nWalkDir = 7;
					else if(nWalkDir == 2)
						nWalkDir = 1;
					
				}
			}

			if(nWalkDir != _WalkDirection) { // animation change
				Debug.Log("walk dic " + nWalkDir + " dx " + nDelta.x + " dy " + nDelta.y);
				_WalkDirection = nWalkDir;
				if(_PlayerAnim)
					_PlayerAnim.PlayLoop( string.Empty + PlayerWalkActionBaseName + 0 );
			}


			// Example: localScale.x 400 gives nScalex 100; with ActorPoint.x 500 the offset x is
			// (13.33 - 500) / 100, about -4.87.
			float nScalex = gameObject.transform.localScale.x / 4;
			float nScaley = gameObject.transform.localScale.y / 4;

			var nGetX = (nScalex / 7.5f - ActorPoint.x) / nScalex;
			var nGetY = (nScaley / 1.5f - ActorPoint.y) / nScaley;

			var nMaterial = GetComponent<Renderer>().material;
			nMaterial.SetTextureOffset("_MainTex", new Vector2(nGetX, nGetY));


			if(Mathf.Abs(nDelta.x) > 10 || Mathf.Abs(nDelta.y) > 10) {
				return true;
			}
		}

		// Within 10 units on both axes: clear the target and return true, so the next tick takes
		// the next waypoint. When no waypoint is left, the method returns false.
		NowTargetPoint = new Vector2(0, 0);

		return true;
	}

	/// <summary>
	/// data is [resultArr, actionQueue, changeArr]; resultArr supplies the result at 0, the stars
	/// at 1, the map at 3 and the node at 4.
	/// </summary>
	public virtual void SetStory(UnityScript.Lang.Array data) {

		_ResultArr = (UnityScript.Lang.Array)data[0];
		_ActionQueue = (UnityScript.Lang.Array)data[1];
		_ChangeArr = (UnityScript.Lang.Array)data[2];

		StoryResult = -1;
		StarResult = 0;

		int nResult = (int)_ResultArr[0];
		StarResult = (int)_ResultArr[1];
		NowMapID = (int)_ResultArr[3];
		NowNodeID = (int)_ResultArr[4];

		FinishBattleNum = 0;
		WaitForBattle = false;
		OnBattleCheckWait = false;
		StartWaitBattleTime = 0;

		// A negative result ends the story at once through ProResult and Quit.
		if(nResult < 0) {
			// deny the story
			ProResult();
			return; 
		}

		_OnAction = false;
		_OnWait = false;
		_OnPause = false;
		_OnStory = true;

		_ActionType = -1;
		_StoryStartTime = Time.time;
		_StoryTime = 0;
		// State 1 lets DoUpdate run; StartDelayTime counts from _StoryStartTime.
		_StoryStat = 1;
	}

	/// <summary>
	/// Must run before SetStory, because ProResult and CheckBattle call GameBaseClass without a
	/// null check.
	/// </summary>
	public virtual void StartStory() {

		GameBaseClass = (@base)GameObject.Find(BaseObjectName).GetComponent(typeof(@base));
		SetSceneActive(true);

		_PlayerObject = GameObject.Find(PlayerObjectName);
		if(_PlayerObject) {
			_PlayerAnim = (OTAnimatingSprite)_PlayerObject.GetComponent(typeof(OTAnimatingSprite));

			if(_PlayerAnim)
				_PlayerAnim.PlayLoop( PlayerWalkActionBaseName + "0" );
		}
		_WalkDirection = -1;

		// State 0 keeps DoUpdate idle until SetStory.
		_StoryStat = 0;
		_ActionType = -1;
		KeyValue = 0;
		
		// The settings components are looked up only when none were assigned already.
		if(StoryMapSetting == null)
			StoryMapSetting = (StoryMapSet)GameObject.Find(SettingObjectName).GetComponent(typeof(StoryMapSet));

		if(StoryTalkSetting == null)
			StoryTalkSetting = (StoryTalkSet)GameObject.Find(SettingObjectName).GetComponent(typeof(StoryTalkSet));
	}

	// Use this for initialization
	public virtual void Start () {
		// Nothing runs until StartStory and SetStory move the state past 0.
		_StoryStat = -1;
		// The story is driven by this 0.1 s coroutine and not by Update, so the walking code
		// scales by the time elapsed between ticks.
		StartCoroutine_Auto( TimeUpdate( 0.1f) );
	}

	public virtual IEnumerator TimeUpdate(float tick) {
		
		float nLastTick = Time.time;
		while(true) {
			yield return new WaitForSeconds(tick);
			// Measured time can exceed tick when frames run slow, so walking keeps its speed per
			// second.
			_TickDelta = Time.time - nLastTick;
			nLastTick = Time.time;
			DoUpdate();
		}
	}

	public virtual void DoUpdate() {
		// States 2 and 3 pass this check, but ProcAction returns because _OnStory is false.
		if(_StoryStat <= 0)
			return;

		_StoryTime = Time.time - _StoryStartTime;

		// story delay
		if(_StoryTime > StartDelayTime) {
			ProcAction();
		}
	}

	public virtual void Main() {
	}
}
