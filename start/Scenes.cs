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

            // The new account window: nickname, random name, boy or girl.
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

            s.Script<PackNet>("data");
            s.Script<PackData>("data");

            foreach (Type t in new[] { typeof(BookDataInfo), typeof(CardDataInfo), typeof(CombineDataInfo), typeof(CounterDataInfo),
                typeof(GambleDataInfo), typeof(PlayerDataInfo), typeof(RightDataInfo), typeof(ShopItemInfo), typeof(SkillDataInfo),
                typeof(StoryMapSet), typeof(TaskDataInfo), typeof(TDStoryInfo), typeof(VIPDataInfo), typeof(GiftDataInfo),
                typeof(HelpDataInfo), typeof(Guide) })
                s.Script(t, "Info");

            s.Script<DataSerializer>("Tools");
            s.Script<CardManager>("Cards");
            s.Script<SkillManager>("Skills");
            s.Script<EffectManager>("Effects");
            s.Script<BattleCore>("battle");
            s.Script<StoryCore>("story");
            s.Script<StoryMapSet>("StoryInfo");
            s.Script<StoryTalkSet>("StoryInfo");
            s.Script<AudioDataInfo>("Audio");
            s.Script<ZALLARELGuideUI>("Guide UI Logic");

            s.Script<ZALLARELBaseUIManager>("Data Logic Root");
            foreach (KeyValuePair<Type, string[]> ui in UIScripts())
                foreach (string name in ui.Value)
                {
                    MonoBehaviour c = s.Script(ui.Key, "Data Logic Root");
                    FieldInfo uiName = ui.Key.GetField("UIName");
                    if (name != null && uiName != null) uiName.SetValue(c, name);
                }

            // The bottom bar's two pages: its SetObject shows the bar (ShowUI reads both) before it looks them up.
            ZALLARELDownUI down = s.Obj("Data Logic Root").GetComponent<ZALLARELDownUI>();
            down.Page1Object = s.Obj("Down UI/Down Panel/Page 1 Content");
            down.Page2Object = s.Obj("Down UI/Down Panel/Page 2 Content");
        }

        // The screen scripts on "Data Logic Root": every ZALLAREL*UI / NL2D*UI screen of the build (the guide screen has
        // its own object), one per manager field that holds that type; a type two fields hold (the tower's money and exp
        // lists) gets one script per field, named (UIName) after it.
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
