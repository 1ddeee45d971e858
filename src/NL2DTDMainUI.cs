/*
 * Hub panel with TDNumMax entries, each of which opens a money list, an exp list or a tower panel.
 * Start builds one button and two labels per element, and BindEvent sends every button to DoTD.
 * SetData fills labels only for TOWER elements, through SetInfo, from PlayerNet.SpecialArr and the
 * story table. InfoNumArr, ActNumArr and ModeArr are parallel inspector arrays indexed by element,
 * so each needs at least TDNumMax entries.
 */
using System;

using UnityEngine;

[Serializable]
public class NL2DTDMainUI : ZALLARELBaseUI
{
      // Basic Property
      public string UIObjectName = "TD Main UI";
      /// <summary>
      /// Sizes every element loop, and paths are built as "Element 0"+i, so a value above 9 yields
      /// names like "Element 010".
      /// </summary>
      public int TDNumMax = 5;

      // Mode Data
      [Serializable]
      public enum TDMode
      {
            /// <summary>
            /// MONEY opens the money list with type 0, EXP opens the exp list with type 1, and
            /// TOWER opens the tower panel for InfoNumArr's entry.
            /// </summary>
            MONEY = 0,
            EXP,
            TOWER
      };
 
      // Button Block
      [NonSerialized]
      public ZALLARELButtonUI[] DoTDButton;
      // Label Block
      [NonSerialized]
      public UILabel[] NumLabel;
      [NonSerialized]
      public UILabel[] StatLabel;

      // Data Block
      public int[] InfoNumArr;
      /// <summary>
      /// Per-element action ids passed to CheckAction before a panel opens.
      /// </summary>
      public int[] ActNumArr;
      public TDMode[] ModeArr;

      public override void Refresh()
      {
            SetData();
      }

      public override void SetData()
      {
            InitUI();

            UIManager.BindBackBtn(this,GoHide);

            int i;

            // Elements that are not TOWER keep whatever their labels already show.
            for(i = 0;i < TDNumMax;i++)
            {
                  if(ModeArr[i] == TDMode.TOWER) SetInfo(NumLabel[i],StatLabel[i],InfoNumArr[i]);
            }
      }

      public override void SetInfo(UILabel numlb,UILabel statlb,int MapNum)
      {
            // SpecialArr[MapNum][1][0] holds the progress record; fields 1 to 4 are read as node
            // count, position, score and shift.
            UnityScript.Lang.Array infoarr = (((UIManager.PlayerNet.SpecialArr[MapNum] as UnityScript.Lang.Array)[1] as UnityScript.Lang.Array)[0] as UnityScript.Lang.Array);
            int mapid = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDMapID;
            int targetid = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDMapTargetID;
            int tdtypeid = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDSaveTypeID;
            int nodenum = Convert.ToInt32(infoarr[1]);
            int pos = Convert.ToInt32(infoarr[2]);
            int score = Convert.ToInt32(infoarr[3]);
            int shift = Convert.ToInt32(infoarr[4]);

            // pos falls back to 0 when it is negative, when nodenum is negative, or when score and
            // shift are both negative.
            if(pos < 0 || !((score >= 0 || shift >= 0) && nodenum >= 0 && pos >= 0)) pos = 0;

            // A position past the entry's node count leaves both labels untouched.
            if(pos < 0 || pos >= UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].MaxTDNodeContentNum) return;
            TDNodeContent nodecontent = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDNodeContentArr[pos];
            int doneid = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[MapNum].TDDoneMaxNum;

            UnityScript.Lang.Array arr = ((UIManager.PlayerNet.SpecialArr[MapNum] as UnityScript.Lang.Array)[1] as UnityScript.Lang.Array);

            // SpecialArr[MapNum][3] holds the last command, fight, position and shift.
            int lastcmd = Convert.ToInt32((((UIManager.PlayerNet.SpecialArr[MapNum] as UnityScript.Lang.Array)[3] as UnityScript.Lang.Array)[0]));
            int lastfight = Convert.ToInt32((((UIManager.PlayerNet.SpecialArr[MapNum] as UnityScript.Lang.Array)[3] as UnityScript.Lang.Array)[1]));
            int lastpos = Convert.ToInt32((((UIManager.PlayerNet.SpecialArr[MapNum] as UnityScript.Lang.Array)[3] as UnityScript.Lang.Array)[2]));
            int lastshift = Convert.ToInt32((((UIManager.PlayerNet.SpecialArr[MapNum] as UnityScript.Lang.Array)[3] as UnityScript.Lang.Array)[3]));

