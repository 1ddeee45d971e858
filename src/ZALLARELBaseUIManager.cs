using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Boo.Lang.Runtime;
using CompilerGenerated;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// The UI manager on the "Data Logic Root" object of the "battleOrt" scene. It holds one field per
/// screen script, named by the screen's class name without "ZALLAREL" (ShowUI("MainPageUI", true)
/// opens MainPageUI), finds the widgets of the screens, writes widget values, opens and closes
/// screens, binds the top bar's back button, and switches between the UI scene (NowScene 0) and
/// the battle scene (NowScene 1, with the fight overlay).
/// </summary>
[Serializable]
public class ZALLARELBaseUIManager : MonoBehaviour
{
	//-----------------------------------------------------
	//Data
	public PackNet PlayerNet;
	public PackData PlayerPackData;
	public @base BaseClass;
	public AudioManager Sound;
	public PageSetting PageSet;
	
	public Camera UICamera;
	public AudioListener UIListener;
	
	//-----------------------------------------------------
	//Screens (each found on this object or below it when not set in the inspector)
	public ZALLARELTopUI TopUI;
	public ZALLARELDownUI DownUI;
	public ZALLARELMainPageUI MainPageUI;
	public ZALLARELInfoUI InfoUI;
	public ZALLARELInfoGetUI InfoGetUI;
	public ZALLARELWaitingUI WaitingUI;
	public ZALLARELGuideUI GuideUI;
	public ZALLARELHelpUI HelpUI;
	public ZALLARELExitUI ExitUI;
	public ZALLARELKickUI KickUI;
	public ZALLARELSetUI SetUI;
	public ZALLARELFilmUI FilmUI;
	public ZALLARELFightUI FightUI;
	public ZALLARELRewardUI RewardUI;
	public ZALLARELObtainUI ObtainUI;
	
	public ZALLARELPositionUI PositionUI;
	public ZALLARELCardPackUI CardPackUI;
	public ZALLARELSkillPackUI SkillPackUI;
	public ZALLARELCardInfoUI CardInfoUI;
	public ZALLARELCardUpdateUI CardUpdateUI;
	public ZALLARELCardRebornUI CardRebornUI;
	public ZALLARELCardSkillUI CardSkillUI;
	public ZALLARELCardQualityUI CardQualityUI;
	public ZALLARELCardHighQualityUI CardHighQualityUI;
	public ZALLARELSkillUpdateUI SkillUpdateUI;
	public ZALLARELSkillInfoUI SkillInfoUI;
	public ZALLARELCardBookUI CardBookUI;
	public ZALLARELCombineUI CombineUI;
	public ZALLARELListUI ListUI;
	public ZALLARELAreaFuncTabUI AreaFuncTabUI;
	public ZALLARELPropUI PropUI;
	public ZALLARELMaterialUI MaterialUI;
	public ZALLARELFragmentUI FragmentUI;
	public ZALLARELSkillFragmentUI SkillFragmentUI;
	
	public ZALLARELWorldGlobalUI WorldGlobalUI;
	public ZALLARELWorldAreaUI WorldAreaUI;
	public ZALLARELWorldMapUI WorldMapUI;
	//The map screen in UseFightMap mode: the map's nodes fought one after the other.
	public ZALLARELFightMapUI FightMapUI;
	public ZALLARELStageGlobalUI StageGlobalUI;
	public ZALLARELStageMapUI StageMapUI;
	public ZALLARELFriendListUI FriendListUI;
	public ZALLARELGambleUI GambleUI;
	public ZALLARELTaskUI TaskUI;
	public ZALLARELMailUI MailUI;
	public ZALLARELShopUI ShopUI;
	public ZALLARELArenaUI ArenaUI;
	public NL2DTDMainUI TDMainUI;
	public NL2DTDUI TDUI;
	public NL2DTDListUI TDMoneyListUI;
	public NL2DTDListUI TDExpListUI;
	public NL2DVIPUI VIPUI;
	//The notices: level up, gift notes, online time.
	public ZALLARELLevelupUI LevelupUI;
	public ZALLARELNoteUI NoteUI;
	public ZALLARELOnlineUI OnlineUI;
	
	//-----------------------------------------------------
	//State
	//Counts the screens that ran InitUI (ZALLARELBaseUI.InitUI adds one each).
	public int InitNum;
	//0 = UI scene (logon, main page and the other screens), 1 = battle scene; -1 before SetScene.
	public int NowScene;
	//Every common screen that has been shown once (ZALLARELBaseUI.CheckUI pushes it).
	public Array CommonUIList;
	//The online-time pair sent with each request (see core.RequestServer); null lets core build it.
	public Array OnlineHour;
	
	public bool ShowControl;
	public int MaxShowControlUINum;
	public bool UseToggleMode;
	public float ToggleTime;
	
	public bool UseStageMap;
	public bool UseFightMap;
	public bool UseDynamicMapObj;
	public bool ShowAllMapDebugMode;
	
	//-----------------------------------------------------
	//Battle
	public int OnBattleMapID;
	public int OnBattleNodeID;
	//-1 for a map battle (world, stage or fight map), 0 for arena, tower and fight reports.
	public int OnBattleMapType;
	//-1 no battle, 0 a battle without story, 1 a story battle (its end opens the reward screen).
	public int OnBattleCheck;
	public bool OnBattleFilm;
	public bool OnBattleWin;
	public bool OnBattleEnterWaiting;
	//Set by the screen that starts a battle; BattleEnd calls it once.
	[NonSerialized]
	public Action OnBattleEndFreshFunc;
	
