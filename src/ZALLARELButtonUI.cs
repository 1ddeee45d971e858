/*
 * Wraps one NGUI button and the child objects it finds under it ("Normal", "Click", "New", "Head",
 * "Back", "Label"), plus an optional UIToggle, behind null-tolerant setters. Construct or reuse an
 * instance through New, then call InitButton to collect the children, bind the click handler and
 * record the resting position and depth. Each InitButton call for a different owning UI, and each
 * SetShow call, moves the current handler, owner and visibility into Last and pushes the old Last
 * onto a bounded stack. ReturnLastCallStat pops that history to put back the previous handler,
 * owner and visibility.
 */
using System;
using Boo.Lang.Runtime;
using CompilerGenerated;
using UnityEngine;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Holds the component references and the Now/Last/stack history. Most public methods do nothing,
/// or return null or -1, when Button is missing or destroyed.
/// </summary>
[Serializable]
public class ZALLARELButtonUI
{
    public UIButton Button;

    public UILabel Label;

    public GameObject NormalObject;

    public UITexture NormalTex;

    public GameObject ClickObject;

    public UITexture ClickTex;

    public GameObject NewObject;

    public GameObject HeadObject;

    public UITexture HeadTex;

    public GameObject BackObject;

    public UITexture BackTex;

    public UITexture NewTex;

    public UIToggle Toggle;

    /// <summary>
    /// History of owning UIs older than LastUI, capped at MaxStackNum entries. InitButton pushes
    /// onto it and ReturnLastCallStat pops from it.
    /// </summary>
    private Array StackUI;

    /// <summary>
    /// Click handlers older than LastFunc; kept in step with StackUI by InitButton.
    /// </summary>
    private Array StackCallFunc;

    /// <summary>
    /// Visibility flags older than LastShow; filled only by SetShow, so its depth can differ from
    /// StackUI and StackCallFunc.
    /// </summary>
    private Array StackShow;

    private ZALLARELBaseUI LastUI;

    private ZALLARELBaseUI NowUI;

    private mv LastFunc;

    private mv NowFunc;

    private bool LastShow;

    private bool NowShow;

    private int MaxStackNum;

    /// <summary>
    /// Local position of the button captured by InitButton, which ResetPos restores.
    /// </summary>
    private Vector3 OPos;

    /// <summary>
    /// Depth of NormalTex captured by InitButton, which ResetPos restores.
    /// </summary>
    private int ODepth;

    /// <summary>
    /// Starts with empty history, both visibility states true and a cap of 10 entries per stack.
    /// </summary>
    public ZALLARELButtonUI()
    {
        this.StackUI = new Array();
        this.StackCallFunc = new Array();
        this.StackShow = new Array();
        this.LastShow = true;
        this.NowShow = true;
        this.MaxStackNum = 10;
    }

    public ZALLARELButtonUI(ZALLARELBaseUIManager mgr, GameObject rootObject, string btnName)
    {
        this.StackUI = new Array();
        this.StackCallFunc = new Array();
        this.StackShow = new Array();
        this.LastShow = true;
        this.NowShow = true;
        this.MaxStackNum = 10;
        // Runs the lookup on every call to this overload. A manager, when given, takes priority
        // over a direct child search under rootObject.
        if (true || !Button)
        {
            if ((bool)mgr)
            {
                Button = (UIButton)mgr.FindUIComponent(rootObject, btnName, "UIButton");
            }
            else if ((bool)rootObject)
            {
                // A non-empty name is searched for under rootObject; an empty name means
                // rootObject itself carries the UIButton.
                if (btnName != string.Empty)
                {
                    Transform val = rootObject.transform.Find(btnName);
                    Button = val.gameObject.GetComponent<UIButton>();
                }
                else
                {
                    Button = rootObject.GetComponent<UIButton>();
                }
            }
        }
    }

