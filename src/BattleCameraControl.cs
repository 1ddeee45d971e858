/*
 * Moves the camera between a stored story pose and a stored battle pose by linear interpolation
 * over ChangeTime seconds. SetToMode records the current local pose and the target pose, then sets
 * OnChange. A coroutine started in Start calls DoUpdate every 0.3 seconds, which advances
 * UpdateCamera until the target is reached.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BattleCameraControl : MonoBehaviour
{
	public Camera BattleCamera;
	
	public string NowMode= "StoryMode";	//当前模式
	public CameraData StoryModeCamera; 	//轨迹模式
	public CameraData BattleModeCamera;	//战斗模式
	
	public float ChangeTime = 2.0f;		//改变时间
	private float StartTime;			//开始的时间
	
	private CameraData StartData = new CameraData();//开始数据
	/// <summary>
	/// SetToMode replaces this with a reference to StoryModeCamera or BattleModeCamera, so edits to
	/// those fields during a transition move the target.
	/// </summary>
	private CameraData EndData = new CameraData(); 	//结束数据
	
	private bool OnChange=false;
	
	public virtual void SetToMode(string modeName) 
	{
		if( modeName != "StoryMode" && modeName != "BattleMode") {
			return;
		}
		
		// NowMode starts as StoryMode, so an initial SetToMode("StoryMode") does nothing.
		if(modeName==NowMode) {
			return;
		}
		
		StartTime = Time.time;
		StartData.Position = transform.localPosition;
		StartData.Rotation = transform.localRotation.eulerAngles;
			
		if(modeName=="StoryMode")  {			
			EndData = StoryModeCamera;
		}
		else if(modeName=="BattleMode")  {			
			EndData = BattleModeCamera;
		}
		
		NowMode = modeName;	
		OnChange=true;
	}

	public virtual void UpdateCamera()
	{
		float nowTime=Time.time;
		float cuTime=	nowTime-StartTime;
				
		if(cuTime<0) {
			return;
		}
		
		// A ChangeTime of zero or less snaps straight to the target.
		if(cuTime>=ChangeTime || (ChangeTime <= 0)) {			
			transform.localPosition = EndData.Position;
			Quaternion endRotation = transform.localRotation;
			endRotation.eulerAngles = EndData.Rotation;
			transform.localRotation = endRotation;
			OnChange=false;
		}
		else {			
			// With ChangeTime 2 and 0.6 seconds elapsed, expTime is 0.3 and the pose is 70% start
			// plus 30% end. Euler angles blend per component, so a change from 350 to 10 degrees
			// turns through 180.
			float expTime = cuTime/ChangeTime;
			float rexpTime=1-expTime;	
			
			transform.localPosition=StartData.Position*rexpTime+EndData.Position*expTime;			
			Quaternion rotation = transform.localRotation;
			rotation.eulerAngles = StartData.Rotation*rexpTime + EndData.Rotation*expTime;
			transform.localRotation = rotation;
		}
	}
	
	public virtual void Start() 
	{
		StartCoroutine(TimeUpdate(0.3f));
	}
	
	public virtual IEnumerator TimeUpdate(float tick)
	{
		while(true) {
			yield return new WaitForSeconds(tick);
			DoUpdate();
		}
	}
	
	public virtual void DoUpdate()
	{		
		if(OnChange) {			
			UpdateCamera();
		}
	}
	
	public virtual void Main() 
	{
	}
}
