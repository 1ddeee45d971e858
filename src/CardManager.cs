/*
 * Keeps two parallel arrays for cards, both indexed by card ID: the serializable records in
 * CardBaseDataSet and the scene objects in CardObjectSet. Loading takes records and rebuilds the
 * objects. For each record it reuses a scene object found by the record's name or clones the
 * template BaseCardObject under this manager. Saving goes the other way: objects carrying TagName
 * are collected, their CardData records pulled back, and both arrays replaced. The context-menu
 * commands wrap these paths with a DataSerializer found on the "Tools" object, so that object must
 * exist in the scene.
 */
using UnityEngine;

[System.Serializable]
public class CardManager : MonoBehaviour
{
    /// <summary>
    /// After a load or save, each record sits at the index equal to its ID; slots whose ID was out
    /// of range or whose source was skipped stay null.
    /// </summary>
    public BaseCardDataClass[] CardBaseDataSet;
    public GameObject[] CardObjectSet;
    /// <summary>
    /// Template that new card objects are cloned from; looked up by BaseCardObjectName when unset,
    /// and left out of saves.
    /// </summary>
    public GameObject BaseCardObject;
    public string BaseCardObjectName = "CardData";
    /// <summary>
    /// Tag that marks card objects for collection on save; new clones receive it too.
    /// </summary>
    public string TagName = "CardData";
    public string ComponentName = "CardData";
    public Vector2[] DefaultCardSizeArr;
    public bool OnlyUseResName;
    public bool ResRefresh = true;

    public bool UseAsset = true;
    public string HeroAssetName = "c_1";
    public string OtherAssetName = "c_2";

    private UnityScript.Lang.Array _CardDataNameMap;

    /// <summary>
    /// Returns null for an ID outside the set, and for an in-range slot left null by a skipped
    /// record.
    /// </summary>
    public virtual CardData GetCardData(int cardID)
    {
        int datalen = CardObjectSet.Length;

        if (cardID < 0 || cardID >= datalen)
        {
            return null;
        }

        GameObject cardObj = CardObjectSet[cardID];

        CardData cardData = cardObj != null ? cardObj.GetComponent(typeof(CardData)) as CardData : null;

        return cardData;
    }

    public virtual GameObject GetCardObject(int cardID)
    {
        // Same bounds check as GetCardData, but hands back the object itself, which may be a null
        // slot.
        int datalen = CardObjectSet.Length;

        if (cardID < 0 || cardID >= datalen)
        {
            return null;
        }

        GameObject cardObj = CardObjectSet[cardID];
        return cardObj;
    }

    public virtual void LoadCardData(BaseCardDataClass[] cardList)
    {
        // The caller's array is stored by reference, so later changes to it by the caller show up
        // here.
        CardBaseDataSet = cardList;

        RefreshCardObjectSet();

    }

    public virtual void SaveCardObjectSetAll()
    {
        // Tags every object already in the set so the tag search below picks them up, alongside
        // any other tagged objects in the scene.
        foreach (GameObject obj in CardObjectSet)
        {
            if (obj == null)
            {
                continue;
            }
            obj.tag = TagName;
        }

        SaveCardObjectSetFromTag();
    }