    public ZALLARELButtonUI(ZALLARELBaseUIManager mgr, GameObject rootObject, string btnName, bool force)
    {
        this.StackUI = new Array();
        this.StackCallFunc = new Array();
        this.StackShow = new Array();
        this.LastShow = true;
        this.NowShow = true;
        this.MaxStackNum = 10;
        // With force false the Button field is still unset at this point, so the lookup runs in
        // both cases.
        if (force || !Button)
        {
            if ((bool)mgr)
            {
                Button = (UIButton)mgr.FindUIComponent(rootObject, btnName, "UIButton");
            }
            else if ((bool)rootObject)
            {
                if (btnName != string.Empty)
                {
                    Transform val = rootObject.transform.Find(btnName);
                    Button = val.gameObject.GetComponent<UIButton>();
                }
                else
                {
                    Button = rootObject.GetComponent<UIButton>();
                }
            }
        }
    }

    public static ZALLARELButtonUI New(ZALLARELButtonUI ui, ZALLARELBaseUIManager mgr, GameObject rootObject, string btnName)
    {
        // Reuses the existing wrapper only while its Button is still alive and the global force
        // flag is off; otherwise builds a fresh one, which drops the old history.
        if (!core.UseUIForceInit && ui != null && (bool)ui.Button)
        {
            return ui;
        }
        return new ZALLARELButtonUI(mgr, rootObject, btnName, false);
    }

    public static ZALLARELButtonUI New(ZALLARELButtonUI ui, ZALLARELBaseUIManager mgr, GameObject rootObject, string btnName, bool force)
    {
        // Same reuse rule as the other overload, but the caller decides whether to force a
        // rebuild.
        if (!force && ui != null && (bool)ui.Button)
        {
            return ui;
        }
        return new ZALLARELButtonUI(mgr, rootObject, btnName, false);
    }

    public static ZALLARELButtonUI[] NewArr(ZALLARELButtonUI[] uiArr, int num)
    {
        // Keeps an array that already has at least num slots; a new array holds num null entries
        // that the caller must fill, for example through New.
        if (uiArr != null && uiArr.Length >= num)
        {
            return uiArr;
        }
        return new ZALLARELButtonUI[num];
    }

    public virtual ZALLARELBaseUI GetNowUI()
    {
        return this.NowUI;
    }

    public virtual mv GetNowFunc()
    {
        return this.NowFunc;
    }

    /// <summary>
    /// Puts back the position and NormalTex depth saved by InitButton; before InitButton has run
    /// these are the zero vector and depth 0.
    /// </summary>
    public virtual void ResetPos()
    {
        if ((bool)Button)
        {
            Button.gameObject.transform.localPosition = this.OPos;
            if ((bool)this.NormalTex)
            {
                this.NormalTex.depth = this.ODepth;
            }
        }
    }

    public virtual void FreshLastCallStat()
    {
    }

