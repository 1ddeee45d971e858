using UnityEngine;
using System;

/// <summary>
/// One node of the world map's sigil ring ("Fate Map Spell/Sigil 0N"): the sigil set in it and its
/// level, the focus mark, the gain and loss effects, and its place on the ring, which turns with
/// the focus at the world map's FocusAngleVelocity. A click focuses the node.
/// </summary>
[Serializable]
public class ZALLARELMapSpellNodeUI
{
	public int ID = -1;	//1-based, as the "Sigil 0N" name
	public int Type = -1;	//sigil ID, -1 for none
	public int Level;
	public int FocusNum = -1;
	
	[NonSerialized]
	public GameObject RootObject;
	[NonSerialized]
	public GameObject Effect01Object;	//level gained
	[NonSerialized]
	public GameObject Effect02Object;	//level lost
	[NonSerialized]
	public GameObject FocusObject;
	[NonSerialized]
	public ZALLARELButtonUI NodeButton;
	[NonSerialized]
	public UITexture SigilTex;
	[NonSerialized]
	public UILabel LevelLabel;
	
	[NonSerialized]
	public ZALLARELBaseUIManager UIManager;
	[NonSerialized]
	public ZALLARELWorldMapUI BaseUI;
	
	//Place on the ring: the scene's angle and distance from the ring's centre, and how far the
	//ring has turned so far, in degrees.
	public float StartAngle;
	public float Radius;
	public float NowAngle;
	
	public virtual void SetObject(int id, string rootName, ZALLARELBaseUIManager mgr, ZALLARELWorldMapUI baseUI)
	{
		ID = id;
		UIManager = mgr;
		BaseUI = baseUI;
		
		if (RootObject == null)
			RootObject = UIManager.FindUIObject(BaseUI.UIObject,rootName);
		
		if (NodeButton == null)
			NodeButton = new ZALLARELButtonUI(UIManager,BaseUI.UIObject,rootName+"Sigil Btn");
		
		if (SigilTex == null)
			SigilTex = UIManager.FindUIComponent(BaseUI.UIObject,rootName+"Sigil Btn/Sigil Tex","UITexture") as UITexture;
		
		if (LevelLabel == null)
			LevelLabel = UIManager.FindUIComponent(BaseUI.UIObject,rootName+"Sigil Btn/Level Label","UILabel") as UILabel;
		
		if (FocusObject == null)
			FocusObject = UIManager.FindUIObject(BaseUI.UIObject,rootName+"Focus");
		
		if (Effect01Object == null)
			Effect01Object = UIManager.FindUIObject(BaseUI.UIObject,rootName+"Effect/Effect 01");
		
		if (Effect02Object == null)
			Effect02Object = UIManager.FindUIObject(BaseUI.UIObject,rootName+"Effect/Effect 02");
		
		// The effects play only while the world map shows them (ShowMapSpellNodeEffect).
		if (Effect01Object)
			Effect01Object.SetActive(false);
		if (Effect02Object)
			Effect02Object.SetActive(false);
		
		if (RootObject)
		{
			Vector3 pos = RootObject.transform.localPosition;
			Radius = Mathf.Sqrt(pos.x*pos.x+pos.y*pos.y);
			StartAngle = Mathf.Atan2(pos.y,pos.x)*180/Mathf.PI;
		}
		NowAngle = 0;
		
		NodeButton.InitButton(OnClick);
	}
	
	/// <summary>
	/// type is the sigil ID (-1 for none) and lv its level; a node with no sigil or level 0 shows
	/// nothing.
	/// </summary>
	public virtual void SetData(int type, int lv)
	{
		Type = type;
		Level = lv;
		
		Texture2D picTex = null;
		
		if (Type > -1 && Level > 0)
		{
			SigilData sdata = UIManager.PlayerPackData.MapInfoManager.GetSigilData(Type);
			if (sdata != null)
				picTex = sdata.Pic;
		}
		
		UIManager.SetCompValue(null,picTex,"Texture2D",SigilTex,"UITexture",true,true);
		
		if (Type > -1 && Level > 0)
			UIManager.SetCompValue(string.Empty,string.Empty+Level,true,LevelLabel,"UILabel",true);
		else
			UIManager.SetCompValue(string.Empty,string.Empty,true,LevelLabel,"UILabel",true);
	}
	
	/// <summary>
	/// focus is the 0-based index of the focused node.
	/// </summary>
	public virtual void SetFocusNum(int focus)
	{
		FocusNum = focus;
		
		if (FocusObject)
			FocusObject.SetActive(FocusNum == ID-1);
	}
	
	public virtual void OnClick(GameObject button)
	{
		BaseUI.OnSpellNode(ID,Type,Level);
	}
	
	/// <summary>
	/// Each frame the node moves round the ring towards the focus's angle (the angle the fate
	/// wheel turns to), at most FocusAngleVelocity degrees a second.
	/// </summary>
	public virtual void Update()
	{
		if (!RootObject || BaseUI == null || !BaseUI.UseMapSpellTurn || BaseUI.MapSpellMaxNodeNum <= 0)
			return;
		
		float targetAngle = 1f*BaseUI.OnFocusMapSpellAngle*360/BaseUI.MapSpellMaxNodeNum;
		
		if (NowAngle == targetAngle)
			return;
		
		float step = BaseUI.FocusAngleVelocity*Time.deltaTime;
		
		if (Mathf.Abs(targetAngle-NowAngle) <= step)
			NowAngle = targetAngle;
		else if (targetAngle > NowAngle)
			NowAngle += step;
		else
			NowAngle -= step;
		
		float rad = (StartAngle+NowAngle)*Mathf.PI/180;
		Vector3 pos = RootObject.transform.localPosition;
		RootObject.transform.localPosition = new Vector3(Radius*Mathf.Cos(rad),Radius*Mathf.Sin(rad),pos.z);
	}
}
