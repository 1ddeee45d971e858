/*
 * Gives static, lazily created access to the shop and gamble info components on the scene object
 * named "Info". InitManager caches the object and each component, calling StartInfo only when a
 * component is first cached, so both getters can be called in any order.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class MallData : MonoBehaviour
{
    [NonSerialized]
    public static GameObject InfoObject;

    [NonSerialized]
    public static ShopItemInfo ShopItemInfoManager;

    [NonSerialized]
    public static GambleDataInfo GambleDataInfoManager;

    public static void InitManager()
    {
        if (InfoObject == null)
        {
            InfoObject = GameObject.Find("Info");
        }

        // StartInfo runs once per cached component; if the static reference is cleared, the next
        // call looks it up and starts it again.
        if (ShopItemInfoManager == null)
        {
            ShopItemInfoManager = InfoObject.GetComponent<ShopItemInfo>();
            ShopItemInfoManager.StartInfo();
        }

        if (GambleDataInfoManager == null)
        {
            GambleDataInfoManager = InfoObject.GetComponent<GambleDataInfo>();
            GambleDataInfoManager.StartInfo();
        }
    }

    public static ShopItemInfo GetShopData()
    {
        InitManager();
        return ShopItemInfoManager;
    }

    public static GambleDataInfo GetGambleData()
    {
        InitManager();
        return GambleDataInfoManager;
    }



    public virtual void Start()
    {
    }


    public virtual void Main()
    {
    }
}
