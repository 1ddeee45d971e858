/*
 * Runs a paged list UI. It finds a page root, up and down buttons, a page label and an element
 * root through the UI manager, then turns button clicks or a drag into a one-page step and
 * animates that step. InitObject must run first because later calls use UIManager; InitData then
 * stores the refresh callback and takes timing from a PageSetting or from the manager's PageSet.
 * FreshData works out the page count, writes "now / max" into the label and snapshots the element
 * root as a hidden copy. On each step the copy slides out while the real element root slides in
 * from the opposite side, and the refresh callback runs right after the slide starts.
 */
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine; 

/// <summary>
/// Default timing and motion for page changes, copied into a controller by SetPage.
/// </summary>
[Serializable()]
public class PageSetting
{
    //Create
    public float CreateWaitTime;
    //Page
    public float ChangePageTime;
    
    /// <summary>
    /// Distance in local units that the old and new content move apart during a change.
    /// </summary>
    public float ChangePositionValue;
    
    public ZALLARELPageChangeType PageChangeType;
    public PageSetting()
    {
        CreateWaitTime = 0.1f;
        ChangePageTime = 0.2f;
        ChangePositionValue = 500;
        PageChangeType = ZALLARELPageChangeType.LEFTRIGHT;
    }
}
[Serializable()]
public class ZALLARELPageController : MonoBehaviour 
{
	//page
    public string PageName = null;
    /// <summary>
    /// Found again by name in SetObject only when force is true or the field is still empty.
    /// </summary>
    public GameObject PageObject = null;
    
    public ZALLARELButtonUI PageUpButton = null;
    
    public ZALLARELButtonUI PageDownButton = null;
    
    public UILabel PageLabel = null;
    
    /// <summary>
    /// Set by InitObject; SetObject, FreshData and SetPage (when given no PageSetting) all read it.
    /// </summary>
    [NonSerialized()] public ZALLARELBaseUIManager UIManager = null;
    
    [NonSerialized()] public Action FreshFunc = null;
    
    /// <summary>
    /// When set, CreateOldObject calls this instead of cloning EleObject, so it should prepare the
    /// object that was passed as OldObject to InitData.
    /// </summary>
    [NonSerialized()] public Action OldFreshFunc = null;
	
    [NonSerialized()] public string EleRootName = null;
    
    public GameObject EleObject = null;
    
    /// <summary>
    /// One-based current page, kept between 1 and MaxPageNum by FreshData and DoSetPage.
    /// </summary>
    [NonSerialized()] public int NowPageNum = 1;
    
    [NonSerialized()] public int MaxPageNum = 1;
    
    [NonSerialized()] public ZALLARELPageChangeType PageChangeType = ZALLARELPageChangeType.LEFTRIGHT;
    
    /// <summary>
    /// Drag built up since the last press, read on release to decide the swipe direction.
    /// </summary>
    [NonSerialized()] public Vector2 DragPosition = default(Vector2);
    
    /// <summary>
    /// True while a ChangePage coroutine runs; PageUp, PageDown and CreateOldObject ignore calls
    /// while it is set.
    /// </summary>
    [NonSerialized()] public bool OnPageChange = false;
    
    //Page
    [NonSerialized()] public float ChangePageTime = 0.2f;
    
    [NonSerialized()] public float ChangePositionValue = 500;
	//Create
	[NonSerialized()] public float CreateWaitTime = 0.1f;
    
    [NonSerialized()] public ZALLARELBaseUI UI2D = null;
    
    /// <summary>
    /// Snapshot of EleObject's last content, kept invisible with y scale 0 until a page change
    /// shows it.
    /// </summary>
    [NonSerialized()] public GameObject OldShowObject = null;
    
