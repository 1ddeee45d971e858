/*
 * Binds one row of a friend or mail list to its widgets and fills it from an untyped Array. The
 * constructor finds the row's root object, and SetObject finds the head texture, four labels and
 * four buttons by appending fixed child names to the root path. SetData reads the Array according
 * to the type string. Friend entries show name, level, VIP and power with one action button.
 * FriendMsg entries are parsed as a mail record to pick a title, type text and icon texture, and
 * the showGet and mailMode flags choose the buttons. A null item hides the row instead.
 */
using UnityEngine;
using UnityScript.Lang;
using System;
using Boo.Lang.Runtime;
using Array = UnityScript.Lang.Array;

[Serializable]
public class FriendItem
{
    public GameObject RootObject;
    public UITexture HeadTex;
    public UILabel FriendName;
    public UILabel FriendInfo;
    public UILabel FriendLV;
    public UILabel FriendVIP;
    public ZALLARELButtonUI CheckBtn;
    public ZALLARELButtonUI DelBtn;
    public ZALLARELButtonUI AddBtn;
    public ZALLARELButtonUI GetBtn;

    public FriendItem()
    {
    }

    /// <summary>
    /// RootObject is looked up with RootName alone, while the children use RootName joined by plain
    /// concatenation with a child name, so a root of "Row/" gives "Row/Name Label".
    /// </summary>
    public FriendItem(ZALLARELBaseUIManager UIManager, GameObject UIObject, string RootName)
    {
		RootObject = UIManager.FindUIObject(UIObject, RootName);
		SetObject(UIObject, RootName, UIManager);
    }