	//Screens in the order they were shown (CheckUI), for GetActiveUI.
	private List<ZALLARELBaseUI> ShowUIList;
	//Screens hidden when the battle scene opened, shown again when it closes.
	private List<ZALLARELBaseUI> SceneHideUIList;
	//The player's level at the last reply (-1 before the logon), and when the first reply came (-1 before it).
	private int ShownLevel = -1;
	private float OnlineStartTime = -1f;
	
	public ZALLARELBaseUIManager()
	{
		PageSet = new PageSetting();
		InitNum = 0;
		NowScene = -1;
		CommonUIList = new Array();
		ShowControl = true;
		MaxShowControlUINum = 3;
		UseToggleMode = false;
		ToggleTime = 0.3f;
		UseStageMap = true;
		UseFightMap = false;
		UseDynamicMapObj = false;
		ShowAllMapDebugMode = false;
		OnBattleMapID = -1;
		OnBattleNodeID = -1;
		OnBattleMapType = -1;
		OnBattleCheck = -1;
		ShowUIList = new List<ZALLARELBaseUI>();
		SceneHideUIList = new List<ZALLARELBaseUI>();
	}
	
	#region Intialize
	
	public virtual void Start()
	{
		SetObject();
		StartCoroutine(InitAllUI());
	}
	
	/// <summary>
	/// Fills what the inspector left empty: the data scripts from "data" and "base", and each
	/// screen field from the screen script on this object or below it.
	/// </summary>
	private void SetObject()
	{
		if (PlayerNet == null || PlayerPackData == null)
		{
			GameObject dataObj = GameObject.Find("data");
			if (PlayerNet == null)
				PlayerNet = dataObj.GetComponent<PackNet>();
			if (PlayerPackData == null)
				PlayerPackData = dataObj.GetComponent<PackData>();
		}
		if (BaseClass == null || Sound == null)
		{
			GameObject baseObj = GameObject.Find("base");
			if (BaseClass == null)
				BaseClass = baseObj.GetComponent<@base>();
			if (Sound == null)
				Sound = baseObj.GetComponent<AudioManager>();
		}
		
		FieldInfo[] fields = GetType().GetFields();
		for (int i = 0; i < fields.Length; i++)
		{
			FieldInfo field = fields[i];
			if (!typeof(ZALLARELBaseUI).IsAssignableFrom(field.FieldType) && field.FieldType != typeof(NL2DVIPUI) && field.FieldType != typeof(ZALLARELOnlineUI))
				continue;
			if ((field.GetValue(this) as UnityEngine.Object) != null)
				continue;
			field.SetValue(this, FindUIScript(field.FieldType, field.Name));
		}
		
		// The guide screen sits on its own object (Guide.ShowUIName).
		if (GuideUI == null)
			GuideUI = GameObject.Find("Guide UI Logic").GetComponent<ZALLARELGuideUI>();
	}
	
	/// <summary>
	/// The screen script of that type on this object or below it. Two fields of one type
	/// (TDMoneyListUI, TDExpListUI) take the script whose UIName is the field name, else the
	/// first one no other field holds, else the first one.
	/// </summary>
	private Component FindUIScript(Type uiType, string fieldName)
	{
		MonoBehaviour[] scripts = gameObject.GetComponentsInChildren<MonoBehaviour>(true);
		Component first = null;
		Component free = null;
		for (int i = 0; i < scripts.Length; i++)
		{
			if (!uiType.IsInstanceOfType(scripts[i]))
				continue;
			NL2DTDListUI list = scripts[i] as NL2DTDListUI;
			if (list != null && list.UIName == fieldName)
				return scripts[i];
			if (first == null)
				first = scripts[i];
			if (free == null && !CheckHeld(scripts[i]))
				free = scripts[i];
		}
		return (free != null) ? free : first;
	}
	
