/*
 * Plays a film as a series of talk entries, each with a background, up to three portraits, a
 * speaker name, text and an optional voice. Start resolves the panel's widgets once through the UI
 * manager, and ShowFilm or ShowStoryTalk then loads the data. Each Next press runs NextData, which
 * advances one entry, and once the entries run out OnSkip hides the panel and fires the stored end
 * callback. In list mode each shown entry is also cloned from the Info Tex template into Info
 * List, while older clones slide down and dim. NowFilmData, OnShowID, OnShowNext, ProcFunc and
 * StoryFilmMode are the shared state these calls read and reset.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class ZALLARELFilmUI : ZALLARELBaseUI
{
    public string UIObjectName = "Film UI";

    [System.NonSerialized]
    public GameObject ContentObject;
    [System.NonSerialized]
    public ZALLARELButtonUI SkipButton;
    [System.NonSerialized]
    public ZALLARELButtonUI NextButton;
    [System.NonSerialized]
    public ZALLARELButtonUI SoundButton;

    [System.NonSerialized]
    public UITexture HeadLeftTex;
    [System.NonSerialized]
    public UITexture HeadRightTex;
    [System.NonSerialized]
    public UITexture HeadBackTex;
    [System.NonSerialized]
    public UITexture BackTex;

    [System.NonSerialized]
    public GameObject InfoListObject;
    [System.NonSerialized]
    public GameObject InfoObject;

    [System.NonSerialized]
    public GameObject LeftObject;
    [System.NonSerialized]
    public GameObject RightObject;

    [System.NonSerialized]
    public UILabel InfoLabel;
    [System.NonSerialized]
    public UILabel HeadLabel;

    [System.NonSerialized]
    public UIDragScrollView DragScroll;

    /// <summary>
    /// End callback for the current film, run once by OnSkip; ShowFilm and ShowStoryTalk set it.
    /// </summary>
    Action ProcFunc = null;

    public float FadeTime = 1.2f;
    
    /// <summary>
    /// Map and node the current film came from, or -1 when there is none; SetData fills them and
    /// OnSkip clears them.
    /// </summary>
    public int OnShowMap = -1;
    public int OnShowNode = -1;
    /// <summary>
    /// Index into NowFilmData.TalkDataArr of the entry on screen; -1 means none has been shown yet,
    /// so the first NextData shows index 0.
    /// </summary>
    public int OnShowID = -1;
    /// <summary>
    /// True while NextData waits MinShowTime after showing an entry; Next presses in that window
    /// are ignored, so a double press cannot jump past an entry.
    /// </summary>
    public bool OnShowNext = false;
    public float MinShowTime = 0.2f;

    /// <summary>
    /// When false, InitInfoList and PushInfoList return at once and entries appear only in the
    /// fixed widgets.
    /// </summary>
    public bool UseListInfoMode = true;
    /// <summary>
    /// Show types passed to SetUICardShowTex for the left, right and middle portraits.
    /// </summary>
    public int LeftShowType = 0;
    public int RightShowType = 0;
    public int MidShowType = 0;

    /// <summary>
    /// Distance each older list entry moves down when a new one is pushed; the alpha, delay and
    /// duration below tune the same push, and ListInfoCanDragNum is the entry count above which
    /// dragging is switched on.
    /// </summary>
    public int ListInfoObjectHeight = 200;
    public float ListInfoObjectAlpha = 0.7f;
    public float ListInfoShowDelayTime = 0f;
    public float ListInfoShowDownLastTime = 1.0f;
    public int ListInfoCanDragNum = 3;

    public FilmContent NowFilmData = null;

    private bool OnListInfoPush = false;
    /// <summary>
    /// Resting local Y of Info List, read in SetObject; SetData moves the list back here to undo
    /// scrolling left from an earlier film.
    /// </summary>
    private float InitListInfoObjectY = 0;

    /// <summary>
    /// True while a story talk from ShowStoryTalk is on screen; NextData then ends the talk instead
    /// of advancing.
    /// </summary>
    private bool StoryFilmMode = false;
	
	public ZALLARELFilmUI()
	{
		
	}
	
	/// <summary>
	/// Resolves the widgets under Film Panel, skipping any field already set, so a later call keeps
	/// existing references. The UI is switched on for the lookups and hidden again at the end. The
	/// manager is found through the scene object named "Data Logic Root", which must exist before
	/// any lookup.
	/// </summary>
	private void SetObject()
	{
		if(this.UIManager == null)
		{
			this.UIManager = GameObject.Find("Data Logic Root").GetComponent(typeof(ZALLARELBaseUIManager)) as ZALLARELBaseUIManager;
		}

        if (this.UIObject == null)
        {
		    this.UIObject = this.UIManager.FindUIObject( this.UIObject, this.UIObjectName );
        }

        this.ShowUI(true);

        string uiprefix = "Film Panel/";
        this.PanelName = uiprefix;

        if (this.PanelObject == null)
        {
            this.PanelObject = this.UIManager.FindUIObject(this.UIObject, uiprefix);
        }
		
		if(this.SkipButton == null)
		{
			this.SkipButton = new ZALLARELButtonUI( this.UIManager, this.UIObject, uiprefix + "Skip Btn");			
		}
		
		if(this.NextButton == null)
		{
			this.NextButton = new ZALLARELButtonUI( this.UIManager, this.UIObject, uiprefix + "Next Btn");			
		}

        if (this.SoundButton == null)
        {
            this.SoundButton = new ZALLARELButtonUI(this.UIManager, this.UIObject, uiprefix + "Sound Btn");
        }
		
		// The handlers are wired on every call, after the buttons exist, so Skip, Next and Sound
		// reach OnSkip, OnNext and OnSound.
		this.SkipButton.InitButton( OnSkip );
		this.NextButton.InitButton( OnNext );
        this.SoundButton.InitButton(OnSound);

        // The drag view sits on the Next button, so dragging there scrolls the list; PushInfoList
        // and SetData turn it on and off through its scrollView.
        if (this.NextButton.Button)
        {
            this.DragScroll = this.NextButton.Button.gameObject.GetComponent<UIDragScrollView>();
        }

        string infoprefix = uiprefix + "Content/";

        if (this.ContentObject == null)
        {
            this.ContentObject = this.UIManager.FindUIObject(this.UIObject, infoprefix);
        }

        if (this.HeadLeftTex == null)
        {
            this.HeadLeftTex = this.UIManager.FindUIComponent(this.UIObject, infoprefix + "Head Tex Left", "UITexture") as UITexture;
        }

        if (this.HeadRightTex == null)
        {
            this.HeadRightTex = this.UIManager.FindUIComponent(this.UIObject, infoprefix + "Head Tex Right", "UITexture") as UITexture;
        }

        if (this.HeadBackTex == null)
        {
            this.HeadBackTex = this.UIManager.FindUIComponent(this.UIObject, infoprefix + "Head Tex Back", "UITexture") as UITexture;
        }

        if (this.BackTex == null)
        {
            this.BackTex = this.UIManager.FindUIComponent(this.UIObject, infoprefix + "Back Tex", "UITexture") as UITexture;
        }

        if (this.InfoListObject == null)
        {
            this.InfoListObject = this.UIManager.FindUIObject(this.UIObject, infoprefix + "Info List");
        }
        // Read on every call rather than only on first lookup; it must run while the list is still
        // at rest, since SetData returns the list to this Y.
        this.InitListInfoObjectY = this.InfoListObject.transform.localPosition.y;

        if (this.InfoObject == null)
        {
            this.InfoObject = this.UIManager.FindUIObject(this.UIObject, infoprefix + "Info Tex");
        }

        if (this.LeftObject == null)
        {
            // The portrait frames and both labels live under Info Tex, so whatever SetFilmData
            // sets on them is carried into each list clone.
            this.LeftObject = this.UIManager.FindUIObject(this.UIObject, infoprefix + "Info Tex/Info Back 01");
        }

        if (this.RightObject == null)
        {
            this.RightObject = this.UIManager.FindUIObject(this.UIObject, infoprefix + "Info Tex/Info Back 02");
        }

        if (this.InfoLabel == null)
        {
            this.InfoLabel = this.UIManager.FindUIComponent(this.UIObject, infoprefix + "Info Tex/Info Label", "UILabel") as UILabel;
        }

        if (this.HeadLabel == null)
        {
            this.HeadLabel = this.UIManager.FindUIComponent(this.UIObject, infoprefix + "Info Tex/Head Label", "UILabel") as UILabel;
        }

        this.ShowUI(false);
    }

    /// <summary>
    /// Fills the panel from raw values. A negative ID hides its widget, and for the left and right
    /// portraits also hides the matching frame. Null text becomes an empty label, and a negative
    /// voiceID plays nothing. When onNew is true, the labels just set are pushed as a new list
    /// entry, because PushInfoList clones the Info Tex object that holds them.
    /// </summary>
    public override void SetFilmData( int backID, int leftID, int rightID, int showBackID, string head, string info, int voiceID, bool onNew )
    {
        Texture2D tempTex = null;


        if (this.BackTex)
        {
            if (backID < 0)
            {
                this.BackTex.gameObject.SetActive(false);
            }
            else
            {
                this.BackTex.gameObject.SetActive(true);
                // The background picture is looked up by area ID through the map info manager.
                tempTex = this.UIManager.PlayerPackData.MapInfoManager.GetAreaPic(backID);
                this.UIManager.SetCompValue(null, tempTex, "Texture2D", this.BackTex, "UITexture", true, true);
            }
        }

        if (this.HeadLeftTex)
        {
            if (leftID < 0)
            {
                this.HeadLeftTex.gameObject.SetActive(false);
                this.LeftObject.SetActive(false);
            }
            else
            {
                this.HeadLeftTex.gameObject.SetActive(true);
                this.LeftObject.SetActive(true);

                this.UIManager.SetUICardShowTex(this.HeadLeftTex, null, null, leftID, LeftShowType);
            }
        }

        if (this.HeadRightTex)
        {
            if (rightID < 0)
            {
                this.HeadRightTex.gameObject.SetActive(false);
                this.RightObject.SetActive(false);
            }
            else
            {
                this.HeadRightTex.gameObject.SetActive(true);
                this.RightObject.SetActive(true);

                this.UIManager.SetUICardShowTex(this.HeadRightTex, null, null, rightID, RightShowType);
            }
        }

        if (this.HeadBackTex)
        {
            if (showBackID < 0)
            {
                this.HeadBackTex.gameObject.SetActive(false);
            }
            else
            {
                this.HeadBackTex.gameObject.SetActive(true);

                this.UIManager.SetUICardShowTex(this.HeadBackTex, null, null, showBackID, MidShowType);
            }
        }

        if (InfoLabel)
        {
            if (info == null)
            {
                this.UIManager.SetCompValue(string.Empty, string.Empty, true, this.InfoLabel, "UILabel", true);
            }
            else
            {
                this.UIManager.SetCompValue(string.Empty, info, true, this.InfoLabel, "UILabel", true);
            }
        }

        if (HeadLabel)
        {
            if (head == null)
            {
                this.UIManager.SetCompValue(string.Empty, string.Empty, true, this.HeadLabel, "UILabel", true);
            }
            else
            {
                this.UIManager.SetCompValue(string.Empty, head, true, this.HeadLabel, "UILabel", true);
            }
        }

        if (voiceID >= 0)
        {
            this.UIManager.Sound.CastTypeVoice(voiceID);
        }

        if(onNew)
        {
            this.StartCoroutine( this.PushInfoList() );   
        }
    }

    /// <summary>
    /// Works like the raw overload but reads a talk entry; a null film hides every image and blanks
    /// both labels, as if every ID were negative.
    /// </summary>
    public override void SetFilmData(FilmTalkContent film, bool onNew)
    {
        Texture2D tempTex = null;

        if (this.BackTex)
        {
            if (film == null || film.BackID < 0)
            {
                this.BackTex.gameObject.SetActive(false);
            }
            else
            {
                this.BackTex.gameObject.SetActive(true);
                tempTex = this.UIManager.PlayerPackData.MapInfoManager.GetAreaPic(film.BackID);
                this.UIManager.SetCompValue(null, tempTex, "Texture2D", this.BackTex, "UITexture", true, true);
            }
        }

        if (this.HeadLeftTex)
        {
            if (film == null || film.ShowLeftID < 0)
            {
                this.HeadLeftTex.gameObject.SetActive(false);
                this.LeftObject.SetActive(false);
            }
            else
            {
                this.HeadLeftTex.gameObject.SetActive(true);
                this.LeftObject.SetActive(true);

                this.UIManager.SetUICardShowTex(this.HeadLeftTex, null, null, film.ShowLeftID, LeftShowType);
            }
        }

        if (this.HeadRightTex)
        {
            if (film == null || film.ShowRightID < 0)
            {
                this.HeadRightTex.gameObject.SetActive(false);
                this.RightObject.SetActive(false);
            }
            else
            {
                this.HeadRightTex.gameObject.SetActive(true);
                this.RightObject.SetActive(true);

                this.UIManager.SetUICardShowTex(this.HeadRightTex, null, null, film.ShowRightID, RightShowType);
            }
        }

        if (this.HeadBackTex)
        {
            if (film == null || film.ShowBackID < 0)
            {
                this.HeadBackTex.gameObject.SetActive(false);
            }
            else
            {
                this.HeadBackTex.gameObject.SetActive(true);

                this.UIManager.SetUICardShowTex(this.HeadBackTex, null, null, film.ShowBackID, MidShowType);
            }
        }

        if (InfoLabel)
        {
            if (film == null)
            {
                this.UIManager.SetCompValue(string.Empty, string.Empty, true, this.InfoLabel, "UILabel", true);
            }
            else
            {
                this.UIManager.SetCompValue(string.Empty, film.Content, true, this.InfoLabel, "UILabel", true);
            }
        }

        if (HeadLabel)
        {
            if (film == null)
            {
                this.UIManager.SetCompValue(string.Empty, string.Empty, true, this.HeadLabel, "UILabel", true);
            }
            else
            {
                this.UIManager.SetCompValue(string.Empty, film.HeadName, true, this.HeadLabel, "UILabel", true);
            }
        }

        if (film != null && film.VoiceID >= 0)
        {
            this.UIManager.Sound.CastTypeVoice(film.VoiceID);
        }

        if (onNew)
        {
            this.StartCoroutine(this.PushInfoList());
        }
    }

    /// <summary>
    /// Shows the next talk entry, or ends the film when there is none. Example: with three entries
    /// and OnShowID at 2, the test 2 &gt;= 3 - 1 holds, so OnSkip runs; at OnShowID 1, entry 2 is
    /// shown. The bounds test comes first, so the array is never read past its end, and a null
    /// entry also ends the film even if more follow.
    /// </summary>
    public override IEnumerator NextData()
    {
        if (this.StoryFilmMode)
        {
            OnSkip(null);
            yield break;
        }

        if (this.OnShowNext)
        {
            yield break;
        }

        if (NowFilmData == null
            || this.OnShowID >= (this.NowFilmData.TalkDataArr.Length - 1)
            || this.NowFilmData.TalkDataArr[this.OnShowID + 1] == null)
        {
            OnSkip(null);
            yield break;
        }

        // The flag is set before the entry is drawn and cleared only after the wait, so presses
        // during MinShowTime are dropped.
        this.OnShowNext = true;
        this.OnShowID += 1;
        SetFilmData(this.NowFilmData.TalkDataArr[this.OnShowID], true);

        yield return new WaitForSeconds(this.MinShowTime);
        this.OnShowNext = false;
    }

    /// <summary>
    /// Started as a coroutine because NextData waits MinShowTime after each entry.
    /// </summary>
    public override void OnNext(GameObject button)
    {
        this.StartCoroutine(this.NextData());
    }

    /// <summary>
    /// Stops any playing voice (id -1), hides the UI, and runs the end callback once. The callback
    /// is cleared before it runs, so a repeated skip does not fire it again. Film state is reset
    /// first too, so a film that the callback starts keeps its own data and callback.
    /// </summary>
    public override void OnSkip(GameObject button)
    {
        UIManager.Sound.CastTypeVoice(-1);

        this.ShowUI(false);

        Action procfunc = this.ProcFunc;
        this.ProcFunc = null;
        this.NowFilmData = null;
        this.OnShowMap = -1;
        this.OnShowNode = -1;
        this.OnShowID = -1;
        this.StoryFilmMode = false;

        if (procfunc != null)
        {
            procfunc();
        }
    }

    /// <summary>
    /// Redraws the current entry with onNew false, so its voice plays again without pushing a
    /// duplicate list entry.
    /// </summary>
    public override void OnSound(GameObject button)
    {
        if (this.NowFilmData != null && this.OnShowID >= 0)
        {
            this.SetFilmData(this.NowFilmData.TalkDataArr[this.OnShowID], false);
        }
    }

    /// <summary>
    /// Starts a film from its first entry; a null film is ignored and leaves the current state as
    /// it was. StartCoroutine runs NextData up to its first wait at once, so entry 0 is already
    /// shown when the following lines run.
    /// </summary>
    public override void SetData( FilmContent film )
    {
        if (film == null)
        {
            return;
        }

        this.NowFilmData = film;
        OnShowMap = film.MapID;
        OnShowNode = film.NodeID;
        OnShowID = -1;

        this.InitInfoList();
        this.StartCoroutine(this.NextData());

        // Dragging is detached, and the list's position and clip offset return to their start,
        // clearing any scroll left from an earlier film.
        this.DragScroll.scrollView = null;

        UIPanel panel;
        Vector3 tpos = this.InfoListObject.transform.localPosition;
        tpos.y = InitListInfoObjectY;
        this.InfoListObject.transform.localPosition = tpos;

        panel = this.InfoListObject.GetComponent(typeof(UIPanel)) as UIPanel;

        if (panel)
        {
            panel.clipOffset = Vector2.zero;
        }
    }

    /// <summary>
    /// Clears the list before a new film. The template is hidden even when Info List is missing, so
    /// it never shows on its own in list mode.
    /// </summary>
    public override void InitInfoList()
    {
        if (!this.UseListInfoMode)
        {
            return;
        }

        this.InfoObject.SetActive(false);

        if (this.InfoListObject == null)
        {
            return;
        }

        foreach (Transform child in this.InfoListObject.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Pushes the current Info Tex contents into the list as a new entry, after moving every
    /// existing entry down one slot.
    /// </summary>
    public override IEnumerator PushInfoList()
    {
        if (!this.UseListInfoMode)
        {
            yield break;
        }

        int childNum = 0;

        foreach (Transform child in this.InfoListObject.transform)
        {
            GameObject childObj = child.gameObject;

            childNum += 1;

            TweenPosition posTween = childObj.GetComponent(typeof(TweenPosition)) as TweenPosition;

            if (posTween)
            {
                // While a move tween is still running, its target is used in place of the current
                // position, so quick pushes stack up. Example: with a height of 200, a child still
                // tweening to y -200 is sent to -400 by the next push.
                Vector3 newpos = posTween.enabled ? posTween.to : child.localPosition;
                newpos.y = newpos.y - this.ListInfoObjectHeight;

                TweenPosition.Begin(childObj, this.ListInfoShowDownLastTime, newpos);
            }

            TweenAlpha alphaTween = childObj.GetComponent(typeof(TweenAlpha)) as TweenAlpha;

            if (alphaTween)
            {
                TweenAlpha.Begin(childObj, this.ListInfoShowDownLastTime, this.ListInfoObjectAlpha);
            }
        }

        // Only entries already in the list are counted, not the new clone. With ListInfoCanDragNum
        // at 3, three old entries leave dragging off and a fourth turns it on.
        if (childNum <= this.ListInfoCanDragNum)
        {
            this.DragScroll.scrollView = null;
        }
        else
        {
            if (this.DragScroll.scrollView == null)
            {
                this.DragScroll.scrollView = this.InfoListObject.GetComponent(typeof(UIScrollView)) as UIScrollView;
            }
        }

        yield return new WaitForSeconds(this.ListInfoShowDelayTime);

        // The clone goes under Info List and is the only copy shown, while the template stays
        // inactive; its scale tween replays from the start so each entry animates in.
        GameObject newobj = (GameObject)Instantiate(this.InfoObject) as GameObject;
        newobj.transform.parent = this.InfoListObject.transform;
        this.InfoObject.SetActive(false);
        newobj.SetActive(true);

        TweenScale scaleTween = newobj.GetComponent(typeof(TweenScale)) as TweenScale;
        if (scaleTween != null)
        {
            scaleTween.ResetToBeginning();
            scaleTween.Play(true);
        }
    }

    /// <summary>
    /// The callback is stored before the film is checked, so a missing or empty film still fires it
    /// at once through OnSkip.
    /// </summary>
    public override void ShowFilm(FilmContent film, Action procfunc)
    {
        this.InitUI();
        this.ProcFunc = procfunc;

        if (film == null || film.CheckEmpty())
        {
            OnSkip(null);
        }
        else
        {
            this.SetData(film);
            this.ShowUI(true);
        }
    }

    /// <summary>
    /// Finds a film by map and node. A negative node picks the map's own film; otherwise the node's
    /// film is used, or its hidden variant when hide is true. Any ID out of range or any missing
    /// content leaves film null, which ShowFilm ends at once, with the callback.
    /// </summary>
    public override void ShowFilm(int mapid, int nodeid, bool hide, Action procfunc)
    {
        this.InitUI();
        FilmContent film = null;
        MapContent mapcon = null;

        if (mapid >= 0 && mapid < this.UIManager.PlayerPackData.MapInfoManager.MaxMapNum)
        {
            mapcon = this.UIManager.PlayerPackData.MapInfoManager.GetMapContainData(mapid);

            if (mapcon != null)
            {
                if (nodeid < 0)
                {
                    film = mapcon.Film;
                }
                else
                {
                    if (nodeid < mapcon.NodeContentArr.Length)
                    {
                        NodeContent tempnodecon = mapcon.NodeContentArr[nodeid];

                        if (tempnodecon != null)
                        {
                            film = (hide ? tempnodecon.FilmHide : tempnodecon.Film);
                        }
                    }
                }
            }
        }

        ShowFilm(film, procfunc);
    }

    /// <summary>
    /// Shows one story line from an array holding background, left, right and middle IDs, then head
    /// and info, in that order. The IDs must be boxed ints and the texts strings, or the casts
    /// throw. It returns false and ends the talk when the array has fewer than six items or a
    /// background ID of zero or more; otherwise it shows the line with no background or voice and
    /// returns true.
    /// </summary>
    public override bool ShowStoryTalk(UnityScript.Lang.Array arr)
    {
        this.InitUI();
        // Set here and cleared by OnSkip, which ends the talk: NextData ends it at once.
        this.StoryFilmMode = true;
        // Ending the talk through OnSkip therefore calls the story's SetJumpPause.
        this.ProcFunc = ((StoryCore)this.UIManager.BaseClass.story).SetJumpPause;

        if (arr == null || arr.length < 6)
        {
            this.OnSkip(null);  // escape here                           
            return false;
        }

        int backID = (int)arr[0];
        int leftID = (int)arr[1];
        int rightID = (int)arr[2];
        int showID = (int)arr[3];
        string head = (string)arr[4];
        string info = (string)arr[5];

        if (backID >= 0)
        {
            this.OnSkip(null);  // escape here	
            return false;
        }

        this.SetFilmData(-1, leftID, rightID, showID, head, info, -1, true);
        this.ShowUI(true);
        this.UIManager.OnBattleEnterWaiting = false;

        return true;
    }

    /// <summary>
    /// InitUI runs before each toggle; SetObject also uses this to switch the UI on while it
    /// resolves widgets.
    /// </summary>
    public override void ShowUI(bool active)
    {
        this.InitUI();
        this.UIObject.SetActive(active);
    }
	
	/// <summary>
	/// Every film method uses the widgets resolved here, so they rely on Start having run first.
	/// </summary>
	public override void Start()
	{
		SetObject();
	}
}
