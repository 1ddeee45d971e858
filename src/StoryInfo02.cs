/*
 * Declares a serializable Unity component whose body holds only an empty public constructor.
 */
using UnityEngine;
using UnityScript.Lang;
using System;

[Serializable]
public partial class StoryInfo02 : MonoBehaviour
{
    public StoryInfo02() { }
}
