/*
 * Holds a camera's local position and Euler rotation in degrees.
 */
using UnityEngine;
using System;

[Serializable]
public class CameraData
{
	public Vector3 Position;
	public Vector3 Rotation;
}
