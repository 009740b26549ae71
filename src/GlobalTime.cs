/*
 * Holds inspector settings: a delay that defaults to 0.15 seconds, and a Count; CheckOptions does
 * nothing.
 */
using System;
using UnityEngine;
[Serializable]
public class GlobalTime : MonoBehaviour
{
	[Header("Brzina pucanja oruzja ")]
	public float delayedTimeMain;
	public int Count;
	public GlobalTime()
	{
		delayedTimeMain = 0.15f;
	}
	public virtual void CheckOptions()
	{
	}
}
