/*
 * Zooms the main orthographic camera in and out by tweening both its size and its position,
 * between the position this object had at Start and endPos. The tween starts from a touch that
 * hits this object through the "camera options" camera, or from mZoom. zoom flips isZoomed and
 * runs the matching direction, then shows "-" or "+" on a UI text. DisableClick holds disableM for
 * half a second so that repeated taps are ignored.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class CameraIn : MonoBehaviour
{
	private Camera CamButtons;
	private bool isZoomed;
	private Camera mCamera;
	private float normalSize;
	public float zoomedSize;
	public float duration;
	private Vector3 startPos;
	public Vector3 endPos;
	private Text text;
	private bool disableM;
	public virtual void Start()
	{
		startPos = transform.position;
		CamButtons = GameObject.Find("camera options").GetComponent<Camera>();
		mCamera = Camera.main;
		normalSize = mCamera.orthographicSize;
		text = GameObject.Find("Canvas/status/zoom button/zoom").GetComponent<Text>();
		disableM = false;
	}
	public virtual void Update()
	{
		int i = 0;
		while (i < Input.touches.Length)
		{
			Touch touch = Input.touches[i];
			Ray ray = CamButtons.ScreenPointToRay(touch.position);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == gameObject)
			{
				if (touch.phase == TouchPhase.Began && !disableM)
				{
					StartCoroutine(zoom());
				}
			}
			i++;
		}
	}
	public virtual void mZoom()
	{
		StartCoroutine(zoom());
	}
	private IEnumerator DisableClick()
	{
		disableM = true;
		yield return new WaitForSeconds(0.5f);
		disableM = false;
	}
	public virtual IEnumerator zoom()
	{
		// Both entry points pass through this check, so a call during the 0.5 s lock does nothing.
		if (disableM)
		{
			yield break;
		}
		if (!isZoomed)
		{
			isZoomed = true;
			float i = 0f;
			// rate = 3 / duration makes each tween last a third of duration; e.g. duration 1.5
			// gives rate 2 and a 0.5 s tween.
			float rate = 3f / duration;
			StartCoroutine(DisableClick());
			while (i < 1f)
			{
				// Mathf.Lerp and Vector3.Lerp clamp t to 0..1, so the last frame lands exactly on
				// the target even when i passes 1.
				i += Time.deltaTime * rate;
				mCamera.orthographicSize = Mathf.Lerp(normalSize, zoomedSize, i);
				mCamera.transform.position = Vector3.Lerp(startPos, endPos, i);
				yield return null;
			}
			text.text = "-";
			yield break;
		}
		isZoomed = false;
		float i2 = 0f;
		float rate1 = 3f / duration;
		StartCoroutine(DisableClick());
		while (i2 < 1f)
		{
			i2 += Time.deltaTime * rate1;
			mCamera.orthographicSize = Mathf.Lerp(zoomedSize, normalSize, i2);
			mCamera.transform.position = Vector3.Lerp(endPos, startPos, i2);
			yield return null;
		}
		text.text = "+";
	}
}
