/*
 * Serializable record of one sigil: ID, text, small and large pictures, bomb text, and type with
 * matching pictures.
 */
using UnityEngine;




using System.Xml.Serialization;

using System;



[System.Serializable]
public class SigilData
{
	public int ID = -1;
	
	public string Content = string.Empty;
	public Texture2D Pic;
	public Texture2D BigPic;
	
	public string BombContent = string.Empty;
	
	public int TypeID = -1;
	public string TypeContent = string.Empty;
	public Texture2D TypePic;
	public Texture2D TypeBigPic;
	
}
