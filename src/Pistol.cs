/*
 * Serializable pistol settings; the hammer object and last-position flag stay hidden in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class Pistol
{
	public bool withHammer;
	[HideInInspector]
	public GameObject hammer;
	[HideInInspector]
	public bool IsAtLastPosition;
		
}
