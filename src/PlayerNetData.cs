/*
 * Static helpers look up level tables on a shared PlayerDataInfo that is found and initialised on
 * first use.
 */
using UnityEngine;

[System.Serializable]
public class PlayerNetData : MonoBehaviour {

	[System.NonSerialized]
	public static GameObject InfoObject;
	[System.NonSerialized]
	public static PlayerDataInfo PlayerInfoManager;

	public static void InitManager(){
		if(InfoObject == null)
			InfoObject = GameObject.Find("Info");
		
		if(PlayerInfoManager == null){
			PlayerInfoManager = InfoObject.GetComponent<PlayerDataInfo>();
			PlayerInfoManager.StartInfo();
		}
	}

	public static int GetPlayerLVMaxExp(int lv){
		InitManager();
		// The required experience for level lv is read from index lv+1, while the action table
		// below is read at index lv.
		return PlayerInfoManager.LevelUpExpArr[lv+1];
	}

	public static int GetPlayerLVMaxAction(int lv){
		InitManager();
		return PlayerInfoManager.LevelUpActionArr[lv];
	}

}
