using UnityEngine;
/// <summary>
/// The trigger's tilt: a touch that begins on its own collider turns it about z by angle, and the
/// end or cancel of that touch turns it back.
/// </summary>
[System.Serializable]
public class rotateOk : MonoBehaviour
{
	public float angle = 20f;
	private Quaternion startRotation;
	private bool isTouching;
	private bool isOptions;
	public virtual void Start()
	{
		startRotation = transform.localRotation;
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
			if (touch.phase == TouchPhase.Began && Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == gameObject)
			{
				isTouching = true;
				transform.localRotation = startRotation * Quaternion.Euler(new Vector3(0f, 0f, angle));
			}
			else if (isTouching && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
			{
				isTouching = false;
				transform.localRotation = startRotation;
			}
			i++;
		}
	}
	public virtual void DisableTouch(bool setBool)
	{
		isOptions = setBool;
	}
}
