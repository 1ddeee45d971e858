/*
 * Runs a Unity screen where the player combines cards. SetObject builds every widget by looking up
 * paths under "Combine Panel/". The screen lists the recipes from the player pack data in a
 * sliding window of TypeEleNumMax tiles, and lets the player fill up to MaxCostCardNum cost slots
 * before sending a combine request. Choosing a recipe goes through SetTargetData: it resets the
 * per-recipe state, SetTypeTarget fills the large card view and empties the slots, and FreshButton
 * decides whether the combine button is usable. Cards picked on the card pack screen come back
 * through SetCostTargetData, which uses OnSelectCostPosition as the shared slot index. DoCombine
 * waits for the network call, reloads the current recipe and then shows the rewards through
 * SetResult.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ZALLARELCombineUI : ZALLARELBaseUI
{
    /// <summary>
    /// Name passed to UIManager.FindTopObject to locate the root object of this screen.
    /// </summary>
    public string UIObjectName;
    /// <summary>
    /// Number of cost slots SetObject builds; every per-slot array is sized by it. Slot paths are
    /// built as "0" plus the slot number, so slot 3 maps to "Cost Ele 03".
    /// </summary>
    public int MaxCostCardNum;
    [NonSerialized]
    public ZALLARELCardInfo CardShowDataInfo;
    [NonSerialized]
    public ZALLARELButtonUI CardSelectButton;
    [NonSerialized]
    public UILabel AddHPLabel;
    [NonSerialized]
    public UILabel AddATLabel;
    [NonSerialized]
    public UILabel AddDFLabel;
    [NonSerialized]
    public UILabel CostLabel;
    [NonSerialized]
    public GameObject ForbidObject;
    [NonSerialized]
    public UILabel ForbidLabel;
    [NonSerialized]
    public ZALLARELCardInfo[] CardCostShowDataInfoArr;
    [NonSerialized]
    public ZALLARELButtonUI[] CardCostSelectButtonArr;
    [NonSerialized]
    public ZALLARELButtonUI[] CardBookButtonArr;
    [NonSerialized]
    public ZALLARELCardInfo[] CardCostDefaultInfoArr;
    [NonSerialized]
    public UILabel[] NeedLvLabelArr;
    [NonSerialized]
    public ZALLARELButtonUI DoButton;
    [NonSerialized]
    public ZALLARELButtonUI AutoButton;
    /// <summary>
    /// Width of the recipe window. FreshTypeData shows recipes TypeStartIndex through
    /// TypeStartIndex+TypeEleNumMax-1.
    /// </summary>
    public int TypeEleNumMax;
    [NonSerialized]
    public ZALLARELCardInfo[] TypeEleInfo;
    [NonSerialized]
    public ZALLARELButtonUI TypeLeftButton;
    [NonSerialized]
    public ZALLARELButtonUI TypeRightButton;
    [NonSerialized]
    public ZALLARELButtonUI[] TypeShowButton;
    [NonSerialized]
    public ZALLARELCardInfo ResultCardShowDataInfo;
    [NonSerialized]
    public ZALLARELButtonUI ResultCardButton;
    [NonSerialized]
    public GameObject ResultObject;
    [NonSerialized]
    public ZALLARELButtonUI ResultCloseButton;
    /// <summary>
    /// Number of reward rows in the result panel. SetObject names them "Item Tex 01" to "Item Tex
    /// 09", then "Item Tex 10" without the leading zero.
    /// </summary>
    public int ItemPicTexMaxNum;
    [NonSerialized]
    public UITexture[] ItemPicTex;
    [NonSerialized]
    public UILabel[] ItemNameLabel;
    [NonSerialized]
    public UILabel[] ItemValueLabel;
    /// <summary>
    /// Index in CombineTypeArr of the first recipe in the window. FreshTypeData clamps it to the
    /// range 0..TypeMaxIndex.
    /// </summary>
    public int TypeStartIndex;
    /// <summary>
    /// Largest allowed TypeStartIndex: the recipe count minus TypeEleNumMax, floored at 0. With 7
    /// recipes and a width of 4 it is 3, so the last window shows recipes 3 to 6.
    /// </summary>
    public int TypeMaxIndex;
    /// <summary>
    /// Replaced by the CombineInfoManager.CombineDataList reference in SetData and FindCard.
    /// Entries are cast to CombineInfo.
    /// </summary>
    public Array CombineTypeArr;
    /// <summary>
    /// Recipe last committed by SetTypeTarget with all set. It supplies the slot requirements, the
    /// level gate and the cost.
    /// </summary>
    public CombineInfo SelectedCombineData;
    /// <summary>
    /// One-element Array wrapping the chosen recipe, or null when none is chosen. Only its null
    /// state is read, by GetStat and SetCostTargetPositionData.
    /// </summary>
    public Array OnSelectCombineData;
    /// <summary>
    /// Recipe ID that ToCombine sends to the server. A value of -1 blocks both combining and slot
    /// selection.
    /// </summary>
    public int OnSelectCombineDataID;
    /// <summary>
    /// Per-slot flag. When it is true, the slot's stored card is cleared and both manual and
    /// automatic selection skip the slot.
    /// </summary>
    [NonSerialized]
    public bool[] OnSelectCardEquiped;
    public bool UseGold;
    public int Cost;
    public int EquipCost;
    public int EquipGold;
    /// <summary>
    /// Player level, read from PersonDataArr[4] in SetTargetData and compared with the recipe Level
    /// to gate slots and the combine button.
    /// </summary>
    public int NowLv;
    /// <summary>
    /// Set to the card's MaxLevel for card recipes and to 1 for item recipes by SetTypeTarget.
    /// </summary>
    public int MaxLv;
    /// <summary>
    /// ID of the committed recipe, or -1. FreshButton only enables combining when it is zero or
    /// more.
    /// </summary>
    public int CombineID;
    /// <summary>
    /// Index of the selected recipe in CombineTypeArr. After a successful combine,
    /// SetData(CombineNum) reloads the same recipe.
    /// </summary>
    public int CombineNum;
    /// <summary>
    /// Number of slots the selected recipe needs, copied from NeedNum. It is 0 while no recipe is
    /// committed.
    /// </summary>
    public int OnSelectCardNeedCostNum;
    /// <summary>
    /// Count of required slots still empty. -1 means no recipe is committed; FreshButton then skips
    /// the recount and hides the combine button.
    /// </summary>
    public int LeftNum;
    /// <summary>
    /// This and the next three arrays run in parallel per slot: picked card data, card ID sent to
    /// the server, count sent to the server, and card level. A value of -1 marks an empty slot.
    /// </summary>
    public Array OnSelectCostCardDataArr;
    public Array OnSelectCostCardIDArr;
    public Array OnSelectCostCardNumArr;
    public Array CostCardLvArr;
    /// <summary>
    /// Slot that SetCostTargetData writes into. It is -1 until a slot is chosen, and
    /// SetCostTargetPositionData ignores -1.
    /// </summary>
    public int OnSelectCostPosition;
    [NonSerialized]
    public RebornCost CostContent;
    /// <summary>
    /// Defaults. CombineID and OnSelectCostPosition start at -1, meaning nothing is chosen.
    /// </summary>
    public ZALLARELCombineUI(): base()
    {
        UIObjectName="Combine UI";
        MaxCostCardNum=6;
        TypeEleNumMax=4;
        ItemPicTexMaxNum=10;
        CombineTypeArr=new Array();
        NowLv=1;
        MaxLv=100;
        CombineID=-1;
        OnSelectCostPosition=-1;
    }

    /// <summary>
    /// Returns 0 when no recipe is chosen. Returns 1 when the slot count array is missing or the
    /// recipe needs more slots than the array holds; for example, NeedNum 7 against 6 slots gives
    /// 1. Returns 2 otherwise. It compares against the array length, not against how many slots are
    /// filled.
    /// </summary>
    public override int GetStat()
    {
        if(RuntimeServices.EqualityOperator(OnSelectCombineData,null))
        {
            return 0;
        }
        else if(RuntimeServices.EqualityOperator(OnSelectCostCardNumArr,null)||OnSelectCardNeedCostNum>OnSelectCostCardNumArr.length)
        {
            return 1;
        }
        return 2;
    }

    /// <summary>
    /// Builds all widget wrappers from child paths of UIObject. The screen is shown while the
    /// lookups run and hidden again at the end. Widgets guarded by a null check are only created on
    /// the first call; the tile, slot and reward arrays are rebuilt on every call.
    /// </summary>
    private void SetObject()
    {
        if(UIManager==null)
        {
            // GameObject.Find only returns active objects, so an active "Data Logic Root" holding
            // a ZALLARELBaseUIManager must exist when this runs.
            UIManager=GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        }
        if(UIObject==null)
        {
            UIObject=UIManager.FindTopObject(UIObjectName);
        }
        ShowUI(true);
        string panelStr="Combine Panel/";
        PanelName=panelStr;
        if(PanelObject==null)
        {
            PanelObject=UIManager.FindUIObject(UIObject,panelStr);
        }
        string contentstr=(panelStr+"Content/");
        if(RuntimeServices.EqualityOperator(CardShowDataInfo,null))
        {
            CardShowDataInfo=new ZALLARELCardInfo(UIManager,UIObject,(contentstr+"Card Info"),2,true);
        }
        if(CardShowDataInfo!=null)
        {
            CardShowDataInfo.BindEvent(SelectTargetCard,null);
        }
        string addstr=(contentstr+"Card Info/Add Info/");
        if(AddHPLabel==null)
        {
            AddHPLabel=UIManager.FindUIComponent(UIObject,addstr+"HP Label","UILabel") as UILabel;
        }
        if(AddATLabel==null)
        {
            AddATLabel=UIManager.FindUIComponent(UIObject,addstr+"AT Label","UILabel") as UILabel;
        }
        if(AddDFLabel==null)
        {
            AddDFLabel=UIManager.FindUIComponent(UIObject,addstr+"DF Label","UILabel") as UILabel;
        }
        if(RuntimeServices.EqualityOperator(CardSelectButton,null))
        {
            CardSelectButton=new ZALLARELButtonUI(UIManager,UIObject,(contentstr+"Card Select Btn"));
        }
        string forbidstr=(contentstr+"Forbid/");
        if(ForbidObject==null)
        {
            ForbidObject=UIManager.FindUIObject(UIObject,forbidstr);
        }
        if(ForbidLabel==null)
        {
            ForbidLabel=UIManager.FindUIComponent(UIObject,forbidstr+"Forbid Label","UILabel") as UILabel;
        }
        // Recipe tiles "Type Ele 01" onward. Clicking a tile's card calls OnTypeButton, which
        // reads the tile number back from the parent object's name.
        int i=0;
        TypeEleInfo=new ZALLARELCardInfo[TypeEleNumMax];
        TypeShowButton=new ZALLARELButtonUI[TypeEleNumMax];
        string typestr=contentstr+"Type Ele Root/";
        for(i=1;i<=TypeEleNumMax;i++)
        {
            string tstr=(typestr+"Type Ele 0"+i+"/");
            TypeEleInfo[i-1]=new ZALLARELCardInfo(UIManager,UIObject,tstr+"Card Info 0"+i,2,true);
            if(TypeEleInfo[i-1]!=null)
            {
                TypeEleInfo[i-1].BindEvent(OnTypeButton,null);
            }
            TypeShowButton[i-1]=new ZALLARELButtonUI(UIManager,UIObject,tstr+"Card Select Btn 0"+i);
            if(TypeShowButton[i-1]!=null)
            {
                TypeShowButton[i-1].InitButton(null);
            }
        }
        // Both arrows share OnChangeTypeButton. Substring(10) of "Index Btn 02" is "02", so the
        // second button parses to index 1 and scrolls forward.
        TypeLeftButton=new ZALLARELButtonUI(UIManager,UIObject,typestr+"Index Btn 01");
        TypeLeftButton.InitButton(OnChangeTypeButton);
        TypeRightButton=new ZALLARELButtonUI(UIManager,UIObject,typestr+"Index Btn 02");
        TypeRightButton.InitButton(OnChangeTypeButton);
        CardCostShowDataInfoArr=new ZALLARELCardInfo[MaxCostCardNum];
        CardCostSelectButtonArr=new ZALLARELButtonUI[MaxCostCardNum];
        CardBookButtonArr=new ZALLARELButtonUI[MaxCostCardNum];
        CardCostDefaultInfoArr=new ZALLARELCardInfo[MaxCostCardNum];
        OnSelectCardEquiped=new bool[MaxCostCardNum];
        OnSelectCostCardDataArr=new Array(MaxCostCardNum);
        OnSelectCostCardIDArr=new Array(MaxCostCardNum);
        OnSelectCostCardNumArr=new Array(MaxCostCardNum);
        CostCardLvArr=new Array(MaxCostCardNum);
        NeedLvLabelArr=new UILabel[MaxCostCardNum];
        // Each slot has two views. The default view shows the card the recipe asks for; the show
        // view shows the card the player picked. Its buttons are later told apart by the digits at
        // the end of their names.
        for(i=1;i<=MaxCostCardNum;i++)
        {
            string tstr=(contentstr+"Cost Ele Root/Cost Ele 0"+i+"/");
            NeedLvLabelArr[i-1]=UIManager.FindUIComponent(UIObject,tstr+"Cost Lv Label 0"+i,"UILabel") as UILabel;
            CardCostDefaultInfoArr[i-1]=new ZALLARELCardInfo(UIManager,UIObject,tstr+"Cost CardPic Tex 0"+i,2);
            // The default picture's head starts non-pressable. SetCostTargetPositionData later
            // activates it only when the card book count is positive.
            CardCostDefaultInfoArr[i-1].HeadBtn.SetButtonCanPress(false);
            CardCostShowDataInfoArr[i-1]=new ZALLARELCardInfo(UIManager,UIObject,tstr+"Cost Card Info 0"+i,2);
            if(CardCostShowDataInfoArr[i-1]!=null)
            {
                CardCostShowDataInfoArr[i-1].BindEvent(SelectHeadCostTargetCard,null);
            }
            CardCostSelectButtonArr[i-1]=new ZALLARELButtonUI(UIManager,UIObject,tstr+"Cost Card Select Btn 0"+i);
            CardBookButtonArr[i-1]=new ZALLARELButtonUI(UIManager,UIObject,tstr+"Cost CardBook Btn 0"+i);
            if(CardCostSelectButtonArr[i-1]!=null)
            {
                CardCostSelectButtonArr[i-1].InitButton(SelectCostTargetCard);
            }
            if(CardBookButtonArr[i-1]!=null)
            {
                CardBookButtonArr[i-1].InitButton(GoFind);
            }
            // Every slot starts empty: null data and -1 for ID, count and level.
            OnSelectCostCardDataArr[i-1]=null;
            OnSelectCostCardIDArr[i-1]=-1;
            OnSelectCostCardNumArr[i-1]=-1;
            CostCardLvArr[i-1]=-1;
            OnSelectCardEquiped[i-1]=false;
        }
        if(CostLabel==null)
        {
            CostLabel=UIManager.FindUIComponent(UIObject,contentstr+"Cost Label","UILabel") as UILabel;
        }
        if(RuntimeServices.EqualityOperator(DoButton,null))
        {
            DoButton=new ZALLARELButtonUI(UIManager,UIObject,(contentstr+"Do Btn"));
        }
        if(RuntimeServices.EqualityOperator(AutoButton,null))
        {
            AutoButton=new ZALLARELButtonUI(UIManager,UIObject,(contentstr+"Auto Btn"));
        }
        // Large result card. Pressing it calls OnPressCard, which hides it again.
        ResultCardButton=new ZALLARELButtonUI(UIManager,UIObject,(panelStr+"Animation/Result Tex"));
        ResultCardShowDataInfo=new ZALLARELCardInfo(UIManager,UIObject,(panelStr+"Animation/Result Tex/Normal"),0);
        if(ResultCardShowDataInfo!=null)
        {
            ResultCardShowDataInfo.BindEvent(null,null);
        }
        string rslstr=(panelStr+"Result Content/");
        if(ResultObject==null)
        {
            ResultObject=UIManager.FindUIObject(UIObject,rslstr);
        }
        if(RuntimeServices.EqualityOperator(ResultCloseButton,null))
        {
            ResultCloseButton=new ZALLARELButtonUI(UIManager,UIObject,(rslstr+"Back Btn"));
        }
        ItemPicTex=new UITexture[ItemPicTexMaxNum];
        ItemNameLabel=new UILabel[ItemPicTexMaxNum];
        ItemValueLabel=new UILabel[ItemPicTexMaxNum];
        for(i=1;i<=ItemPicTexMaxNum;i++)
        {
            // Reward row paths: rows 1 to 9 get a leading zero, and row 10 and above do not.
            string str=string.Empty;
            if(i<10)
            {
                str=(rslstr+"Item Get Info/Item Tex 0"+i+"/");
            }
            else
            {
                str=(rslstr+"Item Get Info/Item Tex "+i+"/");
            }
            ItemPicTex[i-1]=UIManager.FindUIComponent(UIObject,str,"UITexture") as UITexture;
            ItemNameLabel[i-1]=UIManager.FindUIComponent(UIObject,str+"Name Label","UILabel") as UILabel;
            ItemValueLabel[i-1]=UIManager.FindUIComponent(UIObject,str+"Value Label","UILabel") as UILabel;
        }
        ResultCardButton.InitButton(OnPressCard);
        ResultCardButton.SetShow(false);
        ResultCloseButton.InitButton(CloseResult);
        ShowUI(false);
    }

    /// <summary>
    /// Looks for the first recipe whose CardBackInfoID equals cardid; negative IDs never match. On
    /// a match it loads that recipe, optionally closing the other card screens and showing this
    /// one. It then scrolls the window so the match is first (FreshTypeData clamps that to
    /// TypeMaxIndex) and returns true. It returns false when nothing matches.
    /// </summary>
    public override bool FindCard(int cardid,bool doshow)
    {
        CombineTypeArr=UIManager.PlayerPackData.CombineInfoManager.CombineDataList;
        int i=0;
        int imax=CombineTypeArr.length;
        int targetindex=-1;
        CombineInfo targetdata=null;
        for(i=0;i<imax;i++)
        {
            CombineInfo cdata=(CombineInfo)CombineTypeArr[i];
            if(cdata.CardBackInfoID<0||cdata.CardBackInfoID!=cardid)
            {
                continue;
            }
            targetindex=i;
            targetdata=cdata;
            break;
        }
        if(targetindex>=0&&!RuntimeServices.EqualityOperator(targetdata,null))
        {
            if(doshow)
            {
                UIManager.CloseAllCardUI();
                SetData(targetindex);
                UIManager.ShowUI("CombineUI",true);
            }
            else
            {
                SetData(targetindex);
            }
            TypeStartIndex=targetindex;
            FreshTypeData();
            return true;
        }
        return false;
    }

    public override void SetData()
    {
        SetData(0);
    }

    /// <summary>
    /// Clamps targetid into the recipe list and selects that recipe. If the recipe lies outside the
    /// window, the window moves to start there. Example: with 10 recipes and width 4, TypeMaxIndex
    /// is 6; target 8 with start 0 sets start to 8, which is clamped to 6, and the window 6..9
    /// still contains 8.
    /// </summary>
    public override void SetData(int targetid)
    {
        InitUI();
        CombineTypeArr=UIManager.PlayerPackData.CombineInfoManager.CombineDataList;
        TypeMaxIndex=CombineTypeArr.length-TypeEleNumMax;
        if(TypeMaxIndex<0)
        {
            TypeMaxIndex=0;
        }
        if(targetid<0)
        {
            targetid=0;
        }
        if(targetid>=CombineTypeArr.length)
        {
            targetid=CombineTypeArr.length-1;
        }
        CombineNum=targetid;
        CombineInfo cdata=(CombineInfo)CombineTypeArr[targetid];
        SetTargetData(cdata);
        if(targetid<TypeStartIndex||targetid>=(TypeStartIndex+TypeEleNumMax))
        {
            TypeStartIndex=targetid;
            if(TypeStartIndex>=TypeMaxIndex)
            {
                TypeStartIndex=TypeMaxIndex;
            }
        }
        FreshTypeData();
        // Hides both the large result card and the reward panel, so any open result is dismissed
        // when a recipe is loaded.
        OnPressCard(null);
        CloseResult(null);
    }

    /// <summary>
    /// Each reward entry is an Array holding a type string, an ID and a count; entries shorter than
    /// three are skipped. A single-reward outcome is shown as the large card and returns before the
    /// reward panel opens. Otherwise rows are filled by entry index, so a skipped entry leaves its
    /// row hidden, and entries past ItemPicTexMaxNum are dropped.
    /// </summary>
    public override void SetResult(Array rdArr,int buyid)
    {
        if(!RuntimeServices.EqualityOperator(rdArr,null))
        {
            Array arr=rdArr;
            int i=0;
            // All rows are hidden first, so rows left over from an earlier result disappear.
            for(i=0;i<ItemPicTexMaxNum;i++)
            {
                ItemPicTex[i].gameObject.SetActive(false);
            }
            if(!RuntimeServices.EqualityOperator(arr,null)&&arr.length>0)
            {
                int imax=arr.length;
                for(i=0;i<imax;i++)
                {
                    Array rd=(Array)arr[i];
                    if(RuntimeServices.EqualityOperator(rd,null)||rd.length<3)
                    {
                        continue;
                    }
                    string t=(string)rd[0];
                    int id=RuntimeServices.UnboxInt32(rd[1]);
                    int num=RuntimeServices.UnboxInt32(rd[2]);
                    int infoid=id;
                    if(t=="CARD"&&id>=0)
                    {
                        // Card rewards carry an ID that is mapped to a card info ID. A negative
                        // mapping falls back to the raw ID.
                        infoid=UIManager.PlayerPackData.CardInfoManager.CardIDDict[id];
                        if(infoid<0)
                        {
                            infoid=id;
                            if(infoid<0)
                            {
                                infoid=0;
                            }
                        }
                        // DoCombine passes the reward count minus one as buyid, so buyid below 1
                        // means exactly one reward, and that reward goes to the large card view.
                        if(buyid<1)
                        {
                            ShowGambleCard(infoid,t);
                            CloseResult(null);
                            return;
                        }
                        else
                        {
                            if(i>=ItemPicTexMaxNum)
                            {
                                continue;
                            }
                            UIManager.SetCompValue(null,infoid,2,ItemPicTex[i],"CardInfoTexture",true);
                            ItemPicTex[i].gameObject.SetActive(true);
                            CardInfoContent cardinfo=UIManager.PlayerPackData.CardInfoManager.GetCardInfo(infoid);
                            UIManager.SetCompValue(null,cardinfo.Name,true,ItemNameLabel[i],"UILabel",true);
                            UIManager.SetCompValue(null,string.Empty,true,ItemValueLabel[i],"UILabel",true);
                        }
                    }
                    if(t=="SKILL"&&id>=0)
                    {
                        infoid=id;
                        if(infoid<0)
                        {
                            infoid=0;
                        }
                        // Skills and items decide single versus list display by the entry count
                        // imax rather than by buyid.
                        if(imax<=1)
                        {
                            ShowGambleCard(infoid,t);
                            CloseResult(null);
                            return;
                        }
                        else
                        {
                            if(i>=ItemPicTexMaxNum)
                            {
                                continue;
                            }
                            ItemPicTex[i].gameObject.SetActive(true);
                            UIManager.ClearUICardTex(ItemPicTex[i]);
                            UIManager.SetCompValue(null,id,"Skill",ItemPicTex[i],"UITexture",true);
                            SkillInfoContent skill=UIManager.PlayerPackData.SkillInfoManager.GetSkill(infoid);
                            UIManager.SetCompValue(null,skill.Name,true,ItemNameLabel[i],"UILabel",true);
                            UIManager.SetCompValue(null,string.Empty,true,ItemValueLabel[i],"UILabel",true);
                        }
                    }
                    if(t=="ITEM"&&id>=0)
                    {
                        infoid=id;
                        if(infoid<0)
                        {
                            infoid=0;
                        }
                        if(imax<=1)
                        {
                            ShowGambleCard(infoid,t);
                            CloseResult(null);
                            return;
                        }
                        else
                        {
                            if(i>=ItemPicTexMaxNum)
                            {
                                continue;
                            }
                            ItemPicTex[i].gameObject.SetActive(true);
                            UIManager.ClearUICardTex(ItemPicTex[i]);
                            UIManager.SetCompValue(null,id,"Item",ItemPicTex[i],"UITexture",true);
                            ItemInfoContent item=UIManager.PlayerPackData.GetItemInfo(infoid);
                            UIManager.SetCompValue(null,item.Name,true,ItemNameLabel[i],"UILabel",true);
                            // Only item rows show a count, formatted as "x" plus num; card and
                            // skill rows get an empty value label.
                            UIManager.SetCompValue(null,"x"+num,true,ItemValueLabel[i],"UILabel",true);
                        }
                    }
                }
            }
            // Reached only when no single-reward branch returned early.
            ResultObject.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the same three-element shape that SetTypeTarget uses, with the info object in the
    /// middle and -1 last. The type string selects which manager supplies the info. The button is
    /// shown before the type is checked.
    /// </summary>
    public override void ShowGambleCard(int infoid,string type)
    {
        ResultCardButton.SetShow(true);
        if(type=="CARD")
        {
            CardInfoContent cardinfo=UIManager.PlayerPackData.CardInfoManager.GetCardInfo(infoid);
            Array infoarr=new Array(new object[]{
                null,
                cardinfo,
                -1
            });
            ResultCardShowDataInfo.SetData(infoarr,UIManager,"CARD",true);
        }
        else if(type=="SKILL")
        {
            SkillInfoContent skillinfo=UIManager.PlayerPackData.SkillInfoManager.GetSkill(infoid);
            Array infoarr=new Array(new object[]{
                null,
                skillinfo,
                -1
            });
            ResultCardShowDataInfo.SetData(infoarr,UIManager,"SKILL",true);
        }
        else if(type=="ITEM")
        {
            ItemInfoContent iteminfo=UIManager.PlayerPackData.GetItemInfo(infoid);
            Array infoarr=new Array(new object[]{
                null,
                iteminfo,
                -1
            });
            ResultCardShowDataInfo.SetData(infoarr,UIManager,"ITEM",true);
        }
    }

    public override void OnPressCard(GameObject button)
    {
        ResultCardButton.SetShow(false);
    }

    public override void CloseResult(GameObject button)
    {
        ResultObject.SetActive(false);
    }

    /// <summary>
    /// Hides the view, then fills it from the recipe. Card recipes, with CardBackInfoID above -1,
    /// use the card type data. Otherwise an in-range ItemBackPicID shows a texture with zero stars.
    /// Returns whether anything was shown. Only when all is true and the view was filled does it
    /// commit the recipe as the selection and reset every cost slot with null data.
    /// </summary>
    public override bool SetTypeTarget(ZALLARELCardInfo showCardInfo,CombineInfo cdata,bool all,bool focus)
    {
        showCardInfo.SetShow(false);
        bool done=false;
        if(!RuntimeServices.EqualityOperator(cdata,null)&&cdata.CardBackInfoID>-1)
        {
            CardInfoContent cardinfo=UIManager.PlayerPackData.CardInfoManager.GetCardTypeIDData(cdata.CardBackInfoID);
            if(!RuntimeServices.EqualityOperator(cardinfo,null))
            {
                Array arr=new Array();
                arr.push(null);
                arr.push(cardinfo);
                arr.push(-1);
                showCardInfo.SetData(arr,UIManager,"CARD",false);
                UIManager.SetCompValue(string.Empty,cdata.Name,true,showCardInfo.CardNameLabel,"UILabel",true);
                UIManager.SetCompValue(string.Empty,cdata.Content,true,showCardInfo.ContentLabel,"UILabel",true);
                showCardInfo.SetShow(true);
                done=true;
                MaxLv=cardinfo.MaxLevel;
            }
        }
        else if(!RuntimeServices.EqualityOperator(cdata,null)&&cdata.ItemBackPicID>-1&&cdata.ItemBackPicID<UIManager.PlayerPackData.CombineInfoManager.ItemPicArr.Length)
        {
            Texture2D ti=UIManager.PlayerPackData.CombineInfoManager.ItemPicArr[cdata.ItemBackPicID];
            if(ti!=null)
            {
                showCardInfo.InitData(UIManager);
                showCardInfo.HeadBtn.SetButtonNormal(ti);
                UIManager.SetCompValue(string.Empty,cdata.Name,true,showCardInfo.CardNameLabel,"UILabel",true);
                UIManager.SetCompValue(string.Empty,cdata.Content,true,showCardInfo.ContentLabel,"UILabel",true);
                showCardInfo.Star.SetStarNum(0);
                showCardInfo.SetShow(true);
                done=true;
                MaxLv=1;
            }
        }
        if(done)
        {
            if(all)
            {
                CombineID=cdata.ID;
                SelectedCombineData=cdata;
                OnSelectCombineDataID=cdata.ID;
                Cost=cdata.Cost;
                DoButton.SetShow(true);
                OnSelectCardNeedCostNum=cdata.NeedNum;
                // LeftNum starts at the full requirement and is recounted by FreshButton inside
                // each SetCostTargetPositionData call below.
                LeftNum=OnSelectCardNeedCostNum;
                int i=0;
                for(i=0;i<MaxCostCardNum;i++)
                {
                    if(NeedLvLabelArr[i])
                    {
                        NeedLvLabelArr[i].gameObject.SetActive(false);
                    }
                    SetCostTargetPositionData(null,i,OnSelectCardEquiped[i]);
                }
            }
        }
        return done;
    }

    /// <summary>
    /// Draws the recipe window. Tiles past the recipe count are hidden; for example, 3 recipes with
    /// width 4 give a typecount of 3, so tile 3 is hidden. The focus test reads
    /// SelectedCombineData.ID, so a recipe must already be committed before this runs.
    /// </summary>
    public override void FreshTypeData()
    {
        int i=0;
        int typecount=CombineTypeArr.length;
        if(typecount>TypeEleNumMax)
        {
            typecount=TypeEleNumMax;
        }
        if(TypeStartIndex<0)
        {
            TypeStartIndex=0;
        }
        if(TypeStartIndex>=TypeMaxIndex)
        {
            TypeStartIndex=TypeMaxIndex;
        }
        for(i=0;i<TypeEleNumMax;i++)
        {
            int index=i+TypeStartIndex;
            if(i>=typecount)
            {
                TypeEleInfo[i].SetShow(false);
            }
            else
            {
                CombineInfo cdata=(CombineInfo)CombineTypeArr[index];
                bool focus=cdata.ID==SelectedCombineData.ID;
                SetTypeTarget(TypeEleInfo[i],cdata,false,focus);
                TypeShowButton[i].SetStatNormal(focus);
            }
        }
    }

    /// <summary>
    /// The arrow number comes from the button's name; index 1 moves forward and anything else moves
    /// back. FreshTypeData then clamps TypeStartIndex to the range 0..TypeMaxIndex.
    /// </summary>
    public override void OnChangeTypeButton(GameObject button)
    {
        string str=button.name;
        int index=UnityBuiltins.parseInt(str.Substring(10))-1;
        if(index==1)
        {
            TypeStartIndex++;
            if(TypeStartIndex<0)
            {
                TypeStartIndex=0;
            }
        }
        else
        {
            TypeStartIndex--;
            if(TypeStartIndex>=TypeMaxIndex)
            {
                TypeStartIndex=TypeMaxIndex;
            }
        }
        FreshTypeData();
    }

    /// <summary>
    /// The tile number is relative to the window. With TypeStartIndex 2, tile 3 (index 2) selects
    /// recipe 4.
    /// </summary>
    public override void OnTypeButton(GameObject button)
    {
        string str=button.transform.parent.name;
        int index=UnityBuiltins.parseInt(str.Substring(10))-1;
        index=TypeStartIndex+index;
        CombineInfo cdata=(CombineInfo)CombineTypeArr[index];
        CombineNum=index;
        SetTargetData(cdata);
        FreshTypeData();
    }

    /// <summary>
    /// Substring(18) of "Cost CardBook Btn 03" is "03", giving slot 2. It opens the card book for
    /// the first allowed card ID of that slot when that ID is zero or more.
    /// </summary>
    public override void GoFind(GameObject button)
    {
        string str=button.name;
        int index=UnityBuiltins.parseInt(str.Substring(18))-1;
        if(!RuntimeServices.EqualityOperator(SelectedCombineData,null)&&SelectedCombineData.GetFirstID(index)>=0)
        {
            UIManager.GotoCardBook(SelectedCombineData.GetFirstID(index),false);
        }
    }

    /// <summary>
    /// Sends the request without gold (0) and with the per-slot count and ID arrays. It does
    /// nothing until a recipe is committed.
    /// </summary>
    public override void ToCombine(GameObject button)
    {
        if(OnSelectCombineDataID<0)
        {
            return;
        }
        StartCoroutine_Auto(DoCombine(OnSelectCombineDataID,0,OnSelectCostCardNumArr,OnSelectCostCardIDArr));
    }

    /// <summary>
    /// Waits for the network coroutine, then checks the pack status. The reward list is read from
    /// LastDataArr[2].
    /// </summary>
    public override IEnumerator DoCombine(int combineid,int useGold,Array costnumArr,Array costidArr)
    {
        yield return StartCoroutine(UIManager.PlayerNet.DoCardCombine(combineid,useGold,costnumArr,costidArr));
        if(UIManager.PlayerNet.GetPackStat(true)==PackStatEnum.PACK_STAT_SUCCESS)
        {
            Array rdarr=(Array)UIManager.PlayerNet.LastDataArr[2];
            int num=rdarr.length-1;
            if(num<0)
            {
                num=0;
            }
            // Reloads the recipe before SetResult because SetData ends by hiding the result card
            // and panel. Done in the other order, the rewards would be hidden at once.
            SetData(CombineNum);
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_COMBINE_OK);
            UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
            SetResult(rdarr,num);
        }
        else
        {
            UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_COMBINE_ERROR);
        }
    }

    /// <summary>
    /// Recounts LeftNum as NeedNum minus the required slots whose count is zero or more; NeedNum 3
    /// with slots 0 and 2 filled gives 1. It then shows the level overlay when the player is below
    /// the recipe level. The combine button is hidden while no recipe is committed, enabled once
    /// every slot is filled and the level is met, and otherwise shown but inactive.
    /// </summary>
    public override void FreshButton()
    {
        int i=0;
        if(LeftNum>=0)
        {
            int needcount=OnSelectCardNeedCostNum;
            LeftNum=OnSelectCardNeedCostNum;
            for(i=0;i<needcount;i++)
            {
                int costnum=RuntimeServices.UnboxInt32(OnSelectCostCardNumArr[i]);
                if(costnum>=0)
                {
                    LeftNum--;
                }
            }
        }
        string forbidtext=string.Empty;
        if(SelectedCombineData!=null)
        {
            // The overlay text is the recipe level followed by an info string.
            forbidtext=string.Empty+SelectedCombineData.Level+InfoText.GetInfo().INFOTEXT_COMBINE_NOTSHOW;
        }
        UIManager.SetCompValue(string.Empty,forbidtext,true,ForbidLabel,"UILabel",true);
        if(SelectedCombineData==null||NowLv>=SelectedCombineData.Level)
        {
            if(ForbidObject)
            {
                ForbidObject.SetActive(false);
            }
        }
        else if(ForbidObject)
        {
            ForbidObject.SetActive(true);
        }
        if(LeftNum<0)
        {
            DoButton.SetShow(false);
        }
        else if(LeftNum==0&&CombineID>=0)
        {
            if(NowLv>=SelectedCombineData.Level)
            {
                DoButton.SetActive(true);
            }
            else
            {
                DoButton.SetActive(false);
            }
        }
        else
        {
            DoButton.SetShow(true);
            DoButton.SetActive(false);
        }
    }

    /// <summary>
    /// Stores a pick for one slot and redraws it. A position outside the slot arrays is ignored.
    /// The picked data holds a card record at [0], whose [1] is the level and whose [9] is an array
    /// whose own [9] is the ID sent to the server; [2] of the picked data is the count. An equiped
    /// slot is treated as empty.
    /// </summary>
    public override void SetCostTargetPositionData(Array dataArr,int pos,bool equiped)
    {
        if(pos<0||pos>=OnSelectCostCardDataArr.length)
        {
            return;
        }
        OnSelectCostCardDataArr[pos]=dataArr;
        int index=pos;
        // Level defaults to 1 for every slot, including empty ones.
        CostCardLvArr[index]=1;
        OnSelectCostCardIDArr[index]=-1;
        OnSelectCostCardNumArr[index]=-1;
        if(OnSelectCombineData!=null&&RuntimeServices.ToBool(OnSelectCostCardDataArr[index]))
        {
            Array data=(Array)OnSelectCostCardDataArr[index];
            Array carddata=(Array)data[0];
            if(!equiped)
            {
                Array extdata=(Array)carddata[9];
                OnSelectCostCardNumArr[index]=data[2];
                OnSelectCostCardIDArr[index]=extdata[9];
                CostCardLvArr[index]=carddata[1];
            }
            else
            {
                OnSelectCostCardNumArr[index]=-1;
                OnSelectCostCardIDArr[index]=-1;
                CostCardLvArr[index]=-1;
            }
        }
        if(CardCostShowDataInfoArr[index]!=null)
        {
            CardCostShowDataInfoArr[index].SetData((Array)OnSelectCostCardDataArr[index],UIManager,"CARD",true);
        }
        // Slots at or past the recipe's NeedNum are hidden completely; for example, NeedNum 2
        // leaves slots 2 to 5 hidden.
        if(RuntimeServices.EqualityOperator(SelectedCombineData,null)||index>=SelectedCombineData.NeedNum)
        {
            CardCostShowDataInfoArr[index].SetShow(false);
            CardCostSelectButtonArr[index].SetShow(false);
            CardCostDefaultInfoArr[index].SetShow(false);
            CardBookButtonArr[index].SetShow(false);
        }
        else
        {
            // The level needed per slot is fixed at 1 here, so the select button shows for any
            // player of level 1 or more unless the slot is equiped.
            int needlv=1;
            CardCostShowDataInfoArr[index].SetShow(true);
            CardCostSelectButtonArr[index].SetShow(!equiped&&needlv<=NowLv);
            CardCostDefaultInfoArr[index].SetShow(true);
            CardBookButtonArr[index].SetShow(true);
            if(CardCostDefaultInfoArr[index]!=null)
            {
                // The default view shows the recipe's first allowed card for this slot, or blank
                // data when that ID is negative.
                int firstid=SelectedCombineData.GetFirstID(index);
                if(firstid>=0)
                {
                    CardInfoContent cardinfo=UIManager.PlayerPackData.CardInfoManager.GetCardInfo(firstid);
                    Array infoarr=new Array(new object[]{
                        null,
                        cardinfo,
                        -1
                    });
                    CardCostDefaultInfoArr[index].SetData(infoarr,UIManager,"CARD",true);
                }
                else
                {
                    CardCostDefaultInfoArr[index].InitData(UIManager);
                }
                int bookcount=UIManager.PlayerPackData.CheckCardBook(firstid);
                if(NeedLvLabelArr[index])
                {
                    NeedLvLabelArr[index].gameObject.SetActive(false);
                }
                // The default card's head becomes pressable only when the player's card book count
                // for it is positive.
                if(bookcount>0&&needlv<=NowLv)
                {
                    CardCostDefaultInfoArr[index].HeadBtn.SetActive(true);
                }
                else
                {
                    CardCostDefaultInfoArr[index].HeadBtn.SetActive(false);
                }
            }
            // A slot shows the picked card when it holds data or is equiped, and the default card
            // otherwise.
            if(RuntimeServices.ToBool(OnSelectCostCardDataArr[index])||equiped)
            {
                CardCostDefaultInfoArr[index].SetShow(false);
                CardCostShowDataInfoArr[index].SetShow(true);
            }
            else
            {
                CardCostDefaultInfoArr[index].SetShow(true);
                CardCostShowDataInfoArr[index].SetShow(false);
            }
            CardCostDefaultInfoArr[index].ShowActionObject.SetActive(needlv<=NowLv);
        }
        CheckShowCost();
        UIManager.BindBackBtn(this,GoBack);
        FreshButton();
    }

    /// <summary>
    /// Shows the selected recipe's cost, or 0 when no recipe is selected.
    /// </summary>
    public override void CheckShowCost()
    {
        int cost=0;
        if(!RuntimeServices.EqualityOperator(SelectedCombineData,null))
        {
            cost=SelectedCombineData.Cost;
        }
        UIManager.SetCompValue(string.Empty,cost,true,CostLabel,"UILabel",true);
    }

    /// <summary>
    /// Callback handed to CardPackUI. It writes the pick into the slot held in
    /// OnSelectCostPosition.
    /// </summary>
    public override void SetCostTargetData(Array dataArr)
    {
        SetCostTargetPositionData(dataArr,OnSelectCostPosition,false);
    }

    /// <summary>
    /// Walks the recipe's slots up to CardListNumMax, skipping slots that already hold an ID. It
    /// also skips slots with an impossible star range (no fixed card, and a minimum above the
    /// maximum, both non-negative), equiped slots, and slots when the player is below the recipe
    /// level. Each remaining slot is pointed at by OnSelectCostPosition before CardPackUI is asked
    /// for a card in automatic mode. Once the loop ends, OnSelectCostPosition holds the last slot
    /// visited.
    /// </summary>
    public override void ToAutoSelect(GameObject button)
    {
        int i=0;
        int imax=SelectedCombineData.CardListNumMax;
        for(i=0;i<imax;i++)
        {
            int costid=RuntimeServices.UnboxInt32(OnSelectCostCardIDArr[i]);
            if(costid>=0)
            {
                continue;
            }
            int needlv=SelectedCombineData.Level;
            int firstid=SelectedCombineData.GetFirstID(i);
            int minstar=SelectedCombineData.CardUseStarList[i].Star[0];
            int maxstar=SelectedCombineData.CardUseStarList[i].Star[1];
            Array idarr=SelectedCombineData.GetIDArr(i);
            if(firstid<0&&minstar>maxstar&&minstar>-1&&maxstar>-1)
            {
                continue;
            }
            if(OnSelectCardEquiped[i]||needlv>NowLv)
            {
                continue;
            }
            OnSelectCostPosition=i;
            UIManager.CardPackUI.SetModeData("CombineUI",true,"COSTLIST",-1,minstar,maxstar,firstid,SetCostTargetData,idarr,OnSelectCostCardIDArr,true);
            UIManager.ListUI.ElementOnSelectNum(1);
        }
    }

    /// <summary>
    /// Resets the per-recipe state and rereads the player level before SetTypeTarget runs. Because
    /// OnSelectCombineDataID and CombineID are set to -1 first, a recipe that SetTypeTarget cannot
    /// show leaves combining and slot selection blocked.
    /// </summary>
    public override void SetTargetData(CombineInfo cdata)
    {
        // Stays true unless the same recipe ID is chosen again while one is selected. When true,
        // the loop below resets every slot.
        bool resetcost=true;
        if(!RuntimeServices.EqualityOperator(cdata,null)&&!RuntimeServices.EqualityOperator(OnSelectCombineData,null)&&cdata.ID==OnSelectCombineDataID)
        {
            resetcost=false;
        }
        if(!RuntimeServices.EqualityOperator(cdata,null))
        {
            OnSelectCombineData=new Array(new object[]{cdata});
        }
        else
        {
            OnSelectCombineData=null;
        }
        OnSelectCardNeedCostNum=0;
        LeftNum=-1;
        NowLv=RuntimeServices.UnboxInt32(UIManager.PlayerNet.PersonDataArr[4]);
        MaxLv=100;
        OnSelectCombineDataID=-1;
        CombineID=-1;
        DoButton.SetShow(false);
        UseGold=false;
        SetTypeTarget(CardShowDataInfo,cdata,true,true);
        int i=0;
        if(resetcost)
        {
            for(i=0;i<MaxCostCardNum;i++)
            {
                SetCostTargetPositionData(null,i,false);
            }
        }
        CheckShowCost();
        UIManager.BindBackBtn(this,GoBack);
        FreshButton();
    }

    /// <summary>
    /// Hides this screen, starts the main page's SetData coroutine, shows the main page and asks
    /// TopUI to recheck its type when TopUI exists.
    /// </summary>
    public override void GoBack(GameObject button)
    {
        UIManager.ShowUI("CombineUI",false);
        StartCoroutine_Auto(UIManager.MainPageUI.SetData());
        UIManager.ShowUI("MainPageUI",true);
        if(UIManager.TopUI)
        {
            UIManager.TopUI.CheckType(true);
        }
    }

    public override void SelectTargetCard(GameObject button)
    {
    }

    /// <summary>
    /// Applies the same skip rules as ToAutoSelect to one slot. It then opens the card pack screen
    /// in manual mode and hides this one; the chosen card returns through SetCostTargetData.
    /// </summary>
    public override void SelectCostCard(int pos)
    {
        int index=pos;
        int needlv=SelectedCombineData.Level;
        int firstid=SelectedCombineData.GetFirstID(index);
        int minstar=SelectedCombineData.CardUseStarList[index].Star[0];
        int maxstar=SelectedCombineData.CardUseStarList[index].Star[1];
        Array idarr=SelectedCombineData.GetIDArr(index);
        if(firstid<0&&minstar>maxstar&&minstar>-1&&maxstar>-1)
        {
            return;
        }
        if(OnSelectCardEquiped[index]||needlv>NowLv)
        {
            return;
        }
        OnSelectCostPosition=index;
        UIManager.CardPackUI.SetModeData("CombineUI",true,"COSTLIST",-1,minstar,maxstar,firstid,SetCostTargetData,idarr,OnSelectCostCardIDArr,false);
        UIManager.ShowUI("CombineUI",false);
        UIManager.ShowUI("CardPackUI",true);
    }

    /// <summary>
    /// Substring(22) of "Cost Card Select Btn 04" skips the zero and yields "4", giving slot 3.
    /// </summary>
    public override void SelectCostTargetCard(GameObject button)
    {
        if(OnSelectCombineDataID<0||RuntimeServices.EqualityOperator(SelectedCombineData,null))
        {
            return;
        }
        string str=button.name;
        int index=UnityBuiltins.parseInt(str.Substring(22))-1;
        SelectCostCard(index);
    }

    /// <summary>
    /// Substring(16) of the parent's name "Cost Card Info 04" yields "4", giving slot 3.
    /// </summary>
    public override void SelectHeadCostTargetCard(GameObject button)
    {
        if(OnSelectCombineDataID<0||RuntimeServices.EqualityOperator(SelectedCombineData,null))
        {
            return;
        }
        string str=button.transform.parent.name;
        int index=UnityBuiltins.parseInt(str.Substring(16))-1;
        SelectCostCard(index);
    }

    /// <summary>
    /// Wires the buttons that SetObject creates, so it must run after SetObject.
    /// </summary>
    private void BindEvent()
    {
        CardSelectButton.InitButton(SelectTargetCard);
        DoButton.InitButton(ToCombine);
        AutoButton.InitButton(ToAutoSelect);
    }

    /// <summary>
    /// Hiding this screen sets UIManager.ShowControl to true, and showing it sets it to false.
    /// </summary>
    public override void ShowUI(bool active)
    {
        InitUI();
        CheckUI(active);
        UIManager.ShowControl=!active;
    }

    /// <summary>
    /// Order matters: the widgets must exist before BindEvent attaches handlers to them.
    /// </summary>
    public override void Start()
    {
        SetObject();
        BindEvent();
    }
}