	private bool CheckHeld(Component ui)
	{
		FieldInfo[] fields = GetType().GetFields();
		for (int i = 0; i < fields.Length; i++)
		{
			if (fields[i].FieldType.IsInstanceOfType(ui) && (object)fields[i].GetValue(this) == (object)ui)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Every distinct screen (ZALLARELBaseUI) the manager holds.
	/// </summary>
	private List<ZALLARELBaseUI> GetAllUI()
	{
		List<ZALLARELBaseUI> uiList = new List<ZALLARELBaseUI>();
		FieldInfo[] fields = GetType().GetFields();
		for (int i = 0; i < fields.Length; i++)
		{
			if (!typeof(ZALLARELBaseUI).IsAssignableFrom(fields[i].FieldType))
				continue;
			ZALLARELBaseUI ui = fields[i].GetValue(this) as ZALLARELBaseUI;
			if (ui != null && !uiList.Contains(ui))
				uiList.Add(ui);
		}
		return uiList;
	}
	
	/// <summary>
	/// One frame after start (every screen's Start has found its objects), each screen that has not
	/// run InitUI yet runs it, so InitNum reaches the number of screens held.
	/// </summary>
	private IEnumerator InitAllUI()
	{
		yield return null;
		List<ZALLARELBaseUI> uiList = GetAllUI();
		for (int i = 0; i < uiList.Count; i++)
		{
			if (!uiList[i].Started)
				uiList[i].InitUI();
		}
	}
	
	/// <summary>
	/// True when every screen held has run InitUI.
	/// </summary>
	public virtual bool CheckInited()
	{
		List<ZALLARELBaseUI> uiList = GetAllUI();
		if (InitNum < uiList.Count)
			return false;
		for (int i = 0; i < uiList.Count; i++)
		{
			if (!uiList[i].Started)
				return false;
		}
		return true;
	}
	
	/// <summary>
	/// Scene setting of a screen's top object: it goes on the NGUI layer, the layer the UI camera
	/// draws and takes input on (see ZALLARELButtonUI.SetButtonCanPress).
	/// </summary>
	public virtual void InitSceneUI(GameObject uiObject)
	{
		if (uiObject)
			uiObject.layer = LayerMask.NameToLayer("NGUI");
	}
	
	#endregion
	
	#region Find
	
	/// <summary>
	/// The top object of a screen by its UIObjectName ("Logon UI", "MainPage UI", ...).
	/// </summary>
	public virtual GameObject FindTopObject(string objName)
	{
		return GameObject.Find(objName);
	}
	
	/// <summary>
	/// The object at path below root ("MainPage Panel/Content/"); with no root, the path is looked
	/// up from the scene. Callers name objects by their path from the screen's top object, also
	/// from a deeper root: a list row's "Element List/Element 002/Buy Btn" lies below "Prop UI
	/// Panel/", and a card view looks up "List Panel/.../List Element 1/Head Btn" from the row
	/// "List Element 1" itself. So the object is the one at or below root whose path ends with
	/// path; the part of path that root (and its parents) already is, is skipped.
	/// </summary>
	public virtual GameObject FindUIObject(GameObject root, string path)
	{
		if (root == null)
			return GameObject.Find(path);
		if (path == null || path.Trim('/') == string.Empty)
			return root;
		string[] parts = path.Trim('/').Split('/');
		int skip = 0;
		for (int k = parts.Length - 1; k >= 2 && skip == 0; k--)
		{
			Transform up = root.transform;
			int i = k - 1;
			while (i >= 0 && up != null && up.name == parts[i]) { up = up.parent; i--; }
			if (i < 0) skip = k;
		}
		Transform target = WalkUIPath(root.transform, parts, 0);
		if (target == null && skip > 0) target = WalkUIPath(root.transform, parts, skip);
		if (target == null && parts.Length >= 2) target = FindUIPathEnd(root.transform, parts);
		if (target == null) target = root.transform.Find(string.Join("/", parts, skip, parts.Length - skip));
		return target.gameObject;
	}
	
	private static Transform WalkUIPath(Transform t, string[] parts, int from)
	{
		if (from >= parts.Length)
			return t;
		foreach (Transform c in t)
		{
			Transform hit = (c && c.name == parts[from]) ? WalkUIPath(c, parts, from + 1) : null;
			if (hit != null) return hit;
		}
		return null;
	}
	
	private static Transform FindUIPathEnd(Transform t, string[] parts)
	{
		foreach (Transform c in t)
		{
			Transform hit = WalkUIPath(c, parts, 0) ?? FindUIPathEnd(c, parts);
			if (hit != null) return hit;
		}
		return null;
	}
	
	/// <summary>
	/// The component of the named type ("UILabel", "UIButton", ...) on the object at path below
	/// root.
	/// </summary>
	public virtual Component FindUIComponent(GameObject root, string path, string typeName)
	{
		GameObject obj = FindUIObject(root, path);
		if (obj == null)
			return null;
		return obj.GetComponent(typeName);
	}
	
	#endregion
	
	#region Value
	
	public virtual object SetCompValue(object oldValue, object newValue, object valueType, object comp, string compType)
	{
		return SetCompValue(oldValue, newValue, valueType, comp, compType, false, false);
	}
	
	public virtual object SetCompValue(object oldValue, object newValue, object valueType, object comp, string compType, bool force)
	{
		return SetCompValue(oldValue, newValue, valueType, comp, compType, force, false);
	}
	
	/// <summary>
	/// Writes newValue to a widget when it differs from oldValue or force is set.
	/// compType "UILabel": the text ("" + value). "UISlider": the value (a number).
	/// "UITexture" / "ButtonTexture" (a UITexture / the normal picture of a ZALLARELButtonUI):
	/// valueType "Texture2D" sets the texture itself, "Skill" the icon of skill id newValue, "Item"
	/// the icon of item id newValue. "CardInfoTexture" / "CardInfoButtonTexture": the picture of
	/// card id newValue, valueType being the picture kind (0 full, 2 head, ...).
	/// pixelPerfect resizes a texture widget to its new texture.
	/// Returns, for a picture, the id (0 for a plain texture) when one is shown and -1 when none;
	/// 0 for a label or slider, -1 when there is no widget.
	/// </summary>
	public virtual object SetCompValue(object oldValue, object newValue, object valueType, object comp, string compType, bool force, bool pixelPerfect)
	{
		if (comp == null || ((comp is UnityEngine.Object) && !(UnityEngine.Object)comp))
			return -1;
		bool change = force || !RuntimeServices.EqualityOperator(oldValue, newValue);
		
		if (compType == "UILabel")
		{
			if (change)
				((UILabel)comp).text = (newValue == null) ? string.Empty : RuntimeServices.op_Addition(string.Empty, newValue);
			return 0;
		}
		if (compType == "UISlider")
		{
			if (change && newValue != null)
				((UISlider)comp).value = Convert.ToSingle(newValue);
			return 0;
		}
		
		Texture2D tex = null;
		int ret = -1;
		if (compType == "CardInfoTexture" || compType == "CardInfoButtonTexture")
		{
			int cardID = (newValue == null) ? -1 : Convert.ToInt32(newValue);
			int subType = (valueType == null) ? 0 : Convert.ToInt32(valueType);
			if (compType == "CardInfoTexture")
			{
				if (change)
					SetUICardTex((UITexture)comp, cardID, subType);
				tex = ((UITexture)comp).mainTexture as Texture2D;
			}
			else
			{
				tex = GetCardTex(cardID, subType);
				if (change)
					((ZALLARELButtonUI)comp).SetButtonNormal(tex);
			}
			return (tex != null) ? cardID : -1;
		}
		
		string kind = (valueType == null) ? "Texture2D" : ("" + valueType);
		if (kind == "Skill")
		{
			int skillID = (newValue == null) ? -1 : Convert.ToInt32(newValue);
			tex = PlayerPackData.GetSkillIcon(skillID);
			ret = skillID;
		}
		else if (kind == "Item")
		{
			int itemID = (newValue == null) ? -1 : Convert.ToInt32(newValue);
			tex = PlayerPackData.GetItemIcon(itemID);
			ret = itemID;
		}
		else
		{
			tex = newValue as Texture2D;
			ret = 0;
		}
		if (change)
		{
			if (compType == "ButtonTexture")
			{
				((ZALLARELButtonUI)comp).SetButtonNormal(tex);
			}
			else
			{
				UITexture uiTex = (UITexture)comp;
				uiTex.mainTexture = tex;
				if (pixelPerfect && tex != null)
					uiTex.MakePixelPerfect();
			}
		}
		return (tex != null) ? ret : -1;
	}
	
	#endregion
	
	#region Texture
	
	private Texture2D GetCardTex(int cardID, int subType)
	{
		if (cardID < 0)
			return null;
		return PlayerPackData.GetCardInfoIcon(cardID, subType);
	}
	
	/// <summary>
	/// Maps a card picture of its own size onto the shared default size through the widget's UV
	/// rectangle, as BattleCardControl does with the material: scale default/size, offset
	/// -zeroPos/default. A size or zero point of 0 leaves that axis uncut.
	/// </summary>
	private void SetUITexRect(UITexture tex, Vector2 size, Vector2 zeroPos, Vector2 defaultSize)
	{
		Vector2 tScale = new Vector2(1, 1);
		Vector2 tOffset = new Vector2(0, 0);
		if (size.x > 0 && defaultSize.x > 0)
			tScale.x = defaultSize.x / size.x;
		if (size.y > 0 && defaultSize.y > 0)
			tScale.y = defaultSize.y / size.y;
		if (zeroPos.x != 0 && defaultSize.x > 0)
			tOffset.x = -1 * (zeroPos.x / defaultSize.x);
		if (zeroPos.y != 0 && defaultSize.y > 0)
			tOffset.y = -1 * (zeroPos.y / defaultSize.y);
		tex.uvRect = new Rect(tOffset.x, tOffset.y, tScale.x, tScale.y);
	}
	
	private Vector2 GetDefaultCardSize(int type)
	{
		CardManager cm = null;
		if (PlayerPackData.CardInfoManager != null)
			cm = PlayerPackData.CardInfoManager.ProCardManager;
		if (cm == null || cm.DefaultCardSizeArr == null || type < 0 || type >= cm.DefaultCardSizeArr.Length)
			return new Vector2(0, 0);
		return cm.DefaultCardSizeArr[type];
	}
	
	/// <summary>
	/// Puts picture subType of card cardID on the widget, cut to the default card size when the
	/// card gives a size for that picture; no card clears it.
	/// </summary>
	public virtual void SetUICardTex(UITexture tex, int cardID, int subType)
	{
		if (tex == null)
			return;
		ClearUICardTex(tex);
		Texture2D cardTex = GetCardTex(cardID, subType);
		tex.mainTexture = cardTex;
		if (cardTex == null)
			return;
		CardData data = PlayerPackData.CardInfoManager.GetCardData(cardID);
		if (data == null || data.CardSizeArr == null || subType >= data.CardSizeArr.Length)
			return;
		Vector2 zeroPos = new Vector2(0, 0);
		if (data.CardZeroPosArr != null && subType < data.CardZeroPosArr.Length)
			zeroPos = data.CardZeroPosArr[subType];
		SetUITexRect(tex, data.CardSizeArr[subType], zeroPos, GetDefaultCardSize(subType));
	}
	
	/// <summary>
	/// Puts a card picture of the given size and zero point on the widget, cut to default card size
	/// type (0 full, 1 small).
	/// </summary>
	public virtual void SetUICardTex(UITexture tex, Texture2D cardTex, Vector2 size, Vector2 zeroPos, int type, bool pixelPerfect)
	{
		if (tex == null)
			return;
		tex.mainTexture = cardTex;
		SetUITexRect(tex, size, zeroPos, GetDefaultCardSize(type));
		if (pixelPerfect && cardTex != null)
			tex.MakePixelPerfect();
	}
	
	/// <summary>
	/// Puts picture subType of card show id showID (a card object of CardManager) on the widget; a
	/// Vector2 size and zero point cut it to the default card size.
	/// </summary>
	public virtual void SetUICardShowTex(UITexture tex, object size, object zeroPos, int showID, int subType)
	{
		if (tex == null)
			return;
		ClearUICardTex(tex);
		tex.mainTexture = PlayerPackData.CardInfoManager.GetCardPicFromShowID(showID, subType);
		if (size is Vector2)
			SetUITexRect(tex, (Vector2)size, (zeroPos is Vector2) ? (Vector2)zeroPos : new Vector2(0, 0), GetDefaultCardSize(subType));
	}
	
	/// <summary>
	/// Empties a widget that showed a card, and undoes the card cut, so it can show an icon.
	/// </summary>
	public virtual void ClearUICardTex(UITexture tex)
	{
		if (tex == null)
			return;
		tex.mainTexture = null;
		tex.uvRect = new Rect(0, 0, 1, 1);
	}
	
	/// <summary>
	/// Puts the boss picture of a map (nodeID -1) or of one of its nodes on the widget
	/// (PackData.GetMapBossPicID).
	/// </summary>
	public virtual void SetUIFromMapBossPicID(UITexture tex, int mapID, int nodeID, int subType, bool useObjPic)
	{
		if (tex == null)
			return;
		ClearUICardTex(tex);
		tex.mainTexture = PlayerPackData.GetMapBossPicID(mapID, nodeID, subType, useObjPic);
	}
	
	#endregion
	
	#region Tween
	
	/// <summary>
	/// Plays every tween on the object and below it from its start.
	/// </summary>
	public virtual void CastTweeners(GameObject obj)
	{
		if (obj == null)
			return;
		UITweener[] tweeners = obj.GetComponentsInChildren<UITweener>(true);
		PrepareCastTweeners(tweeners);
		DoCastTweeners(tweeners);
	}
	
	public virtual void PrepareCastTweeners(UITweener[] tweeners)
	{
		if (tweeners == null)
			return;
		for (int i = 0; i < tweeners.Length; i++)
		{
			if (tweeners[i])
				tweeners[i].ResetToBeginning();
		}
	}
	
	public virtual void DoCastTweeners(UITweener[] tweeners)
	{
		if (tweeners == null)
			return;
		for (int i = 0; i < tweeners.Length; i++)
		{
			if (tweeners[i])
			{
				tweeners[i].enabled = true;
				tweeners[i].Play(true);
			}
		}
	}
	
	#endregion
	
	#region Screens
	
	/// <summary>
	/// The screen field of that name ("MainPageUI", "TDUI", ...), or null.
	/// </summary>
	private MonoBehaviour GetUI(string uiName)
	{
		FieldInfo field = GetType().GetField(uiName);
		if (field == null)
		{
			print("no ui : " + uiName);
			return null;
		}
		MonoBehaviour ui = field.GetValue(this) as MonoBehaviour;
		if (ui == null)
		{
			SetObject();
			ui = field.GetValue(this) as MonoBehaviour;
		}
		return ui;
	}
	
	/// <summary>
	/// Makes a screen ready before its field is used: found, and InitUI run (the VIP screen, which
	/// has no InitUI, is filled from the player's data: Fresh).
	/// </summary>
	public virtual void InvokeUI(string uiName)
	{
		MonoBehaviour found = GetUI(uiName);
		ZALLARELBaseUI ui = found as ZALLARELBaseUI;
		if (ui != null)
			ui.InitUI();
		else if (found is NL2DVIPUI)
			((NL2DVIPUI)found).Fresh();
	}
	
	/// <summary>
	/// Opens or closes a screen through its own ShowUI.
	/// </summary>
	public virtual void ShowUI(string uiName, bool active)
	{
		MonoBehaviour ui = GetUI(uiName);
		if (ui is ZALLARELBaseUI)
			((ZALLARELBaseUI)ui).ShowUI(active);
		else if (ui is NL2DVIPUI)
			((NL2DVIPUI)ui).ShowUI(active);
	}
	
	/// <summary>
	/// Opens or closes a screen; with checkui false only the screen's panel is switched
	/// (ZALLARELBaseUI.CheckUI(active, false)): the manager's list and the back button stay as
	/// they are.
	/// </summary>
	public virtual void ShowUI(string uiName, bool active, bool checkui)
	{
		if (checkui)
		{
			ShowUI(uiName, active);
			return;
		}
		ZALLARELBaseUI ui = GetUI(uiName) as ZALLARELBaseUI;
		if (ui != null)
		{
			ui.InitUI();
			ui.StartCoroutine(ui.CheckUI(active, false));
		}
	}
	
	/// <summary>
	/// Told by each screen it shows or hides (ZALLARELBaseUI.CheckUI). fade is the top bar's fade
	/// flag when the screen was shown; it is given back to the top bar when the screen hides.
	/// </summary>
	public virtual void CheckUI(ZALLARELBaseUI ui, bool active, bool fade)
	{
		if (ui == null)
			return;
		ShowUIList.Remove(ui);
		if (active)
		{
			ShowUIList.Add(ui);
		}
		else if (TopUI && ui != TopUI)
		{
			TopUI.TopFade = fade;
		}
	}
	
	/// <summary>
	/// The screen shown last that is still shown, leaving out the top and bottom bars and the
	/// guide, waiting and info windows.
	/// </summary>
	public virtual ZALLARELBaseUI GetActiveUI()
	{
		for (int i = ShowUIList.Count - 1; i >= 0; i--)
		{
			ZALLARELBaseUI ui = ShowUIList[i];
			if (!ui || !ui.CommonUI)
				continue;
			if (ui == TopUI || ui == DownUI || ui == GuideUI || ui == WaitingUI || ui == InfoUI)
				continue;
			if (ui.CheckShow())
				return ui;
		}
		return null;
	}
	
	/// <summary>
	/// The card screens: opened over a main screen, closed together by CloseAllCardUI.
	/// </summary>
	private ZALLARELBaseUI[] GetCardUIList()
	{
		return new ZALLARELBaseUI[] {
			PositionUI, CardPackUI, SkillPackUI, CardInfoUI, CardUpdateUI, CardRebornUI, CardSkillUI,
			CardQualityUI, CardHighQualityUI, SkillUpdateUI, SkillInfoUI, CardBookUI, CombineUI, ListUI,
			AreaFuncTabUI, PropUI, MaterialUI, FragmentUI, SkillFragmentUI };
	}
	
	/// <summary>
	/// The main screens: one at a time under the top and bottom bars, closed together by
	/// CloseAllMainUI. The map screen is not one: the card book's GoMap opens it, then closes
	/// the main screens.
	/// </summary>
	private ZALLARELBaseUI[] GetMainUIList()
	{
		return new ZALLARELBaseUI[] {
			MainPageUI, WorldGlobalUI, WorldAreaUI, StageGlobalUI, StageMapUI, FriendListUI,
			GambleUI, TaskUI, MailUI, ShopUI, ArenaUI, TDMainUI, TDUI, TDMoneyListUI, TDExpListUI };
	}
	
	private void CloseUIList(ZALLARELBaseUI[] uiList)
	{
		for (int i = 0; i < uiList.Length; i++)
		{
			if (uiList[i] && uiList[i].CheckShow())
				uiList[i].ShowUI(false);
		}
	}
	
	public virtual void CloseAllCardUI()
	{
		CloseUIList(GetCardUIList());
	}
	
	public virtual void CloseAllMainUI()
	{
		CloseUIList(GetMainUIList());
	}
	
	/// <summary>
	/// How many card screens are open, one over the other (the list and the card info compare it
	/// with MaxShowControlUINum). The list and the area tabs are parts of other card screens and
	/// are not counted.
	/// </summary>
	public virtual int GetCardStackNum()
	{
		ZALLARELBaseUI[] uiList = GetCardUIList();
		int num = 0;
		for (int i = 0; i < uiList.Length; i++)
		{
			if (uiList[i] == ListUI || uiList[i] == AreaFuncTabUI)
				continue;
			if (uiList[i] && uiList[i].CheckShow())
				num++;
		}
		return num;
	}
	
	/// <summary>
	/// Shows the "new" marks of the main page: tasks with a reward to take and mail waiting
	/// (TaskUI.NewEvent, MailUI.NewEvent). type is "ALL", "TaskUI" or "MailUI".
	/// </summary>
	public virtual void CheckUINew(string type)
	{
		if (!MainPageUI)
			return;
		if ((type == "ALL" || type == "TaskUI") && TaskUI && MainPageUI.TaskButton != null)
			MainPageUI.TaskButton.SetShowNew(TaskUI.NewEvent);
		if ((type == "ALL" || type == "MailUI") && MailUI && MainPageUI.MailButton != null)
			MainPageUI.MailButton.SetShowNew(MailUI.NewEvent);
	}
	
	#endregion
	
	#region Back Button
	
	/// <summary>
	/// The top bar's back button now belongs to ui and calls func (the button keeps the previous
	/// binding for BindBackBtnToLast).
	/// </summary>
	public virtual void BindBackBtn(ZALLARELBaseUI ui, mv func)
	{
		if (TopUI && TopUI.BackButton != null)
			TopUI.BackButton.InitButton(ui, func);
	}
	
	/// <summary>
	/// Same, for a handler that takes no button (e.g. ()=>GoExit()).
	/// </summary>
	public virtual void BindBackBtn(ZALLARELBaseUI ui, Delegate func)
	{
		mv click = func as mv;
		if (click == null && func != null)
			click = delegate(GameObject obj) { func.DynamicInvoke(); };
		BindBackBtn(ui, click);
	}
	
	/// <summary>
	/// Gives the back button back to the screen that had it before.
	/// </summary>
	public virtual void BindBackBtnToLast()
	{
		if (TopUI && TopUI.BackButton != null)
			TopUI.BackButton.ReturnLastCallStat();
	}
	
	#endregion
	
	#region Check
	
	/// <summary>
	/// The level (and VIP) gate of an action (RightDataInfo.CheckRight with the player's level and
	/// VIP); a refused action shows the rule's text and returns false.
	/// </summary>
	public virtual bool CheckAction(string type, int subid)
	{
		if (PlayerPackData.RightInfoManager == null)
			PlayerPackData.InitManager();
		int lv = RuntimeServices.UnboxInt32(PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_LV]);
		int vip = RuntimeServices.UnboxInt32(PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_VIP]);
		string info = PlayerPackData.RightInfoManager.CheckRight(type, subid, lv, vip);
		if (info == null)
			return true;
		InvokeUI("InfoUI");
		InfoUI.ShowInfo(info);
		return false;
	}
	
