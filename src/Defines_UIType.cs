using System;
using UnityEngine;

//////////////////////////////////////////////////
// Types the UI screens name that no other file declares. The enums are only used through an
// (int) cast; the classes of int constants are passed straight to int parameters.
//////////////////////////////////////////////////

/// <summary>
/// ItemDrop.DropType of an item's drop source (ZALLARELObtainUI). The item table
/// (ShopDataInfoInner.ShopItems.cs) uses 0 for a main story stage and 4 for the arena.
/// </summary>
[System.Serializable]
public enum ItemDropType
{
    _Stage = 0,                   //主线副本
    _MazeSkillTree_Instance = 1,  //迷宫
    _MazeItemTree_Instance = 2,   //技能树
    _Shop = 3,                    //商店
    _Arena = 4,                   //竞技场
    _Mart = 5,                    //商场
    _Combine = 6,                 //道具合成
    _MazeAddition_Instance = 7,   //时空修练
    _MazeSkillTime_Instance = 8,  //时空营地
    _Gamble = 9,                  //抽奖
    _Portal = 10,                 //传送门
    _Item = 11,                   //道具
}

/// <summary>
/// Which special dungeon a drop source opens (ZALLARELObtainUI). A tower kind is the index of its
/// TDStoryInfo.TDStoryContentArr entry, the same number the screen checks first with
/// CheckAction("Story", n) (RightDataInfoInner: 0, 1, 2, 9, 10 are the towers). The two list
/// kinds are the list types NL2DTDMainUI passes to the list screens: 0 money, 1 experience.
/// </summary>
[System.Serializable]
public enum DungeonSubType
{
    _MazeSkillTree_Instance = 10,
    _MazeItemTree_Instance = 9,
    _Shop = 2,
    _Mart = 1,
    _Combine = 0,
    _MazeAddition_Instance = 1,   //TDExpListUI
    _MazeSkillTime_Instance = 0,  //TDMoneyListUI
}

/// <summary>
/// ZALLARELWorldMapUI.GetStat values. The spell handlers set 6, 7 and 10 + id directly, so the
/// toggle states start above them.
/// </summary>
[System.Serializable]
public enum UIStat
{
    World = 0,
    WorldInfo = 1,
    WorldShowTitle = 2,
    WorldShowGold = 3,
    WorldShowBuff = 4,
    WorldShowSigil = 5,
    WorldStatShowStart = 20,
}

/// <summary>
/// Scene numbers for ZALLARELBaseUIManager.SetScene(int); 0 is the main menu, as the other
/// callers pass it after a battle.
/// </summary>
public class BattleMapEnum
{
    public const int BATTLEMAP_MAINMENU = 0;
}

/// <summary>
/// States for ZALLARELWaitingUI.ShowStat(int): 0 closes the window, 1 shows "waiting".
/// </summary>
public class MidPackStatus
{
    public const int NORMAL = 0;
    public const int FIGHTREPORT = 1;
}
