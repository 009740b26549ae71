/*
 * Drives a fire-mode selector. A tap on this object, or a call to SetMode, cycles through two or
 * three modes, plays a click and animates the selector by rotating or sliding it. It then swaps
 * the status sprite and writes the new mode to Prebacaj.modeOfFire. It also sets the shared static
 * Repertir.horizontalLimit: in single mode that limit is half the value captured from the repeater
 * in Start, and in the other modes it is the full value.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class FireRate : MonoBehaviour
{
	/// <summary>
	/// SetMode handles only 2 and 3; any other value makes a tap just play the sound.
	/// </summary>
	public float numberOfPos;
	public float rotateValue;
	private float halfFromRotate;
	[System.NonSerialized]
	private static float mhorizontalLimit;
	private Repertir repertir;
	private Prebacaj prebacaj;
	private int mode;
	private AudioSource sound;
	private Quaternion rotateTo;
	private Quaternion rotateFrom;
	[System.NonSerialized]
	public static bool isOptions;
	public float pos1;
	public float pos2;
	public float pos3;
	public Sprite[] sprite;
	private GameObject statusno;
	/// <summary>
	/// Mode number written to Prebacaj.modeOfFire when the two-position selector returns to its
	/// starting position.
	/// </summary>
	public int setMode;
	public bool icsStyle;
	public bool isNotRotateType;
	private Vector3 StartPos;
	private Vector3 EndPos;
	/// <summary>
	/// Added to local y, not x, to get EndPos for the sliding selector.
	/// </summary>
	public float VrednostTranslatePosX;
	public virtual void Start()
	{
		isOptions = false;
		StartPos = transform.localPosition;
		EndPos = new Vector3(transform.localPosition.x, transform.localPosition.y + VrednostTranslatePosX, transform.localPosition.z);
		halfFromRotate = rotateValue / 2f;
		// mode starts at numberOfPos, so the first tap takes the mode == numberOfPos branch on a
		// two-position selector and case 3 on a three-position one.
		mode = (int)numberOfPos;
		statusno = GameObject.Find("Canvas/status/rate button/rate status");
		sound = GameObject.Find("sounds/rate of fire").GetComponent<AudioSource>();
		repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		mhorizontalLimit = repertir.horizontalLimitSet;
	}
	public virtual void Update()
	{
		if (isOptions)
		{
			return;
		}
		int i = 0;
		while (i < Input.touches.Length)
		{
			Touch touch = Input.touches[i];
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == gameObject)
			{
				if (touch.phase == TouchPhase.Began)
				{
					SetMode();
				}
			}
			i++;
		}
	}
	public virtual void SetMode()
	{
		sound.Play();
		if (numberOfPos == 2f)
		{
			// Two-position cycle between numberOfPos and 1. With icsStyle, position 1 reports mode
			// 2 and leaves the limit unchanged. Otherwise it reports mode 1 and halves the limit,
			// e.g. 4 becomes 2.
			if (mode == numberOfPos)
			{
				mode = 1;
				if (icsStyle)
				{
					Prebacaj.modeOfFire = 2;
				}
				else
				{
					Prebacaj.modeOfFire = 1;
				}
				if (!icsStyle)
				{
					Repertir.horizontalLimit = mhorizontalLimit / 2f;
				}
				rotateFrom = transform.rotation;
				rotateTo = Quaternion.Euler(new Vector3(0f, 0f, pos2));
				if (!isNotRotateType)
				{
					StartCoroutine(RotateObject(transform, rotateFrom, rotateTo, 0.5f));
				}
				else
				{
					StartCoroutine(MoveObject(transform, StartPos, EndPos, 0.2f));
				}
				statusno.GetComponent<Image>().sprite = sprite[0];
				return;
			}
			// Back to the starting position, with the full limit, setMode and sprite[1].
			rotateFrom = transform.rotation;
			rotateTo = Quaternion.Euler(new Vector3(0f, 0f, pos1));
			if (!isNotRotateType)
			{
				StartCoroutine(RotateObject(transform, rotateFrom, rotateTo, 0.5f));
			}
			else
			{
				StartCoroutine(MoveObject(transform, EndPos, StartPos, 0.2f));
			}
			mode = (int)numberOfPos;
			Repertir.horizontalLimit = mhorizontalLimit;
			Prebacaj.modeOfFire = setMode;
			statusno.GetComponent<Image>().sprite = sprite[1];
		}
		else if (numberOfPos == 3f)
		{
			// The three-position cycle runs 3 → 2 → 1 → 3. Each case sets the next mode and its
			// sprite index, and only mode 1 uses the halved limit.
			switch (mode)
			{
			case 1:
				rotateFrom = transform.rotation;
				rotateTo = Quaternion.Euler(new Vector3(0f, 0f, pos1));
				// The three-position selector has no sliding variant, so with isNotRotateType it
				// does not move at all.
				if (!isNotRotateType)
				{
					StartCoroutine(RotateObject(transform, rotateFrom, rotateTo, 0.5f));
				}
				mode = 3;
				Repertir.horizontalLimit = mhorizontalLimit;
				Prebacaj.modeOfFire = 3;
				statusno.GetComponent<Image>().sprite = sprite[2];
				break;
			case 2:
				rotateFrom = transform.rotation;
				rotateTo = Quaternion.Euler(new Vector3(0f, 0f, pos3));
				if (!isNotRotateType)
				{
					StartCoroutine(RotateObject(transform, rotateFrom, rotateTo, 0.5f));
				}
				mode = 1;
				Repertir.horizontalLimit = mhorizontalLimit / 2f;
				Prebacaj.modeOfFire = 1;
				statusno.GetComponent<Image>().sprite = sprite[0];
				break;
			case 3:
				Repertir.horizontalLimit = mhorizontalLimit;
				// rotateFrom and rotateTo are swapped here and swapped again in the call, so the
				// tween still runs from the current rotation to pos2.
				rotateFrom = Quaternion.Euler(new Vector3(0f, 0f, pos2));
				rotateTo = transform.rotation;
				if (!isNotRotateType)
				{
					StartCoroutine(RotateObject(transform, rotateTo, rotateFrom, 0.5f));
				}
				mode = 2;
				Prebacaj.modeOfFire = 2;
				statusno.GetComponent<Image>().sprite = sprite[1];
				break;
			}
		}
	}
	public virtual IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
	{
		float i = 0f;
		// rate = 1 / time, so a time of 0.5 s gives rate 2 and t reaches 1 after about 0.5 s;
		// Quaternion.Lerp clamps any overshoot.
		float rate = 1f / time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			thisTransform.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
			yield return null;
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
	}
	public virtual void DisableTouch(bool setBool)
	{
		// isOptions is static, so this turns touch off or on for every FireRate instance at once.
		isOptions = setBool;
	}
}
