/*
 * Shows the end-of-stage reward screen: Start looks up its labels, textures, slot arrays and
 * buttons under a fixed panel hierarchy, and the screen is later filled from the story core's
 * change data. Refresh acts only after Prepare has been set, reading the story status, result code
 * and star count; ShowWipeReward fills the screen straight away for a given map and treats it as a
 * win. SetResultData picks the win or lose layout, sums money, gold and experience, fills the
 * reward slots and reports whether anything was gained. When nothing is shown, control passes to
 * the manager's battle-end handling and CheckBattleContinue is raised.
 */
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[System.Serializable]
public class ZALLARELRewardUI : ZALLARELBaseUI {

 public string UIObjectName = "Reward UI";

//****  Object   ****
 [System.NonSerialized] public UILabel ExpGetLabel;
 [System.NonSerialized] public UILabel MoneyGetLabel;
 [System.NonSerialized] public UILabel GoldGetLabel;
 [System.NonSerialized] public UILabel InfoLabel;
 [System.NonSerialized] public UITexture InfoTex;
 public UITweener[] InfoLabelTweeners;
 public UITweener[] InfoTexTweeners;
 
 [System.NonSerialized] public GameObject BonusShowObject;
 [System.NonSerialized] public GameObject ResultBackObject;
 [System.NonSerialized] public GameObject TmpBackObject;
 [System.NonSerialized] public GameObject HeadInfoObject;
 [System.NonSerialized] public GameObject WinObject;
 [System.NonSerialized] public GameObject LoseObject;
 
 /// <summary>
 /// Sets how many reward slots exist; SetObject sizes ItemPicTex, ItemNameLabel and ItemValueLabel
 /// from it, and SetResultData never fills more slots than this.
 /// </summary>
 public int ItemPicTexMaxNum = 6;
 [System.NonSerialized] public UITexture[] ItemPicTex;
 [System.NonSerialized] public UILabel[] ItemNameLabel;
 [System.NonSerialized] public UILabel[] ItemValueLabel;
 [System.NonSerialized] public ZALLARELButtonUI BackButton;
 [System.NonSerialized] public ZALLARELButtonUI RestartButton;
 /// <summary>
 /// Sets how many shortcut buttons are built under the Lose node, named "Back Btn_1" up to "Back
 /// Btn_N".
 /// </summary>
 public int GoCardButtonNumMax = 4;
 [System.NonSerialized] public ZALLARELButtonUI[] GoCardButton;
 public ZALLARELStarUI Star;
 public Array RewardDataArr;

 public StoryCore StoryCoreClass;
 /// <summary>
 /// Refresh does nothing until this is true, and it clears the flag once it is read, so each
 /// preparation yields at most one pass.
 /// </summary>
 public bool Prepare = false;
 /// <summary>
 /// Raised only when Refresh hands the result to ProcBattleEndUI instead of showing this screen;
 /// every Refresh call first lowers it.
 /// </summary>
 public bool CheckBattleContinue = false;

 public override int GetStat()
	{
	 // Lose is checked first, so 2 is returned whenever the lose layout is active, 1 for win only,
	 // and 0 when neither is showing.
	 if(LoseObject.activeSelf==true)return 2;
	 if(WinObject.activeSelf==true)return 1;
	
	 return 0;
	}

 public override void ShowWipeReward(int mapid)
 {
  InitUI();
  
  Prepare = false;
  // Falls back to the base class's story core; with none available the screen is not shown.
  if(StoryCoreClass==null)
   {
    StoryCoreClass = UIManager.BaseClass.story;
    if(StoryCoreClass==null)return;
   }
  Array data = StoryCoreClass.GetChange();

  UIManager.OnBattleMapID = mapid;
  UIManager.OnBattleNodeID = -1;  // Tower Map Only
  
  // A result code of 0 takes the win branch of SetResultData, because only 1 means a loss; the
  // star count is 0, and typeResult true shows the result background.
  SetResultData(0,0,data,true);
  ShowUI(true); 
 }

