using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class EffectControl : MonoBehaviour {
	
	public float InnerLastTime;
	public int AddtiveStat;
	public AudioSource SoundEffect;
	public string SoundName = string.Empty;
	public int AudioIndex = -1;
	public float StartTime;
	public bool OnActive = false;
	public bool FlipVertical = false;
	public bool FlipHorizontal = false;
	public bool OnInfinite = false;
	public float Volume = 1f;
	public BattleCore _Battle;
	private Vector3 OrginLocalScale;
	private GameObject DestObj;
	//setup effect "LastTime" (sec) please

	public IEnumerator StartEffect(float lastTime, BattleCore battleBase, EffectManager effectManager, bool srcDown
			, GameObject destObj){
			
		OnActive = true;
		this._Battle = battleBase;
		this.DestObj = destObj;
		OrginLocalScale = this.gameObject.transform.localScale;
		Volume = effectManager.Sound.EffectVolume;
		
		//if not use audio manager get AudioSource
		if(!effectManager.UseAudioManager){
			if(!SoundEffect) InitSound();
			if(SoundEffect){
				SoundEffect.volume = Volume;
				SoundEffect.Stop();
				SoundEffect.Play();
			}
		}
	
		//use audio manager, cast audio	
		if(effectManager.UseAudioManager && effectManager.Sound != null && SoundName != string.Empty){
			StartCoroutine(effectManager.Sound.CastEffectAudio(SoundName, lastTime));
		}

		List<GameObject> AddtiveObjArr = new List<GameObject>();
		GameObject newAddtiveObj = null;
		
		//copy Stat("none") child's OTsprite, change Stat("AddtiveObj") child's OTsprite Additive to true if instantiate
		Transform infoTrans = this.gameObject.transform;
		OTAnimatingSprite anim = null;
		// "&&" binds tighter than "||", so this is (stat 0 and UseMoreAddtiveStat) or stat 1.
		if(AddtiveStat == 0 && effectManager.UseMoreAddtiveStat || AddtiveStat == 1){
			// Copies are collected first and parented later so that the children loop never sees
			// the copies it makes.
			foreach(Transform child in infoTrans){
				anim = child.gameObject.GetComponent(typeof(OTAnimatingSprite)) as OTAnimatingSprite;
				
				if(anim && !anim.additive){
					newAddtiveObj = Instantiate(anim.gameObject) as GameObject;
					newAddtiveObj.transform.position = child.position;
					
					AddtiveObjArr.Add(newAddtiveObj);
				}
			}
			
			int AddIlen = AddtiveObjArr.Count;
			int Aj = 0;
			for(Aj = 0; Aj < AddIlen; Aj++){
				newAddtiveObj = AddtiveObjArr[Aj];
				anim = newAddtiveObj.GetComponent(typeof(OTAnimatingSprite)) as OTAnimatingSprite;
				
				anim.additive = true;
				newAddtiveObj.transform.parent = infoTrans;
			}
		}
		
		//the child has to run my effectState	
		foreach(Transform child in infoTrans){
			anim = child.gameObject.GetComponent(typeof(OTAnimatingSprite)) as OTAnimatingSprite;
			if(anim == null) continue;
			
			//changeDirection by srcDown
			if(!srcDown){
				anim.flipVertical = FlipVertical;
				anim.flipHorizontal = FlipHorizontal;
			}
			
			//檢查sprite的material來源	
			effectManager.CheckSprite(anim);	
			child.gameObject.SetActive(true);
			//force reset other child parameter
			anim.InitCallBacks(this);
			anim.Play();
			
			//&& 開場使用infinite 會導致無限開場
			if(lastTime < 0){
				OnInfinite = true;
			}
		}
		
		//無限特效, 金錢特效, 遊戲開場特效也是無限時效的 , 反正不要動到startGame就好 (同時播放)
		if(_Battle && OnInfinite){
			// A counter that has gone below zero is reset so that this effect counts as exactly
			// one pending effect.
			if(_Battle.WaitEffectNum < 0) _Battle.WaitEffectNum = 0;
			_Battle.WaitEffectNum ++;
		}
		
		//used InnerLastTime to destroy ,when 0 using child effect
		if(InnerLastTime > 0 && !OnInfinite){
			StartTime = Time.time; 
			yield return new WaitForSeconds(InnerLastTime);
			if(this) {
				StartCoroutine(EndEffect());
				//短時效的無限時效特效必須強制關掉(短時的"受傷閃爍"比較特別)
				GameObject.Destroy(this.gameObject);	
			}				
		}
	}
	
	
	//ends effect: there would have an effect end animation when sprite end !!!
	public IEnumerator EndEffect(){
		
		// Undoes the WaitEffectNum increment from StartEffect; it must run only once per infinite
		// effect or the count goes wrong.
		if(this && _Battle && OnInfinite) _Battle.WaitEffectNum --;
		
		//reset State
		if(this) OnActive = false;
		
		//end all child sprite 
		if(this){
			Transform infoTrans = this.gameObject.transform;
			foreach(Transform child in infoTrans){
				OTAnimatingSprite anim = child.gameObject.GetComponent(typeof(OTAnimatingSprite)) as OTAnimatingSprite;
				
				//stop animator
				if(anim){
					anim.Stop();
					// Only the sprite component is destroyed, not the child object; children
					// without a sprite are turned off one frame later.
					GameObject.Destroy(anim);
				}else{
					StartCoroutine(ForbidObject(child.gameObject));
				}
			}
		}
		
		//effectSound remove
		if(this && SoundEffect){
			// Waits for the clip's current play position in seconds, not the time left in the
			// clip.
			yield return new WaitForSeconds(SoundEffect.time);
			SoundEffect.Stop();
		}
	}
	
	//Used child to update self
	public IEnumerator ForbidObject(GameObject obj){
		yield return null;
		if(obj != null) obj.SetActive(false);
	}
	
	//check infine effect over by them self
	public void CheckAutoEnd(){
		if(OnInfinite && this){
			bool CheckOn = false;
			
			Transform infoTrans = this.gameObject.transform;
			foreach(Transform child in infoTrans){
				OTAnimatingSprite anim = child.gameObject.GetComponent(typeof(OTAnimatingSprite)) as OTAnimatingSprite;
				
				//not loop and not self destroy , it can be unlimited sec
				//base on OTSprite to effect destroy when prefab
				if(anim && anim.gameObject.activeInHierarchy && !anim.looping && anim.destroyWhenFinished){
					CheckOn = true;
				}
			}
			
			//detect and destroy
			if(!CheckOn && this){
				StartCoroutine(EndEffect());
				GameObject.Destroy(this.gameObject);
			}
		}
	}
	
	//bind sound
	public void InitSound(){
		AudioSource newSource = null;
		
		//get data from AudioData
		if(AudioIndex >= 0 ){
			GameObject audioObj = GameObject.Find("Audio");
			if(audioObj != null) {
				AudioDataInfo audioInfo = audioObj.GetComponent<AudioDataInfo>();
				// The index must be inside the array; otherwise the lookup by SoundName below is
				// tried instead.
				if(audioInfo.SoundEffectArr != null && audioInfo.SoundEffectArr.Length > AudioIndex){
					newSource = audioInfo.SoundEffectArr[AudioIndex];
				}
			}
		}
		
		//res prefab exist
		if(SoundName != string.Empty && newSource == null){
			GameObject soundObj = GameObject.Find(SoundName); 
			if(soundObj != null) newSource = soundObj.GetComponent<AudioSource>();
		}
		
		//assign new object
		if(newSource != null){
			SoundEffect = newSource;	
		}
	}
	
	//setting update tick
	public IEnumerator TimeUpdate(float tick){
		// Runs for as long as the object lives; updates happen every tick seconds instead of every
		// frame.
		while(true){
			yield return new WaitForSeconds(tick);		
			DoUpdate();
		}
	}

	//all effect position is dependent
	public void CheckScale(){
		
		if(_Battle == null) return;
		
		//band to same warrior but left or right
		if(DestObj != null){
			//sync x	
			float targetX = DestObj.transform.position.x;
			Vector3 addPosX = this.gameObject.transform.position;
			addPosX.x = targetX;
			this.gameObject.transform.position = addPosX;
			
			//sync y
			float targetY = DestObj.transform.position.y;
			Vector3 addPosY = this.gameObject.transform.position;
			addPosY.y = targetY;
			this.gameObject.transform.position = addPosY;
		}
		
		//scale is base on y position
		Vector3 nowPos = this.gameObject.transform.localPosition;
		// Scale is worked out again from the original scale each time, so repeated calls do not
		// build on one another.
		this.gameObject.transform.transform.localScale = _Battle.CountScale(nowPos, OrginLocalScale);
	}
	
	//sync
	public void Start(){
		InitSound();
		// Updates run every 0.2 seconds, so following the target and ending the effect can lag by
		// up to one tick.
		StartCoroutine(TimeUpdate(0.2f));
	}
	
	//Effect Relative
	public void DoUpdate () {
		
		//on effect
		if(OnActive){
			
			CheckScale();
			
			//base no "Flash" for check
			CheckAutoEnd();
		}
		
	}
}
