/*
 * Turns a one-finger vertical drag on this object's collider into a tilt of up to 30 degrees about
 * z, applied in opposite directions to targetItem and ok, and springs both back after release.
 * Start caches the rest rotations that the release coroutines lerp back to. The static canPlay and
 * lockedTouch flags are shared by every instance.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SmithtRep : MonoBehaviour
{
	public GameObject targetItem;
	public bool firstBooleanEndRep;
	RaycastHit hit;
	public float clampedz;
	public Animator animatorHelp;
	public Animator burenceAnimator;
	public float rotationRate = 0.5f;
	[NonSerialized]
	public static bool priviRep;
	private float nextFire;
	public AudioClip repertir;
	public AudioClip repPushed;
	[NonSerialized]
	public static bool canPlay = true;
	[NonSerialized]
	public static bool lockedTouch  = false;
	[NonSerialized]
	public static bool lockedMode = false;
	public TextMesh text1;
	public Transform from;
	public Transform to;
	public Transform fromOk;
	public Transform toOk;
	public bool checkOne = true;
	public bool checkTwo = false;
	public Quaternion rotateTo;
	public Quaternion rotateFrom;
	public SmithPreb prebacaj;
	public GameObject ok;
	public Quaternion rotateToOk;
	public Quaternion rotateFromOk;
	public Animation anim;
	public GameObject parts;
	public SmithBureRotate rotate;
	public GameObject bureImage;
	public GameObject RealBure;
	public GameObject okCollider;
	public SmithPreb preb;

	public virtual void Start ()
	{
		// With multi-touch off, Input.touches reports at most one touch, so Update follows a
		// single finger.
		Input.multiTouchEnabled = false;
		rotateTo = to.rotation;
		rotateFrom = from.rotation;
		rotateToOk = toOk.rotation;
		rotateFromOk = fromOk.rotation;
		anim = parts.GetComponent<Animation>();
		
	}


	public virtual void Update ()
	{

	


        foreach(var touch in Input.touches)
        {

			Ray ray = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit hit = new RaycastHit();
            switch(touch.phase)
            {
				case TouchPhase.Began:
				

				break;

				case TouchPhase.Moved:
				// The drag only counts when the touch ray hits this object's own collider and no
				// release has locked it.
				if (Physics.Raycast (ray, out hit, 1000) && hit.collider != null && hit.collider.gameObject != null && hit.collider.gameObject == gameObject && !lockedTouch) 
				{
					RealBure.GetComponent<SmithPlayAnim>().enabled=false;
					okCollider.GetComponent<SmithPreb>().enabled = false;
					clampedz += touch.deltaPosition.y;
					// Example: from rest, a deltaPosition.y of -12 gives clampedz -12, so
					// targetItem gets z 12 and ok gets z -12.
					clampedz = Mathf.Clamp (clampedz, -30, 0);
					Vector3 rr = transform.rotation.eulerAngles;
					Vector3 helpVR = new Vector3 (rr.x, rr.y, -clampedz);
					Quaternion helpQuat = targetItem.transform.rotation;
					helpQuat.eulerAngles = helpVR;
					targetItem.transform.rotation = helpQuat;
					Vector3 helpVROk = new Vector3 (rr.x, rr.y, clampedz);
					Quaternion helpQuatOk = ok.transform.rotation;
					helpQuatOk.eulerAngles = helpVROk;
					ok.transform.rotation = helpQuatOk;
					// Setting bure to 1 makes this run once until bure is set back to 0.
					if (transform.rotation.eulerAngles.z >= 10 && burenceAnimator.GetInteger("bure") == 0) 
					{
						burenceAnimator.SetInteger("bure",1);
						if(canPlay)
						{
							rotateWhell();
							SmithPreb.readyToFire = true;
						}
					}
				}

				break;
				case TouchPhase.Stationary:

				break;

				case TouchPhase.Ended:
				// eulerAngles.z reads in 0..360, so a tilt of -12 reads as 348 and locks; only
				// 0..30 springs back.
				if(transform.rotation.eulerAngles.z <=30)
				{
					StartCoroutine(prenesi());
					lockedTouch = false;
					clampedz =0;
				}
				else
				{
					lockedTouch = true;
				}
					
				// Re-enabled after every release, whichever branch ran, undoing the drag-time
				// disabling.
				RealBure.GetComponent<SmithPlayAnim>().enabled=true;
				okCollider.GetComponent<SmithPreb>().enabled = true;
				break;

				case TouchPhase.Canceled:

					if(transform.rotation.eulerAngles.z <=30)
					{
						StartCoroutine(prenesi());
						lockedTouch = false;
						clampedz =0;
					}
					else
					{
						lockedTouch = true;
					}

				RealBure.GetComponent<SmithPlayAnim>().enabled=true;
				okCollider.GetComponent<SmithPreb>().enabled = true;
				
				break;


			}
			
        }

    }



	public virtual IEnumerator prenesi()
	{
		yield return new WaitForSeconds (0.3f);
		// While the hammer animation plays, no spring-back happens and the tilt stays.
		if (!anim.IsPlaying ("SmithHammer")) 
		{
			// The current rotations become the lerp start, so the return begins wherever the drag
			// stopped.
			rotateTo = transform.rotation;
			rotateToOk = ok.transform.rotation;
			StartCoroutine (RotateObject (transform, rotateTo, rotateFrom, 0.2f));
			StartCoroutine (RotateOk (transform, rotateToOk, rotateFromOk, 0.2f));
		}
	}

	public virtual IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time) 
	{
		float i = 0;
		float rate = 1 / time;
		while (i < 1)
		{
			// With time 0.2 the rate is 5, so i passes 1 after about 0.2 seconds; Lerp clamps i to
			// 1.
			i += Time.deltaTime * rate ;
			thisTransform.rotation = Quaternion.Lerp (startPos, endPos,i);
			yield return null;
			// Cleared on every frame of the return, so a new drag starts from zero.
			lockedTouch = false;
			clampedz =0;
		}
	}

	public virtual IEnumerator RotateOk(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time) 
	{
		float i = 0;
		float rate = 1 / time;
		while (i < 1)
		{
			i += Time.deltaTime * rate ;
			ok.transform.rotation = Quaternion.Lerp (startPos, endPos,i);
			yield return null;
			lockedTouch = false;
			clampedz =0;
		}
	}

	/// <summary>
	/// Once canPlay is false, later drags no longer set SmithPreb.readyToFire until canPlay is true
	/// again.
	/// </summary>
	public virtual void rotateWhell()
    {
		canPlay = false;
    }

}
