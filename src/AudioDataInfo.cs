/*
 * Holds effect, voice and music audio sources and their parent transforms; Start fills unassigned
 * parents from same-named children.
 */
using UnityEngine;

[System.Serializable]
public class AudioDataInfo :MonoBehaviour 
{
	public Transform EffectAudioTrans;
	public Transform VoiceAudioTrans;
	public Transform MusicAudioTrans;
		
	public AudioSource[] VoiceEffectInfoArr;
	public AudioSource[] MusicInfoArr;
	public AudioSource[] SoundEffectArr;
	
	public virtual void Start ()
	{
		// Inspector-assigned values are kept; Find returns null when no child has this exact name.
		if(EffectAudioTrans == null)
			EffectAudioTrans = this.transform.Find("Effect Audio");
		if(VoiceAudioTrans == null)
			VoiceAudioTrans = this.transform.Find("Voice Audio");
		if(MusicAudioTrans == null)
			MusicAudioTrans = this.transform.Find("Music Audio");
	}
	
	public virtual void Main ()
	{
		
	}

}
