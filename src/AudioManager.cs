/*
 * Plays background music, one-shot effects and character voices through Unity AudioSource objects.
 * When no preset source exists for a request, it builds one on demand from a prefab, taken from
 * the resource manager's assets or from Resources. The methods that resolve an ID or name first
 * call CheckMgr to find their collaborators by scene object name. They then try a preset source,
 * fall back to loading and instantiating a prefab, and hand the result to CastAudio. Music and
 * voice keep their current source and ID in fields so the next request can stop or replace it.
 * Per-category volumes are applied when a source starts.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class AudioManager : MonoBehaviour 
{
	public @base BaseClass;	
	
	public AudioDataInfo AudioInfo;
	public CardDataInfo CardInfo;
	public CardManager CardMgr;
	
	/// <summary>
	/// A value of -1 means no music is recorded, so CastTypeMusic never skips a request as already
	/// playing; InitAudio puts it back to -1.
	/// </summary>
	public int PlayMusicID = -1;					//播放Music的ID
	public AudioSource PlayMusicAudio;				//播放的Music
	/// <summary>
	/// CastTypeVoice sets this even when no source could be found, leaving PlayVoiceAudio null in
	/// that case.
	/// </summary>
	public int PlayVoiceID = -1;					//播放voice的ID
	public AudioSource PlayVoiceAudio;				//播放的Voice
	
	public Transform EffectAudioTrans;				//存放动态生成的Effect
	/// <summary>
	/// Voice sources instantiated on demand, keyed by voice type ID. An entry is added only after a
	/// prefab loads, so a failed load is tried again on the next request.
	/// </summary>
	public Dictionary<int, AudioSource> MemoryPrefabDictionary = new Dictionary<int, AudioSource>();

	//当前的音量
	public float MusicVolume = 1;
	public float EffectVolume = 1;
	public float VoiceVolume = 1;

	/// <summary>
	/// When true and the resource manager reports asset use for audio, prefabs come from
	/// GetTypeAsset; otherwise Resources.Load is used with paths under audio/.
	/// </summary>
	public bool UseAsset = true;	//使用资源
	public string EffectAssetName = "a_1";
	public string MusicAssetName = "a_2";
	public string VoiceAssetName = "a_3";
	
	/// <summary>
	/// Music volume is applied at once to the playing track through ResetVolume. The effect and
	/// voice setters below only store the value, which takes effect the next time a source is
	/// started.
	/// </summary>
	public virtual void SetMusicVolume(float vol)
	{
		MusicVolume = vol;
		ResetVolume();
	}
	
	public virtual void SetEffectVolume(float vol)
	{
		EffectVolume = vol;
	}
	
	public virtual void SetVoiceVolume(float vol)
	{
		VoiceVolume = vol;
	}
	
	/// <summary>
	/// Sends the stored volume for the category to any SetVolume receiver on obj. An unrecognised
	/// type sends 0, and a missing receiver is not an error because of DontRequireReceiver.
	/// </summary>
	public virtual void SetObjectVolume(GameObject obj, string type)
	{
		if(obj) {
			float vol = 0;
			if(type == "Music") {
				vol = MusicVolume;
			}
			else if(type == "Effect"){
				vol = EffectVolume;
			}
			else if(type == "Voice") {
				vol = VoiceVolume;
			}
			obj.SendMessage("SetVolume", vol, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void SetObjectMusicVolume(GameObject obj)
	{
		SetObjectVolume(obj, "Music");
	}
	
	public virtual void SetObjectEffectVolume(GameObject obj)
	{
		SetObjectVolume(obj, "Effect");
	}
	
	public virtual void SetObjectVoiceVolume(GameObject obj)
	{
		SetObjectVolume(obj, "Voice");
	}
	
	public virtual void ResetVolume()
	{
		if(PlayMusicAudio != null) {
			PlayMusicAudio.volume = MusicVolume;
		}
	}
	
	//播放Effect
	public virtual IEnumerator CastEffectAudio(string effectName, float endtime)
	{
		// Must run as a coroutine. The source is stopped and then played, so an effect that is
		// already sounding restarts from the beginning.
		AudioSource sound = null;
		sound = GetEffectAudio(effectName);
		if(sound == null) {
			yield break;
		}

		if(sound) {
			sound.volume = EffectVolume;
			sound.Stop();
			sound.Play();

			// An endtime of 0.1 seconds or less skips the wait and lets the sound play to its end.
			if(endtime > 0.1f) {
				yield return new WaitForSeconds(endtime);
				sound.Stop();
			}
		}
	}

	/// <summary>
	/// Returns a child of AudioInfo.EffectAudioTrans named effectName, creating it from a prefab on
	/// first use. Returns null when AudioInfo is missing or no prefab loads.
	/// </summary>
	public virtual AudioSource GetEffectAudio(string effectName)
	{		
		CheckMgr();
		if(AudioInfo == null) {
			return null;
		}
		
		Transform trans = AudioInfo.EffectAudioTrans.Find(effectName);
		if(trans == null) {
			string fullPathName = "audio/effect/" + effectName;
			AudioSource pre = null;
					
			if(this.UseAsset ==  true && ResManager.GetRes().CheckUseAsset("audio") == true) {
				object assetGo = ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_EFAUDIO, effectName);
				GameObject goObj = assetGo as GameObject;
				if(goObj) {					
					pre = goObj.GetComponent<AudioSource>();
				}
			}
			else {				
				pre = (AudioSource) Resources.Load(fullPathName, typeof(AudioSource));
			}
			
			if(pre != null) {
				GameObject obj = (GameObject)GameObject.Instantiate(pre.gameObject);
				trans = obj.transform;
				// The new instance is named after the effect, so a later Find by effectName
				// reuses it.
				obj.name = effectName;
				obj.transform.parent = AudioInfo.EffectAudioTrans;
			}
			
			if(trans == null) {
				return null;
			}
		}

		return trans.gameObject.GetComponent<AudioSource>();
	}
	
	//播放声音
	public virtual void CastEffectSound(int soundID)
	{
		CheckMgr();
		if(AudioInfo == null) {
			return;
		}
		
		// Sound IDs outside the preset effect array are ignored; effects play without looping.
		if(soundID < 0 || soundID >= AudioInfo.SoundEffectArr.Length) {
			return;
		}
		
		AudioSource tSource = AudioInfo.SoundEffectArr[soundID];
		CastAudio(tSource, false, EffectVolume);
	}
	
	//播放角色的声音
	public virtual void CastCardVoice(int cardID, int voiceTypeID)
	{
		CheckMgr();
		if(CardInfo == null || AudioInfo == null) {
			return;
		}
		
		if(cardID < 0)
			return;
		
		// Voices are keyed by the card's ShowID, not by the card ID passed in.
		CardInfoContent cardInfo = CardInfo.GetCardInfo(cardID);
		CastShowCardVoice(cardInfo.ShowID, voiceTypeID);
	}
	
	public virtual void CastShowCardVoice(int cardShowID, int voiceTypeID)
	{
		CheckMgr();
		if(CardMgr == null || AudioInfo == null) {
			return;
		}
		
		CardData cardData = CardMgr.GetCardData(cardShowID);		
		if(cardData == null) {
			return;
		}	

		if(cardData.Voice == null || cardData.Voice.CardVoiceIDArr == null) {
			return;
		}
			
		// voiceTypeID indexes the card's own table, whose entries are global voice IDs; a negative
		// entry means the card has no voice of that type.
		if(voiceTypeID < 0 || voiceTypeID >= cardData.Voice.CardVoiceIDArr.Length) {		
			return;
		}
		
		int voiceID = cardData.Voice.CardVoiceIDArr[voiceTypeID];			
		if(voiceID < 0)
			return;

		CastTypeVoice(voiceID);
	}
	
	//播放总语音
	public virtual void CastTypeVoice(int typeID)
	{
		CheckMgr();
		if(AudioInfo == null || AudioInfo.VoiceEffectInfoArr == null) {
			return;
		}
		
		AudioSource tAudio = null;
		
		//停止之前的Voice
		if(PlayVoiceID >= 0 && PlayVoiceAudio != null) {
			StopAudio(PlayVoiceAudio);
		}
		
		if(typeID < 0)	
			return;
		
		// IDs past the preset array, or null preset slots, fall back to the dictionary and then to
		// loading a prefab named by the ID.
		if(typeID < AudioInfo.VoiceEffectInfoArr.Length) {
			tAudio = AudioInfo.VoiceEffectInfoArr[typeID];
		}
		
		//从AudioInfo中取不到的，就先找字典
		if(tAudio == null) {
			if(MemoryPrefabDictionary.ContainsKey(typeID) == false) {			
				string path = "audio/voice/" + typeID;
				AudioSource pre = null;
				
				if(this.UseAsset ==  true && ResManager.GetRes().CheckUseAsset("audio") == true) {
					object assetGo = ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_AUDIO, string.Empty + typeID);
					GameObject goObj = assetGo as GameObject;
					if(goObj) {					
						pre = goObj.GetComponent<AudioSource>();
					}
				}
				else {					
					pre = (AudioSource) Resources.Load(path, typeof(AudioSource));
				}

				if(pre != null) {
					GameObject obj = (GameObject)GameObject.Instantiate(pre.gameObject);
					tAudio = obj.GetComponent<AudioSource>();
					obj.transform.parent = AudioInfo.VoiceAudioTrans;
					MemoryPrefabDictionary.Add(typeID, tAudio);
				}
			}
			else {
				tAudio = MemoryPrefabDictionary[typeID];
			}
		}

		//放入See块
		PlayVoiceID = typeID;
		PlayVoiceAudio = tAudio;
		
		if(tAudio == null) {
			return;
		}

		CastAudio(tAudio, false, VoiceVolume);
	}
	
	//播放背景声音
	public virtual void CastTypeMusic(int typeID, bool restart)
	{
		CheckMgr();
		
		// Unless restart is set, asking for the track already playing returns early and keeps its
		// position. With PlayMusicID 3, CastTypeMusic(3, false) returns at once, while
		// CastTypeMusic(3, true) restarts it.
		if(restart == false) {
			if(PlayMusicID == typeID && PlayMusicID >= 0) {
				return;
			}
		}

		if(AudioInfo == null || AudioInfo.MusicInfoArr == null) {
			return;
		}
		
		if(typeID < 0 || typeID >= AudioInfo.MusicInfoArr.Length) {
			return;
		}
		
		AudioSource oldMusic = null;
		// Replaying a preset source leaves oldMusic null, so the playing source is restarted rather
		// than destroyed.
		if(PlayMusicAudio != null && PlayMusicAudio != AudioInfo.MusicInfoArr[typeID]) {
			oldMusic = PlayMusicAudio;
		}
		
		//开始播放新的
		AudioSource music = AudioInfo.MusicInfoArr[typeID];
		// Instances loaded here are not cached, so switching back to a non-preset track
		// instantiates a new copy.
		if(music == null) {
			string path = "audio/music/music_" + typeID;
			AudioSource pre = null;
			
			if(this.UseAsset ==  true && ResManager.GetRes().CheckUseAsset("audio") == true) {
				object assetGo = ResManager.GetRes().GetTypeAsset(GameAssetType.ASSET_AUDIO, "music_" + typeID);
				GameObject goObj = assetGo as GameObject;
				if(goObj) {					
					pre = goObj.GetComponent<AudioSource>();
				}
			}
			else {							
				pre = (AudioSource) Resources.Load(path, typeof(AudioSource));
			}

			if(pre != null) {
				GameObject obj = (GameObject)GameObject.Instantiate(pre.gameObject);
				music = obj.GetComponent<AudioSource>();
				obj.transform.parent = AudioInfo.MusicAudioTrans;
			}
		}
		
		if(CastAudio(music, true, MusicVolume)) {
			//新的播放成功了,才顶替旧的
			if(oldMusic != null) {
				StopAudio(oldMusic);
			}
			PlayMusicID = typeID;
			PlayMusicAudio = music;

			//销毁旧的BGM
			if(oldMusic != null) {
				UnityEngine.Object.Destroy(oldMusic.gameObject);
			}
						
			//销毁Logon阶段加进来的
			GameObject logonBGM = GameObject.Find("Logon Music");
			if(logonBGM != null) {				
				AudioSource logonBGM1 = logonBGM.GetComponent<AudioSource>();
				StopAudio(logonBGM1);
				UnityEngine.Object.Destroy(logonBGM);
			}		
			
			// Runs after the old sources are destroyed, so their clips are no longer referenced
			// when unused assets are released.
			Resources.UnloadUnusedAssets();
		}
	}
	
	//播放声音
	public virtual bool CastAudio(AudioSource audio, bool loop, float volume)
	{
		// Unity's bool conversion makes a null or destroyed source return false. Stopping before
		// Play restarts a source that is already playing. CastTypeMusic replaces the old track
		// only when this returns true.
		if(audio) {
			audio.volume = volume;
			audio.Stop();
			audio.loop = loop;
			audio.Play();
			return true;
		}
		return false;		
	}
	
	public virtual bool StopAudio(AudioSource audio)
	{
		if(audio) {
			audio.Stop();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Fills each null collaborator by finding the scene objects named base, Audio, Info and Card.
	/// If the Audio or Info object is absent, its field stays null, and callers check for that.
	/// </summary>
	public virtual void CheckMgr()
	{
		if(BaseClass == null) {
			BaseClass = GameObject.Find("base").GetComponent<@base>();
		}
		
		if(AudioInfo == null) {
			GameObject obj = GameObject.Find("Audio");
			if(obj) {
				AudioInfo = obj.GetComponent<AudioDataInfo>();
			}
		}
		
		if(CardInfo == null) {
			GameObject obj = GameObject.Find("Info");
			if(obj) {
				CardInfo = obj.GetComponent<CardDataInfo>();
			}
		}
		
		if(CardMgr == null) {
			CardMgr = GameObject.Find("Card").GetComponent<CardManager>();
		}		
	}
	
	public virtual void InitAudio()
	{
		// Clearing the recorded ID makes the next CastTypeMusic play even when it asks for the
		// same track.
		PlayMusicID = -1;		

		CheckMgr();		
	}
	
	public virtual void Start()
	{
		InitAudio();
	}
	
	public virtual void Main()
	{
	}
	
}
