/*
 * Shows three tower-defense story entries from one of two fixed groups and starts a battle on the
 * entry the player picks. Start calls SetObject and then BindEvent. SetObject finds the panel
 * under "Data Logic Root" and caches five Do buttons and three five-slot label arrays. BindEvent
 * then wires the buttons. SetData(type) picks a base index from TypeID and fills Head[0..2] with
 * GetMapStr for base+0, base+1 and base+2. DoTD1..DoTD3 use the same base, so each button starts
 * DoBattle on the entry its label names, and a successful fight refreshes the list.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class NL2DTDListUI : ZALLARELBaseUI
{
      // Basic Property
      public string UIObjectName = "TD List UI";
      public string UIName = "TDListUI";

      /// <summary>
      /// Base indexes into TDStoryContentArr: each group covers its base and the next two entries,
      /// so type 0 uses 3, 4, 5 and any other type uses 6, 7, 8 by default.
      /// </summary>
      [NonSerialized]
      public int StoryType1 = 3;
      [NonSerialized]
      public int StoryType2 = 6;

      // Button Block
      [NonSerialized]
      public ZALLARELButtonUI DoTDButton1;
      [NonSerialized]
      public ZALLARELButtonUI DoTDButton2;
      [NonSerialized]
      public ZALLARELButtonUI DoTDButton3;
      [NonSerialized]
      public ZALLARELButtonUI DoTDButton4;
      [NonSerialized]
      public ZALLARELButtonUI DoTDButton5;
      // Label Block
      [NonSerialized]
      public UILabel[] Head;
      [NonSerialized]
      public UILabel[] Content;
      [NonSerialized]
      public UILabel[] Cost;

      // Data Block
      public int TypeID;

      /// <summary>
      /// Exposes the selected group so callers can read which list is shown.
      /// </summary>
      public override int GetStat()
      {
            return TypeID;
      }

      /// <summary>
      /// Rebuilds the labels from the stored TypeID, for example after DoBattle reports success.
      /// </summary>
      public override void Refresh()
      {
            SetData(TypeID);
      }

      /// <summary>
      /// Reads Head[0..2], which SetObject creates, so Start must have run first or Head is still
      /// null.
      /// </summary>
      public override void SetData(int type)
      {
            InitUI();
            TypeID = type;

            // Routes the shared back button to GoHide while this list is the active panel.
            UIManager.BindBackBtn(this,GoHide);

            // Only TypeID 0 selects StoryType1; every other value, negative ones included, selects
            // StoryType2.
            int targetstory = 0;
            if(TypeID == 0) targetstory = StoryType1;
            else targetstory = StoryType2;

            // Passes buy=false, so each name shows the first counter pair built in GetMapStr.
            UIManager.SetCompValue(
                  string.Empty, GetMapStr(targetstory + 0, false),
                  true,
                  Head[0], "UILabel",
                  true);
            UIManager.SetCompValue(
                  string.Empty, GetMapStr(targetstory + 1, false),
                  true,
                  Head[1], "UILabel",
                  true);
            UIManager.SetCompValue(
                  string.Empty, GetMapStr(targetstory + 2, false),
                  true,
                  Head[2], "UILabel",
                  true);
      }

      public override string GetMapStr(int mapNum, bool buy)
      {
            // Always reads node 0 of the entry; an index outside TDStoryContentArr throws here.
            string name = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[mapNum].TDNodeContentArr[0].Name;
            string content = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[mapNum].TDNodeContentArr[0].Content;
            int cost = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[mapNum].TDCostAction;
            // A null progress array means the label shows the bare name with no counters.
            UnityScript.Lang.Array nextarr = UIManager.PlayerPackData.GetTDMapProcNum(mapNum,UIManager);

            string str;
            if(nextarr == null) str = name;
            else
            {
                  // Example: nextarr [2,1,3,4,5] gives hardmine 2, doneid 1+3+4 = 8 and ascmine 5,
                  // so id1 is "2 / 8" and id2 is "3 / 5".
                  int hardmine = Convert.ToInt32(nextarr[0]);
                  int doneid = Convert.ToInt32(nextarr[1]) + Convert.ToInt32(nextarr[2]) + Convert.ToInt32(nextarr[3]);
                  int ascmine = Convert.ToInt32(nextarr[4]);
                  int doneid2 = doneid - hardmine - 1;
                  string id1 = string.Empty + hardmine + " / " + doneid;
                  string id2 = string.Empty + Convert.ToInt32(nextarr[2]) + " / " + ascmine;
                  string idstr = id1;
                  // buy selects the second pair, element 2 over ascmine, in place of the first.
                  if(buy) idstr = id2;
                  str = name + InfoText.GetInfo().INFOTEXT_TD_NAME_HEADTITLE + idstr;
            }

            return str;
      }

      /// <summary>
      /// Hides this panel by UIName, reloads the main panel's data and then shows it.
      /// </summary>
      public override void GoHide(GameObject button)
      {
            UIManager.ShowUI(UIName,false);
            UIManager.TDMainUI.SetData();
            UIManager.ShowUI("TDMainUI",true);
      }

      private void SetObject()
      {
            // The manager and root object are looked up only when not already assigned.
            if(UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
            if(UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);

            // The panel is shown while its children are looked up and hidden again at the end.
            ShowUI(true);
            string str;

            // All child paths derive from UIObjectName, so that field must match the scene
            // object's name.
            str = UIObjectName + " Panel/";
            PanelName = str;
            if(PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject,str);
            string contentstr = str + "Content/";
            string controlstr = str + "Control/";

            DoTDButton1 = new ZALLARELButtonUI(UIManager,UIObject,contentstr + "Element Content/Element 01/Do Btn");
            DoTDButton2 = new ZALLARELButtonUI(UIManager,UIObject,contentstr + "Element Content/Element 02/Do Btn");
            DoTDButton3 = new ZALLARELButtonUI(UIManager,UIObject,contentstr + "Element Content/Element 03/Do Btn");
            DoTDButton4 = new ZALLARELButtonUI(UIManager,UIObject,contentstr + "Element Content/Element 04/Do Btn");
            DoTDButton5 = new ZALLARELButtonUI(UIManager,UIObject,contentstr + "Element Content/Element 05/Do Btn");

            // Each array has five slots, and slot k maps to "Element 0(k+1)" in the scene.
            Head = new UILabel[5];
            Content = new UILabel[5];
            Cost = new UILabel[5];

            Head[0] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 01/Name Label","UILabel") as UILabel;
            Head[1] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 02/Name Label","UILabel") as UILabel;
            Head[2] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 03/Name Label","UILabel") as UILabel;
            Head[3] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 04/Name Label","UILabel") as UILabel;
            Head[4] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 05/Name Label","UILabel") as UILabel;

            Content[0] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 01/Content Label","UILabel") as UILabel;
            Content[1] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 02/Content Label","UILabel") as UILabel;
            Content[2] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 03/Content Label","UILabel") as UILabel;
            Content[3] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 04/Content Label","UILabel") as UILabel;
            Content[4] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 05/Content Label","UILabel") as UILabel;

            Cost[0] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 01/Value Label","UILabel") as UILabel;
            Cost[1] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 02/Value Label","UILabel") as UILabel;
            Cost[2] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 03/Value Label","UILabel") as UILabel;
            Cost[3] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 04/Value Label","UILabel") as UILabel;
            Cost[4] = UIManager.FindUIComponent(UIObject,contentstr + "Element Content/Element 05/Value Label","UILabel") as UILabel;

            ShowUI(false);
      }

      /// <summary>
      /// Reads the map and target ids before the checks; a leadership failure shows a message and
      /// ends the coroutine.
      /// </summary>
      public override IEnumerator DoBattle(int mapNum)
      {
            int mapid = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[mapNum].TDMapID;
            int targetid = UIManager.PlayerPackData.TDInfoManager.TDStoryContentArr[mapNum].TDMapTargetID;

            if(!UIManager.PlayerPackData.CheckLeadrship(false))
            {
                  UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_DEFAULT_ERROR_LEADERSHIP);
                  yield break;
            }

            // A true result from CheckBattleEmpty ends the coroutine before any battle state is
            // written.
            if(UIManager.CheckBattleEmpty(true)) yield break;
            // Battle context is stored on the manager before the request: this map, node -1, map
            // type 0.
            UIManager.OnBattleMapID = mapid;
            UIManager.OnBattleNodeID = -1;
            UIManager.OnBattleMapType = 0;
            // Waits for the fight request to finish, then refreshes only when the pack status is
            // success.
            yield return StartCoroutine(UIManager.PlayerNet.DoStoryFight(targetid,mapid,false,false,false,false,null));

            if(UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS) Refresh();
      }

      /// <summary>
      /// Repeats SetData's base choice so button 1 fights the entry shown in Head[0]; DoTD2 and
      /// DoTD3 add 1 and 2.
      /// </summary>
      public override void DoTD1(GameObject button)
      {
            int mapnum = 0;
            if(TypeID == 0) mapnum = StoryType1;
            else mapnum = StoryType2;
            StartCoroutine(DoBattle(mapnum + 0));
      }

      public override void DoTD2(GameObject button)
      {
            int mapnum = 0;
            if(TypeID == 0) mapnum = StoryType1;
            else mapnum = StoryType2;
            StartCoroutine(DoBattle(mapnum + 1));
      }

      public override void DoTD3(GameObject button)
      {
            int mapnum = 0;
            if(TypeID == 0) mapnum = StoryType1;
            else mapnum = StoryType2;
            StartCoroutine(DoBattle(mapnum + 2));
      }

      public override void DoTD4(GameObject button)
      {
      }

      public override void DoTD5(GameObject button)
      {
      }

      /// <summary>
      /// Needs the button objects from SetObject, which is why Start calls SetObject first.
      /// </summary>
      public override void BindEvent()
      {
            DoTDButton1.InitButton(DoTD1);
            DoTDButton2.InitButton(DoTD2);
            DoTDButton3.InitButton(DoTD3);
            DoTDButton4.InitButton(DoTD4);
            DoTDButton5.InitButton(DoTD5);
      }

      /// <summary>
      /// Activating the panel also shows "DownUI"; deactivating leaves it as it is.
      /// </summary>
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