 public override void Refresh()
	{
  InitUI();
 
  CheckBattleContinue = false; 
  if(!Prepare)return;
  Prepare = false;

  if(StoryCoreClass==null)
   {
    StoryCoreClass = UIManager.BaseClass.story;
    if(StoryCoreClass==null)return;
   }

  // The status selects the path: 2 is a mid-story battle result and 3 is the story end, and any
  // other value shows nothing.
  int result = StoryCoreClass.GetStat();
  Array data = StoryCoreClass.GetChange();

  int star = StoryCoreClass.StarResult;
  int rd = StoryCoreClass.StoryResult;
 
  if(result== 2)  // STORY_RESULT_BTL
   {
    // With a negative map type and the fight map in use, the reward screen is skipped entirely and
    // the fight UI's battle-end handling runs instead.
    if(UIManager.OnBattleMapType<0 && UIManager.UseFightMap)  // Battle By FightUI
     {
      UIManager.ProcBattleEndUI();
      CheckBattleContinue = true;
     }
    else     
	    {
	     // typeResult is false here, so the win and lose headers stay hidden, and the screen is
	     // shown only when at least one reward or positive total was found.
	     if(SetResultData(rd,0,data,false)==true) // HasReward
		     ShowUI(true);
     else
       {
        UIManager.ProcBattleEndUI();
        CheckBattleContinue = true;
       } 
	    }
   }  
  if(result== 3)   // STORY_RESULT_END
   {
    // Only the story-end path passes the real star count, so stars appear only on a finished story
    // that was won.
    SetResultData(rd,star,data,true);
    ShowUI(true); 
   }  
 }

 private void SetObject()
	{
	 // Resolves the manager from the "Data Logic Root" object when it was not assigned; every
	 // lookup below goes through it.
	 if(UIManager==null)UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
   
   if(UIObject == null)UIObject = UIManager.FindTopObject(UIObjectName);
   
   string path;
   // The UI is made active before the lookups and hidden again by the ShowUI(false) at the end of
   // this method.
   ShowUI(true);   // show for lookat later

   path = "Reward UI Panel/";
   PanelName = path;

   if(PanelObject == null)PanelObject = UIManager.FindUIObject(UIObject,path);
   
   if(BonusShowObject == null)BonusShowObject = UIManager.FindUIObject(UIObject,path + "Bonus/");  
   
   
   // Result Background or Tmp Back
   string path0 = path + "Background/";
   if(ResultBackObject==null)ResultBackObject = UIManager.FindUIObject(UIObject,path0+"Reward Result Back Tex");
   if(TmpBackObject==null)TmpBackObject = UIManager.FindUIObject(UIObject,path0+"Reward Tmp Back Tex");
   if(TmpBackObject) TmpBackObject.SetActive(false);
   
   if(WinObject == null)WinObject = UIManager.FindUIObject(UIObject,path+"Win");
   if(LoseObject == null)LoseObject = UIManager.FindUIObject(UIObject,path+"Lose");
   
   // Content
   string path1 = path + "Content/";
   
  // Unlike most fields, the star widget and the three slot arrays are rebuilt on every call
  // instead of being kept when already set.
  Star = new ZALLARELStarUI(UIManager,UIObject,path1+"Star");
  
  if(ExpGetLabel==null)ExpGetLabel = (UILabel)UIManager.FindUIComponent(UIObject,path1+"Exp Get Info/"+"Exp Content Label","UILabel");
  if(MoneyGetLabel==null)MoneyGetLabel = (UILabel)UIManager.FindUIComponent(UIObject,path1+"Money Get Info/"+"Money Content Label","UILabel");
  if(GoldGetLabel==null)GoldGetLabel = (UILabel)UIManager.FindUIComponent(UIObject,path1+"Gold Get Info/"+"Gold Content Label","UILabel");
  
  string path2 = path1 + "Head Info/";
  if(HeadInfoObject==null)HeadInfoObject = UIManager.FindUIObject(UIObject,path2);
  if(InfoLabel==null)InfoLabel = (UILabel)UIManager.FindUIComponent(UIObject,path2+"Head Info Label","UILabel");
  if(InfoTex==null)InfoTex = (UITexture)UIManager.FindUIComponent(UIObject,path2+"Head Info Tex","UITexture");

  // Caches the tweeners on the head info label and texture so CastTweeners can replay them.
  if(InfoLabel!=null)InfoLabelTweeners = InfoLabel.gameObject.GetComponents<UITweener>();
  if(InfoTex!=null)InfoTexTweeners = InfoTex.gameObject.GetComponents<UITweener>();

  int i=1;
  
  			ItemPicTex     = new UITexture[ItemPicTexMaxNum];
  			ItemNameLabel  = new UILabel[ItemPicTexMaxNum];
  			ItemValueLabel = new UILabel[ItemPicTexMaxNum];
  			
  for(i=1;i<=ItemPicTexMaxNum;i++)
			  {
			   string path01 = string.Empty;
			   // Slot numbers below 10 get a leading zero, so slot 3 is looked up as "Item Tex 03"
			   // and slot 12 as "Item Tex 12"; the array index is the slot number minus one.
			   if(i<10)path01 =path1+"Item Get Info/"+"Item Tex 0"+i+"/";
			      else path01 =path1+"Item Get Info/"+"Item Tex "+i+"/";

					  ItemPicTex[i-1]     = (UITexture)UIManager.FindUIComponent(UIObject,path01,"UITexture");
					  ItemNameLabel[i-1]  = (UILabel)UIManager.FindUIComponent(UIObject,path01+"Name Label","UILabel");
					  ItemValueLabel[i-1] = (UILabel)UIManager.FindUIComponent(UIObject,path01+"Value Label","UILabel");
					  if(ItemPicTex[i-1]==null)
					     {
					      print("Reward UI ItemPicTex null : " + i);
					     }
			  }

  // Button
  string path3 = path + "Control/";

  if(BackButton == null)BackButton = new ZALLARELButtonUI(UIManager,UIObject,path3+"Back Btn");
  if(RestartButton == null)RestartButton = new ZALLARELButtonUI(UIManager,UIObject,path3+"Restart Btn");

  GoCardButton = new ZALLARELButtonUI[GoCardButtonNumMax];
  i=1;
  for(i=1;i<=GoCardButtonNumMax;i++)
			  {
				  // Each button's name ends in its number, which GoCard reads back to choose the
				  // target UI.
				  GoCardButton[i-1] = new ZALLARELButtonUI(UIManager,UIObject,path+"Lose/Back Btn_"+i);
				  if(GoCardButton[i-1]!=null)GoCardButton[i-1].InitButton(GoCard);
			  }

  // Hide at last
  
  ShowUI(false);
 }

