/*
 * Drives an in-game guide overlay with three jobs. It stores sound and film settings in numbered
 * user server flags on GameGuide, shows a help page for each UI in UseUIArr whose flag is still
 * unset, and highlights a focus spot with optional head and info markers. It also plays an intro
 * sequence, either as fading title pictures or as text pages with option labels. Start calls
 * SetObject, which finds child objects by path and wires button callbacks. CheckFlagUI remembers
 * the last UI, stat and player level so unchanged screens are not processed twice, and NextPreface
 * is a coroutine gated by OnShowNext.
 */
using UnityEngine;

[System.Serializable]
public class ZALLARELGuideUI : ZALLARELBaseUI
{
	public string UIObjectName; 
	
	//Manga
	public bool UseManga;
	
	//focus obj
	[System.NonSerialized]
	public GameObject FocusObject;
	[System.NonSerialized]
	public UITexture FocusTex;
	
	[System.NonSerialized]
	public GameObject HeadObject;
	
	[System.NonSerialized]
	public GameObject InfoObject;
	[System.NonSerialized]
	public UILabel InfoLabel;
	
	[System.NonSerialized]
	public ZALLARELButtonUI FocusButton;
	
	//content
	[System.NonSerialized]
	public GameObject ContentObject;
	[System.NonSerialized]
	public ZALLARELButtonUI ContentButton;
	[System.NonSerialized]
	public UITexture ContentBackTex;
	[System.NonSerialized]
	public TweenAlpha ContentBackTween;
	[System.NonSerialized]
	public UILabel ContentShowLabel;
	[System.NonSerialized]
	public TweenAlpha ContentShowTween;
	[System.NonSerialized]
	public ZALLARELButtonUI[] OptionButton;
	[System.NonSerialized]
	public TweenAlpha[] OptionTween;
	[System.NonSerialized]
	public UILabel[] OptionLabel;

	/// <summary>
	/// ShowPreface sets this to -1 so the first increment in NextPreface selects entry 0.
	/// </summary>
	public int NowShowTitleNum; // -1 for show vs pic
	public int MaxOptionNum; // max count of option label
	public float FadeTime;
	/// <summary>
	/// Set to true while NextPreface is running its fades; any NextPreface started meanwhile exits
	/// at once, so rapid clicks cannot skip pages.
	/// </summary>
	public bool OnShowNext; // no fresh page when on show next title
	
	[System.NonSerialized]
	public ZALLARELButtonUI FreshButton;
	//GameGuide with flag server
	public Guide GameGuide; // Focus & Manga
	
	//ui control
	public bool OnActive;
	//Set data
	public int SetVoiceVolume; //0~10 setting 0=TurnOff, 10=TurnOn(MaxVolume)
	public int SetMusicVolume;
	public int SetEffectVolume;
	public int SetAlwaysShowFilm; //0=Black 1=AutoHideFilm
	
	//check flag
	public ZALLARELBaseUI[] UseUIArr; // use ui for focus
	/// <summary>
	/// OnFocusUI, OnFocusStat and OnFocusLevel hold the values from the last CheckFlagUI run; -1
	/// and null mean nothing has been checked yet.
	/// </summary>
	public ZALLARELBaseUI OnFocusUI;
	public int OnFocusStat;
	public int OnFocusLevel;
	/// <summary>
	/// True only while CheckFlagUI is inside GameGuide.CheckFlagDone, so a FreshFlagShow triggered
	/// from there returns early instead of recursing.
	/// </summary>
	private bool OnCheckDone; // reproc

	public ZALLARELGuideUI()
	{
		UIObjectName = "Guide UI";
		MaxOptionNum = 4;
		FadeTime = 1.2f;
		OnFocusStat = -1; // no stat
		OnFocusLevel =-1; // no level
	}

	public override void GetAllSet()
	{
		int SaveStartNum;
		
		//music
		SaveStartNum = 0 + GameGuide.SetFlagStartNum;
		// The four settings use consecutive flags starting at SetFlagStartNum, in the order music,
		// effect, voice, film; SaveAllSet must write them in the same order.
		SetMusicVolume = GameGuide.GetUserServerFlag(SaveStartNum + 0);
		SetEffectVolume = GameGuide.GetUserServerFlag(SaveStartNum + 1);
		SetVoiceVolume = GameGuide.GetUserServerFlag(SaveStartNum + 2);
		SetAlwaysShowFilm = GameGuide.GetUserServerFlag(SaveStartNum + 3);
	}

