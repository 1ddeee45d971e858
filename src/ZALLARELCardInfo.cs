/*
 * Fills a reusable card-detail panel built with NGUI widgets from one of three kinds of data pack:
 * a card, a skill or an item. A caller first builds or reuses an instance through New or a
 * constructor, which runs InitCardInfo. InitCardInfo finds the root object and calls SetObject to
 * cache every child widget by a path built from the root name. Handlers are then attached through
 * BindEvent, and the Set* flag methods are called before SetData, which reads those flags while it
 * fills the labels. Each value is written through the manager's SetCompValue, and the stat rows
 * are built from CardInfoContent's level formulas.
 */
using System;
using UnityScript.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using CompilerGenerated;
using Array = UnityScript.Lang.Array;

/// <summary>
/// Plain serializable class rather than a component, so the hosting UI owns the instance and passes
/// in the manager on every call that writes widgets.
/// </summary>
[Serializable]
public class ZALLARELCardInfo : object {
	/// <summary>
	/// Root of the panel. SetShow, SetData and New all test this field, and New rebuilds the
	/// instance once the object is gone.
	/// </summary>
	public GameObject CardInfoRootObject;

	public UILabel AddInfoLabel;

	public UILabel ATInfoLabel;

	public UILabel CardNameLabel;

	public UILabel ClassLabel;

	public UILabel LVLabel;

	public GameObject ExpObject;

	public UISlider ExpSlider;

	public UILabel ExpLabel;

	public UITexture ClassIconTex;

	public UITexture CardTex;

	public UILabel HPLabel;

	public UILabel ATLabel;

	public UILabel MTLabel;

	public UILabel DFLabel;

	public UILabel MFLabel;

	public UILabel CRILabel;

	public UILabel HITLabel;

	public UILabel INVLabel;

	public UILabel HEALLabel;

	public UILabel RESLabel;

	public UILabel P1Label;

	public UILabel TopLabel;

	/// <summary>
	/// Number of breakdown rows, and so the length of each Info*Label array. With 3 rows, the
	/// display loop in SetData reads InfoAdd indices 0 to 29.
	/// </summary>
	public int InfoLabelNum = 3;

	public UILabel[] InfoHPLabel;

	public UILabel[] InfoATLabel;

	public UILabel[] InfoDFLabel;

	public UILabel[] InfoMTLabel;

	public UILabel[] InfoMFLabel;

	public UILabel[] InfoCRILabel;

	public UILabel[] InfoHITLabel;

	public UILabel[] InfoINVLabel;

	public UILabel[] InfoHEALLabel;

	public UILabel[] InfoRESLabel;

	/// <summary>
	/// Stat keys passed to GetTypeLevelBaseData, in the column order used by InfoBase, each row of
	/// InfoAdd and the Info*Label arrays: HP, attack, defense, magic, resist, crit, hit, dodge,
	/// heal, crit resist.
	/// </summary>
	public string[] InfoName = new string[]{"HP","ATTACK","DEFENSE","MAGIC","RESIST","CRITRATE","HITRATE","DODGERATE","HEAL","CRITRESISTRATE"};

	/// <summary>
	/// Full value of each of the ten stats in InfoName order, filled by SetData.
	/// </summary>
	public int[] InfoBase;

	/// <summary>
	/// Thirty slots holding three rows of ten stat parts. SetData fills them and prints row r,
	/// column c from index r * 10 + c.
	/// </summary>
	public int[] InfoAdd;

	public UILabel[] InfoParamLabel;

	/// <summary>
	/// Values from GetParamTypeBaseData for param indices 0 to 10, shown with the prefix in
	/// InfoParamStr at the same index.
	/// </summary>
	public int[] InfoParamValue;

	/// <summary>
	/// Text placed before each of the 11 param values. For example, index 1 has "+", so a value of
	/// 7 shows as "+7".
	/// </summary>
	public string[] InfoParamStr = new string[]{"","+","+","","+","+","","+","","+",""};

	/// <summary>
	/// Level cap for the card level text. SetData rereads it from the person data on each call
	/// unless it is 0, so setting it to 0 keeps it at 0 and the text falls back to the card's own
	/// MaxLevel.
	/// </summary>
	public int MaxLv = -1;

	public UILabel AreaLabel;

	public UILabel DescribeLabel;

	public UILabel LeadershipLabel;

	public UILabel ContentLabel;

	public GameObject ProtectObject;

	public UILabel PowerLabel;

	public ZALLARELStarUI Star;

	/// <summary>
	/// Three backgrounds, one for each ActType value 1, 2 and 3. SetData hides all three and then
	/// shows the one matching the card, if any.
	/// </summary>
	public GameObject[] InfoActObject = new GameObject[3];

	public ZALLARELButtonUI HeadBtn;

	public GameObject StatGroupObject;

	public ZALLARELButtonUI SelectBtn;

	public GameObject EquipTexObject;

	public GameObject OnUseTexObject;

	public GameObject ShowActionObject;

	/// <summary>
	/// Branch key for SetData: "CARD", "SKILL" or "ITEM". A different value leaves the panel active
	/// with its previous values.
	/// </summary>
	public string DataType = "CARD";

	/// <summary>
	/// 0 selects the "level / cap" text in SetData, as ShowFullLV does. The value is also forwarded
	/// to the card texture and head button writes.
	/// </summary>
	public int ShowType = -1;

	/// <summary>
	/// Pack last given to SetData. Index 0 is the instance array and index 1 is the content object
	/// of the matching type.
	/// </summary>
	public Array DataPackArrOnShow;

	/// <summary>
	/// When set, SetData shows the in-use (card) or equipped (skill) marker and may hide the select
	/// button for entries that are in use.
	/// </summary>
	public bool ShowStat;

	public bool ShowSelect;

	/// <summary>
	/// Lets the select button remain available for entries that are in use or equipped, when
	/// ShowStat is on.
	/// </summary>
	public bool ShowSelectForce;

	public bool ShowProtect;

	public bool ShowMore;

	/// <summary>
	/// Same effect as ShowType == 0 for level text. InitCardInfo sets it after SetObject from its
	/// showlv argument.
	/// </summary>
	public bool ShowFullLV;

	/// <summary>
	/// When set together with full level text, the card level is shown without the " / cap" part,
	/// and MaxLv is not refreshed.
	/// </summary>
	public bool ShowSingleLV;

	/// <summary>
	/// Starts false on every new instance, so the reset block in each constructor runs once per
	/// construction and then sets it to true.
	/// </summary>
	private bool bok;

	/// <summary>
	/// Parameterless form: resets the defaults and creates an empty star widget. It does not look
	/// up any widgets, so InitCardInfo must run before SetData can show anything.
	/// </summary>
	public ZALLARELCardInfo()
	{
		// Reallocates the working arrays at their fixed sizes: 10 bases, 30 breakdown slots and 11
		// params. SetData indexes them directly, so these lengths must match.
		if (!bok)
		{
			InfoLabelNum = 3;
			InfoName = new string[]{"HP","ATTACK","DEFENSE","MAGIC","RESIST","CRITRATE","HITRATE","DODGERATE","HEAL","CRITRESISTRATE"};
			InfoBase = new int[10];
			InfoAdd = new int[30];
			InfoParamLabel = new UILabel[11];
			InfoParamValue = new int[11];
			InfoParamStr = new string[]{"","+","+","","+","+","","+","","+",""};
			MaxLv = -1;
			InfoActObject = new GameObject[3];
			DataType = "CARD";
			ShowType = -1;
			bok = true;
		}
		Star = new ZALLARELStarUI();
	}

