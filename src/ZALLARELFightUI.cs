/*
 * Runs the battle heads-up display by polling the battle state every 0.3 seconds of scaled time
 * (TimeUpdate, then DoUpdate, then Refresh) and copying it into labels, sliders and textures.
 * StartUI must run first: SetObject finds every widget by its hierarchy path under the root
 * object, and BindEvent then wires the speed and help buttons. SetData resets the per-battle
 * counters and flags before each battle. Each Refresh then handles film pauses around the bonus
 * panel, the power sliders whose changes become hint indices, kill streaks, score, map spells, the
 * final-cast panel and the end-of-battle effect. Fields such as NowScore, LastKillNum, OnHint and
 * SpellStatArr persist between ticks so that each change is shown only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[Serializable]
public class ZALLARELFightUI : ZALLARELBaseUI
{
	/// <summary>
	/// Name that SetObject passes to FindTopObject to locate the root object of this UI.
	/// </summary>
	public string UIObjectName = "Fight UI";
	
	[NonSerialized]
	public UILabel FightPlayerInfo;
	[NonSerialized]
	public UILabel FightEnemyInfo;
	[NonSerialized]
	public UILabel TurnInfo;
	
	[NonSerialized]
	public UILabel SpeedLabel;
	[NonSerialized]
	public ZALLARELButtonUI SpeedButton;
	
	[NonSerialized]
	public ZALLARELButtonUI HelpButton;
	
	[NonSerialized]
	public GameObject FinalShowObject;
	[NonSerialized]
	public UITexture FinalNameTex;
	[NonSerialized]
	public UITexture FinalCardTex;
	[NonSerialized]
	public GameObject HelpShowObject;
	[NonSerialized]
	public GameObject CombineShowObject;
	/// <summary>
	/// Indexed by combine count: ShowCombine activates only the entry whose index equals the number
	/// of combined cards.
	/// </summary>
	[NonSerialized]
	public GameObject[] CombineNumShowObject;
	/// <summary>
	/// Slot 0 is always cleared by ShowCombine, and slots 1 to the combine count hold card art.
	/// </summary>
	[NonSerialized]
	public UITexture[] CombineCardTex;
	/// <summary>
	/// Length of CombineNumShowObject and CombineCardTex, which SetObject allocates from it.
	/// </summary>
	public int CombineMaxNum = 6;
	[NonSerialized]
	public GameObject BonusShowObject;
	
	[NonSerialized]
	public GameObject HintShowObject;
	[NonSerialized]
	public UILabel HintTalkLabel;
	[NonSerialized]
	public UITexture HintWordTex;
	
	[NonSerialized]
	public UILabel ScoreLabel;
	[NonSerialized]
	public UILabel ScoreAddLabel;
	[NonSerialized]
	public UILabel ScoreSubLabel;
	
	/// <summary>
	/// Seconds a +/- score delta stays visible before ShowAddScore clears it, provided no newer
	/// score change has arrived.
	/// </summary>
	public float ScoreAddFadeTime = 1.0f;
	
	public string WinEffectName = "";
	public string LoseEffectName = "";
	public float EffectLastTime = 2.0f;
	
	/// <summary>
	/// Either 1 or 3, shown on SpeedLabel as "X 1" or "X 3"; 3 means the battle is sped up.
	/// </summary>
	public int SpeedType = 1;
	/// <summary>
	/// Latch that lets the win/lose effect play once when GetStat reports 2; it is cleared when the
	/// state returns to 1.
	/// </summary>
	public bool OnShowEffect = false;
	/// <summary>
	/// When true, speed changes go through Time.timeScale; when false, they go through
	/// Battle.DelayFactor.
	/// </summary>
	public bool TimeScaleMode = true;
	/// <summary>
	/// Baseline DelayFactor that ChangeSpeed and FreshData compare against to tell whether the
	/// delay has been sped up.
	/// </summary>
	private float OrignFactor = 0.0f;
	
	[NonSerialized]
	public BattleCore Battle;
	[NonSerialized]
	public StoryCore Story;
	[NonSerialized]
	public AudioManager AudioMgr;
	
	public int FightMapStatObjectNum = 3;
	[NonSerialized]
	public GameObject[] FightMapStatObject;
	[NonSerialized]
	public GameObject FightMapObject;
	
	public int NowNodeID = 0;
	/// <summary>
	/// ShowInfo shows FightMapObject only while this is negative.
	/// </summary>
	public int NowMapType = -1;
	/// <summary>
	/// Number of times the end-of-battle effect has played since SetData.
	/// </summary>
	public int BattleNum = 0;
	public bool FinalWin = false;
	
	/// <summary>
	/// Starts at -1 so that the first FreshData after SetData always writes the turn label; the two
	/// counters below work the same way.
	/// </summary>
	public int NowTurn = -1;
	public int NowPlayerNum = -1;
	public int NowEnemyNum = -1;
	
	/// <summary>
	/// Set by ShowUI(active) and consumed by the next Refresh, which resets the film flags below
	/// and unpauses the battle.
	/// </summary>
	public bool ResetFilm = false;
	/// <summary>
	/// Request to play the opening film on the next Refresh.
	/// </summary>
	public bool ShowFilm = false;
	/// <summary>
	/// Permits the closing film to play once after the bonus panel hides.
	/// </summary>
	public bool ShowHideFilm = false;
	/// <summary>
	/// Records that the bonus panel has been shown in this film cycle.
	/// </summary>
	public bool AfterBonus = false;
	
	public int NowScore = 0;
	public int NowAddScore = 0;
	/// <summary>
	/// Incremented each time ShowScore applies a new score.
	/// </summary>
	public int ScoreCheckNum = 0;
	
	/// <summary>
	/// Index 0 is the first side's bar and index 1 the second side's; DefenseSliders uses the same
	/// order.
	/// </summary>
	[NonSerialized]
	public UISlider[] AttackSliders;
	[NonSerialized]
	public UISlider[] DefenseSliders;
	/// <summary>
	/// Two objects per side: indices 0 and 2 pulse when a bar rises, and 1 and 3 when it falls;
	/// DefenseEffectObj uses the same layout.
	/// </summary>
	[NonSerialized]
	public GameObject[] AttackEffectObj;
	[NonSerialized]
	public GameObject[] DefenseEffectObj;
	
	/// <summary>
	/// Element 0 is how long the rise effect shows and element 1 the fall effect; both sides share
	/// these values.
	/// </summary>
	public float[] AttackPowerTime = new float[] {2.0f,2.0f};
	public float[] DefensePowerTime = new float[] {2.0f,2.0f};
	
	/// <summary>
	/// Indexed by Battle.FinalClassID, and an index past the end leaves the UI texture unchanged;
	/// FinalBackTexs works the same way.
	/// </summary>
	public Texture2D[] FinalPanelTexs;
	public Texture2D[] FinalBackTexs;
	[NonSerialized]
	public UITexture FinalPanelTexUI;
	[NonSerialized]
	public UITexture FinalBackTexUI;
	
	[NonSerialized]
	public Texture2D CardFullTexture;
	[NonSerialized]
	public Vector2 CardFullDefaultSize = new Vector2(0, 0);
	[NonSerialized]
	public Vector2 CardFullSize = new Vector2(0, 0);
	[NonSerialized]
	public Vector2 CardFullZeroPos = new Vector2(0, 0);
	
	/// <summary>
	/// Indexed by the hint number that Refresh computes, and read together with HintContent.
	/// </summary>
	public Texture2D[] HintTexture;
	public string[] HintContent;
	public float HintTime = 1.0f;
	/// <summary>
	/// Set by SetData so that the first ShowHint call after a reset is swallowed.
	/// </summary>
	public bool PrepareHint = false;
	/// <summary>
	/// True while a hint is on screen; hints that arrive meanwhile are dropped.
	/// </summary>
	public bool OnHint = false;
	
	[NonSerialized]
	public GameObject EventKillObject;
	[NonSerialized]
	public UITexture EventKillTexture;
	public int LastKillNum = 0;
	/// <summary>
	/// Entry k-2 is shown for a kill count of k, so entry 0 belongs to two kills.
	/// </summary>
	public Texture2D[] KillNumTexture;
	
	/// <summary>
	/// Popup slots used by ShowMapSpell: 0 and 1 for attacks (type below or at least 1000), 2 and 4
	/// for positive or negative buffs, and 5 and 3 for positive or negative debuffs.
	/// </summary>
	public int MapSpellEffectNum = 6;
	[NonSerialized]
	public GameObject[] MapSpellObject;
	[NonSerialized]
	public UITexture[] MapSpellTexture;
	public float MapSpellAttackShowTime = 1.0f;
	public float MapSpellBuffShowTime = 1.0f;
	public float MapSpellDebuffShowTime = 1.0f;
	/// <summary>
	/// Icon slots per side; ShowMapSpell needs at least twice this many entries in MapSpellStatArr,
	/// as id/level pairs.
	/// </summary>
	public int MapSpellTexNum = 5;
	[NonSerialized]
	public UITexture[] AttackMapSpellTexture;
	[NonSerialized]
	public UITexture[] DefenseMapSpellTexture;
	
	/// <summary>
	/// Snapshot of the battle's spell array; a non-null value means the icons are already drawn,
	/// and SetData clears it so the next battle redraws them.
	/// </summary>
	private UnityScript.Lang.Array SpellStatArr;
	
	public ZALLARELFightUI()
	{
	}

	/// <summary>
	/// Reports a fixed state of 0.
	/// </summary>
	public override int GetStat()
	{
		return 0;
	}

	/// <summary>
	/// Handed to FilmUI.ShowFilm in Refresh as the callback that lifts the battle pause.
	/// </summary>
	public override void ContinueBattle()
	{
		if ((bool) Battle)
			Battle.SetPause(false);
	}
	
	/// <summary>
	/// Shows popup slot id with the sigil's large picture for time seconds, then hides it.
	/// </summary>
	public override IEnumerator ShowMapSpellEffect(int id, int type, float time)
	{
		// An out-of-range slot is logged and ignored instead of throwing.
		if (id < 0 || id >= MapSpellObject.Length || id >= MapSpellTexture.Length)
		{
			print("map spell effect id err : " + id);
			yield break;
		}
		if (MapSpellObject[id] == null)
			yield break;
		// Strips the thousands offset that marks the side, so type 1007 and type 7 both load sigil
		// 7.
		int ctype = type % 1000;
		MapSpellObject[id].SetActive(true);
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		SigilData getSigilData = mapManager.GetSigilData(ctype);
		Texture2D tex = null;
		if (getSigilData != null)
			tex = getSigilData.BigPic;
		// tex stays null when no sigil data exists, so the popup shows with an empty texture.
		UIManager.SetCompValue(null, tex, "Texture2D", MapSpellTexture[id], "UITexture", true);
		yield return new WaitForSeconds(time);
		MapSpellObject[id].SetActive(false);
	}
	
	/// <summary>
	/// Draws the per-side spell icons once per battle, then plays any pending attack, buff or
	/// debuff popups and clears their triggers.
	/// </summary>
	public override void ShowMapSpell()
	{
		if (!Battle)
			return;
		int i = 0;
		UnityScript.Lang.Array statarr = Battle.MapSpellStatArr;
		int spelllv = 0;
		int spellid = 0;
		Texture2D attack = null;
		Texture2D defense = null;
		StoryMapSet mapManager = UIManager.PlayerPackData.MapInfoManager;
		SigilData getsigildata = null;
		// Fewer than MapSpellTexNum*2 entries (10 with the default) means the pairs are
		// incomplete, so nothing is drawn.
		if (statarr == null || statarr.length < (MapSpellTexNum * 2))
			return;
		if (SpellStatArr == null)
		{
			SpellStatArr = statarr;
			for (i = 0; i < MapSpellTexNum; i++)
			{
				// Pair i is (sigil id, level): a positive level fills the attack icon and a
				// negative level fills the defense icon. For example, (3, 2) shows sigil 3 on the
				// attack side and (3, -1) shows it on the defense side.
				spellid = (int) statarr[i * 2];
				spelllv = (int) statarr[i * 2 + 1];
				attack = null;
				defense = null;
				if (spelllv > 0 && spellid >= 0)
				{
					getsigildata = mapManager.GetSigilData(spellid);
					if (getsigildata != null)
						attack = getsigildata.Pic;
				}
				if (spelllv < 0 && spellid >= 0)
				{
					getsigildata = mapManager.GetSigilData(spellid);
					if (getsigildata != null)
						defense = getsigildata.Pic;
				}
				// A slot with level 0 or a negative id receives null on both sides.
				UIManager.SetCompValue(null, attack, "Texture2D", AttackMapSpellTexture[i], "UITexture", true, true);
				UIManager.SetCompValue(null, defense, "Texture2D", DefenseMapSpellTexture[i], "UITexture", true, true);
			}
		}
		if (Battle.MapSpellType > -1)
		{
			if (Battle.MapSpellType < 1000)
				StartCoroutine_Auto(ShowMapSpellEffect(0, Battle.MapSpellType, MapSpellAttackShowTime));
			else
				StartCoroutine_Auto(ShowMapSpellEffect(1, Battle.MapSpellType, MapSpellAttackShowTime));
			// Resetting the trigger makes each attack popup play once per event; the buff and
			// debuff triggers below are reset the same way.
			Battle.MapSpellType = -1;
		}
		if (Battle.MapSpellBuffLevel != 0 && Battle.MapSpellBuffType > -1)
		{
			if (Battle.MapSpellBuffLevel > 0)
				StartCoroutine_Auto(ShowMapSpellEffect(2, Battle.MapSpellBuffType, MapSpellBuffShowTime));
			else
				StartCoroutine_Auto(ShowMapSpellEffect(4, Battle.MapSpellBuffType, MapSpellBuffShowTime));
			Battle.MapSpellBuffLevel = 0;
			Battle.MapSpellBuffType = -1;
		}
		if (Battle.MapSpellDebuffLevel != 0 && Battle.MapSpellDebuffType > -1)
		{
			if (Battle.MapSpellDebuffLevel > 0)
				StartCoroutine_Auto(ShowMapSpellEffect(5, Battle.MapSpellDebuffType, MapSpellDebuffShowTime));
			else
				StartCoroutine_Auto(ShowMapSpellEffect(3, Battle.MapSpellDebuffType, MapSpellDebuffShowTime));
			Battle.MapSpellDebuffLevel = 0;
			Battle.MapSpellDebuffType = -1;
		}
	}
	
	/// <summary>
	/// Moves the slider to pvalue, pulses an effect on a noticeable change, and returns a hint
	/// index. An incoming toHint above -1 always wins, so the first slider checked in Refresh takes
	/// priority.
	/// </summary>
	public override int ProcInfoSlider(int toHint, int type, bool finalShow,
	float pvalue, UISlider slider, GameObject eff1, GameObject eff2, float delta1,  float delta2)
	{
		int atkinfo = -1;
		if (pvalue != slider.value)
		{
			// A negative value on either side skips effects and hints, and only the slider value
			// is updated.
			if (pvalue >= 0 && slider.value >= 0)
			{
				if (!finalShow)
				{
					// A hint needs a jump of at least 0.15, while an effect needs only more than
					// 0.1. During the final show no hint is produced.
					if (pvalue - slider.value >= 0.15f)
						atkinfo = 0;
					if (slider.value - pvalue >= 0.15f)
						atkinfo = 1;
				}
				
				// finalShow forces the rise effect even when the value has fallen.
				if (((pvalue > slider.value) && pvalue - slider.value > 0.1f) || finalShow)
					StartCoroutine_Auto(ShowEffectObj(eff1, delta1));
				else if ((pvalue < slider.value) && (slider.value - pvalue > 0.1f))
					StartCoroutine_Auto(ShowEffectObj(eff2, delta2));
			}
			UIManager.SetCompValue(-1, pvalue, true, slider, "UISlider", true);
		}
		// For example, with type 1 and the bar rising from 0.2 to 0.4, atkinfo is 0 and the result
		// is 0+4+1*2 = 6. Types 0 to 3 therefore give hints 4 to 11.
		int rethint = (toHint > -1 ? toHint : (atkinfo > -1 ? atkinfo + 4 + type * 2 : atkinfo));
		return rethint;
	}
	
	/// <summary>
	/// Pulses obj on for delta seconds of scaled time.
	/// </summary>
	public override IEnumerator ShowEffectObj(GameObject obj, float delta)
	{
		if (obj == null)
			yield break;
		obj.SetActive(true);
		yield return new WaitForSeconds(delta);
		obj.SetActive(false);
	}
	
	/// <summary>
	/// Runs each tick, only in scene 1, and resolves the story, battle and audio references lazily
	/// on the first call.
	/// </summary>
	public override void Refresh()
	{
		if (UIManager == null || UIManager.NowScene != 1)
			return;
		if (Story == null)
			Story = UIManager.BaseClass.story;
		if (Battle == null)
			Battle = UIManager.BaseClass.battle;
		if (AudioMgr == null)
			AudioMgr = UIManager.Sound;
		if (Battle == null || AudioMgr == null)
			return;
		// The pause state is captured before the ResetFilm block below can unpause the battle.
		bool savebattlepause = Battle.GetPause();
		if (ResetFilm)
		{
			ResetFilm = false;
			ShowFilm = false;
			ShowHideFilm = true;
			AfterBonus = false;
			Battle.SetPause(false);
			// A pending battle film is claimed once by clearing the manager's flag, and the
			// opening film is queued.
			if (UIManager.OnBattleFilm)
			{
				ShowFilm = true;
				ShowHideFilm = true;
				UIManager.OnBattleFilm = false;
			}
		}
		// The opening film pauses the battle until ContinueBattle runs.
		if (ShowFilm)
		{
			ShowFilm = false;
			Battle.SetPause(true);
			UIManager.FilmUI.ShowFilm(UIManager.OnBattleMapID, UIManager.OnBattleNodeID, false, new Action(ContinueBattle));
		}
		else if (UIManager.FilmUI.NowFilmData == null && AfterBonus)
		{
			if (savebattlepause)
				Battle.SetPause(false);
		}
		// The bonus panel stays up while the story waits on the battle. When the wait ends, the
		// panel is hidden and, if allowed, the closing film (true argument) plays once with the
		// battle paused.
		if (Story.WaitForBattle && BonusShowObject)
		{
			BonusShowObject.SetActive(true);
			AfterBonus = true;
		}
		else if (BonusShowObject && BonusShowObject.activeInHierarchy)
		{
			BonusShowObject.SetActive(false);
			if (AfterBonus && ShowHideFilm)
			{
				ShowHideFilm = false;
				UIManager.FilmUI.ShowFilm(UIManager.OnBattleMapID, UIManager.OnBattleNodeID, true, new Action(ContinueBattle));
				Battle.SetPause(true);
			}
		}
		int ret = -1;
		// Values above 10 carry a pending hint: for example, 13 becomes hint 2, and the field is
		// reset to 10 so the hint is consumed once.
		if (Battle.Hint > 10)
		{
			ret = Battle.Hint - 11;
			Battle.Hint = 10;
		}
		// Each bar's fill is its power divided by its maximum; a zero maximum gives 0 instead of a
		// division by zero.
		float atkfillto = 0;
		float deffillto = 0;
		if (Battle.MaxFirstPowerValues[0] != 0)
			atkfillto = ((float) Battle.FirstPowerValues[0]) / Battle.MaxFirstPowerValues[0];
		else
			atkfillto = 0;
		// Type codes: first attack 1, first defense 0, second attack 3, second defense 2. The
		// final-cast effect goes to the first attack bar when OnPos is below 7, and to the second
		// bar otherwise.
		ret = ProcInfoSlider(ret, 1, (Battle.FinalCast && Battle.OnPos < 7), atkfillto,
			AttackSliders[0], AttackEffectObj[0], AttackEffectObj[1], AttackPowerTime[0], AttackPowerTime[1]);
		if (Battle.MaxFirstPowerValues[1] != 0)
			deffillto = ((float) Battle.FirstPowerValues[1]) / Battle.MaxFirstPowerValues[1];
		else
			deffillto = 0;
		ret = ProcInfoSlider(ret, 0, false, deffillto,
			DefenseSliders[0], DefenseEffectObj[0], DefenseEffectObj[1], DefensePowerTime[0], DefensePowerTime[1]);
		if (Battle.MaxSecondPowerValues[0] != 0)
			atkfillto = ((float) Battle.SecondPowerValues[0]) / Battle.MaxSecondPowerValues[0];
		else
			atkfillto = 0;
		ret = ProcInfoSlider(ret, 3, (Battle.FinalCast && Battle.OnPos >= 7), atkfillto,
			AttackSliders[1], AttackEffectObj[2], AttackEffectObj[3], AttackPowerTime[0], AttackPowerTime[1]);
		if (Battle.MaxSecondPowerValues[1] != 0)
			deffillto = (float) Battle.SecondPowerValues[1] / Battle.MaxSecondPowerValues[1];
		else
			deffillto = 0;
		ret = ProcInfoSlider(ret, 2, false, deffillto,
			DefenseSliders[1], DefenseEffectObj[2], DefenseEffectObj[3], DefensePowerTime[0], DefensePowerTime[1]);

		// ret stays -1 when no hint is due; ShowHint then only clears PrepareHint if it is set.
		StartCoroutine_Auto(ShowHint(ret));
		StartCoroutine_Auto(ShowKillInfo(Battle.KillNum));
		ShowScore();
		ShowMapSpell();
		int battlestat = Battle.GetStat();
        // The current delay factor is saved each tick, unless the delay itself is sped up, so the
        // speed toggle can compare against it and restore it.
        if (TimeScaleMode || SpeedType != 3)
            OrignFactor = Battle.DelayFactor;
		// The panel is filled and tweened only on the tick it becomes visible, so textures are not
		// reloaded while it stays open.
		if (Battle.FinalCast && Battle.FinalCastSkillData && FinalShowObject && FinalNameTex)
		{
			if (!FinalShowObject.activeInHierarchy || !FinalNameTex.gameObject.activeInHierarchy)
			{
                FinalShowObject.SetActive(true);
                FinalNameTex.gameObject.SetActive(true);
                ShowCombine();
				Texture2D tempt = Battle.FinalCastSkillData.GetFinalPic();
				if (tempt)
					UIManager.SetCompValue(null, tempt, "Texture2D", FinalNameTex, "UITexture", true);
				if (Battle.FinalClassID > -1)
				{
					if (FinalPanelTexs.Length > Battle.FinalClassID)
						UIManager.SetCompValue(null, FinalPanelTexs[Battle.FinalClassID], "Texture2D", FinalPanelTexUI, "UITexture", true);
					if (FinalBackTexs.Length > Battle.FinalClassID)
						UIManager.SetCompValue(null, FinalBackTexs[Battle.FinalClassID], "Texture2D", FinalBackTexUI, "UITexture", true);
				}
				// The card art is drawn using the first size and zero-position entries from the
				// card's CardData, and default vectors are kept when those arrays are empty.
				if (Battle.FinalCastShowTex)
				{
					CardManager CM = Battle.GetCardManager();
					GameObject cardorigin = CM.GetCardObject(Battle.FinalCastShowID);
					CardData cardeffectref = cardorigin.GetComponent(typeof(CardData)) as CardData;
					CardFullTexture = Battle.FinalCastShowTex;
					if (cardeffectref.CardSizeArr.Length > 0)
						CardFullSize = cardeffectref.CardSizeArr[0];
					if (cardeffectref.CardZeroPosArr.Length > 0)
						CardFullZeroPos = cardeffectref.CardZeroPosArr[0];
					if (CM.DefaultCardSizeArr.Length > 0)
						CardFullDefaultSize = CM.DefaultCardSizeArr[0];
					UIManager.SetUICardTex(FinalCardTex, CardFullTexture, CardFullSize, CardFullZeroPos, 0, false);
				}
				UIManager.CastTweeners(FinalShowObject);
				UIManager.CastTweeners(FinalNameTex.gameObject);
			}
		}
		else
		{
			// Without a final cast, any visible final panel or name texture is hidden; both are
			// null-checked because SetObject lookups may fail.
			if ((FinalShowObject != null && FinalShowObject.activeInHierarchy) ||
        	(FinalNameTex != null && FinalNameTex.gameObject != null 
        	&& FinalNameTex.gameObject.activeInHierarchy))
        	{
                if (FinalShowObject)
                    FinalShowObject.SetActive(false);
                if (FinalNameTex && FinalNameTex.gameObject)
                    FinalNameTex.gameObject.SetActive(false);
        	}
		}
		// At state 2 the win or lose effect is spawned once at the battle midpoint, FinalWin
		// records the result, and BattleNum is incremented.
		if (battlestat == 2 && !OnShowEffect)
		{
			EffectManager EM = Battle.GetEffectManager();
			Vector3 battlemid = Battle.GetMidPosition();
			string battleeffect = "";
			if (Battle.ResultWin)
			{
				battleeffect = WinEffectName;
				FinalWin = true;
			}
			else
			{
				battleeffect = LoseEffectName;
				FinalWin = false;
			}
			StartCoroutine_Auto(EM.AddTypeEffect(battleeffect, "MapEffect", battlemid, 2, EffectLastTime, 1, true, true, null));
			OnShowEffect = true;
			BattleNum++;
		}
		else if (battlestat == 1)
		{
			OnShowEffect = false;
			FreshData(false);
		}
	}

	/// <summary>
	/// Blanks the score, add and sub labels.
	/// </summary>
	public override void InitScore()
	{
		UIManager.SetCompValue(string.Empty, string.Empty, true, ScoreLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, string.Empty, true, ScoreAddLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, string.Empty, true, ScoreSubLabel, "UILabel", true);
	}

	/// <summary>
	/// Shows the latest score delta: a gain appears as "+50" on the add label, a loss as "-20" on
	/// the sub label, and zero shows nothing.
	/// </summary>
	public override IEnumerator ShowAddScore()
	{
		int lastadd = NowAddScore;
		int lastscore = NowScore;
		UIManager.SetCompValue(string.Empty, string.Empty, true, ScoreAddLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, string.Empty, true, ScoreSubLabel, "UILabel", true);
		if (lastadd > 0)
			UIManager.SetCompValue(string.Empty, "+" + lastadd, true, ScoreAddLabel, "UILabel", true);
		else if (lastadd < 0)
			UIManager.SetCompValue(string.Empty, "" + lastadd, true, ScoreSubLabel, "UILabel", true);
		else
			yield break;
		yield return new WaitForSeconds(ScoreAddFadeTime);
		// The labels are cleared only if no newer score change arrived during the wait, so a later
		// coroutine's text is not wiped early.
		if (lastadd == NowAddScore && lastscore == NowScore)
		{
			UIManager.SetCompValue(string.Empty, string.Empty, true, ScoreAddLabel, "UILabel", true);
			UIManager.SetCompValue(string.Empty, string.Empty, true, ScoreSubLabel, "UILabel", true);
		}
	}

	/// <summary>
	/// Acts only when Battle.BonusScore differs from the shown score: it updates the total and
	/// starts the delta popup.
	/// </summary>
	public override void ShowScore()
	{
		if (NowScore == Battle.BonusScore)
			return;
		int lastscore = (NowScore);
		NowAddScore = Battle.BonusScoreOnAdd;
		NowScore = Battle.BonusScore;
		UIManager.SetCompValue(string.Empty, "" + NowScore, true, ScoreLabel, "UILabel", true);
		StartCoroutine_Auto(ShowAddScore());
		ScoreCheckNum++;
	}
	
	/// <summary>
	/// Announces a kill streak when the count reaches 2 or more and exceeds the last count seen. A
	/// count that drops or stays the same only updates LastKillNum.
	/// </summary>
	public override IEnumerator ShowKillInfo(int killNum)
	{
		if (killNum <= 1 || killNum <= LastKillNum)
		{
			LastKillNum = killNum;
			yield break;
		}
		// For example, a count going from 1 to 3 shows KillNumTexture[1]; counts beyond the table
		// are recorded but not shown.
		if (KillNumTexture.Length > killNum - 2)
		{
			UIManager.SetCompValue(null, KillNumTexture[killNum - 2], "Texture2D", EventKillTexture, "UITexture", true);
			// Turning the object off for one frame and back on restarts its display when a new
			// streak texture replaces a visible one.
			EventKillObject.SetActive(false);
			yield return null;
			EventKillObject.SetActive(true);
		}
		LastKillNum = killNum;
	}

	/// <summary>
	/// Shows hint toHint for HintTime seconds of scaled time, while a missing text or texture entry
	/// leaves that widget's previous content.
	/// </summary>
	public override IEnumerator ShowHint(int toHint)
	{
		if (PrepareHint)
		{
			PrepareHint = false;
			yield break;
		}
		if (toHint > -1 && !OnHint)
		{
			OnHint = true;
			if (HintContent.Length > toHint && !String.IsNullOrEmpty(HintContent[toHint]))
				UIManager.SetCompValue(string.Empty, HintContent[toHint], true, HintTalkLabel, "UILabel", true);
			if (HintTexture.Length > toHint && HintTexture[toHint])
				UIManager.SetCompValue(null, HintTexture[toHint], "Texture2D", HintWordTex, "UITexture", true);
			HintShowObject.SetActive(true);
			yield return new WaitForSeconds(HintTime);
			HintShowObject.SetActive(false);
			OnHint = false;
		}
	}
	
	/// <summary>
	/// Rewrites the turn, player and enemy labels as "current / max" only when a value has changed
	/// since the last write.
	/// </summary>
	public override void FreshData(bool init)
	{
		if (Battle == null)
			Battle = UIManager.BaseClass.battle;
		int battlestat = Battle.GetStat();
		int turnnum = Battle.GetTurnNum();
		int maxturn = Battle.MaxTurnNumShow;
		int firstBTN = Battle.FirstBattleNumMaxShow;
		int firstBattleNum = Battle.GetBattleNum(0);
		int secondBTN = Battle.SecondBattleNumMaxShow;
		int secondBattleNum = Battle.GetBattleNum(1);

		if (turnnum != NowTurn)
		{
			NowTurn = turnnum;
			UIManager.SetCompValue(string.Empty, "" + turnnum + " / " + maxturn, true, TurnInfo, "UILabel", true);
		}
		if (NowPlayerNum != firstBattleNum)
		{
			NowPlayerNum = firstBattleNum;
			UIManager.SetCompValue(string.Empty, "" + firstBattleNum + " / " + firstBTN, true, FightPlayerInfo, "UILabel", true);
		}
		if (NowEnemyNum != secondBattleNum)
		{
			NowEnemyNum = secondBattleNum;
			UIManager.SetCompValue(string.Empty, "" + secondBattleNum + " / " + secondBTN, true, FightEnemyInfo, "UILabel", true);
		}
		// init derives the speed state from the actual timing rather than from SpeedType. For
		// example, with a baseline delay of 0.9, a factor of 0.3 is below 0.45, so the mode is 3.
		if (init)
		{
			if ((Battle.DelayFactor < OrignFactor * 0.5f) ||
			(Time.timeScale > 1.5f))
			{
				SpeedType = 3;
				SpeedButton.SetShowBack(false);
				SpeedButton.SetSelected(true);
			}
			else
			{
				SpeedType = 1;
				SpeedButton.SetShowBack(true);
				SpeedButton.SetSelected(false);
			}
			UIManager.SetCompValue(string.Empty, "X " + SpeedType, true, SpeedLabel, "UILabel", true);
		}
	}

	/// <summary>
	/// Shows the cards that joined the final cast. combinedata[1] lists battle-card indices; a null
	/// combinedata hides the combine group.
	/// </summary>
	public override void ShowCombine()
	{
		UnityScript.Lang.Array combinedata = Battle.FinalCombineData;
		if (CombineShowObject)
			CombineShowObject.SetActive(combinedata != null);
		if (combinedata == null)
			return;
		UnityScript.Lang.Array combineindex = (UnityScript.Lang.Array) combinedata[1];
		int maxcombine = combineindex.length;
		CardManager cardmanager = Battle.GetCardManager();
		int i = 0;
		// With 3 combined cards, slot 0 is cleared, slots 1 to 3 get art, slots 4 and 5 are
		// cleared, and only CombineNumShowObject[3] is active. A count of CombineMaxNum or more
		// activates no number object.
		for (i = 0; i < CombineMaxNum; i++)
		{
			if (CombineNumShowObject[i])
				CombineNumShowObject[i].SetActive(i == maxcombine);
			if (i < 1 || i > maxcombine)
			{
				UIManager.SetCompValue(null, null, "Texture2D", CombineCardTex[i], "UITexture", true, true);
			}
			else
			{
				int battleindex = (int) combineindex[i - 1];
				GameObject newboj = Battle.GetBattleCardObject(battleindex);
				// A missing card object or control skips its slot and leaves that slot's previous
				// texture in place.
				if (newboj == null)
				{
					continue;
				}
				BattleCardControl targetcardcontrol = newboj.GetComponent<BattleCardControl>();
				if (targetcardcontrol == null)
				{
					continue;
				}
				// The art comes from the live battle card's full-show renderer, while size and
				// offset come from the CardData template for its CardID.
				Texture2D cardtexture = (Texture2D) targetcardcontrol.CardAnimationControl.FullShowObject.GetComponent<Renderer>().material.mainTexture;
				Vector2 defaultsize = new Vector2();
				Vector2 cardsize = new Vector2();
				Vector2 cardzeropos = new Vector2();
				int cardid = targetcardcontrol.CardID;
				GameObject cardorigin = cardmanager.GetCardObject(cardid);
				CardData cardeffectref = cardorigin.GetComponent(typeof(CardData)) as CardData;
				if (cardeffectref.CardSizeArr.Length > 0)
					cardsize = cardeffectref.CardSizeArr[0];
				if (cardeffectref.CardZeroPosArr.Length > 0)
					cardzeropos = cardeffectref.CardZeroPosArr[0];
				if (cardmanager.DefaultCardSizeArr.Length > 0)
					defaultsize = cardmanager.DefaultCardSizeArr[0];
				UIManager.SetUICardTex(CombineCardTex[i], cardtexture, cardsize, cardzeropos, 0, false);
			}
		}
	}
	
	/// <summary>
	/// Resolves every widget by its path under the root, which is activated for the lookups and
	/// deactivated at the end; most fields are looked up only while null.
	/// </summary>
	void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		string StatUIPanel = "Fight UI Panel/";
		PanelName = StatUIPanel;
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, StatUIPanel);
		string StatUISpecPrefix = StatUIPanel + "Content/";
		if (FightPlayerInfo == null)
			FightPlayerInfo = (UILabel) UIManager.FindUIComponent(UIObject, StatUISpecPrefix + "Fight Player Info/Info Label", "UILabel");
		if (FightEnemyInfo == null)
			FightEnemyInfo = (UILabel) UIManager.FindUIComponent(UIObject, StatUISpecPrefix + "Fight Enemy Info/Info Label", "UILabel");
		if (TurnInfo == null)
			TurnInfo = (UILabel) UIManager.FindUIComponent(UIObject, StatUISpecPrefix + "Turn Info/Info Label", "UILabel");
		// The sliders, effect objects and spell slots are rebuilt on every call, unlike the
		// null-guarded fields around them.
		AttackSliders = new UISlider[2];
		DefenseSliders = new UISlider[2];
		AttackSliders[0] = (UISlider) UIManager.FindUIComponent(UIObject, StatUISpecPrefix + "Fight Info 01/Strip", "UISlider");
		AttackSliders[1] = (UISlider) UIManager.FindUIComponent(UIObject, StatUISpecPrefix + "Fight Info 02/Strip", "UISlider");
		DefenseSliders[0] = (UISlider) UIManager.FindUIComponent(UIObject, StatUISpecPrefix + "Fight Info 01/Circle/Back Tex 02/Back", "UISlider");
		DefenseSliders[1] = (UISlider) UIManager.FindUIComponent(UIObject, StatUISpecPrefix + "Fight Info 02/Circle/Back Tex 02/Back", "UISlider");
		AttackEffectObj = new GameObject[4];
		DefenseEffectObj = new GameObject[4];
		AttackEffectObj[0] = UIManager.FindUIObject(UIObject, StatUISpecPrefix + "Fight Info 01/Strip/Effects 02");
		AttackEffectObj[1] = UIManager.FindUIObject(UIObject, StatUISpecPrefix + "Fight Info 01/Strip/Effects 01");
		AttackEffectObj[2] = UIManager.FindUIObject(UIObject, StatUISpecPrefix + "Fight Info 02/Strip/Effects 02");
		AttackEffectObj[3] = UIManager.FindUIObject(UIObject, StatUISpecPrefix + "Fight Info 02/Strip/Effects 01");
		DefenseEffectObj[0] = UIManager.FindUIObject(UIObject, StatUISpecPrefix + "Fight Info 01/Circle/Effects/Back 01");
		DefenseEffectObj[1] = UIManager.FindUIObject(UIObject, StatUISpecPrefix + "Fight Info 01/Circle/Effects/Back 02");
		DefenseEffectObj[2] = UIManager.FindUIObject(UIObject, StatUISpecPrefix + "Fight Info 02/Circle/Effects/Back 01");
		DefenseEffectObj[3] = UIManager.FindUIObject(UIObject, StatUISpecPrefix + "Fight Info 02/Circle/Effects/Back 02");
		int i = 0;
		for (i = 0; i < 4; i++)
		{
			AttackEffectObj[i].SetActive(false);
			DefenseEffectObj[i].SetActive(false);
		}
		AttackMapSpellTexture = new UITexture[MapSpellTexNum];
		DefenseMapSpellTexture = new UITexture[MapSpellTexNum];
		// Object names are 1-based ("Head 01" to "Head 05"), while the array indices are 0-based.
		for (i = 1; i <= MapSpellTexNum; i++)
		{
			AttackMapSpellTexture[i - 1] = (UITexture) UIManager.FindUIComponent(UIObject,
			StatUISpecPrefix + "Printed 01/Head 0" + i, "UITexture");
			DefenseMapSpellTexture[i - 1] = (UITexture) UIManager.FindUIComponent(UIObject,
			StatUISpecPrefix + "Printed 02/Head 0" + i, "UITexture");
		}
		string StatUIButtonPrefix = StatUIPanel + "Control/";
		if (SpeedButton == null)
			SpeedButton = new ZALLARELButtonUI(UIManager, UIObject, StatUIButtonPrefix + "Speed Btn");
		if (SpeedLabel == null)
			SpeedLabel = (UILabel) UIManager.FindUIComponent(UIObject, StatUIButtonPrefix + "Speed Label", "UILabel");
		if (HelpButton == null)
			HelpButton = new ZALLARELButtonUI(UIManager, UIObject, StatUIButtonPrefix + "Help Btn");
		
		string StatUISpellEffectPrefix = StatUIPanel + "Spell/";
		MapSpellObject = new GameObject[MapSpellEffectNum];
		MapSpellTexture = new UITexture[MapSpellEffectNum];
		for (i = 1; i <= MapSpellEffectNum; i++)
		{
			MapSpellObject[i - 1] = UIManager.FindUIObject(UIObject, StatUISpellEffectPrefix + "Map Spell 0" + i);
			MapSpellTexture[i - 1] = (UITexture) UIManager.FindUIComponent(UIObject,
			StatUISpellEffectPrefix + "Map Spell 0" + i + "/Tex", "UITexture");
			if (MapSpellObject[i - 1])
				MapSpellObject[i - 1].SetActive(false);
		}
		
		string StatUIFinalPrefix = StatUIPanel + "Final/";
		if (FinalShowObject == null)
			FinalShowObject = UIManager.FindUIObject(UIObject, StatUIFinalPrefix + "Show Tex");
		if (FinalNameTex == null)
			FinalNameTex = (UITexture) UIManager.FindUIComponent(UIObject, StatUIFinalPrefix + "Name Tex", "UITexture");
		if (FinalCardTex == null)
			FinalCardTex = (UITexture) UIManager.FindUIComponent(UIObject, StatUIFinalPrefix + "Name Tex/Back/Back 03/Back 01", "UITexture");
		if (BonusShowObject == null)
    		BonusShowObject = UIManager.FindUIObject(UIObject, StatUIPanel + "Bonus/");
		if (HelpShowObject == null)
			HelpShowObject = UIManager.FindUIObject(UIObject, StatUIPanel + "Help/");
		if (FinalPanelTexUI == null)
			FinalPanelTexUI = (UITexture) UIManager.FindUIComponent(UIObject, StatUIFinalPrefix + "Name Tex/Back/Back 04", "UITexture");
		if (FinalBackTexUI == null)
			FinalBackTexUI = (UITexture) UIManager.FindUIComponent(UIObject, StatUIFinalPrefix + "Name Tex/Back/Back 01/Back 01", "UITexture");
		string StatUICombinePrefix = StatUIFinalPrefix + "Name Tex/Back/Combine/";
		CombineNumShowObject = new GameObject[CombineMaxNum];
		CombineCardTex = new UITexture[CombineMaxNum];
		CombineShowObject = UIManager.FindUIObject(UIObject, StatUICombinePrefix);
		for (i = 1; i <= CombineMaxNum; i++)
		{
			CombineNumShowObject[i - 1] = UIManager.FindUIObject(UIObject, StatUICombinePrefix + "Num/Show Num 0" + i);
			CombineCardTex[i - 1] = (UITexture) UIManager.FindUIComponent(UIObject, StatUICombinePrefix + "Tex/Show Tex 0" + i, "UITexture");
		}
		
		string StatUIHintPrefix = StatUIPanel + "Hint Info/";
		if (HintShowObject == null)
			HintShowObject = UIManager.FindUIObject(UIObject, StatUIHintPrefix);
		if (HintTalkLabel == null)
			HintTalkLabel = (UILabel) UIManager.FindUIComponent(UIObject, StatUIHintPrefix + "Talk Info/Talk Label", "UILabel");
		if (HintWordTex == null)
			HintWordTex = (UITexture) UIManager.FindUIComponent(UIObject, StatUIHintPrefix + "Word Info/Word Tex", "UITexture");
		
		string StatUIKillPrefix = StatUIPanel + "Event Kill Info/";
		if (EventKillObject == null)
			EventKillObject = UIManager.FindUIObject(UIObject, StatUIKillPrefix);
		if (EventKillTexture == null)
			EventKillTexture = (UITexture) UIManager.FindUIComponent(UIObject, StatUIKillPrefix + "Event Kill Tex", "UITexture");
		
		string StatUIScorePrefix = StatUIPanel + "Score Info/";
		if (ScoreLabel == null)
			ScoreLabel = (UILabel) UIManager.FindUIComponent(UIObject, StatUIScorePrefix + "Score Label", "UILabel");
		if (ScoreAddLabel == null)
			ScoreAddLabel = (UILabel) UIManager.FindUIComponent(UIObject, StatUIScorePrefix + "Score Add Label", "UILabel");
		if (ScoreSubLabel == null)
			ScoreSubLabel = (UILabel) UIManager.FindUIComponent(UIObject, StatUIScorePrefix + "Score Sub Label", "UILabel");
		
		string StatUIMapInfoPrefix = StatUIPanel + "Info/";
		FightMapObject = UIManager.FindUIObject(UIObject, StatUIMapInfoPrefix);
		FightMapStatObject = new GameObject[FightMapStatObjectNum];
		for (i = 1; i <= FightMapStatObjectNum; i++)
			FightMapStatObject[i - 1] = UIManager.FindUIObject(UIObject, StatUIMapInfoPrefix + "Swfres Fight 0" + i);
		
		// Overlays start hidden, so Refresh and the coroutines control when they appear.
		HelpShowObject.SetActive(false);
		FinalShowObject.SetActive(false);
		FinalNameTex.gameObject.SetActive(false);
		HintShowObject.SetActive(false);
		EventKillObject.SetActive(false);
		ShowUI(false);
	}

	/// <summary>
	/// Toggles between normal speed and fast speed, judged from the current timing. In time-scale
	/// mode it switches between 1 and 2; otherwise it sets DelayFactor to OrignFactor/3, for
	/// example from 0.9 to 0.3, or restores it to the baseline.
	/// </summary>
	public override void ChangeSpeed(GameObject button)
	{
		int NowType = 1;
		if (Battle == null)
			Battle = UIManager.BaseClass.battle;
		if ((Battle.DelayFactor < OrignFactor * 0.5f) ||
	    (Time.timeScale > 1.5f))
			NowType = 3;
		else
			NowType = 1;
		if (NowType == 3)
		{
			SpeedType = 1;
			if (TimeScaleMode)
				Time.timeScale = 1.0f;
			else
				Battle.DelayFactor = OrignFactor;
		}
		// NowType is not changed by the branch above, so exactly one of the two branches runs.
		if (NowType == 1)
		{
			SpeedType = 3;
			if (TimeScaleMode)
				Time.timeScale = 2.0f;
			else
				Battle.DelayFactor = OrignFactor / 3;
		}
		FreshData(true);
	}

	/// <summary>
	/// Prepares the UI for a new battle: it resets the cached counters to -1 so that FreshData
	/// rewrites every label, sets PrepareHint, and clears SpellStatArr so the spell icons are
	/// redrawn.
	/// </summary>
	public override void SetData(int maptype, int nodeid)
	{
		InitUI();
		InitScore();
		NowTurn = -1;
		NowPlayerNum = -1;
		NowEnemyNum = -1;
		NowScore = 0;
		NowAddScore = 0;
		ScoreCheckNum = 0;
        if (BonusShowObject)
    		BonusShowObject.SetActive(false);
		NowMapType = maptype;
		NowNodeID = nodeid;
		ShowInfo();
		BattleNum = 0;
		FinalWin = false;
		OnHint = false;
		PrepareHint = true;
		SpellStatArr = null;
		HelpShowObject.SetActive(false);
		EventKillObject.SetActive(false);
		FreshData(true);
	}

	/// <summary>
	/// FightMapObject is visible only for a negative map type.
	/// </summary>
	public override void ShowInfo()
	{
		if (FightMapObject)
			FightMapObject.SetActive((NowMapType < 0));
		int i = 0;
		// For example, node 3 or node 4 selects stat object 2 and node 0 selects 0; an index of
		// FightMapStatObjectNum or more leaves every stat object hidden.
		int checktype = Mathf.CeilToInt(0.5f * NowNodeID);
		for (i = 0; i < FightMapStatObjectNum; i++)
		{
			bool isshow = (i == checktype);
			if (FightMapStatObject[i])
				FightMapStatObject[i].SetActive(isshow);
		}
	}

	/// <summary>
	/// Opening help freezes time with timeScale 0 and sets Battle._OnHelp. Closing it restores 3.0
	/// in fast time-scale mode and 1.0 otherwise.
	/// </summary>
	public override void ShowHelp(GameObject button)
	{
        bool showhelp = !HelpShowObject.activeSelf;
        HelpShowObject.SetActive(showhelp);
        Battle._OnHelp = showhelp;
        if (showhelp)
        	Time.timeScale = 0.0f;
        else
        {
        	if (TimeScaleMode && SpeedType == 3)
         		Time.timeScale = 3.0f;
         	else
	          Time.timeScale = 1.0f;
        }
	}
	
	/// <summary>
	/// Requires SetObject to have created the buttons first; a null button is left unbound.
	/// </summary>
	void BindEvent()
	{
		if (SpeedButton != null)
			SpeedButton.InitButton(ChangeSpeed);
		if (HelpButton != null)
			HelpButton.InitButton(ShowHelp);
	}

	/// <summary>
	/// Every show or hide sets ResetFilm to match, so showing the UI restarts the film flow on the
	/// next Refresh.
	/// </summary>
	public override void ShowUI(bool active)
	{
		InitUI();
		UIObject.SetActive(active);
		ResetFilm = active;
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so refreshes stop while help sets timeScale to 0 and arrive
	/// twice as often in real time at timeScale 2.
	/// </summary>
	public override IEnumerator TimeUpdate(float tick)
	{
		while (true)
		{
			yield return new WaitForSeconds(tick);
			DoUpdate();
		}
	}
	
	/// <summary>
	/// SetObject must run before BindEvent because it creates the buttons that BindEvent wires.
	/// </summary>
	public override void StartUI()
	{
		SetObject();
		StartCoroutine_Auto(CheckUI(false, false));
		BindEvent();
		SpeedType = 1;
        StartCoroutine_Auto(TimeUpdate(0.3f));
	}
	
	public override void DoUpdate()
	{
		Refresh();
	}
}
