/*
 * Runs the login screen. SetObject resolves the name label, password input and enter button. It
 * also calls InitPlayerInfo on the component of the "base" object and copies its stored name and
 * password into the fields. Start then takes one of two branches on core.Preset: with it false,
 * the input fields and enter button are shown and assets are prepared. With it true, only an info
 * label is shown, and Update keeps starting logon requests with the credentials held in core.
 * GoLogon, bound to the enter button, copies the field values into core and starts the network
 * logon.
 */
using System;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class ZALLARELLogonUI : ZALLARELBaseUI
{
	public	string		UIObjectName 	= "Logon UI";
	public	bool		UseAllPass		= true;
	
	[NonSerialized]
	public UILabel		InputNameLabel;
	[NonSerialized]
	public UILabel		InputPasswordLabel;
	[NonSerialized]
	public UIInput		PasswordInput;
	[NonSerialized]
	public ZALLARELButtonUI	EnterButton;
	[NonSerialized]
	public GameObject	ContentObj;
	[NonSerialized]
	public GameObject	InfoObj;

	#region Intialize UI

	private void SetObject() {
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent(typeof(ZALLARELBaseUIManager)) as ZALLARELBaseUIManager;
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);

		PanelName = "Logon UI Panel/";
		string tAllName = PanelName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject, tAllName);
		if (InfoObj == null)
			InfoObj  = UIManager.FindUIObject(UIObject, tAllName + "Background/Info Label");
		
		string tPName = tAllName +"Content/";
		
		if (ContentObj == null)
			ContentObj = UIManager.FindUIObject(UIObject, tPName);
	
		if (InputNameLabel == null)
			InputNameLabel = UIManager.FindUIComponent(UIObject, tPName+"Input Name Label",
		                                          "UILabel") as UILabel;
		if (InputPasswordLabel == null)
			InputPasswordLabel = UIManager.FindUIComponent(UIObject, tPName+"Input Password Label",
		                                          "UILabel") as UILabel;

		// The password input sits on the same GameObject as the password label, so that label must
		// already be resolved.
		if (PasswordInput == null)
			PasswordInput = InputPasswordLabel.gameObject.GetComponent(typeof(UIInput)) as UIInput;
		
		string tCPName = tAllName +"Control/";

		// Unlike the other fields, the enter button wrapper is rebuilt on every call without a
		// null check.
		EnterButton = new ZALLARELButtonUI(UIManager, UIObject, tCPName+"Enter Btn");

		@base tBase = GameObject.Find("base").GetComponent(typeof(@base)) as @base;
		tBase.InitPlayerInfo();
		string tPlayName = tBase.playName;
		string tPWD = tBase.password;
		
		UIManager.SetCompValue("", tPlayName, true, InputNameLabel, "UILabel");
		// The name goes through SetCompValue to the label, while the password is written straight
		// into the input's value.
		PasswordInput.value = tPWD;
		
		ShowUI(false);
	}

	/// <summary>
	/// Credentials are stored in core before the request, so DoResetLogon can repeat the logon
	/// later with the same values.
	/// </summary>
	public override void GoLogon(GameObject button) {
		string tPlayName = InputNameLabel.text;
		string tPWD = PasswordInput.value;

		core.Username = tPlayName;
		core.Password = tPWD;
		
		StartCoroutine(UIManager.PlayerNet.DoRequestLogon(tPlayName, tPWD));
	}

	#endregion

	#region Event
	
	/// <summary>
	/// The button is bound at once. The coroutine then waits one frame at a time until the manager
	/// reports it is initialised, and only then starts loading scene 0.
	/// </summary>
	private IEnumerator BindEvent()
	{
		if (EnterButton != null)
			EnterButton.InitButton(GoLogon);
		while (UIManager.CheckInited() == false)
			yield return null;
		StartCoroutine (UIManager.SetScene(0));
	}
	#endregion

	#region Public Api
	
	/// <summary>
	/// Unlike the other screens, CheckUI is called directly, with no InitUI and no StartCoroutine.
	/// </summary>
	public override void ShowUI(bool active) {
		CheckUI(active);
	}

	public override IEnumerator DoResetLogon() {
		yield return StartCoroutine(UIManager.PlayerNet.DoRequestLogon(core.Username, core.Password));
	}

	#endregion

	#region Caution

	/// <summary>
	/// Waits tick seconds in an endless loop and does nothing else.
	/// </summary>
	public override IEnumerator TimeUpdate(float tick)
	{
		while (true) 
			yield return new WaitForSeconds(tick);
	}

	/// <summary>
	/// ShowUI(true) shows the screen again after SetObject hid it. Only the manual branch copies
	/// UseAllPass into core and starts the asset preparation.
	/// </summary>
	public override void Start()
	{
		SetObject();
		StartCoroutine(BindEvent());
		ShowUI(true);

		if (core.Preset == false) {
			ContentObj.SetActive(true);
			InfoObj.SetActive(false);
			EnterButton.SetShow(true);
			StartCoroutine(ResManager.GetRes ().PrepareAsset ());
			core.UseAllPass = UseAllPass;
		}
		else {
			ContentObj.SetActive(false);
			InfoObj.SetActive(true);
			EnterButton.SetShow(false);
		}
	}

	/// <summary>
	/// For each frame in which core.Preset is true, another DoResetLogon coroutine is started.
	/// </summary>
	public override void Update() {
		if (core.Preset) {
			StartCoroutine(DoResetLogon());
		} 
	
	}
	#endregion		
}
