/*
 * Loads, caches and spawns battle visual effects, and keeps a count on the battle object of
 * effects the battle must wait for. GetEffectPrefab looks for a prefab by name in the scene, then
 * in the cache, then in Resources or through the resource manager, and caches what it finds
 * through AddMemoryDict. AddTypeEffect waits for its delay and then starts CreateEffect, which
 * places and scales the object and hands it to its EffectControl. CreateNumberEffect does the same
 * for floating numbers. CheckBattleCore runs first in each coroutine, and ClearAllEffects ends the
 * tagged effects, destroys them and empties the cache.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EffectManager : MonoBehaviour{

	public bool UseAudioManager;
	public bool UseMoreAddtiveStat = true;
	
	public bool OnActive = true;
	public BattleCore _BattleCore;
	public AudioManager Sound;

	/// <summary>
	/// When false, prefabs always come from Resources; when true, the resource manager's "effect"
	/// check decides.
	/// </summary>
	public bool UseAsset = true;
	public string EffectAssetName = "e_1";
	public string BulletAssetName = "e_2";

	/// <summary>
	/// Values are stored as object and cast back to GameObject when read.
	/// </summary>
	public Dictionary<string,object> MemoryPrefabDictionary = new Dictionary<string,object>();

	/// <summary>
	/// A live scene object with the same name is returned before the cache is checked. An unknown
	/// type leaves the result null.
	/// </summary>
	public GameObject GetEffectPrefab( string name , string type ){
		var obj = GameObject.Find(name);
		if( obj != null ) return obj;

		object PrefabRst =null;
		
		if( MemoryPrefabDictionary.ContainsKey(name) ){
			return MemoryPrefabDictionary[name] as GameObject;
		} else {
			if( type=="Bullet" ){
				if( !UseAsset || !ResManager.GetRes().CheckUseAsset("effect") )
					PrefabRst = Resources.Load("Animation Effects/Bullets/"+name,typeof(GameObject)) as GameObject;
				else PrefabRst = ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_EFFECT , name ) as GameObject;
			}else if( type=="Effect" ){
				if( !UseAsset || !ResManager.GetRes().CheckUseAsset("effect") )
					PrefabRst = Resources.Load("Animation Effects/Effects/"+name,typeof(GameObject)) as GameObject;
				else PrefabRst = ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_EFFECT , name ) as GameObject;
			}
	
			// Null results are not cached, so a missing prefab is searched for again on every
			// call.
			AddMemoryDict( name ,PrefabRst );
			
			return PrefabRst as GameObject;
		} 
	}
	
	/// <summary>
	/// The first object stored for a name is kept and later ones are ignored.
	/// </summary>
	public void AddMemoryDict( string name , object obj ){
		if(MemoryPrefabDictionary.ContainsKey(name)) return;
		if( obj != null ) MemoryPrefabDictionary.Add(name , obj );
	}

	#region hub delete begin : 이상한 레지스트리.. ------------
	
	/// <summary>
	/// Swaps the sprite's container and animation for registered ones with the same name. When no
	/// match exists, it caches the original and instantiates a copy. Reset and StartUp then rebuild
	/// the sprite with the new references.
	/// </summary>
	public void CheckSprite( OTAnimatingSprite spt ){
		OTContainer containerBk = spt.spriteContainer;
		OTAnimation animationBk = spt.animation;

		if( !OT.ContainerByName(containerBk.name) ){
			object vv=containerBk.gameObject;
			AddMemoryDict( (vv as GameObject).name , vv );
			containerBk = (Instantiate(vv as GameObject ) as GameObject).GetComponent<OTContainer>();
		}else{
			containerBk = OT.ContainerByName(containerBk.name);
		}

		// 애니메이션

		if( !OT.AnimationByName(animationBk.name) ){
			object vv=animationBk.gameObject;
			AddMemoryDict( (vv as GameObject).name , vv );
			animationBk = (Instantiate(animationBk.gameObject ) as GameObject).GetComponent<OTAnimation>();
		}else{
			animationBk = OT.AnimationByName(animationBk.name);
		}
			
		spt.spriteContainer = containerBk;
		spt.animation = animationBk;

		Material mat = spt.material;

		spt.Reset();
		spt.StartUp();

	}
	#endregion

	/// <summary>
	/// Only fields that are still null are looked up, so the scene is searched once per reference.
	/// </summary>
	public void CheckBattleCore () {
		if( _BattleCore == null ){
			GameObject battleObj = GameObject.Find("battle");
			if( battleObj != null )
				_BattleCore = battleObj.GetComponent(typeof(BattleCore)) as BattleCore;
		}
		if( Sound == null )
			Sound = GameObject.Find("base").GetComponent<AudioManager>();
	}

	public void ClearAllEffects(){
		// Only tagged objects are reached, which is why both Create methods set the "EffectObj"
		// tag.
		GameObject[] effects = GameObject.FindGameObjectsWithTag("EffectObj");
		foreach( GameObject aeffect in effects ){
			EffectControl ec = aeffect.GetComponent(typeof(EffectControl)) as EffectControl;

			if( ec ) StartCoroutine( ec.EndEffect() );
			Destroy(aeffect);
		}

		// Clearing the cache drops its references so UnloadUnusedAssets can free those prefabs.
		MemoryPrefabDictionary.Clear();
		
		// unload
		OT.Destroy();
		Resources.UnloadUnusedAssets();
	}

	public System.Collections.IEnumerator CreateNumberEffect(int num,int miss,Vector3 position,float delayTime,float lastTime,int timeInfinite){

		CheckBattleCore();
		
		// A negative timeInfinite marks an effect the battle waits on. The counter is clamped to
		// zero before the increment.
		if( this && _BattleCore && timeInfinite < 0 ){
			if( _BattleCore.WaitEffectNum < 0 ) _BattleCore.WaitEffectNum = 0;
			_BattleCore.WaitEffectNum ++;
		}
		
		GameObject numBaseObj = GameObject.Find("NumberEffectBase");
		
		GameObject numObj = (GameObject)Instantiate(numBaseObj,position  ,numBaseObj.transform.rotation);
		numObj.tag="EffectObj";

		numObj.transform.position += _BattleCore.EffectNumAddPosition;
		
		EffectNumber numControl = numObj.GetComponent(typeof(EffectNumber)) as EffectNumber;
		
		StartCoroutine(numControl.AddNumber(num,miss,delayTime));

		numObj.transform.localScale = _BattleCore.CountScale( numObj.transform.localPosition  ,  numObj.transform.localScale );

		// For example, a delay of 0.5 and a lastTime of 1.0 destroy the number after 1.51 seconds.
		yield return new WaitForSeconds(delayTime+lastTime+0.01f);
		
		if(numObj) Destroy(numObj);
		
		if( this && _BattleCore && timeInfinite < 0 ) _BattleCore.WaitEffectNum --;
	
	}

	public System.Collections.IEnumerator CreateEffect(string effectName  ,Vector3 position,Vector3 scale,float lastTime ,bool srcDown,GameObject destObj){
		CheckBattleCore();

		GameObject effectProtype = GetEffectPrefab(effectName , "Effect" );


		if(effectProtype == null){
			print("effect not fond "+effectName);
			yield break;
		}

		GameObject effectObject = (GameObject)Instantiate(effectProtype,position,effectProtype.transform.rotation);
		
		effectObject.transform.position += _BattleCore.EffectCommonAddPosition;

		// Each axis is multiplied by the base object's scale. For example, a prefab axis of 2 and
		// a base axis of 0.5 give 1.
		Vector3 localScale = effectObject.transform.localScale;

		localScale.x = effectObject.transform.localScale.x * _BattleCore.GameBaseClass.gameObject.transform.localScale.x ;
		effectObject.transform.localScale = localScale;
		
		localScale.y = effectObject.transform.localScale.y * _BattleCore.GameBaseClass.gameObject.transform.localScale.y ;
		effectObject.transform.localScale = localScale;
		
		localScale.z = effectObject.transform.localScale.z * _BattleCore.GameBaseClass.gameObject.transform.localScale.z ;
		effectObject.transform.localScale = localScale;
		
		effectObject.transform.Rotate( Vector3.up * 180 );
		effectObject.tag="EffectObj";
		
		// A positive x replaces the whole computed scale. AddTypeEffect passes zero, so the
		// computed scale is kept.
		if( scale.x > 0 ) effectObject.transform.localScale = scale;

		EffectControl control = effectObject.GetComponent(typeof(EffectControl)) as EffectControl;

		if( !control ){
			print("effect no control    type name : "+effectName );
			Destroy(effectObject);
			yield break;
		}

		StartCoroutine( control.StartEffect(lastTime , _BattleCore , this, srcDown , destObj ) );

		// Destruction after lastTime is skipped when the control reports its own InnerLastTime
		// above zero.
		if( lastTime > 0 ){
			yield return new WaitForSeconds(lastTime+0.01f);
			
			if( effectObject && control && control.InnerLastTime <= 0 ){
				StartCoroutine( control.EndEffect() );	
				Destroy(effectObject);
			}
		}

	}

	public System.Collections.IEnumerator AddTypeEffect( string effectName , string typeName ,Vector3 position,float delayTime,float lastTime,int timeInfinite,bool srcDown ,bool act , GameObject destObj){
		if( effectName==string.Empty || effectName == "0" ) yield break;
		
		CheckBattleCore();

		// With act false, the prefab is only loaded into the cache.
		if( !act ){
			GetEffectPrefab( effectName , "Effect" );
			yield break;
		}
			

		// A lastTime of -1 makes CreateEffect skip its timed destroy, and the -0.1 threshold below
		// selects these effects.
		if( timeInfinite < 0 ) lastTime = -1;
		
		if( this && _BattleCore && lastTime < -0.1f ){	
			if( _BattleCore.WaitEffectNum < 0 ) _BattleCore.WaitEffectNum = 0;
			_BattleCore.WaitEffectNum ++;
		}

		if(delayTime>0) yield return new WaitForSeconds(delayTime);

		if( !OnActive) yield break;
		
		StartCoroutine( CreateEffect( effectName ,position ,new Vector3(0,0,0) ,lastTime , srcDown , destObj ) );
		
		// The count drops as soon as CreateEffect starts, not when the effect ends.
		if( this && _BattleCore && lastTime < -0.1f ) _BattleCore.WaitEffectNum --;

	}

	public void Start () {
	}
	public void Main () {

	}
}
