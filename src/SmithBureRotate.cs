using System.Collections;
using UnityEngine;
/// <summary>
/// The on-screen cylinder. RotateWhell turns it about z so that chamber n, of five set 72 degrees
/// apart, is up.
/// </summary>
[System.Serializable]
public class SmithBureRotate : MonoBehaviour
{
	public float time = 0.2f;
	public virtual void RotateWhell(int chamber)
	{
		Quaternion rotateTo = Quaternion.Euler(new Vector3(0f, 0f, (chamber - 1) * 72f));
		StartCoroutine(RotateObject(transform, transform.localRotation, rotateTo, time));
	}
	public virtual IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
	{
		float i = 0f;
		float rate = 1f / time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			thisTransform.localRotation = Quaternion.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
}
