using UnityEngine;
using System;

/// <summary>
/// One charge package of the VIP screen (NL2DVIPUI.ChargeInfo, set in the scene): its price in
/// RMB, the gold it gives, the extra gold of the first purchase, its picture and whether it is
/// marked hot.
/// </summary>
[Serializable]
public class ChargeShowInfo
{
	public int RMB;
	public int Gold;
	public int MoreGold;
	public Texture2D Pic;
	public bool Hot;
}