    public virtual void SaveCardObjectSetFromTag()
    {
        BaseCardDataClass[] retSet = null;
        GameObject[] objSet = null;

        if (BaseCardObject == null)
        {
            BaseCardObject = GameObject.Find(BaseCardObjectName);
        }

        GameObject[] foundarr = GameObject.FindGameObjectsWithTag(TagName);

        int len = foundarr.Length;

        // BaseCardObject must resolve to an object here. When the template also carries the tag,
        // dropping it makes len the number of real cards: 5 tagged objects including the template
        // give len 4, so valid IDs are 0 to 3.
        if (BaseCardObject.tag == TagName)
        {//tribute one
            len--;
        }

        retSet = new BaseCardDataClass[len];
        objSet = new GameObject[len];

        foreach (GameObject objTmp in foundarr)
        {
            if (BaseCardObject == objTmp)
            {
                continue;
            }

            CardData cardData = objTmp.GetComponent(typeof(CardData)) as CardData;

            if (cardData == null || cardData.BaseData == null)
            {
                continue;
            }

            string objname = objTmp.name;
            string cardname = cardData.BaseData.Name;
            int cardid = cardData.BaseData.ID;

            // The scene object's name wins over the stored name, so renaming an object in the
            // editor renames the card on save.
            if (cardname != objname)
            {
                cardData.BaseData.Name = objname;
                cardname = objname;
            }

            // IDs must fall within the count of collected cards; with len 4, a card with ID 4 is
            // logged and left out of both arrays.
            if (cardid < 0 || cardid >= len)
            {
                print("cardID error on saveset: " + cardname + " ID : " + cardid);
                continue;
            }

            // The record is refreshed from the object's resources before it is stored; if two
            // cards share an ID, whichever comes later in the search result keeps the slot.
            cardData.UpdateBaseDataFromRes();
            cardData.InitCardName(ResRefresh, OnlyUseResName);
            retSet[cardid] = cardData.BaseData;
            objSet[cardid] = objTmp;

        }

        global::System.Array.Clear(CardBaseDataSet, 0, 0);
        global::System.Array.Clear(CardObjectSet, 0, 0);
        // The new arrays replace the old ones wholesale; a slot stays null where no valid card
        // claimed that ID.
        CardBaseDataSet = retSet;
        CardObjectSet = objSet;
        // Frees assets that nothing references any more once the rebuild is done.
        Resources.UnloadUnusedAssets();

    }

    public virtual void RefreshCardObjectSet()
    {
        // The object array is sized to the record count, so a record's ID must be below that count
        // to get a slot.
        int len = CardBaseDataSet.Length;
        global::System.Array.Clear(CardObjectSet, 0, 0);
        CardObjectSet = new GameObject[len];

        if (BaseCardObject == null)
        {
            BaseCardObject = GameObject.Find(BaseCardObjectName);
        }

        for (int i = 0; i < len; i++)
        {
            if (CardBaseDataSet[i] == null)
            {
                continue;
            }

            string cardname = CardBaseDataSet[i].Name;
            int cardid = CardBaseDataSet[i].ID;

            if (cardid < 0 || cardid >= len)
            {
                print("cardID error on freshset: " + i + " Name : " + cardname + " ID : " + cardid);
                continue;
            }

            // An existing scene object with the card's name is reused. Otherwise the template is
            // cloned at its own position, named, tagged and parented under this manager so later
            // saves find it.
            GameObject newCardObj = GameObject.Find(cardname);
            if (newCardObj == null)
            {
                newCardObj = (GameObject)Instantiate(BaseCardObject, BaseCardObject.transform.position, BaseCardObject.transform.rotation);
                newCardObj.name = cardname;
                newCardObj.tag = TagName;
                newCardObj.transform.parent = this.transform;
            }

            CardObjectSet[cardid] = newCardObj;

            // The object must carry a CardData component, which clones get from the template; the
            // record is then pushed into the object's resources.
            CardData tmpCardData = newCardObj.GetComponent(typeof(CardData)) as CardData;
            tmpCardData.BaseData = CardBaseDataSet[i];
            tmpCardData.UpdateResFromBaseData();
        }

    }

    [ContextMenu("Save All Cards Data")]
    public virtual void GUISaveAllCardData()
    {
        SaveCardObjectSetAll();

        // The Tools object must exist; the success message prints even when it has no
        // DataSerializer.
        GameObject toolsObj = GameObject.Find("Tools");

        DataSerializer tmpDS = toolsObj.GetComponent(typeof(DataSerializer)) as DataSerializer;

        if (tmpDS)
        {
            tmpDS.CardDataSave(CardBaseDataSet);
        }

        print("Save CardData OK");

    }

    [ContextMenu("Load All Cards From Xml")]
    public virtual void GUILoadCardData()
    {

        // Loading replaces the records and rebuilds every card object through LoadCardData.
        GameObject toolsObj = GameObject.Find("Tools");
        DataSerializer tmpDS = toolsObj.GetComponent(typeof(DataSerializer)) as DataSerializer;

        if (tmpDS)
        {
            LoadCardData(tmpDS.CardDataLoad());
        }
    }

    [ContextMenu("Load All Cards From Xml")]
    public virtual void Start()
    {
    }

    public virtual void Main()
    {
    }

}
