using UnityEngine;
using System;

/// <summary>
/// What the VIP screen shows for one VIP level (NL2DVIPUI.VInfo, set in the scene): the gift
/// pictures and texts and the lines describing the level.
/// </summary>
[Serializable]
public class VIPShowInfo
{
	public Texture2D[] GiftPic;
	public string[] GiftInfo;
	public string[] Info;
}
