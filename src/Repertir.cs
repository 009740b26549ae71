/*
 * Turns touch input into the cocking motion of a weapon part and keeps the shared ammo state in
 * Prebacaj in step with it. Unless the weapon is a revolver or special, dragging slides the part
 * back along local x. Revolvers and special weapons instead rotate about z, and a pistol hammer
 * also turns with the drag. Update hands each move to DetectTargetPos, which chambers, ejects and
 * counts bullets as thresholds are crossed; on release it calls FinishHim, PistolFinish,
 * RevolverFinish or isSpecialFinish. Tapping goes through ClickDetectTarget and CMoveObject
 * instead. Coroutines animate each spring-back, holding isOptions and lockedTouch so Update
 * ignores touches meanwhile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[Serializable]
public class Repertir : MonoBehaviour
{
	/// <summary>
	/// Subtracted from horizontalLimitDefault to give ubacivanjePos. Example: horizontalLimitSet 1
	/// and a resting x of 0.2 give a default of 0.8, and with 0.5 here the part must reach x ≤ -0.3
	/// before a pull counts.
	/// </summary>
	public float kadDaIzbaciUbaci = 0.5f;
	/// <summary>
	/// Copied into the static horizontalLimit in Start. A drag is clamped to this distance, and a
	/// tap pulls exactly this far back from pointA.
	/// </summary>
	public float horizontalLimitSet;
	/// <summary>
	/// How far below its resting y the bullet starts when BulletIn slides it into place.
	/// </summary>
	public float bulletInValue;
	private Vector3 pointA;
	private Vector3 pointB;
	/// <summary>
	/// Accumulated drag for rotating parts, held in [-HammerRotation, 0] and negated to give the z
	/// angle.
	/// </summary>
	private float clampedz;
	private Quaternion rotateTo;
	private Quaternion rotateFrom;
	private Quaternion rotateToOk;
	private Quaternion rotateFromOk;
	/// <summary>
	/// Set when a pull crosses ubacivanjePos, so pull effects fire once per stroke; cleared on
	/// release.
	/// </summary>
	private bool repPullBool;
	/// <summary>
	/// Starts true so no release sound plays until a pull has happened.
	/// </summary>
	private bool repRealeaseBool = true;
	private AudioSource repPull;
	private AudioSource repRealease;
	private AudioSource hammerSound;
	private GameObject hammer;
	private GameObject ok;
	private GameObject bullet;
	private GameObject bullet_in;
	private GameObject ejectBullet;
	private GameObject ejectShell;
	/// <summary>
	/// Pull threshold on local x, used negated: the part must reach -ubacivanjePos or further.
	/// </summary>
	private float ubacivanjePos;
	public float HammerRotation = 30f;

	/// <summary>
	/// These statics are shared by every Repertir instance and reset in Start.
	/// </summary>
	public static float scrollDistanceX;
	public static float scrollDeltaX;
	public static float horizontalLimit;
	public static float horizontalLimitDefault;
	public static bool lockedTouch;
	public static bool firstTimeRep;
	public static bool isOptions;
	public static bool outMagazin;
	private Prebacaj prebacaj;
	private bool isTouching = true;
	public bool isShotgun;
	public bool isRevolver;

	private bool isPistol;
	private bool withHammer;
	public bool isSpecial;
	/// <summary>
	/// The part's resting local x. Drag distances are measured from it, so a position is
	/// scrollDistanceX + repOffSet.
	/// </summary>
	private float repOffSet;

	public GlobalTime myglobalTime;
	private Text text;
	private Vector3 bstartPos;
	private Vector3 bEndPos;
	private Vector3 startPosB;

	public bool isColt45;
	private Quaternion stR;
	private Quaternion enR;

	// Use this for initialization
	public void Start ()
	{
		// Only revolvers get their rotation targets here; a tap or Colt45Rep turns the part 20
		// degrees on z.
		if (isRevolver) {
			rotateTo = Quaternion.Euler (0, 0, 20);
			rotateFrom = Quaternion.identity;

			rotateToOk = Quaternion.identity;
			rotateFromOk = Quaternion.identity;
		}
		// A special gun is cocked through Colt45Rep too, which plays this sound.
		if (isColt45 || isSpecial) {
			hammerSound = GameObject.Find ("sounds/hammer").GetComponent<AudioSource> ();
		}
		clampedz = 0;
		prebacaj = GameObject.FindGameObjectWithTag ("ok").GetComponent<Prebacaj> ();
		ok = GameObject.FindGameObjectWithTag ("ok");

		horizontalLimit = horizontalLimitSet;
		repOffSet = this.transform.localPosition.x;
		// The travel left once the resting offset is taken off. Example: limit 1 and offset 0.2
		// give 0.8.
		horizontalLimitDefault = horizontalLimitSet - repOffSet;
		bullet_in = GameObject.Find ("Canvas/status/bullet_in");
		outMagazin = false;
		isOptions = false;
		firstTimeRep = false;
		lockedTouch = false;

		bullet = GameObject.FindGameObjectWithTag ("bullet");
		scrollDistanceX = transform.localPosition.x;
		pointA = transform.localPosition;

		repPull = GameObject.Find ("sounds/rep pull").GetComponent<AudioSource> ();
		repRealease = GameObject.Find ("sounds/rep release").GetComponent<AudioSource> ();

		clampedz = 0;
		// Zeroed after the assignment above, so every drag starts from the resting point.
		scrollDistanceX = 0;
		scrollDeltaX = 0;
		ejectBullet = GameObject.FindGameObjectWithTag ("eject bullet");
		ejectShell = GameObject.FindGameObjectWithTag("eject shell");
		text = GameObject.Find ("Canvas/status/Text").GetComponent<Text>();
		myglobalTime = GameObject.FindGameObjectWithTag ("ok").GetComponent<GlobalTime>();

		isPistol = prebacaj.isPistol;
		withHammer = prebacaj.pistol.withHammer;
		// The bullet animates from bulletInValue below its scene position up to that position, and
		// stays hidden until a pull chambers it.
		if (bullet != null) {
			bstartPos = new Vector3 (bullet.transform.localPosition.x, bullet.transform.localPosition.y - bulletInValue, bullet.transform.localPosition.z);
			bEndPos = new Vector3 (bullet.transform.localPosition.x, bullet.transform.localPosition.y, bullet.transform.localPosition.z);
			bullet.SetActive (false);
		}
		ubacivanjePos = horizontalLimitDefault - kadDaIzbaciUbaci;

		if (GameObject.FindGameObjectWithTag ("hammer") != null)
			hammer = GameObject.FindGameObjectWithTag ("hammer");
	}

	// Update is called once per frame
	public void Update ()
	{
		// isOptions is held true while the move coroutines run, which blocks all touch handling
		// until they finish.
		if (!isOptions) {

			for (var i = 0; i < Input.touches.Length; i++) {
				Touch touch = Input.touches [i];
				var ray = Camera.main.ScreenPointToRay (touch.position);
				var hitFromRay = new RaycastHit ();
				TouchPhase phase = touch.phase;
				switch (phase) {
				case TouchPhase.Began:
					if (Physics.Raycast (ray, out hitFromRay, 1000) &&
					    hitFromRay.collider.gameObject == this.gameObject) {
						// When a pistol part was left at its last position, the drag resumes from
						// where it is. Example: x -0.6 with offset 0.2 gives scrollDistanceX -0.8.
						if (prebacaj.pistol.IsAtLastPosition) {
							scrollDistanceX = transform.localPosition.x - repOffSet;
							scrollDeltaX = scrollDistanceX + repOffSet;
							prebacaj.pistol.IsAtLastPosition = false;
						}
						if (isColt45)
							Colt45Rep ();
						Debug.Log ("sdsdw");
					}
					break;

				case TouchPhase.Moved:
					if (Physics.Raycast (ray, out hitFromRay, 1000) && !isColt45) {
						if (hitFromRay.collider.gameObject == this.gameObject) {
							isTouching = true;
							if (!lockedTouch) {
								if (!isRevolver && !isSpecial) {
									scrollDeltaX = touch.deltaPosition.x;
									// Only backward movement sticks. Example: deltaPosition.x -50
									// at deltaTime 0.016 adds -1.6, clamped to -horizontalLimit;
									// rightward drags stop at 0, the resting point.
									scrollDistanceX = Mathf.Clamp (scrollDistanceX + scrollDeltaX * Time.deltaTime * 2f, -horizontalLimit, 0f);
									var newPos = scrollDistanceX + repOffSet;
									transform.localPosition = new Vector3 (newPos, transform.localPosition.y, transform.localPosition.z);
									if (isPistol && withHammer) {
										// The hammer follows the drag only until its z angle
										// reaches HammerRotation, where the drag's clamp stops
										// it; from there it is treated as cocked and left alone.
										if (!(hammer.transform.rotation.eulerAngles.z >= HammerRotation)) {
											clampedz = Mathf.Clamp (clampedz + touch.deltaPosition.x, -HammerRotation, 0f);
											Vector3 current = transform.rotation.eulerAngles;
											Vector3 next = new Vector3 (current.x, current.y, -clampedz);
											Quaternion hRot = hammer.transform.rotation;
											hRot.eulerAngles = next;
											hammer.transform.rotation = hRot;
										}
									}
									// Runs after every move so the thresholds are tested against
									// the new position.
									DetectTargetPos ();
								}
								else if (isSpecial) {
									// A vertical drag turns this part by up to HammerRotation
									// degrees; the turn is held or undone in isSpecialFinish.
									clampedz = Mathf.Clamp (clampedz + touch.deltaPosition.y, -HammerRotation, 0f);
									Vector3 current = transform.rotation.eulerAngles;
									Vector3 next = new Vector3 (current.x, current.y, -clampedz);
									Quaternion thisRot = transform.rotation;
									thisRot.eulerAngles = next;
									transform.rotation = thisRot;
								} else {
									clampedz = Mathf.Clamp (clampedz + touch.deltaPosition.y, -HammerRotation, 0f);
									Vector3 current = transform.rotation.eulerAngles;
									Vector3 next = new Vector3 (current.x, current.y, -clampedz);
									Quaternion thisRot = transform.rotation;
									thisRot.eulerAngles = next;
									transform.rotation = thisRot;

									// The ok object turns half as far, in the opposite direction.
									// Example: clampedz -30 puts this part at 30 and ok at -15.
									Vector3 nextOk = new Vector3 (current.x, current.y, clampedz / 2);
									Quaternion okRot = ok.transform.rotation;
									okRot.eulerAngles = nextOk;
									ok.transform.rotation = okRot;
								}
							}
						}
					}
					break;
				case TouchPhase.Ended:
					// Shotguns skip the finishing step on release.
					if (isTouching && !isShotgun) {
						if (!isRevolver && !isSpecial) {
							FinishHim ();
							isTouching = false;
							if (isPistol) {
								PistolFinish ();
								// Returning ends this frame's loop, so later touches in the same
								// frame are not handled.
								return;
							} else {
								scrollDistanceX = 0;
								scrollDeltaX = 0;
							}
							break;
						}
						else if (isRevolver) {
							clampedz = 0;
							RevolverFinish ();
						}
						else if(isSpecial) {
							isSpecialFinish ();
							isTouching = false;
						}
					}
					break;
				// A cancelled touch is finished exactly as an ended one.
				case TouchPhase.Canceled:
					if (isTouching && !isShotgun) {
						if (!isRevolver && !isSpecial) {
							FinishHim ();
							isTouching = false;
							if (isPistol) {
								PistolFinish ();
								return;
							} else {
								scrollDistanceX = 0;
								scrollDeltaX = 0;
							}
							break;
						} else if (isRevolver) {
							clampedz = 0;
							RevolverFinish ();
						}
						else if(isSpecial) {
							isSpecialFinish ();
							isTouching = false;
						}
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Cocks in a single step: rotates toward rotateTo over 0.2 s and marks Prebacaj ready to fire.
	/// The readyToFire check stops a second cock, and the bullet indicator shows only while the
	/// count is nonzero.
	/// </summary>
	public void Colt45Rep ()
	{
		if (!lockedTouch && !Prebacaj.readyToFire) {
			StartCoroutine (RotateObject (transform, rotateFrom, rotateTo, .2f));
			hammerSound.Play ();
			if(Prebacaj.countt != 0)
				bullet_in.SetActive (true);
			StartCoroutine (RotateOk (transform, rotateFromOk, rotateToOk, .2f));
			Prebacaj.readyToFire = true;
			Prebacaj.nategnut = true;
		}
	}

	/// <summary>
	/// A Colt45 is cocked on tap in Colt45Rep, so a release changes nothing for it.
	/// </summary>
	public virtual void RevolverFinish() {
		if (!isColt45) {
			// Under the cocking angle the part springs back through prenesi; once it reaches it touch
			// stays locked so the weapon remains cocked. One degree of tolerance, as the angle read
			// back can fall just short of it.
			if (!(transform.rotation.eulerAngles.z > HammerRotation-1)) {
				StartCoroutine (prenesi ());
				lockedTouch = false;
				isTouching = false;
			} else {
				lockedTouch = true;
			}
		}
	}
	/// <summary>
	/// Below the angle it springs back and clears readyToFire and nategnut; at the angle it sets
	/// both. Unlike RevolverFinish it never locks touch, and clampedz is reset either way so the
	/// next drag starts from zero.
	/// </summary>
	public void isSpecialFinish() {
		if (!isColt45) {
			if (!(transform.rotation.eulerAngles.z > HammerRotation-1)) {
				StartCoroutine (prenesi ());
				Prebacaj.readyToFire = false;
				lockedTouch = false;
				isTouching = false;
				Prebacaj.nategnut = false;
				clampedz = 0;
			} else {
				Prebacaj.readyToFire = true;
				Prebacaj.nategnut = true;
				clampedz = 0;
			}
		}
	}

	/// <summary>
	/// The same angle test as RevolverFinish, applied to the hammer; with no hammer found in Start,
	/// nothing happens.
	/// </summary>
	public void PistolFinish() {
		if (hammer != null) {
			if (!(hammer.transform.rotation.eulerAngles.z > HammerRotation-1)) {
				pistolHammerReset ();
				lockedTouch = false;
				isTouching = false;
				Prebacaj.nategnut = false;
			} else {
				lockedTouch = true;
				Prebacaj.nategnut = true;
			}
		}
	}
	/// <summary>
	/// The hammer returns over delayedTime / 4 only when the part sits at its last position.
	/// Example: 0.8 gives 0.2 s. Otherwise time stays 0, the rate is infinite, and the hammer is
	/// set to identity on the first step.
	/// </summary>
	public void pistolHammerReset() {
		float time = 0;
		if (prebacaj.pistol.IsAtLastPosition)
			time = Prebacaj.delayedTime / 2;
		Quaternion startPos = hammer.transform.rotation;
		Quaternion endPos = Quaternion.identity;
		StartCoroutine (RotateObject (hammer.transform, startPos, endPos, time / 2));
		scrollDistanceX = 0;
		scrollDeltaX = 0;
	}

	/// <summary>
	/// Waits 0.1 s, then reads the current rotations so the spring-back starts where the drag left
	/// the part. The locals shadow the fields of the same names.
	/// </summary>
	public IEnumerator prenesi() {
		yield return new WaitForSeconds (.1f);
		Quaternion rotateTo = transform.rotation;
		Quaternion rotateToOk = ok.transform.rotation;
		StartCoroutine (RotateObject (transform, rotateTo, Quaternion.identity, .2f));
		if(!isSpecial)
			StartCoroutine (RotateOk (transform, rotateToOk, rotateFromOk, .2f));
	}

	/// <summary>
	/// Works in three stages along the stroke. Crossing ubacivanjePos is the pull: once per stroke,
	/// it readies a bullet or ejects the chambered one. Coming back past the threshold slides a new
	/// bullet in. Reaching the resting x is the release. modeOfFire 1 blocks chambering at every
	/// stage.
	/// </summary>
	public void DetectTargetPos ()
	{
		if (transform.localPosition.x <= -ubacivanjePos && !repPullBool) {
			if (!prebacaj.isShotgun) {
//				Succesful Pull
				repRealeaseBool = false;
				repPull.Play ();
				// With outMagazin set, a pull only ejects what is chambered and clears
				// readyToFire.
				if (!outMagazin) {
					if (Prebacaj.countt != 0 && Prebacaj.modeOfFire != 1) {
						Prebacaj.readyToFire = true;
						bullet_in.SetActive (true);
					}
				} else {
					if (bullet.activeSelf) {
						bullet.SetActive (false);
						bullet_in.SetActive (false);
						// The particle speed is the inverse of the slider value. Example: 0.5
						// plays at double speed.
						ejectBullet.GetComponent<ParticleSystem> ().playbackSpeed = 1/prebacaj.sliderValue();
						ejectBullet.GetComponent<ParticleSystem> ().Play ();
						firstTimeRep = false;
						Prebacaj.readyToFire = false;
						if (!Prebacaj.ammo)
							Prebacaj.countt -= 1;
						text.text = "x " + Prebacaj.countt;
					}
				}
				// firstTimeRep is set after the first pull, so each later pull ejects the bullet
				// the previous stroke chambered. Prebacaj.ammo stops the count from dropping.
				if (firstTimeRep && !outMagazin && Prebacaj.countt != 0) {
					bullet.SetActive (false);
					bullet_in.SetActive (false);
					ejectBullet.GetComponent<ParticleSystem> ().playbackSpeed = 1/prebacaj.sliderValue();
					ejectBullet.GetComponent<ParticleSystem> ().Play ();
					if (!Prebacaj.ammo)
						Prebacaj.countt -= 1;
					text.text = "x " + Prebacaj.countt;
				}
				repPullBool = true;
				if (!outMagazin && Prebacaj.modeOfFire != 1)
					firstTimeRep = true;
			} else {
//				Shotgun Pull
				repRealeaseBool = false;
				repPull.Play ();
				// On a shotgun, isFired decides between a bullet and a shell particle; both take
				// one from the count.
				if (firstTimeRep && Prebacaj.countt != 0) {
					if (!Prebacaj.isFired) {
						bullet.SetActive (false);
						bullet_in.SetActive (false);
						ejectBullet.GetComponent<ParticleSystem> ().playbackSpeed = 1/prebacaj.sliderValue();
						ejectBullet.GetComponent<ParticleSystem> ().Play ();
						if (!Prebacaj.ammo)
							Prebacaj.countt -= 1;
						text.text = "x " + Prebacaj.countt;
					}
					else if (Prebacaj.isFired) {
						
						bullet.SetActive (false);
						bullet_in.SetActive (false);
						ejectShell.GetComponent<ParticleSystem>().playbackSpeed = 1/prebacaj.sliderValue();
						ejectShell.GetComponent<ParticleSystem> ().Play ();
						if (!Prebacaj.ammo)
							Prebacaj.countt -= 1;
						text.text = "x " + Prebacaj.countt;
					}
				}
				repPullBool = true;
				firstTimeRep = true;
			}
		}

		// Once the part comes forward past the threshold after a pull, a new bullet is shown and
		// slides in over 0.3 s.
		if (!bullet.activeSelf && transform.localPosition.x >= -ubacivanjePos && repPullBool && Prebacaj.countt != 0 && !outMagazin && Prebacaj.modeOfFire != 1) {
			bullet.SetActive (true);
			StartCoroutine (BulletIn (bullet.transform, bstartPos, bEndPos, 0.3f));
		}

		// Exact equality holds when the drag clamp sets scrollDistanceX to 0, putting x back at
		// repOffSet.
		if (transform.localPosition.x == repOffSet && !repRealeaseBool) {
			if (!outMagazin) {
				repPullBool = false;
				repRealease.Play ();
				repRealeaseBool = true;
				if (!outMagazin && Prebacaj.countt != 0 && Prebacaj.modeOfFire != 1) {
					Prebacaj.readyToFire = true;
					bullet_in.SetActive (true);
				}
				isOptions = false;
				Prebacaj.isOptions = false;
			}
		}
	}

	/// <summary>
	/// Springs the part back to pointA over delayedTime / 2 and slides the bullet in over
	/// delayedTime / 4. Example: 0.8 gives 0.4 s and 0.2 s. Touch stays locked until MoveObject
	/// ends.
	/// </summary>
	public void FinishHim ()
	{
		float time = Prebacaj.delayedTime / 2;
		if (!bullet.activeSelf && !outMagazin && Prebacaj.countt != 0 && repPullBool && Prebacaj.modeOfFire != 1) {
			bullet.SetActive (true);
			bullet_in.SetActive (true);
			StartCoroutine (BulletIn (bullet.transform, bstartPos, bEndPos, time / 2));
		}
		lockedTouch = true;
		pointB = transform.localPosition;

		StartCoroutine (MoveObject (transform, pointB, pointA, time));
	}


	/// <summary>
	/// The tap path. Special guns cock through Colt45Rep; revolvers rotate; any other weapon runs a
	/// full pull and release in CMoveObject.
	/// </summary>
	public void ClickDetectTarget ()
	{
		if (!isOptions) {
			if(prebacaj.specialGun.isSpecial) {
				if(!Prebacaj.readyToFire)
					Colt45Rep();
			}
			else {
				

				if (!isRevolver) {
					repPull.Play ();
					pointB = new Vector3 (pointA.x - horizontalLimit, pointA.y, pointA.z);
					StartCoroutine (CMoveObject (transform, pointA, pointB, .3f));
				} else {
					StartCoroutine (RotateObject (transform, rotateFrom, rotateTo, .2f));
					StartCoroutine (RotateOk (transform, rotateFromOk, rotateToOk, .2f));

				}
			}
		}
	}

	/// <summary>
	/// i grows by deltaTime / time, so the move lasts about time seconds, and Lerp clamps any
	/// overshoot past 1. At the end, input is unlocked and the part counts as back at rest.
	/// </summary>
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;
		Prebacaj.isOptions = true;
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			isOptions = true;
			thisTransform.localPosition = Vector3.Lerp (startPos, endPos, i);
			yield return null;
		}

		if (repPullBool)
			repRealease.Play ();
		repPullBool = false;
		scrollDistanceX = 0;
		scrollDeltaX = 0;
		lockedTouch = false;

		isOptions = false;
		Prebacaj.isOptions = false;
		prebacaj.pistol.IsAtLastPosition = false;
	}

	/// <summary>
	/// Clears Prebacaj.isFired only once the bullet has reached its end position.
	/// </summary>
	public IEnumerator BulletIn (Transform bullettransform, Vector3 s, Vector3 e, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			bullettransform.localPosition = Vector3.Lerp (s, e, i);
			yield return null;
		}

		Prebacaj.isFired = false;
	}

	/// <summary>
	/// Slides the bullet in over 0.35 s without moving the part.
	/// </summary>
	public void CallRepertir ()
	{
		StartCoroutine (BulletIn (bullet.transform, bstartPos, bEndPos, 0.35f));
	}

	public void DisableTouch (bool setBool)
	{
		isOptions = setBool;
	}

	/// <summary>
	/// After each frame's step it also clears lockedTouch and clampedz.
	/// </summary>
	public IEnumerator RotateObject (Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.rotation = Quaternion.Lerp (startPos, endPos, i);
			yield return null;
			lockedTouch = false;
			clampedz = 0;
		}
	}

	/// <summary>
	/// Sets the rotation of ok, not of the transform passed in.
	/// </summary>
	public IEnumerator RotateOk (Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
	{
		float i = 0.0f;
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			ok.transform.rotation = Quaternion.Lerp (startPos, endPos, i);
			yield return null;
			lockedTouch = false;
			clampedz = 0;
		}
	}

	/// <summary>
	/// Animates a full tap stroke. If the part is away from its resting x it is marked at its last
	/// position, so the pull is skipped and only the return runs. modeOfFire 1 plays the no-ammo
	/// sound and nothing moves.
	/// </summary>
	public IEnumerator CMoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0.0f;

		if (transform.localPosition.x == repOffSet) {
			prebacaj.pistol.IsAtLastPosition = false;
		}
		else {
			prebacaj.pistol.IsAtLastPosition = true;
			Prebacaj.readyToFire = false;
		}
			
		if (Prebacaj.modeOfFire == 1) {
			prebacaj.NoAmmoSoundPlay ();
			yield break;
		} else {
			
			Prebacaj.isOptions = true;
			isOptions = true;
			// Both halves run at 2 / time. Example: time 0.3 gives a 0.15 s pull and a 0.15 s
			// return.
			float rate = 1.0f / time / 0.5f;
			if (!prebacaj.pistol.IsAtLastPosition) {
				// An empty pistol does not move; it is only marked at its last position.
				if (Prebacaj.countt == 0 && isPistol) {
					prebacaj.pistol.IsAtLastPosition = true;
					Prebacaj.isOptions = false;
					isOptions = false;
					yield break;
				}
				while (i < 1.0f) {
					i += Time.deltaTime * rate;
					thisTransform.localPosition = Vector3.Lerp (startPos, endPos, i);
					yield return null;
				}
				// The same chamber and eject rules as DetectTargetPos, but with particle speed
				// fixed at 1.
				if (!outMagazin) {
					if (Prebacaj.countt != 0 && Prebacaj.modeOfFire != 1) {
						Prebacaj.readyToFire = true;
					}
				} else {
					if (bullet.activeSelf) {
						bullet.SetActive (false);
						ejectBullet.GetComponent<ParticleSystem> ().playbackSpeed = 1;
						ejectBullet.GetComponent<ParticleSystem> ().Play ();
						firstTimeRep = false;
						bullet_in.SetActive (false);
						Prebacaj.readyToFire = false;
						if (!Prebacaj.ammo)
							Prebacaj.countt -= 1;
						text.text = "x " + Prebacaj.countt;
					}
				}
				if (firstTimeRep && !outMagazin && Prebacaj.countt != 0) {
					bullet.SetActive (false);
					ejectBullet.GetComponent<ParticleSystem> ().playbackSpeed = 1;
					ejectBullet.GetComponent<ParticleSystem> ().Play ();
					if (!Prebacaj.ammo)
						Prebacaj.countt -= 1;
					text.text = "x " + Prebacaj.countt;
				}
				if (!bullet.activeSelf) {
					if (Prebacaj.countt != 0 && !outMagazin) {
						if (Prebacaj.modeOfFire != 1) {
							bullet.SetActive (true);
							StartCoroutine (BulletIn (bullet.transform, bstartPos, bEndPos, 0.3f));
						}
					} else
						bullet_in.SetActive (false);
				}
			}
			// An empty pistol stays pulled back instead of returning.
			if (Prebacaj.countt == 0 && isPistol) {
				repPullBool = false;
				isOptions = false;
				Prebacaj.isOptions = false;
				yield break;
			}
			repRealease.Play ();
			i = 0;
			rate = 1.0f / time*2;
			while (i < 1.0f) {
				i += Time.deltaTime * rate;
				thisTransform.localPosition = Vector3.Lerp (endPos, startPos, i);
				yield return null;
			}
			repPullBool = false;

			// After the return, the weapon is armed only while bullets remain and outMagazin and
			// modeOfFire 1 are both clear.
			if (!outMagazin && Prebacaj.modeOfFire != 1) {
				firstTimeRep = true;
				if (Prebacaj.countt != 0) {
					Prebacaj.readyToFire = true;
					bullet.SetActive (true);
					bullet_in.SetActive (true);
				}
			} else {
				firstTimeRep = false;
				Prebacaj.readyToFire = false;
			}

			// A pistol with more than one bullet left is no longer held at its last position.
			if (isPistol && Prebacaj.countt > 1) {
				prebacaj.pistol.IsAtLastPosition = false;
			}
			isOptions = false;
			Prebacaj.isOptions = false;
		}

	}
}
