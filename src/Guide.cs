/*
 * Keeps guide (tutorial) progress as an array of integer flags stored through core's user server
 * data, and picks which guide step the UI should point at. InitGuide loads or creates the array,
 * copies each stored flag into FlagDataArr's Check, then rebuilds two maps of active steps keyed
 * by command or negated screen id. CheckRequest and CheckFlagDone look up a key in those maps,
 * mark the step done, save, rebuild and refocus the UI through ProcFlag. FlagDataArr must hold at
 * least MaxGuideFlagNum entries and a username must exist before InitGuide runs. Title pictures
 * are loaded and released separately.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Guide : MonoBehaviour {
	[NonSerialized]
	public int MaxFlagNum;
	[NonSerialized]
	public int MaxGuideFlagNum;
	[NonSerialized]
	public int UIFlagStartNum;
	[NonSerialized]
	public int SetFlagStartNum;
	public UnityScript.Lang.Array FlagArr;
	[NonSerialized]
	public FlagData[] FlagDataArr;
	public PackData PlayerPackData;
	public PackNet PlayerPackNet;
	[NonSerialized]
	public Dictionary<int, int> ActiveFlagCMDMap;
	[NonSerialized]
	public Dictionary<int, int> ActiveFlagClickMap;
	[NonSerialized]
	public string ShowUIName;
	[NonSerialized]
	public ZALLARELGuideUI GuideUI;
	[NonSerialized]
	public int MaxTitleDataNum;
	public int OnUseTitleDataNum;
	public TitleData[] TitleDataArr;
	public bool UseTitlePic;
	public Texture2D[] TitlePicArr;
	public string TitlePicPath;
	public bool UseAsset;
	public string MangaAssetName;
	[NonSerialized]
	public int TitlePicNum;
	public TextAsset InfoText;
	public GuideDataInfoInner CInner;
	public bool Inited;

	public Guide ()
	{
		// The stored array has 1000 slots, but only indexes 0 to 499 are scanned as guide steps by
		// InitGuide and BuildActiveFlagMap.
		this.MaxFlagNum = 1000;
		this.MaxGuideFlagNum = 500;
		this.UIFlagStartNum = 500;
		this.SetFlagStartNum = 700;
		this.ActiveFlagCMDMap = new Dictionary<int, int>();
		this.ActiveFlagClickMap = new Dictionary<int, int>();
		this.ShowUIName = "Guide UI Logic";
		this.MaxTitleDataNum = 30;
		this.UseTitlePic = true;
		this.TitlePicPath = "manhua/";
		this.UseAsset = true;
		this.MangaAssetName = "m_1";
		this.TitlePicNum = 8;
	}

	public virtual GuideDataInfoInner GetInner (bool fresh)
	{
		// Creates CInner only when it is missing. A fresh request clears its Inited mark before
		// SetData runs, and SetData always runs.
		if (null == this.CInner || !this.CInner.Inited) {
			if (null == this.CInner) {
				this.CInner = new GuideDataInfoInner();
			}
		}
		if (fresh) {
			this.CInner.Inited = false;
		}
		this.CInner.SetData(false, this);
		return this.CInner;
	}

	public virtual GuideDataInfoInner GetInnerCons ()
	{
		return new GuideDataInfoInner();
	}

	public virtual void StartInfo ()
	{
		// Runs once. With a serialized InfoText, CInner is replaced by the loaded data; otherwise
		// it goes through GetInner.
		if (this.Inited) {
			return;
		}
		this.Inited = true;
		if (this.InfoText) {
			DataSerializer dataSerializer = (DataSerializer)GameObject.Find("Tools").GetComponent(typeof(DataSerializer));
			if (dataSerializer) {
				this.CInner = (GuideDataInfoInner)dataSerializer.InfoLoad(this.InfoText, this.GetInnerCons());
			}
			this.CInner.SetData(true, this);
		}
		else {
			this.GetInner(false);
		}
	}

	UnityScript.Lang.Array CreateGuideData ()
	{
		UnityScript.Lang.Array flags = new UnityScript.Lang.Array();
		int i = 0;
		// One zero per slot, so a new array has MaxFlagNum entries with every step unfinished.
		while(i < this.MaxFlagNum){
			flags.push(0);
			i++;
		}
		return flags;
	}

	UnityScript.Lang.Array LoadGuideData ()
	{
		UnityScript.Lang.Array userServerData = core.GetUserServerData(UserServerDataEnum.USERSERVER_DATA_GUIDE);
		// A missing or shorter stored array is replaced by a zeroed one and saved at once, so
		// later index reads stay within MaxFlagNum.
		if (null == userServerData || userServerData.length < this.MaxFlagNum) {
			userServerData = this.CreateGuideData();
			this.FlagArr = userServerData;
			this.SaveGuideData();
		}
		else {
			this.FlagArr = userServerData;
		}
		return userServerData;
	}

	public virtual void ReinitAllFlag ()
	{
		UnityScript.Lang.Array flags = this.CreateGuideData();
		this.FlagArr = flags;
		this.SaveGuideData();
		// Wipes all progress, persists the zeroed array, then reloads it so each Check and both
		// maps reflect the reset.
		this.InitGuide();
		this.GuideUI.FreshFlagShow(true);
	}

	public virtual void SaveGuideData ()
	{
		core.SetUserServerData(UserServerDataEnum.USERSERVER_DATA_GUIDE, this.FlagArr);
		core.SaveInfo();
	}

	public virtual bool InitGuide ()
	{
		int result;
		// With no username nothing is loaded, and the method returns false.
		if (string.Empty == core.Username) {
			result = 0;
		}
		else {
			this.LoadGuideData();
			int i = 0;
			for (; i < this.MaxGuideFlagNum; i++) {
				FlagData flagData = this.FlagDataArr[i];
				flagData.Check = this.CheckUserServerFlag(i);
			}
			this.SaveGuideData();
			if (null == this.ActiveFlagCMDMap) {
				this.ActiveFlagCMDMap = new Dictionary<int, int>();
			}
			this.ActiveFlagCMDMap.Clear();
			if (null == this.ActiveFlagClickMap) {
				this.ActiveFlagClickMap = new Dictionary<int, int>();
			}
			this.ActiveFlagClickMap.Clear();
			if (this.GuideUI == null) {
				// The UI is looked up by GameObject name only once and then given a back reference
				// to this guide.
				this.GuideUI = (ZALLARELGuideUI)GameObject.Find(this.ShowUIName).GetComponent(typeof(ZALLARELGuideUI));
			}
			this.GuideUI.GameGuide = this;
			// uiid 0 with stat -1 rebuilds the maps and tries to focus the first active step for
			// screen 0.
			this.ProcFlag(0, -1, true);
			result = 1;
		}
		return 0 != result;
	}

	public virtual bool CheckUserServerFlag (int num)
	{
		bool result;
		if (num < 0 || num >= this.MaxFlagNum) {
			result = false;
		}
		else {
			int flagValue = 0;
			try {
				// A slot that cannot be unboxed as an int is overwritten with 0 and read as not
				// done.
				flagValue = RuntimeServices.UnboxInt32(this.FlagArr[num]);
			}
			catch (Exception) {
				this.FlagArr[num] = 0;
			}
			result = (flagValue > 0);
		}
		return result;
	}

	public virtual void SetUserServerFlag (int num, int type)
	{
		if (num >= 0 && num < this.MaxFlagNum) {
			this.FlagArr[num] = type;
		}
	}

	public virtual int GetUserServerFlag (int num)
	{
		int result;
		// Out-of-range numbers give -1, which no stored slot can hold through SetUserServerFlag's
		// guarded writes.
		if (num < 0 || num >= this.MaxFlagNum) {
			result = -1;
		}
		else {
			int flagValue = 0;
			try {
				flagValue = RuntimeServices.UnboxInt32(this.FlagArr[num]);
			}
			catch (Exception) {
				this.FlagArr[num] = 0;
			}
			result = flagValue;
		}
		return result;
	}

	public virtual void CheckRequest (int method)
	{
		if (this.GuideUI == null) {
			return;
		}
		// Request completions pass uiid -1, so no screen is focused and the UI flag display is
		// refreshed instead.
		this.CheckFlagDone(-1, -1, method, null, 0);
	}

	bool CheckLv (int slv, int elv)
	{
		// Both bounds are inclusive. For example, level 10 passes 5..10 but fails 11..20.
		int level = RuntimeServices.UnboxInt32(this.PlayerPackNet.PersonDataArr[4]);
		return elv >= level && level >= slv;
	}

	public virtual bool DoActiveFlag (FlagData fdata, int uiid, int stat)
	{
		int result;
		if (null == this.GuideUI) {
			result = 0;
		}
		else {
			// Step 0 also starts the preface coroutine when the player data entry at index 5
			// equals 0.
			if (fdata.ID == 0 && RuntimeServices.EqualityOperator(this.PlayerPackNet.PersonDataArr[5], 0)) {
				this.StartCoroutine_Auto(this.GuideUI.ShowPreface());
			}
			// A negative position means the step has no target on this screen and stat, so the
			// caller tries the next active step.
			int uIPosID = fdata.Setting.GetUIPosID(uiid, stat);
			if (uIPosID < 0) {
				result = 0;
			}else {
				this.GuideUI.SetFocus(fdata.Setting, uIPosID);
				result = 1;
			}
		}
		return 0 != result;
	}

	public virtual bool CheckFlagActive (FlagData fdata)
	{
		int result;
		if (null == fdata) {
			result = 0;
		}
		else if (fdata.Check) {
			result = 0;
		}
		else if (!this.CheckLv(fdata.Setting.StartLevel, fdata.Setting.EndLevel)) {
			result = 0;
		}
		else {
			if (fdata.Setting.StartID >= 0) {
				int startFlag = RuntimeServices.UnboxInt32(this.FlagArr[fdata.Setting.StartID]);
				if (startFlag <= 0) {
					result = 0;
					return 0 != result;
				}
			}
			result = 1;
		}
		return 0 != result;
	}

	bool DoCompleteFlag (FlagData fdata)
	{
		int result;
		if (null == fdata) {
			result = 0;
		}else {
			// Updates the in-memory mark and the stored slot together, then saves, so the next
			// rebuild drops this step.
			fdata.Check = true;
			this.SetUserServerFlag(fdata.ID, 1);
			this.SaveGuideData();
			result = 1;
		}
		return 0 != result;
	}

	public virtual bool CheckFlagDone (int uiid, int stat, int cid, Action<int,int> backFunc, int onClick)
	{
		// A screen flag can be keyed by its screen id plus stat*100; when cid itself is not active,
		// a negative cid with positive stat is retried as cid minus stat*100, e.g. cid -5 with stat
		// 3 gives -305.
		int offsetKey = cid - stat * 100;
		int result;
		if (!this.ActiveFlagClickMap.ContainsKey(cid)) {
			if (stat <= 0 || cid >= 0 || !this.ActiveFlagClickMap.ContainsKey(offsetKey)) {
				result = 0;
				return 0 != result;
			}
			cid = offsetKey;
		}
		int clickFlag = this.ActiveFlagClickMap[cid];
		// A key mapped to 1 completes only when onClick is 1. A key mapped to 0 completes for any
		// onClick value.
		if (clickFlag != onClick && clickFlag > 0) {
			result = 0;
		}
		else if (!this.ActiveFlagCMDMap.ContainsKey(cid)) {
			result = 0;
		}
		else {
			int key = this.ActiveFlagCMDMap[cid];
			FlagData fdata = this.FlagDataArr[key];
			if (!this.DoCompleteFlag(fdata)) {
				result = 0;
			}
			else {
				if (backFunc != null) {
					backFunc(fdata.Setting.Type, fdata.Setting.Subtype);
				}
				// Completion changes which steps are active, so the maps are rebuilt before
				// refocusing.
				this.ProcFlag(uiid, stat, true);
				if (uiid < 0) {
					this.GuideUI.FreshFlagShow(true);
				}
				result = 1;
			}
		}
		return 0 != result;
	}

	void BuildActiveFlagMap ()
	{
		this.ActiveFlagCMDMap.Clear();
		this.ActiveFlagClickMap.Clear();
		int i = 0;
		for (; i < this.MaxGuideFlagNum; i++) {
			FlagData flagData = this.FlagDataArr[i];
			int key = -1;
			if (this.CheckFlagActive(flagData)) {
				// Screen-only steps use the negated screen id as key, for example TargetUI 5 gives
				// -5. TargetUI 0 shares key 0 with command 0.
				if (flagData.Setting.CMD == 0 && flagData.Setting.TargetUI >= 0) {
					key = -flagData.Setting.TargetUI;
				}
				else {
					key = flagData.Setting.CMD;
				}
				// When two active steps share a key, the lower index wins and the other waits
				// until that one is done.
				if (this.ActiveFlagCMDMap.ContainsKey(key)) {
					continue;
				}
				this.ActiveFlagCMDMap.Add(key, i);
				// Negative screen keys always get 0, so they never require a click.
				if (flagData.Setting.OnClick && key >= 0) {
					this.ActiveFlagClickMap.Add(key, 1);
				}
				else {
					this.ActiveFlagClickMap.Add(key, 0);
				}
			}
		}
	}

	public virtual bool ProcFlag (int uiid, int stat, bool rebuild)
	{
		if (rebuild) {
			this.BuildActiveFlagMap();
		}
		int result;
		// A negative uiid skips focusing and only clears focus.
		if (uiid >= 0) {
			foreach (KeyValuePair<int, int> current in this.ActiveFlagCMDMap) {
				FlagData fdata = this.FlagDataArr[current.Value];
				if (this.DoActiveFlag(fdata, uiid, stat)) {
					result = 1;
					return 0 != result;
				}
			}
		}
		if (this.GuideUI) {
			this.GuideUI.SetNoFocus();
		}
		result = 0;
		return 0 != result;
	}

	public virtual void PrepareTitleData ()
	{
		// Skips reloading when the array already has TitlePicNum slots.
		if (null != this.TitlePicArr && this.TitlePicArr.Length == this.TitlePicNum) {
			return;
		}
		this.TitlePicArr = new Texture2D[this.TitlePicNum];
		int i = 1;
		if (this.UseAsset && ResManager.GetRes().CheckUseAsset("manga")) {
			i = 1;
			while (i <= this.TitlePicNum) {
				// Names start at 1. For example, i 3 loads "m03" into slot 2.
				this.TitlePicArr[i - 1] = (Texture2D)ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_MANGA, "m0" + i);
				i++;
			}
		}else {
			i = 1;
			while (i <= this.TitlePicNum) {
				this.TitlePicArr[i - 1] = (Texture2D)Resources.Load(this.TitlePicPath + "m0" + i, typeof(Texture2D));
				i++;
			}
		}
	}

	public virtual void ReleaseTitleData ()
	{
		// Dropping the references lets UnloadUnusedAssets free the textures.
		this.TitlePicArr = new Texture2D[0];
		Resources.UnloadUnusedAssets();
	}

	public virtual void Main ()
	{
	}
}
