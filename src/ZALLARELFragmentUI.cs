/*
 * Builds and runs a scrollable inventory screen that lists only the player's pack items of one
 * item type (2) that are held in quantity one or more, each with a use button and a get button.
 * Start looks up every widget once through the UI manager and binds the template and tab buttons.
 * InitData then fills the hidden template element for each qualifying pack entry and clones it
 * into the list. Each clone and its buttons are renamed so that the click handlers can read the
 * pack index and item id back out of the object names. A successful use request rebuilds the whole
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ZALLARELFragmentUI : ZALLARELBaseUI
{
	public string UIObjectName = "Fragment UI";
	[System.NonSerialized]
	public GameObject ListObject;
	[System.NonSerialized]
	public GameObject ElementObject;
	[System.NonSerialized]
	public UILabel ElementNameLabel;
	[System.NonSerialized]
	public UILabel ElementContentLabel;
	[System.NonSerialized]
	public UILabel ElementNumLabel;
	[System.NonSerialized]
	public UITexture ElementTex;
	[System.NonSerialized]
	public ZALLARELButtonUI ElementButton;
	public int ListObjectHeight = 200;
	[System.NonSerialized]
	public ZALLARELButtonUI ItemButton01;
	[System.NonSerialized]
	public ZALLARELButtonUI ItemButton02;
	[System.NonSerialized]
	public ZALLARELButtonUI ItemButton03;
	[System.NonSerialized]
	public ZALLARELButtonUI ItemButton04;
	public Vector3 InitPos;
	/// <summary>
	/// Only pack entries whose item type equals this value are listed; SetItemData compares it
	/// against the pack data.
	/// </summary>
	private int ItemType = 2;
	public override int GetStat ()
	{
		return 0;
	}
	
	/// <summary>
	/// The UI is shown while the lookups run and hidden again at the end. Each field is filled only
	/// when still null, so calling this again keeps any references already found.
	/// </summary>
	private void SetObject ()
	{
		if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		if (UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);
		ShowUI(true);
		string path = "Fragment UI Panel/";
		PanelName = path;
		if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, path);
		string path_c = path + "Element/";
		if (ElementObject == null) ElementObject = UIManager.FindUIObject(UIObject, path_c);
		if (ElementNameLabel == null) ElementNameLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_c + "Name Label", "UILabel");
		if (ElementContentLabel == null) ElementContentLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_c + "Content Label", "UILabel");
		if (ElementNumLabel == null) ElementNumLabel = (UILabel)UIManager.FindUIComponent(UIObject, path_c + "Value Label", "UILabel");
		if (ElementTex == null) ElementTex = (UITexture)UIManager.FindUIComponent(UIObject, path_c + "Item Tex", "UITexture");
		if (ElementButton == null) ElementButton = new ZALLARELButtonUI(UIManager, UIObject, path_c + "Buy Btn");
		// Rows are placed relative to the template's own position, so the template must be found
		// before this line.
		InitPos = ElementObject.transform.localPosition;
		if (ListObject == null) ListObject = UIManager.FindUIObject(UIObject , path + "Element List");
		string path_f = path + "Background/";
		if (ItemButton01 == null) ItemButton01 = new ZALLARELButtonUI(UIManager, UIObject, path_f + "Prop UI Tex 01");
		if (ItemButton02 == null) ItemButton02 = new ZALLARELButtonUI(UIManager, UIObject, path_f + "Material UI Tex 01");
		if (ItemButton03 == null) ItemButton03 = new ZALLARELButtonUI(UIManager, UIObject, path_f + "Fragment UI Tex 01");
		if (ItemButton04 == null) ItemButton04 = new ZALLARELButtonUI(UIManager, UIObject, path_f + "Skill Fragment UI Tex 01");
		ShowUI(false);
	}
	
	public override void SetData ()
	{
		InitData();
	}
	
	/// <summary>
	/// Writes the entry's picture, name, description and count into the shared template widgets and
	/// returns the item id. It returns -1 for an entry of another type, a count below 1 (data[5])
	/// or an id with no item info. Index 0 of the entry holds the id.
	/// </summary>
	public override int SetItemData (UnityScript.Lang.Array data, int num)
	{
		int item_id = System.Convert.ToInt32(data[0]);
		if (ItemType != UIManager.PlayerPackData.GetItemType(item_id)) return -1;
		int item_num = System.Convert.ToInt32(data[5]);
		if (item_num < 1) return -1;
		ItemInfoContent info_item = UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(item_id);
		if (info_item == null) return -1;
		Texture2D tex_item = UIManager.PlayerPackData.ShopInfoManager.GetItemContentPicTex(info_item.PicID);
		UIManager.SetCompValue(null, tex_item, "Texture2D", ElementTex, "UITexture", true, true);
		UIManager.SetCompValue(string.Empty, info_item.Name, true, ElementNameLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, info_item.Content, true, ElementContentLabel, "UILabel", true);
		UIManager.SetCompValue(string.Empty, string.Empty + item_num, true, ElementNumLabel, "UILabel", true);
		return item_id;
	}
	
	/// <summary>
	/// Unity's Destroy takes effect at the end of the frame, so old rows still exist while InitData
	/// adds new ones in the same call.
	/// </summary>
	public override void ClearData ()
	{
		ListObject.SetActive(true);
		foreach (Transform element in ListObject.transform)
		{
			Destroy(element.gameObject);
		}
	}
	
	public override void InitData ()
	{
		ClearData();
		UnityScript.Lang.Array package_item = UIManager.PlayerPackData.ItemPackBaseArr;
		int i = 0;
		int len = package_item.length;
		int count = 0;
		GameObject element;
		GameObject the_btn;
		string path_d;
		GameObject go;
		string path_e;
		// The template stays hidden; only its clones are shown in the list.
		ElementObject.SetActive(false);
		for (i = 0; i < len; i++)
		{
			UnityScript.Lang.Array item_pack_info = (UnityScript.Lang.Array)package_item[i];
			// This fills the template first, so the clone made below inherits the labels and
			// texture just set for this entry.
			int item_id = SetItemData(item_pack_info, i);
			if (item_id < 0) 
			{
				continue;
			}
			ItemInfoContent info_item = UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(item_id);
			int item_num = System.Convert.ToInt32(item_pack_info[5]);
			element = Instantiate(ElementObject) as GameObject;
			// Pads the pack index i, not the row count, to three digits so GoUse and GoGet can
			// read it back from character 8 on, e.g. i = 7 gives "Element 007".
			if (i < 10) element.name = "Element 00" + i;
			else if (i < 100) element.name = "Element 0" + i;
			else element.name = "Element " + i;
			element.transform.parent = ListObject.transform;
			element.transform.localPosition = InitPos;
			UIButton ui_button;
			// Despite its name this is the row's y. Rows stack downward by ListObjectHeight per
			// shown row, e.g. InitPos.y 0 and count 2 give -400.
			float the_x = InitPos.y - ListObjectHeight * count;
			Vector3 the_vec = element.transform.localPosition;
			the_vec.y = the_x;
			element.transform.localPosition = the_vec;
			element.transform.localScale = new Vector3 (1, 1, 1);
			element.SetActive(true);
			path_d = ListObject.name + "/" + element.name + "/Buy Btn";
			the_btn = UIManager.FindUIObject(UIObject, path_d);
			if (!!the_btn)
			{
				UIEventListener.Get(the_btn).onClick = GoUse;
				// Appends the item id to the button name; the click handlers read it back from
				// that name.
				the_btn.name = "Buy Btn " + item_id;
				ui_button = the_btn.GetComponent<UIButton>();
				// Disables use when the item info's Num is larger than the held count, e.g. Num 10
				// with 7 held.
				if (!!ui_button) if (info_item.Num > item_num) ui_button.isEnabled = false;
			}
			path_e = ListObject.name + "/" + element.name + "/Go Btn";
			go = UIManager.FindUIObject(UIObject, path_e);
			if (!!go)
			{
				UIEventListener.Get(go).onClick = GoGet;
				go.name = "Go Btn " + item_id;
			}
			count++;
		}
	}
	
	/// <summary>
	/// Reads the pack index from the row name and the item id from the button name, then passes
	/// them to DoUse as itemnum and itemtype.
	/// </summary>
	public override void GoUse (GameObject button)
	{
		string pn = button.transform.parent.gameObject.name;
		int parse_int = UnityBuiltins.parseInt(pn.Substring(8));
		int itemnum = parse_int;
		string pn_a = button.name;
		int parse_int_a = UnityBuiltins.parseInt(pn_a.Substring(7));
		int itemtype = parse_int_a;
		StartCoroutine(DoUse(itemnum, itemtype));
	}

	/// <summary>
	/// Opens the obtain screen for the same index and id, and names "FragmentUI" as the screen to
	/// go back to.
	/// </summary>
	public override void GoGet (GameObject button)
	{
		string pn = button.transform.parent.gameObject.name;
		int parse_int = UnityBuiltins.parseInt(pn.Substring(8));
		int itemnum = parse_int;
		string pn_a = button.name;
		int parse_int_a = UnityBuiltins.parseInt(pn_a.Substring(7));
		int itemtype = parse_int_a;
		UIManager.InvokeUI("ObtainUI");
		UIManager.ObtainUI.SetData(itemtype, itemnum);
		UIManager.ObtainUI.SetUI("FragmentUI", true);
		UIManager.ShowUI("ObtainUI", true);
	}
	
	public override IEnumerator DoUse (int itemnum, int itemtype)
	{
		// Clearing the reward array first keeps data from an earlier request from being shown as
		// this request's result.
		UIManager.PlayerNet.InfoGetRdArr = null;
		yield return StartCoroutine(UIManager.PlayerNet.DoUseItem(itemnum, itemtype));
		if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
		{
			SetData();
			UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
			UnityScript.Lang.Array info_get = UIManager.PlayerNet.InfoGetRdArr;
			// An empty reward array gives -1 here and just the success message. Otherwise the last
			// valid index is passed to the reward screen, e.g. 3 rewards give 2.
			int info_len = info_get.length - 1;
			if (info_len < 0) UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ITEM_USE_OK);
			else
			{
				UIManager.InvokeUI("InfoGetUI");
				UIManager.InfoGetUI.SetData(info_get, info_len);
				UIManager.InfoGetUI.ShowUI(true);
			}
		}
		else UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ITEM_CHANGE_ERROR);
	}
	
	/// <summary>
	/// Hides this screen, then opens and refills the screen bound to "Prop UI Tex 01". GoItem02 and
	/// GoItem04 do the same for their own screens.
	/// </summary>
	public override void GoItem01 (GameObject button)
	{
		UIManager.ShowUI("FragmentUI", false);
		UIManager.InvokeUI("PropUI");
		UIManager.ShowUI("PropUI", true);
		UIManager.PropUI.SetData();
	}	
	
	public override void GoItem02 (GameObject button)
	{
		UIManager.ShowUI("FragmentUI", false);
		UIManager.InvokeUI("MaterialUI");
		UIManager.ShowUI("MaterialUI", true);
		UIManager.MaterialUI.SetData();
	}
	
	/// <summary>
	/// Bound to the "Fragment UI Tex 01" button; clicking it leaves the screen unchanged.
	/// </summary>
	public override void GoItem03 (GameObject button)
	{

	}

	public override void GoItem04 (GameObject button)
	{
		UIManager.ShowUI("FragmentUI", false);
		UIManager.InvokeUI("SkillFragmentUI");
		UIManager.ShowUI("SkillFragmentUI", true);
		UIManager.SkillFragmentUI.SetData();
	}

	/// <summary>
	/// Needs the buttons created by SetObject, which is why Start calls that first.
	/// </summary>
	private void BindEvent ()
	{
		ElementButton.InitButton(GoUse);
		ItemButton01.InitButton(GoItem01);
		ItemButton02.InitButton(GoItem02);
		ItemButton03.InitButton(GoItem03);
		ItemButton04.InitButton(GoItem04);
	}
	
	/// <summary>
	/// Calls InitUI before CheckUI. Showing this screen also shows "DownUI", but hiding it leaves
	/// "DownUI" as it is.
	/// </summary>
	public override void ShowUI (bool active)
	{
		InitUI();
		if (active) UIManager.ShowUI("DownUI", true);
		CheckUI(active);
	}
	
	
	public override void Start ()
	{
		SetObject();
		BindEvent();
	}
}
