/*
 * Builds a list of the player's owned items of one type, each row showing an icon, name,
 * description and count, plus four tab buttons that switch to sibling item screens. Start resolves
 * and caches the widgets under the top object named by UIObjectName, then binds click handlers to
 * them. SetData rebuilds the list: it destroys the old rows, then clones a hidden template row
 * once for each pack entry that qualifies. Each clone gets a zero-padded name holding its pack
 * index, and its buttons are renamed to hold the item id, so GoUse and GoGet recover those numbers
 * by parsing object names. DoUse runs the network item-use request and refreshes the list and
 * player data when it succeeds.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;
using Object = UnityEngine.Object;

[Serializable]
public class ZALLARELMaterialUI : ZALLARELBaseUI
{
    /// <summary>
    /// Name of the top-level object that every widget path in SetObject is resolved under. The
    /// constructor sets it, and as a serialized public field it can be overridden in the inspector.
    /// </summary>
    public string UIObjectName;

    [NonSerialized]
    public GameObject ListObject;

    [NonSerialized]
    public GameObject ElementObject;

    [NonSerialized]
    public UILabel ElementNameLabel;

    [NonSerialized]
    public UILabel ElementContentLabel;

    [NonSerialized]
    public UILabel ElementNumLabel;

    [NonSerialized]
    public UITexture ElementTex;

    [NonSerialized]
    public ZALLARELButtonUI ElementButton;

    /// <summary>
    /// Vertical spacing in local units between rows stacked in the list.
    /// </summary>
    public int ListObjectHeight;

    [NonSerialized]
    public ZALLARELButtonUI ItemButton01;

    [NonSerialized]
    public ZALLARELButtonUI ItemButton02;

    [NonSerialized]
    public ZALLARELButtonUI ItemButton03;

    [NonSerialized]
    public ZALLARELButtonUI ItemButton04;

    /// <summary>
    /// The template row's local position, captured in SetObject. Every clone starts here before its
    /// y is shifted down.
    /// </summary>
    public Vector3 InitPos;

    /// <summary>
    /// Pack rows whose item type differs from this value are skipped by SetItemData.
    /// </summary>
    private int ItemType;

    public ZALLARELMaterialUI()
    {
        UIObjectName = "Material UI";
        ListObjectHeight = 200;
        return;
    }

    public override int GetStat()
    {
        return 0;
    }

    /// <summary>
    /// Each lookup runs only while its cached field is still null, so repeated calls reuse earlier
    /// results. InitPos is the exception and is re-read from the template on every call.
    /// </summary>
    private void SetObject()
    {
        if (UIManager == null)
            UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null)
            UIObject = UIManager.FindTopObject(UIObjectName);
        // The UI is shown while the widget lookups run and is hidden again at the end of this
        // method.
        ShowUI(true);
        var panelPath = "Material UI Panel/";
        PanelName = panelPath;
        if (PanelObject == null)
            PanelObject = UIManager.FindUIObject(UIObject, panelPath);
        // RuntimeServices.op_Addition is string concatenation here, so this yields "Material UI
        // Panel/Element/". The template and "Element List" are siblings under the panel, so
        // ClearData never destroys the template.
        var elementPath = RuntimeServices.op_Addition(panelPath, "Element/");
        if (ElementObject == null)
            ElementObject = UIManager.FindUIObject(UIObject, elementPath);
        if (ElementNameLabel == null)
            ElementNameLabel =
                (UILabel)
                        UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(elementPath, "Name Label"), "UILabel");
        if (ElementContentLabel == null)
            ElementContentLabel =
                (UILabel)
                        UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(elementPath, "Content Label"), "UILabel");
        if (ElementNumLabel == null)
            ElementNumLabel =
                (UILabel)
                        UIManager.FindUIComponent(UIObject, RuntimeServices.op_Addition(elementPath, "Value Label"), "UILabel");
        if (ElementTex == null)
            ElementTex =
                (UITexture)
                        UIManager.FindUIComponent(
                            UIObject, RuntimeServices.op_Addition(elementPath, "Item Tex"), "UITexture");
        // ElementButton wraps the template row's "Buy Btn". Clones get their click handlers
        // separately in InitData.
        if (RuntimeServices.EqualityOperator(ElementButton, null))
            ElementButton = new ZALLARELButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(elementPath, "Buy Btn"));
        InitPos = ElementObject.transform.localPosition;
        if (ListObject == null)
            ListObject = UIManager.FindUIObject(UIObject, RuntimeServices.op_Addition(panelPath, "Element List"));
        var backgroundPath = RuntimeServices.op_Addition(panelPath, "Background/");
        // The four tab buttons live under the panel's Background. BindEvent attaches them, in
        // order, to GoItem01 through GoItem04.
        if (RuntimeServices.EqualityOperator(ItemButton01, null))
            ItemButton01 = new ZALLARELButtonUI(UIManager, UIObject, RuntimeServices.op_Addition(backgroundPath, "Prop UI Tex 01"));
        if (RuntimeServices.EqualityOperator(ItemButton02, null))
            ItemButton02 = new ZALLARELButtonUI(UIManager, UIObject,
                RuntimeServices.op_Addition(backgroundPath, "Material UI Tex 01"));
        if (RuntimeServices.EqualityOperator(ItemButton03, null))
            ItemButton03 = new ZALLARELButtonUI(UIManager, UIObject,
                RuntimeServices.op_Addition(backgroundPath, "Fragment UI Tex 01"));
        if (RuntimeServices.EqualityOperator(ItemButton04, null))
            ItemButton04 = new ZALLARELButtonUI(UIManager, UIObject,
                RuntimeServices.op_Addition(backgroundPath, "Skill Fragment UI Tex 01"));
        ShowUI(false);
        return;
    }

    public override void SetData()
    {
        InitData();
        return;
    }

    /// <summary>
    /// Reads column 0 as the item id and column 5 as the owned count. It returns -1 to skip the row
    /// when the type does not match, fewer than one is owned, or the shop has no content info.
    /// Otherwise it returns the item id after filling the template's widgets.
    /// </summary>
    public override int SetItemData(Array data, int num)
    {
        var itemId = RuntimeServices.UnboxInt32(data[0]);
        int result;
        if (ItemType != UIManager.PlayerPackData.GetItemType(itemId))
            result = -1;
        else
        {
            var ownedNum = RuntimeServices.UnboxInt32(data[5]);
            if (ownedNum < 1)
                result = -1;
            else
            {
                var itemContentInfo = UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(itemId);
                if (RuntimeServices.EqualityOperator(itemContentInfo, null))
                    result = -1;
                else
                {
                    var itemContentPicTex =
                            UIManager.PlayerPackData.ShopInfoManager.GetItemContentPicTex(itemContentInfo.PicID);
                    // These writes go to the template row's components, not to a clone. InitData
                    // instantiates the template after this call, so each clone copies the values
                    // written here.
                    UIManager.SetCompValue(null, itemContentPicTex, "Texture2D", ElementTex, "UITexture", true, true);
                    UIManager.SetCompValue(string.Empty, itemContentInfo.Name, true, ElementNameLabel, "UILabel", true);
                    UIManager.SetCompValue(string.Empty, itemContentInfo.Content, true, ElementContentLabel, "UILabel",
                        true);
                    // Concatenating with an empty string turns the count into text; an owned count
                    // of 12 displays as "12".
                    UIManager.SetCompValue(string.Empty, RuntimeServices.op_Addition(string.Empty, ownedNum), true,
                        ElementNumLabel, "UILabel", true);
                    result = itemId;
                }
            }
        }
        return
            result;
    }

    /// <summary>
    /// Makes the list active and destroys every child row. Unity defers Destroy until the end of
    /// the frame, so the children stay in place while the loop enumerates them.
    /// </summary>
    public override void ClearData()
    {
        ListObject.SetActive(true);
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ListObject.transform);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is Transform))
            {
                current = RuntimeServices.Coerce(current, typeof (Transform));
            }
            var transform = (Transform) current;
            Destroy(transform.gameObject);
            UnityRuntimeServices.Update(enumerator, transform);
        }
        return;
    }

    /// <summary>
    /// num walks every pack row and also names the clone. shownNum counts only accepted rows and
    /// drives the vertical layout.
    /// </summary>
    public override void InitData()
    {
        ClearData();
        var itemPack = UIManager.PlayerPackData.ItemPackBaseArr;
        var num = 0;
        var length = itemPack.length;
        var shownNum = 0;
        GameObject newElement = null;
        GameObject buyBtn = null;
        string buyBtnPath = null;
        GameObject goBtn = null;
        string goBtnPath = null;
        // Hides the template so only clones are visible. A clone of an inactive object starts
        // inactive, which is why each clone is activated below.
        ElementObject.SetActive(false);
        num = 0;
        while (num < length)
        {
            var item = itemPack[num];
            if (!(item is Array))
            {
                item = RuntimeServices.Coerce(item, typeof (Array));
            }
            var itemRow = (Array) item;
            // This must run before Instantiate, because it writes the row's data into the template
            // that is about to be copied.
            var itemnum = SetItemData(itemRow, num);
            if (itemnum < 0)
            {
                num++;
                continue;
            }
            var itemInfo = UIManager.PlayerPackData.ShopInfoManager.GetItemContentInfo(itemnum);
            var ownedNum = RuntimeServices.UnboxInt32(itemRow[5]);
            newElement = Instantiate(ElementObject) as GameObject;
            // The row index is padded to three digits: 7 becomes "Element 007" and 42 becomes
            // "Element 042". Indexes from 100 up are not padded. The 8-character "Element " prefix
            // is what the click handlers cut off with Substring(8).
            if (num < 10)
                newElement.name = RuntimeServices.op_Addition("Element 00", num);
            else if (num < 100)
                newElement.name = RuntimeServices.op_Addition("Element 0", num);
            else
                newElement.name = RuntimeServices.op_Addition("Element ", num);
            // Reparenting keeps the world transform, so the local position and scale are reset
            // afterwards relative to the list.
            newElement.transform.parent = ListObject.transform;
            newElement.transform.localPosition = InitPos;
            UIButton uIButton;
            // Only rows that are shown advance shownNum, so skipped entries leave no gaps; with a
            // height of 200 the third shown row sits 400 units below InitPos.
            var y = InitPos.y - ListObjectHeight*shownNum;
            var localPosition = newElement.transform.localPosition;
            localPosition.y = y;
            newElement.transform.localPosition = localPosition;
            newElement.transform.localScale = new Vector3(1f, 1f, 1f);
            newElement.SetActive(true);
            // The path runs from UIObject to this clone's button, for example "Element
            // List/Element 003/Buy Btn".
            buyBtnPath = RuntimeServices.op_Addition(RuntimeServices.op_Addition(
                RuntimeServices.op_Addition(ListObject.name, "/"), newElement.name), "/Buy Btn");
            buyBtn = UIManager.FindUIObject(UIObject, buyBtnPath);
            if (buyBtn)
            {
                UIEventListener.Get(buyBtn).onClick = GoUse;
                // Renaming the button embeds the item id, which the click handlers later parse
                // back out of the button name.
                buyBtn.name = RuntimeServices.op_Addition("Buy Btn ", itemnum);
                uIButton = buyBtn.GetComponent<UIButton>();
                // The use button is disabled when the item's required Num exceeds the owned count.
                // For example, Num 10 with 3 owned disables it.
                if (uIButton && itemInfo.Num > ownedNum)
                    uIButton.isEnabled = false;
            }
            goBtnPath = RuntimeServices.op_Addition(RuntimeServices.op_Addition(
                RuntimeServices.op_Addition(ListObject.name, "/"), newElement.name), "/Go Btn");
            goBtn = UIManager.FindUIObject(UIObject, goBtnPath);
            if (goBtn)
            {
                UIEventListener.Get(goBtn).onClick = GoGet;
                // "Go Btn " is 7 characters, so GoGet's Substring(7) on "Go Btn 42" yields 42.
                goBtn.name = RuntimeServices.op_Addition("Go Btn ", itemnum);
            }
            shownNum++;
            num++;
        }
        return;
    }

    /// <summary>
    /// Runs only if the manager's CheckAction allows "QualityUpCard". In that case it closes all
    /// card screens and opens the card quality screen with null data.
    /// </summary>
    public override void GoUse(GameObject button)
    {
        var name = button.transform.parent.gameObject.name;
        var num = UnityBuiltins.parseInt(name.Substring(8));
        var buttonName = button.name;
        num = UnityBuiltins.parseInt(buttonName.Substring(7));
        if (!UIManager.CheckAction("QualityUpCard", 0))
            return;
        UIManager.CloseAllCardUI();
        UIManager.InvokeUI("CardHighQualityUI");
        UIManager.CardHighQualityUI.SetData((Array)null);
        UIManager.ShowUI("CardHighQualityUI", true);
        return;
    }

    public override void GoGet(GameObject button)
    {
        var name = button.transform.parent.gameObject.name;
        // Parses the list index out of the parent's "Element NNN" name; it is the item's slot in
        // the bag, which ObtainUI takes as its second argument.
        var num = UnityBuiltins.parseInt(name.Substring(8));
        var bagnum = num;
        var buttonName = button.name;
        num = UnityBuiltins.parseInt(buttonName.Substring(7));
        var itemnum = num;
        UIManager.InvokeUI("ObtainUI");
        UIManager.ObtainUI.SetData(itemnum, bagnum);
        UIManager.ObtainUI.SetUI("MaterialUI", true);
        UIManager.ShowUI("ObtainUI", true);
        return;
    }

    /// <summary>
    /// A coroutine that clears the reward array before sending the request, so the array read
    /// afterwards holds only this request's rewards.
    /// </summary>
    public override IEnumerator DoUse(int itemnum, int itemtype)
    {
        UIManager.PlayerNet.InfoGetRdArr = null;
        yield return
            StartCoroutine(UIManager.PlayerNet.DoUseItem(itemnum, itemtype));
        // On success it rebuilds the list with SetData and refreshes the top bar from the updated
        // person data.
        if (UIManager.PlayerNet.GetPackStat(true) == PackStatEnum.PACK_STAT_SUCCESS)
        {
            SetData();
            UIManager.TopUI.SetPlayerData(UIManager.PlayerNet.PersonDataArr);
            var array = UIManager.PlayerNet.InfoGetRdArr;
            // Holds the last index of the reward array. An empty array gives -1 and shows a plain
            // success message; a length of 3 gives 2, which is passed to InfoGetUI.
            var num = array.length - 1;
            if (num < 0)
                UIManager.InfoUI.ShowInfo(InfoText.GetInfo().INFOTEXT_ITEM_USE_OK);
            else
            {
                UIManager.InvokeUI("InfoGetUI");
                UIManager.InfoGetUI.SetData(array, num);
                UIManager.InfoGetUI.ShowUI(true);
            }
        }
        else
            UIManager.InfoUI.ShowInfo(
                InfoText.GetInfo().INFOTEXT_ITEM_USE_ERROR);
    }

    /// <summary>
    /// Hides this screen, instantiates PropUI through the manager, shows it, and then loads its
    /// data.
    /// </summary>
    public override void GoItem01(GameObject button)
    {
        UIManager.ShowUI("MaterialUI", false);
        UIManager.InvokeUI("PropUI");
        UIManager.ShowUI("PropUI", true);
        UIManager.PropUI.SetData();
        return;
    }

    /// <summary>
    /// Bound to the "Material UI Tex 01" tab, which is this screen's own tab, so the handler leaves
    /// everything as it is.
    /// </summary>
    public override void GoItem02(GameObject button)
    {
        return;
    }

    public override void GoItem03(GameObject button)
    {
        UIManager.ShowUI("MaterialUI", false);
        UIManager.InvokeUI("FragmentUI");
        UIManager.ShowUI("FragmentUI", true);
        UIManager.FragmentUI.SetData();
        return;
    }

    public override void GoItem04(GameObject button)
    {
        UIManager.ShowUI("MaterialUI", false);
        UIManager.InvokeUI("SkillFragmentUI");
        UIManager.ShowUI("SkillFragmentUI", true);
        UIManager.SkillFragmentUI.SetData();
        return;
    }

    /// <summary>
    /// Must run after SetObject, because it calls InitButton on the button wrappers that SetObject
    /// creates.
    /// </summary>
    private void BindEvent()
    {
        ElementButton.InitButton(GoUse);
        ItemButton01.InitButton(GoItem01);
        ItemButton02.InitButton(GoItem02);
        ItemButton03.InitButton(GoItem03);
        ItemButton04.InitButton(GoItem04);
        return;
    }

    /// <summary>
    /// Every call runs InitUI first. When showing, it also shows "DownUI" before CheckUI applies
    /// the requested state.
    /// </summary>
    public override void ShowUI(bool active)
    {
        InitUI();
        if (active)
            UIManager.ShowUI("DownUI", true);
        CheckUI(active);
        return;
    }

    /// <summary>
    /// The order matters here: widgets are resolved before any handler is bound to them.
    /// </summary>
    public override void Start()
    {
        SetObject();
        BindEvent();
        return;
    }
}
