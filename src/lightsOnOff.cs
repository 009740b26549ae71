/*
 * Switches a light when this object is tapped, ignoring taps while Prebacaj.isOptions is set and
 * for 0.4 s after each tap. Without secondButton, translate makes the button slide between its
 * start position and setttings.EndPosT. Otherwise it shows or hides button, inverted by
 * inverseButton, together with imgLight and a sound. With secondButton set, the active states of
 * secondButton, button and imgLight are flipped instead. Start resets isOn to false.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
[RequireComponent(typeof(BoxCollider))]
public class lightsOnOff : MonoBehaviour
{
	public bool isOn;
	public GameObject button;
	public GameObject imgLight;
	public AudioSource sound;
	private bool disableM;
	public bool inverseButton;
	public GameObject secondButton;
	public LightSetttings setttings;
	public virtual void Start()
	{
		isOn = false;
		// Captured before any move, so Move can slide the button back here.
		setttings.startPosT = button.transform.localPosition;
	}
	public virtual void Update()
	{
		int i = 0;
		while (i < Input.touches.Length)
		{
			Touch touch = Input.touches[i];
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == gameObject)
			{
				if (touch.phase == TouchPhase.Began && !Prebacaj.isOptions && !disableM)
				{
					if (secondButton == null)
					{
						UkljuciSvetlo();
					}
					else
					{
						SecondButton();
					}
					StartCoroutine(DisableClick(0.4f));
				}
			}
			i++;
		}
	}
	public virtual void UkljuciSvetlo()
	{
		if (setttings.translate)
		{
			Move();
		}
		else if (!isOn)
		{
			isOn = true;
			if (!inverseButton)
			{
				button.SetActive(true);
			}
			else
			{
				button.SetActive(false);
			}
			imgLight.SetActive(true);
			sound.Play();
		}
		else
		{
			isOn = false;
			if (!inverseButton)
			{
				button.SetActive(false);
			}
			else
			{
				button.SetActive(true);
			}
			imgLight.SetActive(false);
			sound.Play();
		}
	}
	public virtual void SecondButton()
	{
		// Each object is inverted on its own, so they keep whatever pairing they had at the start.
		secondButton.SetActive(!secondButton.activeSelf);
		button.SetActive(!button.activeSelf);
		imgLight.SetActive(!imgLight.activeSelf);
	}
	public virtual void Move()
	{
		if (isOn)
		{
			imgLight.SetActive(false);
			StartCoroutine(Translate(button.transform, setttings.EndPosT, setttings.startPosT, 0.1f));
		}
		else
		{
			imgLight.SetActive(true);
			StartCoroutine(Translate(button.transform, setttings.startPosT, setttings.EndPosT, 0.1f));
		}
		// isOn flips after the tween starts, so the branch above reads the previous state; e.g.
		// false slides to EndPosT and lights imgLight.
		isOn = !isOn;
	}
	public virtual IEnumerator Translate(Transform @object, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0f;
		float rate = 1f / time;
		while (i < 1f)
		{
			i += Time.deltaTime * rate;
			@object.localPosition = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	private IEnumerator DisableClick(float time)
	{
		disableM = true;
		yield return new WaitForSeconds(time);
		disableM = false;
	}
}
