/*
 * Serializable settings for special guns: a flag, two shell objects and two bullet objects.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]

public class specialGunz
{
	public bool isSpecial;
	public GameObject shell1;
	public GameObject shell2;
	public GameObject FirstBullet;
	public GameObject SecondBullet;

}