    /// <summary>
    /// Reuses a controller already on the UI's GameObject or adds one; in both cases it binds UI2D
    /// to the given UI.
    /// </summary>
    public static ZALLARELPageController AddPageController(ZALLARELBaseUI ui)
    {
        ZALLARELPageController pc = ui.gameObject.GetComponent<ZALLARELPageController>();
        if(pc != null)
        {
            pc.UI2D = ui;
            return pc;
        }
        else
        {
            pc = ui.gameObject.AddComponent<ZALLARELPageController>();
            pc.UI2D = ui;
            return pc;
        }
    }
    public virtual void InitObject(ZALLARELBaseUIManager uimgr,string pageName,string eleName)
    {
        this.InitObject(uimgr,pageName,eleName,true);
    }
    public virtual void InitObject(ZALLARELBaseUIManager uimgr,string pageName,string eleName,bool force)
    {
        this.UIManager = uimgr;
        this.PageName = pageName;
        this.EleRootName = eleName;
        this.SetObject(force);
    }
    /// <summary>
    /// A given PageSetting takes precedence over the manager's PageSet; if both are null, the
    /// current values stay.
    /// </summary>
    public virtual void SetPage(PageSetting page)
    {
		//page property
        if(page != null)
        {
            this.PageChangeType = page.PageChangeType;
            this.ChangePositionValue = page.ChangePositionValue;
            this.ChangePageTime = page.ChangePageTime;
			//Create
			this.CreateWaitTime = page.CreateWaitTime;
        }
        else if(this.UIManager.PageSet != null)
        {
            this.PageChangeType = this.UIManager.PageSet.PageChangeType;
            this.ChangePositionValue = this.UIManager.PageSet.ChangePositionValue;
            this.ChangePageTime = this.UIManager.PageSet.ChangePageTime;
			//Create
			this.CreateWaitTime = this.UIManager.PageSet.CreateWaitTime;
        }
    }
    /// <summary>
    /// Stores the custom snapshot callback and object first, then follows the same path as the
    /// two-argument overload.
    /// </summary>
    public virtual void InitData(Action freshFunc,PageSetting page,Action oldFreshFunc,GameObject OldObject)
    {
        this.OldFreshFunc = oldFreshFunc;
        this.OldShowObject = OldObject;
        this.InitData(freshFunc,page);
    }
    public virtual void InitData(Action freshFunc,PageSetting page)
    {
        this.FreshFunc = freshFunc;
        this.SetPage(page);
    }
    /// <summary>
    /// Leaves page timing and change type untouched.
    /// </summary>
    public virtual void InitData(Action freshFunc)
    {
        this.FreshFunc = freshFunc;
    }
    void SetObject(bool force)
    {
        // Object and component names are PageName plus a fixed suffix, such as PageName + "Page
        // Label" for the label.
        if(force || !this.PageObject)
            this.PageObject = this.UIManager.FindUIObject(null, this.PageName);
        
        this.PageUpButton = ZALLARELButtonUI.New(this.PageUpButton,this.UIManager,null,this.PageName + "Up " + "Btn",force);
       
        this.PageDownButton = ZALLARELButtonUI.New(this.PageDownButton,this.UIManager,null,this.PageName + "Down " + "Btn",force);
        
        if(force || !this.PageLabel)
            this.PageLabel = (UILabel)this.UIManager.FindUIComponent(null, this.PageName + "Page Label", "UILabel");

        if(this.PageUpButton != null)
            this.PageUpButton.InitButton(this.PageUp,force);
        if(this.PageDownButton != null)
            this.PageDownButton.InitButton(this.PageDown,force);
            
		if(force || !this.EleObject)
			this.EleObject = this.UIManager.FindUIObject(null, this.EleRootName);
	
        // Drag and press listeners sit on the element root, so a swipe over the list itself turns
        // the page.
        UIEventListener.Get(this.EleObject).onDrag = this.OnDrag;
        UIEventListener.Get(this.EleObject).onPress = this.OnPress;
    }
    public virtual IEnumerator FreshData(int ElementNumMax, int maxEle)
    {
        // Ceiling division: with 5 per page and 12 elements, 12 % 5 = 2 gives addNum 1 and 12 / 5
        // + 1 = 3 pages; 0 elements gives 0 pages, which is raised to 1.
        int addNum = maxEle % ElementNumMax;
        if(addNum == 0) addNum = 0;
        else addNum = 1;
        int maxPage = maxEle / ElementNumMax + addNum;
        if(maxPage <= 0)
            maxPage = 1;
        if(this.NowPageNum > maxPage)
            this.NowPageNum = maxPage;
        if(this.NowPageNum < 1)
            this.NowPageNum = 1;
        this.MaxPageNum = maxPage;
        this.UIManager.SetCompValue(string.Empty , this.NowPageNum+" / "+maxPage, true, this.PageLabel, "UILabel", false);
        // Waits one frame before taking the snapshot, so the copy holds content shown after this
        // point.
        yield return null;
        this.CreateOldObject();
    }
    public virtual void PageUp(GameObject button)
    {
        if(this.OnPageChange)
            return;
        // Page one is the lower bound; PageUp sets target -1, so the old content moves right (or
        // down) and the new content comes in from the left (or from above).
        if(this.NowPageNum>1)
        {
            this.NowPageNum--;
            this.ChangePage(-1);
            if(this.FreshFunc != null)
                this.FreshFunc();
        }
    }
    public virtual void PageDown(GameObject button)
    {
        if(this.OnPageChange)
            return;
        if(this.NowPageNum<this.MaxPageNum)
        {
            this.NowPageNum++;
            this.ChangePage(1);
            if(this.FreshFunc != null)
                this.FreshFunc();
        }
    }
	/// <summary>
	/// Sets the page.
	/// </summary>
    public virtual void DoSetPage(int i)
    {
        // Clamps the page, for example to 3 when i is 5 and MaxPageNum is 3, then jumps to it with
        // show false, meaning zero-time tweens and no waits.
        if(i < 1) i = 1;
        if(i > this.MaxPageNum) i = this.MaxPageNum;
        this.NowPageNum = i;
        this.StartCoroutine(this.ChangePage(1,false));
        if(this.FreshFunc != null)
            this.FreshFunc();
    }
    public virtual void CreateOldObject()
    {
        // Skipped during an animation so that the copy being tweened isn't replaced.
        if(this.EleObject == null || this.PageChangeType == ZALLARELPageChangeType.NONE ||this.OnPageChange)
            return;
        if(this.OldFreshFunc != null)
            this.OldFreshFunc();
        else
        {
            if(this.OldShowObject)
                GameObject.Destroy(this.OldShowObject);
            this.OldShowObject = (GameObject)GameObject.Instantiate(this.EleObject);
        }
        // Matches the copy to EleObject's parent, position and scale, then flattens its y scale so
        // it stays invisible.
        this.OldShowObject.transform.parent = this.EleObject.transform.parent;
        this.OldShowObject.transform.localPosition = this.EleObject.transform.localPosition;
        this.OldShowObject.transform.localScale = this.EleObject.transform.localScale;
		this.OldShowObject.transform.localScale = new Vector3(this.OldShowObject.transform.localScale.x,
																0,
																this.OldShowObject.transform.localScale.z);
    }
    public virtual void ChangePage(int target)
    {
        this.StartCoroutine(this.ChangePage(target,true));
    }
    public virtual IEnumerator ChangePage(int target,bool show)
    {
        // With type NONE no animation happens; PageUp and PageDown still change the number and
        // refresh.
        if(this.PageChangeType == ZALLARELPageChangeType.NONE ||this.OnPageChange)
            yield break;
        if(this.OldShowObject == null)
            this.CreateOldObject();
        this.OnPageChange = true;

        // Makes the snapshot visible at its current spot before it is tweened away.
        this.OldShowObject.transform.localScale = new Vector3(this.OldShowObject.transform.localScale.x,
																1,
																this.OldShowObject.transform.localScale.z);
        GameObject oldobj = this.OldShowObject;
        Vector3 oldtarget = oldobj.transform.localPosition;
        Vector3 neworgin = this.EleObject.transform.localPosition;
        Vector3 newtarget = neworgin;
        if(this.PageChangeType == ZALLARELPageChangeType.UPDOWN)
        {
            oldtarget.y += target*this.ChangePositionValue;
            neworgin.y -= target*this.ChangePositionValue;
        }
        else
        {
            // With ChangePositionValue 500 and target 1, the old copy tweens to x - 500 and
            // EleObject jumps to x + 500, then tweens back to x.
            oldtarget.x -= target*this.ChangePositionValue;
            neworgin.x += target*this.ChangePositionValue;
        }
        // Moves EleObject before the first yield, which happens before the caller's FreshFunc
        // runs, so new content never shows at the old spot.
        this.EleObject.transform.localPosition = neworgin;
        float tweentime = 0;
        if(show)
        {
            // Holds the offset layout for CreateWaitTime before the tweens begin.
            yield return new WaitForSeconds(this.CreateWaitTime);
            tweentime = this.ChangePageTime;
        }
        TweenPosition oldtween = TweenPosition.Begin(oldobj,tweentime,oldtarget);
        TweenPosition newtween = TweenPosition.Begin(this.EleObject,tweentime,newtarget);
        oldtween.worldSpace = false;
        newtween.worldSpace = false;
        if(show)
            yield return new WaitForSeconds(this.ChangePageTime);
        
        this.OnPageChange = false;
        // Takes a fresh hidden snapshot of the page now shown, ready for the next change.
        this.CreateOldObject();
    }
    public virtual void OnPress(GameObject obj,bool ispressed)
    {
        //send button event 需要拖放中气才会触发左右按钮事件
        if(!ispressed)
        {
            // A swipe must exceed half of 50, that is 25 units; with LEFTRIGHT, a drag totalling x
            // = -40 gives -x = 40 > 25 and calls PageDown.
            float xz = 50;
            float yz = 50;

            float x = DragPosition.x;
            float y = DragPosition.y;
            if(((!(y <= yz/2) && this.PageChangeType == ZALLARELPageChangeType.UPDOWN)
            ||(!(-x <= xz/2) && this.PageChangeType == ZALLARELPageChangeType.LEFTRIGHT)))
                PageDown(null);
            else if(((!(-y <= yz/2) && this.PageChangeType == ZALLARELPageChangeType.UPDOWN)
                    ||(!(x <= xz/2) && this.PageChangeType == ZALLARELPageChangeType.LEFTRIGHT)))
                PageUp(null);
        }
        else
        {
            // A new press clears the old drag, so each release is judged only on the movement
            // since that press.
            this.DragPosition.x = 0;
            this.DragPosition.y = 0;
        }
    }
    public virtual void OnDrag(GameObject obj,Vector2 delta)
    {
        this.DragPosition.x += delta.x;
        this.DragPosition.y += delta.y;
    }
	/// <summary>
	/// Empty virtual hooks that subclasses can override.
	/// </summary>
	public virtual void Start ()
	{
		
	}
	
    public virtual void Main ()
    {
		
	}
    
    
	
	
}
