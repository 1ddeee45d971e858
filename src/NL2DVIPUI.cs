/*
 * Drives a VIP and recharge screen. Start finds UI widgets by path under the root UI object and
 * stores them in per-slot arrays. Fresh fills those widgets from the inspector tables ChargeInfo
 * and VInfo and from the player data arrays held by the UI manager. Tapping a recharge slot starts
 * a coroutine that asks the server for a fee order; on success it passes money, order key and
 * description to a payment call chosen by core.LoginMode. DoCallFee then raises OnFee, and Update
 * polls the payment status each frame; a status of 0 re-reads player data until gold rises, then
 * refreshes the display.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable()]
public class NL2DVIPUI : MonoBehaviour
{

	/// <summary>
	/// Name passed to FindUIObject to locate the root UI object when UIObject is not assigned in
	/// the inspector.
	/// </summary>
	public string UIObjectName = "VIP UI";

	/// <summary>
	/// Resolved in SetObject from the "Data Logic Root" object when left unassigned; every lookup,
	/// data read and widget write in this class goes through it.
	/// </summary>
	public ZALLARELBaseUIManager UIManager;
	public GameObject UIObject;
    [NonSerialized()] public GameObject PanelObject;
    [NonSerialized()] public UIPanel Panel;
	public string PanelName;

    #region Charge
    /// <summary>
    /// Set by DoCallFee when a payment is started and cleared by CheckFeeSuccess once the status is
    /// anything other than 2; while true, Update polls the status every frame.
    /// </summary>
    [NonSerialized()] public bool OnFee;


	/// <summary>
	/// Sizes every Charge* widget array; FreshCharge hides slots past ChargeInfo.Length.
	/// </summary>
	public int ChargeObjNum = 8;
	
	/// <summary>
	/// Per-slot recharge settings, indexed like the slot widgets and like the counts FreshCharge
	/// reads from player data; OnCharge takes the RMB amount from here.
	/// </summary>
	public ChargeShowInfo[] ChargeInfo;
	
	[NonSerialized()] public GameObject[] ChargeObject;
	[NonSerialized()] public UITexture[] ChargeTexture;
	[NonSerialized()] public UILabel[] ChargeGold;
	[NonSerialized()] public UILabel[] ChargeRMB;
	[NonSerialized()] public GameObject[] ChargeOnce;
	[NonSerialized()] public GameObject[] ChargeHot;
	[NonSerialized()] public ZALLARELButtonUI[] ChargeButton;
	

    [NonSerialized()] public UITexture ChargeNowNumPic;
    [NonSerialized()] public UITexture ChargeNextNumPic;
    [NonSerialized()] public UILabel ChargeNextLabel;

    [NonSerialized()] public UIToggle ChargeUIToggle;
    [NonSerialized()] public UILabel ChargeMonthLeftLabel;
    #endregion

    #region VIP
    /// <summary>
    /// Widget counts per VIP page; each VInfo entry needs at least GiftObjNum gift pictures and
    /// texts and InfoObjNum info strings, because FreshVIP indexes them up to these counts.
    /// </summary>
    public int GiftObjNum = 4;
    public int InfoObjNum = 6;
    public int NowVIPNumObjNum = 4;
    
    /// <summary>
    /// One entry per VIP page; SetVIPObject uses its length as MaxPageNum.
    /// </summary>
    public VIPShowInfo[] VInfo = new VIPShowInfo[16];


    
	
	/// <summary>
	/// Indexed by page in FreshVIP and by player data element 7 (and that plus one) in both Fresh
	/// methods, so it must be long enough for those indices.
	/// </summary>
	public Texture2D[] ShowNumPic;
	[NonSerialized()] public UILabel[] VIPInfoLabel;
	[NonSerialized()] public UITexture[] VIPGiftTex;
	[NonSerialized()] public UILabel[] VIPGiftLabel;
    [NonSerialized()] public UISlider VIPSlider;

    [NonSerialized()] public UILabel VIPNextLabel;

    [NonSerialized()] public UILabel VIPValueLabel;

    [NonSerialized()] public UILabel VIPPageValueLabel;

    [NonSerialized()] public UITexture[] VIPNowNumPic;
    [NonSerialized()] public UITexture VIPNextNumPic;
    [NonSerialized()] public UITexture VIPNowShowPic;

    [NonSerialized()] public ZALLARELButtonUI PageUpButton;
    [NonSerialized()] public ZALLARELButtonUI PageDownButton;
    [NonSerialized()] public UILabel PageLabel;

    [NonSerialized()] public UIToggle VIPUIToggle;

    /// <summary>
    /// One-based; FreshVIP reads VInfo, ShowNumPic and VIPInfoArr at NowPageNum - 1, and
    /// PageUp/PageDown keep it within 1..MaxPageNum.
    /// </summary>
    [NonSerialized()] public int NowPageNum = 1;
    [NonSerialized()] public int MaxPageNum = 1;




    #endregion


    public virtual void ShowUI(bool active)
    {
        UIObject.SetActive(active);
    }
    // Use this for initialization
	public virtual void Start () 
	{
		// Only binds widgets; nothing is filled until Fresh, FreshVIP or FreshCharge runs.
		SetObject();
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
        // Returns at once unless a payment is pending.
        CheckFeeSuccess();
	}


    void SetObject()
    {
        if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null) UIObject = UIManager.FindUIObject(UIObject, UIObjectName);
        // The root object is activated before its children are looked up and before InitSceneUI
        // runs on it.
        ShowUI(true);

        string RootPath = "VIP UI Panel/";
        if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, RootPath);

        // Both setup methods fill fields that FreshVIP and FreshCharge index, so they must finish
        // before any refresh.
        SetVIPObject();
        SetChargeObject();
		
		UIManager.InitSceneUI(UIObject);
	}

    public virtual void Fresh()
    {
        FreshVIP();
        FreshCharge();
    }
    #region All Charge
	void SetChargeObject()
	{
        string RootPath = "VIP UI Panel/";
        // Slot n (from 1) lives at ScrollPath + "Recharge 0n/", so slot 3 is ".../Recharge
        // UI/Recharge 03/".
        string ScrollPath = RootPath + "Control/Recharge/Normal 01/Recharge Content/Back/Recharge UI/";

        ChargeUIToggle = ((UIToggle)UIManager.FindUIComponent(UIObject, RootPath + "Control/Do Btn 02", typeof(UIToggle).Name));

        ChargeNowNumPic = ((UITexture)UIManager.FindUIComponent(UIObject, ScrollPath + "Recharge NowShow", typeof(UITexture).Name));
        ChargeNextNumPic = ((UITexture)UIManager.FindUIComponent(UIObject, ScrollPath + "Recharge Next 01", typeof(UITexture).Name));
        ChargeNextLabel = ((UILabel)UIManager.FindUIComponent(UIObject, ScrollPath + "Recharge Next Label", typeof(UILabel).Name));
        ChargeMonthLeftLabel = ((UILabel)UIManager.FindUIComponent(UIObject, ScrollPath + "Day Label", typeof(UILabel).Name));

        ChargeObject = new GameObject[ChargeObjNum];
        ChargeTexture = new UITexture[ChargeObjNum];
        ChargeGold = new UILabel[ChargeObjNum];
        ChargeRMB = new UILabel[ChargeObjNum];
        ChargeOnce = new GameObject[ChargeObjNum];
        ChargeHot = new GameObject[ChargeObjNum];
        ChargeButton = new ZALLARELButtonUI[ChargeObjNum];
        
        // The counter is one-based to match the names in the hierarchy; arrays are filled at i -
        // 1.
        for (int i = 1; i <= ChargeObjNum; i++)
        {

            string ThisPath = ScrollPath + "Recharge 0" + i + "/";
            ChargeObject[i - 1] = UIManager.FindUIObject(UIObject, ThisPath);

            string ThisGiftPath = ThisPath + "Recharge Gift 01/";
            ChargeTexture[i - 1] = ((UITexture)UIManager.FindUIComponent(UIObject, ThisGiftPath + "Recharge Back", typeof(UITexture).Name));
            ChargeGold[i - 1] = ((UILabel)UIManager.FindUIComponent(UIObject, ThisGiftPath + "Gold Label", typeof(UILabel).Name));
            ChargeRMB[i - 1] = ((UILabel)UIManager.FindUIComponent(UIObject, ThisGiftPath + "Recharge Label", typeof(UILabel).Name));
            // These two markers are toggled by FreshCharge from ChargeInfo.Hot and from the
            // MoreGold condition.
            ChargeHot[i - 1] = UIManager.FindUIObject(UIObject, ThisGiftPath + "Recharge Back 01");
            ChargeOnce[i - 1] = UIManager.FindUIObject(UIObject, ThisGiftPath + "Recharge Back 02");

            UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Now 0" + i, typeof(UITexture).Name);

            // Each slot's button goes to OnCharge, which works out the slot from the button's
            // name.
            ChargeButton[i - 1] = new ZALLARELButtonUI(UIManager, null, ThisPath);
            ChargeButton[i - 1].InitButton(OnCharge);

        }
        
    }

    public virtual void ShowChargeUI(bool show)
    {
        // VIPUIToggle is the matching toggle for the VIP tab.
        ChargeUIToggle.value = show;
    }

    public virtual void OnCharge(GameObject button)
    {
        UnityEngine.MonoBehaviour.print(button.gameObject.name);
        string tempname = button.gameObject.name;
        // Takes the name after its first nine characters: "Recharge 03" gives "03", order id 3,
        // index 2; a name without digits there makes int.Parse throw.
        int orderid = int.Parse(tempname.Substring(9));
        int index = orderid - 1;
        int rmb = ChargeInfo[index].RMB;


        string des = string.Empty;
        // Slot 0 gets a fixed month-card description; other slots get one built from their RMB
        // amount.
        if (index == 0) des = "囧游记30元月卡";
        else des = "囧游记" + rmb + "元充值";
        
        // The zero-based index, not the number from the name, is sent as the order id.
        StartCoroutine(DoAddFeeOrder(index, rmb, des));
    }

    public virtual void CheckFeeSuccess()
    {
        if (!OnFee) return;
        // Stays -1 for a login mode not listed below, so OnFee is cleared without a refresh.
        int i = -1;



        AndroidJavaClass jcls_UnityPlayer = null;
        AndroidJavaObject jobj_AndroidActivity = null;
        // These Android modes call CheckFeeStat on the current Unity activity through JNI; DownJoy
        // uses its plugin and TEST01 reports 0 directly.
        if (core.LoginMode == GameLoginMode.LOGIN_GALROLIX)
        {
            jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jobj_AndroidActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            i = jobj_AndroidActivity.Call<int>("CheckFeeStat");
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_AYX)
        {
            jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jobj_AndroidActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            i = jobj_AndroidActivity.Call<int>("CheckFeeStat");
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_DOWNJOY)
            i = DownJoyPlugin.GetInstance(-1).CheckFeeStat();
        else if (core.LoginMode == GameLoginMode.LOGIN_TX)
        {
            jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jobj_AndroidActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            i = jobj_AndroidActivity.Call<int>("CheckFeeStat");
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_MI)
        {
            jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jobj_AndroidActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            i = jobj_AndroidActivity.Call<int>("CheckFeeStat");
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_TEST01)
            i = 0;
        
        // 2 keeps OnFee set so the check repeats next frame; any other value ends polling and only
        // 0 starts the data refresh.
        if (i == 2) return;
        OnFee = false;
        if (i == 0) StartCoroutine(DoGetTypeData());
    }

    public virtual IEnumerator DoGetTypeData()
    {
        // Gold at player data element 17 is captured first so a completed top-up shows up as an
        // increase.
        int OldGold = (int)UIManager.PlayerNet.PersonDataArr[17];
        // Up to ten polls, the first after 1 second and the rest 5 seconds apart: about 46 seconds
        // of waiting plus request time before it stops without a message.
        for (int i = 0; i < 10; i++)
        {
            if (i == 0) yield return new WaitForSeconds(1f);
            else yield return new WaitForSeconds(5f);

            yield return StartCoroutine(UIManager.PlayerNet.DoGetTypeData(0, 0));

            if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
            {
                int NewGold = (int)UIManager.PlayerNet.PersonDataArr[17];
                if (NewGold > OldGold)
                {
                    UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
                    FreshCharge();

                    MonoBehaviour.print("刷新状态");
                    yield break;
                }
            }
            else
            {
                // A failed request ends polling at once without retrying.
                yield break;
            }
        }
    }


    public virtual IEnumerator DoAddFeeOrder(int orderid, int money, string des)
    {
        yield return StartCoroutine(UIManager.PlayerNet.DoAddFeeOrder(orderid, money));

        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            UnityScript.Lang.Array orderArr = UIManager.PlayerNet.FeeOrderDataArr;
            bool check = false;
            if (orderArr != null)
            {
                // Element 0 is a result code where 0 means the order was created; element 1 is the
                // key passed to the payment call.
                int orderrd = (int)orderArr[0];
                string orderkey = (string)orderArr[1];
                if (orderrd == 0)
                {
                    check = true;
                    string moneystr = "" + money;
                    DoCallFee(moneystr, orderkey, des);
                    yield break;
                }

            }
            if (!check)
            {
                // The same message is shown for a non-zero code, a null array, or a failed
                // request.
                UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS);
            }
        }
        else
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS);
        }
    }

    public virtual void DoCallFee(string money, string key, string des)
    {
        string useCode = string.Empty;

        // Set before the platform call, so polling starts even in the TEST01 and fallback branches
        // that only show a message; TEST01's status 0 then runs DoGetTypeData, while unlisted
        // modes clear the flag on the next frame.
        OnFee = true;





        object[] param = null;
        string[] param2 = new string[] { money, key, des };


        string playerInfo = GetPlayerInfo();


        AndroidJavaClass jcls_UnityPlayer = null;
        AndroidJavaObject jobj_AndroidActivity = null;
        if (core.LoginMode == GameLoginMode.LOGIN_GALROLIX)
        {
            string serverid = string.Empty;
            // Padded to three digits: 7 gives "007", 42 gives "042", 123 and above stay as they
            // are.
            if (core.ServerID < 10) serverid = "00" + (core.ServerID);
            else if (core.ServerID < 100) serverid = "0" + core.ServerID;
            else serverid = "" + core.ServerID;

            param = new string[] { money, key, des, serverid };
            jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jobj_AndroidActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            useCode = jobj_AndroidActivity.Call<string>("Pay", param);
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_AYX)
        {
            param = new string[] { money, key, des };
            jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jobj_AndroidActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            useCode = jobj_AndroidActivity.Call<string>("Pay", param);
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_DOWNJOY)
        {
            // DownJoy gets money, key and description as a string array through its plugin instead
            // of the activity.
            useCode = DownJoyPlugin.GetInstance(-1).Pay(param2);
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_TX)
        {
            param = new string[] { money, key, des };
            jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jobj_AndroidActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            useCode = jobj_AndroidActivity.Call<string>("Pay", param);
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_MI)
        {
            // In MI mode the third argument is the player info string rather than the item
            // description.
            des = GetPlayerInfo();
            param = new string[] { money, key, des };
            jcls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jobj_AndroidActivity = jcls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            useCode = jobj_AndroidActivity.Call<string>("Pay", param);
        }
        else if (core.LoginMode == GameLoginMode.LOGIN_TEST01)
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS);
        }
        else
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_POSITIONSELECT_ERROR_CHANGEPOS);
        }

        // Redraws the slots right after the payment call, before any status is known.
        FreshCharge();
    }

    /// <summary>
    /// Builds a bracketed list of seven double-quoted fields: server name, username, player data
    /// elements 24, 4, 10 and 7, and the literal "none", e.g.
    /// ["s1","u","nick","12","3","4567","none"].
    /// </summary>
    public virtual string GetPlayerInfo()
    {
        UnityScript.Lang.Array arr = UIManager.PlayerNet.PersonDataArr;
        

        string serverName = core.ServerName;
        string username = core.Username;

        string nickname = (string)arr[24];
        int level = (int)arr[4];
        int vip = (int)arr[10];
        int id = (int)arr[7];
        string balance = "none"; //宝石数量

        string dQuotes = "\"";
        return "[" + dQuotes + serverName + dQuotes + "," + dQuotes + username + dQuotes + "," + dQuotes + nickname + dQuotes + "," + dQuotes + level + dQuotes + "," + dQuotes + vip + dQuotes + "," + dQuotes + id + dQuotes + "," + dQuotes + balance + dQuotes + "]";
    }

    public virtual void FreshCharge()
    {
        int PageCount = ChargeInfo.Length;

        
        
        // Player data element 23 is an array whose element 5 holds a count per slot, read at each
        // visible slot index and at 0 for the month-card label.
        UnityScript.Lang.Array tmep2 = (UnityScript.Lang.Array)UIManager.PlayerNet.PersonDataArr[23];
        UnityScript.Lang.Array receiveArr = (UnityScript.Lang.Array)tmep2[5];
        
        for (int i = 0; i < ChargeObjNum; i++)
        {
            // Slots past the configured ChargeInfo entries are hidden and skipped, so the counts
            // are read only for configured slots.
            if (i >= PageCount)
            {
                ChargeObject[i].SetActive(false);
                continue;
            }
            ChargeObject[i].SetActive(true);
            int ChargeReceive = (int)receiveArr[i];
            // Slot 0's button is hidden once its count exceeds 3; other slots always keep theirs.
            if (i == 0 && ChargeReceive > 3) ChargeButton[i].SetActive(false);
            else ChargeButton[i].SetActive(true);

            UIManager.SetCompValue(null, ChargeInfo[i].Pic, typeof(Texture2D).Name, ChargeTexture[i], typeof(UITexture).Name, true, true);
            int ShowGold = ChargeInfo[i].Gold;
            // A count of 0 adds MoreGold: Gold 300 with MoreGold 60 shows 360 and turns the once
            // marker on; with a count of 1 it shows 300 and the marker is off.
            if (ChargeReceive == 0) ShowGold += ChargeInfo[i].MoreGold;
            UIManager.SetCompValue(string.Empty, "" + ShowGold, true, ChargeGold[i], typeof(UILabel).Name, true);
            UIManager.SetCompValue(string.Empty, "" + ChargeInfo[i].RMB, true, ChargeRMB[i], typeof(UILabel).Name, true);
            ChargeHot[i].SetActive(ChargeInfo[i].Hot);
            ChargeOnce[i].SetActive(ChargeInfo[i].MoreGold > 0 && ChargeReceive == 0);
        }

        int NextNumObjIndex = (int)UIManager.PlayerNet.PersonDataArr[7];
        // The next threshold is read one past the index from player data element 7, so VIPInfoArr
        // and ShowNumPic need that index + 1 to exist.
        int NextG = UIManager.PlayerPackData.VIPInfoManager.VIPInfoArr[NextNumObjIndex + 1].Gold;
        int NowG = (int)UIManager.PlayerNet.PersonDataArr[17];
        // Keeps the remainder at zero or above: threshold 1000 with 650 gold leaves 350, while
        // 1200 gold lifts the threshold to 1200 and leaves 0.
        if (NextG < NowG) NextG = NowG;
        int LeftG = NextG - NowG;

        UIManager.SetCompValue(null, ShowNumPic[NextNumObjIndex], typeof(Texture2D).Name, ChargeNowNumPic, typeof(UITexture).Name, true, true);
        UIManager.SetCompValue(null, ShowNumPic[NextNumObjIndex + 1], typeof(Texture2D).Name, ChargeNextNumPic, typeof(UITexture).Name, true, true);

        UIManager.SetCompValue(string.Empty, "" + LeftG, true, ChargeNextLabel, typeof(UILabel).Name, true);



        // The label shows slot 0's count unchanged.
        int ReceiveMonthCard = (int)receiveArr[0];
        UIManager.SetCompValue(null, "" + ReceiveMonthCard, true, ChargeMonthLeftLabel, typeof(UILabel).Name, true);
        
    }
    #endregion




    #region All VIP
    void SetVIPObject()
    {
        string RootPath = "VIP UI Panel/";

        string ScrollPath = RootPath + "Control/VIP/Normal 01/Vip Content/Back/Vip UI/";

        int i = 0;
        VIPUIToggle = ((UIToggle)UIManager.FindUIComponent(UIObject, RootPath + "Control/Do Btn 01", typeof(UIToggle).Name));
        VIPGiftTex = new UITexture[GiftObjNum];
        VIPGiftLabel = new UILabel[GiftObjNum];
        for (i = 1; i <= GiftObjNum; i++)
        {

            // Gift n (from 1) is found at ".../Vip Gift 0n/" with one label and one texture.
            VIPGiftLabel[i - 1] = ((UILabel)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Gift 0" + i + "/Vip Label 01", typeof(UILabel).Name));
            VIPGiftTex[i - 1] = ((UITexture)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Gift 0" + i + "/Vip Back", typeof(UITexture).Name));
        }
        VIPNowNumPic = new UITexture[NowVIPNumObjNum];
        for (i = 1; i <= NowVIPNumObjNum; i++)
        {
            VIPNowNumPic[i - 1] = ((UITexture)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Now 0" + i, typeof(UITexture).Name));
        }
        VIPNextNumPic = ((UITexture)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Next 01", typeof(UITexture).Name));
        
        VIPPageValueLabel = ((UILabel)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Page Label", typeof(UILabel).Name));

        VIPInfoLabel = new UILabel[InfoObjNum];
        for (i = 1; i <= InfoObjNum; i++)
        {
            VIPInfoLabel[i - 1] = ((UILabel)UIManager.FindUIComponent(UIObject, ScrollPath + "Content/Vip Back 0" + i + "/Vip Label", typeof(UILabel).Name));
        }
        VIPNowShowPic = ((UITexture)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip NowShow", typeof(UITexture).Name));
        VIPValueLabel = ((UILabel)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Value Label", typeof(UILabel).Name));
        VIPNextLabel = ((UILabel)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Next Label", typeof(UILabel).Name));

        VIPSlider = ((UISlider)UIManager.FindUIComponent(UIObject, ScrollPath + "Vip Slider", typeof(UISlider).Name));

        string UpDownPath = RootPath + "Control/VIP/Normal 01/Vip Content/Back/";

        if (PageUpButton == null) PageUpButton = new ZALLARELButtonUI(UIManager, null, UpDownPath + "Up Btn");
        if (PageDownButton == null) PageDownButton = new ZALLARELButtonUI(UIManager, null, UpDownPath + "Down Btn");
        // Unlike the other lookups this one passes null instead of UIObject as the search root.
        if (PageLabel == null) PageLabel = ((UILabel)UIManager.FindUIComponent(null, UpDownPath + "Page Label", typeof(UILabel).Name));

        if (PageUpButton != null) PageUpButton.InitButton(PageUp);
        if (PageDownButton != null) PageDownButton.InitButton(PageDown);

        // One page per VInfo entry; paging restarts at page 1 whenever widgets are bound.
        MaxPageNum = VInfo.Length;
        NowPageNum = 1;
    }

    public virtual void FreshVIP()
    {
        UIManager.SetCompValue(string.Empty, NowPageNum + " / " + MaxPageNum, true, PageLabel, typeof(UILabel).Name, true);

        int i = 0;
        for (i = 0; i < GiftObjNum; i++)
        {
            UIManager.SetCompValue(null, VInfo[NowPageNum - 1].GiftPic[i], typeof(Texture2D).Name, VIPGiftTex[i], typeof(UITexture).Name, true, true);
            UIManager.SetCompValue(string.Empty, VInfo[NowPageNum - 1].GiftInfo[i], true, VIPGiftLabel[i], typeof(UILabel).Name, true);
        }
        for (i = 0; i < InfoObjNum; i++)
        {
            UIManager.SetCompValue(string.Empty, VInfo[NowPageNum - 1].Info[i], true, VIPInfoLabel[i], typeof(UILabel).Name, true);
        }
        for (i = 0; i < NowVIPNumObjNum; i++)
        {
            // All current-level textures get the same picture, the one for the page shown.
            UIManager.SetCompValue(null, ShowNumPic[NowPageNum - 1], typeof(Texture2D).Name, VIPNowNumPic[i], typeof(UITexture).Name, true, true);
        }
        // Threshold for the page shown, not for the player's own level.
        int LimitG = UIManager.PlayerPackData.VIPInfoManager.VIPInfoArr[NowPageNum - 1].Gold;
        UIManager.SetCompValue(string.Empty, "" + LimitG, true, VIPPageValueLabel, typeof(UILabel).Name, true);
        // Same next-level calculation and clamp as FreshCharge; with 650 gold and threshold 1000,
        // VIPValueLabel shows "650/1000" and VIPNextLabel 350.
        int NextNumObjIndex = (int)UIManager.PlayerNet.PersonDataArr[7];
        int NextG = UIManager.PlayerPackData.VIPInfoManager.VIPInfoArr[NextNumObjIndex + 1].Gold;
        int NowG = (int)UIManager.PlayerNet.PersonDataArr[17];
		if(NextG < NowG) NextG = NowG;
        int LeftG = NextG - NowG;


		UIManager.SetCompValue(null, ShowNumPic[NextNumObjIndex], typeof(Texture2D).Name, VIPNowShowPic, typeof(UITexture).Name, true,true);
		UIManager.SetCompValue(null, ShowNumPic[NextNumObjIndex + 1], typeof(Texture2D).Name, VIPNextNumPic, typeof(UITexture).Name, true,true);
		
		UIManager.SetCompValue(string.Empty, NowG + "/" + NextG + "", true, VIPValueLabel, typeof(UILabel).Name, true);
		UIManager.SetCompValue(string.Empty, "" + LeftG, true, VIPNextLabel, typeof(UILabel).Name, true);
		
		
		// 650/1000 gives a fill of 0.65; the clamp keeps the ratio at most 1 whenever the
		// threshold is positive.
		float rate = 1.0f * NowG / NextG;
        UIManager.SetCompValue(-1, rate, true, VIPSlider, typeof(UISlider).Name, true);

    }







    public virtual void PageUp(GameObject button)
    {
        // At page 1 nothing changes and no redraw happens.
        if (NowPageNum > 1)
        {
            NowPageNum--;
            FreshVIP();
        }
    }

    public virtual void PageDown(GameObject button)
    {
        // At the last page the request is ignored.
        if (NowPageNum < MaxPageNum)
        {
            NowPageNum++;
            FreshVIP();
        }
    }
    #endregion
}
