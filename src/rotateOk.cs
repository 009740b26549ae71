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
		int e = 0;
		while (e < Input.touches.Length)
		{
			Touch s = Input.touches[e];
			Ray x = Camera.main.ScreenPointToRay(s.position);
			RaycastHit z = default(RaycastHit);
			if (s.phase == TouchPhase.Began && Physics.Raycast(x, out z, 1000) && z.collider.gameObject == gameObject)
			{
				isTouching = true;
				transform.localRotation = startRotation * Quaternion.Euler(new Vector3(0f, 0f, angle));
			}
			else if (isTouching && (s.phase == TouchPhase.Ended || s.phase == TouchPhase.Canceled))
			{
				isTouching = false;
				transform.localRotation = startRotation;
			}
			e++;
		}
	}
	public virtual void DisableTouch(bool setBool)
	{
		isOptions = setBool;
	}
}
