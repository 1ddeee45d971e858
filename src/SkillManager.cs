/*
 * Keeps skill records in SkillBaseDataSet and the matching scene objects in SkillObjectSet, both
 * indexed by skill ID. LoadSkillData stores records and rebuilds objects, reusing a scene object
 * with the record's name or cloning BaseSkillObject under this manager. Saving collects every
 * object tagged TagName, pulls its SkillData record back, and replaces both arrays. The
 * context-menu commands route these through the DataSerializer on the "Tools" object.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[Serializable]
public class SkillManager : MonoBehaviour
{
    public BaseSkillDataClass[] SkillBaseDataSet;
    public GameObject[] SkillObjectSet;
    public GameObject BaseSkillObject;
    public string BaseSkillObjectName = "SkillData";
    public string TagName = "SkillData";
    public string ComponentName = "SkillData";
    public bool OnlyUseResName;
    public bool ResRefresh = true;

    public bool UseAsset = true;
    public string SkillNameAssetName = "s_1";


    private UnityScript.Lang.Array _SkillDataNameMap;



    /// <summary>
    /// Returns null for an ID outside the set or for an empty slot; otherwise the SkillData on that
    /// slot's object.
    /// </summary>
    public virtual SkillData GetSkillData(int skillID)
    {
        int datalen = SkillObjectSet.Length;

        if (skillID < 0 || skillID >= datalen)
        {
            return null;
        }

        GameObject skillObj = SkillObjectSet[skillID];

        SkillData skillData = skillObj != null ? skillObj.GetComponent(typeof(SkillData)) as SkillData : null;

        return skillData;


    }

    public virtual void LoadSkillData(BaseSkillDataClass[] skillList)
    {
        SkillBaseDataSet = skillList;

        RefreshSkillObjectSet();

    }

    public virtual void SaveSkillObjectSetAll()
    {
        // Tags every known skill object so the tag search below includes it, along with any other
        // tagged objects.
        foreach (GameObject obj in SkillObjectSet)
        {
            if (obj != null) obj.tag = TagName;
        }

        SaveSkillObjectSetFromTag();
    }

    public virtual void SaveSkillObjectSetFromTag()
    {
        BaseSkillDataClass[] retSet = null;
        GameObject[] objSet = null;

        if (BaseSkillObject == null)
        {
            BaseSkillObject = GameObject.Find(BaseSkillObjectName);
        }

        GameObject[] foundarr = GameObject.FindGameObjectsWithTag(TagName);

        int len = foundarr.Length;

        // The template is left out of the count: 6 tagged objects including it give len 5, so
        // valid IDs are 0 to 4.
        if (BaseSkillObject.tag == TagName)
        {//tribute one
            len--;
        }

        retSet = new BaseSkillDataClass[len];
        objSet = new GameObject[len];

        foreach (GameObject objTmp in foundarr)
        {
            if (BaseSkillObject == objTmp)
            {
                continue;
            }

            SkillData skillData = objTmp.GetComponent(typeof(SkillData)) as SkillData;

            // Tagged objects lacking a SkillData or its record are logged by name and skipped,
            // leaving their ID slot null.
            if (skillData == null || skillData.BaseData == null)
            {
                print("save skill error : skill null or basedata null  objname : " + objTmp.name);
                continue;
            }

            string objname = objTmp.name;
            string skillname = skillData.BaseData.Name;
            int skillid = skillData.BaseData.ID;

            // The object's name overrides the stored skill name.
            if (skillname != objname)
            {
                skillData.BaseData.Name = objname;
                skillname = objname;
            }

            // Out-of-range IDs are logged and dropped; if an ID repeats, whichever object the
            // search returned later keeps the slot.
            if (skillid < 0 || skillid >= len)
            {
                print("skillID error on saveset: " + skillname + " ID : " + skillid);
                continue;
            }

            // The record is refreshed from the object's resources before being stored in the new
            // set.
            skillData.UpdateBaseDataFromRes();
            skillData.InitSkillRes(ResRefresh, OnlyUseResName);
            retSet[skillid] = skillData.BaseData;
            objSet[skillid] = objTmp;

        }

        global::System.Array.Clear(SkillBaseDataSet, 0, 0);
        SkillBaseDataSet = retSet;
        global::System.Array.Clear(SkillObjectSet, 0, 0);
        SkillObjectSet = objSet;
    }

    public virtual void RefreshSkillObjectSet()
    {
        // The object array is resized to the record count, so IDs must stay below the number of
        // records.
        int len = SkillBaseDataSet.Length;
        global::System.Array.Clear(SkillObjectSet, 0, 0);
        SkillObjectSet = new GameObject[len];

        if (BaseSkillObject == null)
        {
            BaseSkillObject = GameObject.Find(BaseSkillObjectName);
        }

        for (int i = 0; i < len; i++)
        {
            if (SkillBaseDataSet[i] == null)
            {
                continue;
            }

            string skillname = SkillBaseDataSet[i].Name;
            int skillid = SkillBaseDataSet[i].ID;

            if (skillid < 0 || skillid >= len)
            {
                print("skillID error on freshset: " + i + " Name : " + skillname + " ID : " + skillid);
                continue;
            }

            // Any scene object with that name is reused; only when none exists is the template
            // cloned, named, tagged and parented here.
            GameObject newSkillObj = GameObject.Find(skillname);
            if (newSkillObj == null)
            {
                newSkillObj = (GameObject)Instantiate(BaseSkillObject, BaseSkillObject.transform.position, BaseSkillObject.transform.rotation);
                newSkillObj.name = skillname;
                newSkillObj.tag = TagName;
                newSkillObj.transform.parent = this.transform;
            }

            SkillObjectSet[skillid] = newSkillObj;

            // The reused or cloned object must carry SkillData; it receives the record by
            // reference and updates its resources from it.
            SkillData tmpSkillData = newSkillObj.GetComponent(typeof(SkillData)) as SkillData;
            tmpSkillData.BaseData = SkillBaseDataSet[i];
            tmpSkillData.UpdateResFromBaseData();
        }

    }

    [ContextMenu("Save All Skills Data")]
    public virtual void GUISaveAllSkillData()
    {
        SaveSkillObjectSetAll();

        // Tools must exist in the scene; without a DataSerializer the save is skipped, but the
        // success message still prints.
        GameObject toolsObj = GameObject.Find("Tools");

        DataSerializer tmpDS = toolsObj.GetComponent(typeof(DataSerializer)) as DataSerializer;

        if (tmpDS)
        {
            tmpDS.SkillDataSave(SkillBaseDataSet);
        }

        print("Save SkillData OK");
    }

    [ContextMenu("Load All Skills From Xml")]
    public virtual void GUILoadSkillData()
    {

        // Loads records through the serializer and rebuilds every skill object via LoadSkillData.
        GameObject toolsObj = GameObject.Find("Tools");
        DataSerializer tmpDS = toolsObj.GetComponent(typeof(DataSerializer)) as DataSerializer;

        if (tmpDS)
        {
            LoadSkillData(tmpDS.SkillDataLoad());
        }
    }

    public virtual void Start()
    {
    }


    public virtual void Main()
    {
    }
}
