/*
 * Base MonoBehaviour for the game's UI screens. It keeps the screen's root object, panel and
 * toggle, shows and hides that root, and keeps the shared top bar's back button and the guide in
 * step with it. CheckUI(bool) starts the CheckUI(bool, bool) coroutine. That coroutine finds the
 * panel and toggle the first time they are needed, then switches the root on or off, with a
 * delayed hide in toggle mode. On its first run it caches the screen's top-back marker, then
 * reports to UIManager, moves or releases the back button, and lets the guide inspect the screen.
 * InitUI counts each instance once into UIManager.InitNum. Most other members are overridable
 * hooks that do nothing or return a default value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using CompilerGenerated;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ZALLARELBaseUI : MonoBehaviour
{
    /// <summary>
    /// Manager the screen reports to. It can be set in the Inspector; if it is still null when
    /// InitUI runs, it is looked up by object name. CheckUI and FreshTopBack test it before every
    /// use, so a missing manager just skips those steps.
    /// </summary>
    public ZALLARELBaseUIManager UIManager;

    /// <summary>
    /// Root object that is switched on and off. Outside toggle mode, its activeSelf is what
    /// CheckShow reports as the shown state.
    /// </summary>
    public GameObject UIObject;

    /// <summary>
    /// Defaults to true in the constructor. When true, the first CheckUI run adds this screen to
    /// UIManager.CommonUIList, and each show asks an active guide to check the screen.
    /// </summary>
    public bool CommonUI;

    /// <summary>
    /// Excluded from Unity serialization, so it is filled at run time. CheckUI reads the UIPanel
    /// from it only while Panel is still null.
    /// </summary>
    [NonSerialized]
    public GameObject PanelObject;

    [NonSerialized]
    public UIPanel Panel;

    /// <summary>
    /// Looked up on UIObject only after Panel has been found, so a screen without a panel always
    /// takes the plain SetActive path. In toggle mode its value is the shown state.
    /// </summary>
    [NonSerialized]
    public UIToggle PanelToggle;

    /// <summary>
    /// Marker child found under UIObject on the first CheckUI run. Its local position becomes the
    /// back button's target for this screen.
    /// </summary>
    [NonSerialized]
    public GameObject TopBackObject;

    /// <summary>
    /// Prefix of the marker path. For example, "Bag" makes the lookup path "BagPosition/Top Back
    /// Position".
    /// </summary>
    public string PanelName;

    /// <summary>
    /// True while a delayed hide is waiting. Any show or non-toggle call clears it, which cancels
    /// the pending deactivate. Example: a hide at t=0 with ToggleTime 0.3 and a show at t=0.1 leave
    /// UIObject active at t=0.3.
    /// </summary>
    private bool ToFade;

    /// <summary>
    /// TopUI.TopFade captured on the last show. Hides pass this remembered value to the manager,
    /// because it is only refreshed when showing.
    /// </summary>
    private bool LastTopFade;

    /// <summary>
    /// Result of TopUI.SetBackPosition on the last show or FreshTopBack. It is reset to false when
    /// the screen hides.
    /// </summary>
    private bool SetLast;

    /// <summary>
    /// Back button position saved just before this screen moves it. It is replaced by
    /// TopUI.BackButtonPosition when SetBackPosition returns false.
    /// </summary>
    private Vector3 LastTopBackPosition;

    /// <summary>
    /// Three-state flag: 0 means the marker has not been looked up yet, 1 means it was found, -1
    /// means it is absent. Only the 0 state lets CheckUI run its one-time setup.
    /// </summary>
    private int SetTopBack;

    /// <summary>
    /// Local position of the found marker. It stays at Vector3.zero when the marker is absent or
    /// not yet looked up.
    /// </summary>
    private Vector3 SetTopBackPosition;

    [NonSerialized]
    public bool Inited;

    /// <summary>
    /// Guards InitUI so that StartUI and the InitNum increment happen once per instance.
    /// </summary>
    public bool Started;

    private bool SetSceneType;

    /// <summary>
    /// Runs before Unity applies serialized values, so a CommonUI value saved in the Inspector
    /// replaces this default.
    /// </summary>
    public ZALLARELBaseUI()
    {
        CommonUI = true;
    }

    public virtual void Refresh()
    {
    }

    /// <summary>
    /// The base has no state to report and returns 0. Screens override this to return their own
    /// value.
    /// </summary>
    public virtual int GetStat()
    {
        return 0;
    }

    /// <summary>
    /// Re-applies this screen's back button position from the cached marker data without showing or
    /// hiding anything. It uses the same guard as CheckUI: a TopUI with a BackButton must exist,
    /// and BaseClass must be GUIActive and not GUIInit.
    /// </summary>
    public virtual void FreshTopBack()
    {
        if ((bool)UIManager && (bool)UIManager.TopUI && UIManager.TopUI.BackButton != null && (bool)UIManager.BaseClass && UIManager.BaseClass.GUIActive && !UIManager.BaseClass.GUIInit)
        {
            LastTopBackPosition = UIManager.TopUI.BackButton.Button.gameObject.transform.localPosition;
            // Passes true when no marker exists. Called before the first CheckUI, SetTopBack is
            // still 0, so it passes false together with a zero position.
            SetLast = UIManager.TopUI.SetBackPosition(SetTopBack == -1, SetTopBackPosition);
            if (!SetLast)
            {
                // When the top bar reports the move as not applied, the remembered position falls
                // back to the top bar's own BackButtonPosition.
                LastTopBackPosition = UIManager.TopUI.BackButtonPosition;
            }
        }
    }

    /// <summary>
    /// The coroutine belongs to this component, so deactivating its GameObject also drops a pending
    /// delayed hide.
    /// </summary>
    public virtual void CheckUI(bool active)
    {
        StartCoroutine(CheckUI(active, true));
    }

    /// <summary>
    /// Only switches UIObject. Unlike CheckUI, it leaves the toggle, the manager, the back button
    /// and the guide untouched.
    /// </summary>
    public virtual void SetShowUI(bool active)
    {
        if ((bool)UIObject)
        {
            UIObject.SetActive(active);
        }
    }

    public virtual bool CheckShow()
    {
        // Returns false when UIObject, UIManager or Panel is missing. In toggle mode with a toggle
        // it reports toggle.value, which can differ from activeSelf while a delayed hide is
        // waiting. Otherwise it reports UIObject.activeSelf.
        return (bool)UIObject && (bool)UIManager && (bool)Panel && ((PanelToggle != null && UIManager.UseToggleMode) ? PanelToggle.value : UIObject.activeSelf);
    }

    /// <summary>
    /// The checkui flag controls only the manager report and back button step. The show/hide and
    /// the one-time marker setup run either way.
    /// </summary>
    public virtual IEnumerator CheckUI(bool active, bool checkui)
    {
        // Caches the panel once, so later calls skip the GetComponent lookup.
        if ((bool)PanelObject && Panel == null)
        {
            Panel = PanelObject.GetComponent<UIPanel>();
        }
        // SetSceneType is only read in this class, so InitSceneUI is called on every run where
        // PanelObject and UIManager are both present.
        if (!SetSceneType && (bool)PanelObject && (bool)UIManager)
        {
            UIManager.InitSceneUI(UIObject);
        }
        if ((bool)UIObject && (bool)UIManager)
        {
            if (PanelToggle == null && Panel != null)
            {
                PanelToggle = UIObject.GetComponent<UIToggle>();
            }
            UIToggle toggle = PanelToggle;
            if ((bool)toggle)
            {
                // Showing, or any call outside toggle mode, sets the state at once and cancels any
                // pending delayed hide.
                if (active || !UIManager.UseToggleMode)
                {
                    UIObject.SetActive(active);
                    ToFade = false;
                }
                // Hiding in toggle mode leaves the object active for UIManager.ToggleTime seconds.
                // It then deactivates only if no show cleared ToFade in the meantime. toggle.value
                // is not set to false here.
                if (!active && UIManager.UseToggleMode)
                {
                    ToFade = true;
                    // WaitForSeconds counts scaled time, so a zero Time.timeScale holds the hide
                    // back until time runs again.
                    yield return new WaitForSeconds(UIManager.ToggleTime);
                    if (ToFade)
                    {
                        UIObject.SetActive(false);
                    }
                }
                if (active)
                {
                    // Set after SetActive(true), so the toggle changes while its object is already
                    // active.
                    toggle.value = true;
                }
            }
            else
            {
                // Without a toggle, showing and hiding are immediate and ToFade is not touched.
                UIObject.SetActive(active);
            }
        }
        // One-time setup. After this block SetTopBack is 1 or -1, so the push and the marker
        // lookup happen on the first call only.
        if ((bool)UIManager && SetTopBack == 0)
        {
            if (CommonUI)
            {
                // Because of the SetTopBack gate, this adds the screen to CommonUIList once rather
                // than on every show.
                UIManager.CommonUIList.push(this);
            }
            TopBackObject = UIManager.FindUIObject(UIObject, PanelName + "Position/Top Back Position");
            GameObject topBackObject = TopBackObject;
            if ((bool)topBackObject)
            {
                SetTopBackPosition = topBackObject.transform.localPosition;
                SetTopBack = 1;
            }
            else
            {
                SetTopBack = -1;
            }
        }
        // Calls with checkui false skip this block, so the manager is not told and the back button
        // is not moved.
        if ((bool)UIManager && checkui)
        {
            // Only a show refreshes LastTopFade, so a hide reports the value captured at the last
            // show.
            if (active && (bool)UIManager.TopUI)
            {
                LastTopFade = UIManager.TopUI.TopFade;
            }
            // Runs whether or not the back button guard below passes. The manager hears about
            // every show and hide made through this path.
            UIManager.CheckUI(this, active, LastTopFade);
            if ((bool)UIManager && (bool)UIManager.TopUI && UIManager.TopUI.BackButton != null && (bool)UIManager.BaseClass && UIManager.BaseClass.GUIActive && !UIManager.BaseClass.GUIInit)
            {
                // On show, the current position is saved before the top bar moves the button to
                // this screen's marker. A missing marker is signalled by passing true.
                if (active)
                {
                    LastTopBackPosition = UIManager.TopUI.BackButton.Button.gameObject.transform.localPosition;
                    SetLast = UIManager.TopUI.SetBackPosition(SetTopBack == -1, SetTopBackPosition);
                    if (!SetLast)
                    {
                        LastTopBackPosition = UIManager.TopUI.BackButtonPosition;
                    }
                }
                else
                {
                    // On hide, only SetLast is cleared. This method does not move the button back
                    // to LastTopBackPosition.
                    SetLast = false;
                }
            }
        }
        // Runs after the manager report, and only for common screens being shown while the guide
        // exists and is OnActive.
        if (CommonUI && active && (bool)UIManager && (bool)UIManager.GuideUI && UIManager.GuideUI.OnActive)
        {
            UIManager.GuideUI.CheckFlagUI(this);
        }
    }

    /// <summary>
    /// Hook called once by InitUI, before the manager lookup and count.
    /// </summary>
    public virtual void StartUI()
    {
    }

    public virtual void InitUI()
    {
        // Because of the Started flag, repeated calls do nothing, and InitNum counts each instance
        // at most once.
        if (!Started)
        {
            Started = true;
            StartUI();
            if (UIManager == null)
            {
                // GameObject.Find matches the exact name and finds only active objects. The
                // component is then read from that object.
                UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
            }
            // Adds exactly one per instance that runs InitUI for the first time.
            UIManager.InitNum = UIManager.InitNum + 1;
        }
    }

    /// <summary>
    /// Unity calls Start once before the first Update. The base body is empty, so InitUI is not
    /// called from here unless an override does it.
    /// </summary>
    public virtual void Start()
    {
    }

    public virtual void Main()
    {
    }

    // Click handler type of the screens' buttons (ZALLARELTaskUI.TaskItem.InitButton).
    public delegate void funcOnClick(GameObject obj);

    // Methods the screens override; each screen gives its own body, the base does nothing.
    public virtual void ActiveControl(bool active)
    {
    }

    /// <summary>
    /// Empty in the base, so calling it on a screen that does not override it changes nothing.
    /// </summary>
    public virtual void ActiveStory(int mid, int sid, int param)
    {
    }

    public virtual void AllOnPress(GameObject button)
    {
    }

    public virtual void ApplyAllSet()
    {
    }

    public virtual void AreaOnPress(GameObject button)
    {
    }

    public virtual void BattleEnd()
    {
    }

    public virtual void BattleEndBack()
    {
    }

    public virtual void BindBack()
    {
    }

    public virtual void BindEvent()
    {
    }

    public virtual void BuyNum(GameObject button)
    {
    }

    public virtual void CancelAction(GameObject button)
    {
    }

    /// <summary>
    /// Like every IEnumerator hook here, the base ends at once. Starting it as a coroutine or
    /// yielding on it finishes without waiting a frame for its own work.
    /// </summary>
    public virtual IEnumerator CastTitleAction()
    {
        yield break;
    }

    public virtual IEnumerator CastTweeners()
    {
        yield break;
    }

    public virtual void ChangeSpeed(GameObject button)
    {
    }

    /// <summary>
    /// The base always returns false, so callers see no change unless a screen overrides it.
    /// </summary>
    public virtual bool CheckChange(int onpos, int x, int y)
    {
        return false;
    }

    public virtual void CheckControl()
    {
    }

    public virtual void CheckDepth()
    {
    }

    public virtual void CheckFlagUI(ZALLARELBaseUI ui)
    {
    }

    public virtual void CheckFlagUI(ZALLARELBaseUI ui, bool onClick)
    {
    }

    public virtual void CheckShowCost()
    {
    }

    /// <summary>
    /// Returns false in the base. Overriding screens decide their own condition.
    /// </summary>
    public virtual bool CheckTitle()
    {
        return false;
    }

    public virtual void ChooseType(int typeid)
    {
    }

    public virtual void ClearData()
    {
    }

    public virtual void ClearParam()
    {
    }

    public virtual void ClickSphere(GameObject button)
    {
    }

    public virtual void CloseGambleResult(GameObject button)
    {
    }

    public virtual void CloseInfo(GameObject button)
    {
    }

    public virtual void CloseResult(GameObject button)
    {
    }

    public virtual void CloseTitle(GameObject button)
    {
    }

    public virtual void CompDepth(int dp)
    {
    }

    public virtual void ContinueBattle()
    {
    }

    /// <summary>
    /// The dictionary is not read in the base, so passing null here is harmless unless an override
    /// uses it.
    /// </summary>
    public virtual void CountExp(Dictionary<int, Array> skillDict)
    {
    }

    /// <summary>
    /// The base coroutine yields nothing; ActiveStory's base is also empty, so neither does
    /// anything until overridden.
    /// </summary>
    public virtual IEnumerator DoActiveStory(int mid, int sid, int param)
    {
        yield break;
    }

    public virtual IEnumerator DoBattle(int mapNum)
    {
        yield break;
    }

    public virtual void DoBonusFight()
    {
    }

    public virtual IEnumerator DoBuy()
    {
        yield break;
    }

    public virtual IEnumerator DoBuyNum()
    {
        yield break;
    }

    public virtual void DoClose(GameObject button)
    {
    }

    /// <summary>
    /// The base ignores all four arguments and ends immediately.
    /// </summary>
    public virtual IEnumerator DoCombine(int combineid, int useGold, Array costnumArr, Array costidArr)
    {
        yield break;
    }

    public virtual IEnumerator DoDealMessage(int mid)
    {
        yield break;
    }

    public virtual void DoDropSkill(int pos)
    {
    }

    public virtual void DoExtraUpdate(int uiid)
    {
    }

    public virtual IEnumerator DoFight(int rank)
    {
        yield break;
    }

    /// <summary>
    /// An overload of DoFight(int). Which one runs is chosen by argument count, and both base
    /// bodies end at once.
    /// </summary>
    public virtual IEnumerator DoFight(int targetid, int mapid, bool wipe)
    {
        yield break;
    }

    public virtual IEnumerator DoGamble(object buyid)
    {
        yield break;
    }

    public virtual IEnumerator DoGetGift()
    {
        yield break;
    }

    public virtual void DoNextFight()
    {
    }

    public virtual IEnumerator DoProtect(int cnum, int ctype, int cid)
    {
        yield break;
    }

    public virtual IEnumerator DoQualityUp(int type, int cardnum, int cardid, int subid)
    {
        yield break;
    }

    public virtual IEnumerator DoReset()
    {
        yield break;
    }

    public virtual IEnumerator DoResetLogon()
    {
        yield break;
    }

    public virtual void DoSetAreaID(int i)
    {
    }

    public virtual void DoSetSkill(Array dataArr)
    {
    }

    public virtual IEnumerator DoSetSkillChange(int sequipnum, int skillnum, int cardnum, int nowpos, int spos, int nowsid, int sid, int scardid)
    {
        yield break;
    }

    public virtual void DoSetStat(int area, int type, int page)
    {
    }

    public virtual void DoSetTypeID(int i)
    {
    }

    public virtual IEnumerator DoShopBuy(int buyid)
    {
        yield break;
    }

    public virtual void DoShowType(int typeid)
    {
    }

    public virtual IEnumerator DoSweep()
    {
        yield break;
    }

    public virtual void DoTD(GameObject button)
    {
    }

    public virtual void DoTD1(GameObject button)
    {
    }

    public virtual void DoTD2(GameObject button)
    {
    }

    public virtual void DoTD3(GameObject button)
    {
    }

    public virtual void DoTD4(GameObject button)
    {
    }

    public virtual void DoTD5(GameObject button)
    {
    }

    public virtual void DoTDWipe(GameObject button)
    {
    }

    public virtual void DoUpdate()
    {
    }

    public virtual void DoUpdate(GameObject button)
    {
    }

    public virtual IEnumerator DoUse(int itemnum, int itemtype)
    {
        yield break;
    }

    public virtual void ElementOnSelect(GameObject button)
    {
    }

    public virtual void ElementOnSelectNum(int i)
    {
    }

    public virtual void Empty(GameObject button)
    {
    }

    public virtual void ExtraGoAll(GameObject button)
    {
    }

    public virtual void FightResult(Array rd)
    {
    }

    /// <summary>
    /// Returns false in the base, whatever the doshow argument is.
    /// </summary>
    public virtual bool FindCard(int cardid, bool doshow)
    {
        return false;
    }

    public virtual void Fresh()
    {
    }

    public virtual void FreshAddData()
    {
    }

    public virtual void FreshButton()
    {
    }

    public virtual void FreshCardPosData()
    {
    }

    public virtual void FreshData()
    {
    }

    public virtual void FreshData(bool init)
    {
    }

    public virtual void FreshData(int nodeID)
    {
    }

    public virtual void FreshElementData(int mapNum)
    {
    }

    public virtual void FreshFlagShow()
    {
    }

    public virtual void FreshFlagShow(bool fresh)
    {
    }

    public virtual void FreshFlagShow(bool fresh, bool onClick)
    {
    }

    public virtual void FreshInfo()
    {
    }

    public virtual void FreshInfoWindowData()
    {
    }

    public virtual void FreshListData(int type)
    {
    }

    public virtual void FreshMainWindowData()
    {
    }

    public virtual void FreshOldData()
    {
    }

    public virtual void FreshPageData()
    {
    }

    public virtual void FreshTitle()
    {
    }

    public virtual void FreshTypeData()
    {
    }

    public virtual void FreshWaitInfo()
    {
    }

    public virtual void GetAllSet()
    {
    }

    /// <summary>
    /// Returns 0 in the base, alongside the other integer hooks.
    /// </summary>
    public virtual int GetAreaID()
    {
        return 0;
    }

    /// <summary>
    /// Both GetBattlePackArr overloads return null in the base, so callers must handle a null Array
    /// from screens that do not override them.
    /// </summary>
    public virtual Array GetBattlePackArr()
    {
        return null;
    }

    public virtual Array GetBattlePackArr(bool fresh)
    {
        return null;
    }

    public virtual IEnumerator GetFightRecord(int fid)
    {
        yield break;
    }

    public virtual void GetGift(GameObject button)
    {
    }

    /// <summary>
    /// Returns null rather than an empty string in the base.
    /// </summary>
    public virtual string GetMapStr(int mapNum, bool buy)
    {
        return null;
    }

    public virtual IEnumerator GetNetData()
    {
        yield break;
    }

    public virtual void GetShowData()
    {
    }

    /// <summary>
    /// Like GetStat(), the base returns 0; the change flag is not read.
    /// </summary>
    public virtual int GetStat(bool change)
    {
        return 0;
    }

    public virtual void GetTask(GameObject button)
    {
    }

    public virtual void GoAction(GameObject button)
    {
    }

    public virtual void GoAll(GameObject button)
    {
    }

    public virtual void GoArea(GameObject button)
    {
    }

    public virtual void GoArena(GameObject button)
    {
    }

    public virtual void GoBack(GameObject button)
    {
    }

    public virtual void GoBag(GameObject button)
    {
    }

    public virtual void GoBattle(GameObject button)
    {
    }

    public virtual void GoBook(GameObject button)
    {
    }

    public virtual void GoCard(GameObject button)
    {
    }

    public virtual void GoCardPack(GameObject button)
    {
    }

    public virtual void GoChange(GameObject button)
    {
    }

    public virtual IEnumerator GoChangePos(int pos1, Array data1, int pos2, Array data2)
    {
        yield break;
    }

    public virtual void GoChangeSkill(GameObject button)
    {
    }

    public virtual void GoCharge(GameObject button)
    {
    }

    public virtual void GoCombine(GameObject button)
    {
    }

    public virtual void GoDelSigil(GameObject button)
    {
    }

    public virtual void GoDropSkill(GameObject button)
    {
    }

    public virtual void GoEnhance(GameObject button)
    {
    }

    public virtual void GoExit()
    {
    }

    public virtual void GoFight(GameObject button)
    {
    }

    public virtual void GoFind(GameObject button)
    {
    }

    public virtual void GoFresh(GameObject btn)
    {
    }

    public virtual void GoFriend(GameObject button)
    {
    }

    public virtual void GoFunctoin(GameObject button)
    {
    }

    public virtual void GoGamble(GameObject button)
    {
    }

    public virtual void GoGet(GameObject button)
    {
    }

    public virtual void GoGlobal()
    {
    }

    public virtual void GoGlobal(GameObject button)
    {
    }

    public virtual void GoHide(GameObject button)
    {
    }

    public virtual void GoHighEnhance(GameObject button)
    {
    }

    public virtual void GoItem(GameObject button)
    {
    }

    public virtual void GoItem01(GameObject button)
    {
    }

    public virtual void GoItem02(GameObject button)
    {
    }

    public virtual void GoItem03(GameObject button)
    {
    }

    public virtual void GoItem04(GameObject button)
    {
    }

    public virtual void GoLogon(GameObject button)
    {
    }

    public virtual void GoMail(GameObject button)
    {
    }

    public virtual void GoMainPage()
    {
    }

    public virtual void GoMainPage(GameObject button)
    {
    }

    public virtual void GoMall(GameObject button)
    {
    }

    public virtual void GoMap(GameObject button)
    {
    }

    public virtual void GoMore(GameObject button)
    {
    }

    public virtual void GoNotice(GameObject button)
    {
    }

    public virtual void GoObtain()
    {
    }

    public virtual void GoPrefaceNext(GameObject btn)
    {
    }

    public virtual void GoProtect(GameObject button)
    {
    }

    public virtual void GoRank(GameObject button)
    {
    }

    public virtual void GoReborn(GameObject button)
    {
    }

    public virtual void GoSkill(GameObject button)
    {
    }

    public virtual void GoSkillPack(GameObject button)
    {
    }

    public virtual void GoSkillUpdate(GameObject button)
    {
    }

    public virtual void GoSkipFight(GameObject button)
    {
    }

    public virtual void GoStageMap(GameObject button)
    {
    }

    public virtual void GoSweep(GameObject button)
    {
    }

    public virtual void GoSystem(GameObject button)
    {
    }

    public virtual void GoTab(GameObject button)
    {
    }

    public virtual void GoTabGroup(GameObject button)
    {
    }

    public virtual void GoTask(GameObject button)
    {
    }

    public virtual void GoTestFilm(GameObject button)
    {
    }

    public virtual void GoTitleFilm(GameObject button)
    {
    }

    public virtual void GoTower(GameObject button)
    {
    }

    public virtual void GoUpdate(GameObject button)
    {
    }

    public virtual void GoUse(GameObject button)
    {
    }

    public virtual void GoWorld(GameObject button)
    {
    }

    public virtual void HeadOnClick(GameObject button)
    {
    }

    public virtual void HeadOnDrag(GameObject obj, Vector2 delta)
    {
    }

    public virtual void HeadOnPress(GameObject button)
    {
    }

    public virtual void HeadOnPress(GameObject obj, bool ispressed)
    {
    }

    public virtual void HideSkillInfo(GameObject button)
    {
    }

    public virtual void InitData()
    {
    }

    public virtual void InitInfoList()
    {
    }

    public virtual void InitPlayerData(Array playerTask)
    {
    }

    public virtual void InitScore()
    {
    }

    public virtual void InitTitleAction()
    {
    }

    /// <summary>
    /// Returns null insets in the base. Only screens that override this provide values.
    /// </summary>
    public virtual UniWebViewEdgeInsets InsetsForScreenOreitation(UniWebView webView, UniWebViewOrientation orientation)
    {
        return null;
    }

    public virtual void LockArea(bool tolock)
    {
    }

    public virtual void MapSpellDown(GameObject button)
    {
    }

    public virtual void MapSpellUp(GameObject button)
    {
    }

    public virtual IEnumerator NextData()
    {
        yield break;
    }

    public virtual IEnumerator NextPreface()
    {
        yield break;
    }

    public virtual void OnBuy(GameObject button)
    {
    }

    public virtual void OnCancel(GameObject button)
    {
    }

    public virtual void OnChangeTypeButton(GameObject button)
    {
    }

    public virtual void OnCheck(GameObject button)
    {
    }

    public virtual void OnDel(GameObject button)
    {
    }

    public virtual void OnDelMail(GameObject button)
    {
    }

    public virtual void OnDrag(GameObject obj, Vector2 delta)
    {
    }

    public virtual void OnDragEnd(GameObject obj)
    {
    }

    public virtual void OnEvalJavaScriptFinished(UniWebView webView, string result)
    {
    }

    public virtual void OnExit(GameObject button)
    {
    }

    public virtual void OnFight(GameObject button)
    {
    }

    public virtual void OnFightBonus(GameObject button)
    {
    }

    public virtual void OnFightNext(GameObject button)
    {
    }

    public virtual void OnFightPause(GameObject button)
    {
    }

    public virtual void OnFocusButton(GameObject button)
    {
    }

    public virtual void OnHeadClick(Array dataArr)
    {
    }

    public virtual void OnInfo(GameObject button)
    {
    }

    public virtual void OnInitDragItem(AddonUIDragDropItem item)
    {
    }

    public virtual void OnLabelClick(GameObject button)
    {
    }

    public virtual void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
    }

    public virtual void OnNext(GameObject button)
    {
    }

    public virtual void OnOption(GameObject button)
    {
    }

    public virtual void OnPopBack(GameObject button)
    {
    }

    public virtual void OnPosButton(GameObject button)
    {
    }

    public virtual void OnPress(GameObject button)
    {
    }

    public virtual void OnPress(GameObject obj, bool ispressed)
    {
    }

    public virtual void OnPressCard(GameObject button)
    {
    }

    public virtual void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
    }

    public virtual void OnSelectClick(Array dataArr)
    {
    }

    public virtual void OnSelectStage(GameObject button)
    {
    }

    public virtual void OnSkip(GameObject button)
    {
    }

    public virtual void OnSound(GameObject button)
    {
    }

    public virtual void OnTypeButton(GameObject button)
    {
    }

    /// <summary>
    /// The base returns false for every web view.
    /// </summary>
    public virtual bool OnWebViewShouldClose(UniWebView webView)
    {
        return false;
    }

    public virtual void OpenPosition(GameObject button)
    {
    }

    public virtual void OpenResult(bool win, int money, int exp, int honer)
    {
    }

    public virtual void OpenTitle(GameObject button)
    {
    }

    public virtual void OpenWebUrl(string url)
    {
    }

    public virtual void PageDown(GameObject button)
    {
    }

    public virtual void PageUp(GameObject button)
    {
    }

    public virtual void PopParam()
    {
    }

    public virtual void PopParam(int selectid)
    {
    }

    public virtual void PreSetListArea(int areaid)
    {
    }

    /// <summary>
    /// Returns 0 and leaves the slider and both effect objects untouched in the base.
    /// </summary>
    public virtual int ProcInfoSlider(int toHint, int type, bool finalShow, float pvalue, UISlider slider, GameObject eff1, GameObject eff2, float delta1, float delta2)
    {
        return 0;
    }

    public virtual IEnumerator PushInfoList()
    {
        yield break;
    }

    public virtual void PushParam()
    {
    }

    public virtual void Reset(GameObject button)
    {
    }

    public virtual void SaveAllSet()
    {
    }

    public virtual void SelectCostCard(int pos)
    {
    }

    public virtual void SelectCostTargetCard(GameObject button)
    {
    }

    public virtual void SelectHeadCostTargetCard(GameObject button)
    {
    }

    public virtual void SelectSkill(int pos, int activetype)
    {
    }

    public virtual void SelectTargetCard(GameObject button)
    {
    }

    public virtual void SelectTargetSkill(GameObject button)
    {
    }

    public virtual void SetAdjustPosition(Vector3 pos)
    {
    }

    public virtual void SetAdjustPosition(Vector3 pos, Vector3 pgpos)
    {
    }

    public virtual void SetAdjustPositionObject(GameObject posobj)
    {
    }

    public virtual void SetArea(int id)
    {
    }

    public virtual void SetBackObj(int type)
    {
    }

    public virtual void SetCardInfoData(Array dataArr)
    {
    }

    public virtual void SetCardInfoData(Array dataArr, bool regEvt)
    {
    }

    public virtual void SetCostTargetData(Array dataArr)
    {
    }

    public virtual void SetCostTargetPositionData(Array dataArr, int pos, bool equiped)
    {
    }

    public virtual void SetData()
    {
    }

    public virtual void SetData(FilmContent film)
    {
    }

    public virtual void SetData(Array dataArr)
    {
    }

    public virtual void SetData(Array dataArr, bool fresh)
    {
    }

    public virtual void SetData(Array data, int buyid)
    {
    }

    public virtual void SetData(int type)
    {
    }

    public virtual void SetData(int areaID, int typeID)
    {
    }

    /// <summary>
    /// The only SetData overload with a return value; the base returns false.
    /// </summary>
    public virtual bool SetData(int areaID, int stageID, int mapID)
    {
        return false;
    }

    public virtual void SetData(string type)
    {
    }

    public virtual void SetDepth(int dp)
    {
    }

    public virtual IEnumerator SetEffectButton()
    {
        yield break;
    }

    public virtual void SetEndForbid(bool setEnd)
    {
    }

    public virtual void SetFilmData(FilmTalkContent film, bool onNew)
    {
    }

    public virtual void SetFilmData(int backID, int leftID, int rightID, int showBackID, string head, string info, int voiceID, bool onNew)
    {
    }

    public virtual void SetFocus(FlagSet fset, int id)
    {
    }

    public virtual void SetFullLV(int fid)
    {
    }

    public virtual void SetGambleResult(Array rdArr, int buyid)
    {
    }

    public virtual void SetHeadDrag(mt pressFunc, mu dragFunc)
    {
    }

    public virtual void SetHeadType(int typeid)
    {
    }

    public virtual void SetInfo(UILabel numlb, UILabel statlb, int MapNum)
    {
    }

    /// <summary>
    /// Returns 0 in the base without reading the array.
    /// </summary>
    public virtual int SetItemData(Array data, int num)
    {
        return 0;
    }

    public virtual void SetListDataArr(Array dataArr, string type, bool statShow, bool selectShow, bool selectShowForce, bool protectShow, int mode)
    {
    }

    /// <summary>
    /// Both SetListUI overloads return false in the base. The longer one adds three more arguments
    /// that the base also ignores.
    /// </summary>
    public virtual bool SetListUI(string dataType, string uiType, int uiNum, int onselectID, int param1, int param2, int onselectType)
    {
        return false;
    }

    public virtual bool SetListUI(string dataType, string uiType, int uiNum, int onselectID, int param1, int param2, int onselectType, Array addTypeArr, Array subIDArr, bool auto)
    {
        return false;
    }

    public virtual IEnumerator SetMapStoryPic(int type)
    {
        yield break;
    }

    public virtual void SetNoFocus()
    {
    }

    public virtual void SetObtain(string uiname, bool topui, Action rdFunc)
    {
    }

    public virtual void SetPageActive(bool page1, bool page2)
    {
    }

    public virtual void SetPosCardInfoData(Array dataArr)
    {
    }

    public virtual IEnumerator SetQueueSigil(int id, Array tArr, int effectid)
    {
        yield break;
    }

    public virtual void SetResult(Array rdArr)
    {
    }

    public virtual void SetResult(Array rdArr, int buyid)
    {
    }

    /// <summary>
    /// Returns false in the base for every result code and star value.
    /// </summary>
    public virtual bool SetResultData(int rd, int star, Array data, bool typeResult)
    {
        return false;
    }

    public virtual void SetRotation()
    {
    }

    public virtual void SetStage(int mapNum)
    {
    }

    public virtual void SetStageData(AreaContent stage, int num)
    {
    }

    public virtual void SetTargetData(CombineInfo cdata)
    {
    }

    public virtual void SetType(int typeid)
    {
    }

    /// <summary>
    /// Returns false in the base; neither the card info nor the combine data is read.
    /// </summary>
    public virtual bool SetTypeTarget(ZALLARELCardInfo showCardInfo, CombineInfo cdata, bool all, bool focus)
    {
        return false;
    }

    public virtual void SetUI(string uname, bool utop)
    {
    }

    public virtual void SetUI(string uname, bool utop, Action rdFunc)
    {
    }

    public virtual void SetUICallBackFunc(mo headClickFunc, mo selectClickFunc)
    {
    }

    public virtual void SetWaiting(bool wait)
    {
    }

    public virtual IEnumerator ShowAddScore()
    {
        yield break;
    }

    public virtual void ShowAlertInWebview(float time, bool first)
    {
    }

    public virtual void ShowCombine()
    {
    }

    public virtual void ShowEffect(int type)
    {
    }

    public virtual IEnumerator ShowEffectObj(GameObject obj, float delta)
    {
        yield break;
    }

    public virtual void ShowFilm(FilmContent film, Action procfunc)
    {
    }

    public virtual void ShowFilm(int mapid, int nodeid, bool hide, Action procfunc)
    {
    }

    public virtual void ShowGambleCard(int infoid, string type)
    {
    }

    public virtual void ShowHelp(GameObject button)
    {
    }

    /// <summary>
    /// A bool-returning overload next to ShowHelp(GameObject). The base returns false.
    /// </summary>
    public virtual bool ShowHelp(int iid)
    {
        return false;
    }

    public virtual IEnumerator ShowHint(int toHint)
    {
        yield break;
    }

    public virtual void ShowInfo()
    {
    }

    public virtual void ShowInfo(string info)
    {
    }

    public virtual IEnumerator ShowKillInfo(int killNum)
    {
        yield break;
    }

    public virtual void ShowLabel(bool show)
    {
    }

    public virtual void ShowMapSpell()
    {
    }

    public virtual IEnumerator ShowMapSpellEffect(int id, int type, float time)
    {
        yield break;
    }

    public virtual IEnumerator ShowMapSpellNodeEffect(bool addtype, int i)
    {
        yield break;
    }

    public virtual void ShowMore(GameObject button)
    {
    }

    public virtual void ShowPop(bool show)
    {
    }

    public virtual void ShowPosSkillData(int pos)
    {
    }

    public virtual IEnumerator ShowPreface()
    {
        yield break;
    }

    public virtual void ShowScore()
    {
    }

    public virtual IEnumerator ShowSigilEffect()
    {
        yield break;
    }

    public virtual void ShowSigilToggle(GameObject button)
    {
    }

    public virtual void ShowSkillInfo()
    {
    }

    public virtual IEnumerator ShowStat(int stat)
    {
        yield break;
    }

    /// <summary>
    /// Returns false in the base without reading the array.
    /// </summary>
    public virtual bool ShowStoryTalk(Array arr)
    {
        return false;
    }

    /// <summary>
    /// Separate from SetShowUI and CheckUI. The base does nothing, so it does not switch UIObject.
    /// </summary>
    public virtual void ShowUI(bool active)
    {
    }

    public virtual void ShowWipeReward(int mapid)
    {
    }

    public virtual void StarCardOnPress(GameObject button)
    {
    }

    public virtual void StartObject()
    {
    }

    public virtual void StartWait()
    {
    }

    /// <summary>
    /// The base coroutine ends immediately, whatever the tick value.
    /// </summary>
    public virtual IEnumerator TimeUpdate(float tick)
    {
        yield break;
    }

    public virtual void ToAutoSelect(GameObject button)
    {
    }

    public virtual void ToCombine(GameObject button)
    {
    }

    public virtual void TypeOnPress(GameObject button)
    {
    }

    public virtual void UpFormulaRoot(GameObject button)
    {
    }

    /// <summary>
    /// Unity calls Update every frame while the component is enabled. The base is empty, so
    /// per-frame work exists only in overrides.
    /// </summary>
    public virtual void Update()
    {
    }

    public virtual void UpdateMapStoryPic()
    {
    }
}
