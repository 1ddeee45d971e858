// The start: the two scenes of the game as the editor held them. The loader scene (the first scene; its name never
// appears in the code) with the logon screen, and "battleOrt", the game scene that load.LoadGame loads. Only the objects
// the scripts look up and the inspector links their code uses are built; what else the scripts look up is the engine
// stand-in's blank placeholder. The URL fields point at the server stand-in; every other field keeps the code's value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Start
{
    public static class Scenes
    {
        public const string Loader = "loader";
        public const string Game = "battleOrt";

        // The map screens' mode the manager's inspector sets (the start's --map): "stage" (the code's default: the stage
        // screens), "world" (UseStageMap off: the world screens), "fight" (UseFightMap on: the fight map), or both.
        public static string MapMode = "stage";

        // ---- the loader scene ----

        public static void BuildLoader(string server)
        {
            var s = new SceneBuilder();
            const string ui = "Load UI Root";
            s.Add<UIRoot>(ui);
            s.Add<Camera>(ui + "/Camera");
            s.Add<AudioListener>(ui + "/Camera");
            s.Add<AudioSource>("Logon Music");

            ResManager res = s.Script<ResManager>("ResMgr");
            res.WWWURL = server + "update/";
            res.NewsURL = server + "list/news.php";
            res.NoticeWebURL = server + "list/notice.php";

            load ld = s.Script<load>("Load");
            ld.url = server + "odin/card/battle/player.php";
            ld.Res = res;
            ld.MusicObj = s.Obj("Logon Music");
            ld.LoadCamera = s.Add<Camera>(ui + "/Camera");
            ld.LoadListener = s.Add<AudioListener>(ui + "/Camera");
            ld.StatLabel = s.Add<UILabel>(ui + "/Stat Label");
            ld.LoadSlider = s.Add<UISlider>(ui + "/Load Slider");

            // The logon: name, password, Enter.
            ld.InputContent = s.Obj(ui + "/Login");
            ld.InputObject = s.Obj(ui + "/Login/Input");
            ld.InputNameLabel = s.Add<UILabel>(ui + "/Login/Input/Name Label");
            s.Add<UIInput>(ui + "/Login/Input/Name Label");
            ld.InputPasswordLabel = s.Add<UILabel>(ui + "/Login/Input/Password Input");
            ld.PassInput = s.Add<UIInput>(ui + "/Login/Input/Password Input");
            ld.ButtonRootObject = s.Button(ui + "/Login/Enter Button");
            ld.TestButtonObject = s.Button(ui + "/Login/Test Button");

            // The loading show: three character cards turning, with the head picture and its words.
            ld.ForeContent = s.Hidden(ui + "/Fore Content");
            ld.ForeShow = s.Obj(ui + "/Fore Show");
            ld.MidShow = s.Obj(ui + "/Mid Show");
            ld.HeadLabel = s.Add<UILabel>(ui + "/Fore Show/Head Label");
            ld.HeadInfoLabel = s.Add<UILabel>(ui + "/Fore Show/Head Info Label");
            ld.HeadTex = s.Add<UITexture>(ui + "/Fore Show/Head Tex");
            ld.ForeShowBackObject = new GameObject[3];
            ld.ForeShowBackTex = new UITexture[3];
            for (int i = 0; i < 3; i++)
            {
                ld.ForeShowBackTex[i] = s.Add<UITexture>(ui + "/Fore Show/Back " + i);
                ld.ForeShowBackObject[i] = ld.ForeShowBackTex[i].gameObject;
            }
            ld.ForeShowLeftObject = s.Button(ui + "/Fore Show/Left Button");
            ld.ForeShowRightObject = s.Button(ui + "/Fore Show/Right Button");

            // Exit, app update and asset update windows.
            ld.ExitObject = s.Hidden(ui + "/Exit");
            ld.ButtonExitOKRootObject = s.Button(ui + "/Exit/OK Button");
            ld.ButtonExitCancelRootObject = s.Button(ui + "/Exit/Cancel Button");
            ld.DownloadUI = s.Obj(ui + "/Download");
            ld.DownInfoLabel = s.Add<UILabel>(ui + "/Download/Info Label");
            ld.DownButtonObject = s.Button(ui + "/Download/Down Button");
            ld.CancelButtonObject = s.Button(ui + "/Download/Cancel Button");
            ld.AssetDownloadUI = s.Obj(ui + "/Asset Download");
            ld.AssetDownInfoLabel = s.Add<UILabel>(ui + "/Asset Download/Info Label");
            ld.AssetDownButtonObject = s.Button(ui + "/Asset Download/Down Button");
            ld.AssetCancelButtonObject = s.Button(ui + "/Asset Download/Cancel Button");

            // The new account window: nickname, random name, boy or girl. Only ForceNickSet opens it (CheckCreate), and
            // it is the only sender of changenick and of the start card's choice: the scene sets it.
            ld.ForceNickSet = true;
            ld.NameWindowObject = s.Obj(ui + "/Name Window");
            ld.NameSetLabel = s.Add<UILabel>(ui + "/Name Window/Name Set Label");
            s.Add<UIInput>(ui + "/Name Window/Name Set Label");
            ld.NameButtonObject = s.Button(ui + "/Name Window/Name Button");
            ld.RandButtonObject = s.Button(ui + "/Name Window/Rand Button");
            ld.BoyObject = s.Obj(ui + "/Name Window/Boy");
            ld.GirlObject = s.Obj(ui + "/Name Window/Girl");
            ld.BoyButtonObject = s.Button(ui + "/Name Window/Boy Button");
            ld.GirlButtonObject = s.Button(ui + "/Name Window/Girl Button");

            // The server list.
            const string sv = ui + "/Server";
            ServerUI server_ = s.Script<ServerUI>(sv);
            server_.WWWURL = server + "list/list.php";
            server_.InfoURL = server + "list/info.php";
            server_.DateTimeUrl = server + "center/main/main.php";
            server_.loadUI = ld;
            server_.PanelObject = s.Obj(sv + "/Panel");
            server_.TopServer = ServerSlot(s, sv + "/Panel/Top Server");
            server_.WindowObject = s.Hidden(sv + "/Panel/Window");
            server_.ShowServer = new ServerShowUI[server_.ServerNum];
            for (int i = 0; i < server_.ShowServer.Length; i++)
                server_.ShowServer[i] = ServerSlot(s, sv + "/Panel/Window/Server " + i);
            server_.NowServer = new ServerShowUI[2];
            for (int i = 0; i < server_.NowServer.Length; i++)
                server_.NowServer[i] = ServerSlot(s, sv + "/Panel/Window/Recent " + i);
            server_.UpButtonObject = s.Button(sv + "/Panel/Window/Up Button");
            server_.DownButtonObject = s.Button(sv + "/Panel/Window/Down Button");
            server_.CloseButtonObject = s.Button(sv + "/Panel/Window/Close Button");
            server_.PageLabel = s.Add<UILabel>(sv + "/Panel/Window/Page Label");
            server_.InfoObject = s.Hidden(sv + "/Notice");
            server_.InfoLabel = s.Add<UILabel>(sv + "/Notice/Info Label");
            server_.InfoCloseButtonObject = s.Button(sv + "/Notice/Close Button");
            ld.LoadServerUI = server_;

            LoadShowInfo info = s.Script<LoadShowInfo>("Load");
            info.InfoPic = new Texture2D[info.MaxLoadShowContentNum];
            for (int i = 0; i < info.InfoPic.Length; i++) info.InfoPic[i] = new Texture2D(1, 1);
            ld.ShowInfo = info;
            ld.NCheck = s.Script<NameCheck>("Load");
            ld.NRand = s.Script<NameRandom>("Load");
            s.Script<test>("Load");

            // The Android "More" button and its info panel.
            gamemore more = s.Script<gamemore>(ui + "/More");
            more.RootObject = s.Obj(ui + "/More");
            more.InfoObject = s.Obj(ui + "/More/More Info");
            more.InfoButtonRoot = s.Button(ui + "/More/Info Button");
            more.CloseInfoButtonRoot = s.Button(ui + "/More/More Info/Close Button");
            more.MoreButtonRoot = s.Button(ui + "/More/More Button");
        }

        // One server entry: the entry is its own button, with the name label and the two state marks.
        static ServerShowUI ServerSlot(SceneBuilder s, string path)
        {
            var slot = new ServerShowUI();
            slot.RootObject = s.Button(path);
            slot.ButtonRootObject = slot.RootObject;
            slot.ServerName = s.Add<UILabel>(path + "/Name Label");
            slot.StatObject = new[] { s.Obj(path + "/Stat 0"), s.Obj(path + "/Stat 1") };
            return slot;
        }

        // ---- "battleOrt" ----

        public static void BuildGame(string server)
        {
            var s = new SceneBuilder();
            @base b = s.Script<@base>("base");
            b.fighturl = server + "odin/card/battle/fight.php";
            b.tdurl = server + "odin/card/battle/group.php";
            b.storyurl = server + "odin/card/battle/story.php";
            b.playerurl = server + "odin/card/battle/player.php";
            b.BaseMode = GameMode.PLAYER2DALL; // the 2D screens with the UI manager: PackNet tells it each reply (PackNet.CallBack)
            s.Script<AudioManager>("base");

            // The scene's own "ResMgr" (load keeps the loader's only when it uses asset bundles): ResManager.GetRes()
            // finds it; its Start reads the version and the news again (the main page shows NewsStr).
            ResManager res = s.Script<ResManager>("ResMgr");
            res.WWWURL = server + "update/";
            res.NewsURL = server + "list/news.php";
            res.NoticeWebURL = server + "list/notice.php";

            s.Script<PackNet>("data");
            s.Script<PackData>("data");

            foreach (Type t in new[] { typeof(BookDataInfo), typeof(CardDataInfo), typeof(CombineDataInfo), typeof(CounterDataInfo),
                typeof(GambleDataInfo), typeof(PlayerDataInfo), typeof(RightDataInfo), typeof(ShopItemInfo), typeof(SkillDataInfo),
                typeof(StoryMapSet), typeof(TaskDataInfo), typeof(TDStoryInfo), typeof(VIPDataInfo), typeof(GiftDataInfo),
                typeof(HelpDataInfo), typeof(Guide) })
                s.Script(t, "Info");

            s.Script<DataSerializer>("Tools");
            CardManager cards = s.Script<CardManager>("Cards");
            SkillManager skills = s.Script<SkillManager>("Skills");
            ObjectSets(s, cards, skills, s.Obj("Info").GetComponent<StoryMapSet>().MaxAreaNum);
            s.Script<EffectManager>("Effects");
            BuildBattle(s);
            // The story's inspector link: the base it hands its battles and its result to (only StartStory, which nothing
            // calls, would find it).
            s.Script<StoryCore>("story").GameBaseClass = b;
            s.Script<StoryMapSet>("StoryInfo");
            s.Script<StoryTalkSet>("StoryInfo");
            s.Script<AudioDataInfo>("Audio");
            ZALLARELGuideUI guide = s.Script<ZALLARELGuideUI>("Guide UI Logic");

            ZALLARELBaseUIManager manager = s.Script<ZALLARELBaseUIManager>("Data Logic Root");
            manager.UseStageMap = !MapMode.Contains("world");
            manager.UseFightMap = MapMode.Contains("fight");
            foreach (KeyValuePair<Type, string[]> ui in UIScripts())
                foreach (string name in ui.Value)
                {
                    MonoBehaviour c = s.Script(ui.Key, "Data Logic Root/" + (name ?? ui.Key.Name));
                    FieldInfo uiName = ui.Key.GetField("UIName");
                    if (name != null && uiName != null) uiName.SetValue(c, name);
                }

            // The bottom bar: its panel (CheckShow reads it) and its two pages (its SetObject shows the bar, and ShowUI
            // reads both, before it looks them up).
            ZALLARELDownUI down = Screen<ZALLARELDownUI>(s);
            s.Add<UIPanel>("Down UI/Down Panel");
            down.Page1Object = s.Obj("Down UI/Down Panel/Page 1 Content");
            down.Page2Object = s.Obj("Down UI/Down Panel/Page 2 Content");

            // The combine recipes' pictures (CombineDataInfo.ItemPicArr, the inspector's array: a recipe is shown, and can be
            // chosen, only with the picture its ItemBackPicID names; CombineDataInfoInner's recipes name 0 to 9).
            s.Obj("Info").GetComponent<CombineDataInfo>().ItemPicArr = Enumerable.Range(0, 10).Select(i => new Texture2D(1, 1)).ToArray();

            // The bag screens' row template "Element": InitData copies it for each item and binds the copy's use and obtain
            // buttons ("Buy Btn", "Go Btn"); SetObject looks up only the first on the template. The panel is built with
            // it, so it carries its UIPanel (CheckShow reads it).
            foreach (string bag in new[] { "Prop UI", "Material UI", "Fragment UI", "Skill Fragment UI" })
            {
                s.Add<UIPanel>(bag + "/" + bag + " Panel");
                s.Button(bag + "/" + bag + " Panel/Element/Go Btn");
            }

            // The buttons the screens read as toggles (ZALLARELButtonUI.Toggle, looked up when the button is set up): the
            // quality screens' ten-step All Btn on both their contents, the map screen's auto sigil All Btn, the settings' Film
            // Btn. The panels are built with them, so they carry their UIPanel (CheckShow reads it).
            foreach (string q in new[] { "Card CardQuality", "Card CardHighQuality" })
            {
                s.Add<UIPanel>(q + " UI/" + q + " Panel");
                s.Toggle(q + " UI/" + q + " Panel/Content/All Btn");
                s.Toggle(q + " UI/" + q + " Panel/Extra Content/All Btn");
            }
            s.Add<UIPanel>("World Map UI/World Map Panel");
            s.Toggle("World Map UI/World Map Panel/Control/All Btn");
            s.Add<UIPanel>("Set UI/Set Panel");
            s.Toggle("Set UI/Set Panel/Content/Film Btn");

            // The fight map's six card places (ZALLARELFightMapUI.SetObject notes each CardPos button's place; a drag drops
            // on the place within 60 of it, CheckChange): two rows of three, 200 apart (the saved layout is not in the code).
            s.Add<UIPanel>("Fight Map UI/Fight Map UI Panel");
            for (int i = 1; i <= 6; i++)
                s.Button("Fight Map UI/Fight Map UI Panel/Content/CardPos Btn 0" + i).transform.localPosition = new Vector3(200 * ((i - 1) % 3) - 200, i <= 3 ? 100 : -100, 0);

            // The guide's screens (ZALLARELGuideUI.UseUIArr: a guide step's UIBindID and a screen's help page are its index
            // there, to 20): the first guide's (GuideDataInfoInner flag 1: the main page's "副本", the stage list's first
            // stage, the map screen's node and fight); no step names the others plainly, and they stay empty.
            guide.UseUIArr = new ZALLARELBaseUI[21];
            guide.UseUIArr[0] = Screen<ZALLARELMainPageUI>(s);
            guide.UseUIArr[1] = Screen<ZALLARELStageGlobalUI>(s);
            guide.UseUIArr[2] = Screen<ZALLARELWorldMapUI>(s);
            // The top and bottom bars are no screens of their own (CommonUI: the guide checks a common screen's focus when
            // it shows, and a bar shown over a screen would take the focus off it).
            Screen<ZALLARELTopUI>(s).CommonUI = false;
            Screen<ZALLARELDownUI>(s).CommonUI = false;

            // The tower hub's entries (NL2DTDMainUI: the inspector's count and its three arrays): the five towers of the
            // TD table (TDDataInfoInner.Towers.cs: 0, 1, 2, 9, 10), then the money and the exp list; each entry's level gate is
            // CheckAction("Story", n) with the table index its RightDataInfoInner rule names (3 and 6 for the lists).
            NL2DTDMainUI hub = Screen<NL2DTDMainUI>(s);
            hub.TDNumMax = 7;
            hub.InfoNumArr = new[] { 0, 1, 2, 9, 10, 3, 6 };
            hub.ActNumArr = new[] { 0, 1, 2, 9, 10, 3, 6 };
            hub.ModeArr = new[] { NL2DTDMainUI.TDMode.TOWER, NL2DTDMainUI.TDMode.TOWER, NL2DTDMainUI.TDMode.TOWER,
                NL2DTDMainUI.TDMode.TOWER, NL2DTDMainUI.TDMode.TOWER, NL2DTDMainUI.TDMode.MONEY, NL2DTDMainUI.TDMode.EXP };

            // The VIP screen's content (NL2DVIPUI): the charge packages (price in RMB, gold, first-purchase gold, picture,
            // hot mark), a page per VIP level (gift pictures and texts, info lines) and the level number pictures. The
            // code holds none of it: slot 0 is the 30-RMB month card its order text names (OnCharge), the other prices are
            // plain ones at 10 gold a yuan (the VIP table counts charged gold: VIPDataInfo, VIP 1 at 10); pictures are
            // blank, texts empty.
            NL2DVIPUI vip = Screen<NL2DVIPUI>(s);
            vip.ChargeInfo = new[] { 30, 10, 30, 50, 100, 200, 500, 1000 }
                .Select(rmb => new ChargeShowInfo { RMB = rmb, Gold = 10 * rmb, Pic = new Texture2D(1, 1) }).ToArray();
            for (int i = 0; i < vip.VInfo.Length; i++)
                vip.VInfo[i] = new VIPShowInfo { GiftPic = Enumerable.Range(0, vip.GiftObjNum).Select(k => new Texture2D(1, 1)).ToArray(),
                    GiftInfo = Enumerable.Repeat(string.Empty, vip.GiftObjNum).ToArray(), Info = Enumerable.Repeat(string.Empty, vip.InfoObjNum).ToArray() };
            vip.ShowNumPic = Enumerable.Range(0, vip.VInfo.Length + 1).Select(k => new Texture2D(1, 1)).ToArray();

            // The map screen's area pictures (the inspector's array, one per area: SetEffectButton takes the map's area's).
            Screen<ZALLARELWorldMapUI>(s).MapAreaPicArr =
                Enumerable.Range(0, s.Obj("Info").GetComponent<StoryMapSet>().MaxAreaNum).Select(i => new Texture2D(1, 1)).ToArray();
        }

        // A screen script: on its own object under "Data Logic Root", named after its type.
        static T Screen<T>(SceneBuilder s) where T : Component
        {
            return s.Obj("Data Logic Root/" + typeof(T).Name).GetComponent<T>();
        }

        // The card and skill objects the editor saved in the scene (made from the data by CardManager.RefreshCardObjectSet
        // and SkillManager.RefreshSkillObjectSet, then saved as SaveCardObjectSetFromTag / SaveSkillObjectSetFromTag do):
        // one object a record under "Cards" / "Skills", named after it, with its CardData / SkillData, at its id in
        // CardObjectSet / SkillObjectSet. The records are the built-in tables' (SkillDataInfoInner, CardDataInfoInner):
        // a skill's name, star and text; a card's base data (CardInfoContent.CardData) at its DataID, its skills linked.
        static void ObjectSets(SceneBuilder s, CardManager cards, SkillManager skills, int maxAreaNum)
        {
            var skillInner = new SkillDataInfoInner();
            skillInner.InitSkillInfo();
            SkillInfoContent[] skillRows = skillInner.SaveSkillInfoArr;
            skills.SkillObjectSet = new GameObject[skillRows.Length == 0 ? 0 : skillRows.Max(r => r.ID) + 1];
            skills.SkillBaseDataSet = new BaseSkillDataClass[skills.SkillObjectSet.Length];
            var names = new HashSet<string>();
            foreach (SkillInfoContent row in skillRows)
            {
                SkillData skill = (SkillData)s.Script(typeof(SkillData), "Skills/" + (names.Add(row.Name) ? row.Name : row.Name + " " + row.ID));
                skill.gameObject.tag = skills.TagName;
                skill.BaseData.ID = row.ID;
                skill.BaseData.Name = row.Name;
                skill.BaseData.ShowName = row.Name;
                skill.BaseData.Star = row.Star;
                skill.BaseData.Info = row.Describe;
                skill.InitSkillRes(skills.ResRefresh, skills.OnlyUseResName);
                skills.SkillObjectSet[row.ID] = skill.gameObject;
                skills.SkillBaseDataSet[row.ID] = skill.BaseData;
            }

            var cardInner = new CardDataInfoInner();
            cardInner.InitCardInfo(new Dictionary<int, CardInfoContent>(), maxAreaNum, cards);
            CardInfoContent[] cardRows = cardInner.SaveCardInfoArr.Where(r => r.DataID >= 0).ToArray();
            cards.CardObjectSet = new GameObject[cardRows.Length == 0 ? 0 : cardRows.Max(r => r.DataID) + 1];
            cards.CardBaseDataSet = new BaseCardDataClass[cards.CardObjectSet.Length];
            names.Clear();
            foreach (CardInfoContent row in cardRows)
            {
                if (cards.CardObjectSet[row.DataID] != null) continue;
                string name = row.CardData.Name;
                CardData card = (CardData)s.Script(typeof(CardData), "Cards/" + (names.Add(name) ? name : name + " " + row.DataID));
                card.gameObject.tag = cards.TagName;
                card.BaseData.SetData(row.CardData);
                card.BaseData.ID = row.DataID;
                card.InitCardName(cards.ResRefresh, cards.OnlyUseResName);
                card.AttackSkill = SkillOf(skills, card.BaseData.AttackSkillID);
                card.SpellSkill = SkillOf(skills, card.BaseData.SpellSkillID);
                card.TeamSkill = SkillOf(skills, card.BaseData.TeamSkillID);
                card.SpecialSkill = SkillOf(skills, card.BaseData.SpecialSkillID);
                cards.CardObjectSet[row.DataID] = card.gameObject;
                cards.CardBaseDataSet[row.DataID] = card.BaseData;
            }
        }

        static SkillData SkillOf(SkillManager skills, int id)
        {
            GameObject go = id >= 0 && id < skills.SkillObjectSet.Length ? skills.SkillObjectSet[id] : null;
            return go == null ? null : go.GetComponent<SkillData>();
        }

        // The battle stage under "battle" (BattleCore.BattleDataInit, CreateBattleCard, BattleCardControl.PrepareData,
        // EffectManager.CreateNumberEffect): the map with its picture, the card showcase, the twelve places (the code's
        // default layout), the battle card template with its HP and SP bars and its animation part (six action slots: the
        // code reads the first), and the number popup with its digits. The base is "base" (the inspector's name for it).
        static void BuildBattle(SceneBuilder s)
        {
            BattleCore battle = s.Script<BattleCore>("battle");
            battle.GameBaseObjectName = "base";
            battle.MapPicArr = new Texture2D[] { new Texture2D(1, 1) };
            s.Add<Renderer>("battle/Map");
            s.Add<Renderer>("battle/FrontShow");
            s.Add<Animator>("battle/FrontShow");
            float[,] places = { { 450, -480 }, { 0, -480 }, { -450, -480 }, { 480, -990 }, { 0, -990 }, { -480, -990 },
                { 400, 610 }, { 0, 610 }, { -400, 610 }, { 400, 1060 }, { 0, 1060 }, { -400, 1060 } };
            for (int i = 1; i <= 12; i++)
                s.Obj("battle/Positions/Position" + i).transform.localPosition = new Vector3(places[i - 1, 0], places[i - 1, 1], 1);

            const string card = "battle/BattleCard";
            s.Script<BattleCardControl>(card);
            foreach (string bar in new[] { "BattleHpBase", "BattleSpBase" })
            {
                s.Script<BattleHpControl>(card + "/BattleHpRoot/" + bar);
                s.Add<Renderer>(card + "/BattleHpRoot/" + bar).sharedMaterials = new[] { new Material(), new Material() };
            }
            const string anim = card + "/BattleCardAnimationBase";
            BattleCardAnimationControl a = s.Script<BattleCardAnimationControl>(anim);
            s.Add<Renderer>(anim);
            a.ShowObject = s.Add<Renderer>(anim + "/Show").gameObject;
            a.FullShowObject = s.Add<Renderer>(anim + "/Full Show").gameObject;
            a.ActObject = new GameObject[6];
            for (int i = 0; i < 6; i++) a.ActObject[i] = s.Add<Renderer>(anim + "/Act " + i).gameObject;

            const string num = "battle/NumberEffectBase";
            EffectNumber n = s.Script<EffectNumber>(num);
            foreach (string kind in new[] { "Heal", "Damage" })
            {
                s.Script<NumberElement>(num + "/" + kind).TypeName = kind;
                s.Add<Renderer>(num + "/" + kind);
            }
            n.HealNumElement = s.Obj(num + "/Heal");
            n.DamageNumElement = s.Obj(num + "/Damage");
            n.MissElement = s.Add<Renderer>(num + "/Miss").gameObject;
            n.CritElement = s.Add<Renderer>(num + "/Crit").gameObject;
        }

        // The screen scripts under "Data Logic Root", each on its own object (so each its own page controller): every
        // ZALLAREL*UI / NL2D*UI screen of the build (the guide screen has its own object), one per manager field that holds
        // that type; a type two fields hold (the tower's money and exp lists) gets one script per field, named (UIName, and
        // its object) after it.
        static IEnumerable<KeyValuePair<Type, string[]>> UIScripts()
        {
            var held = typeof(ZALLARELBaseUIManager).GetFields().Where(f => typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
                .GroupBy(f => f.FieldType).ToDictionary(g => g.Key, g => g.Select(f => f.Name).ToArray());
            var name = new Regex("^(ZALLAREL|NL2D)\\w*UI$");
            var types = typeof(ZALLARELBaseUI).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && name.IsMatch(t.Name) && t != typeof(ZALLARELBaseUI) && t != typeof(ZALLARELGuideUI)
                    && (t.IsSubclassOf(typeof(ZALLARELBaseUI)) || held.ContainsKey(t)))
                .OrderBy(t => t.Name, StringComparer.Ordinal);
            foreach (Type t in types)
            {
                string[] fields;
                if (!held.TryGetValue(t, out fields) || fields.Length < 2) fields = new string[] { null };
                yield return new KeyValuePair<Type, string[]>(t, fields);
            }
        }
    }
}