 public override IEnumerator CastTweeners()
	{
	 // Recast Tweeners in CO
	 InfoLabel.gameObject.SetActive(false);
	 InfoTex.gameObject.SetActive(false);
	 yield return new WaitForSeconds(0.05f);
	 InfoLabel.gameObject.SetActive(true);
	 InfoTex.gameObject.SetActive(true);

	 // Both groups are prepared before either is cast, so the label and texture animations start
	 // together.
	 UIManager.PrepareCastTweeners(InfoLabelTweeners);
	 UIManager.PrepareCastTweeners(InfoTexTweeners);
	 
	 UIManager.DoCastTweeners(InfoLabelTweeners);
	 UIManager.DoCastTweeners(InfoTexTweeners);
	}

 public override bool SetResultData(int rd,int star,Array data,bool typeResult) // do the Reward UI content
 {
  RewardDataArr = data;
	 // The star count is cleared on entry; only a win with typeResult true sets it again.
	 Star.SetStarNum(0);
                 
 // *** init
 HeadInfoObject.SetActive(false);
 // The bonus object is only ever turned on here, for a final win in a run of more than one battle;
 // ShowUI(false) turns it off.
 if(UIManager.FightUI.BattleNum>1 && UIManager.FightUI.FinalWin)
              BonusShowObject.SetActive(true);
 
 Star.SetStarNum(0);
 
 MapContent mapData = UIManager.PlayerPackData.GetMapInfo(UIManager.OnBattleMapID);
 
 // Any result code other than 1 counts as a win and sets OnBattleWin; both branches fill the head
 // label from the map's win or lose text and show the map's boss picture.
 if(rd != 1)    // win
 {
  UIManager.OnBattleWin = true;
  if(WinObject) WinObject.SetActive(true);
  if(LoseObject) LoseObject.SetActive(false);
 
  if(typeResult) Star.SetStarNum(star);
  if(mapData!=null)
   {
    UIManager.SetCompValue(string.Empty,mapData.WinInfo,true,InfoLabel,"UILabel",true);
    UIManager.SetUIFromMapBossPicID(InfoTex,UIManager.OnBattleMapID,-1,1,!UIManager.UseDynamicMapObj);
   }
 }
 else
 {
  UIManager.OnBattleWin = false;
  if(WinObject) WinObject.SetActive(false);
  if(LoseObject) LoseObject.SetActive(true);

  if(mapData!=null)
   {
    UIManager.SetCompValue(string.Empty,mapData.LoseInfo,true,InfoLabel,"UILabel",true);
    UIManager.SetUIFromMapBossPicID(InfoTex,UIManager.OnBattleMapID,-1,1,!UIManager.UseDynamicMapObj);
   }
 }
  
 // When typeResult is false, the win and lose objects chosen above are hidden again and the
 // temporary background replaces the result one.
 if(typeResult)    // if not passnode no need to show title and star
  {
   if(ResultBackObject) ResultBackObject.SetActive(true);
   if(TmpBackObject) TmpBackObject.SetActive(false);
 
   // The head info and its animation appear only for a negative map type, and otherwise stay
   // hidden from the start of this method.
   if(UIManager.OnBattleMapType<0)   // not show when pluto stage
     {
      HeadInfoObject.SetActive(true);
      StartCoroutine(CastTweeners());
     }
   }
 else 
  {
   if(WinObject) WinObject.SetActive(false);
   if(LoseObject) LoseObject.SetActive(false);
   if(ResultBackObject) ResultBackObject.SetActive(false);
   if(TmpBackObject) TmpBackObject.SetActive(true);
 }

 int n = RewardDataArr.length;

 int expdata = 0;
 int moneydata = 0;
 int golddata = 0;    

 int i=0;
    
 // Every slot is hidden first, so slots filled on an earlier call do not stay visible when fewer
 // rewards arrive.
 for(i=0;i<ItemPicTexMaxNum;i++) ItemPicTex[i].gameObject.SetActive(false);
    
 // j counts the slots filled so far and is also the index of the next free slot.
 int j=0;

 for(i=0;i<n;i++)
  {
            Array data1 = RewardDataArr[i] as Array;

            // A five-element entry carries money at index 1 and gold at index 2, and only positive
            // values are added.
            if(data1.length==5)
                    {
                     int chr1 = System.Convert.ToInt32(data1[1]);
                     if(chr1>0) moneydata += chr1;
                     int chr2 = System.Convert.ToInt32(data1[2]);
                     if(chr2>0) golddata += chr2;
                    }
            else
	          {
	           // Any other entry holds, at index 0, a list of [kind, id or subtype, amount]
	           // triples; non-list elements and triples shorter than three are skipped.
	           Array data10 = data1[0] as Array;
	          
	           int chr;
	           int chr1;
	          
	           if(data10!=null)
	                    if(data10.length> 0)
			                    {
			                     int k=0;
			  
			                     for(k=0;k<data10.length;k++)
				                      {
						                     Array data11 = data10[k] as Array;
					                       if(data11==null)continue;
					                       if(data11.length<3) continue;
					
					                       string datastr0 = data11[0] as string;

					                       chr = System.Convert.ToInt32(data11[1]);
					                       chr1 = System.Convert.ToInt32(data11[2]);
					                       
					                       int data12 = chr;
                                 // For example [["MONEY",0,100],["MONEY",1,5],["DATA",0,30]] gives
                                 // money 100, gold 5 and exp 30, because MONEY subtype 0 is money,
                                 // subtype 1 is gold and DATA subtype 0 is experience.
                                 if(datastr0 == "MONEY" && chr ==0 && chr1> 0)  moneydata += chr1;
                                 if(datastr0 == "MONEY" && chr ==1 && chr1> 0) golddata += chr1;
					                       if(datastr0 == "DATA" && chr ==0 && chr1> 0) expdata += chr1;
					                                      
					                       // Card, skill and item rewards each take the next free
					                       // slot; once j reaches ItemPicTexMaxNum, further ones
					                       // are counted nowhere and not shown.
					                       if(datastr0 == "CARD" && chr >= 0 && j<ItemPicTexMaxNum)
					                        {
					                         UIManager.SetCompValue(null,chr,2,ItemPicTex[j],"CardInfoTexture",true);
					                         ItemPicTex[j].gameObject.SetActive(true);
					                       
					                         // The card id is mapped through CardIDDict; a
					                         // negative mapping falls back to the raw id, and a
					                         // negative raw id becomes 0.
					                         data12 = UIManager.PlayerPackData.CardInfoManager.CardIDDict[chr];
					                        	if(data12<0) 
					                        	 {
					                          	data12 = chr;
					                           	if(data12<0)data12 = 0;
					                          }
					                         
					                      	  CardInfoContent infoData1 = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(data12);
					                      	
					                      	  UIManager.SetCompValue(null,infoData1.Name,true,ItemNameLabel[j],"UILabel",true);
					                      	  UIManager.SetCompValue(null,string.Empty,true,ItemValueLabel[j],"UILabel",true);
					                          j=j+1;
					                        }               
					                       
					                       if(datastr0 == "SKILL" && chr >= 0 && j<ItemPicTexMaxNum)
					                        {
					                         ItemPicTex[j].gameObject.SetActive(true);
					                         UIManager.ClearUICardTex(ItemPicTex[j]);
					                         UIManager.SetCompValue(null,chr,"Skill",ItemPicTex[j],"UITexture",true);

					                      	  // data12 still equals chr here, because only the
					                      	  // CARD branch changes it and an entry has exactly
					                      	  // one kind.
					                      	  SkillInfoContent skillData = UIManager.PlayerPackData.SkillInfoManager.GetSkill(data12);
					                      	
					                      	  UIManager.SetCompValue(null,skillData.Name,true,ItemNameLabel[j],"UILabel",true);
					                      	  UIManager.SetCompValue(null,string.Empty,true,ItemValueLabel[j],"UILabel",true);

					                           j=j+1;
					                        }               

					                       if(datastr0 == "ITEM" && chr >= 0 && j<ItemPicTexMaxNum)
					                        {
					                         ItemPicTex[j].gameObject.SetActive(true);
					                         UIManager.ClearUICardTex(ItemPicTex[j]);
					                         UIManager.SetCompValue(null,chr,"Item",ItemPicTex[j],"UITexture",true);
					                       
					                      	  ItemInfoContent itemData = UIManager.PlayerPackData.GetItemInfo(data12);
					                      	
					                      	  UIManager.SetCompValue(null,itemData.Name,true,ItemNameLabel[j],"UILabel",true);
					                      	  // The item count is shown with an "x" prefix, so an
					                      	  // amount of 3 displays as "x3".
					                      	  UIManager.SetCompValue(null,"x"+chr1,true,ItemValueLabel[j],"UILabel",true);
					                          j=j+1;
					                        } 
					                      }
			                    }
           }
          }
 UIManager.SetCompValue(string.Empty,expdata,true,ExpGetLabel,"UILabel",true);
 UIManager.SetCompValue(string.Empty,moneydata,true,MoneyGetLabel,"UILabel",true);
 UIManager.SetCompValue(string.Empty,golddata,true,GoldGetLabel,"UILabel",true);
                                 
 // Returns false only when no slot was filled and all three totals are zero or less; Refresh then
 // skips the screen.
 if(j<=0 && expdata <=0 && moneydata <=0 && golddata <=0)return false;
 else
 return true;
 }

