/*
 * Builds and fills a reward result panel. Start runs SetObject, which locates the panel, a close
 * button, a single-result card button with its card view, and a row of item slots, then hides
 * everything. SetData forwards to SetResult, which reads entries of the form [type, id, count]. It
 * either fills the slot row for CARD, SKILL and ITEM entries, or hands one entry to ShowGambleCard
 * for the large single view and stops. Both buttons close the whole UI through CloseResult.
 */
using UnityEngine;

[System.Serializable]
public class ZALLARELInfoGetUI : ZALLARELBaseUI
{
    public string UIObjectName;

    [System.NonSerialized]
    public ZALLARELCardInfo ResultCardShowDataInfo;
    [System.NonSerialized]
    public ZALLARELButtonUI ResultCardButton;

    [System.NonSerialized]
    public GameObject ResultObject;
    [System.NonSerialized]
    public ZALLARELButtonUI ResultCloseButton;

    /// <summary>
    /// Sets the length of the three parallel slot arrays built in SetObject, so it must be set
    /// before Start runs; the constructor default is 3.
    /// </summary>
    public int ItemPicTexMaxNum;
    [System.NonSerialized]
    public UITexture[] ItemPicTex;
    [System.NonSerialized]
    public UILabel[] ItemNameLabel;
    [System.NonSerialized]
    public UILabel[] ItemValueLabel;

    public ZALLARELInfoGetUI()
    {
        UIObjectName = "Info Get UI";
        ItemPicTexMaxNum = 3;
    }

    /// <summary>
    /// The UI is switched on around the lookups and switched off again at the end, leaving it
    /// hidden after Start.
    /// </summary>
    private void SetObject()
    {
        if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null) UIObject = UIManager.FindUIObject(UIObject, UIObjectName);

        ShowUI(true);

        string Temp = "Info Get Panel/";
        PanelName = Temp;
        if (PanelObject == null) PanelObject = UIManager.FindUIObject(UIObject, Temp);

        if (ResultCloseButton == null) ResultCloseButton = new ZALLARELButtonUI(UIManager, UIObject, Temp + "Back Tex");

        int i = 0;
        string P;

        // Unlike most fields here, the card button and card view are rebuilt on every call rather
        // than only when null.
        string TempResultParent = Temp + "Content 00/";
        ResultCardButton = new ZALLARELButtonUI(UIManager, UIObject, TempResultParent + "Animation/Result Tex");
        ResultCardShowDataInfo = new ZALLARELCardInfo(UIManager, UIObject, TempResultParent + "Animation/Result Tex/Normal", 0);
        if (ResultCardShowDataInfo != null) ResultCardShowDataInfo.BindEvent(null, null);

        string TempParent = Temp + "Content 01/";
        if (ResultObject == null) ResultObject = UIManager.FindUIObject(UIObject, TempParent);

        ItemPicTex = new UITexture[ItemPicTexMaxNum];
        ItemNameLabel = new UILabel[ItemPicTexMaxNum];
        ItemValueLabel = new UILabel[ItemPicTexMaxNum];

        // The loop runs from 1 because the numbers are used in the child names, and the arrays are
        // filled at index i - 1.
        for (i = 1; i <= ItemPicTexMaxNum; i++)
        {
            P = string.Empty;
            // Slot numbers below 10 get a leading zero, e.g. i = 3 gives "Info Get Panel/Content
            // 01/Item Tex 03/" and i = 12 gives "Info Get Panel/Content 01/Item Tex 12/".
            if (i < 10) P = TempParent + "Item Tex 0" + i + "/"; else P = TempParent + "Item Tex " + i + "/";

            // The slot path itself holds the texture, and the name and value labels are children
            // of it.
            ItemPicTex[i - 1] = (UITexture)UIManager.FindUIComponent(UIObject, P, "UITexture");
            ItemNameLabel[i - 1] = (UILabel)UIManager.FindUIComponent(UIObject, P + "Name Label", "UILabel");
            ItemValueLabel[i - 1] = (UILabel)UIManager.FindUIComponent(UIObject, P + "Value Label", "UILabel");
        }


