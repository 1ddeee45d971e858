/*
 * Serializable record for one area: ID, name and description, picture and object indices, type,
 * and entrance map position.
 */
using UnityEngine;


using System.Xml.Serialization;

using System;

[System.Serializable]
public class AreaContent
{

	public int ID = -1;
	
	public string Name = string.Empty;
	public string Describe = string.Empty;
	
    //地图贴图显示
	public int PicID = -1;

    //场景物件显示
    public int ObjID = -1;
	
	public int TypeID;
	
	//区域入口地图中坐标
	public Vector3 Pos = new Vector3(0f,0f,0f);
}
