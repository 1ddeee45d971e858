/*
 * Shows a one-message popup. Start finds the "Info UI" top object, its stat label and its back
 * button, hides the popup, and binds the button to OnPress, which hides it again. ShowInfo shows
 * the popup and writes the message into the label.
 */
using UnityEngine;

[System.Serializable]
public class ZALLARELInfoUI : ZALLARELBaseUI
{
    public string UIObjectName;

    [System.NonSerialized]
    public UILabel StatLabel;

    [System.NonSerialized]
    public ZALLARELButtonUI OkeyButton;

    public ZALLARELInfoUI()
    {
        UIObjectName = "Info UI";
    }

    private void SetObject()
    {
        if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);

        ShowUI(true);

        string Temp = "Info UI Panel/";
        PanelName = Temp;
        if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, Temp);


        if (StatLabel == null) StatLabel = (UILabel)UIManager.FindUIComponent(UIObject, Temp + "Stat Label", "UILabel");
        if (OkeyButton == null) OkeyButton = new ZALLARELButtonUI(UIManager, UIObject, Temp + "Back Tex");
        ShowUI(false);
    }

    public override void ShowInfo(string info)
    {
        // InitUI runs before the popup is shown and the label is written.
        InitUI();

        ShowUI(true);

        // Concatenating with string.Empty turns a null message into an empty label instead of
        // assigning null.
        StatLabel.text = string.Empty + info;
    }

    public override void OnPress(GameObject button)
    {
        ShowUI(false);
    }

    private void BindEvent()
    {
        if (OkeyButton != null) OkeyButton.InitButton(OnPress);
    }

    public override void ShowUI(bool active)
    {
        StartCoroutine(CheckUI(active, false));
    }

    public override void Start()
    {
        SetObject();
        BindEvent();
    }
}