        ResultCardButton.InitButton(CloseResult);
        ResultCloseButton.InitButton(CloseResult);

        // The large single result and the slot row both start hidden, and SetResult or
        // ShowGambleCard turns on the one it needs.
        ResultCardButton.SetShow(false);

        ResultObject.SetActive(false);

        ShowUI(false);
    }


    public override void CloseResult(GameObject button)
    {
        ShowUI(false);
    }

    public override void SetData(UnityScript.Lang.Array data, int buyid)
    {
        SetResult(data, buyid);
    }
    /// <summary>
    /// Each entry needs at least three elements: a type string, an int id and an int count. Shorter
    /// entries are skipped. j counts the filled slots, and once it reaches ItemPicTexMaxNum the
    /// remaining slot entries are skipped. An entry that picks the single view returns at once,
    /// leaves the slot row hidden and ignores the entries after it.
    /// </summary>
    public override void SetResult(UnityScript.Lang.Array rdArr, int buyid)
    {
        ResultCardButton.SetShow(false);

        if (rdArr != null)
        {
            var tempValue = rdArr;
            int i = 0, j = 0;

            // All slots are hidden first, so slots filled by a previous result do not stay
            // visible.
            for (i = 0; i < ItemPicTexMaxNum; i++) ItemPicTex[i].gameObject.SetActive(false);

            if (tempValue != null && tempValue.length > 0)
            { int maxO = tempValue.length; for (i = 0; i < maxO; i++)
                { var dta = tempValue[i]; if (!(dta is UnityScript.Lang.Array)) dta = (UnityScript.Lang.Array)dta;
                    var temparr = (UnityScript.Lang.Array)dta;
                    if (temparr == null || temparr.length < 3)
                    {
                        continue;
                    }

                    var goodstype = temparr[0]; if (!(goodstype is string)) goodstype = (string)goodstype;
                    string goods_type = (string)goodstype;
                    int info_id = (int)temparr[1];
                    int get_num = (int)temparr[2];

                    int realInfoID = info_id;

                    // A card id is mapped through CardIDDict. A negative mapped id falls back to
                    // the raw id.
                    if (goods_type == "CARD" && info_id >= 0)
                    {
                        realInfoID = UIManager.PlayerPackData.CardInfoManager.CardIDDict[info_id];
                        if (realInfoID < 0)
                        {
                            //try default info
                            realInfoID = info_id;
                            if (realInfoID < 0) realInfoID = 0;
                        }

                        // Cards choose the single view from buyid alone: any buyid below 1 shows
                        // the first valid card entry by itself, however many entries there are.
                        if (buyid < 1)
                        {
                            ShowGambleCard(realInfoID, goods_type);

                            ResultObject.SetActive(false);
                            return;
                        }

                        if (j >= ItemPicTexMaxNum) continue;
                        UIManager.SetCompValue(null, realInfoID, 2, ItemPicTex[j], "CardInfoTexture", true);
                        ItemPicTex[j].gameObject.SetActive(true);

                        CardInfoContent TempCardInfoContent = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(realInfoID);
                        UIManager.SetCompValue(null, TempCardInfoContent.Name, true, ItemNameLabel[j], "UILabel", true);
                        // Card and skill slots show an empty value label, and only items show a
                        // count.
                        UIManager.SetCompValue(null, string.Empty, true, ItemValueLabel[j], "UILabel", true);

                        j++;
                    }

                    if (goods_type == "SKILL" && info_id >= 0)
                    {
                        realInfoID = info_id;
                        if (realInfoID < 0) realInfoID = 0;

                        // Skills and items use the single view only when the whole array has one
                        // entry. For example, [["ITEM",5,2],["SKILL",7,1]] with buyid 1 fills slot
                        // 0 with the item name and "x2", then slot 1 with the skill name.
                        if (maxO <= 1)
                        {
                            ShowGambleCard(realInfoID, goods_type);

                            ResultObject.SetActive(false);
                            return;
                        }

                        if (j >= ItemPicTexMaxNum) continue;
                        ItemPicTex[j].gameObject.SetActive(true);
                        // Any card texture is cleared from the slot before the skill picture is
                        // set.
                        UIManager.ClearUICardTex(ItemPicTex[j]);
                        UIManager.SetCompValue(null, info_id, "Skill", ItemPicTex[j], "UITexture", true);

                        SkillInfoContent TempSkillInfoContent = UIManager.PlayerPackData.SkillInfoManager.GetSkill(realInfoID);
                        UIManager.SetCompValue(null, TempSkillInfoContent.Name, true, ItemNameLabel[j], "UILabel", true);
                        UIManager.SetCompValue(null, string.Empty, true, ItemValueLabel[j], "UILabel", true);

                        j++;
                    }

                    if (goods_type == "ITEM" && info_id >= 0)
                    {
                        realInfoID = info_id;

                        if (realInfoID < 0) realInfoID = 0;

                        if (maxO <= 1)
                        {
                            ShowGambleCard(realInfoID, goods_type);

                            ResultObject.SetActive(false);
                            return;
                        }

                        if (j >= ItemPicTexMaxNum) continue;
                        ItemPicTex[j].gameObject.SetActive(true);
                        UIManager.ClearUICardTex(ItemPicTex[j]);
                        UIManager.SetCompValue(null, info_id, "Item", ItemPicTex[j], "UITexture", true);

                        ItemInfoContent ItemInfo = UIManager.PlayerPackData.GetItemInfo(realInfoID);
                        UIManager.SetCompValue(null, ItemInfo.Name, true, ItemNameLabel[j], "UILabel", true);
                        UIManager.SetCompValue(null, "x" + get_num, true, ItemValueLabel[j], "UILabel", true);

                        j++;
                    }
                }
            }

            // The slot row is shown whenever the array is not null, even if no entry filled a
            // slot.
            ResultObject.SetActive(true);
        }
    }

    /// <summary>
    /// Wraps the looked-up content as [null, content, -1] and passes it with the type to the card
    /// view. A type other than CARD, SKILL or ITEM only shows the button and leaves the card view
    /// unchanged.
    /// </summary>
    public override void ShowGambleCard(int infoid, string type)
    {
        ResultCardButton.SetShow(true);

        if (type == "CARD")
        {
            var TempCardInfoContent = UIManager.PlayerPackData.CardInfoManager.GetCardInfo(infoid);
            var TempArray = new UnityScript.Lang.Array(new object[] { null, TempCardInfoContent, (int)-1 });

            ResultCardShowDataInfo.SetData(TempArray, UIManager, "CARD", true);
        }
        else if (type == "SKILL")
        {
            var TempSkillInfoContent = UIManager.PlayerPackData.SkillInfoManager.GetSkill(infoid);
            var TempArray = new UnityScript.Lang.Array(new object[] { null, TempSkillInfoContent, (int)-1 });

            ResultCardShowDataInfo.SetData(TempArray, UIManager, "SKILL", true);
        }
        else if (type == "ITEM")
        {
            var TempItemInfoContent = UIManager.PlayerPackData.GetItemInfo(infoid);
            var TempArray = new UnityScript.Lang.Array(new object[] { null, TempItemInfoContent, (int)-1 });

            ResultCardShowDataInfo.SetData(TempArray, UIManager, "ITEM", true);
        }
    }

    private void BindEvent()
    {

    }

    public override void ShowUI(bool active)
    {
        // Visibility goes through the base CheckUI coroutine, so it is started rather than applied
        // in this call.
        StartCoroutine(CheckUI(active, false));
    }

    public override void Start()
    {
        SetObject();
        BindEvent();
    }
}
