/*
 * Downloads, caches and tracks versioned asset bundles, then builds a few root objects from them.
 * Start runs ToLoadAsset, which reads a JSON version list through GetVersion. It then uses
 * CheckAllVersion to test whether each bundle enabled in ResSet is cached or may be downloaded,
 * and runs PrepareAsset to fetch the bundles one at a time into AssetDict, filing each key under
 * its asset type. GetTypeAsset looks assets up by searching one type's bundles in load order.
 * AssetStat, VersionStat, stat, LoadResNum and NowReqWWW are shared progress state read by
 * GetStat, GetProcess and GetResPercent, and Unload releases the bundles and resets the type
 * lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LitJson;

[System.Serializable]
public class ResManager : MonoBehaviour
{
	/// <summary>
	/// Filled on the first GetRes call and shared by every caller.
	/// </summary>
	[System.NonSerialized]
	public static ResManager Inst;//instance for static use
	/// <summary>
	/// Last caller passed to GetRes(MonoBehaviour); the parameterless GetRes passes it back in, so
	/// it stays unchanged.
	/// </summary>
	[System.NonSerialized]
	public static MonoBehaviour OnUse;//instance for static use
	
	/// <summary>
	/// Loaded bundles keyed by short bundle key such as c_1 or u_3. Unload indexes this directly,
	/// so every key whose ResSet flag is on must be present before Unload runs.
	/// </summary>
	public Dictionary<string, AssetBundle> AssetDict = new Dictionary<string, AssetBundle>();
	/// <summary>
	/// Per-bundle version numbers from the version list; a key missing here makes CheckAsset and
	/// RequestAsset fall back to the version 1 their callers pass.
	/// </summary>
	public Dictionary<string, int> AssetVersionDict = new Dictionary<string, int>();
	
	/// <summary>
	/// Bundle keys per asset type, in the order they finished loading; GetTypeAsset searches them
	/// in that order, so the earliest loaded bundle holding a name wins.
	/// </summary>
	private List<string> LogicAssetNames = new List<string>();
	private List<string> CardAssetNames = new List<string>();
	private List<string> SkillAssetNames = new List<string>();
	private List<string> EffectAssetNames = new List<string>();
	private List<string> MangaAssetNames = new List<string>();
	private List<string> AudioAssetNames = new List<string>();
	private List<string> EffectAudioAssetNames = new List<string>();
	private List<string> UIAssetNames = new List<string>();
	private List<string> OTAssetNames = new List<string>();

	/// <summary>
	/// When true, Start does not launch the load chain.
	/// </summary>
	public bool LoadToInit = false;
	
	/// <summary>
	/// Local build number; GetVersion sets ToUpdate when the list's ver entry is larger, e.g. 1000
	/// here and 1001 remote.
	/// </summary>
	public int VersionID = 1000;
	public string VersionURL = string.Empty;
	[System.NonSerialized]
	public int NewVersionID = 1000;
	public bool ToUpdate = false;
	public string WWWURL = "http://203.0.113.10/update/";
	/// <summary>
	/// Path segment between WWWURL and each bundle file name, as in WWWURL + VersionType +
	/// "c_1.assetbundle".
	/// </summary>
	public string VersionType = "asset/";
	
	/// <summary>
	/// Load phase: -1 idle or failed, 0 downloading bundles, 1 building objects, 2 done.
	/// PrepareAsset starts only at -1, and the progress getters branch on it.
	/// </summary>
	public int AssetStat = -1;
	/// <summary>
	/// Main status text returned by GetStat; SubStat holds the finer current step.
	/// </summary>
	public string stat = string.Empty;
	[System.NonSerialized]
	public string SubStat = string.Empty;
	/// <summary>
	/// Master switch: when false, nothing is counted or fetched, CheckUseAsset returns false and
	/// GetResPercent reports 1.
	/// </summary>
	public bool UseAsset = false;
	/// <summary>
	/// Gates the o_1 bundle in counting, loading, building and unloading, and also decides whether
	/// ClearTypeAssetNames resets the effect-audio, UI and OT lists.
	/// </summary>
	public bool LoadLogicMode = false;
	public bool AssetLoaded = false;
	
	[System.NonSerialized]
	public bool ShowStat = true;
	/// <summary>
	/// Root objects built by PrepareObject, which clears this list first.
	/// </summary>
	public List<GameObject> ShowObjArr = new List<GameObject>();
	
	/// <summary>
	/// GetVersion progress: 0 requesting, 1 response in, 2 parsed, 3 news fetched; -2 request
	/// error, -3 bad JSON, -4 not an array, -5 no list. ToLoadAsset treats anything below -1 as
	/// failure.
	/// </summary>
	public int VersionStat = -1;
	public string NewsURL = "http://203.0.113.10/list/news.php";
	/// <summary>
	/// Body fetched from NewsURL by GetAllInfo; left unchanged on error.
	/// </summary>
	public string NewsStr = string.Empty;
	
	public string NoticeWebURL = "http://203.0.113.10/list/notice.php";
	
	[System.NonSerialized]
	public int AllResNum = 0;
	[System.NonSerialized]
	public int LoadResNum = 0;
	
	/// <summary>
	/// Request in flight in DoRequestAsset, polled by the progress getters and set to null after a
	/// successful load.
	/// </summary>
	public WWW NowReqWWW;
	[System.NonSerialized]
	public bool CanDownloadAsset = false;
	[System.NonSerialized]
	public System.Action LoadFuncBack = null;
	
	/// <summary>
	/// Flags choosing which bundles take part; u_1 stands for the six UI bundles u_1 to u_6.
	/// </summary>
	public ResUseSet ResSet;
	
	public static ResManager GetRes()
	{
		return GetRes(OnUse);
	}
	
	public static ResManager GetRes(MonoBehaviour use)
	{
		// Finds the scene object named ResMgr only while no instance is cached.
		if(Inst == null) Inst = GameObject.Find("ResMgr").GetComponent<ResManager>();
		OnUse = use;
		return Inst;
	}
	
	/// <summary>
	/// Returns null when the key is not loaded or the bundle lacks the asset, so callers can probe
	/// several bundles in turn.
	/// </summary>
	public virtual object GetAsset(string aname, string tname)
	{
		if(AssetDict != null && AssetDict.ContainsKey(aname))
		{
			if(AssetDict[aname].Contains(tname))
			{
				return AssetDict[aname].Load(tname);
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// False when UseAsset is off; otherwise true if any bundle flag of the category is set. Names
	/// match only all-upper or all-lower case, and an unknown name gives true.
	/// </summary>
	public virtual bool CheckUseAsset(string typeName)
	{
		if(UseAsset == false) return false;
		
		if(typeName == "CARD" || typeName == "card")
		{
			return ResSet.c_1 || ResSet.c_2 || ResSet.c_3 || ResSet.c_4 || ResSet.c_5;
		}
		else if(typeName == "SKILL" || typeName == "skill")
		{
			return ResSet.s_1;
		}
		else if(typeName == "EFFECT" || typeName == "effect")
		{
			return ResSet.e_1 || ResSet.e_2 || ResSet.e_3 || ResSet.e_4 || ResSet.e_5 ||
					ResSet.e_6 || ResSet.e_7 || ResSet.e_8 || ResSet.e_9 || ResSet.e_10;
		}
		else if(typeName == "MANGA" || typeName == "manga")
		{
			return ResSet.m_1;
		}
		else if(typeName == "AUDIO" || typeName == "audio")
		{
			return ResSet.a_1 || ResSet.a_2 || ResSet.a_3;
		}
		else if(typeName == "UI" || typeName == "ui")
		{
			return ResSet.u_1;
		}
		
		return true;
	}
	
	/// <summary>
	/// Replaces the lists rather than clearing them. The effect-audio, UI and OT lists are reset
	/// only in LoadLogicMode, so otherwise their keys outlive Unload.
	/// </summary>
	public virtual void ClearTypeAssetNames()
	{
		if(LoadLogicMode)
		{
			EffectAudioAssetNames = new List<string>();
			UIAssetNames = new List<string>();
			OTAssetNames = new List<string>();
		}
		
		LogicAssetNames = new List<string>();
		CardAssetNames = new List<string>();
		SkillAssetNames = new List<string>();
		EffectAssetNames = new List<string>();
		MangaAssetNames = new List<string>();
		AudioAssetNames = new List<string>();
	}
	
	/// <summary>
	/// A type outside these nine adds nothing.
	/// </summary>
	public virtual void PushAssetTypeName(GameAssetType type, string name)
	{
		if(type == GameAssetType.ASSET_LOGIC) LogicAssetNames.Add(name);
		else if(type == GameAssetType.ASSET_CARD) CardAssetNames.Add(name);
		else if(type == GameAssetType.ASSET_SKILL) SkillAssetNames.Add(name);
		else if(type == GameAssetType.ASSET_EFFECT) EffectAssetNames.Add(name);
		else if(type == GameAssetType.ASSET_MANGA) MangaAssetNames.Add(name);
		else if(type == GameAssetType.ASSET_AUDIO) AudioAssetNames.Add(name);
		else if(type == GameAssetType.ASSET_EFAUDIO) EffectAudioAssetNames.Add(name);
		else if(type == GameAssetType.ASSET_UI) UIAssetNames.Add(name);
		else if(type == GameAssetType.ASSET_OT) OTAssetNames.Add(name);
	}
	
	/// <summary>
	/// Picks the key list for the type, then asks each loaded bundle for tname and returns the
	/// first hit. E.g. with card keys [c_1, c_2] and the asset only in c_2, c_1 yields null and
	/// c_2's object is returned. Unknown types and no hit give null.
	/// </summary>
	public virtual object GetTypeAsset(GameAssetType type, string tname)
	{
		object oa = null;
			
		List<string> alist = null;
		if(type == GameAssetType.ASSET_LOGIC) alist = LogicAssetNames;
		else if(type == GameAssetType.ASSET_CARD) alist = CardAssetNames;
		else if(type == GameAssetType.ASSET_SKILL) alist = SkillAssetNames;
		else if(type == GameAssetType.ASSET_EFFECT) alist = EffectAssetNames;
		else if(type == GameAssetType.ASSET_MANGA) alist = MangaAssetNames;
		else if(type == GameAssetType.ASSET_AUDIO) alist = AudioAssetNames;
		else if(type == GameAssetType.ASSET_EFAUDIO) alist = EffectAudioAssetNames;
		else if(type == GameAssetType.ASSET_UI) alist = UIAssetNames;
		else if(type == GameAssetType.ASSET_OT) alist = OTAssetNames;
		else return null;
		
		int imax = alist.Count;
		string aname = string.Empty;
		for(int i=0;i<imax;i++)
		{
			aname = alist[i];
			// Empty keys are skipped.
			if(aname != string.Empty)
			{
				oa = GetAsset(aname, tname);
				if(oa != null) return oa;
			}
		}
		
		return null;
	} // end of get type asset
	
	/// <summary>
	/// Reads NewsURL, which GetVersion may have just replaced from the version list.
	/// </summary>
	public virtual IEnumerator GetAllInfo()
	{
		WWW www = new WWW(NewsURL);
		yield return www;
		if(!string.IsNullOrEmpty(www.error)) yield break;
		else NewsStr = www.text;
	}
	
	/// <summary>
	/// Downloads version.txt, a JSON array of rows [name, number, optional url], and fills
	/// AssetVersionDict and the update fields from it.
	/// </summary>
	public virtual IEnumerator GetVersion()
	{
		// Reset first so an update flag or target version from an earlier check never carries
		// over.
		ToUpdate = false;
		VersionStat = 0;
		NewVersionID = VersionID;
		WWW www = new WWW(WWWURL+"version.txt");
		yield return www;
		VersionStat = 1;
		
		List<object> vData = null;
		if(string.IsNullOrEmpty(www.error))
		{
			JsonData json = null;
			try
			{
				json = JsonMapper.ToObject(www.text);
			}
			catch(System.Exception)
			{
				VersionStat = -3;
				yield break;
			}
			
			// ProcessJsonToArray turns nested arrays into nested List<object>, which the loop
			// below casts row by row.
			if(json.IsArray)vData = ProcessJsonToArray(json);
			else { VersionStat = -4; yield break; }
		}
		else { VersionStat = -2; yield break; }
		
		if(vData == null) { VersionStat = -5; yield break; }
		
		VersionStat = 2;
		int i = 0;
		int imax = vData.Count;
		// Cleared before refilling; Add throws if one list repeats a bundle name.
		AssetVersionDict.Clear();
		for(i=0; i<imax; i++)
		{
			// Item 0 is the name and item 1 a number. Convert.ToInt32 accepts both the int and the
			// float values ProcessJsonToArray yields; a float 3.0 becomes 3.
			List<object> darr = (List<object>)vData[i];
			string vname = (string)darr[0];
			int vnum = System.Convert.ToInt32(darr[1]);
			// Three reserved names set client fields, and any other name is a bundle key with its
			// version. E.g. ["ver", 1001, url] with VersionID 1000 sets ToUpdate, VersionURL and
			// NewVersionID 1001.
			if(vname == "ver")
			{
				if(vnum > VersionID)
				{
					ToUpdate = true;
					VersionURL = (string)darr[2];
					NewVersionID = vnum;
				}
			}
			else if(vname == "news")
			{
				if(darr.Count >= 3) NewsURL = (string)darr[2];
			}
			else if(vname == "notice")
			{
				if(darr.Count >= 3) NoticeWebURL = (string)darr[2];
			}
			else AssetVersionDict.Add(vname, vnum);
		}
		
		// News is fetched after the list may have changed NewsURL, and its failure leaves
		// VersionStat unaffected.
		yield return StartCoroutine(GetAllInfo());
		
		VersionStat = 3;
	}
	
	/// <summary>
	/// Unloads each flagged bundle with its loaded objects, then releases unused resources and
	/// empties the dictionary and type lists. AssetStat is not reset here, and PrepareAsset still
	/// returns early while it is above -1.
	/// </summary>
	public virtual void Unload()
	{
		if(LoadLogicMode && ResSet.o_1) AssetDict["o_1"].Unload(true);
		if(ResSet.u_1)
		{
			AssetDict["u_1"].Unload(true);
			AssetDict["u_2"].Unload(true);
			AssetDict["u_3"].Unload(true);
			AssetDict["u_4"].Unload(true);
			AssetDict["u_5"].Unload(true);
			AssetDict["u_6"].Unload(true);
		}
		
		if(ResSet.b_1) AssetDict["b_1"].Unload(true);
		if(ResSet.a_1) AssetDict["a_1"].Unload(true);
		if(ResSet.a_2) AssetDict["a_2"].Unload(true);
		if(ResSet.a_3) AssetDict["a_3"].Unload(true);
		if(ResSet.m_1) AssetDict["m_1"].Unload(true);
		if(ResSet.i_1) AssetDict["i_1"].Unload(true);
		if(ResSet.c_1) AssetDict["c_1"].Unload(true);
		if(ResSet.c_2) AssetDict["c_2"].Unload(true);
		if(ResSet.c_3) AssetDict["c_3"].Unload(true);
		if(ResSet.c_4) AssetDict["c_4"].Unload(true);
		if(ResSet.c_5) AssetDict["c_5"].Unload(true);
		if(ResSet.s_1) AssetDict["s_1"].Unload(true);
		if(ResSet.e_1) AssetDict["e_1"].Unload(true);
		if(ResSet.e_2) AssetDict["e_2"].Unload(true);
		if(ResSet.e_3) AssetDict["e_3"].Unload(true);
		if(ResSet.e_4) AssetDict["e_4"].Unload(true);
		if(ResSet.e_5) AssetDict["e_5"].Unload(true);
		if(ResSet.e_6) AssetDict["e_6"].Unload(true);
		if(ResSet.e_7) AssetDict["e_7"].Unload(true);
		if(ResSet.e_8) AssetDict["e_8"].Unload(true);
		if(ResSet.e_9) AssetDict["e_9"].Unload(true);
		if(ResSet.e_10) AssetDict["e_10"].Unload(true);
		
		Resources.UnloadUnusedAssets();
		
		AssetDict.Clear();
		ClearTypeAssetNames();
		AssetLoaded = false;
	}
	
	/// <summary>
	/// Adds one per flagged bundle, in PrepareAsset's order, and six for u_1; e.g. b_1, c_1 and u_1
	/// on gives 8. LoadResNum restarts at zero.
	/// </summary>
	public virtual void CheckAllResNum()
	{
		AllResNum = 0;
		LoadResNum = 0;
		
		if(UseAsset == false) return;
		if(LoadLogicMode && ResSet.o_1) AllResNum ++;
		if(ResSet.b_1) AllResNum ++;
		if(ResSet.i_1) AllResNum ++;
		if(ResSet.a_1) AllResNum ++;
		if(ResSet.a_2) AllResNum ++;
		if(ResSet.a_3) AllResNum ++;
		if(ResSet.m_1) AllResNum ++;
		if(ResSet.c_1) AllResNum ++;
		if(ResSet.c_2) AllResNum ++;
		if(ResSet.c_3) AllResNum ++;
		if(ResSet.c_4) AllResNum ++;
		if(ResSet.c_5) AllResNum ++;
		if(ResSet.s_1) AllResNum ++;
		if(ResSet.e_1) AllResNum ++;
		if(ResSet.e_2) AllResNum ++;
		if(ResSet.e_3) AllResNum ++;
		if(ResSet.e_4) AllResNum ++;
		if(ResSet.e_5) AllResNum ++;
		if(ResSet.e_6) AllResNum ++;
		if(ResSet.e_7) AllResNum ++;
		if(ResSet.e_8) AllResNum ++;
		if(ResSet.e_9) AllResNum ++;
		if(ResSet.e_10) AllResNum ++;
		if(ResSet.u_1) AllResNum += 6;
	}
	
	public virtual IEnumerator PrepareAsset()
	{
		// A finished load, or one already under way with AssetStat above -1, ends here.
		if(AssetLoaded) yield break;
			// load them and show load stat
		if(AssetStat > -1) yield break;
		
		// Claimed before any yield, so a second concurrent call stops at the check above.
		AssetStat = 0;
		stat="版本检查";
		
		CheckAllResNum();
		
		// With UseAsset off, AssetStat stays 0 and AssetLoaded stays false.
		if(UseAsset == false) yield break;

		// Each block bumps LoadResNum before its request, so GetResPercent can add the live
		// request's share. The order here sets the order keys enter each type list.
		if(LoadLogicMode && ResSet.o_1)
		{
			LoadResNum ++;
			SubStat="准备加载ot 1";
			// Each request is awaited, so bundles download one at a time. A refused or failed
			// bundle does not stop the sequence, and later bundles still load.
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"o_1.assetbundle", "o_1", 1, GameAssetType.ASSET_OT));
		}
		
		if(ResSet.b_1)
		{
			LoadResNum ++;
			SubStat="准备加载base 1";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"b_1.assetbundle", "b_1", 1, GameAssetType.ASSET_LOGIC));
		}
		
		if(ResSet.i_1)
		{
			LoadResNum ++;
			SubStat="准备加载info 1";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"i_1.assetbundle", "i_1", 1, GameAssetType.ASSET_LOGIC));
		}
		
		if(ResSet.a_1)
		{
			LoadResNum ++;
			SubStat="准备加载audio 1";
			// a_1 is filed as effect audio; a_2 and a_3 go to the audio list.
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"a_1.assetbundle", "a_1", 1, GameAssetType.ASSET_EFAUDIO));
		}
		
		if(ResSet.a_2)
		{
			LoadResNum ++;
			SubStat="准备加载audio 2";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"a_2.assetbundle", "a_2", 1, GameAssetType.ASSET_AUDIO));
		}
		
		if(ResSet.a_3)
		{
			LoadResNum ++;
			SubStat="准备加载audio 3";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"a_3.assetbundle", "a_3", 1, GameAssetType.ASSET_AUDIO));
		}
		
		
		if(ResSet.m_1)
		{
			LoadResNum ++;
			SubStat="准备加载manga 1";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"m_1.assetbundle", "m_1", 1, GameAssetType.ASSET_MANGA));
		}
		
		if(ResSet.c_1)
		{
			LoadResNum ++;
			SubStat="准备加载card 1";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"c_1.assetbundle", "c_1", 1, GameAssetType.ASSET_CARD));
		}
		
		if(ResSet.c_2)
		{
			LoadResNum ++;
			SubStat="准备加载card 2";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"c_2.assetbundle", "c_2", 1, GameAssetType.ASSET_CARD));
		}
		
		if(ResSet.c_3)
		{
			LoadResNum ++;
			SubStat="准备加载card 3";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"c_3.assetbundle", "c_3", 1, GameAssetType.ASSET_CARD));
		}
		
		if(ResSet.c_4)
		{
			LoadResNum ++;
			SubStat="准备加载card 4";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"c_4.assetbundle", "c_4", 1, GameAssetType.ASSET_CARD));
		}
		
		if(ResSet.c_5)
		{
			LoadResNum ++;
			SubStat="准备加载card 5";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"c_5.assetbundle", "c_5", 1, GameAssetType.ASSET_CARD));
		}
		
		if(ResSet.s_1)
		{
			LoadResNum ++;
			SubStat="准备加载skill 1";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"s_1.assetbundle", "s_1", 1, GameAssetType.ASSET_SKILL));
		}
		
		if(ResSet.e_1)
		{
			LoadResNum ++;
			SubStat="准备加载effect 1";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_1.assetbundle", "e_1", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_2)
		{
			LoadResNum ++;
			SubStat="准备加载effect 2";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_2.assetbundle", "e_2", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_3)
		{
			LoadResNum ++;
			SubStat="准备加载effect 3";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_3.assetbundle", "e_3", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_4)
		{
			LoadResNum ++;
			SubStat="准备加载effect 4";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_4.assetbundle", "e_4", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_5)
		{
			LoadResNum ++;
			SubStat="准备加载effect 5";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_5.assetbundle", "e_5", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_6)
		{
			LoadResNum ++;
			SubStat="准备加载effect 6";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_6.assetbundle", "e_6", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_7)
		{
			LoadResNum ++;
			SubStat="准备加载effect 7";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_7.assetbundle", "e_7", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_8)
		{
			LoadResNum ++;
			SubStat="准备加载effect 8";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_8.assetbundle", "e_8", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_9)
		{
			LoadResNum ++;
			SubStat="准备加载effect 9";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_9.assetbundle", "e_9", 1, GameAssetType.ASSET_EFFECT));
		}
		
		if(ResSet.e_10)
		{
			LoadResNum ++;
			SubStat="准备加载effect 10";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"e_10.assetbundle", "e_10", 1, GameAssetType.ASSET_EFFECT));
		}
		
		// One flag drives six UI bundles, matching the six counted by CheckAllResNum.
		if(ResSet.u_1)
		{
			LoadResNum ++;
			SubStat="准备加载gameui 1";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"u_1.assetbundle", "u_1", 1, GameAssetType.ASSET_UI));
			LoadResNum ++;
			SubStat="准备加载gameui 2";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"u_2.assetbundle", "u_2", 1, GameAssetType.ASSET_UI));
			LoadResNum ++;
			SubStat="准备加载gameui 3";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"u_3.assetbundle", "u_3", 1, GameAssetType.ASSET_UI));
			LoadResNum ++;
			SubStat="准备加载gameui 4";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"u_4.assetbundle", "u_4", 1, GameAssetType.ASSET_UI));
			LoadResNum ++;
			SubStat="准备加载gameui 5";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"u_5.assetbundle", "u_5", 1, GameAssetType.ASSET_UI));
			LoadResNum ++;
			SubStat="准备加载gameui 6";
			yield return StartCoroutine(RequestAsset(WWWURL+VersionType+"u_6.assetbundle", "u_6", 1, GameAssetType.ASSET_UI));
		}
		
		AssetStat = 1;
		stat = "准备资源初始化";
		
		// Objects are built only after all bundles are in AssetDict, since PrepareObject reads
		// them by key.
		yield return StartCoroutine(PrepareObject());
		
		stat = "更新资源";
		yield return null;
		
		ShowObj(ShowStat);
		// AssetLoaded makes later PrepareAsset calls return at once.
		AssetStat = 2;
		AssetLoaded = true;
		stat = "资源更新完毕";
	}
	
	/// <summary>
	/// Instantiates the root prefab of i_1, b_1, a_1 and, in LoadLogicMode, o_1, names each after
	/// its asset and keeps it in ShowObjArr. The first three start inactive, with a frame yielded
	/// after each; ShowObj later sets all of them to ShowStat.
	/// </summary>
	public virtual IEnumerator PrepareObject()
	{
		GameObject obj = null;
		ShowObjArr.Clear();
		
		if(ResSet.i_1)
		{
			SubStat = "初始化info";
			obj = (GameObject)MonoBehaviour.Instantiate(AssetDict["i_1"].Load("Info"));
			obj.name = "Info";
			obj.SetActive(false);
			ShowObjArr.Add(obj);
				
			yield return null;
		}
		
		if(ResSet.b_1)
		{
			SubStat = "初始化base";
			// Only this load names the GameObject type; the others load by name alone and cast
			// after instantiation.
			obj = (GameObject)MonoBehaviour.Instantiate((GameObject)AssetDict["b_1"].Load("base", typeof(GameObject)));
			obj.name = "base";
			obj.SetActive(false);
			ShowObjArr.Add(obj);
				
			yield return null;
		}
		
		if(ResSet.a_1)
		{
			SubStat = "初始化audio";
			obj = (GameObject)MonoBehaviour.Instantiate(AssetDict["a_1"].Load("Audio"));
			obj.name = "Audio";
			obj.SetActive(false);
			ShowObjArr.Add(obj);
				
			yield return null;
		}
		
		if(LoadLogicMode && ResSet.o_1)
		{
			SubStat = "初始化OT";
			obj = (GameObject)MonoBehaviour.Instantiate(AssetDict["o_1"].Load("OT Res"));
			obj.name = "OT Res";
			// The OT object is left active, and no frame is yielded after it.
			ShowObjArr.Add(obj);
		}

		stat="初始化结束";
	}
	
	public virtual void ShowObj(bool type)
	{
		int i = 0;
		int imax = ShowObjArr.Count;
		for(i=0;i<imax;i++)
		{
			GameObject obj = (GameObject)ShowObjArr[i];
			obj.SetActive(type);
		}
	}
	
	public virtual string GetStat()
	{
		return GetStat(true);
	}
	
	/// <summary>
	/// Gives "not inited" at -1, which is also the state after a failure. During phases 0 and 1 it
	/// gives the status text, with the live request's 0..1 progress appended when showProc is set.
	/// Once done it gives "ok".
	/// </summary>
	public virtual string GetStat(bool showProc)
	{
		if(AssetStat == -1) return "not inited";
		else if(AssetStat < 2)
		{
			if(NowReqWWW != null)
			{
				return showProc?stat+" "+NowReqWWW.progress:stat;
			}
			else
			{
				return stat;
			}
		}
		
		return "ok";
	}
	
	/// <summary>
	/// Only the download phase reports partial progress, and then just the current request's 0..1
	/// value, not the overall share; phase 1 onward gives 1.
	/// </summary>
	public virtual float GetProcess()
	{
		if(AssetStat == -1) return 0;
		else if(AssetStat < 1)
		{
			if(NowReqWWW != null)
			{
				return NowReqWWW.progress;
			}
			else
			{
				return 0;
			}
		}
		
		return 1;
	}
	
	/// <summary>
	/// Overall download fraction: finished bundles plus the live request's share. E.g. AllResNum 8,
	/// LoadResNum 3 and progress 0.5 give 2/8 + 0.5/8 = 0.3125.
	/// </summary>
	public virtual float GetResPercent()
	{
		if(UseAsset == false) return 1f;
		
		if(AssetStat >= 1)
		{
			return (float)1;
		}
		else if(AssetStat == -1)
		{
			return (float)0;
		}
		else
		{
			// LoadResNum already counts the bundle in flight, so one is subtracted to count
			// finished ones.
			int lnum = LoadResNum - 1;
			if(lnum < 0) lnum = 0;
			float per = 1f * lnum / AllResNum;
			if(NowReqWWW != null)
			{
				per += 1f * NowReqWWW.progress / AllResNum;
			}
			
			return per;
		}
	}
	
	/// <summary>
	/// Walks the same flagged bundles as PrepareAsset and returns false at the first that could not
	/// load; true means each one is cached or downloading is allowed.
	/// </summary>
	public virtual bool CheckAllVersion()
	{
		if(LoadLogicMode && ResSet.o_1 && !CheckAsset(WWWURL+VersionType+"o_1.assetbundle", "o_1", 1, GameAssetType.ASSET_OT)) return false;
		if(ResSet.b_1 && !CheckAsset(WWWURL+VersionType+"b_1.assetbundle", "b_1", 1, GameAssetType.ASSET_LOGIC)) return false;
		if(ResSet.i_1 && !CheckAsset(WWWURL+VersionType+"i_1.assetbundle", "i_1", 1, GameAssetType.ASSET_LOGIC)) return false;
		if(ResSet.a_1 && !CheckAsset(WWWURL+VersionType+"a_1.assetbundle", "a_1", 1, GameAssetType.ASSET_EFAUDIO)) return false;
		if(ResSet.a_2 && !CheckAsset(WWWURL+VersionType+"a_2.assetbundle", "a_2", 1, GameAssetType.ASSET_AUDIO)) return false;
		if(ResSet.a_3 && !CheckAsset(WWWURL+VersionType+"a_3.assetbundle", "a_3", 1, GameAssetType.ASSET_AUDIO)) return false;
		if(ResSet.m_1 && !CheckAsset(WWWURL+VersionType+"m_1.assetbundle", "m_1", 1, GameAssetType.ASSET_MANGA)) return false;
		
		if(ResSet.c_1 && !CheckAsset(WWWURL+VersionType+"c_1.assetbundle", "c_1", 1, GameAssetType.ASSET_CARD)) return false;
		if(ResSet.c_2 && !CheckAsset(WWWURL+VersionType+"c_2.assetbundle", "c_2", 1, GameAssetType.ASSET_CARD)) return false;
		if(ResSet.c_3 && !CheckAsset(WWWURL+VersionType+"c_3.assetbundle", "c_3", 1, GameAssetType.ASSET_CARD)) return false;
		if(ResSet.c_4 && !CheckAsset(WWWURL+VersionType+"c_4.assetbundle", "c_4", 1, GameAssetType.ASSET_CARD)) return false;
		if(ResSet.c_5 && !CheckAsset(WWWURL+VersionType+"c_5.assetbundle", "c_5", 1, GameAssetType.ASSET_CARD)) return false;
		
		if(ResSet.s_1 && !CheckAsset(WWWURL+VersionType+"s_1.assetbundle", "s_1", 1, GameAssetType.ASSET_SKILL)) return false;
		
		if(ResSet.e_1 && !CheckAsset(WWWURL+VersionType+"e_1.assetbundle", "e_1", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_2 && !CheckAsset(WWWURL+VersionType+"e_2.assetbundle", "e_2", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_3 && !CheckAsset(WWWURL+VersionType+"e_3.assetbundle", "e_3", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_4 && !CheckAsset(WWWURL+VersionType+"e_4.assetbundle", "e_4", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_5 && !CheckAsset(WWWURL+VersionType+"e_5.assetbundle", "e_5", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_6 && !CheckAsset(WWWURL+VersionType+"e_6.assetbundle", "e_6", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_7 && !CheckAsset(WWWURL+VersionType+"e_7.assetbundle", "e_7", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_8 && !CheckAsset(WWWURL+VersionType+"e_8.assetbundle", "e_8", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_9 && !CheckAsset(WWWURL+VersionType+"e_9.assetbundle", "e_9", 1, GameAssetType.ASSET_EFFECT)) return false;
		if(ResSet.e_10 && !CheckAsset(WWWURL+VersionType+"e_10.assetbundle", "e_10", 1, GameAssetType.ASSET_EFFECT)) return false;
		
		if(ResSet.u_1)
		{
			if(!CheckAsset(WWWURL+VersionType+"u_1.assetbundle", "u_1", 1, GameAssetType.ASSET_UI)) return false;
			if(!CheckAsset(WWWURL+VersionType+"u_2.assetbundle", "u_2", 1, GameAssetType.ASSET_UI)) return false;
			if(!CheckAsset(WWWURL+VersionType+"u_3.assetbundle", "u_3", 1, GameAssetType.ASSET_UI)) return false;
			if(!CheckAsset(WWWURL+VersionType+"u_4.assetbundle", "u_4", 1, GameAssetType.ASSET_UI)) return false;
			if(!CheckAsset(WWWURL+VersionType+"u_5.assetbundle", "u_5", 1, GameAssetType.ASSET_UI)) return false;
			if(!CheckAsset(WWWURL+VersionType+"u_6.assetbundle", "u_6", 1, GameAssetType.ASSET_UI)) return false;
		}
		
		return true;
	}
	
	public virtual bool CheckAsset(string url, string name, int ver, GameAssetType type)
	{		
		// A listed version overrides the caller's default and is put in the query, so each version
		// gets a distinct URL, e.g. c_1 at version 3 ends in c_1.assetbundle?ver=3.
		if(AssetVersionDict.ContainsKey(name)) ver = AssetVersionDict[name];
		url = url + "?ver=" + ver;
		if(CanDownloadAsset == false && !Caching.IsVersionCached(url, ver))
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Applies CheckAsset's version and cache rule. On refusal it marks the load failed with
	/// AssetStat -1 and the status text; otherwise it hands off to DoRequestAsset.
	/// </summary>
	public virtual IEnumerator RequestAsset(string url, string name, int ver, GameAssetType type)
	{
		if(AssetVersionDict.ContainsKey(name)) ver = AssetVersionDict[name];
		url = url + "?ver=" + ver;
		if(CanDownloadAsset == false && !Caching.IsVersionCached(url, ver))
		{
			stat="无法更新资源";
			AssetStat = -1;
			yield break;
		}
		
		yield return StartCoroutine(DoRequestAsset(url, name, ver, type));
	}
	
	public virtual IEnumerator DoRequestAsset(
		string url, string name, int ver, GameAssetType type)
	{
		print("load asset : " + url);
		// With a version given, LoadFromCacheOrDownload serves the cached copy of that version
		// when present and downloads otherwise; the request stays in NowReqWWW for progress
		// polling.
		NowReqWWW = WWW.LoadFromCacheOrDownload(url, ver);
		yield return NowReqWWW;
		// On error the key reaches neither AssetDict nor a type list.
		if(!string.IsNullOrEmpty(NowReqWWW.error))
		{
			print(NowReqWWW.error);
			yield break;
		}
		else
		{
			// An existing key is overwritten rather than added twice.
			if(AssetDict.ContainsKey(name)) AssetDict[name] = NowReqWWW.assetBundle;
			else AssetDict.Add(name, NowReqWWW.assetBundle);
			NowReqWWW = null;
			
			PushAssetTypeName(type, name);
		}
	}
	
	/// <summary>
	/// Fetches the version list unless downloading is allowed and no earlier check failed; a fetch
	/// error or newer remote build ends with AssetStat -1. If every bundle can load, PrepareAsset
	/// runs unless onlyCheck is set. Otherwise LoadFuncBack runs if set, or the load is marked
	/// failed.
	/// </summary>
	public virtual IEnumerator ToLoadAsset(bool onlyCheck)
	{
		if(CanDownloadAsset == false || VersionStat < 0)
		{
			stat="检查版本更新";
			SubStat = string.Empty;
			yield return StartCoroutine(GetVersion());
			// GetVersion never ends at -1, so any error code from -2 to -5 stops here.
			if(VersionStat < -1)
			{
				stat="错误代码："+VersionStat;
				AssetStat = -1;
				yield break;
			}
			
			// check version
			if(ToUpdate)
			{
				stat="有更新版本";
				AssetStat = -1;
				yield break;
			}
		}
		
		bool check = CheckAllVersion();
		if(check || CanDownloadAsset)
		{
			if(!onlyCheck) yield return StartCoroutine(PrepareAsset());
		}
		else if(LoadFuncBack != null) LoadFuncBack();
		else
		{
			stat="无法更新资源";
			AssetStat = -1;
			yield break;
		}
	}
	
	/// <summary>
	/// Only sets the flag; nothing here restarts loading, which needs another ToLoadAsset call.
	/// </summary>
	public virtual void ContinueLoadAsset()
	{
		CanDownloadAsset = true;
	}
	
	public virtual void Start()
	{
		// Downloading starts disallowed, so the first pass loads only cached bundles or reaches
		// LoadFuncBack.
		CanDownloadAsset = false;
			// load them and show load stat
		if(AssetStat > -1 || LoadToInit) return;
		
		StartCoroutine(ToLoadAsset(false));
	}
	
	/// <summary>
	/// Converts a LitJson array into nested List&lt;object&gt;: arrays recurse, ints and longs
	/// become int, doubles become float and strings stay strings. A non-array gives null.
	/// </summary>
	public static List<object> ProcessJsonToArray(JsonData jsonData)
	{
		if(!jsonData.IsArray) return null;
		else
		{
			List<object> li = new List<object>();
			int imax = jsonData.Count;
			for(int i=0; i<imax; i++)
			{
				JsonData ovar = (JsonData)jsonData[i];
				if(ovar == null) li.Insert(i, null);
				else if(ovar.IsArray) li.Insert(i, ProcessJsonToArray(ovar));
				else if(ovar.IsInt) li.Insert(i, int.Parse(ovar.ToString()));
				else if(ovar.IsLong) li.Insert(i, int.Parse(ovar.ToString()));
				else if(ovar.IsDouble) li.Insert(i, float.Parse(ovar.ToString()));
				else if(ovar.IsString) li.Insert(i, ovar.ToString());
			}
			
			return li;
		}
	}
}
