/*
 * Binds the world map screen's scene objects to fields of this partial class. It finds the
 * manager, the top UI object and the panel, then walks fixed child paths under "World Map Panel/"
 * to fill labels, textures, tweens, button wrappers and per-slot arrays for sigils, formulas, map
 * nodes, buffs, film test buttons, and the title and info pop-ups. Most single fields are looked
 * up only while null, so a repeat call keeps them, but the slot arrays and several buttons are
 * rebuilt on every call. Handlers such as OpenInfo, OnSigilButton and CloseBuff are attached
 * through InitButton. The panel is shown at the start and hidden at the end, so the method always
 * leaves it hidden.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityScript.Lang;

public partial class ZALLARELWorldMapUI : ZALLARELBaseUI
{
	private void  SetObject ()
	{
		// The manager is found lazily by its scene object name, so an object named "Data Logic
		// Root" carrying the manager component must exist before the first call; later calls reuse
		// the cached reference.
		if (UIManager == null)
			UIManager = GameObject.Find ("Data Logic Root").GetComponent<ZALLARELBaseUIManager> ();
		if (UIObject == null)
			UIObject = UIManager.FindTopObject (UIObjectName);
		// Every lookup below runs while the UI is shown; ShowUI(false) at the end of the method
		// restores the hidden state, so new lookups belong between these two calls.
		ShowUI (true);
		int i = 0;
		// The chained assignment stores the root path in the PanelName field and in the local that
		// prefixes every path below.
		string worldUIPath = PanelName = "World Map Panel/";
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject (UIObject, worldUIPath);
		// Each non-null map effect gets the same manager; null slots in the serialized array are
		// skipped rather than rejected.
		for (i = 0; i < MapEffectArr.Length; i++) {
			if (MapEffectArr [i] != null) MapEffectArr [i].SetObject (UIManager);
		} // for do

		MapFateObject = UIManager.FindUIObject (UIObject, worldUIPath + "Background/Fate Tex");
		MapFateBossObject = UIManager.FindUIObject (UIObject, worldUIPath + "Background/World Map 00");
		// This dereferences the Fate Tex lookup directly, so that child must exist under
		// Background.
		MapFateRotation = MapFateObject.GetComponent<TweenRotation> ();
		MapStoryPic = UIManager.FindUIComponent (UIObject, worldUIPath + "Background/World Map Story Back Tex", "UITexture") as UITexture;
		// If the story back texture is absent, the lookup falls back to the "World Map Back Tex
		// 03" texture, so either layout fills MapStoryPic.
		if (MapStoryPic == null)
			MapStoryPic = UIManager.FindUIComponent (UIObject, worldUIPath + "Background/World Map Back Tex 03", "UITexture") as UITexture;
		MapStorySlider = UIManager.FindUIComponent (UIObject, worldUIPath + "Background/World Map Back Tex 06", "UISlider") as UISlider;

		GameObject tempPic = null;
		// The array is re-created on each call; slots stay null where no matching "World Map 0N"
		// child exists. Names are built as "0" + i, so i = 1 gives "World Map 01" but i = 10 would
		// give "World Map 010".
		MapFateStatRotation = new TweenRotation[MapFateStatRotationNum];
		for (i = 1; i <= MapFateStatRotationNum; i++) {
			tempPic = null;
			MapFateStatRotation [i - 1] = null;
			tempPic = UIManager.FindUIObject (UIObject, worldUIPath + "Background/World Map 0" + i);
			// Unity's bool conversion is false for a missing or destroyed object, so that slot
			// keeps its null.
			if (tempPic)
				MapFateStatRotation [i - 1] = tempPic.GetComponent<TweenRotation> ();
		} // for do

		MapSpellRoot = UIManager.FindUIObject (UIObject, worldUIPath + "Background/Fate Map Spell");
		// Each spell node gets its 1-based index, its own "Sigil 0N/" path with a trailing slash,
		// and this UI as owner, so node 3 reads "Background/Fate Map Spell/Sigil 03/".
		MapSpellNodeArr = new ZALLARELMapSpellNodeUI[MapSpellMaxNodeNum];
		for (i = 1; i <= MapSpellMaxNodeNum; i++) {
			MapSpellNodeArr [i - 1] = new ZALLARELMapSpellNodeUI ();
			MapSpellNodeArr [i - 1].SetObject (i, worldUIPath + "Background/Fate Map Spell/Sigil 0" + i + "/", UIManager, this);
		} // for do

		string contentPath = worldUIPath + "Content/";
		if (FightInfoLabel == null)
			FightInfoLabel = UIManager.FindUIComponent (UIObject, contentPath + "Fight Info Label", "UILabel") as UILabel;
		if (FightNameLabel == null)
			FightNameLabel = UIManager.FindUIComponent (UIObject, contentPath + "Fight Name Label", "UILabel") as UILabel;
		if (MapBackTex == null)
			MapBackTex = UIManager.FindUIComponent (UIObject, worldUIPath + "Background/World Map Back Tex", "UITexture") as UITexture;
		if (FightHeadPic == null)
			FightHeadPic = UIManager.FindUIComponent (UIObject, contentPath + "Fight Head Pic", "UITexture") as UITexture;
		if (MapNameLabel == null)
			MapNameLabel = UIManager.FindUIComponent (UIObject, contentPath + "Map Name Label", "UILabel") as UILabel;
		if (MapLevelLabel == null)
			MapLevelLabel = UIManager.FindUIComponent (UIObject, contentPath + "Map Level Label", "UILabel") as UILabel;
		if (MapInfoLabel == null)
			MapInfoLabel = UIManager.FindUIComponent (UIObject, contentPath + "Map Info Label", "UILabel") as UILabel;
		// Star and button wrappers are constructed from the manager, the top object and a path,
		// and, like the lookups around them, are built only once.
		if (MapStar == null)
			MapStar = new ZALLARELStarUI (UIManager, UIObject, contentPath + "Map Star");

		if (MapActionLabel == null)
			MapActionLabel = UIManager.FindUIComponent (UIObject, contentPath + "Map Action Label", "UILabel") as UILabel;
		if (MapScoreLabel == null)
			MapScoreLabel = UIManager.FindUIComponent (UIObject, contentPath + "Integral Label", "UILabel") as UILabel;
		if (MapStepLabel == null)
			MapStepLabel = UIManager.FindUIComponent (UIObject, contentPath + "Number Label", "UILabel") as UILabel;
		if (MapFinalStepLabel == null)
			MapFinalStepLabel = UIManager.FindUIComponent (UIObject, contentPath + "Distance Label", "UILabel") as UILabel;
		if (MapFinalLvLabel == null)
			MapFinalLvLabel = UIManager.FindUIComponent (UIObject, contentPath + "Shady Label", "UILabel") as UILabel;
		if (MapRewardLvLabel == null)
			MapRewardLvLabel = UIManager.FindUIComponent (UIObject, contentPath + "Lv Label", "UILabel") as UILabel;

		// Four fixed indexes are written below, so MapRewardTypeNum must be at least 4 or the
		// fourth assignment throws IndexOutOfRangeException.
		MapRewardTypeObject = new GameObject[MapRewardTypeNum];
		MapRewardTypeObject [0] = UIManager.FindUIObject (UIObject, contentPath + "Money Back");
		MapRewardTypeObject [1] = UIManager.FindUIObject (UIObject, contentPath + "Pumping Back");
		MapRewardTypeObject [2] = UIManager.FindUIObject (UIObject, contentPath + "Exp Back");
		MapRewardTypeObject [3] = UIManager.FindUIObject (UIObject, contentPath + "Material Back");

		// These hold the textures assigned in the scene at setup time, before other code changes
		// mainTexture; the "as" cast yields null when the texture is not a Texture2D.
		OldBackTex = MapBackTex.mainTexture as Texture2D;
		OldHeadTex = FightHeadPic.mainTexture as Texture2D;

		if (PositionButton == null)
			PositionButton = new ZALLARELButtonUI (UIManager, UIObject, worldUIPath + "Position Btn");

		// Control buttons are created here without a handler; callbacks for them are not attached
		// in this method.
		string controlPath = worldUIPath + "Control/";
		if (FightButton == null)
			FightButton = new ZALLARELButtonUI (UIManager, UIObject, controlPath + "Fight Btn");

		if (InfoButton == null)
			InfoButton = new ZALLARELButtonUI (UIManager, UIObject, controlPath + "Info Btn");

		if (BossButton == null)
			BossButton = new ZALLARELButtonUI (UIManager, UIObject, controlPath + "Boss Btn");

		if (GoldButton == null)
			GoldButton = new ZALLARELButtonUI (UIManager, UIObject, controlPath + "Goldfinger Btn");

		if (ResetButton == null)
			ResetButton = new ZALLARELButtonUI (UIManager, UIObject, controlPath + "Reset Btn");

		if (BuffButton == null)
			BuffButton = new ZALLARELButtonUI (UIManager, UIObject, controlPath + "Buff Btn");
				
		if(ToggleButton == null)
			ToggleButton = new ZALLARELButtonUI(UIManager, UIObject, controlPath + "Toggle Btn");
		
		if(MapSpellUpButton == null)
			MapSpellUpButton = new ZALLARELButtonUI(UIManager, UIObject, controlPath + "Up Btn");
		if(MapSpellDownButton == null)
			MapSpellDownButton = new ZALLARELButtonUI(UIManager, UIObject, controlPath + "Down Btn");
		if(MapAutoSigilButton == null)
			MapAutoSigilButton = new ZALLARELButtonUI(UIManager, UIObject, controlPath + "All Btn");
		

		string sigilUIPath = worldUIPath + "Fragment/";
		NodeSigilListRoot = UIManager.FindUIObject (UIObject, sigilUIPath);
		// Seven parallel arrays share one index per sigil point, so index k in each refers to
		// "Point 0(k+1)".
		NodeSigilList = new GameObject[NodeSigilListMaxNum];
		NodeSigilListBack = new UITexture[NodeSigilListMaxNum];
		NodeSigilListFront = new UITexture[NodeSigilListMaxNum];
		NodeSigilStartEffect = new GameObject[NodeSigilListMaxNum];
		NodeSigilEndEffect = new GameObject[NodeSigilListMaxNum];
		NodeSigilPreEffect = new GameObject[NodeSigilListMaxNum];
		NodeSigilButton = new ZALLARELButtonUI[NodeSigilListMaxNum];
		for (i = 1; i <= NodeSigilListMaxNum; i++) {
			NodeSigilList [i - 1] = UIManager.FindUIObject (UIObject, sigilUIPath + "Point 0" + i);
			NodeSigilListBack [i - 1] = UIManager.FindUIComponent (UIObject, sigilUIPath + "Point 0" + i + "/Back", "UITexture") as UITexture;
			NodeSigilListFront [i - 1] = UIManager.FindUIComponent (UIObject, sigilUIPath + "Point 0" + i + "/Head", "UITexture") as UITexture;
			// The Head texture's object is dereferenced, so every sigil point needs a Head child
			// with a UITexture.
			GameObject tempobj = NodeSigilListFront [i - 1].gameObject;
			// onDragEnd is assigned, replacing any earlier listener, whereas doCloneCallBack below
			// uses +=, so each call of this method adds one more OnInitDragItem subscription to
			// the same component.
			UIEventListener.Get (tempobj).onDragEnd = OnDragEnd;
			AddonUIDragDropItem tempdp = tempobj.GetComponent<AddonUIDragDropItem> ();
			if (tempdp)
				tempdp.doCloneCallBack += OnInitDragItem;
			NodeSigilStartEffect [i - 1] = UIManager.FindUIObject (UIObject, sigilUIPath + "Point 0" + i + "/Effect/Start");
			NodeSigilEndEffect [i - 1] = UIManager.FindUIObject (UIObject, sigilUIPath + "Point 0" + i + "/Effect/End");
			NodeSigilPreEffect [i - 1] = UIManager.FindUIObject (UIObject, sigilUIPath + "Point 0" + i + "/Effect/Pre");

			// The same Head object also becomes a button routed to OnSigilButton, so it receives
			// both drag and click events.
			NodeSigilButton [i - 1] = new ZALLARELButtonUI (UIManager, UIObject, sigilUIPath + "Point 0" + i + "/Head");
			NodeSigilButton [i - 1].InitButton (OnSigilButton);

			// All three effect objects start hidden; missing ones are skipped by the Unity null
			// check.
			if (NodeSigilStartEffect [i - 1])
				NodeSigilStartEffect [i - 1].SetActive (false);
			if (NodeSigilEndEffect [i - 1])
				NodeSigilEndEffect [i - 1].SetActive (false);
			if (NodeSigilPreEffect [i - 1])
				NodeSigilPreEffect [i - 1].SetActive (false);
		} // for do

		string formulaPath = worldUIPath + "Synthesis/Point Back/";
		NodeFormulaRoot = UIManager.FindUIObject (UIObject, worldUIPath + "Synthesis/");
		if (FormulaUpButton == null)
			FormulaUpButton = new ZALLARELButtonUI (UIManager, UIObject, worldUIPath + "Synthesis/Up Btn");
		// Each formula slot gets its own "Synthesis/Point Back/Point 0N/" path and this UI as
		// owner.
		NodeFormulaList = new NodeFormulaUI[NodeFormulaMaxNum];
		for(i = 1; i <= NodeFormulaMaxNum; i++) {
			NodeFormulaList[i - 1] = new NodeFormulaUI();
			NodeFormulaList[i - 1].SetObject(UIManager, UIObject, formulaPath + "Point 0" + i + "/", this);			
		}	// for

		string nodePath = worldUIPath + "Node List/";
		NodeFreshObject = UIManager.FindUIObject (UIObject, worldUIPath + "Node Fresh");
		NodeListObject = UIManager.FindUIObject (UIObject, nodePath);
		// The node arrays share one index per map node: list slot k belongs to "Node 0(k+1)" under
		// Node List and under Content/Map Node.
		NodeButtonList = new ZALLARELButtonUI[NodeButtonNumMax];
		NodeStatList = new ZALLARELButtonUI[NodeButtonNumMax];
		NodeInfUI = new MapNodeInfoUI[NodeButtonNumMax];
		NodeSigilAList = new UITexture[NodeButtonNumMax];
		NodeSigilBList = new UITexture[NodeButtonNumMax];
		
		bool initTex = false;
		// The texture cache is rebuilt only in static map mode and only when it holds fewer than 4
		// entries, so a cache of 4 or more survives later calls and is not refilled.
		if(!UIManager.UseDynamicMapObj && ObjTexList.Length < 4)
		{
			// Two slots per node: slot 2k holds the back or normal texture and slot 2k+1 the click
			// texture. With NodeButtonNumMax 5 the cache has 10 entries and node 3 uses slots 4
			// and 5.
			ObjTexList = new Texture2D[2 * NodeButtonNumMax];
			initTex = true;
		}
		
		// "Node 00" is a separate button outside the numbered list and is initialised with no
		// handler.
		NodeButtonEffect = new ZALLARELButtonUI(UIManager, UIObject, nodePath + "Node 00");
		NodeButtonEffect.InitButton(null);
		
		for (i = 1; i <= NodeButtonNumMax; i++) {
			NodeSigilAList [i - 1] = UIManager.FindUIComponent (UIObject, nodePath + "Node 0" + i + "/Back 01", "UITexture") as UITexture;
			NodeSigilBList [i - 1] = UIManager.FindUIComponent (UIObject, nodePath + "Node 0" + i + "/Back 02", "UITexture") as UITexture;
			
			NodeInfUI [i - 1] = new MapNodeInfoUI (UIManager, UIObject, nodePath + "Node 0" + i + "/", DefaultNodeFocusMaxNum, DefaultNodeEffectMaxNum, DefaultNodeTypeMaxNum);
			
			// The Content stat entry and the map node button both open OpenInfo, so either one
			// leads to the same info panel.
			NodeStatList [i - 1] = new ZALLARELButtonUI (UIManager, UIObject, contentPath + "Map Node/Node 0" + i);
			NodeStatList [i - 1].InitButton (OpenInfo);
			
			NodeButtonList [i - 1] = new ZALLARELButtonUI (UIManager, UIObject, nodePath + "Node 0" + i);
			NodeButtonList [i - 1].InitButton (OpenInfo);
			
			if(!UIManager.UseDynamicMapObj) 
			{
				// The else below binds to the UseMapBarBack test, not to initTex, so neither
				// branch runs unless the cache was just reallocated.
				if( initTex ) 
				if( UseMapBarBack ) {					
					// In bar-back mode only the back texture is cached; the second slot of the
					// pair is set to null.
					UITexture backTex = NodeButtonList [i - 1].GetButtonBackTex ();
					if(backTex != null && backTex.mainTexture != null)
						ObjTexList[(i - 1) * 2] = backTex.mainTexture as Texture2D;
					ObjTexList[(i - 1) * 2 + 1] = null;
						
				} else {
					// Otherwise the normal and click textures fill the pair; a missing sprite
					// leaves its slot at the null from allocation.
					if( NodeButtonList [i - 1].GetButtonNormal () )
						ObjTexList[(i - 1) * 2] = NodeButtonList [i - 1].GetButtonNormal ().mainTexture as Texture2D;
					if( NodeButtonList [i - 1].GetButtonClick () )
						ObjTexList[(i - 1) * 2 + 1] = NodeButtonList [i - 1].GetButtonClick ().mainTexture as Texture2D;
				}	
			}	
		}

		string buffPath = worldUIPath + "Buff/";
		if (BuffFormulaRoot == null)
			BuffFormulaRoot = UIManager.FindUIObject (UIObject, buffPath);
		if (BuffInfoLabel == null)
			BuffInfoLabel = UIManager.FindUIComponent (UIObject, buffPath + "Info Label", "UILabel") as UILabel;

		if (BuffFormulaCloseButton == null)
			BuffFormulaCloseButton = new ZALLARELButtonUI (UIManager, UIObject, buffPath + "Close Btn");
		// InitButton runs on every call, even when the button already existed.
		BuffFormulaCloseButton.InitButton (CloseBuff);
		
		// The buff list is built like the synthesis list but under the "Buff/" path.
		BuffFormulaList = new NodeFormulaUI[BuffFormulaMaxNum];
		for(i = 1; i <= BuffFormulaMaxNum; i++) {
			
			BuffFormulaList[i - 1] = new NodeFormulaUI();
			BuffFormulaList[i - 1].SetObject(UIManager, UIObject, buffPath + "Point 0" + (i) + "/", this);			
		}	// for
		
		// Type and page buttons are re-created on every call, unlike the guarded fields above.
		BuffFormulaType01Button = new ZALLARELButtonUI (UIManager, UIObject, buffPath + "Type Btn 01");
		BuffFormulaType01Button.InitButton (GoBuffType01);
		
		BuffFormulaType02Button = new ZALLARELButtonUI (UIManager, UIObject, buffPath + "Type Btn 02");
		BuffFormulaType02Button.InitButton (GoBuffType02);
		
		BuffFormulaPageUpButton = new ZALLARELButtonUI (UIManager, UIObject, buffPath + "Up Btn");
		BuffFormulaPageUpButton.InitButton (GoBuffUp);
		
		BuffFormulaPageDownButton = new ZALLARELButtonUI (UIManager, UIObject, buffPath + "Down Btn");
		BuffFormulaPageDownButton.InitButton (GoBuffDown);
		
		if (BuffFormulaPageLabel == null)
			BuffFormulaPageLabel = UIManager.FindUIComponent (UIObject, buffPath + "Back Label", "UILabel") as UILabel;

		string sigilInfopath = worldUIPath + "Sigil Info/";
		if (SigilInfoObject == null)
			SigilInfoObject = UIManager.FindUIObject (UIObject, sigilInfopath);
		if (SigilInfoTex == null)
			SigilInfoTex = UIManager.FindUIComponent (UIObject, sigilInfopath + "Icon", "UITexture") as UITexture;
		if (SigilInfoLabel == null)
			SigilInfoLabel = UIManager.FindUIComponent (UIObject, sigilInfopath + "Icon Label", "UILabel") as UILabel;
		if (SigilInfoBombLabel == null)
			SigilInfoBombLabel = UIManager.FindUIComponent (UIObject, sigilInfopath + "Bomb Label", "UILabel") as UILabel;
		// The back and delete buttons are rebuilt on each call and routed to CloseSigilInfo and
		// GoDelSigil.
		SigilInfoBackButton = new ZALLARELButtonUI (UIManager, UIObject, sigilInfopath + "Back Btn");
		SigilInfoBackButton.InitButton (CloseSigilInfo);
		SigilInfoDelButton = new ZALLARELButtonUI (UIManager, UIObject, sigilInfopath + "Del Btn");
		SigilInfoDelButton.InitButton (GoDelSigil);

		string goldPath = worldUIPath + "Goldfinger/";
		if (GoldObject == null)
			GoldObject = UIManager.FindUIObject (UIObject, goldPath);
		if (GoldBackButton == null)
			GoldBackButton = new ZALLARELButtonUI (UIManager, UIObject, goldPath + "Close Btn");
		GoldBackButton.InitButton (CloseGold);

		string testPath = worldUIPath + "Back/Normal/";
		// Slot 0 is "Do Btn"; node i uses slots 2i-1 and 2i. With FilmTestNodeNum 3 there are 7
		// buttons, and i = 2 fills slot 3 with "Do Btn 02" and slot 4 with "Do Btn 02 01".
		int testBtnNum = FilmTestNodeNum * 2 + 1;
		FilmTestButton = new ZALLARELButtonUI[testBtnNum];
		FilmTestButton [0] = new ZALLARELButtonUI (UIManager, UIObject, testPath + "Do Btn");
		// Every test button shares the GoTestFilm handler.
		FilmTestButton [0].InitButton (GoTestFilm);
		for (i = 1; i <= FilmTestNodeNum; i++) {
			string tPath = testPath + "Do Btn 0" + i;
			string nPath = tPath + " 01";
			int cond = 1 + (i - 1) * 2;
			FilmTestButton [cond] = new ZALLARELButtonUI (UIManager, UIObject, tPath);
			FilmTestButton [cond].InitButton (GoTestFilm);
			FilmTestButton [cond + 1] = new ZALLARELButtonUI (UIManager, UIObject, nPath);
			FilmTestButton [cond + 1].InitButton (GoTestFilm);
		} // for do

		string titlePath = worldUIPath + "Title/";
		if (TitleObject == null)
			TitleObject = UIManager.FindUIObject (UIObject, titlePath);
		if (TitleCloseButton == null)
			TitleCloseButton = new ZALLARELButtonUI (UIManager, UIObject, titlePath + "Close Btn");
		// Title buttons are created once but given their handlers on every call.
		if (TitleCloseButton != null)
			TitleCloseButton.InitButton (CloseTitle);
		if (TitleSweepButton == null)
			TitleSweepButton = new ZALLARELButtonUI (UIManager, UIObject, titlePath + "Sweep Btn");
		if (TitleSweepButton != null)
			TitleSweepButton.InitButton (GoSweep);
		if (TitleFilmButton == null)
			TitleFilmButton = new ZALLARELButtonUI (UIManager, UIObject, titlePath + "Do Btn");
		if (TitleFilmButton != null)
			TitleFilmButton.InitButton (GoTitleFilm);

		if (TitleBossHeadPic == null)
			TitleBossHeadPic = UIManager.FindUIComponent (UIObject, titlePath + "Boss Head Pic", "UITexture") as UITexture;
		if (TitleMapBackPic == null)
			TitleMapBackPic = UIManager.FindUIComponent (UIObject, titlePath + "Map Back Pic", "UITexture") as UITexture;
		if (TitleBossSkillPic == null)
			TitleBossSkillPic = UIManager.FindUIComponent (UIObject, titlePath + "Boss Skill Pic", "UITexture") as UITexture;
		if (TitleBossNameLabel == null)
			TitleBossNameLabel = UIManager.FindUIComponent (UIObject, titlePath + "Boss Name Label", "UILabel") as UILabel;
		if (TitleBossSkillNameLabel == null)
			TitleBossSkillNameLabel = UIManager.FindUIComponent (UIObject, titlePath + "Boss Skill Label", "UILabel") as UILabel;
		if (TitleBossInfoLabel == null)
			TitleBossInfoLabel = UIManager.FindUIComponent (UIObject, titlePath + "Boss Info Label", "UILabel") as UILabel;
		if (TitleMapInfoLabel == null)
			TitleMapInfoLabel = UIManager.FindUIComponent (UIObject, titlePath + "Map Info Label", "UILabel") as UILabel;
		if (TitleMapStar == null)
			TitleMapStar = new ZALLARELStarUI (UIManager, UIObject, titlePath + "Map Star");
		TitleItemPicTex = new UITexture[ItemPicTexMaxNum];
		TitleItemCardInfo = new ZALLARELCardInfo[ItemPicTexMaxNum];
		// Each item card is built on the texture's game object, so every "Item Tex 0N" child must
		// hold a UITexture.
		for (i = 1; i <= ItemPicTexMaxNum; i++) {
			string tempItemPath = titlePath + "Item Get Info/Item Tex 0" + i;
			TitleItemPicTex [i - 1] = UIManager.FindUIComponent (UIObject, tempItemPath, "UITexture") as UITexture;
			TitleItemCardInfo [i - 1] = new ZALLARELCardInfo (UIManager, TitleItemPicTex[i - 1].gameObject, tempItemPath, 2);
		} // for do
		// The Animator is fetched only when an action name is configured; otherwise TitleAnimator
		// keeps its current value.
		if (TitleActionName != string.Empty)
			TitleAnimator = TitleObject.GetComponent ("Animator") as Animator;
		// All UITweener components on the title root are collected; the array is empty when there
		// are none.
		TitleTweeners = TitleObject.GetComponents<UITweener> ();

		string infoPath = worldUIPath + "Info/";
		if (InfoObject == null)
			InfoObject = UIManager.FindUIObject (UIObject, infoPath);
		// Back, Fight and Skip buttons of the info panel are created without handlers here.
		if (InfoBackButton == null)
			InfoBackButton = new ZALLARELButtonUI (UIManager, UIObject, infoPath + "Back Btn");
		if (InfoBossHeadPic == null)
			InfoBossHeadPic = UIManager.FindUIComponent (UIObject, infoPath + "Boss Head Pic", "UITexture") as UITexture;
		if (InfoBossSkillPic == null)
			InfoBossSkillPic = UIManager.FindUIComponent (UIObject, infoPath + "Boss Skill Pic", "UITexture") as UITexture;
		if (InfoNodeObjPic == null)
			InfoNodeObjPic = UIManager.FindUIComponent (UIObject, infoPath + "Node Obj Pic", "UITexture") as UITexture;
		if (InfoBossNameLabel == null)
			InfoBossNameLabel = UIManager.FindUIComponent (UIObject, infoPath + "Boss Name Label", "UILabel") as UILabel;
		if (InfoBossLevelLabel == null)
			InfoBossLevelLabel = UIManager.FindUIComponent (UIObject, infoPath + "Boss Level Label", "UILabel") as UILabel;
		if (InfoBossInfoLabel == null)
			InfoBossInfoLabel = UIManager.FindUIComponent (UIObject, infoPath + "Boss Info Label", "UILabel") as UILabel;
		if (InfoNodeInfoLabel == null)
			InfoNodeInfoLabel = UIManager.FindUIComponent (UIObject, infoPath + "Node Info Label", "UILabel") as UILabel;
		if (InfoNodeActionLabel == null)
			InfoNodeActionLabel = UIManager.FindUIComponent (UIObject, infoPath + "Action Label", "UILabel") as UILabel;
		if (InfoNodeMoneyLabel == null)
			InfoNodeMoneyLabel = UIManager.FindUIComponent (UIObject, infoPath + "Money Label", "UILabel") as UILabel;
		if (InfoNodeExpLabel == null)
			InfoNodeExpLabel = UIManager.FindUIComponent (UIObject, infoPath + "Exp Label", "UILabel") as UILabel;
		if (InfoFightButton == null)
			InfoFightButton = new ZALLARELButtonUI (UIManager, UIObject, infoPath + "Fight Btn");
		if (InfoSkipButton == null)
			InfoSkipButton = new ZALLARELButtonUI (UIManager, UIObject, infoPath + "Skip Btn");
		if (InfoBattleUpObject == null)
			InfoBattleUpObject = UIManager.FindUIObject (UIObject, infoPath + "Back_01");
		if (InfoBattleDownObject == null)
			InfoBattleDownObject = UIManager.FindUIObject (UIObject, infoPath + "Back_02");
		if (InfoPlayerPowerLabel == null)
			InfoPlayerPowerLabel = UIManager.FindUIComponent (UIObject, infoPath + "Info Back 02/fight Label 02", "UILabel") as UILabel;
		if (InfoPlayerAttackLabel == null)
			InfoPlayerAttackLabel = UIManager.FindUIComponent (UIObject, infoPath + "Info Back 02/Strokes Label 02", "UILabel") as UILabel;
		// InfoPlayerActObject is not allocated in this method, so it must already exist with at
		// least three elements; the same applies to InfoBossActObject.
		if (InfoPlayerActObject[0] == null)
			InfoPlayerActObject [0] = UIManager.FindUIObject (UIObject, infoPath + "Info Back 02/Back 01");
		if (InfoPlayerActObject[1] == null)
			InfoPlayerActObject [1] = UIManager.FindUIObject (UIObject, infoPath + "Info Back 02/Back 02");
		if (InfoPlayerActObject[2] == null)
			InfoPlayerActObject [2] = UIManager.FindUIObject (UIObject, infoPath + "Info Back 02/Back 03");
		if (InfoBossPowerLabel == null)
			InfoBossPowerLabel = UIManager.FindUIComponent (UIObject, infoPath + "Info Back 01/fight Label 01", "UILabel") as UILabel;
		if (InfoBossAttackLabel == null)
			InfoBossAttackLabel = UIManager.FindUIComponent (UIObject, infoPath + "Info Back 01/Strokes Label 01", "UILabel") as UILabel;
		if (InfoBossActObject[0] == null)
			InfoBossActObject [0] = UIManager.FindUIObject (UIObject, infoPath + "Info Back 01/Back 01");
		if (InfoBossActObject[1] == null)
			InfoBossActObject [1] = UIManager.FindUIObject (UIObject, infoPath + "Info Back 01/Back 02");
		if (InfoBossActObject[2] == null)
			InfoBossActObject [2] = UIManager.FindUIObject (UIObject, infoPath + "Info Back 01/Back 03");
		if (InfoWinLabel == null)
			InfoWinLabel = UIManager.FindUIComponent (UIObject, infoPath + "Winning", "UILabel") as UILabel;
		string infoPopPath = infoPath + "Info Pop/";
		InfoPopObject = UIManager.FindUIObject (UIObject, infoPopPath);
		InfoMoreShowButton = new ZALLARELButtonUI (UIManager, UIObject, infoPopPath + "Info Btn");
		// The back button for the extra info sits under "Info Top", not under the "Info Pop" root
		// used by the show button.
		InfoMoreBackButton    = new ZALLARELButtonUI(UIManager, UIObject, infoPath + "Info Top/Info Back");
		InfoSigilPic = new UITexture[InfoSigilMaxNum];
		InfoSigilLabel = new UILabel[InfoSigilMaxNum];
		for (i = 1; i <= InfoSigilMaxNum; i++) {
			InfoSigilPic [i - 1] = UIManager.FindUIComponent (UIObject, infoPopPath + "Icon 0" + i, "UITexture") as UITexture;
			InfoSigilLabel [i - 1] = UIManager.FindUIComponent (UIObject, infoPopPath + "Icon label 0" + i, "UILabel") as UILabel;
		} // for do
		// The labels map out of order: "Info label 03" is the pass count, 01 the difficulty and 02
		// the get rate.
		InfoPassNumLabel = UIManager.FindUIComponent (UIObject, infoPopPath + "Info label 03", "UILabel") as UILabel;
		InfoHardLabel = UIManager.FindUIComponent (UIObject, infoPopPath + "Info label 01", "UILabel") as UILabel;
		InfoGetRateLabel = UIManager.FindUIComponent (UIObject, infoPopPath + "Info label 02", "UILabel") as UILabel;
		// This second item list mirrors the title item list above but reads from the info panel's
		// "Item Get Info".
		ItemPicTex = new UITexture[ItemPicTexMaxNum];
		ItemCardInfo = new ZALLARELCardInfo[ItemPicTexMaxNum];
		for (i = 1; i<= ItemPicTexMaxNum; i++) {
			string tempItemPath = infoPath + "Item Get Info/Item Tex 0" + i;
			ItemPicTex [i - 1] = UIManager.FindUIComponent (UIObject, tempItemPath, "UITexture") as UITexture;
			ItemCardInfo [i - 1] = new ZALLARELCardInfo (UIManager, ItemPicTex [i - 1].gameObject, tempItemPath, 2);
		} // for do
		if (InfoNodeHeadLabel == null)
			InfoNodeHeadLabel = UIManager.FindUIComponent (UIObject, infoPath + "Node Head Label", "UILabel") as UILabel;
		if (UpButton == null)
			UpButton = new ZALLARELButtonUI (UIManager, UIObject, infoPath + "Up Btn");
		// Paging handlers are attached on every call, even when the button already existed.
		UpButton.InitButton (PageUp);
		if (DownButton == null)
			DownButton = new ZALLARELButtonUI (UIManager, UIObject, infoPath + "Down Btn");
		DownButton.InitButton (PageDown);
		// Hiding the UI again means callers must show it themselves after setup.
		ShowUI (false);		
	}   //   SetObject()



}
