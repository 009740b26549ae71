/*
 * Inspector settings that tell Reload.Animate which button feedback to run on which object.
 */
using UnityEngine;

[System.Serializable]
public class Type
{

    [Header("Main Game Object")]
    public GameObject MainObject;

    [Header("Rotate Object")]
    public bool rotate;
    /// <summary>
    /// Used by Reload as rotation degrees and as an x offset.
    /// </summary>
    public float animationValue;

    [Header("Translate Object")]
    public bool translate;

    [Header("Scale Object")]
    public bool scale;
    public float scaleValue;

    [Header("Disable Enable GM")]
    public bool OnOff;
    public float vrednost;

    [System.NonSerialized]
    public static bool onOffValue;

}
