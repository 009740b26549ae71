/*
 * Runs a load-then-fire cycle for a launcher. A tap on the ammunition collider loads a round when
 * none is loaded: it hides the collider and spawns an animated shell at point, which is destroyed
 * after 4.03 s. delay then blocks repeat loads for 0.3 s. A tap on this object or on okidac fires
 * only when a round is loaded. Firing plays a camera animation, then the explosion particles after
 * 1 s, and 2 s later shows the collider again for the next round. All taps are ignored while
 * Prebacaj.isOptions is set.
 */
using System.Collections;
using UnityEngine;
[System.Serializable]
public class Launcher : MonoBehaviour
{
	private bool isFired;
	private bool isLoaded;
	private bool isEmpty;
	public GameObject okidac;
	public GameObject AmmunitionColider;
	private Prebacaj prebacaj;
	private bool delay;
	public Transform point;
	public Transform shellPrefab;
	public ParticleSystem[] particleSystemExplode;
	public Launcher()
	{
		delay = true;
	}
	public virtual void Start()
	{
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
	}
	public virtual void Update()
	{
		if (Prebacaj.isOptions)
		{
			return;
		}
		int i = 0;
		while (i < Input.touches.Length)
		{
			Touch touch = Input.touches[i];
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit = default(RaycastHit);
			if (Physics.Raycast(ray, out hit, 1000))
			{
				if (hit.collider.gameObject == gameObject || hit.collider.gameObject == okidac.gameObject)
				{
					if (touch.phase == TouchPhase.Began)
					{
						StartCoroutine(Fire());
					}
				}
				if (hit.collider.gameObject == AmmunitionColider.gameObject)
				{
					if (touch.phase == TouchPhase.Began)
					{
						TestAnimClone();
					}
				}
			}
			i++;
		}
	}
	public virtual IEnumerator Fire()
	{
		if (isLoaded)
		{
			// Cleared before the first wait, so further taps during the 3 s sequence start
			// nothing.
			isLoaded = false;
			Animation animation = Camera.main.GetComponent<Animation>();
			animation.Play("LauncherFire");
			yield return new WaitForSeconds(1f);
			for (int i = 0; i < particleSystemExplode.Length; i++)
			{
				particleSystemExplode[i].Play();
			}
			yield return new WaitForSeconds(2f);
			AmmunitionColider.SetActive(true);
			Animation animation2 = AmmunitionColider.GetComponent<Animation>();
			animation2.Play("AmmoShowLauncher");
		}
	}
	public virtual void TestAnimClone()
	{
		if (delay == true && !isLoaded)
		{
			delay = false;
			AmmunitionColider.SetActive(false);
			Transform shell = UnityEngine.Object.Instantiate(shellPrefab, point.position, point.rotation) as Transform;
			Animation animation = shell.GetComponent<Animation>();
			animation.Play("launcherAmmoIn");
			UnityEngine.Object.Destroy(shell.gameObject, 4.03f);
			isLoaded = true;
			StartCoroutine(myWait());
		}
	}
	public virtual IEnumerator myWait()
	{
		yield return new WaitForSeconds(0.3f);
		delay = true;
	}
}
