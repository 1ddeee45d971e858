/*
 * Drives a server-selection screen. GetServerList first fetches the server clock through
 * GetServerTime and hands it to core, then downloads the server list as JSON, converts it with
 * ProcessJsonToArray into nested Array rows of [ID, name, URL, state, open time], waits for the
 * notice text from GetAllInfo, and finally calls Fresh. ListStat records progress and failure, and
 * ShowUI refuses to open the window until it reaches 3. Fresh is the redraw routine: it pages the
 * opened servers into ShowServer, fills up to two NowServer slots from PlayerServerData, and puts
 * the server picked by PreSetNum into TopServer and loadUI. The paging buttons and ChooseServer
 * only change NowPageNum, PreSetNum or PreDataNum and then call Fresh again.
 */
using UnityEngine;
using System;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using Array = UnityScript.Lang.Array;
[Serializable]
public class ServerUI : MonoBehaviour {
    public  bool UseUIForceInit;
	public load loadUI;
    public  string WWWURL = "http://203.0.113.10/list/list.php";
    /// <summary>
    /// Progress of GetServerList: 0 while the list request is pending, 1 once it returns, 2 after
    /// parsing, 3 when ListServerData is filled; -2 network error, -3 unparseable JSON, -4 reply
    /// not an array, -5 no converted data, -6 server time failed, and -1 before the first run.
    /// </summary>
    public  int ListStat = -1;
    /// <summary>
    /// Rows of the server list, each an Array of [ID int, name string, URL string, state int, open
    /// time string]; Fresh pages only the last GetPreListMaxNum() rows.
    /// </summary>
    public  Array ListServerData;
    /// <summary>
    /// The player's own servers in the same row layout; only the first two entries are shown, and
    /// Fresh replaces null with an empty Array.
    /// </summary>
    public  Array PlayerServerData;

    public  string InfoURL = "http://203.0.113.10/list/info.php";
    public  string InfoStr = String.Empty;
    public  GameObject InfoObject;
    public  UILabel InfoLabel;
    public  GameObject InfoCloseButtonObject;
    public  ZALLARELButtonUI InfoCloseButton;

    [NonSerialized] public  bool ServerDebug = false;
    public  GameObject PanelObject;
    public  GameObject WindowObject;
    public  ServerShowUI[] NowServer;
    public  ServerShowUI[] ShowServer;
    public  ServerShowUI TopServer;
    public  GameObject UpButtonObject;
    public  GameObject DownButtonObject;
    public  ZALLARELButtonUI UpButton;
    public  ZALLARELButtonUI DownButton;
    public  GameObject CloseButtonObject;
    public  ZALLARELButtonUI CloseButton;
    public  UILabel PageLabel;
    public  int NowPageNum = 1;
    public  int MaxPageNum = 1;
    /// <summary>
    /// Rows per page; ShowServer needs at least this many slots because Fresh indexes it by the
    /// row's offset within the page.
    /// </summary>
    public  int ServerNum = 10;
    public  Array ServerInfoArr;
    /// <summary>
    /// Chosen server as a 1-based position counted from the end of ListServerData (1 = last row);
    /// Fresh converts it back with listNum - PreSetNum, and any value below 1 makes Fresh pick a
    /// default.
    /// </summary>
    public  int PreSetNum;
    /// <summary>
    /// ID of the chosen server, or -1 until Fresh or ChooseServer sets it.
    /// </summary>
    [NonSerialized] public  int PreDataNum = -1;

    public  String DateTimeUrl = "http://203.0.113.10/center/main/main.php";
    public  String ServerTime = string.Empty;

    public virtual IEnumerator GetAllInfo()
    {
        WWW www = new WWW(InfoURL);
        yield return www;
        // On a failed request InfoStr keeps its previous text, yet the panel is still opened.
        if (string.IsNullOrEmpty(www.error)) InfoStr = www.text;
        InfoObject.SetActive(true);
        InfoLabel.text = InfoStr;
    }