 public override void GoCard(GameObject button)
{
	string no = button.gameObject.name;
	// Takes the text after the first nine characters of the name, so "Back Btn_3" gives 3; a name
	// whose tail is not an integer makes int.Parse throw.
	int btype = int.Parse(no.Substring(9));
	
	 // Type 1 opens card upgrade with no action check, while types 2 to 4 return early when
	 // CheckAction refuses; any other number does nothing.
	 if(btype == 1)  // CardUp UI
	  {
	   // Every branch hides this screen and runs battle-end handling through GoBack before opening
	   // its target UI.
	   GoBack(null);
	   UIManager.CardUpdateUI.SetData((Array)null);
	   UIManager.ShowUI("CardUpdateUI",true);
	   return;
	  }
	 if(btype == 2)  // CardQUality UI
	  {
	   if(UIManager.CheckAction("QualityUpCard",0)==false)return;
	   GoBack(null);
	   UIManager.CardQualityUI.SetData((Array)null);
	   UIManager.ShowUI("CardQualityUI",true);
	   return;
	  }
	 if(btype == 3)
	  {
	   if(UIManager.CheckAction("RebornCard",0)==false)return;
	   GoBack(null);
	   UIManager.CardRebornUI.SetData((Array)null);
	   UIManager.ShowUI("CardRebornUI",true);
	   return;
	  }
	 if(btype == 4)   // Skill 
	  {
	   if(UIManager.CheckAction("LevelUpSkill",0)==false)return;

	   GoBack(null);
	   UIManager.SkillUpdateUI.SetData((Array)null);
	   UIManager.ShowUI("SkillUpdateUI",true);
	   return;
	  }
	  
}

 public override void GoBack(GameObject button)  // Go back to Story
 {
  ShowUI(false);
  // Hands control back to the manager's battle-end handling after hiding, the same step Refresh
  // takes when no reward is shown.
  UIManager.ProcBattleEndUI();
 }
  

 private void BindEvent()
 {
  if(BackButton!=null)BackButton.InitButton(GoBack);
  if(RestartButton!=null)RestartButton.InitButton(GoBack); 
 }
 
 public override void ShowUI(bool active)
	{
  InitUI();   // must init before Coroutine       
  StartCoroutine(CheckUI(active, false));
  
  // Hiding also clears the bonus object, so a later result does not show it unless SetResultData
  // turns it on again.
  if(active==false && BonusShowObject) BonusShowObject.SetActive(false);
 }
	
 public override void Start()
	{
	 // BindEvent must run after SetObject, because it binds the Back and Restart buttons that
	 // SetObject creates; both go to GoBack.
	 SetObject();
	 BindEvent();
	}

}
