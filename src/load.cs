/*
 * Runs the login scene. Start sets the UI root scaling and wires each button to a handler. It then
 * starts asset loading through ResManager and, in LoadInit, fetches the server list or the server
 * time. The player logs in either with the typed name and password or through a platform login
 * whose result Update polls each frame. A successful logon request through core leads either to
 * LoadGame, which keeps shared objects alive and loads the next scene asynchronously, or to the
 * nickname window, whose CheckNick request runs DoLogon again. The flags OnRequest, OnRes,
 * OnLogin, OnLoad, ResLoaded and OnButtonRequest are shared by Update and the coroutines and
 * decide which step may start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Most references are assigned in the inspector. Start replaces each button field with the
/// instance returned by ZALLARELButtonUI.New, so the matching root objects must be set before Start
/// runs.
/// </summary>
[System.Serializable]
public class load : MonoBehaviour 
{
	
	/// <summary>
	/// Only used by being copied into core.UseAllPass in Start.
	/// </summary>
	public bool UseAllPass = false;
	/// <summary>
	/// When false, CheckCreate always reports the account as created, so the nickname window never
	/// opens.
	/// </summary>
	public bool ForceNickSet = false;
	
	/// <summary>
	/// LOGIN_INNER and LOGIN_TEST01 show the name and password input in Start. The other modes go
	/// through a native Login call and are then polled by CheckModeLogin.
	/// </summary>
	public GameLoginMode LoginMode;
	
	/// <summary>
	/// When true, the server list UI is hidden and LoadInit asks only for the server time. For
	/// LOGIN_GALROLIX, GoLogon then reads the login arguments from the file named by
	/// PCStartParamPath instead of calling native code.
	/// </summary>
	public bool UseStartParam = false;
	public string PCStartParamPath = "Game.ini";
	/// <summary>
	/// Appended to the part before '?' in that file's first line to form the base URL passed to
	/// SetUrl.
	/// </summary>
	public string PCStartIndexName = "";
	
	[System.NonSerialized]
	public string StartParam = "";
	
	/// <summary>
	/// When true, assets are loaded only when LoadGame runs. When false, LoadInit loads them before
	/// the server list, and Update shows their progress on StatLabel and the slider.
	/// </summary>
	public bool UseResLaterLoad = true;
	[System.NonSerialized]
	public float ResPercent = 0.5f;
	
	public bool UseUIForceInit = false;
	public bool CoreUIForce = true;
	/// <summary>
	/// Scene name passed to Application.LoadLevelAsync by LoadGame.
	/// </summary>
	public string LoadName = "battleOrt";
	
	public UILabel InputNameLabel;
	public UILabel InputPasswordLabel;
	public UIInput PassInput;
	public UILabel StatLabel;
	public GameObject ButtonRootObject;
	public ZALLARELButtonUI EnterButton;
	public UISlider LoadSlider;
	
	
	/// <summary>
	/// Base server URL, replaced by SetUrl and copied into core.ServerURL before each request.
	/// </summary>
	public string url = "http://203.0.113.10/odin/card/battle/player.php";
	/// <summary>
	/// Stays -1 until SetUrl runs. It is passed to DownJoyPlugin.GetInstance in one platform mode.
	/// </summary>
	public int serverid = -1;
	
	public GameObject InputContent;
	public GameObject InputObject;
	
	public GameObject ExitObject;
	public GameObject ButtonExitOKRootObject;
	public ZALLARELButtonUI ExitOKButton;
	public GameObject ButtonExitCancelRootObject;
	public ZALLARELButtonUI ExitCancelButton;
	
	public GameObject DownloadUI;
	public UILabel DownInfoLabel;
	public GameObject DownButtonObject;
	public GameObject CancelButtonObject;
	public ZALLARELButtonUI DownButton;
	public ZALLARELButtonUI CancelButton;
	
	public GameObject AssetDownloadUI;
	public UILabel AssetDownInfoLabel;
	public GameObject AssetDownButtonObject;
	public GameObject AssetCancelButtonObject;
	public ZALLARELButtonUI AssetDownButton;
	public ZALLARELButtonUI AssetCancelButton;
	
	public GameObject ForeShow;
	public GameObject MidShow;
	
	public UILabel HeadLabel;
	public UITexture HeadTex;
	public UILabel HeadInfoLabel;
	
	public LoadShowInfo ShowInfo;
	
	public GameObject TestButtonObject;
	public ZALLARELButtonUI TestButton;
	
	public GameObject MusicObj;
	
	public GameObject ForeContent;
	
	public Camera LoadCamera;
	public AudioListener LoadListener;
	
	public ServerUI LoadServerUI;
	
	public ResManager Res;
	public bool OnRes = false;
	
	/// <summary>
	/// Records which of the three GoRes resolutions was chosen last: 0, 1 or 2.
	/// </summary>
	public int ResStat = 1;
	/// <summary>
	/// Parallel to ShowResButton: GoRes finds the clicked object's index in this array.
	/// </summary>
	public GameObject[] ShowBtn;
	public ZALLARELButtonUI[] ShowResButton;
	
	/// <summary>
	/// Start sets this to false before reading it, so the mobile scaling branch is the one that
	/// runs.
	/// </summary>
	public bool UseWin = false;
	public bool UseSubWin = false;
	/// <summary>
	/// Window size used when the windowed branch runs without UseSubWin.
	/// </summary>
	int WinRectWidth = 338;
	int WinRectHeight = 600;
	public NameCheck NCheck;
	public NameRandom NRand;
	
	[System.NonSerialized]
	public bool ServerDebug = false;
	
	/// <summary>
	/// True while a platform login result is awaited. CheckModeLogin does nothing unless it is set.
	/// </summary>
	public bool OnLogin = false;
	
	public bool ResLoaded = false;
	/// <summary>
	/// Set for the length of a server request, so a second DoLogon or CheckNick started meanwhile
	/// returns at once.
	/// </summary>
	public bool OnRequest = false;
	/// <summary>
	/// Set when a request starts and never cleared in this class. Once set, Update stops polling
	/// resource status.
	/// </summary>
	public bool OnButtonRequest = false;
	/// <summary>
	/// Credentials of the last DoLogon call, reused by CheckNick when it calls DoLogon again after
	/// a nickname is accepted.
	/// </summary>
	string OnProcName = "";
	string OnProcPass = "";
	
	public GameObject NameWindowObject;
	public GameObject NameButtonObject;
	public GameObject RandButtonObject;
	
	public UILabel NameSetLabel;
	public ZALLARELButtonUI NameButton;
	public ZALLARELButtonUI RandButton;
	
	public GameObject BoyObject;
	public GameObject GirlObject;
	
	public GameObject BoyButtonObject;
	public GameObject GirlButtonObject;
	
	public ZALLARELButtonUI BoyButton;
	public ZALLARELButtonUI GirlButton;
	
	[System.NonSerialized]
	public int StartCardType = 0;
	
	/// <summary>
	/// -1 means unset or error, 0 a check in progress, 1 accepted by the server, 2 rejected.
	/// </summary>
	public int NickCheck = -1;
	
	/// <summary>
	/// True while LoadGame runs, and it stays true after the scene load starts. While set, Update
	/// calls CheckLoad, LoadGame will not start twice, and ForeShowUpdate keeps the foreground
	/// shown.
	/// </summary>
	public bool OnLoad = false;
	/// <summary>
	/// Null until LoadGame reaches LoadLevelAsync. CheckLoad reads its progress.
	/// </summary>
	public AsyncOperation Async;
	
	/// <summary>
	/// Found in LoadGame in logic mode. Update then turns off the load camera and listener once the
	/// manager's own are enabled.
	/// </summary>
	public ZALLARELBaseUIManager UIMgr;
	[System.NonSerialized]
	public int TestID = -2;
	
	//选择卡牌界面
	public GameObject[] ForeShowBackObject;
	/// <summary>
	/// Parallel to ForeShowBackObject. The left and right handlers set its depth.
	/// </summary>
	public UITexture[] ForeShowBackTex;
	public ZALLARELButtonUI ForeShowLeftButton;
	public GameObject ForeShowLeftObject;
	public ZALLARELButtonUI ForeShowRightButton;
	public GameObject ForeShowRightObject;
	/// <summary>
	/// Index of the card in the centre slot, kept in 0..2 by the left and right handlers.
	/// </summary>
	int ForeShowOnBackNum = 1;
	
	/// <summary>
	/// Index into ShowInfo.LoadShowContentArr: random in Start, then stepped with wraparound by the
	/// left and right handlers.
	/// </summary>
	public int ForeShowID;
	
	public int MaxForeShowIDNum = 10;//最大头像数目
	public int MaxForeShowTipNum = 5;//最大头像信息数
	
	/// <summary>
	/// Applied once per Update and not scaled by frame time, so the animation speed follows the
	/// frame rate.
	/// </summary>
	public float ForeShowXChange = 20;//卡牌界面偏移速度
	public float ForeShowScaleChange = 0.01f;//卡牌界面缩放速度
	
	/// <summary>
	/// Shows the error status and clears OnLogin so CheckModeLogin stops polling; the argument is
	/// not used.
	/// </summary>
	public virtual void GetLoginError(string str)
	{
		StatLabel.text = "登陆错误或取消";
		OnLogin = false;
	}
	
	//接受安卓平台用来大包用户数据的方法
	public virtual void GetLoginData(string str)
	{
		StatLabel.text = "准备登陆";
		JsonData result = null;
		try
		{
			result = LitJson.JsonMapper.ToObject(str);
		}
		catch(Exception )
		{
			if(core.PrintInfo)
				print("get login json error");
			StatLabel.text = "登陆接口错误:" + str;
			
			OnLogin = false;
			return;
		}
		Array arr = null;
		if(result.IsArray)
		{
			if(core.PrintInfo)
				print("get login json");
			arr = core.ProcessJsonToArray(result);
				
		}
		else
		{
			if(core.PrintInfo)
				print("get login data not array");
			StatLabel.text = "登陆数据格式错误:" + str;
			OnLogin = false;
			return;
		}
		
		
		if(arr.length >= 6)
		{
			StatLabel.text = "准备登陆";
			
			string username = (string)arr[2];
			string sessionid = (string)arr[3];
			string channelid = (string)arr[4];
			string extra = (string)arr[5];
			
			// Example: session "s1", channel "c" and extra "x" give ["s1","c","x"].
			string chstat = "\"";
			string arg = "[" + chstat + sessionid+  chstat + "," 
			 	+ chstat + channelid+  chstat + "," 
				+ chstat + extra +  chstat + "]";
			
			// Set before DoLogon starts, so the flag is in place when core.RequestServer runs
			// inside it.
			core.UseMd5Pass = false;
			StartCoroutine(DoLogon(username,arg,0));
			// Cleared right after the coroutine starts, so the same result is not handled again on
			// the next frame.
			OnLogin = false;
		}
		else if(arr.length == 2)
		{
			StatLabel.text = "准备登陆";
			
			// Convert.ToInt32 throws here if an element is not numeric, and that exception is not
			// caught in this method.
			int stat1 = Convert.ToInt32(arr[0]);
			int stat2 = Convert.ToInt32(arr[1]);
			
			//登陆错误
			if(stat1 == -1)
			{
				StatLabel.text = "登陆错误:"+stat2;
				OnLogin = false;
			}
			else
			{
				StatLabel.text = "登陆取消";
				OnLogin = false;
			}
		}
		else
		{
			if(core.PrintInfo)
				print("get login data len error");
			StatLabel.text = "登陆数据长度错误:" + str;
			OnLogin = false;
			return;
		}
		
	}
	
	/// <summary>
	/// Sets up in order: UI scaling; core settings and saved info; buttons; input prefill; hidden
	/// panels; a random card and tip. It then starts the asset check and LoadInit, which run side
	/// by side.
	/// </summary>
	public virtual void Start () 
	{
		
		UseWin = false;
		core.UseUIMode = 0;
		
		// Found by name. If the object or its UIRoot is missing, scaling is left unchanged.
		GameObject UIRootObj = GameObject.Find("Load UI Root");
		if(UIRootObj != null)
		{
			UIRoot ScreenRoot = (UIRoot)UIRootObj.GetComponent<UIRoot>();
			if(ScreenRoot != null)
			{
				if(UseWin)
				{
					core.UseUIMode = 1;
					ScreenRoot.scalingStyle = UIRoot.Scaling.Constrained;
					ScreenRoot.fitWidth = false;
					ScreenRoot.fitHeight = false;
					if(UseSubWin)
					{
						int height = Screen.height;
						// Keeps a 480:854 aspect from the screen height. Example: 1080 × 480 / 854
						// = 607 in integer division.
						int width = height * 480/854;
						Screen.SetResolution(width,height,false);
					}
					else
						Screen.SetResolution(WinRectWidth,WinRectHeight,false);
					
				}
				else
				{
					core.UseUIMode = 0;
					ScreenRoot.scalingStyle = UIRoot.Scaling.ConstrainedOnMobiles;
					ScreenRoot.fitWidth = false;
					ScreenRoot.fitHeight = true;
				}
			}
		}
		
		
		
		core.UseAllPass = UseAllPass;
		core.UseUIForceInit = CoreUIForce;
		// ResManager calls this callback to show the asset download prompt.
		Res.LoadFuncBack = ShowAssetDownload;
		ResStat = 1;
		OnRes = false;
		// Loaded before core.Username and core.Password are read below, so saved credentials fill
		// the inputs.
		core.LoadInfo();
		core.Preset = false;
		OnRequest = false;
		
		StatLabel.text = "";
		
		// New returns the instance to use, so each field is reassigned. The enter, exit and test
		// buttons are null-checked; the ones after them are used directly.
		EnterButton = ZALLARELButtonUI.New(EnterButton,null,ButtonRootObject,"",UseUIForceInit);
		if(EnterButton != null)
			EnterButton.InitButton(GoLogon,UseUIForceInit);
		LoadSlider.value = 0;
		
		string tn = core.Username;
		if(tn != "")
			InputNameLabel.text = tn;
		string tp = core.Password;
		PassInput.value = tp;
		
		ExitOKButton = ZALLARELButtonUI.New(ExitOKButton,null,ButtonExitOKRootObject,"",UseUIForceInit);
		if(ExitOKButton != null)
			ExitOKButton.InitButton(GoExitOK,UseUIForceInit);
		ExitCancelButton = ZALLARELButtonUI.New(ExitCancelButton,null,ButtonExitCancelRootObject,"",UseUIForceInit);
		if(ExitCancelButton != null)
			ExitCancelButton.InitButton(GoExitCancel,UseUIForceInit);
		
		TestButton = ZALLARELButtonUI.New(TestButton,null,TestButtonObject,"",UseUIForceInit);
		if(TestButton != null)
			TestButton.InitButton(GoTest,UseUIForceInit);
		
		// Sized to ShowBtn so indices match the lookup in GoRes.
		ShowResButton = ZALLARELButtonUI.NewArr(ShowResButton,ShowBtn.Length);
		for(int i = 0 ;i < ShowBtn.Length;++i)
		{
			ShowResButton[i] = ZALLARELButtonUI.New(ShowResButton[i],null,ShowBtn[i],"",UseUIForceInit);
			ShowResButton[i].InitButton(GoRes,UseUIForceInit);
		}
		
		DownButton = ZALLARELButtonUI.New(DownButton,null,DownButtonObject,"",UseUIForceInit);
		DownButton.InitButton(GoDownload,UseUIForceInit);
		CancelButton = ZALLARELButtonUI.New(CancelButton,null,CancelButtonObject,"",UseUIForceInit);
		CancelButton.InitButton(GoExit,UseUIForceInit);
		
		AssetDownButton = ZALLARELButtonUI.New(AssetDownButton,null,AssetDownButtonObject,"",UseUIForceInit);
		AssetDownButton.InitButton(AssetGoDownload,UseUIForceInit);
		AssetCancelButton = ZALLARELButtonUI.New(AssetCancelButton,null,AssetCancelButtonObject,"",UseUIForceInit);
		AssetCancelButton.InitButton(GoExit,UseUIForceInit);
		
		
		ForeShowLeftButton = ZALLARELButtonUI.New(ForeShowLeftButton,null,ForeShowLeftObject,"",UseUIForceInit);
		ForeShowLeftButton.InitButton(GoForeShowLeft,UseUIForceInit);
		ForeShowRightButton = ZALLARELButtonUI.New(ForeShowRightButton,null,ForeShowRightObject,"",UseUIForceInit);
		ForeShowRightButton.InitButton(GoForeShowRight,UseUIForceInit);
		ForeShowOnBackNum = 1;
		
		DownloadUI.SetActive(false);
		AssetDownloadUI.SetActive(false);
		
		NameButton = ZALLARELButtonUI.New(NameButton,null,NameButtonObject,"",UseUIForceInit);
		NameButton.InitButton(ToSetName,UseUIForceInit);
		
		RandButton = ZALLARELButtonUI.New(RandButton,null,RandButtonObject,"",UseUIForceInit);
		RandButton.InitButton(ToRandName,UseUIForceInit);
		
		BoyButton = ZALLARELButtonUI.New(BoyButton,null,BoyButtonObject,"",UseUIForceInit);
		BoyButton.InitButton(ToChooseCard,UseUIForceInit);
		
		GirlButton = ZALLARELButtonUI.New(GirlButton,null,GirlButtonObject,"",UseUIForceInit);
		GirlButton.InitButton(ToChooseCard,UseUIForceInit);
		
		NameWindowObject.SetActive(false);
		
		InputObject.SetActive(LoginMode == GameLoginMode.LOGIN_INNER || LoginMode == GameLoginMode.LOGIN_TEST01);
		
		core.LoginMode = LoginMode;
		
		// Gives 0..MaxForeShowIDNum-1, a valid starting index for LoadShowContentArr.
		ForeShowID = UnityEngine.Random.Range(0,MaxForeShowIDNum);
		
		// Random.Range with ints excludes the upper bound: with MaxForeShowTipNum 5 this picks 0..4.
		int ftip = UnityEngine.Random.Range(0,MaxForeShowTipNum);
		
		StartCoroutine(SetForeInfo(ftip));
	
		if(UseStartParam)
		{
			if(LoadServerUI != null)
				LoadServerUI.gameObject.SetActive(false);
		}
		
		// Not awaited: this asset pass and LoadInit run at the same time.
		StartCoroutine(Res.ToLoadAsset(true));
		StartCoroutine(LoadInit());
	}
	
	
	/// <summary>
	/// Builds a package suffix: "_c", the mode's number padded to three digits, then a per-mode
	/// tag. Examples: value 7 gives "_c007", 42 gives "_c042", 123 gives "_c123". Modes without a
	/// branch below get no tag.
	/// </summary>
	public virtual string GetIDStr(GameLoginMode id)
	{
		int iid = (int)id;
		
		string ret = "_c";
		if(iid < 10)
			ret += "00" + iid;
		else if((int)id < 100)
			ret += "0" + iid;
		else
			ret += iid;
		
		if(id == GameLoginMode.LOGIN_INNER)
			ret += "_inner";
		else if(id == GameLoginMode.LOGIN_GALROLIX)
			ret += "_wee";
		else if(id == GameLoginMode.LOGIN_AYX)
			ret += "_ayx";
		else if(id == GameLoginMode.LOGIN_DOWNJOY)
			ret += "_dl";
		else if(id == GameLoginMode.LOGIN_TX)
			ret += "_tx";
		else if(id == GameLoginMode.LOGIN_MI)
			ret += "_mi";
		else if(id == GameLoginMode.LOGIN_TEST01)
			ret += "_t01";
		
		return ret;
	}
	
	//期待执行资源更新的方法：可用于断点继续，在资源状态为更新完成后方法会被调用
	public virtual void ShowAssetDownload()
	{
		// Registered as Res.LoadFuncBack in Start. Shows the prompt whose button calls
		// AssetGoDownload.
		if(AssetDownloadUI)
			AssetDownloadUI.SetActive(true);
		
	}
	
	public virtual void AssetGoDownload(GameObject btn)
	{
		StartCoroutine(DoAssetDownload());
	}
	
	/// <summary>
	/// Hides the prompt and tells Res to continue. In start-param mode it waits for one
	/// ToLoadAsset(true) pass, starts another without waiting, then logs on with no button.
	/// </summary>
	public virtual IEnumerator DoAssetDownload()
	{
		if(Res)
		{
			if(AssetDownloadUI)
				AssetDownloadUI.SetActive(false);
			
			Res.ContinueLoadAsset();
			if(UseStartParam)
			{
				yield return StartCoroutine(Res.ToLoadAsset(true));
				StartCoroutine(Res.ToLoadAsset(true));
				GoLogon(null);
				
			}
		}
	}
	
	/// <summary>
	/// Opens Res.VersionURL + GetIDStr suffix + ".apk?ver=" + Res.NewVersionID with
	/// Application.OpenURL. The local iid is not used.
	/// </summary>
	public virtual void GoDownload(GameObject btn)
	{
		int iid = (int)LoginMode;
		
		string idstr = GetIDStr(LoginMode);
		
		string url = "";
		
		url = Res.VersionURL  + idstr + ".apk?ver=" + Res.NewVersionID;
		Application.OpenURL(url);
	}
	
	/// <summary>
	/// Handler for both download prompts' cancel buttons: it quits the application.
	/// </summary>
	public virtual void GoExit(GameObject btn)
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Hides the enter button until ShowTestButton allows it. In non-deferred mode it loads assets
	/// first and stops at DownloadUI if an update is needed, leaving the button hidden. It then
	/// fetches the server list or the server time, fills the slider, and in start-param
	/// non-deferred mode logs on by itself.
	/// </summary>
	public virtual IEnumerator LoadInit()
	{
		ButtonRootObject.SetActive(false);
		if(UseResLaterLoad == false)
		{
			// OnRes blocks DoLogon while loading. It is reset at once when assets are not used;
			// otherwise Update recomputes it from Res.AssetStat.
			OnRes = true;
			Res.ShowStat = false;
			if(Res.UseAsset == false) OnRes = false;
			yield return StartCoroutine(Res.ToLoadAsset(false));
			if(Res.ToUpdate)
			{
				DownloadUI.SetActive(true);
				yield break;
			}
		}
		
		if(UseStartParam == false)
		{
			LoadServerUI.PlayerServerData = core.ServerIDArr;
			yield return StartCoroutine(LoadServerUI.GetServerList());
		}
		else
		{
			yield return StartCoroutine(LoadServerUI.GetServerTime());
		}
		
		LoadSlider.value = 1.0f;
		ShowTestButton();
		
		if(UseStartParam && UseResLaterLoad == false)
			GoLogon(null);
		
		
	}
	
	/// <summary>
	/// Shows the enter button only outside start-param mode, when LoadServerUI.ListStat is 3 and
	/// assets are deferred or already loaded. Called from LoadInit, Update and SetUrl.
	/// </summary>
	public virtual void ShowTestButton()
	{
		if(UseStartParam) return;
		
		if(LoadServerUI.ListStat == 3)
			if(UseResLaterLoad || ResLoaded)
				ButtonRootObject.SetActive(true);
	}
	
	/// <summary>
	/// Runs on Escape. One mode calls the current activity's toExit through UnityPlayer; every
	/// other mode shows the exit confirmation.
	/// </summary>
	public virtual void ToExit()
	{
		if(core.LoginMode == GameLoginMode.LOGIN_GALROLIX)
		{
			ShowExit();
		}
		else if(core.LoginMode == GameLoginMode.LOGIN_AYX)
		{
			AndroidJavaClass cls = null;
			AndroidJavaObject jObj = null;
	
			cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			
			jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
			jObj.Call("toExit");
		}
		else if(core.LoginMode == GameLoginMode.LOGIN_DOWNJOY)
		{
			ShowExit();
			
		}
		else if(core.LoginMode == GameLoginMode.LOGIN_TX)
		{
			ShowExit();
			
		}
		else if(core.LoginMode == GameLoginMode.LOGIN_MI)
		{
			ShowExit();
			
		}
		else if(core.LoginMode == GameLoginMode.LOGIN_TEST01)
		{
			ShowExit();
		}
		else
		{
			ShowExit();
		}
		
	}
	
	public virtual void GoExitOK(GameObject button)
	{
		Application.Quit();
	}
	
	public virtual void GoExitCancel(GameObject button)
	{
		if(ExitObject)
			ExitObject.SetActive(false);
	}

	public virtual void ShowExit()
	{
		if(ExitObject)
			ExitObject.SetActive(true);
	}
	
	/// <summary>
	/// Each frame, in order: exit on Escape, animate the foreground, poll resources, show load
	/// progress, poll platform login, then hand the camera and listener over.
	/// </summary>
	public virtual void Update () 
	{
		if (Input.GetKey(KeyCode.Escape)) 
		{
            ToExit();
        }
		
		ForeShowUpdate();
		
		// The OnLoad == UseResLaterLoad test means deferred mode polls only while LoadGame runs,
		// and non-deferred mode only before it starts.
		if(ResLoaded == false && Res && Res.UseAsset && OnLoad == UseResLaterLoad && OnButtonRequest == false)
		{
			// Logons stay blocked while Res.AssetStat is below 1.
			OnRes = Res.AssetStat < 1;
			string estat = Res.GetStat(false);
			if(estat == "ok")
			{
				ResLoaded = true;
				if(UseResLaterLoad == false)
				{
					ShowTestButton();
				}
			}
			
			if(UseResLaterLoad == false)
			{
				StatLabel.text = "资源加载 ： " + estat;
				LoadSlider.value = Res.GetProcess();
			}
		}
		
		if(OnLoad)
			CheckLoad();
		
		CheckModeLogin();
		
		// Once the loaded UI's camera and listener are enabled, the load scene's are disabled so
		// only one of each stays active.
		if(UIMgr && UIMgr.UICamera && Res && Res.UseAsset && Res.LoadLogicMode)
		{
			if(UIMgr.UICamera.enabled && LoadCamera.enabled)
				LoadCamera.enabled = false;
			if(UIMgr.UIListener.enabled && LoadListener.enabled)
				LoadListener.enabled = false;
		}
		
	}
	
	/// <summary>
	/// Finds the clicked object's index in ShowBtn and sets a window size. 0 gives 337×600, 1 gives
	/// 480×854, and 2 gives 575×1024 because the cast truncates 575.5. An object not in the array
	/// is ignored.
	/// </summary>
	public virtual void GoRes(GameObject button)
	{
		float rw = 575.5f;
		
		int findid = -1;
		for(int i = 0 ; i< ShowBtn.Length;++i)
		{
			if(button != ShowBtn[i])
			{
				continue;
			}
			findid = i;
			break;
		}
		if(findid < 0) return;
		
		if(findid == 0)
		{
			Screen.SetResolution(337,600,false);
			ResStat = 0;
		}
		if(findid == 1)
		{
			Screen.SetResolution(480,854,false);
			ResStat = 1;
		}
		if(findid == 2)
		{
			Screen.SetResolution((int)rw,1024,false);
			ResStat = 2;
		}
		
	}
	
	/// <summary>
	/// In deferred mode the slider first shows ResPercent × asset progress. Once assets are done
	/// (0.999999 absorbs float rounding) and Async exists, it shows ResPercent + the rest × scene
	/// progress. Example with 0.5: assets at 60% show 0.3; scene progress 0.4 then shows 0.7.
	/// </summary>
	public virtual void CheckLoad()
	{
		if(UseResLaterLoad)
		{
			float rp = Res.GetResPercent();
			if(Async != null && (ResLoaded || rp >= 0.999999f))
				LoadSlider.value = ResPercent + (1 - ResPercent) * Async.progress;
			else
				LoadSlider.value = ResPercent * rp;
		}
		else
		{
			LoadSlider.value = Async.progress;
		}
	}
	
	/// <summary>
	/// Logs on with the typed name and password value and no extra parameter.
	/// </summary>
	public virtual void DoLogon()
	{
		StartCoroutine(DoLogon(InputNameLabel.text,PassInput.value,0));
	}
	/// <summary>
	/// Stores the credentials in core and sends the logon request. A parameter array is added only
	/// when param is 1 or more, as after a nickname is set. core.LastError of -1 means success. A
	/// created account then saves the server and info and starts LoadGame; otherwise the nickname
	/// window opens. OnRequest is cleared at the end except on the early return.
	/// </summary>
	public virtual IEnumerator DoLogon(string user,string pass,int param)
	{
		// && binds tighter than ||: the call is blocked by a request in flight, a running resource
		// load, or, in non-deferred mode, assets that are used but not yet loaded.
		if(OnRequest || OnRes || Res.UseAsset && Res.AssetLoaded == false && UseResLaterLoad == false)
			yield break;
		
		OnButtonRequest = true;
		
		StatLabel.text = "请求中";
		OnRequest = true;
		
		string username = user;
		
		string password = pass;
		
		OnProcName = user;
		OnProcPass = pass;
		
		core.Username = username;
		core.Password = password;
		core.ServerURL = url;
		
		
		Array paramArr = null;
		if(param >= 1)
		{
			paramArr = new Array();
			paramArr.push(param);
		}
		
		yield return StartCoroutine(core.RequestServer(@base.SERVER_METHOD_LOGON,paramArr,null));

		if(core.LastError == -1)
		{
			if(CheckCreate())
			{
				StatLabel.text = "已连接  游戏加载中";
				core.Preset = true;
				
				// The first element of the first game data entry is stored as core.InnerName
				// before LoadInfo and SaveInfo run.
				Array udata = (Array)core.ServerDataGameArr[0];
				
				core.InnerName = (string)udata[0];
			
				core.LoadInfo();
				
				if(!UseStartParam)
					LoadServerUI.SaveServer();
				core.SaveInfo();
				StartCoroutine(LoadGame());

			}
			else
			{
	
				ShowNameWindow();
			}
		}
		else
		{
			if(ServerDebug)
				StatLabel.text = "错误:" + core.ServerStatInfo;
			else
				StatLabel.text = "网络中断或用户名密码错误:" + core.LastError;
		}
		OnRequest = false;
	}
	
	
	
	/// <summary>
	/// Reads element 24 of the first game data entry. An empty or null value means the account
	/// still needs a nickname.
	/// </summary>
	public virtual bool CheckCreate()
	{
		if(ForceNickSet == false)
			return true;
		Array t = core.ServerDataGameArr;
		Array t2 = (Array)t[0];
		string nn = (string)t2[24];
		if(nn == "" || nn == null)
			return false;
		return true;
	}
	
	public virtual void ToChooseCard(GameObject button)
	{
		// Any button other than the boy button selects type 1.
		if(button == BoyButtonObject)
			StartCardType = 0;
		else
			StartCardType = 1;
		
		BoyObject.SetActive(StartCardType == 0);
		GirlObject.SetActive(StartCardType == 1);
		
		BoyButton.SetShowNew(StartCardType == 0);
		GirlButton.SetShowNew(StartCardType == 1);
		
	}
	
	/// <summary>
	/// Fills in a random name and syncs the boy and girl visuals and buttons to the current
	/// StartCardType before opening the window.
	/// </summary>
	public virtual void ShowNameWindow()
	{
		
		StatLabel.text = "账号创建";
		string rnick = NRand.GetRandName();
		
		NameSetLabel.text = rnick;
		
		BoyObject.SetActive(StartCardType == 0);
		GirlObject.SetActive(StartCardType == 1);
		
		BoyButton.SetShowNew(StartCardType == 0);
		GirlButton.SetShowNew(StartCardType == 1);
		
		NameWindowObject.SetActive(true);
		
	}
	
	public virtual void ToSetName(GameObject button)
	{
		string nick = NameSetLabel.text;
		
		// Names that NCheck.CheckString scores below 1 are rejected locally, with no request sent.
		if(NCheck.CheckString(nick) < 1)
		{
			StatLabel.text = "非许可命名";
			return;
		}
		
		StartCoroutine(CheckNick(nick));
		
		
	}
	
	public virtual void ToRandName(GameObject button)
	{
		print("to rand name");
		string rnick = NRand.GetRandName();
		
		NameSetLabel.text = rnick;
	}
	
	/// <summary>
	/// Uses the same gate as DoLogon and sends the nickname with the starting card number. Success
	/// needs LastError -1, at least three result elements, and a value of 0 at element 1; any other
	/// value is shown as a rejection.
	/// </summary>
	public virtual IEnumerator CheckNick(string nick)
	{
		if(OnRequest || OnRes || UseResLaterLoad == false && Res.UseAsset && Res.AssetLoaded == false)
			yield break;
		
		OnRequest = true;
		StatLabel.text = "请求中";
		
		OnButtonRequest = true;
		
		NickCheck = 0;
		
		string username = OnProcName;
		
		string password = OnProcPass;
		
		core.Username = username;
		core.Password = password;
		core.ServerURL = url;
		
		//init_card: 1 or 11
		int initnum = 1 + StartCardType * 10;
		
		Array paramArr = new Array(nick,initnum);
		
		
		yield return StartCoroutine(core.RequestServer(@base.SERVER_METHOD_CHANGENICK,paramArr,null));
		
		if(core.LastError == -1)
		{
			Array rd = core.ServerDataGameArr;
			if(rd != null && rd.length >= 3)
			{
				int chk = Convert.ToInt32(rd[1]);
				if(chk == 0)
				{
					NickCheck = 1;
					StatLabel.text = "昵称设置成功";
				
					// Cleared before DoLogon starts, because DoLogon would otherwise stop at its
					// own OnRequest gate.
					OnRequest = false;
					NameWindowObject.SetActive(false);
				
					StartCoroutine(DoLogon(username,password,1));
					yield break;
				}
				else
				{
					NickCheck = 2;
					StatLabel.text = "昵称重复:" + chk;
				}
			}
			else
			{
				StatLabel.text = "昵称检查出错";
				NickCheck = -1;
			}
		}
		else
		{
			StatLabel.text = "网络中断或用户名密码错误";
			NickCheck = -1;
		}
		OnRequest = false;
		
	}
	
	/// <summary>
	/// Polled by Update while OnLogin is set. "0" means keep waiting, "-1" stops polling, and any
	/// other text is handed to GetLoginData. For LOGIN_GALROLIX in start-param mode, the text is
	/// the StartParam built by GoLogon.
	/// </summary>
	public virtual void CheckModeLogin()
	{
		if(OnLogin == false)
			return;
		
		string str = "";
		if(!UseStartParam)
		{
			AndroidJavaClass cls = null;
			AndroidJavaObject jObj = null;
			if(LoginMode == GameLoginMode.LOGIN_GALROLIX)
			{
				cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
				str = jObj.Call<string>("CheckStat");
			}
			else if(LoginMode == GameLoginMode.LOGIN_AYX)
			{
				cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
				str = jObj.Call<string>("CheckStat");		
			}
			else if(LoginMode == GameLoginMode.LOGIN_DOWNJOY)
			{
				str = DownJoyPlugin.GetInstance(serverid).CheckStat();
			}
			else if(LoginMode == GameLoginMode.LOGIN_TX)
			{
				cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
				str = jObj.Call<string>("CheckStat");		
			}
			else if(LoginMode == GameLoginMode.LOGIN_MI)
			{
				cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
				str = jObj.Call<string>("CheckStat");	
			}
			else if(LoginMode == GameLoginMode.LOGIN_TEST01)
			{
				str = "0";
			}
		}
		if(UseStartParam && LoginMode == GameLoginMode.LOGIN_GALROLIX)
		{
			str = StartParam;
		}
		
		
		if(str == "0")
		{
		
		}
		else if(str == "-1")
		{
			OnLogin = false;
		}
		else
		{
			GetLoginData(str);
		}	
	}
	
	/// <summary>
	/// Copies the selected server into core.ServerID first. Inner mode checks the name and calls
	/// DoLogon. Other modes pass the same gate as DoLogon, set OnLogin so Update polls, and set
	/// ResLoaded. They then either build test credentials, call the native Login, or read the
	/// start-param file. Any exception is shown in the status and clears OnLogin.
	/// </summary>
	public virtual void GoLogon(GameObject button)
	{
		core.ServerID = LoadServerUI.PreDataNum;
		
		if(LoginMode == GameLoginMode.LOGIN_INNER)
		{
			string name = InputNameLabel.text;
			if(NCheck.CheckString(name) < 1)
			{
				print("name error");
				return;
			}
			DoLogon();
		}
		string chstat = "\"";
		if(LoginMode != GameLoginMode.LOGIN_INNER)
		{
			
			if(OnRequest || OnRes || Res.UseAsset && Res.AssetLoaded == false && UseResLaterLoad == false)
				return;
			
			try
			{
				OnLogin = true;
			
				ResLoaded = true;
				
				if(LoginMode == GameLoginMode.LOGIN_TEST01)
				{
					string username = InputNameLabel.text;
					if(NCheck.CheckString(username) < 1)
					{
						print("name error");
						return;
					}
					string passwd = PassInput.value;
					// Test mode sends the name, an empty channel id and the MD5 of the password as
					// the JSON array used as the password.
					string spasswd = GameTool.Md5Sum(passwd);
					string channelid = "";
					string arg = "[" + chstat + username +chstat + "," 
					 	+ chstat + channelid+  chstat + "," 
						+ chstat + spasswd +  chstat + "]";
					core.UseMd5Pass = false;
					OnLogin = false;
					StartCoroutine(DoLogon(username,arg,0));
						
				}
				if(!UseStartParam)
				{
					AndroidJavaClass cls = null;
					AndroidJavaObject jObj = null;
					if(LoginMode == GameLoginMode.LOGIN_GALROLIX)
					{
						cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
						jObj.Call<string>("Login");
					}
					else if(LoginMode == GameLoginMode.LOGIN_AYX)
					{
						cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
						jObj.Call<string>("Login");
					}
					else if(LoginMode == GameLoginMode.LOGIN_DOWNJOY)
					{
						DownJoyPlugin.GetInstance(serverid).Login();
					}
					else if(LoginMode == GameLoginMode.LOGIN_TX)
					{
						int[] targs = new int[1];
						cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
						jObj.Call<string>("Login",targs);
						
					}
					else if(LoginMode == GameLoginMode.LOGIN_MI)
					{
						cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						jObj = cls.GetStatic<AndroidJavaObject>("currentActivity");
						jObj.Call<string>("Login");
					}
				}			
				if(UseStartParam && LoginMode == GameLoginMode.LOGIN_GALROLIX)
				{
					
					// The file sits next to the data folder: Application.dataPath + "/../" +
					// PCStartParamPath.
					string filename = Application.dataPath +"/../" + PCStartParamPath;
					StartParam = "";
					string idstr = ReadFile(filename,1);
					
					// Only the first line is used. Example: "h/p?username=a&time=5&server_id=2003"
					// gives base "h/p" + PCStartIndexName, nick "a", time "5" and server 2003 %
					// 1000 = 3.
					string[] temp = idstr.Split("?"[0]);
					
					string param = temp[0];
					param += PCStartIndexName;
					
					int sid = 0;
					
					string nick = "";
					string time = "";
					string retime = "";
					string adult = "";
					string sign = "";
					
					string[] targs = temp[1].Split("&"[0]);
					int argnum = targs.Length;
					for(int i = 0 ; i < argnum; i++)
					{
						string[] args = targs[i].Split("="[0]);
						// Pairs without '=' are skipped; unknown keys are ignored.
						if(args.Length < 2)
						{
							continue;
						}
					
						
						
						if(args[0] == "username")
						{
							nick = args[1];
						}
						else if(args[0] == "time")
						{
							time = args[1];
							retime = time;
						}
						else if(args[0] == "adult")
						{
							adult = args[1];
						}
						else if(args[0] == "sign")
						{
							sign = args[1];
						}
						else if(args[0] == "product_id")
						{
							
						}
						else if(args[0] == "server_id")
						{
							// int.Parse throws on a non-numeric value, which the catch below
							// reports.
							sid = int.Parse(args[1])%1000;
						}
						
						
						
						
					}
					
					
					// The two leading zeros put nick, time, adult and sign at items 2..5, where
					// GetLoginData reads the username, session, channel and extra.
					StartParam = "[0, 0, " + chstat + nick + chstat + "," 
	 					+ chstat + retime+ chstat + "," 
					 	+ chstat + adult + chstat + "," 
						+ chstat + sign + chstat + "]";
	
					core.ServerID = sid;
					
					
					SetUrl(param,sid,false);
					
					// Deleted once parsed. A failure to read or delete also ends in the catch.
					System.IO.File.Delete(filename);
					
				}
			}
			catch(Exception e)
			{
				OnLogin = false;
				StatLabel.text = "平台加载错误：" + e.ToString();
			}
		}
	
		
		
	}
	/// <summary>
	/// Returns if resources are loading or a load is already running. It swaps the input for the
	/// foreground and, in deferred mode, loads assets, restoring the input if an update is needed.
	/// In logic mode it shows Res, finds the UI manager, destroys the music and stops. Otherwise it
	/// keeps the music, Res and the named objects across the scene change and loads LoadName
	/// asynchronously.
	/// </summary>
	public virtual IEnumerator LoadGame()
	{
		if(OnRes)
			yield break;
		if(OnLoad)
			yield break;
		OnLoad = true;
		LoadSlider.value = 0;
		
		InputContent.SetActive(false);
		ForeContent.SetActive(true);
		
		if(UseResLaterLoad == true)
		{
			OnRes = true;
			Res.ShowStat = false;
			if(Res.UseAsset == false) OnRes = false;
			yield return StartCoroutine(Res.ToLoadAsset(false));
			if(Res.ToUpdate)
			{
				DownloadUI.SetActive(true);
				OnLoad = false;
				InputContent.SetActive(true);
				ForeContent.SetActive(false);
				yield break;
			}
		}
		
		if(Res.UseAsset && Res.LoadLogicMode)
		{
			Res.ShowObj(true);
			// Found by name. The object must exist in logic mode, or GetComponent is called on
			// null.
			UIMgr = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
			Destroy(MusicObj);
			OnLoad = false;
			
			InputContent.SetActive(true);
			ForeContent.SetActive(false);
			yield break;
		}
		ResLoaded = true;
		int ftip = UnityEngine.Random.Range(0,MaxForeShowTipNum);
		
		StartCoroutine(SetForeInfo(ftip));
		
		TestID = ftip;
		
		if(MusicObj)
			DontDestroyOnLoad(MusicObj);
		
		
		if(Res && Res.UseAsset)
		{
			DontDestroyOnLoad(Res.gameObject);
		

			Res.ShowObj(true);
			
			GameObject myObj = GameObject.Find("Info");
			if(myObj)
				DontDestroyOnLoad(myObj);
			
			myObj = GameObject.Find("base");
			if(myObj)
				DontDestroyOnLoad(myObj);
			
			myObj = GameObject.Find("Audio");
			if(myObj)
				DontDestroyOnLoad(myObj);
			
			myObj = GameObject.Find("Game UI");
			if(myObj)
				DontDestroyOnLoad(myObj);
			
			
		}
		
		// Kept in Async so CheckLoad can show its progress.
		Async = Application.LoadLevelAsync(LoadName);
			
		yield return Async;
		
	}
	
	/// <summary>
	/// Shows the foreground with a random tip. Random.Range with these bounds gives a value of 0 or
	/// more.
	/// </summary>
	public virtual void GoTest(GameObject button)
	{

		TestID = UnityEngine.Random.Range(0,MaxForeShowTipNum);
		if(TestID >= 0)
		{
			ForeShow.SetActive(true);
			StartCoroutine(SetForeInfo(TestID));
		}
		else
		{
			InputContent.SetActive(true);
			ForeShow.SetActive(false);
			if(TestID == -2)
				TestButton.SetSelected(false);
			else
				TestButton.SetSelected(true);
				
		}
	}
	
	
	
	//前景画面控制
	
	public virtual void ForeShowUpdate()
	{
		bool dc = true;
		
		CheckForeShowBack();
		
		
		if(OnLoad || Res && Res.AssetLoaded == false && UseResLaterLoad == false)
		{
			if(ForeShow.activeSelf == false)
			{
				ForeShow.SetActive(true);
				MidShow.SetActive(false);
			}
		}
		else
		{
			if(ForeShow.activeSelf == dc)
			{
				ForeShow.SetActive(false);
				MidShow.SetActive(true);
			}
		}
	}
	
	//控制前景显示
	public virtual void CheckForeShowBack()
	{
		bool dt = true;
		
		int idx = -1;
		
		int pn = 0;
		
		if(ForeShowBackObject.Length != 3)
			return;
		for(pn = 0 ; pn < 3;++pn)
		{
			int j = pn - ForeShowOnBackNum;
			if(j > 1)
				j = -1;
			if(j < -1)
				j = 1;
			
			int ppos = 220*j;
			
			float newscale = 1.0f - Mathf.Abs(j) * 0.2f;
			
			Vector3 lp = ForeShowBackObject[pn].transform.localPosition;
			// Within one step the card snaps to its target; otherwise it moves one step toward it.
			// The head widgets are hidden while a card moves and shown when one settles, so the
			// last card checked decides their state for the frame.
			if(Mathf.Abs(lp.x - ppos) <= ForeShowXChange)
			{
				lp.x = ppos;
				if(HeadTex.gameObject.activeSelf == false)
				{
					HeadTex.gameObject.SetActive(true);
					HeadInfoLabel.gameObject.SetActive(true);
					HeadLabel.gameObject.SetActive(true);
				}
			}
			else
			{
				lp.x = lp.x > ppos ? lp.x - ForeShowXChange : 
					lp.x + ForeShowXChange;
				if(HeadTex.gameObject.activeSelf == dt)
				{
					HeadTex.gameObject.SetActive(false);
					HeadInfoLabel.gameObject.SetActive(false);
					HeadLabel.gameObject.SetActive(false);
				}
			}
			ForeShowBackObject[pn].transform.localPosition = lp;
			
			
			Vector3 ls = ForeShowBackObject[pn].transform.localScale;
			
			
			
			// Scale x moves by one step or snaps the same way; y copies x and z is left alone.
			if(Mathf.Abs(ls.x -newscale) > ForeShowScaleChange)
				ls.x = ls.x > newscale ? ls.x - ForeShowScaleChange :
				ls.x + ForeShowScaleChange;
			else
				ls.x = newscale;
			
			ls.y = ls.x;
			ForeShowBackObject[pn].transform.localScale = ls;
		}
		
		
	}
	
	//点击切换显示
	public virtual void GoForeShowLeft(GameObject button)
	{
		
		ForeShowOnBackNum--;
		if(ForeShowOnBackNum < 0)
			ForeShowOnBackNum = 2;
		
		ForeShowID--;
		if(ForeShowID < 0)
			ForeShowID = MaxForeShowIDNum - 1;
		int pn = 0;
		int j = 0;
		for(pn = 0; pn < 3;++pn)
		{
			j = pn - ForeShowOnBackNum;
			if(j > 1)
				j = -1;
			if(j < -1)
				j = 1;
			
			int ppos = 220*j;
			int cpos = (int)ForeShowBackObject[pn].transform.localPosition.x;
			// A card whose target is more than 300 units away is crossing from one side to the
			// other and is drawn behind at depth 9. Example: centre goes from 1 to 0, and card 2
			// at x 220 must go to −220, 440 away.
			if(Mathf.Abs(ppos - cpos) > 300)
				ForeShowBackTex[pn].depth = 9;
			else
				ForeShowBackTex[pn].depth = 10;
		}
		
		HeadTex.gameObject.SetActive(false);
		HeadInfoLabel.gameObject.SetActive(false);
		HeadLabel.gameObject.SetActive(false);
		
		int rid = UnityEngine.Random.Range(0,MaxForeShowTipNum);
		StartCoroutine(SetForeInfo(rid));
		
	}
	
	//点击切换显示
	public virtual void GoForeShowRight(GameObject button)
	{
		
		
		// Mirrors GoForeShowLeft in the other direction.
		ForeShowOnBackNum++;
		if(ForeShowOnBackNum > 2)
			ForeShowOnBackNum = 0;
		
		ForeShowID++;
		if(ForeShowID >= MaxForeShowIDNum)
			ForeShowID = 0;
		int pn = 0;
		int j = 0;
		for(pn = 0; pn < 3;++pn)
		{
			j = pn - ForeShowOnBackNum;
			if(j > 1)
				j = -1;
			if(j < -1)
				j = 1;
			
			int ppos = 220*j;
			int cpos = (int)ForeShowBackObject[pn].transform.localPosition.x;
			if(Mathf.Abs(ppos - cpos) > 300)
				ForeShowBackTex[pn].depth = 9;
			else
				ForeShowBackTex[pn].depth = 10;
		}
		
		HeadTex.gameObject.SetActive(false);
		HeadInfoLabel.gameObject.SetActive(false);
		HeadLabel.gameObject.SetActive(false);
		
		int rid = UnityEngine.Random.Range(0,MaxForeShowTipNum);
		
		StartCoroutine(SetForeInfo(rid));
	}
	
	public virtual void SetForeShow()
	{
		
	}
	
	//设置前景信息
	
	public virtual IEnumerator SetForeInfo(int id)
	{
		yield return null;
		
		// ForeShowID must stay in 0..MaxForeShowIDNum-1 and id must index cont.Content; the
		// left/right handlers wrap ForeShowID, and callers pass a tip index below
		// MaxForeShowTipNum.
		LoadShowContent cont = ShowInfo.LoadShowContentArr[ForeShowID];
		
		int infonum = cont.ID + 1;
		
		HeadLabel.text = "" + cont.Name;
		
		HeadInfoLabel.text = "" + cont.Content[id];
		
		HeadTex.mainTexture = ShowInfo.InfoPic[cont.HeadID];
		HeadTex.MakePixelPerfect();
		
	}
	
	/// <summary>
	/// Example: inurl "h/p" with a mode value of 3 gives "h/p?channel=3". It then re-checks whether
	/// the enter button can show.
	/// </summary>
	public virtual void SetUrl(string inurl,int servid,bool debug)
	{
		serverid = servid;
		
		ServerDebug = debug;
		int iid = (int)LoginMode;

		url = inurl +"?channel=" + iid;
		print("url : " + url);
		ShowTestButton();
	}
 	

	/// <summary>
	/// lines is 1-based. The whole file is read even when lines is 0, which returns "".
	/// </summary>
	public virtual string ReadFile(string  filename,int lines)
	{
		string[] lineOfRaw = System.IO.File.ReadAllLines (filename);
		if (lines == 0)
						return "";
		return lineOfRaw [lines-1];
	}
	
	
	
	
	
}
