/*
 * Controls an optional extra menu: with UseGameMore off, Start only hides RootObject; otherwise it
 * hides the info panel and hooks three buttons, two showing and hiding InfoObject and one calling
 * the Java method More on the current Android activity.
 */
using UnityEngine;

[System.Serializable]
public class gamemore: MonoBehaviour
{
    public bool UseGameMore = true;
	public GameObject RootObject;
	public GameObject InfoObject;
    public GameObject InfoButtonRoot;
    [System.NonSerialized]
    public ZALLARELButtonUI InfoButton;
    public GameObject CloseInfoButtonRoot;
    [System.NonSerialized]
    public ZALLARELButtonUI CloseInfoButton;
    public GameObject MoreButtonRoot;
    [System.NonSerialized]
    public ZALLARELButtonUI MoreButton;

    public virtual void Start()
    {
        if (UseGameMore)
        {
            // InfoObject is optional, so every access checks it first.
            if (InfoObject) InfoObject.SetActive(false);
            InfoButton = new ZALLARELButtonUI(null, InfoButtonRoot, string.Empty);
            if (InfoButton != null) InfoButton.InitButton(ShowInfo);
            CloseInfoButton = new ZALLARELButtonUI(null, CloseInfoButtonRoot, string.Empty);
            if (CloseInfoButton != null) CloseInfoButton.InitButton(CloseInfo);
            MoreButton = new ZALLARELButtonUI(null, MoreButtonRoot, string.Empty);
            if (MoreButton != null) MoreButton.InitButton(ShowMore);
        }
        else if (RootObject) RootObject.SetActive(false);
	}

    public virtual void ShowInfo(GameObject button)
    {
        if (InfoObject) InfoObject.SetActive(true);
    }

    public virtual void CloseInfo(GameObject button)
    {
        if (InfoObject) InfoObject.SetActive(false);
    }
	

    public virtual void ShowMore(GameObject button)
    {
        // Goes through Unity's Android Java bridge; the current activity must provide a method
        // named More.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("More");
    }

    public virtual void Main()
	{
	}

}
