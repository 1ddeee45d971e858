/*
 * On start, loads one effect prefab from Resources, prints when it is missing, then releases it
 * and forces asset unloading and garbage collection.
 */
using UnityEngine;

[System.Serializable]
	public class test : MonoBehaviour {
	
	public virtual void Start () {
		    load();
}
	
	public virtual void Update () {
	}
	
	public virtual  void load () {
		GameObject g = (GameObject) Resources.Load("Animation Effects/Effects/Wcommon attack_Skill_37_0");
		if (g==null) print("lala");
		// The reference is cleared first so the loaded prefab is no longer held when unused assets
		// are unloaded.
		g = null;
		Resources.UnloadUnusedAssets();
        System.GC.Collect();
	}

	public virtual void Main () {
	}

}
