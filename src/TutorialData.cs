/*
 * Serializable records for tutorial steps. TitleData holds a prompt with option strings, FlagData
 * pairs an ID and check flag with a FlagSet, and FlagSet keeps parallel per-slot arrays of bound
 * UI IDs, states, positions and texts. After the arrays are filled, SetData must run to rebuild
 * the lookup that GetUIPosID reads; -1 marks unset values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
[System.Serializable]
public class TitleData
{
    public int ID;
    public string Info = string.Empty;
    public int Type;
    public int MaxOptionsNum = 4;
    
    public string[] Options;
    public TitleData()
    {
        ID = -1;
        Type = -1;
        // MaxOptionsNum's initializer runs before this body, so a new TitleData has 4 empty
        // options.
        Options = new string[MaxOptionsNum];
        for (int i=0; i< MaxOptionsNum; i++)
            Options[i] = string.Empty;
    }
}
[System.Serializable]
public class FlagData
{
    public int ID;
    public bool Check;
    public FlagSet Setting;
    public FlagData()
    {
        ID = -1;
        Setting = new FlagSet();
    }
}

[System.Serializable]
public class FlagSet
{
    public int ID;
    public int Type;
    public int Subtype;
    public string Name = string.Empty;
    public int CMD;
    public int TargetUI;
    public bool OnClick;
    Dictionary<Vector2, int> UIIDMap = new Dictionary<Vector2, int>();

    public int StartID;
    public int StartLevel;
    public int EndLevel;

    public int MaxBindUINum = 20;
    public int[] UIBindIDArr;
    public int[] UIBindStatArr;

    public Vector2[] PosArr;

    public bool[] UseHeadArr;
    public Vector2[] HeadPosArr;

    public string[] InfoArr;
    public Vector2[] InfoPosArr;
    public FlagSet()
    {
        ID = -1;
        Type = -1;
        Subtype = -1;
        CMD = 0;
        TargetUI = -1;
        
        StartID = -1;
        StartLevel = -1;
        EndLevel = -1;

        // Each array is sized from MaxBindUINum here. SetData loops to that count, so raising the
        // count later would index past the arrays.
        UIBindIDArr = new int[MaxBindUINum];
        UIBindStatArr = new int[MaxBindUINum];

        PosArr = new Vector2[MaxBindUINum];

        UseHeadArr = new bool[MaxBindUINum];
        HeadPosArr = new Vector2[MaxBindUINum];

        InfoArr = new string[MaxBindUINum];
        InfoPosArr = new Vector2[MaxBindUINum];

        for (int i=0; i< MaxBindUINum; i++)
        {
            UIBindIDArr[i] = -1;
            UIBindStatArr[i] = -1;
            PosArr[i] = new Vector2(0, 0);
            UseHeadArr[i] = false;
            HeadPosArr[i] = new Vector2(0, 0);
            InfoArr[i] = string.Empty;
            InfoPosArr[i] = new Vector2(0,0);
        }
    }

    /// <summary>
    /// Maps each (UI ID, state) pair to its slot index and skips slots whose ID is below 0.
    /// Dictionary.Add throws if two slots share a pair.
    /// </summary>
    public virtual void SetData()
    {
        if (UIIDMap == null)
            UIIDMap = new Dictionary<Vector2, int>();
        UIIDMap.Clear();
        for (int i = 0;i< MaxBindUINum; i++)
        {
            if (UIBindIDArr[i] >= 0)
            {
                Vector2 ids = new Vector2(UIBindIDArr[i],UIBindStatArr[i]);
                UIIDMap.Add(ids, i);
            }
        }
    }
    /// <summary>
    /// Tries the exact pair first, then, for a state of 0 or more, the same ID with state -1 as a
    /// catch-all. If slot 3 holds (5, -1), GetUIPosID(5, 2) returns 3.
    /// </summary>
    public virtual int GetUIPosID(int uiid , int stat)
    {
        Vector2 ids = new Vector2(uiid,stat);
        if (UIIDMap.ContainsKey(ids))
            return (int)UIIDMap[ids];
        if (stat >= 0)
        {
            ids.y = -1;
            if (UIIDMap.ContainsKey(ids))
                return (int)UIIDMap[ids];
        }

        return -1;
    }
    
}