            // A nonzero last command discards the last fight and shift, so the count is
            // TDDoneMaxNum alone.
            if(lastcmd != 0)
            {
                  lastfight = 0;
                  lastshift = 0;
            }
            // Example: TDDoneMaxNum 3, lastshift 1 and lastfight 2 give doneid 4 and a num label
            // of "2"; pos 4 with targetid 9 gives "5/10".
            doneid += lastshift;
            int hardmine = doneid - lastfight - 1;

            int tmppos = pos + 1;
            int tmpsumpos = targetid + 1;
            string str = string.Empty + tmppos + "/" + tmpsumpos;
            int added;
            added = doneid - lastfight;
            string act = string.Empty + added;

            // Either label is skipped when its lookup found nothing.
            if(numlb) UIManager.SetCompValue(string.Empty,act,true,numlb,"UILabel",true);
            if(statlb) UIManager.SetCompValue(string.Empty,str,true,statlb,"UILabel",true);
      }

      /// <summary>
      /// Hides this panel, starts the main page's data coroutine, shows the page and updates TopUI
      /// when it exists.
      /// </summary>
      public override void GoHide(GameObject button)
      {
            UIManager.ShowUI("TDMainUI",false);

            StartCoroutine(UIManager.MainPageUI.SetData());
            UIManager.ShowUI("MainPageUI",true);

            if(UIManager.TopUI) UIManager.TopUI.CheckType(true);
      }

      private void SetObject()
      {
            if(UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
            if(UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);

            ShowUI(true);
            string str;

            str = "TD Main UI Panel/";
            PanelName = str;
            if(PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject,str);
            string contentstr = str + "Content/";
            string controlstr = str + "Control/";

            int i;
            DoTDButton = new ZALLARELButtonUI[TDNumMax];
            NumLabel = new UILabel[TDNumMax];
            StatLabel = new UILabel[TDNumMax];
            // Runs from 1 for the scene names and stores each element at i-1.
            for(i = 1;i <= TDNumMax;i++)
            {
                  DoTDButton[i-1] = new ZALLARELButtonUI(UIManager,UIObject,contentstr + "Element Content/Element 0" + i + "/Enter Btn");
                  NumLabel[i-1] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 0" + i + "/TD Num Label","UILabel") as UILabel;
                  StatLabel[i-1] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 0" + i + "/Now Stage Num Label","UILabel") as UILabel;
            }

            ShowUI(false);
      }

      public override void DoTD(GameObject button)
      {
            int i = 0;
            int j = -1;
            // Finds the pressed element by comparing game objects; after the break i equals j, and
            // an unmatched button returns.
            for(i = 0;i < TDNumMax;i++) if(button == DoTDButton[i].Button.gameObject) {j = i;break;}
            if(j < 0) return;

            // A failed CheckAction stops before this panel is hidden.
            if(!UIManager.CheckAction("Story",ActNumArr[j])) return;
            UIManager.ShowUI("TDMainUI",false);
            if(ModeArr[i] == TDMode.MONEY)
            {
                  UIManager.TDMoneyListUI.SetData(0);
                  UIManager.ShowUI("TDMoneyListUI",true);
            }
            if(ModeArr[i] == TDMode.EXP)
            {
                  UIManager.TDExpListUI.SetData(1);
                  UIManager.ShowUI("TDExpListUI",true);
            }
            if(ModeArr[i] == TDMode.TOWER)
            {
                  UIManager.TDUI.SetData(InfoNumArr[j]);
                  UIManager.ShowUI("TDUI",true);
            }
      }

      public override void BindEvent()
      {
            int i = 0;

            for(i = 0;i < TDNumMax;i++) DoTDButton[i].InitButton(DoTD);
      }

      public override void ShowUI(bool active)
      {
            InitUI();
            if(active) UIManager.ShowUI("DownUI",true);
            CheckUI(active);
      }

      public override void Start()
      {
            SetObject();
            BindEvent();
      }
}
