/*
 * Drives a waiting overlay through the states kept in NowStat. ShowStat(1) shows the waiting text.
 * ShowStat(2) shows the error text and, after timed checks, closes the overlay by itself. OnPress
 * closes it early only in state 3.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ZALLARELWaitingUI : ZALLARELBaseUI
{
    public string UIObjectName;

    [System.NonSerialized]
    public UILabel StatLabel;

    [System.NonSerialized]
    public ZALLARELButtonUI OkeyButton;

    public int NowStat;//-1 closed; 1 waiting; 2 failed (0.5s); 3 failed, closable (1.5s, then -1)

    public ZALLARELWaitingUI()
    {
        UIObjectName = "Waiting UI";

        NowStat = -1;
    }

    private void SetObject()
    {
        if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);

        ShowUI(true);

        string Temp = "Waiting UI Panel/";
        PanelName = Temp;
        if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, Temp);

        if (StatLabel == null) StatLabel = (UILabel)UIManager.FindUIComponent(UIObject, Temp + "Stat Label", "UILabel");
        if (OkeyButton == null) OkeyButton = new ZALLARELButtonUI(UIManager, UIObject, Temp + "Back Tex");

        ShowUI(false);

        NowStat = -1;
    }

    /// <summary>
    /// Returns whether the overlay object is currently active in the hierarchy.
    /// </summary>
    public override bool CheckShow()
    {
        InitUI();
        return UIObject.activeInHierarchy;
    }

    public override void ShowLabel(bool show)
    {
        // The label is toggled only when its state differs from the requested one.
        if (StatLabel.gameObject.activeSelf != show) StatLabel.gameObject.SetActive(show);
    }

    public override IEnumerator ShowStat(int stat)
    {
        InitUI();

        NowStat = stat;

        // Any value at or below 0 closes the overlay and restores the label.
        if (NowStat <= 0)
        {
            ShowLabel(true);
            ShowUI(false);
            yield break;
        }
        else if (NowStat == 1)
        {
            StatLabel.text = InfoText.GetInfo().INFOTEXT_WAIT_NAME_WAITING;
            ShowUI(true);
        }
        else if (NowStat == 2)
        {
            ShowLabel(true);
            StatLabel.text = InfoText.GetInfo().INFOTEXT_WAIT_NAME_ERROR;
            ShowUI(true);

            yield return new WaitForSeconds(0.5f);

            // NowStat is checked again after each wait, so a newer ShowStat call cancels this
            // pending close. For example, calling ShowStat(2) during state 3 sets NowStat to 2,
            // the old coroutine stops at the NowStat < 3 check, and the new one restarts the 0.5 s
            // + 1.5 s sequence.
            if (NowStat != 2) yield break;

            NowStat = 3;
            yield return new WaitForSeconds(1.5f);

            if (NowStat < 3) yield break;
            ShowUI(false);
            NowStat = -1;
            yield break;
        }
    }

    public override void OnPress(GameObject button)
    {
        // Presses in states 1 and 2 are ignored, so the overlay can be dismissed only after the
        // first 0.5 s of an error.
        if (NowStat == 3)
        {
            ShowUI(false);
            NowStat = -1;
        }
    }

    private void BindEvent()
    {
        if (OkeyButton != null) OkeyButton.InitButton(OnPress);
    }

    public override void ShowUI(bool active)
    {
        InitUI();

        StartCoroutine(CheckUI(active, false));
    }

    public override void Start()
    {
        SetObject();
        BindEvent();
    }
}