	public override void ApplyAllSet()
	{
		// setting sound
		if (UIManager.Sound != null)
		{
			// The stored value is inverted into a 0..1 volume: 0 gives 1.0 and 10 gives 0.0; for
			// example 3 gives (10-3)/10 = 0.7.
			float vol = (float)1.0f*(10-SetMusicVolume)/10.0f; // 0~1
			UIManager.Sound.SetMusicVolume(vol);
			
			vol = (float)1.0f*(10-SetEffectVolume)/10.0f; // 0~1
			UIManager.Sound.SetEffectVolume(vol);
			
			vol = (float)1.0f*(10-SetVoiceVolume)/10.0f; // 0~1
			UIManager.Sound.SetVoiceVolume(vol);
		}
	}

	public override void SaveAllSet()
	{
		int SaveStartNum;
		
		//music
		SaveStartNum = 0 + GameGuide.SetFlagStartNum;
			
		//use server flag for save data
		GameGuide.SetUserServerFlag(SaveStartNum+0,SetMusicVolume);
		GameGuide.SetUserServerFlag(SaveStartNum+1,SetEffectVolume);
		GameGuide.SetUserServerFlag(SaveStartNum+2,SetVoiceVolume);
		GameGuide.SetUserServerFlag(SaveStartNum+3,SetAlwaysShowFilm);
		
		// One save call after all four flags are written.
		GameGuide.SaveGuideData();
	}

	public override void FreshFlagShow()
	{
		FreshFlagShow(false);
	}

	public override void FreshFlagShow( bool fresh )
	{
		FreshFlagShow(fresh,false);
	}
	
	public override void FreshFlagShow( bool fresh, bool onClick )
	{
		InitUI();
		
		// Clearing the remembered focus makes CheckFlagUI process the active UI even if it is
		// unchanged.
		if (fresh)
		{
			OnFocusUI = null;
			OnFocusStat = -1;
			OnFocusLevel = -1;
		}
		
		//check current ui
		if (!UIManager || OnCheckDone) return;
		ZALLARELBaseUI ui = UIManager.GetActiveUI();
		if (!ui) return;
		
		CheckFlagUI(ui,onClick);
	}

	public override void CheckFlagUI( ZALLARELBaseUI ui )
	{
		CheckFlagUI( ui, false );
	}

	public override void CheckFlagUI( ZALLARELBaseUI ui, bool onClick )
	{
		if (GameGuide == null) return;
		
		// get
		int ReadStat = ui.GetStat();
		// Player level is taken from the fifth element of PersonDataArr; Convert.ToInt32 throws if
		// that value is not numeric.
		int ReadLevel = System.Convert.ToInt32(UIManager.PlayerNet.PersonDataArr[4]);
		int ReadIndex = 0;
		// Unless this run comes from a click, the method stops below when the UI, its stat and the
		// level all match the last focused values.
		int ReadLength = UseUIArr.Length;
		
		//check on focus user ui
		if (!onClick && ui != null && OnFocusUI != null && ui == OnFocusUI
			&& ReadStat == OnFocusStat && ReadLevel == OnFocusLevel) return;
		
		//check flag
		ReadIndex = 0;
		// First pass: the UI's help flag is UIFlagStartNum plus its index in UseUIArr, e.g. index
		// 2 with start 10 gives flag 12. The flag is set and saved only when HelpUI actually shows
		// a page, so a UI without a page is tried again next time.
		while (ReadIndex < ReadLength)
		{
			if (UseUIArr[ReadIndex] == ui)
			{
				int Index = ReadIndex+GameGuide.UIFlagStartNum;
				if (!GameGuide.CheckUserServerFlag(Index))
				{
					if (UIManager.HelpUI.ShowHelp(ReadIndex))
					{
						GameGuide.SetUserServerFlag(Index,1);
						GameGuide.SaveGuideData();
					}
				}
				break;
			}
			ReadIndex++;
		}
		
		//refresh
		bool fresh = !(OnFocusLevel == ReadLevel);
		
		//set focus
		OnFocusUI = ui;
		OnFocusStat = ReadStat;
		// fresh was computed before OnFocusLevel is overwritten here, so any level change,
		// including the first check, re-runs ProcFlag(-1,-1,true) below.
		OnFocusLevel = ReadLevel;
		
		//check flag refresh
		if (fresh) GameGuide.ProcFlag(-1,-1,true);
		
		// Passes onClick to CheckFlagDone as 1 or 0.
		int iii = 0;
		if (onClick) iii = 1;

		//get
		ReadIndex = 0;
		// Second pass: for a listed UI, CheckFlagDone receives the negated index as id (index 3
		// gives -3, index 0 gives 0), with OnCheckDone guarding against re-entry.
		while (ReadIndex < ReadLength)
		{
			if (UseUIArr[ReadIndex] == ui)
			{
				OnCheckDone= true;
				GameGuide.CheckFlagDone(ReadIndex,ReadStat,-ReadIndex,null,iii); //set id with minus
				OnCheckDone= false;
				// When ProcFlag returns false, FocusObject keeps whatever active state it already
				// had.
				if (GameGuide.ProcFlag(ReadIndex,ReadStat,false))
					FocusObject.SetActive(true);
				
				return;
			}
			ReadIndex++;
		}
		
		// A UI that is not in UseUIArr gets no focus highlight.
		FocusObject.SetActive(false);
	}