	/// <summary>
	/// Resets the defaults and then binds every child widget with force on. InitCardInfo sets
	/// ShowFullLV from showlv.
	/// </summary>
	public ZALLARELCardInfo(ZALLARELBaseUIManager mgr,GameObject rootObject,string rootname,int showType,bool showlv)
	{
		if (!bok)
		{
			InfoLabelNum = 3;
			InfoName = new string[]{"HP","ATTACK","DEFENSE","MAGIC","RESIST","CRITRATE","HITRATE","DODGERATE","HEAL","CRITRESISTRATE"};
			InfoBase = new int[10];
			InfoAdd = new int[30];
			InfoParamLabel = new UILabel[11];
			InfoParamValue = new int[11];
			InfoParamStr = new string[]{"","+","+","","+","+","","+","","+",""};
			MaxLv = -1;
			InfoActObject = new GameObject[3];
			DataType = "CARD";
			ShowType = -1;
			bok = true;
		}
		InitCardInfo(mgr,rootObject,rootname,showType,showlv,true);
	}

	/// <summary>
	/// Same as the previous constructor, but the caller chooses force. Without force, InitCardInfo
	/// and SetObject only fill fields that are still null.
	/// </summary>
	public ZALLARELCardInfo(ZALLARELBaseUIManager mgr,GameObject rootObject,string rootname,int showType,bool showlv,bool force)
	{
		if (!bok)
		{
			InfoLabelNum = 3;
			InfoName = new string[]{"HP","ATTACK","DEFENSE","MAGIC","RESIST","CRITRATE","HITRATE","DODGERATE","HEAL","CRITRESISTRATE"};
			InfoBase = new int[10];
			InfoAdd = new int[30];
			InfoParamLabel = new UILabel[11];
			InfoParamValue = new int[11];
			InfoParamStr = new string[]{"","+","+","","+","+","","+","","+",""};
			MaxLv = -1;
			InfoActObject = new GameObject[3];
			DataType = "CARD";
			ShowType = -1;
			bok = true;
		}
		InitCardInfo(mgr,rootObject,rootname,showType,showlv,force);
	}

	/// <summary>
	/// Binds with force and without full level text, so level shows as the short text plus level
	/// unless showType is 0.
	/// </summary>
	public ZALLARELCardInfo(ZALLARELBaseUIManager mgr,GameObject rootObject,string rootname,int showType)
	{
		if (!bok)
		{
			InfoLabelNum = 3;
			InfoName = new string[]{"HP","ATTACK","DEFENSE","MAGIC","RESIST","CRITRATE","HITRATE","DODGERATE","HEAL","CRITRESISTRATE"};
			InfoBase = new int[10];
			InfoAdd = new int[30];
			InfoParamLabel = new UILabel[11];
			InfoParamValue = new int[11];
			InfoParamStr = new string[]{"","+","+","","+","+","","+","","+",""};
			MaxLv = -1;
			InfoActObject = new GameObject[3];
			DataType = "CARD";
			ShowType = -1;
			bok = true;
		}
		InitCardInfo(mgr,rootObject,rootname,showType,false,true);
	}

	/// <summary>
	/// Returns the given instance unchanged when force is off and its root object still exists.
	/// Unity's == on GameObject also treats a destroyed object as null. In any other case a fresh
	/// instance is built and bound.
	/// </summary>
	public static ZALLARELCardInfo New(ZALLARELCardInfo card,ZALLARELBaseUIManager mgr,GameObject rootObject,string rootname,int showType,bool showlv,bool force)
	{
		return (!force && !RuntimeServices.EqualityOperator(card, null) && !(card.CardInfoRootObject == null)) ? card : new ZALLARELCardInfo(mgr,rootObject,rootname,showType,showlv,force);
	}

	/// <summary>
	/// Reuses the array when it already has at least num slots. Otherwise it returns a new array
	/// whose elements are all null, so the caller must fill each slot with New.
	/// </summary>
	public static ZALLARELCardInfo[] NewArr(ZALLARELCardInfo[] card,int num)
	{
		return (card == null || card.Length < num) ? new ZALLARELCardInfo[num] : card;
	}

	/// <summary>
	/// Forwards with force on.
	/// </summary>
	public virtual void InitCardInfo(ZALLARELBaseUIManager mgr,GameObject rootObject,string rootname,int showType,bool showlv)
	{
		InitCardInfo(mgr,rootObject,rootname,showType,showlv,true);
	}

	/// <summary>
	/// Finds the root under rootObject, then binds the children below it. Children are found by the
	/// root name plus "/", so a root named "Card" gives paths such as "Card/HP Label".
	/// </summary>
	public virtual void InitCardInfo(ZALLARELBaseUIManager mgr,GameObject rootObject,string rootname,int showType,bool showlv,bool force)
	{
		// Without force, an existing root is kept and the rootname lookup is skipped.
		if (force || !CardInfoRootObject)
		{
			CardInfoRootObject = mgr.FindUIObject(rootObject,rootname);
		}
		ShowType = showType;
		// SetObject also assigns CardInfoRootObject. With force it writes back the same object
		// found just above.
		SetObject(CardInfoRootObject,RuntimeServices.op_Addition(rootname,"/"),mgr,force);
		ShowFullLV = showlv;
	}

	/// <summary>
	/// Only the head button is reset. The select button is left as it is.
	/// </summary>
	public virtual void ResetPos()
	{
		if (HeadBtn != null)
		{
			HeadBtn.ResetPos();
		}
	}

	/// <summary>
	/// Returns -1 when no select button was found under the root. Otherwise the result comes from
	/// the button.
	/// </summary>
	public virtual int CheckSelected()
	{
		return (SelectBtn != null) ? SelectBtn.CheckSelected() : -1;
	}

	/// <summary>
	/// Does nothing when the panel has no select button.
	/// </summary>
	public virtual void SetSelected(bool selected)
	{
		if (SelectBtn != null)
		{
			SelectBtn.SetSelected(selected);
		}
	}

	/// <summary>
	/// Records the flag and passes it to the head button's own SetShow.
	/// </summary>
	public virtual void SetShowMore(bool moreShow)
	{
		ShowMore = moreShow;
		if (HeadBtn != null)
		{
			HeadBtn.SetShow(moreShow);
		}
	}

	/// <summary>
	/// Only records the flag. SetData reads it so that protected entries keep their select button
	/// hidden, so call this before SetData.
	/// </summary>
	public virtual void SetShowProtect(bool protectShow)
	{
		ShowProtect = protectShow;
	}

	/// <summary>
	/// Only records the flag, so it has no effect until the next SetData.
	/// </summary>
	public virtual void SetShowStat(bool statShow)
	{
		ShowStat = statShow;
	}

	/// <summary>
	/// Only records the flag, which SetData reads when it decides on the select button.
	/// </summary>
	public virtual void SetShowSelectForce(bool force)
	{
		ShowSelectForce = force;
	}

	/// <summary>
	/// Records the flag and calls the button's SetShow, but not SetActive. SetData later uses
	/// ActiveSelectBtn to toggle both.
	/// </summary>
	public virtual void SetShowSelect(bool selectShow)
	{
		ShowSelect = selectShow;
		if (SelectBtn != null)
		{
			SelectBtn.SetShow(selectShow);
		}
	}

	/// <summary>
	/// Calls both SetShow and SetActive on the select button. SetData uses it to show or hide the
	/// button for each entry.
	/// </summary>
	private void ActiveSelectBtn(bool selectShow)
	{
		if (SelectBtn != null)
		{
			SelectBtn.SetShow(selectShow);
			SelectBtn.SetActive(selectShow);
		}
	}

