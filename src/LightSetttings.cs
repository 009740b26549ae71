/*
 * Settings group for lightsOnOff. When translate is set, lightsOnOff slides its button between
 * startPosT, filled in at Start, and EndPosT.
 */
using System;
using UnityEngine;
[Serializable]
public class LightSetttings
{
	[Header("Rotate Object")]
	public bool rotate;
	public float animationValue;
	[Header("Translate Object")]
	public bool translate;
	public Vector3 EndPosT;
	[HideInInspector]
	public Vector3 startPosT;
	[Header("Scale Object")]
	public bool scale;
	public float scaleValue;
	[Header("Disable Enable GM")]
	public bool OnOff;
	[NonSerialized]
	public static bool onOffValue;
	public bool InverseOnOff;
}