	public override void SetFocus( FlagSet fset, int id )
	{
		//focus
		float ReadNum;
		
		// Every fset array is indexed by the same id; only x and y are replaced, so the texture
		// keeps its z.
		ReadNum = fset.PosArr[id].x;
		Vector3 pos = FocusTex.transform.localPosition;
		pos.x = ReadNum;
		FocusTex.transform.localPosition = pos;
		
		ReadNum = fset.PosArr[id].y;
		pos = FocusTex.transform.localPosition;
		pos.y = ReadNum;
		FocusTex.transform.localPosition = pos;
		
		//head position
		if (fset.UseHeadArr[id])
		{	
			HeadObject.SetActive(true);
			
			ReadNum = fset.HeadPosArr[id].x;
			pos = HeadObject.transform.localPosition;
			pos.x = ReadNum;
			HeadObject.transform.localPosition = pos;
			
			ReadNum = fset.HeadPosArr[id].y;
			pos = HeadObject.transform.localPosition;
			pos.y = ReadNum;
			HeadObject.transform.localPosition = pos;
		}
		else HeadObject.SetActive(false);
		
		//info position
		if (fset.InfoArr[id] != string.Empty)
		{
			// The info box appears only when the text differs from string.Empty, and its label
			// takes that text.
			InfoObject.SetActive(true);
			
			ReadNum = fset.InfoPosArr[id].x;
			pos = InfoObject.transform.localPosition;
			pos.x = ReadNum;
			InfoObject.transform.localPosition = pos;
			
			ReadNum = fset.InfoPosArr[id].y;
			pos = InfoObject.transform.localPosition;
			pos.y = ReadNum;
			InfoObject.transform.localPosition = pos;
			
			InfoLabel.text = fset.InfoArr[id];
		}
		else InfoObject.SetActive(false);
		
		//Focus Button
		int GetIndex = fset.UIBindIDArr[id];
		// UIBindIDArr maps this focus to an index in UseUIArr; an out-of-range value such as -1
		// yields null, which matches OnFocusUI only when nothing is focused.
		ZALLARELBaseUI ui = null;
		if (GetIndex >= 0 && GetIndex < UseUIArr.Length) ui = UseUIArr[GetIndex];

		// Clicking the focus button calls OnFocusButton, which reruns the flag check with onClick
		// true.
		if (OnFocusUI == ui) FocusButton.SetShow(fset.OnClick); // focus
		else FocusButton.SetShow(false); // not focuse
		
		OnActive = true;
	}

	public override void SetNoFocus()
	{
		InitUI();
		FocusObject.SetActive(false);
	}

	private void SetObject()
	{
		// The manager is looked up on the object named "Data Logic Root" only if none is assigned
		// yet.
		if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if (UIObject == null) UIObject = UIManager.FindUIObject(UIObject,UIObjectName); 
		// The UI object is activated before the child lookups below.
		ShowUI(true);
		
		string PanelName;
		
		PanelName = "Guide Panel/";
		this.PanelName = PanelName;
		if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, PanelName); //for open & close
		
				
		string ContentName;
		
		ContentName = PanelName+"Content/";
		if (ContentObject == null) ContentObject = UIManager.FindUIObject(UIObject,ContentName);
		
		// The button wraps the content background texture, so clicking the page advances the
		// preface.
		if (ContentButton == null) ContentButton = new ZALLARELButtonUI(UIManager, UIObject, ContentName+"Back Tex");
		ContentButton.InitButton(GoPrefaceNext);
		if (ContentBackTex == null) ContentBackTex = (UITexture)UIManager.FindUIComponent(UIObject,ContentName+"Back Tex","UITexture");
		// Each tween is read from the same object as its widget and stays null when the widget is
		// missing.
		if (ContentBackTex) ContentBackTween = ContentBackTex.gameObject.GetComponent<TweenAlpha>();
		
		if (ContentShowLabel == null) ContentShowLabel = (UILabel)UIManager.FindUIComponent(UIObject,ContentName+"Info Label","UILabel");
		if (ContentShowLabel) ContentShowTween = ContentShowLabel.gameObject.GetComponent<TweenAlpha>();
		
