/*
 * Shows indexed visual effects for a fixed time. Each EffectSet holds a sprite animation, an
 * optional extra object, a duration, a sound id and a cast counter. ShowEffect plays the sound,
 * shows the effect, waits for the duration and then hides the effect, unless a newer call to the
 * same entry has taken over. Start finds the UI manager, hides every effect and activates
 * UIObject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EffectSet {
	public UISpriteAnimation		Effect;
	public GameObject			EffectObject;
	public float				ShowTime = 0.5f; //Show time...
	[System.NonSerialized]
	public int					CastID = 0;
	public int					SoundID = -1;
}


[System.Serializable]
public class ZALLARELEffectUI : MonoBehaviour {

	public ZALLARELBaseUIManager	UIManager; //Main UI Manager
	public 		GameObject		UIObject;

	public EffectSet[]			EffectList;
	
	//-------------------------  FUNCTION  ---------------------
	//#####################################
	// Logic Functing
	//#####################################
	private void SetObject() {
		// Falls back to looking up the manager on the scene object named "Data Logic Root";
		// ShowEffect needs it for sound.
		if (UIManager == null) UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		HideAllEffect();
		UIObject.SetActive(true);
	}
	
	public virtual void HideAllEffect() {
		int i, imax = EffectList.Length;
		for (i = 0; i < imax; i ++) if (EffectList[i] != null) {
			if (EffectList[i].Effect) EffectList[i].Effect.gameObject.SetActive(false);
			if (EffectList[i].EffectObject) EffectList[i].EffectObject.SetActive(false);
			// Setting the counter back to zero is safe because pending coroutines compare only
			// against the counter's later value.
			EffectList[i].CastID = 0;
		}
	}
	
	public virtual void HideEffect(int id) {
		// Indexes outside EffectList are ignored. The cast counter is left alone, so a pending
		// ShowEffect still hides the entry when its time ends.
		if (id < 0 || id >= EffectList.Length) return;
		if (EffectList[id] != null) {
			if (EffectList[id].Effect) EffectList[id].Effect.gameObject.SetActive(false);
			if (EffectList[id].EffectObject) EffectList[id].EffectObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// This is an iterator, so it must be run with StartCoroutine; calling it directly does
	/// nothing.
	/// </summary>
	public virtual IEnumerator ShowEffect(int id) {
		if (id < 0 || id >= EffectList.Length) yield break;
		if (EffectList[id] != null) {
			EffectList[id].CastID ++;
			int nowid = EffectList[id].CastID;
			UISpriteAnimation spt = EffectList[id].Effect;
			float t = EffectList[id].ShowTime;
			int sid = EffectList[id].SoundID;
			UIManager.Sound.CastEffectSound(sid);
			if (spt != null) {
				spt.gameObject.SetActive(true);
				spt.ResetToBeginning();
			}
			if (EffectList[id].EffectObject) EffectList[id].EffectObject.SetActive(true);
			yield return new WaitForSeconds(t);
			// Example: a call at 0s sets CastID to 1 and a second call at 0.3s sets it to 2. When
			// the first call wakes at 0.5s it sees 1 < 2 and stops, so the effect stays visible
			// until 0.8s.
			if (nowid < EffectList[id].CastID) yield break;
			if (spt != null) spt.gameObject.SetActive(false);
			if (EffectList[id].EffectObject) EffectList[id].EffectObject.SetActive(false);
		}
	}
	//#####################################
	// Main Unity Calling Function
	//#####################################
	void Start() {
		SetObject();
	}
	
	// ----------------- MAIN FUNCTION ----------------------
	void Main() {
		
	}
}