    public virtual IEnumerator GetServerTime()
    {
        WWW www = new WWW(DateTimeUrl);
        yield return www;
        // A network error leaves ServerTime empty; only a parse failure, a non-array reply or a
        // non-string first element yields "-1", the value GetServerList checks for.
        ServerTime = string.Empty;

        Array vData = null;
        if (string.IsNullOrEmpty(www.error))
        {
            JsonData json = null;
            try
            {
                json = JsonMapper.ToObject(www.text);
            }
            catch (Exception)
            {
                ServerTime = "-1";
                yield break;
            }

            if (json.IsArray)
            {
                vData = ProcessJsonToArray(json);
            }
            else
            {
                ServerTime = "-1";
                yield break;
            }
        }

        if (vData != null && vData.length >= 1)
        {
            try
            {
                ServerTime = (string)vData[0];
            }
            catch (Exception)
            {
                ServerTime = "-1";
            }

        }
    }
    public virtual IEnumerator GetServerList()
    {
        // Waits for the time request to finish so ServerTime is settled before it is tested and
        // passed to core.SetInitTime.
        yield return StartCoroutine(GetServerTime());
        if (ServerTime == "-1")
        {
            ListStat = -6;
            yield break;
        }
        core.SetInitTime(ServerTime);

        //清空ServerName
        TopServer.ServerName.text = string.Empty;

        ListStat = 0;
        WWW www = new WWW(WWWURL);
        yield return www;
        ListStat = 1;

        Array vData = null;
        if (string.IsNullOrEmpty(www.error))
        {
            JsonData json = null;

            try
            {
                json = JsonMapper.ToObject(www.text);
            }
            catch (Exception)
            {
                ListStat = -3;
                yield break;
            }

            if (json.IsArray)
                vData = ProcessJsonToArray(json);
            else
            {
                ListStat = -4;
                yield break;
            }
        }
        else { ListStat = -2; yield break; }

        if (vData == null)
        {
            ListStat = -5;
            yield break;
        }

        ListStat = 2;
        // Waits for the notice text, which also opens the info panel, before the list is applied.
        yield return StartCoroutine(GetAllInfo());
        // The rows are expected at vData[0][1]; a reply of another shape makes these casts throw,
        // which ends the coroutine before ListStat reaches 3.
        Array lRoot = (Array)vData[0];

        ListServerData = (Array)lRoot[1];

        ListStat = 3;

        Fresh();
        yield break;
    }

    public virtual void Start()
    {
        // Each button is built through ZALLARELButtonUI.New from its root object and gets its
        // click handler only if a button came back; all list slots route to ChooseServer, which
        // tells them apart by ButtonRootObject, while the top slot opens the list window.
        UpButton = ZALLARELButtonUI.New(UpButton, null, UpButtonObject, string.Empty, UseUIForceInit);
        if (UpButton != null) UpButton.InitButton(PageUp, UseUIForceInit);
        DownButton = ZALLARELButtonUI.New(DownButton, null, DownButtonObject, string.Empty, UseUIForceInit);
        if (DownButton != null) DownButton.InitButton(PageDown, UseUIForceInit);
        CloseButton = ZALLARELButtonUI.New(CloseButton, null, CloseButtonObject, string.Empty, UseUIForceInit);
        if (CloseButton != null) CloseButton.InitButton(CloseUI, UseUIForceInit);
        InfoCloseButton = ZALLARELButtonUI.New(InfoCloseButton, null, InfoCloseButtonObject, string.Empty, UseUIForceInit);
        if (InfoCloseButton != null) InfoCloseButton.InitButton(CloseInfoUI, UseUIForceInit);

        int i = 0;
        int w = ShowServer.Length;

        for (i = 0; i < w; i++)
		{
            ShowServer[i].EnterButton = ZALLARELButtonUI.New(ShowServer[i].EnterButton, null, ShowServer[i].ButtonRootObject, string.Empty, UseUIForceInit);
            if (ShowServer[i].EnterButton != null) ShowServer[i].EnterButton.InitButton(ChooseServer);
        }

        w = NowServer.Length;
        for (i = 0; i < w; i++)
        {
            NowServer[i].EnterButton = ZALLARELButtonUI.New(NowServer[i].EnterButton, null, NowServer[i].ButtonRootObject, string.Empty, UseUIForceInit);
            if (NowServer[i].EnterButton != null) NowServer[i].EnterButton.InitButton(ChooseServer);
        }

        TopServer.EnterButton = ZALLARELButtonUI.New(TopServer.EnterButton, null, TopServer.ButtonRootObject, string.Empty, UseUIForceInit);
        if (TopServer.EnterButton != null) TopServer.EnterButton.InitButton(ShowServerUI);

        TopServer.ServerName.text = string.Empty;
    }
    public virtual void Update()
    {
    }
    public virtual string SaveServer()
    {
        // Reads topServerInfoArr[0] without a null check, so Fresh must have filled TopServer
        // first.
        Array topServerInfoArr = TopServer.ServerInfoArr;
        Array nowServer1InfoArr = NowServer[0].ServerInfoArr;
        Array nowServer2InfoArr = NowServer[1].ServerInfoArr;

        int topServerID = (int)topServerInfoArr[0];
        int nowServer1ID = nowServer1InfoArr != null ? (int)nowServer1InfoArr[0] : -1;
        int nowServer2ID = nowServer2InfoArr != null ? (int)nowServer2InfoArr[0] : -1;

        // Stores the top server plus at most one other remembered server: the first NowServer slot
        // with a positive ID different from the top one, else the second, else null. For example,
        // top ID 5 with slots 5 and 3 stores {top, slot 2}.
        if (nowServer1ID > 0 && nowServer1ID != topServerID)
            core.ServerIDArr = new Array { topServerInfoArr, nowServer1InfoArr };
        else if (nowServer2ID > 0 && nowServer2ID != topServerID)
            core.ServerIDArr = new Array { topServerInfoArr, nowServer2InfoArr };
        else
            core.ServerIDArr = new Array { topServerInfoArr, null };

        PanelObject.SetActive(false);
        return TopServer.ServerURL;
    }

