/*
 * Toggles item1 between two states when it is touched. It either slides item1's local position
 * between startPos1 and endPos1 over 0.5 s or, with RotationType, turns it between the Z angles
 * StartRotZ and EndRotZ over 0.3 s. IsOn tracks the state, and taps are ignored while
 * Prebacaj.isOptions is set or for 0.6 s after each toggle. The optional dugme object is hidden
 * when a slide starts and shown again when the slide ends.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
[RequireComponent(typeof(BoxCollider))]
public class ObjectToggle : MonoBehaviour
{
	public GameObject dugme;
	public GameObject item1;
	public Vector3 startPos1;
	public Vector3 endPos1;
	public bool IsOn;
	private bool disableM;
	public bool RotationType;
	public float StartRotZ;
	public float EndRotZ;
	private Quaternion endR;
	private Quaternion startR;
	public virtual void Start()
	{
		// An object marked on in the inspector slides to endPos1 at Start; a rotating one is not
		// turned and keeps its scene rotation.
		if (IsOn)
		{
			IsOn = true;
			if (dugme != null)
			{
				dugme.SetActive(false);
			}
			if (!RotationType)
			{
				StartCoroutine(MoveObject(item1.transform, startPos1, endPos1, 0.5f));
			}
		}
		// Assigning eulerAngles overwrites the whole quaternion, which gives pure Z rotations for
		// the two end states.
		startR.eulerAngles = new Vector3(0f, 0f, StartRotZ);
		endR.eulerAngles = new Vector3(0f, 0f, EndRotZ);
	}
	public virtual void Update()
	{
		int i = 0;
		while (i < Input.touches.Length)
		{
			Touch touch = Input.touches[i];
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == item1.gameObject)
			{
				if (touch.phase == TouchPhase.Began && !Prebacaj.isOptions && !disableM)
				{
					if (!RotationType)
					{
						ObjectOne();
					}
					else
					{
						RotateObject();
					}
				}
			}
			i++;
		}
	}
	public virtual void ObjectOne()
	{
		if (!IsOn)
		{
			IsOn = true;
			if (dugme != null)
			{
				dugme.SetActive(false);
			}
			StartCoroutine(MoveObject(item1.transform, startPos1, endPos1, 0.5f));
			StartCoroutine(DisableClick());
		}
		else
		{
			IsOn = false;
			// Hidden in both directions; MoveObject shows it again once the slide completes.
			if (dugme != null)
			{
				dugme.SetActive(false);
			}
			StartCoroutine(MoveObject(item1.transform, endPos1, startPos1, 0.5f));
			StartCoroutine(DisableClick());
		}
	}
	public virtual void RotateObject()
	{
		if (!IsOn)
		{
			IsOn = true;
			StartCoroutine(Rotate(item1.transform, startR, endR, 0.3f));
			StartCoroutine(DisableClick());
		}
		else
		{
			IsOn = false;
			StartCoroutine(Rotate(item1.transform, endR, startR, 0.3f));
			StartCoroutine(DisableClick());
		}
	}
	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0f;
		float rate = 1f / time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			thisTransform.localPosition = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		if (dugme != null)
		{
			dugme.SetActive(true);
		}
	}
	private IEnumerator DisableClick()
	{
		disableM = true;
		// The 0.6 s lock is longer than both tweens (0.5 s and 0.3 s), so a new toggle does not
		// start over a running tween.
		yield return new WaitForSeconds(0.6f);
		disableM = false;
	}
	public virtual IEnumerator Rotate(Transform @object, Quaternion startPos, Quaternion endPos, float time)
	{
		float step = 0f;
		float rate = 1f / time;
		while (step < 1f)
		{
			step += Time.deltaTime * rate;
			@object.transform.rotation = Quaternion.Lerp(startPos, endPos, step);
			yield return null;
		}
	}
}
