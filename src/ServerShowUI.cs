/*
 * Serializable holder for one server entry's UI references and values. ServerID and ServerNum
 * start at -1, and the NonSerialized fields are not saved by Unity.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ServerShowUI
{
  public GameObject RootObject;
  public GameObject[] StatObject;
  public UILabel ServerName;
  public GameObject ButtonRootObject;
  public int ServerID;
  public ZALLARELButtonUI EnterButton;
  [NonSerialized] public int ServerNum;
  [NonSerialized] public string ServerURL;
  [NonSerialized] public UnityScript.Lang.Array ServerInfoArr;
  public ServerShowUI()
  {
    this.ServerID = -1;
    this.ServerNum = -1;
  }
}