	/// <summary>
	/// Toggles only the root object. The cached widgets and values stay in place for the next show.
	/// </summary>
	public virtual void SetShow(bool show)
	{
		if (CardInfoRootObject)
		{
			CardInfoRootObject.SetActive(show);
		}
	}

	/// <summary>
	/// Forwards with force on.
	/// </summary>
	public virtual void BindEvent(mv headBtnOnClickFunc,mv selectBtnOnClickFunc)
	{
		BindEvent(headBtnOnClickFunc,selectBtnOnClickFunc,true);
	}

	/// <summary>
	/// SetObject already calls InitButton with a null handler, so this call must come after
	/// InitCardInfo for the handlers to be attached.
	/// </summary>
	public virtual void BindEvent(mv headBtnOnClickFunc,mv selectBtnOnClickFunc,bool force)
	{
		if (HeadBtn != null)
		{
			HeadBtn.InitButton(headBtnOnClickFunc,force);
		}
		if (SelectBtn != null)
		{
			SelectBtn.InitButton(selectBtnOnClickFunc,force);
		}
	}

	/// <summary>
	/// Caches each child widget, found by the prefix in rootName plus a fixed child name. With
	/// force, every field is looked up again. Without force, only fields that are still null are
	/// looked up. A child that is missing leaves its field null, and later code checks for that
	/// before using most of these fields.
	/// </summary>
	public virtual void SetObject(GameObject UIObject,string rootName,ZALLARELBaseUIManager UIManager,bool force)
	{
		int i = 0;
		// Assigns the root passed in. InitCardInfo passes the root it just found.
		if (force || CardInfoRootObject == null)
		{
			CardInfoRootObject = UIObject;
		}
		if (force || ShowActionObject == null)
		{
			ShowActionObject = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Show Action"));
		}
		if (force || AddInfoLabel == null)
		{
			AddInfoLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Add Info Label"),"UILabel");
		}
		if (force || ATInfoLabel == null)
		{
			ATInfoLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"AT Info Label"),"UILabel");
		}
		if (force || CardNameLabel == null)
		{
			CardNameLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Card Name Label"),"UILabel");
		}
		if (force || ExpObject == null)
		{
			ExpObject = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Exp Bar"));
		}
		if (force || ExpSlider == null)
		{
			// The slider comes from the same "Exp Bar" object that ExpObject holds, and ExpLabel
			// comes from a child of that object.
			ExpSlider = (UISlider)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Exp Bar"),"UISlider");
		}
		if (force || ExpLabel == null)
		{
			ExpLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Exp Bar/Exp Label"),"UILabel");
		}
		if (force || ClassLabel == null)
		{
			ClassLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Class Label"),"UILabel");
		}
		if (force || LVLabel == null)
		{
			LVLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"LV Label"),"UILabel");
		}
		if (force || HPLabel == null)
		{
			HPLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"HP Label"),"UILabel");
		}
		if (force || ATLabel == null)
		{
			ATLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"AT Label"),"UILabel");
		}
		if (force || DFLabel == null)
		{
			DFLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"DF Label"),"UILabel");
		}
		if (force || MTLabel == null)
		{
			MTLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"MT Label"),"UILabel");
		}
		if (force || MFLabel == null)
		{
			MFLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"MF Label"),"UILabel");
		}
		if (force || CRILabel == null)
		{
			CRILabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"CRI Label"),"UILabel");
		}
		if (force || HITLabel == null)
		{
			HITLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"HIT Label"),"UILabel");
		}
		if (force || INVLabel == null)
		{
			INVLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"INV Label"),"UILabel");
		}
		if (force || HEALLabel == null)
		{
			HEALLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"HEAL Label"),"UILabel");
		}
		if (force || RESLabel == null)
		{
			RESLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"RES Label"),"UILabel");
		}
		if (force || TopLabel == null)
		{
			TopLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"TOP Label"),"UILabel");
		}
		if (force || P1Label == null)
		{
			P1Label = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"P1 Label"),"UILabel");
		}
		// Every array is reallocated on each call, so each slot starts null and all the labels are
		// looked up again, forced or not. Labels cached by an earlier call are not kept.
		InfoHPLabel = new UILabel[InfoLabelNum];
		InfoATLabel = new UILabel[InfoLabelNum];
		InfoDFLabel = new UILabel[InfoLabelNum];
		InfoMTLabel = new UILabel[InfoLabelNum];
		InfoMFLabel = new UILabel[InfoLabelNum];
		InfoCRILabel = new UILabel[InfoLabelNum];
		InfoHITLabel = new UILabel[InfoLabelNum];
		InfoINVLabel = new UILabel[InfoLabelNum];
		InfoHEALLabel = new UILabel[InfoLabelNum];
		InfoRESLabel = new UILabel[InfoLabelNum];
		// Row labels are numbered from 0. With a prefix of "Card/", row 0 of HP is found at
		// "Card/Info HP Label 0".
		for (i = 0; i < InfoLabelNum; i++)
		{
			if (force || InfoHPLabel[i] == null)
			{
				InfoHPLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info HP Label "), i), "UILabel");
			}
			if (force || InfoATLabel[i] == null)
			{
				InfoATLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info AT Label "), i), "UILabel");
			}
			if (force || InfoDFLabel[i] == null)
			{
				InfoDFLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info DF Label "), i), "UILabel");
			}
			if (force || InfoMTLabel[i] == null)
			{
				InfoMTLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info MT Label "), i), "UILabel");
			}
			if (force || InfoMFLabel[i] == null)
			{
				InfoMFLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info MF Label "), i), "UILabel");
			}
			if (force || InfoCRILabel[i] == null)
			{
				InfoCRILabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info CRI Label "), i), "UILabel");
			}
			if (force || InfoHITLabel[i] == null)
			{
				InfoHITLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info HIT Label "), i), "UILabel");
			}
			if (force || InfoINVLabel[i] == null)
			{
				InfoINVLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info INV Label "), i), "UILabel");
			}
			if (force || InfoHEALLabel[i] == null)
			{
				InfoHEALLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info HEAL Label "), i), "UILabel");
			}
			if (force || InfoRESLabel[i] == null)
			{
				InfoRESLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info RES Label "), i), "UILabel");
			}
		}
		// Eleven param labels, numbered "Info Param Label 0" to "Info Param Label 10". This count
		// must match InfoParamValue and InfoParamStr.
		for (i = 0; i < 11; i++)
		{
			if (force || InfoParamLabel[i] == null)
			{
				InfoParamLabel[i] = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(RuntimeServices.op_Addition(rootName, "Info Param Label "), i), "UILabel");
			}
		}
		if (force || PowerLabel == null)
		{
			PowerLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Power Label"),"UILabel");
		}
		if (force || AreaLabel == null)
		{
			AreaLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Area Label"),"UILabel");
		}
		if (force || DescribeLabel == null)
		{
			DescribeLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Describe Label"),"UILabel");
		}
		if (force || LeadershipLabel == null)
		{
			LeadershipLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Leadership Label"),"UILabel");
		}
		if (force || ClassIconTex == null)
		{
			ClassIconTex = (UITexture)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"ClassIcon Tex"),"UITexture");
		}
		if (force || CardTex == null)
		{
			CardTex = (UITexture)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Card Tex"),"UITexture");
		}
		if (force || ContentLabel == null)
		{
			ContentLabel = (UILabel)UIManager.FindUIComponent(UIObject,RuntimeServices.op_Addition(rootName,"Content Label"),"UILabel");
		}
		if (force || ProtectObject == null)
		{
			ProtectObject = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Protect"));
		}
		// The star widget binds its own children under the "Star" path and receives force from
		// this call.
		if (force || RuntimeServices.EqualityOperator(Star, null))
		{
			Star = new ZALLARELStarUI(UIManager,UIObject,RuntimeServices.op_Addition(rootName,"Star"),force);
		}
		// The three background slots map to "Back 01", "Back 02" and "Back 03", which match
		// ActType values 1, 2 and 3 in SetData.
		if (force || InfoActObject[0] == null)
		{
			InfoActObject[0] = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Info Back/Back 01"));
		}
		if (force || InfoActObject[1] == null)
		{
			InfoActObject[1] = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Info Back/Back 02"));
		}
		if (force || InfoActObject[2] == null)
		{
			InfoActObject[2] = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Info Back/Back 03"));
		}
		// A button wrapper is built only when its object exists. Otherwise the field keeps its
		// earlier value, which can be null.
		if (force || RuntimeServices.EqualityOperator(HeadBtn, null))
		{
			GameObject headBtnObject = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Head Btn"));
			if (headBtnObject)
			{
				HeadBtn = new ZALLARELButtonUI(UIManager,UIObject,RuntimeServices.op_Addition(rootName,"Head Btn"),force);
			}
		}
		if (force || StatGroupObject == null)
		{
			StatGroupObject = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Stat Group"));
		}
		// The select button and the two marker textures sit under "Stat Group", so hiding that
		// group hides all three.
		if (force || RuntimeServices.EqualityOperator(SelectBtn, null))
		{
			GameObject selectBtnObject = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Stat Group/Select Btn"));
			if (selectBtnObject)
			{
				SelectBtn = new ZALLARELButtonUI(UIManager,UIObject,RuntimeServices.op_Addition(rootName,"Stat Group/Select Btn"),force);
			}
		}
		if (force || EquipTexObject == null)
		{
			EquipTexObject = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Stat Group/Equip Tex"));
		}
		if (force || OnUseTexObject == null)
		{
			OnUseTexObject = UIManager.FindUIObject(UIObject,RuntimeServices.op_Addition(rootName,"Stat Group/OnUse Tex"));
		}
		// Each button starts with a null handler, and BindEvent replaces it later.
		if (HeadBtn != null)
		{
			HeadBtn.InitButton(null,force);
		}
		if (SelectBtn != null)
		{
			SelectBtn.InitButton(null,force);
		}
	}

	/// <summary>
	/// Blanks every text field, the card texture, the class icon and the star count, using the same
	/// reset arguments that SetData uses at the start of the skill and item branches. It does not
	/// touch the stat breakdown rows, the param labels or the exp bar.
	/// </summary>
	public virtual void InitData(ZALLARELBaseUIManager mgr)
	{
		// Used as the last argument of most calls below, so every write here is forced.
		bool i = true;
		mgr.SetCompValue(string.Empty,string.Empty,true,PowerLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,ContentLabel,"UILabel",i);
		mgr.SetCompValue(0,-1,0,CardTex,"CardInfoTexture",i);
		mgr.SetCompValue(0,-1,0,HeadBtn,"CardInfoButtonTexture",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,TopLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,P1Label,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,DescribeLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,LeadershipLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,CardNameLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,LVLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,AreaLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,ATLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,ClassLabel,"UILabel",true);
		mgr.SetCompValue(string.Empty,string.Empty,true,ATInfoLabel,"UILabel",i);
		mgr.SetCompValue(string.Empty,string.Empty,true,AddInfoLabel,"UILabel",i);
		// Clears the class icon through the longer overload, passing null for both texture values.
		mgr.SetCompValue(null,null,"Texture2D",ClassIconTex,"UITexture",true,true);
		// The star wrapper can be null when the parameterless constructor was not used and
		// SetObject never ran.
		if (Star != null)
		{
			Star.SetStarNum(0);
		}
		mgr.SetCompValue(string.Empty,string.Empty,true,HPLabel,"UILabel",i);
	}

	/// <summary>
	/// Shows one pack, picking the branch from type. For cards it fills the level, the exp bar, the
	/// protect, in-use and select state, ten stat labels, the breakdown rows and the params. For
	/// skills it fills the icon, the level, the descriptions and the equip state. For items it
	/// fills the icon, the name, the count and the content text. strAdd puts a localized stat name
	/// in front of each stat value.
	/// </summary>
	public virtual void SetData(Array dataPackArr,ZALLARELBaseUIManager mgr,string type,bool strAdd)
	{
		// Does nothing until InitCardInfo has bound a root, or when no manager is given.
		if (mgr == null || CardInfoRootObject == null)
		{
			return;
		}
		// A null pack hides the whole panel instead of clearing the fields.
		if (RuntimeServices.EqualityOperator(dataPackArr, null))
		{
			CardInfoRootObject.SetActive(false);
			return;
		}
		CardInfoRootObject.SetActive(true);
		// flag is true for the whole call. Every SetCompValue below is therefore forced, and
		// checks such as "protect != shownProtect || flag" only depend on the object existing.
		bool flag = true;
		// Stored before the branches read from it. Because of this, the "shown" values taken from
		// DataPackArrOnShow below come from the same pack as the new values.
		DataPackArrOnShow = dataPackArr;
		DataType = type;
		string shownAreaName = string.Empty;
		int shownAreaId = 0;
		int num2 = 0;
		string areaName = string.Empty;
		string empty3 = string.Empty;
		int rawSkillLv = 1;
		int num5 = 0;
		// All three backgrounds are hidden first, so skill and item packs, and card packs that
		// return early, show none of them.
		if (InfoActObject[0])
		{
			InfoActObject[0].SetActive(false);
		}
		if (InfoActObject[1])
		{
			InfoActObject[1].SetActive(false);
		}
		if (InfoActObject[2])
		{
			InfoActObject[2].SetActive(false);
		}
		// Card pack: [0] is the instance array, which may be null when only the card's content is
		// shown, and [1] is the CardInfoContent.
		if (type == "CARD")
		{
			// Values that are not already of the target type go through Boo's Coerce before the
			// cast. The same pattern repeats for each element read below.
			object obj = DataPackArrOnShow[0];
			if (!(obj is Array))
			{
				obj = RuntimeServices.Coerce(obj, typeof(Array));
			}
			Array shownCardArr = (Array)obj;
			object obj2 = DataPackArrOnShow[1];
			if (!(obj2 is CardInfoContent))
			{
				obj2 = RuntimeServices.Coerce(obj2, typeof(CardInfoContent));
			}
			CardInfoContent cardInfoContent = (CardInfoContent)obj2;
			object obj3 = dataPackArr[0];
			if (!(obj3 is Array))
			{
				obj3 = RuntimeServices.Coerce(obj3, typeof(Array));
			}
			Array cardArr = (Array)obj3;
			object obj4 = dataPackArr[1];
			if (!(obj4 is CardInfoContent))
			{
				obj4 = RuntimeServices.Coerce(obj4, typeof(CardInfoContent));
			}
			CardInfoContent cardInfoContent2 = (CardInfoContent)obj4;
			// A pack without content stops here, after the root has been activated and the
			// backgrounds hidden, so the other fields keep their earlier text.
			if (RuntimeServices.EqualityOperator(cardInfoContent2, null))
			{
				return;
			}
			// ActType 0, or any value other than 1 to 3, leaves every background hidden.
			if (InfoActObject[0])
			{
				InfoActObject[0].SetActive(cardInfoContent2.ActType == 1);
			}
			if (InfoActObject[1])
			{
				InfoActObject[1].SetActive(cardInfoContent2.ActType == 2);
			}
			if (InfoActObject[2])
			{
				InfoActObject[2].SetActive(cardInfoContent2.ActType == 3);
			}
			int shownLv = 1;
			int cardLv = 1;
			int exp = 0;
			int nextLvExp = 0;
			string labelText = string.Empty;
			Array paramArr = null;
			mgr.SetCompValue(string.Empty,string.Empty,true,ContentLabel,"UILabel",flag);
			int quality = 0;
			float equip = 0f;
			int skillLv = 0;
			int p1Sum = 0;
			// The power text is cleared when CountPower returns 0 or less, so a card with no power
			// does not show a stale value.
			int power = mgr.PlayerPackData.CardInfoManager.CountPower(cardArr);
			if (power > 0)
			{
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_POWERFUL,power),true,PowerLabel,"UILabel",flag);
			}
			else
			{
				mgr.SetCompValue(string.Empty,string.Empty,true,PowerLabel,"UILabel",flag);
			}
			// A pack without an instance array hides the exp bar. Level, exp, protect and select
			// handling are then skipped, and the stats below use shownLv = 1 and the zeroed defaults.
			if (RuntimeServices.EqualityOperator(cardArr, null) && ExpObject != null)
			{
				ExpObject.SetActive(false);
			}
			// Instance fields read here: index 1 is the level, index 3 is the raw skill level,
			// index 6 is the position and index 9 is an add array. In the add array, index 1 is
			// quality, index 3 is total exp, index 4 is protect and index 10 is the parameter
			// array.
			if (!RuntimeServices.EqualityOperator(cardArr, null))
			{
				if (ExpObject)
				{
					ExpObject.SetActive(true);
				}
				object obj5 = shownCardArr[9];
				if (!(obj5 is Array))
				{
					obj5 = RuntimeServices.Coerce(obj5, typeof(Array));
				}
				Array shownAddArr = (Array)obj5;
				object obj6 = cardArr[9];
				if (!(obj6 is Array))
				{
					obj6 = RuntimeServices.Coerce(obj6, typeof(Array));
				}
				Array addArr = (Array)obj6;
				// Equip and p1Sum keep their defaults of 0 when there is no instance array, so
				// P1Label then shows "0".
				equip = mgr.PlayerPackData.GetCardEquip(cardArr);
				p1Sum = mgr.PlayerPackData.GetCardP1Sum(cardArr);
				object obj7 = addArr[10];
				if (!(obj7 is Array))
				{
					obj7 = RuntimeServices.Coerce(obj7, typeof(Array));
				}
				paramArr = (Array)obj7;
				// shownLv feeds every stat formula below, and cardLv feeds the level text and exp
				// lookups. Both come from index 1 of the same array.
				shownLv = RuntimeServices.UnboxInt32(shownCardArr[1]);
				cardLv = RuntimeServices.UnboxInt32(cardArr[1]);
				mgr.SetCompValue(string.Empty,cardInfoContent2.MaxLevel,true,TopLabel,"UILabel",flag);
				// Example: cardLv 12, MaxLevel 50. If MaxLv is 30 the text reads "12 / 30", and if
				// MaxLv is 60 or 0 it reads "12 / 50". With ShowSingleLV set it reads "12".
				if (ShowType == 0 || ShowFullLV)
				{
					labelText = RuntimeServices.op_Addition(string.Empty,cardLv);
					if (!ShowSingleLV)
					{
						// Any value other than 0, including the starting -1, is refreshed from
						// index 4 of the person data on every call.
						if (MaxLv != 0)
						{
							object obj8 = mgr.PlayerNet.PersonDataArr;
							if (!(obj8 is Array))
							{
								obj8 = RuntimeServices.Coerce(obj8, typeof(Array));
							}
							Array personDataArr = (Array)obj8;
							MaxLv = RuntimeServices.UnboxInt32(personDataArr[4]);
						}
						// The player cap is used only when it lies between 1 and the card's
						// MaxLevel, exclusive of MaxLevel. In any other case the card's own
						// MaxLevel is shown.
						if (MaxLv < 1 || MaxLv >= cardInfoContent2.MaxLevel)
						{
							labelText = RuntimeServices.op_Addition(labelText,RuntimeServices.op_Addition(" / ",cardInfoContent2.MaxLevel));
						}
						else
						{
							labelText = RuntimeServices.op_Addition(labelText,RuntimeServices.op_Addition(" / ",MaxLv));
						}
					}
				}
				else
				{
					// Short form: the localized level prefix followed by the level, with no cap.
					labelText = RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_LVLESS,cardLv);
				}
				mgr.SetCompValue(string.Empty,labelText,true,LVLabel,"UILabel",flag);
				// Exp is shown relative to the start of the current level, using the table row for
				// the card's star count.
				exp = RuntimeServices.UnboxInt32(addArr[3]);
				// Example: star 3, level 5, with table [3,5] = 400, [3,6] = 600 and total exp 450.
				// The bar then shows "50 / 200" with a ratio of 0.25. At max level, nextLv is
				// clamped to cardLv, so the span is 0.
				int nextLv = cardLv + 1;
				if (nextLv > cardInfoContent2.MaxLevel)
				{
					nextLv = cardInfoContent2.MaxLevel;
				}
				int lvStartExp = mgr.PlayerPackData.PlayerInfoManager.CardLevelUpExpArr[cardInfoContent2.Star,cardLv];
				nextLvExp = mgr.PlayerPackData.PlayerInfoManager.CardLevelUpExpArr[cardInfoContent2.Star,nextLv];
				exp -= lvStartExp;
				nextLvExp -= lvStartExp;
				labelText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty,exp)," / "),nextLvExp);
				mgr.SetCompValue(string.Empty,labelText,true,ExpLabel,"UILabel",flag);
				// A zero or negative span, as at max level, fills the bar completely instead of
				// dividing by zero.
				float expRatio = (nextLvExp > 0) ? (float)(1 * exp) / (float)nextLvExp : 1f;
				mgr.SetCompValue(0,expRatio,true,ExpSlider,"UISlider",flag);
				int num19 = RuntimeServices.UnboxInt32(shownAddArr[1]);
				int num20 = RuntimeServices.UnboxInt32(shownCardArr[3]);
				num20 = num20 - 1;
				int shownProtect = RuntimeServices.UnboxInt32(shownAddArr[4]);
				int num22 = RuntimeServices.UnboxInt32(shownAddArr[6]);
				quality = RuntimeServices.UnboxInt32(addArr[1]);
				// The stored value is offset by 1, so a stored 1 gives 0 and adds no "+n" to the
				// name or content text.
				skillLv = RuntimeServices.UnboxInt32(cardArr[3]);
				skillLv = skillLv - 1;
				int protect = RuntimeServices.UnboxInt32(addArr[4]);
				int pos = RuntimeServices.UnboxInt32(cardArr[6]);
				if (skillLv > 0)
				{
					mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_FINALLV,skillLv),true,ContentLabel,"UILabel",flag);
				}
				// rawSkillLv keeps the raw, un-offset value, because GetTypeLevelBaseData is passed that
				// form.
				rawSkillLv = RuntimeServices.UnboxInt32(cardArr[3]);
				// With flag always true, the protect marker follows protect > 0 whenever the
				// object exists.
				if (ProtectObject && (protect != shownProtect || flag))
				{
					ProtectObject.SetActive(protect > 0);
				}
				// Cards never show the equipped marker. Only skills use it.
				if (EquipTexObject)
				{
					EquipTexObject.SetActive(false);
				}
				// The select button is only changed when the in-use texture exists. When none of
				// the conditions below match, the button keeps its previous state.
				if (OnUseTexObject)
				{
					if (ShowStat)
					{
						OnUseTexObject.SetActive(pos > 0);
						// An entry in use hides the select button unless ShowSelectForce is set.
						// With ShowProtect, a protected entry (protect > 0) is not re-shown
						// either.
						if (pos > 0 && !ShowSelectForce)
						{
							ActiveSelectBtn(false);
						}
						else if (ShowSelect)
						{
							if (!ShowProtect || protect <= 0)
							{
								ActiveSelectBtn(true);
							}
						}
					}
					else
					{
						OnUseTexObject.SetActive(false);
						if (ShowSelect && (!ShowProtect || protect <= 0))
						{
							ActiveSelectBtn(true);
						}
					}
				}
			}
			// Everything from here on runs with or without an instance array. Without one, the
			// stats use level 1, quality 0, equip 0, raw skill level 1 and no params.
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(string.Empty,p1Sum),true,P1Label,"UILabel",flag);
			// With strAdd off, the prefix is empty and the labels show bare numbers.
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_HP);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"HP",quality,equip,rawSkillLv,paramArr)),true,HPLabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_AT);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"ATTACK",quality,equip,rawSkillLv,paramArr)),true,ATLabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_DP);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"DEFENSE",quality,equip,rawSkillLv,paramArr)),true,DFLabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_MT);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"MAGIC",quality,equip,rawSkillLv,paramArr)),true,MTLabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_DM);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"RESIST",quality,equip,rawSkillLv,paramArr)),true,MFLabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_CRI);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"CRITRATE",quality,equip,rawSkillLv,paramArr)),true,CRILabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_HIT);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"HITRATE",quality,equip,rawSkillLv,paramArr)),true,HITLabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_DOG);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"DODGERATE",quality,equip,rawSkillLv,paramArr)),true,INVLabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_HEAL);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"HEAL",quality,equip,rawSkillLv,paramArr)),true,HEALLabel,"UILabel",flag);
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_RES);
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,cardInfoContent2.GetTypeLevelBaseData(shownLv,"CRITRESISTRATE",quality,equip,rawSkillLv,paramArr)),true,RESLabel,"UILabel",flag);
			num2 = 0;
			while (num2 < 10)
			{
				// InfoAdd holds three rows of ten stats. Row 0 (0..9) is the stat at level 1 with
				// no extra inputs. Row 1 (10..19) is what the first entry of paramArr adds on top of
				// row 0. Row 2 (20..29) is the rest of the full value. The three rows always sum
				// to InfoBase.
				InfoBase[0 + num2] = cardInfoContent2.GetTypeLevelBaseData(shownLv,InfoName[num2],quality,equip,rawSkillLv,paramArr);
				// Row 0 is the base at level 1 with every other input at zero or null. It does not
				// depend on the instance.
				InfoAdd[0 + num2] = cardInfoContent2.GetTypeLevelBaseData(1,InfoName[num2],0,0f,1,null);
				Array qualityArr = null;
				// When params are given, only their first entry is passed on for the partial
				// value. Without params, qualityArr stays null.
				if (!RuntimeServices.EqualityOperator(paramArr, null) && paramArr.length > 0)
				{
					object obj9 = paramArr[0];
					if (!(obj9 is Array))
					{
						obj9 = RuntimeServices.Coerce(obj9, typeof(Array));
					}
					qualityArr = (Array)obj9;
				}
				// This call uses the seven-argument overload, passing the first param entry and
				// null in place of the full param array.
				int typeLevelBaseData = cardInfoContent2.GetTypeLevelBaseData(shownLv,InfoName[num2],quality,equip,rawSkillLv,qualityArr,null);
				// Worked example: full HP 150, level-1 HP 100, HP with only paramArr[0] applied 120.
				// The rows become 100, 20 and 30, and 100 + 20 + 30 = 150.
				InfoAdd[10 + num2] = typeLevelBaseData - InfoAdd[0 + num2];
				InfoAdd[20 + num2] = InfoBase[0 + num2] - typeLevelBaseData;
				num2++;
			}
			num2 = 0;
			// Row 0 is printed as a plain number, and rows 1 and 2 get a "+" prefix, so with the
			// earlier example the HP cells read "100", "+20" and "+30".
			while (num2 < InfoLabelNum)
			{
				empty3 = string.Empty;
				if (num2 > 0)
				{
					empty3 = "+";
				}
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 0]),true,InfoHPLabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 1]),true,InfoATLabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 2]),true,InfoDFLabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 3]),true,InfoMTLabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 4]),true,InfoMFLabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 5]),true,InfoCRILabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 6]),true,InfoHITLabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 7]),true,InfoINVLabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 8]),true,InfoHEALLabel[num2],"UILabel",flag);
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(empty3,InfoAdd[num2 * 10 + 9]),true,InfoRESLabel[num2],"UILabel",flag);
				num2++;
			}
			// Param values need at least three entries in paramArr. Entries 0 and 1 feed
			// GetParamTypeBaseData for all 11 param labels.
			if (!RuntimeServices.EqualityOperator(paramArr, null) && paramArr.length >= 3)
			{
				Array qualityArr = null;
				Array rebornArr = null;
				object obj10 = paramArr[0];
				if (!(obj10 is Array))
				{
					obj10 = RuntimeServices.Coerce(obj10, typeof(Array));
				}
				qualityArr = (Array)obj10;
				object obj11 = paramArr[1];
				if (!(obj11 is Array))
				{
					obj11 = RuntimeServices.Coerce(obj11, typeof(Array));
				}
				rebornArr = (Array)obj11;
				num2 = 0;
				while (num2 < 11)
				{
					// The final false is passed for each of the 11 param indices.
					InfoParamValue[num2] = cardInfoContent2.GetParamTypeBaseData(num2,qualityArr,rebornArr,false);
					mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(InfoParamStr[num2],InfoParamValue[num2]),true,InfoParamLabel[num2],"UILabel",flag);
					num2++;
				}
			}
			// The extra and attack descriptions are taken from the content, not the instance, so
			// they are filled even without an instance array.
			mgr.SetCompValue(cardInfoContent.EXDescribe,cardInfoContent2.EXDescribe,true,AddInfoLabel,"UILabel",flag);
			mgr.SetCompValue(cardInfoContent.ATDescribe,cardInfoContent2.ATDescribe,true,ATInfoLabel,"UILabel",flag);
			// Worked example: stored index 3 value 3 gives skillLv = 2, so the name reads "Name +2".
			// A stored value of 1 leaves the name plain.
			if (skillLv < 1)
			{
				mgr.SetCompValue(cardInfoContent.Name,cardInfoContent2.Name,true,CardNameLabel,"UILabel",flag);
			}
			else
			{
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(RuntimeServices.op_Addition(cardInfoContent2.Name," +"),skillLv),true,CardNameLabel,"UILabel",flag);
			}
			// The class label is always written with a literal true instead of flag, here and in
			// the other branches.
			mgr.SetCompValue(string.Empty,cardInfoContent2.ClassName,true,ClassLabel,"UILabel",true);
			// Area names are resolved by ID through the pack data. The "shown" and new IDs come
			// from the same content object.
			shownAreaId = cardInfoContent.AreaID;
			num2 = cardInfoContent2.AreaID;
			shownAreaName = mgr.PlayerPackData.GetAreaName(shownAreaId);
			areaName = mgr.PlayerPackData.GetAreaName(num2);
			mgr.SetCompValue(shownAreaName,areaName,true,AreaLabel,"UILabel",flag);
			mgr.SetCompValue(cardInfoContent.Describe,cardInfoContent2.Describe,true,DescribeLabel,"UILabel",flag);
			// The leadership cost is looked up by the card's star count in the player info table.
			mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_LEADERSHIP,mgr.PlayerPackData.PlayerInfoManager.CardStarLeadershipArr[cardInfoContent2.Star]),true,LeadershipLabel,"UILabel",flag);
			mgr.SetCompValue(mgr.PlayerPackData.GetClassIcon(cardInfoContent.ClassID),mgr.PlayerPackData.GetClassIcon(cardInfoContent2.ClassID),"Texture2D",ClassIconTex,"UITexture",flag);
			// The card art and head button are chosen by card ID, and ShowType is passed along
			// with it.
			mgr.SetCompValue(-1,cardInfoContent2.CardID,ShowType,CardTex,"CardInfoTexture",flag);
			mgr.SetCompValue(-1,cardInfoContent2.CardID,ShowType,HeadBtn,"CardInfoButtonTexture",flag);
			// The star widget shows the content's star count. Skill and item packs reset it to 0.
			if (Star != null)
			{
				Star.SetStarNum(cardInfoContent2.Star);
			}
		}
		else if (type == "SKILL")
		{
			// Skill pack: [0] is the instance array, which may be null, and [1] is the
			// SkillInfoContent. Index 2 of the instance is an add array and index 3 is a param
			// array.
			object obj12 = DataPackArrOnShow[0];
			if (!(obj12 is Array))
			{
				obj12 = RuntimeServices.Coerce(obj12, typeof(Array));
			}
			Array shownSkillArr = (Array)obj12;
			object obj13 = DataPackArrOnShow[1];
			if (!(obj13 is SkillInfoContent))
			{
				obj13 = RuntimeServices.Coerce(obj13, typeof(SkillInfoContent));
			}
			SkillInfoContent skillInfoContent = (SkillInfoContent)obj13;
			// Every instance read below falls back to a default when the array is null. Level
			// falls back to 1, equip position and protect to -1, and the param cap to 0.
			object obj14 = ((!RuntimeServices.EqualityOperator(shownSkillArr, null)) ? shownSkillArr[2] : null);
			if (!(obj14 is Array))
			{
				obj14 = RuntimeServices.Coerce(obj14, typeof(Array));
			}
			Array shownAddArr = (Array)obj14;
			object obj15 = dataPackArr[0];
			if (!(obj15 is Array))
			{
				obj15 = RuntimeServices.Coerce(obj15, typeof(Array));
			}
			Array skillArr = (Array)obj15;
			object obj16 = dataPackArr[1];
			if (!(obj16 is SkillInfoContent))
			{
				obj16 = RuntimeServices.Coerce(obj16, typeof(SkillInfoContent));
			}
			SkillInfoContent skillInfo = (SkillInfoContent)obj16;
			object obj17 = ((!RuntimeServices.EqualityOperator(skillArr, null)) ? skillArr[2] : null);
			if (!(obj17 is Array))
			{
				obj17 = RuntimeServices.Coerce(obj17, typeof(Array));
			}
			Array addArr = (Array)obj17;
			object obj18 = ((!RuntimeServices.EqualityOperator(skillArr, null)) ? skillArr[3] : null);
			if (!(obj18 is Array))
			{
				obj18 = RuntimeServices.Coerce(obj18, typeof(Array));
			}
			Array paramArr = (Array)obj18;
			// Index 0 of the param array is the optional level cap used further down.
			int maxLvParam = RuntimeServices.UnboxInt32((!RuntimeServices.EqualityOperator(paramArr, null)) ? paramArr[0] : 0);
			int shownLv = RuntimeServices.UnboxInt32((!RuntimeServices.EqualityOperator(shownSkillArr, null)) ? shownSkillArr[1] : 1);
			int num27 = RuntimeServices.UnboxInt32((!RuntimeServices.EqualityOperator(shownAddArr, null)) ? shownAddArr[2] : -1);
			int shownProtect = RuntimeServices.UnboxInt32((!RuntimeServices.EqualityOperator(shownAddArr, null)) ? shownAddArr[4] : -1);
			// num5 is the instance level. It drives the level text and selects the level
			// description.
			num5 = RuntimeServices.UnboxInt32((!RuntimeServices.EqualityOperator(skillArr, null)) ? skillArr[1] : 1);
			int equipPos = RuntimeServices.UnboxInt32((!RuntimeServices.EqualityOperator(addArr, null)) ? addArr[2] : -1);
			int protect = RuntimeServices.UnboxInt32((!RuntimeServices.EqualityOperator(addArr, null)) ? addArr[4] : -1);
			// Power text follows the same rule as for cards, but uses the skill manager and the
			// skill power prefix.
			int power = mgr.PlayerPackData.SkillInfoManager.CountPower(skillArr);
			if (power > 0)
			{
				mgr.SetCompValue(string.Empty,RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_SKILLPOWER,power),true,PowerLabel,"UILabel",flag);
			}
			else
			{
				mgr.SetCompValue(string.Empty,string.Empty,true,PowerLabel,"UILabel",flag);
			}
			mgr.SetCompValue(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_SKILLINFO_01,0),InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_SKILLINFO_01),0),string.Empty,true,ContentLabel,"UILabel",flag);
			// The card texture and head button get the same reset call as InitData before the
			// skill icon is applied by ID.
			mgr.SetCompValue(0,-1,0,CardTex,"CardInfoTexture",flag);
			mgr.SetCompValue(0,-1,0,HeadBtn,"CardInfoButtonTexture",flag);
			mgr.SetCompValue(skillInfoContent.ID,skillInfo.ID,"Skill",CardTex,"UITexture",flag);
			mgr.SetCompValue(skillInfoContent.ID,skillInfo.ID,"Skill",HeadBtn,"ButtonTexture",flag);
			// As in the card branch, flag makes this depend only on protect > 0.
			if (ProtectObject && (protect != shownProtect || flag))
			{
				ProtectObject.SetActive(protect > 0);
			}
			// Skills never show the in-use marker. Only cards use it.
			if (OnUseTexObject)
			{
				OnUseTexObject.SetActive(false);
			}
			// Same select-button rules as for cards, but keyed on the equip position and the
			// equipped marker. The button is only changed when that marker exists.
			if (EquipTexObject)
			{
				if (ShowStat)
				{
					EquipTexObject.SetActive(equipPos > 0);
					if (equipPos > 0 && !ShowSelectForce)
					{
						ActiveSelectBtn(false);
					}
					else if (ShowSelect)
					{
						if (!ShowProtect || protect <= 0)
						{
							ActiveSelectBtn(true);
						}
					}
				}
				else
				{
					EquipTexObject.SetActive(false);
					if (ShowSelect && (!ShowProtect || protect <= 0))
					{
						ActiveSelectBtn(true);
					}
				}
			}
			// Skills have no P1 value, so the label is cleared.
			mgr.SetCompValue(string.Empty,string.Empty,true,P1Label,"UILabel",flag);
			mgr.SetCompValue(skillInfoContent.Describe,skillInfo.Describe,true,DescribeLabel,"UILabel",flag);
			mgr.SetCompValue(skillInfoContent.Name,skillInfo.Name,true,CardNameLabel,"UILabel",flag);
			int lvCap = skillInfo.MaxLevel;
			// A value above 1 at index 0 of paramArr overrides the skill's own MaxLevel as the
			// displayed cap.
			if (maxLvParam > 1)
			{
				lvCap = maxLvParam;
			}
			string lvText;
			// Example: level 3 with lvCap 10 gives "3 / 10" in full form, or the short prefix
			// followed by 3.
			if (ShowType == 0 || ShowFullLV)
			{
				lvText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty,num5)," / "),lvCap);
			}
			else
			{
				lvText = RuntimeServices.op_Addition(InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_LVLESS,num5);
			}
			mgr.SetCompValue(string.Empty,lvText,true,LVLabel,"UILabel",flag);
			shownAreaId = skillInfoContent.AreaID;
			num2 = skillInfo.AreaID;
			shownAreaName = mgr.PlayerPackData.GetAreaName(shownAreaId);
			areaName = mgr.PlayerPackData.GetAreaName(num2);
			// For skills the leadership label shows the area name instead of a leadership cost.
			mgr.SetCompValue(string.Empty,areaName,true,LeadershipLabel,"UILabel",flag);
			mgr.SetCompValue(shownAreaName,areaName,true,AreaLabel,"UILabel",flag);
			// With strAdd on, one skill prefix goes in front of the attack value, the attack
			// description and the extra description.
			empty3 = ((!strAdd) ? string.Empty : InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_SKILLAT);
			mgr.SetCompValue(RuntimeServices.op_Addition(empty3,skillInfoContent.AT),RuntimeServices.op_Addition(empty3,skillInfo.AT),true,ATLabel,"UILabel",flag);
			int classIconId = -1;
			// The class text and the icon ID 10 or 11 are chosen only by ActiveType. The icon is
			// then fetched through GetClassIcon.
			if (skillInfo.ActiveType)
			{
				classIconId = 10;
				mgr.SetCompValue(string.Empty,InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_SKILLTYPE_01,true,ClassLabel,"UILabel",true);
			}
			else
			{
				classIconId = 11;
				mgr.SetCompValue(string.Empty,InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_SKILLTYPE_02,true,ClassLabel,"UILabel",true);
			}
			mgr.SetCompValue(-1,mgr.PlayerPackData.GetClassIcon(classIconId),"Texture2D",ClassIconTex,"UITexture",flag);
			// Level descriptions are indexed directly by level, so LVDescribe must have an entry
			// at each level that can appear, including the fallback 1.
			string shownLvDescribe = skillInfoContent.LVDescribe[shownLv];
			string lvDescribe = skillInfo.LVDescribe[num5];
			mgr.SetCompValue(RuntimeServices.op_Addition(RuntimeServices.op_Addition(empty3,skillInfoContent.ATDescribe),shownLvDescribe),RuntimeServices.op_Addition(RuntimeServices.op_Addition(empty3,skillInfo.ATDescribe),lvDescribe),true,ATInfoLabel,"UILabel",flag);
			mgr.SetCompValue(RuntimeServices.op_Addition(empty3,skillInfoContent.EXDescribe),RuntimeServices.op_Addition(empty3,skillInfo.EXDescribe),true,AddInfoLabel,"UILabel",flag);
			if (Star != null)
			{
				Star.SetStarNum(0);
			}
			// The HP label gets an empty new value, with the localized default text as the first
			// argument.
			mgr.SetCompValue(InfoText.GetInfo().INFOTEXT_CARDINFO_NAME_SKILLHPLABELDEFAULT,string.Empty,true,HPLabel,"UILabel",flag);
		}
		else if (type == "ITEM")
		{
			// Item pack: [0] is an instance array, which may be null, and [1] is the
			// ItemInfoContent. The content supplies the ID, name, text and icon, and the instance
			// supplies the count.
			object obj19 = dataPackArr[0];
			if (!(obj19 is Array))
			{
				obj19 = RuntimeServices.Coerce(obj19, typeof(Array));
			}
			Array itemArr = (Array)obj19;
			object obj20 = dataPackArr[1];
			if (!(obj20 is ItemInfoContent))
			{
				obj20 = RuntimeServices.Coerce(obj20, typeof(ItemInfoContent));
			}
			ItemInfoContent itemInfoContent = (ItemInfoContent)obj20;
			int num34 = -1;
			int num35 = -1;
			int count = -1;
			empty3 = string.Empty;
			string itemContent = string.Empty;
			num5 = -1;
			Texture2D texture2D = null;
			// With no instance array, count stays -1 and is printed as it is in the "x" count
			// labels.
			if (!RuntimeServices.EqualityOperator(itemArr, null))
			{
				num34 = RuntimeServices.UnboxInt32(itemArr[0]);
				num35 = RuntimeServices.UnboxInt32(itemArr[11]);
				count = RuntimeServices.UnboxInt32(itemArr[4]);
			}
			// Without content, the name and text stay empty and the icon stays null, so the
			// texture writes below receive null.
			if (!RuntimeServices.EqualityOperator(itemInfoContent, null))
			{
				num34 = itemInfoContent.ID;
				empty3 = itemInfoContent.Name;
				itemContent = itemInfoContent.Content;
				num5 = itemInfoContent.PicID;
				texture2D = mgr.PlayerPackData.GetItemIconTex(num5);
			}
			// Items have no power, level, leadership, class or star, so those fields are cleared
			// or reset below.
			mgr.SetCompValue(-1,string.Empty,true,PowerLabel,"UILabel",flag);
			mgr.SetCompValue(-1,itemContent,true,ContentLabel,"UILabel",flag);
			mgr.SetCompValue(0,-1,0,CardTex,"CardInfoTexture",flag);
			mgr.SetCompValue(0,-1,0,HeadBtn,"CardInfoButtonTexture",flag);
			mgr.SetCompValue(null,texture2D,"Texture2D",CardTex,"UITexture",flag);
			mgr.SetCompValue(null,texture2D,"Texture2D",HeadBtn,"ButtonTexture",flag);
			mgr.SetCompValue(-1,itemContent,true,DescribeLabel,"UILabel",flag);
			mgr.SetCompValue(-1,empty3,true,CardNameLabel,"UILabel",flag);
			// Example: a count of 5 gives "x5" on the attack label and "Name x5" on the area
			// label.
			mgr.SetCompValue(-1,RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty,"x"),count),true,ATLabel,"UILabel",flag);
			mgr.SetCompValue(-1,RuntimeServices.op_Addition(RuntimeServices.op_Addition(empty3,"x"),count),true,AreaLabel,"UILabel",flag);
			if (ProtectObject)
			{
				ProtectObject.SetActive(false);
			}
			if (OnUseTexObject)
			{
				OnUseTexObject.SetActive(false);
			}
			// The select button is hidden only when the equipped-marker object exists, matching
			// the skill branch's guard.
			if (EquipTexObject)
			{
				EquipTexObject.SetActive(false);
				ActiveSelectBtn(false);
			}
			mgr.SetCompValue(string.Empty,string.Empty,true,P1Label,"UILabel",flag);
			mgr.SetCompValue(-1,string.Empty,true,LVLabel,"UILabel",flag);
			mgr.SetCompValue(-1,string.Empty,true,LeadershipLabel,"UILabel",flag);
			// As in the other branches, the class label is written with a literal true.
			mgr.SetCompValue(-1,string.Empty,true,ClassLabel,"UILabel",true);
			mgr.SetCompValue(-1,null,"Texture2D",ClassIconTex,"UITexture",flag);
			mgr.SetCompValue(-1,string.Empty,true,ATInfoLabel,"UILabel",flag);
			mgr.SetCompValue(-1,string.Empty,true,AddInfoLabel,"UILabel",flag);
			if (Star != null)
			{
				Star.SetStarNum(0);
			}
			mgr.SetCompValue(-1,string.Empty,true,HPLabel,"UILabel",flag);
		}
		// Stores the pack and type again after the branches. They already hold the same values
		// from the top of the method, and they also stay set when type matches no branch.
		DataPackArrOnShow = dataPackArr;
		DataType = type;
	}
}
