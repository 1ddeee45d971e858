using UnityEngine;
using System.Collections;

/// <summary>
/// Settings pop-up: music, effect and voice volumes and the always-show-film switch. The values
/// live in the guide screen (GetAllSet/ApplyAllSet/SaveAllSet), which keeps them as server flags.
/// </summary>
[System.Serializable]
public class ZALLARELSetUI : ZALLARELBaseUI
{
	public string UIObjectName = "Set UI";
	
	[System.NonSerialized]
	public UISlider MusicSlider;
	[System.NonSerialized]
	public UISlider EffectSlider;
	[System.NonSerialized]
	public UISlider VoiceSlider;
	[System.NonSerialized]
	public ZALLARELButtonUI FilmButton;
	
	[System.NonSerialized]
	public ZALLARELButtonUI OKButton;
	[System.NonSerialized]
	public ZALLARELButtonUI CloseButton;
	
	private void SetObject()
	{
		if (UIManager == null)
			UIManager = GameObject.Find("Data Logic Root").GetComponent<ZALLARELBaseUIManager>();
		
		if (UIObject == null)
			UIObject = UIManager.FindTopObject(UIObjectName);
		
		ShowUI(true);
		
		string rootName = "Set Panel/";
		PanelName = rootName;
		
		if (PanelObject == null)
			PanelObject = UIManager.FindUIObject(UIObject,rootName);
		
		string rootContent = rootName+"Content/";
		
		if (MusicSlider == null)
			MusicSlider = UIManager.FindUIComponent(UIObject,rootContent+"Music Slider","UISlider") as UISlider;
		
		if (EffectSlider == null)
			EffectSlider = UIManager.FindUIComponent(UIObject,rootContent+"Effect Slider","UISlider") as UISlider;
		
		if (VoiceSlider == null)
			VoiceSlider = UIManager.FindUIComponent(UIObject,rootContent+"Voice Slider","UISlider") as UISlider;
		
		if (FilmButton == null)
			FilmButton = new ZALLARELButtonUI(UIManager,UIObject,rootContent+"Film Btn");
		
		string rootControl = rootName+"Control/";
		
		if (OKButton == null)
			OKButton = new ZALLARELButtonUI(UIManager,UIObject,rootControl+"OK Btn");
		
		if (CloseButton == null)
			CloseButton = new ZALLARELButtonUI(UIManager,UIObject,rootControl+"Close Btn");
		
		ShowUI(false);
	}
	
	/// <summary>
	/// Loads the stored settings into the controls and opens the pop-up.
	/// </summary>
	public virtual void ShowSet()
	{
		InitUI();
		
		ZALLARELGuideUI guide = UIManager.GuideUI;
		guide.GetAllSet();
		
		// Stored volumes are inverted, 0 = full and 10 = off (as ApplyAllSet reads them); a slider
		// shows the volume itself.
		UIManager.SetCompValue(0,GetSliderValue(guide.SetMusicVolume),true,MusicSlider,"UISlider",true);
		UIManager.SetCompValue(0,GetSliderValue(guide.SetEffectVolume),true,EffectSlider,"UISlider",true);
		UIManager.SetCompValue(0,GetSliderValue(guide.SetVoiceVolume),true,VoiceSlider,"UISlider",true);
		
		if (FilmButton != null && FilmButton.Toggle)
			FilmButton.Toggle.value = guide.SetAlwaysShowFilm > 0;
		
		UIManager.ShowUI("SetUI",true);
	}
	
	public virtual float GetSliderValue(int setVolume)
	{
		return 1.0f*(10-setVolume)/10.0f;
	}
	
	public virtual int GetSetVolume(UISlider slider, int oldVolume)
	{
		if (slider == null)
			return oldVolume;
		
		int setVolume = 10-Mathf.RoundToInt(slider.value*10);
		
		if (setVolume < 0)
			setVolume = 0;
		if (setVolume > 10)
			setVolume = 10;
		
		return setVolume;
	}
	
	/// <summary>
	/// Takes the controls' values, applies them to the sound and saves them.
	/// </summary>
	public override void OnCheck(GameObject button)
	{
		ZALLARELGuideUI guide = UIManager.GuideUI;
		
		guide.SetMusicVolume = GetSetVolume(MusicSlider,guide.SetMusicVolume);
		guide.SetEffectVolume = GetSetVolume(EffectSlider,guide.SetEffectVolume);
		guide.SetVoiceVolume = GetSetVolume(VoiceSlider,guide.SetVoiceVolume);
		
		if (FilmButton != null && FilmButton.Toggle)
			guide.SetAlwaysShowFilm = FilmButton.Toggle.value ? 1 : 0;
		
		guide.ApplyAllSet();
		guide.SaveAllSet();
		
		UIManager.ShowUI("SetUI",false);
	}
	
	public override void DoClose(GameObject button)
	{
		UIManager.ShowUI("SetUI",false);
	}
	
	private void BindEvent()
	{
		// No handler: the click flips its toggle, which OK reads.
		FilmButton.InitButton(null);
		OKButton.InitButton(OnCheck);
		CloseButton.InitButton(DoClose);
	}
	
	public override void ShowUI(bool active)
	{
		InitUI();
		StartCoroutine(CheckUI(active,false));
	}
	
	public override void Start()
	{
		SetObject();
		BindEvent();
	}
}