	/// <summary>
	/// False, with the message, when the card or the skill store is full (PLAYER_DATA_MAXCARD,
	/// PLAYER_DATA_MAXSKILL).
	/// </summary>
	public virtual bool CheckMaxNum()
	{
		int maxCardNum = RuntimeServices.UnboxInt32(PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_MAXCARD]);
		int maxSkillNum = RuntimeServices.UnboxInt32(PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_MAXSKILL]);
		int cardNum = PlayerNet.CardArr.length;
		int skillNum = PlayerNet.SkillArr.length;
		string info = null;
		if (cardNum >= maxCardNum)
			info = InfoText.GetInfo().INFOTEXT_NUM_CARD_MAX;
		else if (skillNum >= maxSkillNum)
			info = InfoText.GetInfo().INFOTEXT_NUM_SKILL_MAX;
		if (info == null)
			return true;
		InvokeUI("InfoUI");
		InfoUI.ShowInfo(info);
		return false;
	}
	
	/// <summary>
	/// True when no card is placed in the battle formation; showInfo shows the message too.
	/// </summary>
	public virtual bool CheckBattleEmpty(bool showInfo)
	{
		if (!PlayerPackData.CheckBattleEmpty())
			return false;
		if (showInfo)
		{
			InvokeUI("InfoUI");
			InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_FIGHTEMPTY);
		}
		return true;
	}
	
	#endregion
	
	#region Goto
	
	/// <summary>
	/// Opens the map screen on a map (in UseFightMap mode the fight map, whose fights run one after
	/// the other). With check, the map's level gate is tested first and a refused map opens
	/// nothing. Returns whether the map screen opened.
	/// </summary>
	public virtual bool OpenMapUI(int areaID, int stageID, int mapID, bool check)
	{
		MapContent mapData = PlayerPackData.GetMapInfo(mapID);
		if (mapData == null)
			return false;
		if (check && !CheckAction("Story", mapData.TypeID))
			return false;
		if (UseFightMap)
		{
			InvokeUI("FightMapUI");
			// Shown before SetData: showing re-arms its countdown (OnBattleRequest), and SetData may
			// already start the first fight with it; shown after, the countdown would start a second.
			ShowUI("FightMapUI", true);
			if (FightMapUI.SetData(areaID, stageID, mapID))
				return true;
			ShowUI("FightMapUI", false);
			return false;
		}
		InvokeUI("WorldMapUI");
		if (!WorldMapUI.SetData(areaID, stageID, mapID))
			return false;
		ShowUI("WorldMapUI", true);
		return true;
	}
	
	/// <summary>
	/// Opens the card book on a card's page; closeMain also closes the main screens under it.
	/// </summary>
	public virtual void GotoCardBook(int cardID, bool closeMain)
	{
		InvokeUI("CardBookUI");
		if (closeMain)
			CloseAllMainUI();
		if (CardBookUI.FindCard(cardID, true))
		{
			ShowUI("DownUI", true);
			ShowUI("TopUI", true);
		}
	}
	
	#endregion
	
	#region Scene
	
	/// <summary>
	/// Switches the manager's scene. 1 (battle): the screens open now are hidden and remembered,
	/// and the fight overlay opens for OnBattleMapType / OnBattleNodeID (it also unpauses the
	/// battle). 0 (UI): the fight overlay closes and the remembered screens come back.
	/// </summary>
	public virtual IEnumerator SetScene(int scene)
	{
		int lastScene = NowScene;
		NowScene = scene;
		if (scene == 1)
		{
			OnBattleEnterWaiting = false;
			OnBattleCheck = (BaseClass.story && BaseClass.story.GetStat() == 1) ? 1 : 0;
			if (lastScene != 1)
			{
				SceneHideUIList.Clear();
				List<ZALLARELBaseUI> uiList = new List<ZALLARELBaseUI>(GetCardUIList());
				uiList.AddRange(GetMainUIList());
				uiList.Add(TopUI);
				uiList.Add(DownUI);
				for (int i = 0; i < uiList.Count; i++)
				{
					ZALLARELBaseUI ui = uiList[i];
					if (ui && ui.CheckShow() && !SceneHideUIList.Contains(ui))
					{
						SceneHideUIList.Add(ui);
						ui.SetShowUI(false);
					}
				}
			}
			InvokeUI("FightUI");
			FightUI.SetData(OnBattleMapType, OnBattleNodeID);
			FightUI.ShowUI(true);
		}
		else
		{
			if (FightUI && FightUI.Started)
				FightUI.ShowUI(false);
			if (lastScene == 1)
			{
				for (int i = 0; i < SceneHideUIList.Count; i++)
				{
					if (SceneHideUIList[i])
						SceneHideUIList[i].SetShowUI(true);
				}
				SceneHideUIList.Clear();
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// Follows the battle: when the base leaves the GUI (a battle started) the battle scene opens;
	/// when it is back while the battle scene is open, a story battle opens the reward screen and
	/// any other battle goes back to the screens (a screen that set OnBattleEndFreshFunc has
	/// usually done so already through BattleEnd).
	/// </summary>
	public virtual void Update()
	{
		CheckOnline();
		if (BaseClass == null)
			return;
		if (!BaseClass.GUIActive)
		{
			if (NowScene != 1)
				StartCoroutine(SetScene(1));
			return;
		}
		if (NowScene != 1 || OnBattleCheck < 0)
			return;
		int check = OnBattleCheck;
		OnBattleCheck = -1;
		if (check == 1 && RewardUI)
		{
			RewardUI.Prepare = true;
			RewardUI.Refresh();
			// A story result without a reward screen (e.g. a quit story) goes back at once.
			if (NowScene == 1 && !RewardUI.CheckShow())
				ProcBattleEndUI();
		}
		else
		{
			ProcBattleEndUI();
		}
	}
	
	/// <summary>
	/// The battle is over for the screen that started it: its OnBattleEndFreshFunc runs once.
	/// </summary>
	public virtual void BattleEnd()
	{
		OnBattleEnterWaiting = false;
		Action func = OnBattleEndFreshFunc;
		OnBattleEndFreshFunc = null;
		if (func != null)
			func();
	}
	
	/// <summary>
	/// After a battle (or a sweep's reward): back to the UI scene with the screens that were open,
	/// the starting screen's OnBattleEndFreshFunc, the map screen refreshed after a map battle (the fight
	/// map shown again, which re-arms its countdown, at the run's next node), and
	/// the top bar's player data.
	/// </summary>
	public virtual void ProcBattleEndUI()
	{
		OnBattleCheck = -1;
		StartCoroutine(SetScene(0));
		BattleEnd();
		if (OnBattleMapType < 0)
		{
			if (WorldMapUI && WorldMapUI.CheckShow())
			{
				WorldMapUI.Refresh();
				WorldMapUI.BattleEndBack();
			}
			if (StageMapUI && StageMapUI.CheckShow())
				StageMapUI.Refresh();
			if (FightMapUI && FightMapUI.CheckShow())
			{
				FightMapUI.ShowUI(true);
				FightMapUI.FreshData();
			}
		}
		if (TopUI && PlayerNet.PersonDataArr != null)
			TopUI.SetPlayerData(PlayerNet.PersonDataArr);
	}
	
	#endregion
	
	#region Net
	
	/// <summary>
	/// Called after each accepted server reply (PackNet.CallBack). After "logon" the logon screen
	/// gives way to the main page under the top bar, and the base finishes its UI start (guide).
	/// After any reply: a rise of the player's level opens the level-up screen (old and new level),
	/// and the reply's gift notes (PackNet.InfoArr, "Gift") open the note screen.
	/// </summary>
	public virtual void ProcNet(string method)
	{
		int level = (PlayerNet.PersonDataArr != null) ? RuntimeServices.UnboxInt32(PlayerNet.PersonDataArr[(int)PlayerDataEnum.PLAYER_DATA_LV]) : -1;
		if (method != @base.SERVER_METHOD_LOGON && ShownLevel > 0 && level > ShownLevel && LevelupUI)
		{
			LevelupUI.SetData(ShownLevel, level);
			LevelupUI.ShowUI(true);
		}
		ShownLevel = level;
		if (PlayerNet.InfoArr != null && PlayerNet.InfoArr.length > 0 && NoteUI)
		{
			NoteUI.SetData(PlayerNet.InfoArr);
			NoteUI.ShowUI(true);
		}
		if (OnlineStartTime < 0f)
			OnlineStartTime = Time.time;
		// The skill level-up screen sends its request and leaves the reply to this: it is rebuilt
		// from the new pack (ZALLARELSkillUpdateUI.DoUpdate, Refresh).
		if (method == @base.SERVER_METHOD_LEVELUPSKILL && SkillUpdateUI && SkillUpdateUI.CheckShow())
			SkillUpdateUI.Refresh();

		if (method == @base.SERVER_METHOD_LOGON)
		{
			ZALLARELLogonUI logonUI = GetLogonUI();
			if (logonUI)
				logonUI.ShowUI(false);
			if (KickUI && KickUI.CheckShow())
				KickUI.ShowUI(false);
			BaseClass.UIInitDone();
			// The saved settings (film switch, volumes) are the guide data's flags, loaded just now.
			GuideUI.GetAllSet();
			GuideUI.ApplyAllSet();
			// A story's talk lines are shown by the film screen (StoryCore.CheckTalkContent).
			BaseClass.story.OnTalkFunc = FilmUI.ShowStoryTalk;
			
			CloseAllCardUI();
			CloseAllMainUI();
			InvokeUI("TopUI");
			TopUI.SetPlayerData(PlayerNet.PersonDataArr);
			InvokeUI("MainPageUI");
			StartCoroutine(MainPageUI.SetData());
			ShowUI("MainPageUI", true);
			ShowUI("TopUI", true);
			TopUI.CheckType(true);
		}
	}
	
	/// <summary>
	/// The online-time pair to send with a request; null lets core build it from the saved data.
	/// </summary>
	public virtual Array GetInfoTime()
	{
		return OnlineHour;
	}
	
	/// <summary>
	/// The time online (ZALLARELOnlineUI's anti-addiction notice): from the first reply on,
	/// OnlineHour is [time online, time offline] in hundredths of an hour, as core keeps them, and
	/// each full hour online opens the online notice. Off while core.UseAllPass (core then sends
	/// [-1, -1]).
	/// </summary>
	private void CheckOnline()
	{
		if (OnlineStartTime < 0f || core.UseAllPass || OnlineUI == null)
			return;
		int online = (int)((Time.time - OnlineStartTime) * 100f / 3600f);
		int shownHour = (OnlineHour == null) ? 0 : RuntimeServices.UnboxInt32(OnlineHour[0]) / 100;
		if (OnlineHour == null)
			OnlineHour = new Array(new object[] { online, 0 });
		OnlineHour[0] = online;
		if (online / 100 > shownHour)
			StartCoroutine(OnlineUI.ShowStat());
	}
	
	private ZALLARELLogonUI GetLogonUI()
	{
		ZALLARELLogonUI[] logonArr = gameObject.GetComponentsInChildren<ZALLARELLogonUI>(true);
		return (logonArr.Length > 0) ? logonArr[0] : null;
	}
	
	/// <summary>
	/// After a kick: the screens close and the logon screen logs on again with the saved name and
	/// password (ZALLARELLogonUI.DoResetLogon); the reply brings the main page back (ProcNet).
	/// </summary>
	public virtual void Relogon()
	{
		if (KickUI)
			KickUI.ShowUI(false);
		CloseAllCardUI();
		CloseAllMainUI();
		if (DownUI && DownUI.CheckShow())
			DownUI.ShowUI(false);
		if (TopUI && TopUI.CheckShow())
			TopUI.ShowUI(false);
		ZALLARELLogonUI logonUI = GetLogonUI();
		if (logonUI == null)
			return;
		logonUI.ShowUI(true);
		StartCoroutine(logonUI.DoResetLogon());
	}
	
	#endregion
}