		// Option arrays are rebuilt on every call, sized by MaxOptionNum. Objects are named with a
		// fixed "0" prefix from 1, e.g. "Option Label 01" stored at index 0.
		OptionButton = new ZALLARELButtonUI[MaxOptionNum];
		OptionLabel = new UILabel[MaxOptionNum];
		OptionTween = new TweenAlpha[MaxOptionNum];
		
		int i = 0;
		for (i = 1;i <= MaxOptionNum;i++)
		{
			OptionButton[i-1] = new ZALLARELButtonUI(UIManager, UIObject, ContentName+"Option Label 0"+i);
			OptionLabel[i-1] = (UILabel)UIManager.FindUIComponent(UIObject,ContentName+"Option Label 0"+i,"UILabel");
			if (OptionButton[i-1] != null) OptionButton[i-1].InitButton(OnOption);
			if (OptionLabel[i-1]) OptionTween[i-1] = OptionLabel[i-1].gameObject.GetComponent<TweenAlpha>();
		}
		
		// Content stays hidden until ShowPreface turns it on.
		ContentObject.SetActive(false);
		
		//continue
		if (FreshButton == null) FreshButton = new ZALLARELButtonUI(UIManager, UIObject, PanelName+"Fresh Btn");
		FreshButton.InitButton(GoFresh);
		
		//focus : Panel.Focus
		string FocusName = PanelName+"Focus/";
		if (FocusObject == null) FocusObject = UIManager.FindUIObject(UIObject, FocusName); //for open & close
		if (FocusTex == null) FocusTex = (UITexture)UIManager.FindUIComponent(UIObject, FocusName+"Focus Tex", "UITexture");
		if (HeadObject == null) HeadObject = UIManager.FindUIObject(UIObject, FocusName+"Head Tex");
		if (InfoObject == null) InfoObject = UIManager.FindUIObject(UIObject, FocusName+"Info Tex");
		if (InfoLabel == null) InfoLabel = (UILabel)UIManager.FindUIComponent(UIObject, FocusName+"Info Tex/Info Label","UILabel");
		if (FocusButton == null) FocusButton = new ZALLARELButtonUI(UIManager, UIObject, FocusName+"Back Btn");
		FocusButton.InitButton(OnFocusButton);

		UIManager.SetCompValue(null,null,"Texture2D",ContentBackTex,"UITexture",true,true);
		