    /// <summary>
    /// Each widget field is overwritten on every call. The four buttons are new ZALLARELButtonUI
    /// wrappers built over the matching child paths.
    /// </summary>
    public virtual void SetObject(GameObject UIObject, string RootName, ZALLARELBaseUIManager UIManager)
    {
        HeadTex = (UITexture)UIManager.FindUIComponent(
            UIObject,
            RuntimeServices.op_Addition(RootName, "Head Tex"),
            "UITexture");
        FriendName = (UILabel)UIManager.FindUIComponent(
            UIObject,
            RuntimeServices.op_Addition(RootName, "Name Label"),
            "UILabel");
        FriendInfo = (UILabel)UIManager.FindUIComponent(
            UIObject,
            RuntimeServices.op_Addition(RootName, "Info Label"),
            "UILabel");
        FriendLV = (UILabel)UIManager.FindUIComponent(
            UIObject,
            RuntimeServices.op_Addition(RootName, "LV Label"),
            "UILabel");
        FriendVIP = (UILabel)UIManager.FindUIComponent(
            UIObject,
            RuntimeServices.op_Addition(RootName, "VIP Label"),
            "UILabel");
		CheckBtn = new ZALLARELButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(RootName, "Check Btn"));
		DelBtn = new ZALLARELButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(RootName, "Del Btn"));
		AddBtn = new ZALLARELButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(RootName, "Add Btn"));
		GetBtn = new ZALLARELButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(RootName, "Get Btn"));
    }
	
	/// <summary>
	/// Both flags default to false, so a FriendMsg row shows the Del button and hides Check and
	/// Get.
	/// </summary>
	public virtual void SetData(ZALLARELBaseUIManager UIManager, Array item, string type)
	{
		SetData(UIManager, item, type, false, false);
	}
	
	public virtual void SetData(ZALLARELBaseUIManager UIManager, Array item, string type, bool showGet, bool mailMode)
	{
		// A null item hides the row and returns before any label is touched, so the row keeps its
		// old texts until it is filled again.
		if (RuntimeServices.EqualityOperator(item, null))
		{
			RootObject.SetActive(false);
			return;
		}
		RootObject.SetActive(true);
		// Expected layout is [0] name, [1] level, [2] VIP, [4] power. Each label gets an InfoText
		// prefix with the value appended.
		if (type == "FriendData" || type == "NewFriendData")
		{
			object obj = item[0];
			obj = ((obj is string) ? ((string)obj) : ((string)RuntimeServices.Coerce(obj, typeof(string))));
			string friendName = (string)obj;
			int friendLV = RuntimeServices.UnboxInt32(item[1]);
			int friendVip = RuntimeServices.UnboxInt32(item[2]);
			int friendUID = RuntimeServices.UnboxInt32(item[3]);
			int friendPowerful = RuntimeServices.UnboxInt32(item[4]);
			UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_FRIENDLIST_NAME_NAME, friendName), true, FriendName, "UILabel", true);
			UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_FRIENDLIST_NAME_LV, friendLV), true, FriendLV, "UILabel", true);
			UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_FRIENDLIST_NAME_VIP, friendVip), true, FriendVIP, "UILabel", true);
			UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_FRIENDLIST_NAME_POWERFUL, friendPowerful), true, FriendInfo, "UILabel", true);
			// All four buttons are hidden first and then exactly one is shown: Check for
			// FriendData, Get for NewFriendData.
			CheckBtn.SetShow(false);
			DelBtn.SetShow(false);
			AddBtn.SetShow(false);
			GetBtn.SetShow(false);
			if (type == "FriendData")
			{
				CheckBtn.SetShow(true);
			}
			else
			{
				GetBtn.SetShow(true);
			}
		}
		// This is a separate if rather than else-if, but the type strings differ, so at most one
		// branch runs. The layout read here is [0] mail index, [1] mail type, [2] source type, [3]
		// item count, [4] item type, [5] item index, [6] title, [7] level text.
		if (type == "FriendMsg")
		{
			int mailIndex = RuntimeServices.UnboxInt32(item[0]);
			int mailType = RuntimeServices.UnboxInt32(item[1]);
			int sourceType = RuntimeServices.UnboxInt32(item[2]);
			int itemNum = RuntimeServices.UnboxInt32(item[3]);
			int itemType = RuntimeServices.UnboxInt32(item[4]);
			int itemIndex = RuntimeServices.UnboxInt32(item[5]);
			object obj = item[6];
			obj = ((obj is string) ? ((string)obj) : ((string)RuntimeServices.Coerce(obj, typeof(string))));
			string titleString = (string)obj;
			object obj2 = item[7];
			obj2 = ((obj2 is string) ? ((string)obj2) : ((string)RuntimeServices.Coerce(obj2, typeof(string))));
			string levelString = (string)obj2;
			string typeString = string.Empty;
			string nameString = InfoText.GetInfo().INFOTEXT_MAIL_NAME_COMMONTITLE;
			string indexString = string.Empty;
			int nameLen = titleString.Length;
			// The title is split at its first colon, so "abc:12" gives nameString "abc" and
			// indexString "12". Without a colon, the common title stays and indexString stays
			// empty.
			int spacePos = titleString.IndexOf(":");
			if (spacePos > -1)
			{
				nameString = titleString.Substring(0, spacePos);
				indexString = titleString.Substring(spacePos + 1, nameLen - spacePos - 1);
			}
			if (mailType == 23 || mailType == 101)
			{
				nameString = InfoText.GetInfo().INFOTEXT_MAIL_NAME_SYSTEMTITLE;
				if (mailType == 23)
				{
					typeString = InfoText.GetInfo().INFOTEXT_MAIL_NAME_FRIEND;
				}
				if (mailType == 101)
				{
					typeString = InfoText.GetInfo().INFOTEXT_MAIL_NAME_GIFT;
				}
			}
			Texture2D indexTex = null;
			// For mail types 23, 101 and 1, the split name is replaced by the system title, but
			// indexString from the split is kept.
			if (mailType == 23 || mailType == 101 || mailType == 1)
			{
                nameString = InfoText.GetInfo().INFOTEXT_MAIL_NAME_SYSTEMTITLE;
                if (mailType == 23)
                {
                    typeString = InfoText.GetInfo().INFOTEXT_MAIL_NAME_FRIEND;
                }
                if (mailType == 101)
                {
					typeString = InfoText.GetInfo().INFOTEXT_MAIL_NAME_GIFT;
					// A sourceType below 200000 has 12000 subtracted to form a TaskTypeDict key,
					// so 12005 looks up key 5. The resulting ID is bounds-checked against
					// HeadPicArr before it is used.
					if (sourceType < 200000)
					{
						int taskTypeMakeIndex = sourceType - 12000;
						if (UIManager.PlayerPackData.TaskInfoManager.TaskTypeDict.ContainsKey(taskTypeMakeIndex))
						{
							int taskTypeID = UIManager.PlayerPackData.TaskInfoManager.TaskTypeDict[taskTypeMakeIndex];
							if (taskTypeID >= 0 && taskTypeID < UIManager.PlayerPackData.TaskInfoManager.HeadPicArr.Length)
							{
								indexTex = UIManager.PlayerPackData.TaskInfoManager.HeadPicArr[taskTypeID];
							}
						}
					}
					else if (sourceType >= 200000 && sourceType <= 300000)
					{
						// For sourceType 200000 to 300000, sourceIndex is banded. Below 6000 it
						// goes to GetCardPic as is; 6000 to 6999 goes to GetCardPic minus 1000;
						// 7000 to 14999 goes to GetSkillPic minus 5000; 15000 to 19999 goes to
						// GetSkillPic as is; 40000 to 43999 picks ShowTexList[0..3] by thousand.
						// So 206500 calls GetCardPic(5500, 2). The 20000 to 39999 band and 44000
						// and up leave indexTex null.
						int sourceIndex = sourceType - 200000;
						if (sourceIndex < 6000)
						{
							indexTex = UIManager.PlayerPackData.CardInfoManager.GetCardPic(sourceIndex, 2);
						}
						else if (sourceIndex < 7000)
						{
							indexTex = UIManager.PlayerPackData.CardInfoManager.GetCardPic(sourceIndex - 1000, 2);
						}
						else if (sourceIndex < 15000)
						{
							indexTex = UIManager.PlayerPackData.SkillInfoManager.GetSkillPic(sourceIndex - 5000);
						}
						else if (sourceIndex < 20000)
						{
							indexTex = UIManager.PlayerPackData.SkillInfoManager.GetSkillPic(sourceIndex);
						}
						else if (sourceIndex >= 40000)
						{
							int iconIndex = -1;
							if (sourceIndex < 41000)
							{
								iconIndex = 0;
							}
							else if (sourceIndex < 42000)
							{
								iconIndex = 1;
							}
							else if (sourceIndex < 43000)
							{
								iconIndex = 2;
							}
							else if (sourceIndex < 44000)
							{
								iconIndex = 3;
							}
							if (iconIndex >= 0 && iconIndex < UIManager.MailUI.ShowTexList.Length)
							{
								indexTex = UIManager.MailUI.ShowTexList[iconIndex];
							}
						}
					}
					// This fallback runs only for mail type 101, and only when no texture was
					// found and itemType is positive with a non-negative index. Type 1 uses
					// HeadPicArr, 2 a card picture, 3 a skill picture and 4 ShowTexList. Types 1
					// and 4 are bounds-checked.
					if (indexTex == null && ((itemType > 0 && itemIndex >= 0)))
					{
						if (itemType == 1)
						{
							if (itemIndex < UIManager.PlayerPackData.TaskInfoManager.HeadPicArr.Length)
							{
								indexTex = UIManager.PlayerPackData.TaskInfoManager.HeadPicArr[itemIndex];
							}
						}
						else if (itemType == 2)
						{
							indexTex = UIManager.PlayerPackData.CardInfoManager.GetCardPic(itemIndex, 2);
						}
						else if (itemType == 3)
						{
							indexTex = UIManager.PlayerPackData.SkillInfoManager.GetSkillPic(itemIndex);
						}
						else if (itemType == 4)
						{
							if (itemIndex < UIManager.MailUI.ShowTexList.Length)
							{
								indexTex = UIManager.MailUI.ShowTexList[itemIndex];
							}
						}
					}
				}
				// The battle text is the battle label, a space, the whole titleString, then the
				// win suffix when itemType is positive and the lose suffix otherwise.
				if (mailType == 1)
                {
                    typeString = InfoText.GetInfo().INFOTEXT_MAIL_NAME_BATTLE;
					if (itemType > 0)
					{
						typeString = typeString + " " + titleString + InfoText.GetInfo().INFOTEXT_MAIL_INFO_BATTLE_WIN;
					}
					else
					{
						typeString = typeString + " " + titleString + InfoText.GetInfo().INFOTEXT_MAIL_INFO_BATTLE_LOSE;
					}
                }
			}
			UIManager.SetCompValue(string.Empty, nameString, true, FriendName, "UILabel", true);
			UIManager.SetCompValue(string.Empty, levelString, true, FriendLV, "UILabel", true);
			UIManager.SetCompValue(string.Empty, typeString, true, FriendVIP, "UILabel", true);
			UIManager.SetCompValue(string.Empty, indexString, true, FriendInfo, "UILabel", true);
			// Check follows mailMode, and Get and Del are always opposite, so exactly one of those
			// two is visible.
			CheckBtn.SetShow(mailMode);
			GetBtn.SetShow(showGet);
			DelBtn.SetShow(!showGet);
			// HeadTex is tested with Unity's object truth check. indexTex may still be null for
			// unmatched mail types or ranges.
			if(HeadTex)UIManager.SetCompValue(null, indexTex, "Texture2D", HeadTex, "UITexture", true, true);
            // The Add button appears only for mail type 23 with sourceType 0 and is hidden for
            // every other mail.
            if (mailType == 23 && sourceType == 0)
			{
				AddBtn.SetShow(true);
			}
			else
			{
				AddBtn.SetShow(false);
			}
		}
	}

}
