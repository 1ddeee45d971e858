/*
 * Shows online-time messages from two numbers held in UIManager.OnlineHour. The class derives
 * directly from MonoBehaviour, so it toggles UIObject itself rather than using a base ShowUI.
 * Start finds the label and leaves the panel inactive, and ShowStat must be run as a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ZALLARELOnlineUI : MonoBehaviour
{
    public ZALLARELBaseUIManager UIManager;
    public GameObject UIObject;
    public string UIObjectName;

    [System.NonSerialized]
    public UILabel InfoLabel;

    public string[] ContentList;

    public ZALLARELOnlineUI()
    {
        UIObjectName = "Online UI";

        // Entries 0 and 1 are joined around a number to form the first two messages, and entries 2
        // to 4 are used whole.
        ContentList = new string[] { "您累计在线时间已满", "小时",
			"您累计在线时间已满3小时，请您下线休息，做适当身体活动",
			"您已经进入疲劳游戏时间，您的游戏收益将降为正常值的50％，为了您的健康，请尽快下线休息，做适当身体活动，合理安排学习生活",
			"您已进入不健康游戏时间，为了您的健康，请您立即下线休息。如不下线，您的身体将受到损害，您的收益已降为零，直到您的累计下线时间满5小时后，才能恢复正常" };
    }
    
    private void SetObject()
    {
        if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
        if (UIObject == null) UIObject = UIManager.FindTopObject(UIObjectName);

        UIObject.SetActive(true);

        string Temp = "Online UI Panel/";

        if (InfoLabel == null) InfoLabel = (UILabel)UIManager.FindUIComponent(UIObject, Temp + "Info Label", "UILabel");

        UIObject.SetActive(false);
    }

    public IEnumerator ShowStat()
    {
        int OnlineHour = (int)UIManager.OnlineHour[0];
        int OnlineMinute = (int)UIManager.OnlineHour[1];

        // While the second value is below 500, a message is picked from the first value: up to 110
        // uses 1, up to 210 uses 2, up to 310 uses entry 2, below 500 uses entry 3, otherwise
        // entry 4. For example, 250 selects entry 2. The panel then stays up for 60 seconds;
        // otherwise it is hidden at once.
        if (OnlineMinute < 5 * 100)
        {
            if (OnlineHour <= 1 * 100 + 10) InfoLabel.text = ContentList[0] + 1 + ContentList[1]; //"您累计在线时间已满1小时"
            else if (OnlineHour <= 2 * 100 + 10) InfoLabel.text = ContentList[0] + 2 + ContentList[1];
            else if (OnlineHour <= 3 * 100 + 10) InfoLabel.text = ContentList[2];
            else if (OnlineHour < 5 * 100) InfoLabel.text = ContentList[3];
            else InfoLabel.text = ContentList[4];

            UIObject.SetActive(true);

            yield return new WaitForSeconds(60);
        }

        UIObject.SetActive(false);
    }

    public void Start()
    {
        SetObject();
    }

    public void Main()
    {

    }
}
