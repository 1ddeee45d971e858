/*
 * Finds up to six star GameObjects under a root, named "Star 01" to "Star 06", and shows the first
 * N of them to display a rating. Construct or reuse an instance through New, then call SetStarNum.
 */
using System;
using UnityEngine;

[Serializable]
public class ZALLARELStarUI
{
    public GameObject StarRootObject;

    public GameObject[] StarObject;

    public int AllStarNum;

    public int NowStarNum;

    public ZALLARELStarUI(ZALLARELBaseUIManager mgr, GameObject rootObject, string rootname)
    {
        this.AllStarNum = 6;
        // Both the array and the root are rebuilt each time this overload runs, and every slot is
        // looked up again.
        if (true || StarObject == null)
        {
            StarObject = new GameObject[AllStarNum];
        }
        if (true || !StarRootObject)
        {
            StarRootObject = mgr.FindUIObject(rootObject, rootname);
        }
        SetObject(true);
    }

    public ZALLARELStarUI(ZALLARELBaseUIManager mgr, GameObject rootObject, string rootname, bool force)
    {
        this.AllStarNum = 6;
        if (force || StarObject == null)
        {
            StarObject = new GameObject[AllStarNum];
        }
        if (force || !StarRootObject)
        {
            StarRootObject = mgr.FindUIObject(rootObject, rootname);
        }
        SetObject(force);
    }

    public ZALLARELStarUI()
    {
        this.AllStarNum = 6;
        if (StarObject == null || StarObject.Length < 1)
        {
            StarObject = new GameObject[AllStarNum];
        }
    }

    public static ZALLARELStarUI New(ZALLARELStarUI star, ZALLARELBaseUIManager mgr, GameObject rootObject, string rootname, bool force)
    {
        // Reuses the instance only when force is off, its array has a slot for every star, and its
        // root reference is set.
        if (!force && star != null && star.StarObject.Length >= star.AllStarNum && star.StarRootObject != null)
        {
            return star;
        }
        return new ZALLARELStarUI(mgr, rootObject, rootname, force);
    }

    public static ZALLARELStarUI[] NewArr(ZALLARELStarUI[] star, int num)
    {
        if (star != null && star.Length >= num)
        {
            return star;
        }
        return new ZALLARELStarUI[num];
    }

    /// <summary>
    /// Child names are "Star 0" plus the 1-based index, filling slots 0 to AllStarNum minus 1. A
    /// missing child leaves its slot unchanged, and with force off, slots that are already filled
    /// are skipped.
    /// </summary>
    public virtual void SetObject(bool force)
    {
        if (!StarRootObject)
        {
            return;
        }
        for (int i = 1; i <= AllStarNum; i++)
        {
            if (!force && (bool)StarObject[i - 1])
            {
                continue;
            }
            string objname = "Star 0" + i;
            Transform val = StarRootObject.transform.FindChild(objname);
            if ((bool)val)
            {
                StarObject[i - 1] = val.gameObject;
            }
        }
    }

    /// <summary>
    /// Stores starNum even without a root. Example: starNum 3 shows slots 0 to 2 and hides 3 to 5;
    /// 0 or a negative value hides all; 6 or more shows all. Empty slots are skipped.
    /// </summary>
    public virtual void SetStarNum(int starNum)
    {
        NowStarNum = starNum;
        if (!StarRootObject)
        {
            return;
        }
        for (int i = 0; i < AllStarNum; i++)
        {
            GameObject star = StarObject[i];
            bool tshow = i < starNum;
            if ((bool)star)
            {
                star.SetActive(tshow);
            }
        }
    }
}
