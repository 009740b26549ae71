using System;
using UnityEngine;

/// <summary>
/// The trigger of the revolver that SmithtRep cocks. A touch that begins on it while readyToFire
/// fires: the hammer clip and the fire sound play, and the cylinder and SmithtRep are set so that
/// the next cock readies it again.
/// </summary>
[Serializable]
public class SmithPreb : MonoBehaviour
{
	[NonSerialized]
	public static bool readyToFire;
	private Animation anim;
	private AudioSource fireSound;
	private Animator burenceAnimator;

	public virtual void Start ()
	{
		anim = GameObject.Find ("parts").GetComponent<Animation> ();
		fireSound = GameObject.Find ("sounds/fire").GetComponent<AudioSource> ();
		burenceAnimator = GameObject.FindGameObjectWithTag ("burence").GetComponent<Animator> ();
	}

	public virtual void Update ()
	{
		foreach (var touch in Input.touches)
		{
			Ray ray = Camera.main.ScreenPointToRay (touch.position);
			RaycastHit hit = new RaycastHit ();
			if (touch.phase == TouchPhase.Began && readyToFire && Physics.Raycast (ray, out hit, 1000) && hit.collider.gameObject == gameObject)
			{
				anim.Play ("SmithHammer");
				fireSound.Play ();
				readyToFire = false;
				burenceAnimator.SetInteger ("bure", 0);
				SmithtRep.canPlay = true;
			}
		}
	}
}
