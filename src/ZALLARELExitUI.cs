/*
 * Exit confirmation dialog built on ZALLARELBaseUI. Start resolves the manager, the UI object, the
 * panel and two buttons under "Exit UI Panel/", and then binds them. The Okey button quits the
 * application and the Cancel button hides the dialog. SetObject shows the UI while it does these
 * lookups and hides it at the end.
 */
using UnityEngine;

[System.Serializable]
public class ZALLARELExitUI : ZALLARELBaseUI {
	public string				UIObjectName = "Exit UI";

	[System.NonSerialized]
	public ZALLARELButtonUI			OkeyButton;
	[System.NonSerialized]
	public ZALLARELButtonUI			CancelButton;

	private void SetObject() {
		
		if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if (UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		
		string pname = "Exit UI Panel/";
		PanelName = pname;
		if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, pname);
		
		if (OkeyButton == null) OkeyButton = new ZALLARELButtonUI(UIManager, UIObject, pname + "Okey Btn");
		// Buttons are created only when null. BindEvent runs after SetObject in Start and skips
		// any button that is still null.
		if (CancelButton == null) CancelButton = new ZALLARELButtonUI(UIManager, UIObject, pname + "Cancel Btn");

		ShowUI(false);
	}
	
	public override void OnExit(GameObject button) {
		print("exit");
		// Application.Quit has no effect inside the Unity editor.
		Application.Quit();
	}

	public override void OnCancel(GameObject button) {
		ShowUI(false);
	}
	
	private void BindEvent() {
		if (OkeyButton != null) OkeyButton.InitButton(OnExit);
		if (CancelButton != null) CancelButton.InitButton(OnCancel);
	}

	public override void ShowUI(bool active) {
		InitUI();
		StartCoroutine(CheckUI(active, false));
	}

	void Start() {
		SetObject();
		BindEvent();
	}
}