    /// <summary>
    /// Steps the history back one entry: Last becomes Now, and the next older entries are popped
    /// into Last. When the popped UI is the same non-null UI that was just restored, that entry is
    /// skipped, and one extra entry is also dropped from the handler and visibility stacks.
    /// Example: after InitButton(A, f1) and then InitButton(B, f2), this call rebinds f1 and sets
    /// NowUI to A; LastUI and LastFunc become null because only nulls were pushed.
    /// </summary>
    public virtual void ReturnLastCallStat()
    {
        if (!this.Button)
        {
            return;
        }
        // Rebinds the click and visibility before any fields change, so the screen matches the
        // state being restored.
        UIEventListener.Get(Button.gameObject).onClick = na.Adapt(this.LastFunc);
        this.Button.gameObject.SetActive(this.LastShow);
        this.NowFunc = this.LastFunc;
        this.LastFunc = null;
        this.NowShow = this.LastShow;
        this.LastShow = true;
        this.NowUI = this.LastUI;
        this.LastUI = null;
        bool freshFunc = false;
        // The three stacks are popped independently, so an empty stack leaves null for the UI and
        // handler and true for visibility.
        if (this.StackUI.length > 0)
        {
            this.LastUI = (ZALLARELBaseUI)RuntimeServices.Coerce(this.StackUI.pop(), typeof(ZALLARELBaseUI));
            if (this.LastUI == this.NowUI && this.LastUI != null)
            {
                freshFunc = true;
                if (this.StackUI.length > 0)
                {
                    this.LastUI = (ZALLARELBaseUI)RuntimeServices.Coerce(this.StackUI.pop(), typeof(ZALLARELBaseUI));
                }
                else
                {
                    this.LastUI = null;
                }
            }
        }
        if (this.StackCallFunc.length > 0)
        {
            this.LastFunc = (mv)RuntimeServices.Coerce(this.StackCallFunc.pop(), typeof(mv));
            if (freshFunc)
            {
                if (this.StackCallFunc.length > 0)
                {
                    this.LastFunc = (mv)RuntimeServices.Coerce(this.StackCallFunc.pop(), typeof(mv));
                }
                else
                {
                    this.LastFunc = null;
                }
            }
        }
        if (this.StackShow.length > 0)
        {
            this.LastShow = RuntimeServices.UnboxBoolean(this.StackShow.pop());
            if (freshFunc)
            {
                if (this.StackShow.length > 0)
                {
                    this.LastShow = RuntimeServices.UnboxBoolean(this.StackShow.pop());
                }
                else
                {
                    this.LastShow = true;
                }
            }
        }
    }

    public virtual bool InitButton(mv onClickFunc)
    {
        return this.InitButton(null, onClickFunc, true);
    }

    public virtual bool InitButton(mv onClickFunc, bool force)
    {
        return this.InitButton(null, onClickFunc, force);
    }

    public virtual bool InitButton(ZALLARELBaseUI ui, mv onClickFunc)
    {
        return this.InitButton(ui, onClickFunc, true);
    }

