/*
 * Moves a bullet in a straight line over a set time. ShootToDest shifts both endpoints by the same
 * offset, records a start time, aims the object at the target and clears OnActive once the wait
 * ends. While OnActive is set, Update recomputes the position each frame from elapsed time.
 * CheckScale rescales the bullet from its local position through BattleCore, using the scale it
 * had when the shot began. InitBulletEffect registers each child sprite with the EffectManager and
 * starts its animation.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BulletControl : MonoBehaviour {
	
	public Vector3 SrcPosition;
	public Vector3 DestPosition ;
	public Vector3 BulletAddPosition;
	public bool OnActive;//動作中
	public float StartTime;//開始時間
	public float LastTime ;//運行時間
	public float EndTime ;//結束時間
	public Vector3 Vol;//2點位置的相對值	
	private BattleCore _Battle;
	private Vector3 OrginLocalScale;
	
	//init child sprite to EffectManager
	public void InitBulletEffect(EffectManager effectManager){
		foreach(Transform child in this.gameObject.transform){
			OTAnimatingSprite anim = child.gameObject.GetComponent(typeof(OTAnimatingSprite)) as OTAnimatingSprite;
			effectManager.CheckSprite(anim);
			child.gameObject.SetActive(true);
			//force reset other child parameter
			anim.InitCallBacks(this);
			anim.Play();
		}
	}
	
	//設定屬性, 計算開始移動
	public IEnumerator ShootToDest(Vector3 srcPos, Vector3 destPos, float lastTime, Vector3 addPos, bool prefab, BattleCore battle){
		this._Battle = battle;
		OrginLocalScale = this.gameObject.transform.localScale;
		
		SrcPosition = srcPos;
		DestPosition = destPos;
		BulletAddPosition = addPos;
		
		SrcPosition += BulletAddPosition;
		DestPosition += BulletAddPosition;
		
		StartTime = Time.time;
		LastTime = lastTime;
		// The duration is raised to at least 0.001 s so that the division by LastTime in Update
		// never divides by zero; a lastTime of 0 becomes 0.001.
		if(LastTime <= 0.001f) LastTime = 0.001f;
		EndTime = StartTime + LastTime;
		
		OnActive = true;
		transform.position = SrcPosition;
		Vol = DestPosition - SrcPosition;
		//紀錄角度, 瞄準dest position
		Vector3 targetDir = destPos - srcPos;
		// Atan2(x, y) measures the angle from the +Y axis, so a target offset of (1, 1) gives 45
		// degrees; prefab bullets rotate the opposite way.
		float angle = Mathf.Atan2(targetDir.x, targetDir.y) * 180 / Mathf.PI;
		if(prefab) angle = -angle;
		this.gameObject.transform.Rotate(0, 0, angle);
		
		// The coroutine waits the caller's unclamped lastTime; the if(this) checks skip the reset
		// if the object was destroyed during the wait.
		yield return new WaitForSeconds(lastTime);
		if(this) this.enabled = false;
		if(this) OnActive = false;
	}
	
	public void CheckScale(){
		// _Battle and OrginLocalScale are only set by ShootToDest, so scaling does nothing before
		// a shot starts.
		if(!OnActive || this._Battle == null) return;
		//check position scale
		this.gameObject.transform.transform.localScale = this._Battle.CountScale(this.gameObject.transform.localPosition, OrginLocalScale);
	}

	// Use this for initialization
	public void Start () {
	
	}
	
	
	// Update is called once per frame
	public void Update () {
		//跑線中
		if(OnActive){	
			float nowTime = Time.time;
			float nowLasting = nowTime - StartTime;
			// movePercent is not clamped: with StartTime 2 and LastTime 0.5, time 2.25 gives 0.5,
			// halfway along.
			float movePercent = nowLasting / LastTime;
			transform.position = SrcPosition + Vol * movePercent;
			
			CheckScale();
		}
	}

}
