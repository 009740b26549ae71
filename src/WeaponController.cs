/*
 * Slides weapon attachments between their starting local positions and configured end positions
 * over half a second. It also rotates two iron-sight pieces over 0.2 seconds. Each toggle writes a
 * numeric code to PlayerPrefs under the key ImePuske, or under special for the fifth item. Start
 * reads both keys to replay the last stored action. Start must record the start positions before
 * replaying, because every move lerps from those cached values. The silencer's state reaches the
 * static Prebacaj.isSuppressor only after a one-second delay.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
public class WeaponController : MonoBehaviour
{
	private Prebacaj prebacaj;
	public string ImePuske ;
	public string special ;
	public GameObject item1;
	/// <summary>
	/// Captured in Start from the item's local position, so the item must be in its "off" pose when
	/// the scene loads.
	/// </summary>
	Vector3 startPos1;
	public Vector3 endPos1;
	public bool IsFirstOn;
	public bool smeta1;

	public GameObject item2;
	Vector3 startPos2;
	public Vector3 endPos2;
	public bool IsSecondOn;
	public bool smeta2;

	public GameObject item3;
	Vector3 startPos3;
	public Vector3 endPos3;
	public bool IsThirdOn;
	public bool smeta3;

	public GameObject item4;
	Vector3 startPos4;
		public Vector3 endPos4;
	public bool IsFourthOn;
	public bool smeta4;
	
	public GameObject item5;
	Vector3 startPos5;
	public Vector3 endPos5;
	public bool IsFifthOn;
	public bool smeta5;

	public GameObject itemS;
	Vector3 startPosS;
	public Vector3 endPosS;
	public bool IsSilencerOn;
	public bool smetaS;

	public GameObject iron1;
	public GameObject iron2;
	public bool IsIronRotated;
	Quaternion rotateTo;
	Quaternion rotateToMinus;
	Quaternion rotateFrom;

	/// <summary>
	/// Degrees around local Z for iron1; rotacija2 is used the same way for iron2.
	/// </summary>
	public float rotacija1 = 90;
	public float rotacija2 = 90;
	
	

void Start()
{
if(item1!=null)
startPos1 = item1.transform.localPosition;
if(item2!=null)
startPos2 = item2.transform.localPosition;
if(item3!=null)
startPos3 = item3.transform.localPosition;
if(item4!=null)
startPos4 = item4.transform.localPosition;
if(item5!=null)
startPos5 = item5.transform.localPosition;
  if(itemS!=null)
  startPosS = itemS.transform.localPosition;
// Throws if no object tagged "ok" with a Prebacaj component exists.
prebacaj = GameObject.FindGameObjectWithTag ("ok").GetComponent<Prebacaj> ();

       // Both irons are assumed to rest at identity local rotation, and every rotation starts or
       // ends there.
       rotateFrom = Quaternion.identity;
rotateTo = Quaternion.Euler(new Vector3(0, 0, rotacija1));
rotateToMinus = Quaternion.Euler(new Vector3(0, 0, rotacija2));


// Only odd codes replay a toggle. Even codes and 112 or 132 mean the last action turned something
// off, so nothing is restored. A missing key reads as 0 and also restores nothing.
   // Only the last toggle is stored, so one attachment at most comes back on load.
   int uzmi = PlayerPrefs.GetInt (ImePuske);
  

   // For example, if the stored value is 3, ObjectTwo runs. With IsSecondOn false at load, it
   // slides item2 out and writes 3 again.
   switch (uzmi)
   {
   case 1:
      ObjectOne();
	  break;
   case 3:
      ObjectTwo();
	  break;
   case 5:
      ObjectThree();
	  break;
   case 7:
      ObjectFour();

	  break;
   case 11:
      ItemSilencer();

	  break;
   case 13:
      IronRotate();

	  break;
   
}
   // 357 is written when the fifth item goes out and 77 when it returns, so only 357 replays it.
   int uzmi2 = PlayerPrefs.GetInt (special);
  

   switch (uzmi2)
   {
   case 357:
      SpecalCase ();
	   break;
 


}

}



/// <summary>
/// Codes come in on/off pairs: 1/2, 3/4, 5/6 and 7/8 for items one to four, 11/112 for the silencer
/// and 13/132 for the irons. Because all of them share one key, turning one attachment on
/// overwrites the record of any other.
/// </summary>
public void ObjectOne()
{

    if(!IsFirstOn)
	{
		IsFirstOn = true;
		smeta1 = true;
		PlayerPrefs.SetInt (ImePuske, 1); 
		// Always starts from the cached start position, not from wherever the item currently sits.
		StartCoroutine(MoveObject(item1.transform, startPos1, endPos1, .5f));

	
	}
	else
	{
		IsFirstOn = false;
		PlayerPrefs.SetInt (ImePuske, 2);
		StartCoroutine(MoveObject(item1.transform, endPos1, startPos1, .5f)); 
		smeta1 = false;
	}
}

public void ObjectTwo()
{

    if(!IsSecondOn)
	{
		IsSecondOn = true;
		PlayerPrefs.SetInt (ImePuske, 3);
				  StartCoroutine(MoveObject(item2.transform, startPos2, endPos2, .5f)); 
	}
	else
	{
		IsSecondOn = false;
		PlayerPrefs.SetInt (ImePuske, 4);
		StartCoroutine(MoveObject(item2.transform, endPos2, startPos2, .5f));
	}
}

public void ObjectThree()
{

    if(!IsThirdOn)
	{
		IsThirdOn = true;
		PlayerPrefs.SetInt (ImePuske, 5);
				  StartCoroutine(MoveObject(item3.transform, startPos3, endPos3, .5f)); 

	}
	else
	{
		IsThirdOn = false;
		PlayerPrefs.SetInt (ImePuske, 6);
		 StartCoroutine(MoveObject(item3.transform, endPos3, startPos3, .5f));
	}
}
public void ObjectFour()
{

    if(!IsFourthOn)
	{
		IsFourthOn = true;
		PlayerPrefs.SetInt (ImePuske, 7);
				  StartCoroutine(MoveObject(item4.transform, startPos4, endPos4, .5f));

	}
	else
	{
		IsFourthOn = false;
		PlayerPrefs.SetInt (ImePuske, 8);
		 StartCoroutine(MoveObject(item4.transform, endPos4, startPos4, .5f));
	}
}
/// <summary>
/// Same as ObjectOne's off branch but does nothing when the item is already off, so calling it
/// repeatedly is harmless.
/// </summary>
public void DiableItem1()
{
	if(IsFirstOn)
	{
   
		IsFirstOn = false;
		StartCoroutine(MoveObject(item1.transform, endPos1, startPos1, .5f));
		smeta1 = false;
		PlayerPrefs.SetInt (ImePuske, 2);
	}
}

public void DiableItem2()
{
	if(IsSecondOn)
	{

		IsSecondOn = false;
		StartCoroutine(MoveObject(item2.transform, endPos2, startPos2, .5f));
		smeta2 = false;
		PlayerPrefs.SetInt (ImePuske, 4);
	}
}

public void DiableItem3()
{
		if(IsThirdOn)
	{

    	IsThirdOn = false;
		StartCoroutine(MoveObject(item3.transform, endPos3, startPos3, .5f));
		smeta3 = false;
		PlayerPrefs.SetInt (ImePuske, 6);
	}
}
public void DiableItem4()
{
	if(IsFourthOn)
	{

			
		IsFourthOn = false;
		StartCoroutine(MoveObject(item4.transform, endPos4, startPos4, .5f));
		smeta4 = false;
		PlayerPrefs.SetInt (ImePuske, 8);
	}
}

public void DiableItem5Spec()
{

	if(IsFifthOn)
	{
		IsFifthOn = false;
			StartCoroutine(MoveObject(item5.transform, endPos5, startPos5, .5f));
		// Writes the special key's off value, so Start will not bring item5 back.
		PlayerPrefs.SetInt (special, 77);
	}
}
public void DiableItemIron()
{
	if(IsIronRotated)
	{
	    	IsIronRotated = false;
		// Same reverse rotation and code as IronRotate's off branch, guarded so an unrotated iron
		// is left alone.
		StartCoroutine(RotateObject(iron1.transform, rotateTo, rotateFrom, .2f));  
		StartCoroutine(RotateObject(iron2.transform, rotateToMinus, rotateFrom, .2f));
		PlayerPrefs.SetInt (ImePuske, 132);
	}
}
public void SpecalCase()
{
	if(!IsFifthOn)
	{
			IsFifthOn = true;
			StartCoroutine(MoveObject(item5.transform, startPos5, endPos5, .5f));
			PlayerPrefs.SetInt (special, 357);
	}
		else
	{
			
			IsFifthOn = false;
		StartCoroutine(MoveObject(item5.transform, endPos5, startPos5, .5f));
		PlayerPrefs.SetInt (special, 77);
	}
}

public void ItemSilencer() 
{
    if(!IsSilencerOn)
	{
		IsSilencerOn = true;
	   // The suppressor flag turns on only after CallSilencer's one-second wait.
	   StartCoroutine(CallSilencer(true));
		
      	StartCoroutine(MoveObject(itemS.transform, startPosS, endPosS, .5f));  
		PlayerPrefs.SetInt (ImePuske, 11); 
		
	
	
	}
	else
	{
		IsSilencerOn = false;
		StartCoroutine(CallSilencer(false));
   		// Cleared at once on removal, and the pending CallSilencer(false) clears it again a second
   		// later.
   		Prebacaj.isSuppressor = false;
		StartCoroutine(MoveObject(itemS.transform, endPosS, startPosS, .5f));
		
		
		PlayerPrefs.SetInt (ImePuske, 112); 
		
	}
	
}
public void IronRotate() 
{
    if(!IsIronRotated)
	{
		IsIronRotated = true;
		
      	StartCoroutine(RotateObject(iron1.transform, rotateFrom, rotateTo, .2f));
      	StartCoroutine(RotateObject(iron2.transform, rotateFrom, rotateToMinus, .2f));	
      	
		PlayerPrefs.SetInt (ImePuske, 13); 
		
	
	
	}
	else
	{
		IsIronRotated = false;
		StartCoroutine(RotateObject(iron1.transform, rotateTo, rotateFrom, .2f));  
		StartCoroutine(RotateObject(iron2.transform, rotateToMinus, rotateFrom, .2f));
		
		
		PlayerPrefs.SetInt (ImePuske, 132); 
		
	}
	
}
    IEnumerator CallSilencer(bool bValue)
{
    yield return new WaitForSeconds(1f);
    // If the silencer is put on and taken off within one second, IsSilencerOn is false when the
    // first coroutine wakes. The flag then ends false.
    Prebacaj.isSuppressor = bValue && IsSilencerOn;
}
/// <summary>
/// i rises by deltaTime / time each frame. With time 0.5 and 60 fps, that adds about 0.033 per
/// frame, so the move takes about 30 frames. Vector3.Lerp clamps t to 1, so the frame where i
/// overshoots lands exactly on endPos.
/// </summary>
IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
{
float i = 0.0f;
float rate = 1.0f/time;
while (i < 1.0f)
{
i += Time.deltaTime * rate;
thisTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
yield return null;
}
}

    /// <summary>
    /// Same timing as MoveObject. Quaternion.Lerp clamps t, so the last frame ends exactly on
    /// endPos.
    /// </summary>
    IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
    {
        float i = 0.0f;
        float rate = 1.0f / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.localRotation = Quaternion.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

}