    public virtual int GetPreListMaxNum()
    {
        // Counts rows whose server is already open: an empty or unparseable open time counts as
        // open, as does a time not later than core's current server time; open times of empty,
        // past and future give 2.
        int num = ListServerData.length;
        int ret = 0;
        int i;
        DateTime now = core.GetServerNow();
        for (i = 0; i < num; i++)
        {
            Array tmpArr = (Array)ListServerData[i];
            int ID = (int)tmpArr[0];
            string name = (string)tmpArr[1];
            string url = (string)tmpArr[2];
            int state = (int)tmpArr[3];
            string opentime = (string)tmpArr[4];
            if (string.Empty == opentime)
            {
                ret++;
            }
            else
            {
                try
                {
                    DateTime tmpopentime = DateTime.Parse(opentime);
                    if (tmpopentime <= now)
                    {
                        ret++;
                        continue;
                    }
                }
                catch (Exception)
                {
                    ret++;
                    continue;
                }
                
            }

        }
        return ret;
    }

    public virtual void Fresh()
    {
        PanelObject.SetActive(true);

        int i;

        if (ListServerData == null) ListServerData = new Array();
        // Paging covers only the last preListNum rows: row i of the paged range maps to
        // ListServerData[i + preServerNum], skipping the first preServerNum rows.
        int preListNum = GetPreListMaxNum();
        int serverNum = ListServerData.length;
        int preServerNum = serverNum - preListNum;

        // Ceiling division: 23 opened rows with ServerNum 10 give 2 full pages plus td 1, so 3
        // pages; zero opened rows still yield one page below.
        int td = preListNum % ServerNum;
        td = td == 0 ? 0 : 1;

        int maxPage = preListNum / ServerNum + td;

        if (maxPage <= 0) maxPage = 1;
        if (NowPageNum > maxPage) NowPageNum = maxPage;
        if (NowPageNum < 1) NowPageNum = 1;

        // On page 3 of that example start is 20 and end is 30, so slots 0 to 2 show rows 20 to 22
        // of the opened range and slots 3 to 9 are hidden.
        int start = (NowPageNum - 1) * ServerNum;
        int end = start + ServerNum;
        MaxPageNum = maxPage;
        for (i = start; i < end; i++)
        {
            int k = i - start;
            if (i >= preListNum)
            {
                ShowServer[k].RootObject.SetActive(false);
                continue;
            }

            ShowServer[k].RootObject.SetActive(true);
            Array ServerInfoArr = (Array)ListServerData[i + preServerNum];
            int ID = (int)ServerInfoArr[0];
            string name = (string)ServerInfoArr[1];
            string url = (string)ServerInfoArr[2];
            int state = (int)ServerInfoArr[3];
            string opentime = (string)ServerInfoArr[4];

            ShowServer[k].ServerName.text = string.Empty + ID + "区-" + name;
            ShowServer[k].StatObject[0].SetActive(0 == state);
            ShowServer[k].StatObject[1].SetActive(1 == state);
            ShowServer[k].ServerURL = url;
            ShowServer[k].ServerID = ID;
            // Position counted from the end of the full list, on the same scale as PreSetNum, so
            // the last row gets 1.
            ShowServer[k].ServerNum = serverNum - (i + preServerNum);
            ShowServer[k].ServerInfoArr = ServerInfoArr;
        }

        int presetnum = -1;
        int presettmpnum = -1;
        if (PlayerServerData == null) PlayerServerData = new Array();
        int playerDataNum = PlayerServerData.length;
        // At most two NowServer slots; a missing, null or malformed entry hides its slot instead
        // of aborting the redraw.
        for (i = 0; i < 2; i++)
        {
            if (i >= playerDataNum)
            {
                NowServer[i].RootObject.SetActive(false);
                continue;
            }

            try
            {
                Array ServerInfoArr = (Array)PlayerServerData[i];
                if (ServerInfoArr != null)
                {
                    int ID = (int)ServerInfoArr[0];
                    string name = (string)ServerInfoArr[1];
                    string url = (string)ServerInfoArr[2];
                    int state = (int)ServerInfoArr[3];
                    string opentime = (string)ServerInfoArr[4];

                    // presetnum is the ID of the first valid player server; presettmpnum becomes
                    // its position from the end, taken from the last row that matches.
                    if (presetnum < 0) presetnum = ID;

                    int serverTmpNum = -1;
                    for (int j = 0; j < ListServerData.length; j++)
                    {
                        Array jInfoArr = (Array)ListServerData[j];
                        int tmpID = (int)jInfoArr[0];
                        if (tmpID == presetnum)
                        {
                            presettmpnum = ListServerData.length - j;
                        }
                        if (tmpID == ID)
                        {
                            // Stays -1 when the ID is not in the list; choosing such a slot then
                            // sets PreSetNum to -1, which the default rule below replaces.
                            serverTmpNum = ListServerData.length - j;
                        }
                    }
                    NowServer[i].RootObject.SetActive(true);
                    NowServer[i].ServerName.text = string.Empty + ID + "区-" + name;
                    NowServer[i].StatObject[0].SetActive(0 == state);
                    NowServer[i].StatObject[1].SetActive(1 == state);
                    NowServer[i].ServerURL = url;
                    NowServer[i].ServerInfoArr = ServerInfoArr;
                    NowServer[i].ServerID = ID;
                    NowServer[i].ServerNum = serverTmpNum;
                }
                else NowServer[i].RootObject.SetActive(false);
            }
            catch (Exception)
            {
                NowServer[i].RootObject.SetActive(false);
            }

        }


        // Defaults apply only while nothing is chosen: the player's first server if it is in the
        // list, otherwise preListNum, which maps to the first opened row.
        if (PreSetNum < 1)
        {
            if (presettmpnum > 0)
                PreSetNum = presettmpnum;
            else
                PreSetNum = preListNum;
        }

        if (PreDataNum < 0)
        {
            if (presetnum >= 0)
                PreDataNum = presetnum;
            else
                PreDataNum = preListNum;
        }
        int listNum = ListServerData.length;
        // Converts the position back to an index: with 30 rows, PreSetNum 1 gives index 29 and
        // PreSetNum 23 gives index 7; out-of-range results fall back to row 0.
        int temp = listNum - 1 - (PreSetNum - 1);
        if (temp >= listNum || temp < 0) temp = 0;
        Array topserverInfoArr = (Array)ListServerData[temp];
        int topserverid = (int)topserverInfoArr[0];
        string topserverName = (string)topserverInfoArr[1];
        string topserverurl = (string)topserverInfoArr[2];
        int topserverstate = (int)topserverInfoArr[3];
        string opentime1 = (string)topserverInfoArr[4];
        // The flag passed to loadUI is true when the server name contains the substring 测试.
        bool LitServer = topserverName.IndexOf("测试") >= 0;

        TopServer.ServerName.text = string.Empty + topserverid + "区-" + topserverName;
        TopServer.StatObject[0].SetActive(0 == topserverstate);
        TopServer.StatObject[1].SetActive(1 == topserverstate);
        TopServer.ServerURL = topserverurl;
        TopServer.ServerInfoArr = topserverInfoArr;
        TopServer.ServerID = topserverid;
        PageLabel.text = string.Empty + NowPageNum + " / " + MaxPageNum;

		// Every redraw, page changes included, pushes the top server's URL and ID to loadUI again.
		loadUI.SetUrl(topserverurl ,  topserverid , LitServer);

    }
    public virtual void ShowUI()
    {
        // Before the list is loaded the window stays closed.
        if (ListStat < 3) return;
        WindowObject.SetActive(true);
    }
    public virtual void ShowServerUI(GameObject button)
    {
        // Fresh still runs when ShowUI declined to open the window.
        ShowUI();
        Fresh();
    }
    public virtual void ChooseServer(GameObject button)
    {
        // Finds the clicked slot by comparing ButtonRootObject, copies its ID and list position
        // into the selection, and redraws so it becomes TopServer; a click matching no slot just
        // closes the window.
        int i = 0;
        int w = ShowServer.Length;

        for (i = 0; i < w; i++)
        {
            if (ShowServer[i].ButtonRootObject == button)
            {
                int dataId = (int)ShowServer[i].ServerInfoArr[0];
                PreDataNum = dataId;
                PreSetNum = ShowServer[i].ServerNum;
                Fresh();
                CloseUI(null);
                return;
            }
        }

        for (i = 0; i < 2; i++)
        {
            if (NowServer[i].ButtonRootObject == button)
            {
                int dataId = (int)NowServer[i].ServerInfoArr[0];
                PreDataNum = dataId;
                PreSetNum = NowServer[i].ServerNum;
                Fresh();
                CloseUI(null);
                return;
            }
        }

        CloseUI(null);
    }
    public virtual void CloseUI(GameObject button)
    {
        WindowObject.SetActive(false);
    }
    public virtual void CloseInfoUI(GameObject button)
    {
        InfoObject.SetActive(false);
    }
    public virtual void PageUp(GameObject button)
    {
        // Page changes stop at 1 and MaxPageNum here, and Fresh clamps again against the
        // recomputed page count.
        if (NowPageNum > 1)
        {
            NowPageNum--;
            Fresh();
        }
    }
    public virtual void PageDown(GameObject button)
    {
        if (NowPageNum < MaxPageNum)
        {
            NowPageNum++;
            Fresh();
        }
    }


    /// <summary>
    /// 解析JsonData的Array（全部数据都处理）
    /// </summary>
    /// <param name="jsonData">Json data.</param>
    /// <returns>解析后的对象或NULL。</returns>
    public static Array ProcessJsonToArray(JsonData jsonData)
    {
        if (!jsonData.IsArray) return null;

        Array arr = new Array();
        int i;
        int dataCount = jsonData.Count;
        for (i = 0; i < dataCount; i++)
        {
            // Nested arrays are converted recursively, doubles become float, and elements of other
            // JSON types such as booleans or objects leave their slot unset.
            JsonData data = jsonData[i] as JsonData;
            if (data == null) arr[i] = null;
            else if (data.IsArray) arr[i] = ProcessJsonToArray(data);
            else if (data.IsInt) arr[i] = int.Parse(data.ToString());
            else if (data.IsLong) arr[i] = int.Parse(data.ToString());
            else if (data.IsDouble) arr[i] = float.Parse(data.ToString());
            else if (data.IsString) arr[i] = data.ToString();
        }

        return arr;
    }

    public virtual void Main()
    {
    }
}
