/*
 * Stores the first-launch hour in PlayerPrefs as a yyyyMMddHH integer. Once the given number of
 * hours has passed since then, it creates the "showed" key set to 0. It also sets landscape-right
 * autorotation from the "screen" preference.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class MainActivity : MonoBehaviour
{
	private int date;
	private int expDate;
	public int hours;
	public virtual void Start()
	{
		date = UnityBuiltins.parseInt(DateTime.Now.ToString("yyyyMMddHH"));
		// The hours are added to the stored date itself, so the wait holds across day ends.
		expDate = UnityBuiltins.parseInt(DateTime.ParseExact(PlayerPrefs.GetInt("vrmeme", date).ToString(), "yyyyMMddHH", null).AddHours(hours).ToString("yyyyMMddHH"));
		// On the first run the fallback puts expDate hours after now, so only the key is written.
		if (!PlayerPrefs.HasKey("vrmeme"))
		{
			PlayerPrefs.SetInt("vrmeme", date);
		}
		else if (expDate <= date && !PlayerPrefs.HasKey("showed"))
		{
			PlayerPrefs.SetInt("showed", 0);
		}
		if (PlayerPrefs.GetInt("screen", 0) == 1)
		{
			Screen.autorotateToLandscapeRight = true;
			Screen.orientation = ScreenOrientation.AutoRotation;
		}
		else
		{
			Screen.autorotateToLandscapeRight = false;
			Screen.orientation = ScreenOrientation.AutoRotation;
		}
	}
	public virtual void Update()
	{
	}
	public virtual void TimeToUnlock()
	{
		// Uses the hour values from Start, not the current time.
		Debug.Log("ceka se = " + (DateTime.ParseExact(expDate.ToString(), "yyyyMMddHH", null) - DateTime.ParseExact(date.ToString(), "yyyyMMddHH", null)).TotalHours);
	}
}