		// Focus parts start hidden until SetFocus places them.
		FocusObject.SetActive(false);
		HeadObject.SetActive(false);
		InfoObject.SetActive(false);
	}

	public override void OnFocusButton( GameObject button )
	{
		FreshFlagShow(false,true);
	}
	
	public override void OnOption( GameObject button )
	{
		StartCoroutine( NextPreface() );
	}

	public override bool CheckTitle()
	{
		// Since Linked is true, the second test reduces to flag 1 being unset. The result is false
		// when flag 0 is unset, or when flag 0 is set but flag 1 is not. It is true when GameGuide
		// is missing or both flags are set.
		bool Linked = true;
		
		if (GameGuide == null) return true;
		bool CheckGuide = GameGuide.CheckUserServerFlag(0); //0 Guide
		bool CheckTitle = GameGuide.CheckUserServerFlag(1); //1 Guide Preface
		
		if (!CheckGuide) return false;
		if (!CheckTitle && CheckGuide == Linked) //link
			return false;
		
		return true;
	}

	public override System.Collections.IEnumerator ShowPreface()
	{
		// Without manga, the content is hidden, one frame passes, and flag step 0 is closed. With
		// manga, music type 0 starts and NextPreface runs as its own coroutine.
		if (!UseManga)
		{
			ContentObject.SetActive(false);
			yield return null;
			GameGuide.CheckFlagDone(0, -1,0,null,0); // need close self
		}
		else
		{
			ContentObject.SetActive(true);
			UIManager.Sound.CastTypeMusic(0,false);
			NowShowTitleNum = -1;
			
			StartCoroutine( NextPreface() );
		}
	}

	public override System.Collections.IEnumerator NextPreface()
	{
		// Exits while a previous run is still fading.
		if (OnShowNext) yield break; // wait
		
		NowShowTitleNum++;
		if (GameGuide.UseTitlePic)
		{
			GameGuide.PrepareTitleData();
			// After the increment, an index past the last title picture ends the sequence: content
			// is hidden, step 0 is closed, music switches to type 1, the texture is cleared and
			// the title data is released.
			if (NowShowTitleNum >= 0 && NowShowTitleNum >= GameGuide.TitlePicArr.Length)
			{
				ContentObject.SetActive(false);
				if (GameGuide == null) yield break;
				GameGuide.CheckFlagDone(0, -1,0,null,0); // need close self
				
				UIManager.Sound.CastTypeMusic(1,false);
				UIManager.SetCompValue(null,null,"Texture2D",ContentBackTex,"UITexture",true,true);
				GameGuide.ReleaseTitleData();
				
				yield break;
			}
			
			OnShowNext = true;
			
			// Each picture step fades the tween, waits FadeTime, swaps the texture, plays the
			// tween back and waits again: 2 × 1.2 = 2.4 seconds with the default FadeTime.
			ContentBackTween.from = 0; // alpha
			ContentBackTween.to = 1.0f; // alpha
			ContentBackTween.Play(false); // forward=false -> play
			
			yield return new WaitForSeconds(FadeTime); // wait end
			
			if (NowShowTitleNum < 0) NowShowTitleNum = 0; // min pic is 0
			
			if (ContentBackTex)
				UIManager.SetCompValue(null,GameGuide.TitlePicArr[NowShowTitleNum],"Texture2D",ContentBackTex,"UITexture",true);
			
			ContentBackTween.Play(true); // forward=true -> reverse play
			
			yield return new WaitForSeconds(FadeTime); // wait end
			
			OnShowNext = false;
		}
		else
		{
			//continue
			if (NowShowTitleNum >= GameGuide.OnUseTitleDataNum)
			{
				// Text mode ends once the index reaches OnUseTitleDataNum, in the same way as
				// picture mode but without clearing a texture or releasing data.
				ContentObject.SetActive(false);
				if (GameGuide == null) yield break;
				GameGuide.CheckFlagDone(0, -1,0,null,0); // need close self
				
				UIManager.Sound.CastTypeMusic(1,false);
				yield break;
			}
			
			OnShowNext = true;
			//init before
			int i = 0;
			// The first page clears all labels at once; later pages first fade the old text out
			// over FadeTime.
			if (NowShowTitleNum == 0)
			{
				ContentShowLabel.text = string.Empty;
				i = 0;
				while (i < MaxOptionNum)
				{
					if (OptionLabel[i]) OptionLabel[i].text = string.Empty;
					i++;
				}
			}
			else
			{
				if (ContentShowTween) ContentShowTween.Play(false); // fade in-> out
				i = 0;
				while (i < MaxOptionNum)
				{
					if (OptionTween[i]) OptionTween[i].Play(false); // fade in-> out
					i++;
				}
				yield return new WaitForSeconds(FadeTime); // wait end
			}
			
			TitleData ReadData;
			ReadData = (TitleData)GameGuide.TitleDataArr[NowShowTitleNum];
			
			// Option labels and buttons are shown only for Type 1 pages and are hidden for every
			// other type.
			bool optionshow = (ReadData.Type == 1) ? true : false;
			i = 0;
			while (i < MaxOptionNum)
			{
				if (OptionLabel[i]) OptionLabel[i].gameObject.SetActive(optionshow);
				if (OptionButton[i] != null) OptionButton[i].SetShow(optionshow);
				if (OptionTween[i])
				{
					if (optionshow) OptionTween[i].Play(true); // reverse play
				}
				
				i++;
			}
			
			if (ContentShowTween) ContentShowTween.Play(true); // reverse play
			ContentShowLabel.text = ReadData.Info;
			
			//option
			i = 0;
			// Options must hold at least MaxOptionNum entries. A null or empty option leaves its
			// label text unchanged, and only an exactly empty string also hides its button.
			while (i < MaxOptionNum)
			{
				if (OptionLabel[i] && !string.IsNullOrEmpty(ReadData.Options[i]))
					OptionLabel[i].text = ReadData.Options[i];
				if (ReadData.Options[i] == string.Empty) OptionButton[i].SetShow(false);
				
				i++;
			}
			
			// OnShowNext stays true until this last wait ends, so the next click waits for the
			// fade.
			yield return new WaitForSeconds(FadeTime);
			OnShowNext = false;
		}
	}

	public override void GoPrefaceNext( GameObject btn )
	{
		StartCoroutine( NextPreface() );
	}

	public override void GoFresh( GameObject btn )
	{
		if (GameGuide == null) return;
		
		// Resets every guide flag through GameGuide, then prints a log line.
		GameGuide.ReinitAllFlag();
		
		print ("reset all flag");
	}

	public override void ShowUI( bool active )
	{
		InitUI();
		UIObject.SetActive(active);
	}

	public override void Start()
	{
		// All object lookups and button wiring happen when the component starts.
		SetObject();
	}
}