    /// <summary>
    /// Looks up each child reference when force is set or the reference is missing, so repeated
    /// calls with force false keep existing references. Returns true only when ui differs from the
    /// current owner, which is the case where history is recorded.
    /// </summary>
    public virtual bool InitButton(ZALLARELBaseUI ui, mv onClickFunc, bool force)
    {
        if (this.Button)
        {
            if (force || !this.NormalObject)
            {
                Transform val = this.Button.gameObject.transform.FindChild("Normal");
                if ((bool)val)
                {
                    this.NormalObject = val.gameObject;
                }
            }
            if (force || !this.NormalTex)
            {
                if ((bool)this.NormalObject)
                {
                    this.NormalTex = this.NormalObject.transform.GetComponent<UITexture>();
                }
            }
            if (force || !this.ClickObject)
            {
                Transform val2 = this.Button.gameObject.transform.FindChild("Click");
                if ((bool)val2)
                {
                    this.ClickObject = val2.gameObject;
                }
            }
            if (force || !this.ClickTex)
            {
                if ((bool)this.ClickObject)
                {
                    this.ClickTex = this.ClickObject.transform.GetComponent<UITexture>();
                }
            }
            if (force || !this.NewObject)
            {
                Transform val3 = this.Button.gameObject.transform.FindChild("New");
                if ((bool)val3)
                {
                    this.NewObject = val3.gameObject;
                    // The "New" marker starts hidden each time it is found; SetShowNew turns it
                    // on.
                    this.NewObject.SetActive(false);
                }
            }
            if (force || !this.NewTex)
            {
                if ((bool)this.NewObject)
                {
                    this.NewTex = this.NewObject.transform.GetComponent<UITexture>();
                }
            }
            if (force || !this.HeadObject)
            {
                Transform val4 = this.Button.gameObject.transform.FindChild("Head");
                if ((bool)val4)
                {
                    this.HeadObject = val4.gameObject;
                }
            }
            if (force || !this.HeadTex)
            {
                if ((bool)this.HeadObject)
                {
                    this.HeadTex = this.HeadObject.transform.GetComponent<UITexture>();
                }
            }
            if (force || !this.BackObject)
            {
                Transform val5 = this.Button.gameObject.transform.FindChild("Back");
                if ((bool)val5)
                {
                    this.BackObject = val5.gameObject;
                }
            }
            if (force || !this.BackTex)
            {
                if ((bool)this.BackObject)
                {
                    this.BackTex = this.BackObject.transform.GetComponent<UITexture>();
                }
            }
            // A null handler leaves the existing onClick binding in place, but it is still
            // recorded as NowFunc below if the owner changes.
            if (onClickFunc != null)
            {
                UIEventListener.Get(Button.gameObject).onClick = na.Adapt(onClickFunc);
            }
            if (force || !this.Label)
            {
                Transform val6 = this.Button.gameObject.transform.FindChild("Label");
                if ((bool)val6)
                {
                    this.Label = val6.GetComponent<UILabel>();
                }
            }
            // The resting position and depth are captured again on every call, so a later ResetPos
            // returns to the state at the most recent InitButton.
            if (this.Button != null)
            {
                this.OPos = this.Button.gameObject.transform.localPosition;
                if ((bool)this.NormalTex)
                {
                    this.ODepth = this.NormalTex.depth;
                }
            }
            if (force || !this.Toggle)
            {
                this.Toggle = this.Button.gameObject.GetComponent<UIToggle>();
            }
            if ((bool)this.Toggle)
            {
                // instantTween makes toggle state changes take effect immediately rather than
                // animating.
                this.Toggle.instantTween = true;
            }
            // Calling again with the same owner, including null after null, rebinds the click but
            // records no history. Overloads without a ui argument pass null, so they add history
            // only while some non-null UI is the owner.
            if (ui != this.NowUI)
            {
                // With 10 entries already stored, the oldest is shifted off before the push, so
                // each stack never holds more than MaxStackNum.
                if (this.StackCallFunc.length >= this.MaxStackNum)
                {
                    this.StackCallFunc.shift();
                }
                this.StackCallFunc.push(this.LastFunc);
                this.LastFunc = this.NowFunc;
                this.NowFunc = onClickFunc;
                if (this.StackUI.length >= this.MaxStackNum)
                {
                    this.StackUI.shift();
                }
                this.StackUI.push(this.LastUI);
                this.LastUI = this.NowUI;
                this.NowUI = ui;
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Returns 1 when selected, 0 when not, and -1 when there is no button, it is disabled, or it
    /// has no UIToggle.
    /// </summary>
    public virtual int CheckSelected()
    {
        if ((bool)this.Button)
        {
            if (this.Button.isEnabled)
            {
                UIToggle toggle = this.Toggle;
                return (toggle != null) ? (toggle.value ? 1 : 0) : (-1);
            }
            return -1;
        }
        return -1;
    }

    public virtual void SetSelected(object selected)
    {
        if ((bool)this.Button && this.Button.isEnabled)
        {
            UIToggle toggle = this.Toggle;
            if (toggle == null)
            {
                return;
            }
            // optionCanBeNone is set before a falsy value is assigned, since NGUI's UIToggle
            // checks it before letting a grouped toggle turn off. It is never reset to false here.
            if (!RuntimeServices.ToBool(selected))
            {
                toggle.optionCanBeNone = true;
            }
            toggle.value = RuntimeServices.UnboxBoolean(selected);
        }
    }

    /// <summary>
    /// Changes whether the button can be pressed by switching its layer between "NGUI" and "Fade"
    /// by name, leaving isEnabled alone. Does nothing while the button is disabled.
    /// </summary>
    public virtual void SetButtonCanPress(bool use)
    {
        if ((bool)this.Button && this.Button.isEnabled)
        {
            if (use)
            {
                this.Button.gameObject.layer = LayerMask.NameToLayer("NGUI");
            }
            else
            {
                this.Button.gameObject.layer = LayerMask.NameToLayer("Fade");
            }
        }
    }

    public virtual void SetLabel(string content)
    {
        if (!this.Button)
        {
            return;
        }
        // Finds the label lazily when InitButton has not set it; with no "Label" child, the text
        // is dropped.
        if (!this.Label)
        {
            Transform val = this.Button.gameObject.transform.FindChild("Label");
            if ((bool)val)
            {
                this.Label = val.GetComponent<UILabel>();
            }
        }
        if ((bool)this.Label)
        {
            this.Label.text = content;
        }
    }

    public virtual void SetActive(bool active)
    {
        if ((bool)this.Button)
        {
            this.Button.isEnabled = active;
        }
    }

    /// <summary>
    /// Reports the visibility recorded by SetShow or ReturnLastCallStat, not the object's actual
    /// active state.
    /// </summary>
    public virtual bool CheckShow()
    {
        if ((bool)this.Button)
        {
            return this.NowShow;
        }
        return false;
    }

    public virtual void SetShow(bool show)
    {
        if (!this.Button)
        {
            return;
        }
        this.Button.gameObject.SetActive(show);
        // Records visibility history in the same bounded, oldest-dropped way InitButton records
        // handlers.
        if (this.StackShow.length >= this.MaxStackNum)
        {
            this.StackShow.shift();
        }
        this.StackShow.push(this.LastShow);
        this.LastShow = this.NowShow;
        this.NowShow = show;
    }

    public virtual void SetStatClick(bool clicked)
    {
        if (this.Button)
        {
            if ((bool)this.ClickObject)
            {
                this.ClickObject.SetActive(clicked);
            }
        }
    }

    public virtual void SetStatNormal(bool show)
    {
        if ((bool)this.Button && (bool)this.NormalObject)
        {
            this.NormalObject.SetActive(show);
        }
    }

    public virtual void SetShowNew(bool show)
    {
        if ((bool)this.Button && (bool)this.NewObject)
        {
            this.NewObject.SetActive(show);
        }
    }

    public virtual void SetShowBack(bool show)
    {
        if ((bool)this.Button && (bool)this.BackObject)
        {
            this.BackObject.SetActive(show);
        }
    }

    /// <summary>
    /// A null texture disables the UITexture instead of drawing an empty one; the three other
    /// texture setters follow the same rule.
    /// </summary>
    public virtual void SetButtonBack(Texture2D picTex)
    {
        if ((bool)this.Button && (bool)this.BackTex)
        {
            this.BackTex.mainTexture = picTex;
            this.BackTex.enabled = picTex != null;
        }
    }

    public virtual UITexture GetButtonBackTex()
    {
        if ((bool)this.Button)
        {
            return BackTex;
        }
        return null;
    }

    public virtual void SetButtonHead(Texture2D picTex)
    {
        if ((bool)this.Button && (bool)this.HeadTex)
        {
            this.HeadTex.mainTexture = picTex;
            this.HeadTex.enabled = picTex != null;
        }
    }

    public virtual UITexture GetButtonHeadTex()
    {
        if ((bool)this.Button)
        {
            return HeadTex;
        }
        return null;
    }

    public virtual void SetButtonNormal(Texture2D picTex)
    {
        if ((bool)this.Button && (bool)this.NormalTex)
        {
            this.NormalTex.mainTexture = picTex;
            this.NormalTex.enabled = picTex != null;
        }
    }

    public virtual void SetButtonClick(Texture2D picTex)
    {
        if ((bool)this.Button && (bool)this.ClickTex)
        {
            this.ClickTex.mainTexture = picTex;
            this.ClickTex.enabled = picTex != null;
        }
    }

    public virtual UITexture GetButtonNormal()
    {
        if ((bool)this.Button)
        {
            return NormalTex;
        }
        return null;
    }

    public virtual UITexture GetButtonClick()
    {
        if ((bool)this.Button)
        {
            return ClickTex;
        }
        return null;
    }
}
