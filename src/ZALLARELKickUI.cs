/*
 * Shows a popup with one button. Start locates the "Kick UI" object and its "Okey Btn" and leaves
 * the popup hidden. Pressing the button logs the press and calls UIManager.Relogon.
 */
using UnityEngine;

[System.Serializable]
public class ZALLARELKickUI : ZALLARELBaseUI
{
    public string UIObjectName;

    [System.NonSerialized]
    public ZALLARELButtonUI OkeyButton;

    public ZALLARELKickUI()
    {
        UIObjectName = "Kick UI";
    }

    private void SetObject()
    {
        if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);

        ShowUI(true);

        string Temp = "Kick UI Panel/";
        PanelName = Temp;

        if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, Temp);

        if (OkeyButton == null) OkeyButton = new ZALLARELButtonUI(UIManager, UIObject, Temp + "Okey Btn");

        ShowUI(false);
    }

    public override void OnExit(GameObject button)
    {
        Debug.Log("kick");

        UIManager.Relogon();
    }

    private void BindEvent()
    {
        if (OkeyButton != null) OkeyButton.InitButton(OnExit);
    }

    public override void ShowUI(bool active)
    {
        // InitUI runs on every show or hide, before the base CheckUI coroutine is started.
        InitUI();

        StartCoroutine(CheckUI(active, false));
    }

    public override void Start()
    {
        SetObject();
        BindEvent();
    }
}
