using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ZALLARELBaseUI : MonoBehaviour
{
    public ZALLARELBaseUIManager UIManager;

    public GameObject UIObject;

    public bool CommonUI;

    [NonSerialized]
    public GameObject PanelObject;

    [NonSerialized]
    public UIPanel Panel;

    [NonSerialized]
    public UIToggle PanelToggle;

    [NonSerialized]
    public GameObject TopBackObject;

    public string PanelName;

    private bool ToFade;

    private bool LastTopFade;

    private bool SetLast;

    private Vector3 LastTopBackPosition;

    private int SetTopBack;

    private Vector3 SetTopBackPosition;

    [NonSerialized]
    public bool Inited;

    public bool Started;

    private bool SetSceneType;

    public ZALLARELBaseUI()
    {
        CommonUI = true;
    }

    public virtual void Refresh()
    {
    }

    public virtual int GetStat()
    {
        return 0;
    }

    public virtual void FreshTopBack()
    {
        if ((bool)UIManager && (bool)UIManager.TopUI && UIManager.TopUI.BackButton != null && (bool)UIManager.BaseClass && UIManager.BaseClass.GUIActive && !UIManager.BaseClass.GUIInit)
        {
            LastTopBackPosition = UIManager.TopUI.BackButton.Button.gameObject.transform.localPosition;
            // A SetTopBack of -1 means no marker was found; when SetBackPosition returns false,
            // the manager's default BackButtonPosition is kept instead of the live one.
            SetLast = UIManager.TopUI.SetBackPosition(SetTopBack == -1, SetTopBackPosition);
            if (!SetLast)
            {
                LastTopBackPosition = UIManager.TopUI.BackButtonPosition;
            }
        }
    }

    public virtual void CheckUI(bool active)
    {
        StartCoroutine(CheckUI(active, true));
    }

    public virtual void SetShowUI(bool active)
    {
        if ((bool)UIObject)
        {
            UIObject.SetActive(active);
        }
    }

    public virtual bool CheckShow()
    {
        // In toggle mode the toggle value decides visibility, since the object stays active while
        // fading.
        return (bool)UIObject && (bool)UIManager && (bool)Panel && ((PanelToggle != null && UIManager.UseToggleMode) ? PanelToggle.value : UIObject.activeSelf);
    }

    /// <summary>
    /// Coroutine that shows or hides the panel, records the back-button anchor once, then tells the
    /// manager; with a toggle in toggle mode, hiding waits ToggleTime before deactivating.
    /// </summary>
    public virtual IEnumerator CheckUI(bool active, bool checkui)
    {
        if ((bool)PanelObject && Panel == null)
        {
            Panel = PanelObject.GetComponent<UIPanel>();
        }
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
                // Hiding in toggle mode leaves the object active so the toggle can fade before
                // deactivation.
                if (active || !UIManager.UseToggleMode)
                {
                    UIObject.SetActive(active);
                    ToFade = false;
                }
                if (!active && UIManager.UseToggleMode)
                {
                    // A show during the wait clears ToFade, so a stale hide does not deactivate a
                    // panel that was reopened.
                    ToFade = true;
                    yield return new WaitForSeconds(UIManager.ToggleTime);
                    if (ToFade)
                    {
                        UIObject.SetActive(false);
                    }
                }
                if (active)
                {
                    toggle.value = true;
                }
            }
            else
            {
                UIObject.SetActive(active);
            }
        }
        // SetTopBack is 0 until the first run, then 1 if a back-position marker was found or -1 if
        // not, so this lookup and the CommonUIList push happen only once.
        if ((bool)UIManager && SetTopBack == 0)
        {
            if (CommonUI)
            {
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
        if ((bool)UIManager && checkui)
        {
            // LastTopFade is captured only on show, so the matching hide passes the same fade flag
            // the show used.
            if (active && (bool)UIManager.TopUI)
            {
                LastTopFade = UIManager.TopUI.TopFade;
            }
            UIManager.CheckUI(this, active, LastTopFade);
            // The back button is moved only while the GUI is active and not initialising.
            if ((bool)UIManager && (bool)UIManager.TopUI && UIManager.TopUI.BackButton != null && (bool)UIManager.BaseClass && UIManager.BaseClass.GUIActive && !UIManager.BaseClass.GUIInit)
            {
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
                    // On hide, the back position recorded by the show is not restored here.
                    SetLast = false;
                }
            }
        }
        if (CommonUI && active && (bool)UIManager && (bool)UIManager.GuideUI && UIManager.GuideUI.OnActive)
        {
            UIManager.GuideUI.CheckFlagUI(this);
        }
    }

    public virtual void StartUI()
    {
    }

    /// <summary>
    /// Runs once per instance; each first call adds one to InitNum, which counts initialised
    /// screens.
    /// </summary>
    public virtual void InitUI()
    {
        if (!Started)
        {
            Started = true;
            StartUI();
            if (UIManager == null)
            {
                // Falls back to the manager on the object named "Data Logic Root"; if that object
                // or component is absent, the next line fails.
                UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
            }
            UIManager.InitNum = UIManager.InitNum + 1;
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Main()
    {
    }
}
