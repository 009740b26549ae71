/*
 * Serializable revolver settings: a cylinder animator, bullet objects, a button label, the
 * position count and several flags.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
[Serializable]
public class Revolver
{
	public bool isRevolver;
	public bool withHammer;
	public int posCountInt;
	public Animator animBure;
	public GameObject[] revolverBullets;
	public Text buttonText;

    /// <summary>
    /// Hidden from the Inspector but still serialized as a public field.
    /// </summary>
    [HideInInspector]
    public bool disableReload;
    public bool RotationImage;
}
