/*
 * Drives the game's top-level flow in Unity: it finds the battle, story, guide and player-info
 * components, loads and saves the player's credentials and local score history, and sends game
 * requests either through core (when AllServerMode is set) or as form posts to per-method
 * endpoints. The string _NowStat works as a small state machine: "init" until the scene objects
 * are found, "" while idle, "request" during a network call, and "story" after a battle has run.
 * RequestNet fills _NetDataBattleArr, StartBattle consumes it, and ProcessStat then hands control
 * to the story or records a TD win and returns to the start screen. In local mode, scores and a
 * top-seven history list are kept in PlayerPrefs as JSON.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Security;
using System.Security.Cryptography;
using LitJson;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class @base : MonoBehaviour
{
	/// <summary>
	/// Selects the layout branch in ShowStart, ProcessStat and StartBattle; only PLAYER2D also
	/// saves player info on init and swaps depths in ProcessStat.
	/// </summary>
	public GameMode BaseMode = GameMode.PLAYER2D;
	public bool DebugInfo= true;
	public string BattleBaseObjectName= "battle";
	public string StoryBaseObjectName= "story";
	public string SkillManagerObjectName= "Skills";
	public string CardManagerObjectName= "Cards";
	/// <summary>
	/// Endpoint for the current local-mode request; RequestNet overwrites it with fighturl, tdurl,
	/// storyurl or playerurl before each call.
	/// </summary>
	private string url="http://localhost/odin/card/battle/fight.php";
	public string fighturl="http://localhost/odin/card/battle/fight.php";
	public string tdurl="http://localhost/odin/card/battle/group.php";
	public string storyurl="http://localhost/odin/card/battle/story.php";
	public string playerurl="http://localhost/odin/card/battle/player.php";
	/// <summary>
	/// When true, requests go through core.RequestServer and local history is neither loaded nor
	/// saved; when false, RequestNet posts forms itself and only the fight, TD and story methods
	/// are accepted.
	/// </summary>
	public bool AllServerMode= true;
	/// <summary>
	/// Makes ChkMgr rebuild the skill and card object sets from their manager objects before the
	/// other lookups.
	/// </summary>
	public bool InitSystemDataFromXML= false;
	public string playName= "";
	public string password= "";
	public int score= 0;
	public int sumscore= 0;
	public int historyMaxTDNum= 0;
	public int historyMaxScore= 0;
	/// <summary>
	/// JSON text mirrored to and from PlayerPrefs; "[]" is the empty default, which parses to an
	/// empty array and so loads no records.
	/// </summary>
	public string historyTopData= "[]";
	public string historyLastData= "[]";
	/// <summary>
	/// -1 means no TD run is active; ProcessStat only counts wins and RequestNet only sends the
	/// "method" field when this is 0 or more.
	/// </summary>
	public int TDNum= -1;
	public int MaxTDNum= 0;
	public int StageNum= 0;
	public int MaxStageNum= 0;
	/// <summary>
	/// Top-score records, each shaped [sumscore, playName, AddDataArr] by SaveNowData; SaveTopData
	/// caps the list at seven.
	/// </summary>
	public Array HistoryDataArr= null;
	/// <summary>
	/// The most recent record written by SaveNowData; on the next InitPlayerInfo it is merged into
	/// HistoryDataArr once and then cleared.
	/// </summary>
	public Array HistoryLastDataArr= null;
	public int AddScore;
	public int SubScore;
	[System.NonSerialized]
	public static string NODB_METHOD_FIGHT= "fight";
	[System.NonSerialized]
	public static string NODB_METHOD_TD= "TD";
	[System.NonSerialized]
	public static string NODB_METHOD_STORY= "story";
	[System.NonSerialized]
	public static string SERVER_METHOD_LOGON= "logon";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETCARD= "getcard";
	[System.NonSerialized]
	public static string SERVER_METHOD_LEVELUPCARD= "levelupcard";
	[System.NonSerialized]
	public static string SERVER_METHOD_CHANGEPOSCARD= "changeposcard";
	[System.NonSerialized]
	public static string SERVER_METHOD_TD= "TD";
	[System.NonSerialized]
	public static string SERVER_METHOD_STORY= "story";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETSKILL= "getskill";
	[System.NonSerialized]
	public static string SERVER_METHOD_LEVELUPSKILL= "levelupskill";
	[System.NonSerialized]
	public static string SERVER_METHOD_CHANGEPOSSKILL= "changeposskill";
	[System.NonSerialized]
	public static string SERVER_METHOD_USEITEM= "useitem";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETBATTLEDATA= "getbattledata";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETENEMYLIST= "getenemylist";
	[System.NonSerialized]
	public static string SERVER_METHOD_BATTLE= "battle";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETMESSAGE= "getmessage";
	[System.NonSerialized]
	public static string SERVER_METHOD_MESSAGE= "message";
	[System.NonSerialized]
	public static string SERVER_METHOD_SHOP= "shop";
	[System.NonSerialized]
	public static string SERVER_METHOD_GAMBLE= "gamble";
	[System.NonSerialized]
	public static string SERVER_METHOD_SKILLUPCARD= "skillupcard";
	[System.NonSerialized]
	public static string SERVER_METHOD_QUALITYUPCARD= "qualityupcard";
	[System.NonSerialized]
	public static string SERVER_METHOD_REBORNCARD= "reborncard";
	[System.NonSerialized]
	public static string SERVER_METHOD_FRIEND= "friend";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETFRIENDLIST= "getfriendlist";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETNEWFRIENDLIST= "getnewfriendlist";
	[System.NonSerialized]
	public static string SERVER_METHOD_COMBINECARD= "combinecard";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETBATTLEGIFT= "getbattlegift";
	[System.NonSerialized]
	public static string SERVER_METHOD_BUYUSENUM= "buyusenum";
	[System.NonSerialized]
	public static string SERVER_METHOD_CARDPROTECT= "cardprotect";
	[System.NonSerialized]
	public static string SERVER_METHOD_CHANGENICK= "changenick";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETFIGHTRECORD= "getfightrecord";
	[System.NonSerialized]
	public static string SERVER_METHOD_GETTYPEDATA= "gettypedata";
	[System.NonSerialized]
	public static string SERVER_METHOD_STORYSET= "storyset";
	[System.NonSerialized]
	public static string SERVER_METHOD_ADDFEEORDER= "addfeeorder";
	[System.NonSerialized]
	public static string SERVER_METHOD_CHECKCDKEY= "checkcdkey";
	public Array AddDataArr;
	public string ErrorStr= "";
	/// <summary>
	/// -1 means the last request succeeded and 0 means one is in progress. In local mode, 1 means
	/// an unsupported method, 2 a transport error and 3 a reply that is not a JSON array. In server
	/// mode the value is copied from core.LastError.
	/// </summary>
	public int LastError= -1;
	/// <summary>
	/// Raw reply data from core in server mode; cleared on every local-mode reply.
	/// </summary>
	private Array _NetDataArr;
	private Array _NetDataInfoArr;
	/// <summary>
	/// Battle or story data from the last successful request, or set directly by SetBattleData;
	/// StartBattle does nothing while this is null.
	/// </summary>
	private Array _NetDataBattleArr;
	public BattleCore battle;
	public bool GUIInit= false;
	public bool GUIActive= true;
	/// <summary>
	/// Ratios of the screen size to a 480x800 reference, set in Start; a 960x1600 screen gives
	/// XScale 2 and YScale 2.
	/// </summary>
	public float XScale= 1;
	public float YScale= 1.5f;
	public StoryCore story;
	private Array _PrepareStoryArr;
	private string _NowStat= "";
	public string BaseInfo= "";
	public Guide GameGuide;
	public OT OTRes;
	
	public virtual void Start ()
	{
		// Update keeps calling StartGame each frame while the state stays "init", so startup
		// retries until ChkMgr finds every required object.
		_NowStat = "init";
		XScale = Screen.width/480f;
		YScale = Screen.height/800f;
	}

	public virtual IEnumerator TimeUpdate (float tick)
	{
		while (true)
		{
			yield return new WaitForSeconds(tick);
		}
	}
	
	public virtual void Update ()
	{
		if (_NowStat == "init")
		{
			StartGame();
		}
	}

	/// <summary>
	/// Runs ChkMgr again in case objects appeared after startup, and clears the GUIInit flag that
	/// ShowStart(true) raised.
	/// </summary>
	public virtual void UIInitDone ()
	{
		ChkMgr();
		GUIInit = false;
		GameGuide.InitGuide();
		SavePlayerInfo();
	}

	/// <summary>
	/// Finds and caches the required scene components and starts the guide and player info. It
	/// returns false as soon as the "OT Res" object, the "Info" object, or its Guide or
	/// PlayerDataInfo component is missing, which keeps StartGame retrying. The battle and story
	/// objects are fetched by name with no null check.
	/// </summary>
	public virtual bool ChkMgr ()
	{
		SkillManager skillmgr;
		CardManager cardmgr;
		if (InitSystemDataFromXML)
		{
			skillmgr = GameObject.Find(SkillManagerObjectName).GetComponent<SkillManager>();
			skillmgr.RefreshSkillObjectSet();
			cardmgr = GameObject.Find(CardManagerObjectName).GetComponent<CardManager>();
			cardmgr.RefreshCardObjectSet();
		}
		GameObject otResObj = GameObject.Find("OT Res");
		if (!otResObj)
		{
			return false;
		}
		if (OTRes == null && otResObj)
		{
			OTRes = otResObj.GetComponent<OT>();
		}
		if (battle == null)
		{
			battle = GameObject.Find(BattleBaseObjectName).GetComponent<BattleCore>();
		}
		if (story == null)
		{
			story = GameObject.Find(StoryBaseObjectName).GetComponent<StoryCore>();
		}
		GameObject infoObj = GameObject.Find("Info");
		if (!infoObj)
		{
			return false;
		}
		// The guide is started only the first time it is found; later calls skip StartInfo because
		// GameGuide is already cached.
		if (GameGuide == null)
		{
			if (infoObj)
			{
				GameGuide = GameObject.Find("Info").GetComponent<Guide>();
			}
			if (GameGuide)
			{
				GameGuide.StartInfo();
			}
			else
			{
				return false;
			}
		}
		if (infoObj)
		{
			// Unlike the guide, PlayerDataInfo.StartInfo runs on every successful ChkMgr call.
			PlayerDataInfo playerInfo = (PlayerDataInfo)GameObject.Find("Info").GetComponent(typeof(PlayerDataInfo));
			if (playerInfo)
			{
				playerInfo.StartInfo();
			}
			else
			{
				return false;
			}
		}
		// Without the server there is no story flow, so the story object is deactivated.
		if (!AllServerMode)
		{
			story.gameObject.SetActive(false);
		}
		return true;
	}

	public virtual void StartGame ()
	{
		if (!ChkMgr())
		{
			return;
		}
		// Clearing the battle data keeps StartBattle from replaying a previous fight until a new
		// request fills it.
		_NetDataBattleArr = null;
		InitPlayerInfo();
		ShowStart(true);
	}

	/// <summary>
	/// Returns to the idle start screen. toInit is true only from StartGame; it saves player info
	/// in PLAYER2D mode and raises GUIInit. Resetting _NowStat to "" lets RequestNet accept
	/// requests again.
	/// </summary>
	public virtual void ShowStart (bool toInit)
	{
		if (toInit && BaseMode == GameMode.PLAYER2D)
		{
			SavePlayerInfo();
		}
		if (OTRes)
		{
			OTRes.enabled = false;
		}
		// Sets the battle to z 0.5 and the story to z -100, the depth order used while the start
		// UI is active; ProcessStat's story branch reverses it.
		if (BaseMode == GameMode.PLAYER2D || BaseMode == GameMode.PLAYER2DALL)
		{
			float battleZ = 0.5f;
			Vector3 battlePos = battle.gameObject.transform.localPosition;
			battlePos.z = battleZ;
			battle.gameObject.transform.localPosition = battlePos;
			int storyZ = -100;
			Vector3 storyPos = story.gameObject.transform.localPosition;
			storyPos.z = storyZ;
			story.gameObject.transform.localPosition = storyPos;
		}
		if (BaseMode == GameMode.PLAYER3DALL)
		{
			if (toInit)
			{
			}
		}
		GUIActive = true;
		if (toInit)
		{
			GUIInit = true;
		}
		_NowStat = "";
	}

	/// <summary>
	/// Called to advance after a battle. In the idle state it records a TD win if there was one and
	/// shows the start screen; in the "story" state it hides the GUI, brings the story in front in
	/// PLAYER2D mode and advances the story.
	/// </summary>
	public virtual void ProcessStat ()
	{
		if (_NowStat == "")
		{
			// Only a won battle during an active TD run counts: the stage number increases and
			// AddScore is added to both the stage score and the running total before the record is
			// saved.
			if (battle.ResultWin && TDNum > -1)
			{
				if (DebugInfo)
				{
					print("win and next TD");
				}
				TDNum ++;
				score += AddScore;
				sumscore += AddScore;
				SaveNowData(playName,sumscore,AddDataArr);
			}
			ShowStart(false);
		}
		else
		{
			if (_NowStat == "story")
			{
				GUIActive = false;
				if (BaseMode == GameMode.PLAYER2D)
				{
					if (battle)
					{
						// Opposite depths to ShowStart (battle -100, story -0.5), so the story
						// layer takes the front while it plays.
						int battleZ = -100;
						Vector3 battlePos = battle.gameObject.transform.localPosition;
						battlePos.z = battleZ;
						battle.gameObject.transform.localPosition = battlePos;
					}
					if (story)
					{
						float storyZ = -0.5f;
						Vector3 storyPos = story.gameObject.transform.localPosition;
						storyPos.z = storyZ;
						story.gameObject.transform.localPosition = storyPos;
					}
				}
				story.NextAction();
			}
		}
	}

	public virtual void StartBattle ()
	{
		StartCoroutine(StartBattle(null));
	}

	/// <summary>
	/// Runs the battle coroutine with the data already in _NetDataBattleArr, then enters the
	/// "story" state so ProcessStat and CheckBattleStat see that the battle has ended. It exits at
	/// once if no data is loaded.
	/// </summary>
	public virtual IEnumerator StartBattle (BattleCore.BaseComplexFunctionV3 func)
	{
		if (_NetDataBattleArr == null)
		{
			yield break;
		}
		if (OTRes)
		{
			OTRes.enabled = true;
		}
		if (battle)
		{
			yield return(StartCoroutine (battle.StartBattle (func)));
		}
		_NowStat = "story";
		GUIActive = false;
		if (BaseMode == GameMode.PLAYER2D || BaseMode == GameMode.PLAYER2DALL)
		{
			if (battle)
			{
				float battleZ = 0.5f;
				Vector3 battlePos = battle.gameObject.transform.localPosition;
				battlePos.z = battleZ;
				battle.gameObject.transform.localPosition = battlePos;
			}
			if (story)
			{
				int storyZ = -100;
				Vector3 storyPos = story.gameObject.transform.localPosition;
				storyPos.z = storyZ;
				story.gameObject.transform.localPosition = storyPos;
			}
		}
	}

	public virtual int CheckLastError ()
	{
		return(CheckLastError(true));
	}

	/// <summary>
	/// Values below 1 (-1 for success, 0 for in progress) are returned without change. Error codes
	/// of 1 or more are returned and, when fresh is true, reset to -1, so each error is reported
	/// only once.
	/// </summary>
	public virtual int CheckLastError (bool fresh)
	{
		int result;
		if (LastError < 1)
		{
			result = LastError;
		}
		else
		{
			int Last = LastError;
			if (fresh)
			{
				LastError = -1;
			}
			result = Last;
		}
		return(result);
	}

	/// <summary>
	/// Sends the story request only in server mode.
	/// </summary>
	public virtual void StoryNextRequest (Array actArr, Array saveArr)
	{
		bool chkReq = true;
		if (AllServerMode == chkReq)
		{
			StartCoroutine (RequestNet(SERVER_METHOD_STORY,actArr,null,null,null));
		}
	}

	/// <summary>
	/// Maps a method name to the numeric ID passed to GameGuide.CheckRequest and ParseToNetCmdArr.
	/// Unknown names give 0. The IDs are not contiguous: 10, 11, 25 and 26 are unused, and two
	/// methods map to 991 and 992. Each name is unique, so the order of the checks does not change
	/// the result.
	/// </summary>
	public static int NetStrToNetID (string method)
	{
		int rID;
		if (method == SERVER_METHOD_LOGON)
		{
			rID = 1;
		}
		else
		{
			if (method == SERVER_METHOD_GETCARD)
			{
				rID = 2;
			}
			else
			{
				if (method == SERVER_METHOD_LEVELUPCARD)
				{
					rID = 3;
				}
				else
				{
					if (method == SERVER_METHOD_CHANGEPOSCARD)
					{
						rID = 4;
					}
					else
					{
						if (method == SERVER_METHOD_TD)
						{
							rID = 5;
						}
						else
						{
							if (method == SERVER_METHOD_STORY)
							{
								rID = 6;
							}
							else
							{
								if (method == SERVER_METHOD_GETSKILL)
								{
									rID = 7;
								}
								else
								{
									if (method == SERVER_METHOD_LEVELUPSKILL)
									{
										rID = 8;
									}
									else
									{
										if (method == SERVER_METHOD_USEITEM)
										{
											rID = 12;
										}
										else
										{
											if (method == SERVER_METHOD_CHANGEPOSSKILL)
											{
												rID = 9;
											}
											else
											{
												if (method == SERVER_METHOD_GETBATTLEDATA)
												{
													rID = 13;
												}
												else
												{
													if (method == SERVER_METHOD_GETENEMYLIST)
													{
														rID = 14;
													}
													else
													{
														if (method == SERVER_METHOD_BATTLE)
														{
															rID = 15;
														}
														else
														{
															if (method == SERVER_METHOD_GETMESSAGE)
															{
																rID = 16;
															}
															else
															{
																if (method == SERVER_METHOD_MESSAGE)
																{
																	rID = 17;
																}
																else
																{
																	if (method == SERVER_METHOD_SHOP)
																	{
																		rID = 18;
																	}
																	else
																	{
																		if (method == SERVER_METHOD_GAMBLE)
																		{
																			rID = 19;
																		}
																		else
																		{
																			if (method == SERVER_METHOD_SKILLUPCARD)
																			{
																				rID = 20;
																			}
																			else
																			{
																				if (method == SERVER_METHOD_QUALITYUPCARD)
																				{
																					rID = 21;
																				}
																				else
																				{
																					if (method == SERVER_METHOD_REBORNCARD)
																					{
																						rID = 22;
																					}
																					else
																					{
																						if (method == SERVER_METHOD_FRIEND)
																						{
																							rID = 23;
																						}
																						else
																						{
																							if (method == SERVER_METHOD_GETFRIENDLIST)
																							{
																								rID = 24;
																							}
																							else
																							{
																								if (method == SERVER_METHOD_GETNEWFRIENDLIST)
																								{
																									rID = 27;
																								}
																								else
																								{
																									if (method == SERVER_METHOD_COMBINECARD)
																									{
																										rID = 28;
																									}
																									else
																									{
																										if (method == SERVER_METHOD_GETBATTLEGIFT)
																										{
																											rID = 29;
																										}
																										else
																										{
																											if (method == SERVER_METHOD_BUYUSENUM)
																											{
																												rID = 30;
																											}
																											else
																											{
																												if (method == SERVER_METHOD_CARDPROTECT)
																												{
																													rID = 31;
																												}
																												else
																												{
																													if (method == SERVER_METHOD_CHANGENICK)
																													{
																														rID = 32;
																													}
																													else
																													{
																														if (method == SERVER_METHOD_GETFIGHTRECORD)
																														{
																															rID = 33;
																														}
																														else
																														{
																															if (method == SERVER_METHOD_ADDFEEORDER)
																															{
																																rID = 991;
																															}
																															else
																															{
																																if (method == SERVER_METHOD_GETTYPEDATA)
																																{
																																	rID = 34;
																																}
																																else
																																{
																																	if (method == SERVER_METHOD_STORYSET)
																																	{
																																		rID = 35;
																																	}
																																	else
																																	{
																																		if (method == SERVER_METHOD_CHECKCDKEY)
																																		{
																																			rID = 992;
																																		}
																																		else
																																		{
																																			rID = 0;
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return(rID);
	}

	/// <summary>
	/// Builds the command pair [id, paramArr]; returns null for an unknown method so callers can
	/// detect it by the 0 ID.
	/// </summary>
	public static Array ParseToNetCmdArr (string method, Array paramArr)
	{
		Array tmpArr = new Array();
		int _id = NetStrToNetID(method);
		Array result;
		if (_id == 0)
		{
			result = null;
		}
		else
		{
			tmpArr.push(_id);
			tmpArr.push(paramArr);
			result = tmpArr;
		}
		return(result);
	}

	/// <summary>
	/// Performs one request and stores its result in the _NetData fields. It returns without doing
	/// anything unless the state is idle, so only one request runs at a time, and no request can
	/// start while the state is "init" or "story". The state is "request" until every exit path
	/// resets it to "".
	/// </summary>
	public virtual IEnumerator RequestNet (string method, Array paramArr, Array settingArr, Array addArr, Array infoArr)
	{
		if (_NowStat != "")
		{
			yield break;
		}
		_NowStat = "request";
		LastError = 0;
		int methodid = NetStrToNetID(method);
		if (AllServerMode)
		{
			// When core holds preset credentials, they are copied into this component and the flag
			// is cleared; in that case no RequestServer call is made here and the results are read
			// from whatever core already holds.
			if (core.Preset)
			{
				playerurl = core.ServerURL;
				playName = core.Username;
				password = core.Password;
				url = playerurl;
				core.Preset = false;
			}
			else
			{
				url = playerurl;
				// Only empty core fields are filled from this component, so credentials already
				// loaded into core take precedence.
				if (core.ServerURL == "")
				{
					core.ServerURL = url;
				}
				if (core.Username == "")
				{
					core.Username = playName;
				}
				if (core.Password == "")
				{
					core.Password = password;
				}
				yield return(StartCoroutine (core.RequestServer(method,paramArr,infoArr)));
			}
			LastError = core.LastError;
			_NetDataArr = core.ServerNetData;
			_NetDataBattleArr = core.ServerDataGameArr;
			_NetDataInfoArr = core.ServerDataInfoArr;
			_NowStat = "";
			// The guide is told the numeric ID only when core reports success (-1).
			if (LastError == -1 && GameGuide != null)
			{
				GameGuide.CheckRequest(methodid);
			}
		}
		else
		{
			if (method == NODB_METHOD_TD)
			{
				url = tdurl;
			}
			else
			{
				if (method == NODB_METHOD_FIGHT)
				{
					url = fighturl;
				}
				else
				{
					if (method == NODB_METHOD_STORY)
					{
						url = storyurl;
					}
					else
					{
						_NowStat = "";
						LastError = 1;
						yield break;
					}
				}
			}
			WWWForm form = new WWWForm();
			form.AddField("game","MyGameName");
			form.AddField("player",playName);
			form.AddField("password",password);
			// Card data is sent only when both the ID and level arrays are given; GetCardDataStr
			// reads 12 entries from each.
			if (paramArr != null && settingArr != null)
			{
				string cardStr = GetCardDataStr(paramArr,settingArr);
				form.AddField("content",cardStr);
			}
			if (TDNum > -1)
			{
				// Non-story requests send the current TD stage number as "method"; story requests
				// send addArr[0] instead, and addArr[1] as the story save.
				if (method != NODB_METHOD_STORY)
				{
					form.AddField("method", "" + TDNum);
				}
			}
			if (method == NODB_METHOD_STORY && addArr != null)
			{
				string storysave = JsonMapper.ToJson(addArr[1]);
				form.AddField("story",storysave);
				string methodString = JsonMapper.ToJson(addArr[0]);
				form.AddField("method",methodString);
			}
			// The battle data is cleared before sending, so a failed request never leaves a
			// previous fight ready for StartBattle.
			_NetDataBattleArr = null;
			ErrorStr = "to send msg";
			WWW www = new WWW(url,form);
			yield return(www);
			ErrorStr = "on recv msg";
			_NetDataBattleArr = null;
			_NetDataArr = null;
			if (!String.IsNullOrEmpty(www.error))
			{
				if (DebugInfo)
				{
					print("local simulation");
				}
				ErrorStr = www.error.ToString();
				BaseInfo = "local " + ErrorStr;
				_NetDataBattleArr = null;
				_NetDataArr = null;
				_NowStat = "";
				LastError = 2;
				yield break;
			}
			if (DebugInfo)
			{
				print(www.text);
			}
			BaseInfo = www.text;
			JsonData json = null;
			try
			{
				json = JsonMapper.ToObject(www.text);
			}
			catch (Exception)
			{
				if (DebugInfo)
				{
					print("json error");
				}
				_NowStat = "";
				_NetDataBattleArr = null;
				_NetDataArr = null;
				LastError = 3;
				yield break;
			}
			// Only a top-level JSON array is accepted; an object or scalar reply is treated the
			// same as unparseable text, with code 3.
			if (json.IsArray)
			{
				if (DebugInfo)
				{
					print("net json");
				}
				_NetDataBattleArr = core.ProcessJsonToArray(json);
			}
			else
			{
				if (DebugInfo)
				{
					print("net array");
				}
				_NowStat = "";
				_NetDataBattleArr = null;
				_NetDataArr = null;
				LastError = 3;
				yield break;
			}
			// An empty array ends the request in the idle state with LastError still 0.
			if (_NetDataBattleArr == null || _NetDataBattleArr.length < 1)
			{
				_NowStat = "";
				yield break;
			}
			GUIActive = false;
			// Story replies are handed to the story component; any other method starts the battle
			// right away with the data just stored.
			if (method == NODB_METHOD_STORY)
			{
				if (story)
				{
					story.SetStory(_NetDataBattleArr);
				}
			}
			else
			{
				if (battle)
				{
					battle.StartBattle();
				}
			}
			_NowStat = "";
			LastError = -1;
		}
	}

	/// <summary>
	/// Lets a caller pass the stored data to the story without going through RequestNet.
	/// </summary>
	public virtual void PrepareSetStory ()
	{
		if (story)
		{
			story.SetStory(_NetDataBattleArr);
		}
	}

	public virtual bool CheckBattleStat ()
	{
		return(_NowStat == "story");
	}

	public virtual Array GetNetData ()
	{
		return(_NetDataArr);
	}
	
	public virtual Array GetInfoData ()
	{
		return(_NetDataInfoArr);
	}

	public virtual void SetBattleData (Array battleData)
	{
		_NetDataBattleArr = battleData;
	}

	public virtual Array GetStorySaveArr ()
	{
		return(_PrepareStoryArr);
	}

	/// <summary>
	/// Converts 12 card slots to JSON. Slots with a negative ID are skipped, and each kept card
	/// becomes [id, level, 1, 1, 1, 1, slot], with slot counted from 1. For example, IDs [5, -1, …]
	/// and levels [2, …] start the output with [[5,2,1,1,1,1,1], …]. Both arrays must have at least
	/// 12 entries.
	/// </summary>
	public virtual string GetCardDataStr (Array CardIDArr, Array CardLevelArr)
	{
		Array saveArr = new Array();
		for (int i = 0; i < 12; i ++)
		{
			int CardID = Convert.ToInt32(CardIDArr[i]);
			int CardLevel = Convert.ToInt32(CardLevelArr[i]);
			int CardLocation = i + 1;
			if (CardID < 0)
			{
				continue;
			}
			Array cardArr = new Array(new object[]{CardID,CardLevel,1,1,1,1,CardLocation});
			saveArr.push(cardArr);
		}
		string result = JsonMapper.ToJson(saveArr);
		return(result);
	}

	public virtual Array PrepareData ()
	{
		return(_NetDataBattleArr);
	}

	/// <summary>
	/// Only the first character of spt is used as the separator. Each piece is stored as an int
	/// when parseInt succeeds and kept as the original string when it throws.
	/// </summary>
	public virtual Array SplitStr (string str, string spt)
	{
		string[] srcArr = str.Split(spt[0]);
		Array tarArr = new Array();
		for (int i = 0; i < srcArr.Length; i ++)
		{
			try
			{
				tarArr[i] = UnityScript.Lang.UnityBuiltins.parseInt(srcArr[i]);
			}
			catch (Exception)
			{
				tarArr[i] = srcArr[i];
			}
		}
		return(tarArr);
	}

	/// <summary>
	/// Parses a nested text format with the layout "A,B". A is split on ";" and then on "#". B is
	/// split on ";", "#" and "&amp;", and the fourth field of each "&amp;" group is split again on
	/// "*" and "%". The result is null when the text has fewer than two comma-separated parts.
	/// </summary>
	public virtual Array ParseToArray (string dataStr)
	{
		Array srcArr = this.SplitStr(dataStr,",");
		Array result;
		if (srcArr.length < 2)
		{
			result = null;
		}
		else
		{
			string key = Convert.ToString(srcArr[0]);
			srcArr[0] = this.SplitStr(key,";");
			int i = 0;
			int loopMax = (srcArr[0] as Array).length;
			for (i = 0; i < loopMax; i ++)
			{
				key = Convert.ToString((srcArr[0] as Array)[i]);
				(srcArr[0] as Array)[i] = this.SplitStr(key,"#");
			}
			key = Convert.ToString(srcArr[1]);
			srcArr[1] = this.SplitStr(key,";");
			loopMax = (srcArr[1] as Array).length;
			for (i = 0; i < loopMax; i ++)
			{
				key = Convert.ToString((srcArr[1] as Array)[i]);
				(srcArr[1] as Array)[i] = this.SplitStr(key,"#");
				int j = 0;
				int maxJ = ((srcArr[1] as Array)[i] as Array).length;
				for (j = 0; j < maxJ; j ++)
				{
					key = Convert.ToString(((srcArr[1] as Array)[i] as Array)[j]);
					((srcArr[1] as Array)[i] as Array)[j] = this.SplitStr(key,"&");
					// Every "&" group must have at least four fields, because index 3 is read
					// without a length check.
					key = Convert.ToString((((srcArr[1] as Array)[i] as Array)[j] as Array)[3]);
					(((srcArr[1] as Array)[i] as Array)[j] as Array)[3] = this.SplitStr(key,"*");
					int k = 0;
					int maxK = (((((srcArr[1] as Array)[i] as Array)[j] as Array)[3]) as Array).length;
					for (k = 0; k < maxK; k ++)
					{
						key = Convert.ToString(((((srcArr[1] as Array)[i] as Array)[j] as Array)[3] as Array)[k]);
						(((((srcArr[1] as Array)[i] as Array)[j] as Array)[3]) as Array)[k] = this.SplitStr(key,"%");
					}
				}
			}
			result = srcArr;
		}
		return(result);
	}

	/// <summary>
	/// Stores the record as [score, name, queue]; SaveTopData and HistoryDataSort read the score
	/// from element 0.
	/// </summary>
	public virtual void SaveNowData (string name, int max, Array queueArr)
	{
		Array saveArr = new Array();
		saveArr.push(max);
		saveArr.push(name);
		saveArr.push(queueArr);
		HistoryLastDataArr = saveArr;
		SavePlayerInfo();
	}

	/// <summary>
	/// Adds the last record, sorts the list by score in ascending order and removes from the front.
	/// With 9 records, splice(0, 2) drops the two lowest, so the seven highest scores remain.
	/// </summary>
	public virtual void SaveTopData ()
	{
		if (HistoryDataArr == null)
		{
			HistoryDataArr = new Array();
		}
		if (HistoryLastDataArr == null)
		{
			return;
		}
		HistoryDataArr.push(HistoryLastDataArr);
		HistoryDataArr.sort(HistoryDataSort);
		int eleNum = HistoryDataArr.length;
		if (eleNum > 7)
		{
			HistoryDataArr.splice(0,eleNum - 7);
		}
	}

	/// <summary>
	/// Ascending comparer: nulls sort first, then records with fewer than three elements, then full
	/// records ordered by the integer in element 0. Because low values come first, SaveTopData can
	/// trim the lowest scores from the front.
	/// </summary>
	public virtual int HistoryDataSort (object ele1, object ele2)
	{
		Array arr1 = ele1 as Array;
		Array arr2 = ele2 as Array;
		int result;
		if (arr1 == arr2 && arr1 == null)
		{
			result = 0;
		}
		else
		{
			if (arr1 == null)
			{
				result = -1;
			}
			else
			{
				if (arr2 == null)
				{
					result = 1;
				}
				else
				{
					int chk1 = arr1.length;
					int chk2 = arr2.length;
					if (chk1 < 3 && chk2 < 3)
					{
						result = 0;
					}
					else
					{
						if (chk1 < 3)
						{
							result = -1;
						}
						else
						{
							if (chk2 < 3)
							{
								result = 1;
							}
							else
							{
								int v1 = Convert.ToInt32(arr1[0]);
								int v2 = Convert.ToInt32(arr2[0]);
								if (v1 == v2)
								{
									result = 0;
								}
								else
								{
									if (v1 > v2)
									{
										result = 1;
									}
									else
									{
										result = -1;
									}
								}
							}
						}
					}
				}
			}
		}
		return(result);
	}

	/// <summary>
	/// Loads credentials from core unless they are preset. In local mode it also restarts the TD
	/// state, takes the base score from PlayerDataInfo and reads the saved history from
	/// PlayerPrefs.
	/// </summary>
	public virtual void InitPlayerInfo ()
	{
		if (!core.Preset)
		{
			core.LoadInfo();
		}
		playName = core.Username;
		password = core.Password;
		if (AllServerMode)
		{
			return;
		}
		TDNum = -1;
		PlayerDataInfo playerInfo = (PlayerDataInfo)GameObject.Find("Info").GetComponent(typeof(PlayerDataInfo));
		if (playerInfo != null)
		{
			score = playerInfo.StageBaseScore;
			sumscore = score;
		}
		historyMaxScore = PlayerPrefs.GetInt("HistoryScore", 0);
		historyMaxTDNum = PlayerPrefs.GetInt("HistoryTD", 0);
		historyTopData = PlayerPrefs.GetString("HistoryTopData", "[]");
		historyLastData = PlayerPrefs.GetString("HistoryLastData", "[]");
		JsonData tData = JsonMapper.ToObject(historyTopData);
		HistoryDataArr = null;
		if (tData.IsArray)
		{
			HistoryDataArr = core.ProcessJsonToArray(tData);
		}
		tData = JsonMapper.ToObject(historyLastData);
		// The stored last record is consumed here: if it is complete (three or more elements) it
		// is merged into the top list once and then cleared, so a later save will not add it
		// again.
		historyLastData = "[]";
		HistoryLastDataArr = null;
		if (tData.IsArray)
		{
			HistoryLastDataArr = core.ProcessJsonToArray(tData);
			if (HistoryLastDataArr != null && HistoryLastDataArr.length >= 3)
			{
				SaveTopData();
				HistoryLastDataArr = null;
			}
		}
	}

	/// <summary>
	/// In local mode it raises the stored maxima when the current total or stage exceeds them and
	/// writes all four history keys. In both modes the current credentials are written back to core
	/// and saved.
	/// </summary>
	public virtual void SavePlayerInfo ()
	{
		if (!AllServerMode)
		{
			if (sumscore > historyMaxScore)
			{
				historyMaxScore = sumscore;
			}
			if (TDNum > historyMaxTDNum)
			{
				historyMaxTDNum = TDNum;
			}
			if (HistoryDataArr != null)
			{
				historyTopData = JsonMapper.ToJson(HistoryDataArr);
			}
			if (HistoryLastDataArr != null)
			{
				historyLastData = JsonMapper.ToJson(HistoryLastDataArr);
			}
			PlayerPrefs.SetInt("HistoryScore",historyMaxScore);
			PlayerPrefs.SetInt("HistoryTD",historyMaxTDNum);
			PlayerPrefs.SetString("HistoryTopData",historyTopData);
			PlayerPrefs.SetString("HistoryLastData",historyLastData);
			PlayerPrefs.Save();
		}
		core.Username = playName;
		core.Password = password;
		core.SaveInfo();
	}
}
