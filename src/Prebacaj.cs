/*
 * Drives one on-screen firearm. It turns touches on the weapon's own collider, a fire button and
 * device shake into shots with sound, muzzle flash, smoke, recoil animation and a round counter.
 * Start links the component to scene objects found by path or tag and restores the saved options.
 * Update then routes input by modeOfFire to Shoot for pistols, rifles and shotguns, to ShotSpec
 * for the special gun, or to DisableSprite for the revolver's five chambers. A shot needs counter,
 * the seconds since the last shot, to exceed delayedTime, which scales with the speed slider, and
 * it needs readyToFire to be set. Static fields such as isOptions, readyToFire, countt and
 * posCount carry state between these coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Static fields keep one shared copy for every instance. Start resets most of them, but it takes
/// countt from GlobalTime.Count and never resets posCount or counterAd.
/// </summary>
[System.Serializable]

public class Prebacaj: MonoBehaviour
{

    /// <summary>
    /// Rounds left, shown as "x N" in the status text. Shots subtract one unless ammo is true, and
    /// shotgun shots in Shoot and ShotSpec never subtract.
    /// </summary>
    [System.NonSerialized]
    public static int countt;
    /// <summary>
    /// Legacy Animation on "parts". Clips are looked up as ImePuske + " fire" and ImePuske + "
    /// reload", so ImePuske must match the clip name prefix exactly.
    /// </summary>
    Animation anim;
    bool isTouching = true;
    bool lockedTouch;
    GlobalTime myglobalTime;
    /// <summary>
    /// Seconds into the fire clip at which a shot restarts it when the previous fire clip is still
    /// playing, so quick follow-up shots skip the clip's opening.
    /// </summary>
    public float animTime = 0.1f;
    [System.NonSerialized]
    public static float delayedTime;
    /// <summary>
    /// Time since the last shot: Update adds Time.deltaTime each frame, shots set it to 0, and
    /// RotateObject holds it at 0 while rep turns.
    /// </summary>
    float counter;
    /// <summary>
    /// Distance along local x that MovableRep moves back on each shot; startPosRep is EndPos
    /// shifted by minus this value.
    /// </summary>
    public float recoilValue;
    public bool  isShotgun;
    public bool isPistol;
    /// <summary>
    /// Rest x of rep, captured in Start. Touch and FireClick fire only while rep sits exactly at
    /// this x, so a slide or pump that has not fully returned blocks the trigger.
    /// </summary>
    float  repOffSet;
    public Pistol  pistol;
    public Revolver  revolver;
    public bool  isRifle;
    Repertir  repertirScript;
    /// <summary>
    /// Copied into static modeOfFire at Start. Mode 1 only plays the empty click. Mode 2 fires once
    /// per new touch. Mode 3 tries to fire on every frame a finger rests on the weapon, with the
    /// rate limited by delayedTime.
    /// </summary>
    public int  SetModeOfFire;
    [System.NonSerialized]
    public static int modeOfFire;
    [System.NonSerialized]
    public  static bool isFired;
    public UnityEngine.Transform MovableRep;
    /// <summary>
    /// Limits the not-ready click from Shoot and ShotSpec to one per press; a touch in the Began
    /// phase sets it back to true, but FireClick does not.
    /// </summary>
    bool  PlayEmptyOnce = true;
    bool  slow;
    bool  smoke = true;
    [System.NonSerialized]
    public static bool ammo;
    bool  vibrate;
    bool  isOrientation;

    [System.NonSerialized]
    public static bool shake;
    [System.NonSerialized]
    public static bool readyToFire;
    /// <summary>
    /// Forward z step for the smoke emitter while the suppressor is on. An unsuppressed shot puts
    /// the emitter back to smokeStartPos.
    /// </summary>
    public float pomerajSmoke;
    public string  ImePuske;
    public GameObject  bullet;
    public GameObject BulletPrefab;
    AudioSource fireSound;
    AudioSource fireSoundSuppressed;
    AudioSource notLoadedSound;
    ParticleSystem smokeParticle;
    Vector3 smokeStartPos;
    ParticleSystem flashParticle;
    [System.NonSerialized]
    public  static bool isSuppressor;
    [System.NonSerialized]
    private static Slider slider;
    Toggle toogleAmmo, toogleScreen, toogleSmoke, toogleVibrate, toogleShake;
    Text text;
    [System.NonSerialized]
    public static bool isOptions;
    /// <summary>
    /// Object tagged "rep", or "hammer" for a hammer revolver that has no "rep". It stays null for
    /// a revolver without hammer, and the rep == null checks let such a gun fire.
    /// </summary>
    GameObject rep;
    GameObject ejectShell;
    /// <summary>
    /// startPosRep is MovableRep's rest position moved back by recoilValue, and EndPos is the rest
    /// position itself. Both are set only for guns that are neither revolver nor special.
    /// </summary>
    Vector3 startPosRep;
    Vector3 EndPos;
    /// <summary>
    /// Threshold on the magnitude of Input.acceleration, which is measured in units of gravity. A
    /// device lying still reads about 1, so the default of 2 needs a sharp jolt.
    /// </summary>
    public float kEraseAccelerationThreshold = 2f;
    GameObject bullet_in;
    /// <summary>
    /// jc and jo are filled only outside the editor. Every jo.Call below sits behind the same
    /// Application.isEditor check.
    /// </summary>
    public AndroidJavaClass jc;
    public AndroidJavaObject jo;
    /// <summary>
    /// While true, RotateObjectPistol leaves the hammer down after its fall; this class only resets
    /// it, in Start.
    /// </summary>
    [System.NonSerialized]
    public static bool magOut;
    /// <summary>
    /// Counts events before SendMessage("CallInterstitialShow"). counterAd starts at 2 and is
    /// tested before it is incremented, so the message goes out on the third event (2, 3, then 4 ≥
    /// 4). After the reset to 0 and the increment to 1, it goes out on every fourth event.
    /// </summary>
    int adInt = 4;
    Animator BureAnimator;
    [System.NonSerialized]
    public static bool fire1;
    [System.NonSerialized]
    public static bool fire2;
    [System.NonSerialized]
    public static bool fire3;
    [System.NonSerialized]
    public static bool fire4;
    [System.NonSerialized]
    public static bool fire5;
    [System.NonSerialized]
    public static bool fire6;
    public specialGunz specialGun;
    [System.NonSerialized]
    public static int counterAd = 2;
    [System.NonSerialized]
    public static int posCount = 5;
    
   

    public void Start()
    {
     
        // nategnut starts false, so HammerAttack and HammerAttackSpec do nothing until it turns
        // true. In this class, only a completed return swing in RotateObjectPistol sets it.
        nategnut = false;
        isSuppressor = false;
        if (!Application.isEditor)
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        // && binds tighter than ||, so this branch runs for a pistol with hammer or for any
        // special gun.
        if (isPistol && pistol.withHammer || specialGun.isSpecial)
        {
            pistol.hammer = GameObject.FindGameObjectWithTag("hammer");
            pistol.IsAtLastPosition = false;
        }
        magOut = false;
        // The bullet_in status object starts hidden. Shoot and ShotSpec later show it only while
        // readyToFire is true.
        bullet_in = GameObject.Find("Canvas/status/bullet_in"); bullet_in.SetActive(false);
        readyToFire = false;
        isTouching = true;
        lockedTouch = false;
        isFired = false;
        isOptions = false;
        // With multitouch off, only one finger is reported, so a second finger cannot trigger a
        // second shot in the same frame.
        Input.multiTouchEnabled = false;
        modeOfFire = SetModeOfFire;
        slider = GameObject.Find("Canvas/menu/slider").GetComponent<Slider>();
        // Restores the saved speed scale. It feeds delayedTime below and the 1/slider playback
        // speeds used in every shot.
        slider.value = PlayerPrefs.GetFloat("slider", 0);

        // Non-revolvers always look up "rep"; a revolver does so only when it has a hammer, trying
        // "rep" first and then "hammer".
        if (!revolver.isRevolver)
        {
            rep = GameObject.FindGameObjectWithTag("rep");
            repertirScript = rep.GetComponent<Repertir>();
            repOffSet = rep.transform.localPosition.x;
        }
        else if(revolver.withHammer)
        {
            if (GameObject.FindGameObjectWithTag("rep") != null)
            {
                rep = GameObject.FindGameObjectWithTag("rep");
                repertirScript = rep.GetComponent<Repertir>();
                repOffSet = rep.transform.localPosition.x;
            }
            else if(GameObject.FindGameObjectWithTag("hammer") != null)
            {
                rep = GameObject.FindGameObjectWithTag("hammer");
                repertirScript = rep.GetComponent<Repertir>();
                repOffSet = rep.transform.localPosition.x;
            }
        }
        // A revolver starts loaded: readyToFire and all five chamber flags are set. Each
        // revolverBullets[i] is found by tag "revbullet" + i, so the tags must run from revbullet0
        // up to one less than the array length.
        if (revolver.isRevolver)
        {
            revolver.animBure = GameObject.Find("parts/pivot/lrc1_bure").GetComponent<Animator>();
            BureAnimator = GameObject.FindGameObjectWithTag("burence").GetComponent<Animator>();
            if (revolver.RotationImage)
            {
                kapisla1 = GameObject.Find("BurenceImage/bullet1");
                kapisla2 = GameObject.Find("BurenceImage/bullet2");
                kapisla3 = GameObject.Find("BurenceImage/bullet3");
                kapisla4 = GameObject.Find("BurenceImage/bullet4");
                kapisla5 = GameObject.Find("BurenceImage/bullet5");
            }
            if (revolver.RotationImage)
            rotate = GameObject.Find("BurenceImage").GetComponent<SmithBureRotate>();
            readyToFire = true;
            fire1 = true;
            fire2 = true;
            fire3 = true;
            fire4 = true;
            fire5 = true;
            for (int i = 0; i < revolver.revolverBullets.Length;i++)
            {
                revolver.revolverBullets[i] = GameObject.FindGameObjectWithTag("revbullet" + i);
            }
        }
        anim = GameObject.Find("parts").GetComponent<Animation>();
        myglobalTime = GetComponent<GlobalTime>();
        toogleAmmo = GameObject.Find("Canvas/menu/Unlimited").GetComponent<Toggle>();
        toogleScreen = GameObject.Find("Canvas/menu/Screen Rotation").GetComponent<Toggle>();
        toogleSmoke = GameObject.Find("Canvas/menu/Smoke").GetComponent<Toggle>();
        toogleVibrate = GameObject.Find("Canvas/menu/Vibration").GetComponent<Toggle>();
        toogleShake = GameObject.Find("Canvas/menu/Shake").GetComponent<Toggle>();
        // countt is copied from GlobalTime.Count and shown right away as "x N".
        countt = myglobalTime.Count;
        ejectShell = GameObject.FindGameObjectWithTag("eject shell");
        fireSound = GameObject.Find("sounds/fire").GetComponent<AudioSource>();
        notLoadedSound = GameObject.Find("sounds/no ammo").GetComponent<AudioSource>();
        fireSoundSuppressed = GameObject.Find("sounds/fire silence").GetComponent<AudioSource>();
        smokeParticle = GameObject.Find("muzzle flash/smoke").GetComponent<ParticleSystem>();
        flashParticle = GameObject.Find("muzzle flash/flash").GetComponent<ParticleSystem>();
        smokeStartPos = smokeParticle.transform.localPosition;
        text = GameObject.Find("Canvas/status/Text").GetComponent<Text>();
        text.text = "x " + countt;
        // Recoil endpoints are captured only for guns that move MovableRep through TranslateRep,
        // so MovableRep must be assigned for them.
        if (!revolver.isRevolver && !specialGun.isSpecial)
        {
            startPosRep = new Vector3(MovableRep.transform.localPosition.x - recoilValue, MovableRep.transform.localPosition.y, MovableRep.transform.localPosition.z);
            EndPos = MovableRep.transform.localPosition;
        }
        // For example, delayedTimeMain 0.4 with the slider at 1.5 gives a 0.6 s cooldown before
        // the first shot.
        delayedTime = myglobalTime.delayedTimeMain * sliderValue();
        // Each option is stored in PlayerPrefs as 0 or 1. Smoke defaults to on and the other
        // options to off, and each value is pushed both into its toggle and into the matching
        // field.
        if (PlayerPrefs.GetInt("ammo", 0) == 1)
        {
            toogleAmmo.isOn = true;
            ammo = true;
        }
        else
        {
            toogleAmmo.isOn = false;
            ammo = false;
        }
        // Both branches force landscape-right; the saved option only decides whether autorotation
        // to landscape-right is allowed.
        if(PlayerPrefs.GetInt("screen", 0) == 1)
        {
            toogleScreen.isOn = true;
            isOrientation = true;
            Screen.autorotateToLandscapeRight = isOrientation;
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }
        else
        {
            toogleScreen.isOn = false;
            isOrientation = false;
            Screen.autorotateToLandscapeRight = isOrientation;
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }
        if(PlayerPrefs.GetInt("smoke", 1) == 1)
        {
            toogleSmoke.isOn = true;
            smoke = true;
        }
        else
        {
            toogleSmoke.isOn = false;
            smoke = false;
        }
        if (PlayerPrefs.GetInt("vibrate", 0) == 1)
        {
            toogleVibrate.isOn = true;
            vibrate = true;
        }
        else
        {
            toogleVibrate.isOn = false;
            vibrate = false;
        }
        if (PlayerPrefs.GetInt("shake", 0) == 1)
        {
            toogleShake.isOn = true;
            shake = true;
        }
        else
        {
            toogleShake.isOn = false;
            shake = false;
        }
    }
    public void Update()
    {
        // Shake firing example: a resting reading of (0, -1, 0) has magnitude 1 and does nothing.
        // A jolt of (1.5, -1.5, 0.5) gives √4.75 ≈ 2.18, which is at least the default 2, so it
        // fires.
        if (shake)
        {
            // Get Input for axis
            Vector3 dir = Input.acceleration;
            var x = dir.x;
            var y = dir.y;
            var z = dir.z;
            var magnitude = Mathf.Sqrt(x * x + y * y + z * z);
            // Shake ignores modeOfFire and the rep position, but each coroutine still enforces its
            // own cooldown, so holding the shake fires at most once per delayedTime.
            if (magnitude >= kEraseAccelerationThreshold && !isOptions)
            {
                if (revolver.isRevolver)
                StartCoroutine(DisableSprite());
                else
                StartCoroutine(Shoot()); 
            }
        }
        int fingerId = 0;
        // While not in options, anim.isPlaying is copied each frame into Repertir.isOptions and
        // isFired, so Repertir stays held while any clip on "parts" plays.
        if (!isOptions)
        {
            if (anim.isPlaying)
            {
                Repertir.isOptions = true;
                isFired = true;
            }
            else
            {
                Repertir.isOptions = false;
                isFired = false;
            }
            for (int i = 0; i < Input.touches.Length; i++)
            {
              
                Touch currentTouch = Input.touches[i];
                Ray ray = Camera.main.ScreenPointToRay(currentTouch.position);
                RaycastHit hit = new RaycastHit();
                if (Physics.Raycast(ray, out hit, 1000))
                {
                  
                    
                    fingerId = currentTouch.fingerId;
                 
                    
                    // A touch counts only when it is not over a UI element and its ray hits this
                    // object's own collider within 1000 units.
                    if (EventSystem.current.IsPointerOverGameObject(fingerId) == false && hit.collider.gameObject == gameObject)
                    {
                        isTouching = true;

                        // Checked for every touch phase, including Moved and Stationary, so mode 3
                        // keeps firing while the finger is held. The counter > delayedTime test
                        // inside each coroutine sets the rate.
                        if (modeOfFire == 3)
                            if (rep == null || rep.transform.localPosition.x == repOffSet)
                            {
                                // A shotgun also needs rep at its rest x, because its pump must be
                                // fully forward before it can fire.
                                if (isShotgun)
                                {
                                    if (rep.transform.localPosition.x == repOffSet)
                                        StartCoroutine(Shoot()); 
                                }
                                else if (isPistol)
                                    StartCoroutine(Shoot());
                                else if (revolver.isRevolver)
                                    StartCoroutine(DisableSprite());
                                else if (specialGun.isSpecial)
                                {
                                    // Two ShotSpec coroutines are started in the same frame. The
                                    // first resets the cooldown, so the second does not fire.
                                    StartCoroutine(ShotSpec());
                                    StartCoroutine(ShotSpec());
                                }
                                else
                                    StartCoroutine(Shoot()); 
                            }

                    }




                }


                // The phase switch runs even when the ray above missed. Began casts its own ray,
                // while Ended and Canceled need no hit.
                switch (currentTouch.phase)
                {
                    case TouchPhase.Began:
                        if (Physics.Raycast(ray, out hit, 1000) && EventSystem.current.IsPointerOverGameObject(fingerId) == false && hit.collider.gameObject == gameObject)
                        {
                            PlayEmptyOnce = true;
                             if (modeOfFire == 2)
                                if (rep == null || rep.transform.localPosition.x == repOffSet)
                                {
                                    if (isShotgun)
                                    {
                                        if (rep.transform.localPosition.x == repOffSet)
                                            StartCoroutine(Shoot());
                                    }
                                    else if (isPistol)
                                        StartCoroutine(Shoot());
                                    else if (revolver.isRevolver)
                                        StartCoroutine(DisableSprite());
                                    else if (specialGun.isSpecial)
                                        StartCoroutine(ShotSpec());
                                    else
                                        StartCoroutine(Shoot());
                                }
                            // The empty click plays in mode 1, and also in any mode when countt is
                            // 0, in addition to whatever the coroutine does for an empty gun.
                            if(modeOfFire == 1 || countt == 0)
                            notLoadedSound.Play();
                        }
                        break;
                       
                    // Ending or cancelling a touch calls FinishHim once per press; isTouching
                    // stops it from repeating.
                    case TouchPhase.Ended:
                        if (isTouching)
                        {
                            FinishHim();
                            isTouching = false;
                        }
                        break;
                    case TouchPhase.Canceled:
                        if (isTouching)
                        {
                        
                            FinishHim();
                            isTouching = false;
                        } break;
                    
                    
                }
            }
        }
        counter += Time.deltaTime;
    }

    /// <summary>
    /// Fires one round for pistols, rifles and shotguns. It checks, in order, rounds left, cooldown
    /// and readyToFire. An empty gun drops the hammer, a cooldown miss does nothing, and a gun that
    /// is not ready clicks once per press.
    /// </summary>
    public virtual IEnumerator Shoot()
    {
        anim[ImePuske + " fire"].speed = 1 / slider.value;
        delayedTime = myglobalTime.delayedTimeMain * slider.value;
        if (countt != 0)
        {
            if (counter > delayedTime)
            {
                if (readyToFire)
                {
                    // isOptions blocks touch, shake and FireClick until something clears it; for
                    // non-shotguns, TranslateRep clears it when the slide returns.
                    isOptions = true;
                    if (!isShotgun)
                    {
                        if (pistol.withHammer)
                        {
                            // The hammer's fall lasts delayedTime/4 (see HammerAttack), and the
                            // wait has the same length, so the slide starts as the hammer lands.
                            // For example, with a 0.3 s cooldown, both take 0.075 s.
                            HammerAttack();
                            yield return new WaitForSeconds(delayedTime / 4);
                            
                        }
                        // The slide moves from rest (EndPos) back to startPosRep. TranslateRep's
                        // time is delayedTime/3, so the back stroke takes delayedTime/6 and the
                        // return takes delayedTime/3.
                        StartCoroutine(TranslateRep(MovableRep, EndPos, (startPosRep), delayedTime / 3));
                    }
                    else
                    {

                        // A shotgun has no slide movement here; it clears readyToFire, so the pump
                        // action has to make it ready again.
                        readyToFire = false;
                        isFired = true;

                    }


                    // If a fire clip is still playing, it is stopped and restarted at animTime
                    // rather than queued, so every shot shows its own recoil.
                    if (anim.isPlaying)
                    {
                        anim.Stop();
                        anim[ImePuske + " fire"].time = animTime;
                        anim.Play(ImePuske + " fire");
                    }
                    else
                    anim.Play(ImePuske + " fire");
                    if (vibrate && Application.isEditor == false)
                        jo.Call("Vibrate", 50);
                    fireSound.pitch = 1 / slider.value;
                    fireSoundSuppressed.pitch = 1 / slider.value;
                    // The flash and smoke particles play at twice the inverse slider speed; for
                    // example, slider 2 gives a playback speed of 1.
                    flashParticle.GetComponent<ParticleSystem>().playbackSpeed = (1 / slider.value) * 2;
                    if (isSuppressor == false)
                    {
                        fireSound.PlayOneShot(fireSound.clip, 1.0f);
                        flashParticle.GetComponent<ParticleSystem>().Play();
                        smokeParticle.transform.localPosition = smokeStartPos;


                    }
                    else
                    {
                        fireSoundSuppressed.PlayOneShot(fireSoundSuppressed.clip, 1.0f);
                        // Repeated suppressed shots push the smoke forward by pomerajSmoke each
                        // time while z is under 20. A start z of 0 with a step of 5 gives 5, 10,
                        // 15 and 20, and then the emitter stops moving.
                        if (smokeParticle.transform.localPosition.z < 20)
                        {
                            smokeParticle.transform.localPosition = new Vector3(smokeParticle.transform.localPosition.x, smokeParticle.transform.localPosition.y, smokeParticle.transform.localPosition.z + pomerajSmoke);

                        }

                    }
                    if (smoke)
                    {
                        smokeParticle.GetComponent<ParticleSystem>().playbackSpeed = (1 / slider.value) * 2;
                        smokeParticle.GetComponent<ParticleSystem>().Play();
                    }

                    // The text is refreshed even for shotguns, whose count does not change here.
                    if (ammo == false)
                    {   if(!isShotgun)
                       countt--;
                        text.text = "x " + countt;
                    }
                    counter = 0;
                    // The shotgun keeps Repertir held for a full delayedTime before its pump can
                    // move.
                    if (isShotgun)
                    {
                        Repertir.isOptions = true;
                            yield return new WaitForSeconds(delayedTime);
                        Repertir.isOptions = false;
                    } 
                    
                    // The last round hides the bullet model, clears readyToFire and counts one
                    // event toward the adInt message.
                    if (countt == 0)
                    {
                        bullet.SetActive(false);
                        readyToFire = false;
                        if(counterAd >= adInt){
                            SendMessage("CallInterstitialShow");
                            counterAd = 0;
                        }
                        counterAd++;
                    }

                }
                else
                {
                    if (PlayEmptyOnce == true)
                    {
                        notLoadedSound.Play();
                        PlayEmptyOnce = false;

                    }

                }
                // Reached only when the cooldown has passed, so bullet_in follows readyToFire only
                // after a real attempt to fire.
                if (readyToFire)
                    bullet_in.SetActive(true);
                else
                    bullet_in.SetActive(false);
            }
        }
        else
        {
            // With no rounds left, the trigger drops the hammer, which still depends on nategnut
            // being true.
            if (specialGun.isSpecial == false)
                HammerAttack();
            else
                HammerAttackSpec();
        }
    }

    /// <summary>
    /// Special-gun version of Shoot. It resets counter before its first yield, always drops the
    /// hammer through rep, and clears readyToFire after every shot, so each round must be made
    /// ready again before the next.
    /// </summary>
    public virtual IEnumerator ShotSpec()
    {
        anim[ImePuske + " fire"].speed = 1 / slider.value;
        delayedTime = myglobalTime.delayedTimeMain * slider.value;
        if (countt != 0)
        {
            if (counter > delayedTime)
            {
                if (readyToFire)
                {
                    // A special gun always takes this path, even if isShotgun is also set.
                    if (!isShotgun || specialGun.isSpecial)
                    {
                        counter = 0;
                        HammerAttackSpec();
                        yield return new WaitForSeconds(delayedTime / 4);
                    }
                    else
                    {

                        readyToFire = false;
                        isFired = true;

                    }

                    if (anim.isPlaying)
                    {
                        anim.Stop();
                        anim[ImePuske + " fire"].time = animTime;
                        anim.Play(ImePuske + " fire");
                    }
                    else
                        anim.Play(ImePuske + " fire");
                    if (vibrate && Application.isEditor == false)
                        jo.Call("Vibrate", 50);
                    fireSound.pitch = 1 / slider.value;
                    fireSoundSuppressed.pitch = 1 / slider.value;
                    flashParticle.GetComponent<ParticleSystem>().playbackSpeed = (1 / slider.value) * 2;
                    if (isSuppressor == false)
                    {
                        fireSound.PlayOneShot(fireSound.clip, 1.0f);
                        flashParticle.GetComponent<ParticleSystem>().Play();
                        smokeParticle.transform.localPosition = smokeStartPos;


                    }
                    else
                    {
                        fireSoundSuppressed.PlayOneShot(fireSoundSuppressed.clip, 1.0f);
                        // Unlike Shoot, a suppressed shot sets the smoke to its start z plus
                        // pomerajSmoke just once instead of stacking the offset.
                        smokeParticle.transform.localPosition = new Vector3(smokeStartPos.x, smokeStartPos.y, smokeStartPos.z + pomerajSmoke);

                    }
                    if (smoke)
                    {
                        smokeParticle.GetComponent<ParticleSystem>().playbackSpeed = (1 / slider.value) * 2;
                        smokeParticle.GetComponent<ParticleSystem>().Play();
                    }

                    // Checked before countt is decremented. The shot that leaves 1 round hides
                    // FirstBullet, and the shot that leaves 0 hides SecondBullet.
                    if (countt == 2)
                        specialGun.FirstBullet.GetComponent<MeshRenderer> ().enabled = false;
                    if (countt == 1)
                        specialGun.SecondBullet.GetComponent<MeshRenderer> ().enabled = false;



                    if (ammo == false)
                    {
                        if (!isShotgun)
                            countt--;
                        text.text = "x " + countt;
                    }
                    counter = 0;
                   
                    if (isShotgun )
                    {
                        Repertir.isOptions = true;
                        yield return new WaitForSeconds(delayedTime);
                        Repertir.isOptions = false;

                    }
                    // readyToFire is cleared here for every special shot, not only the last one.
                    readyToFire = false;
                    if (countt == 0)
                    {
                        bullet.SetActive(false);
                        readyToFire = false;
                         if(counterAd >= adInt){
                            SendMessage("CallInterstitialShow");
                            counterAd = 0;
                        }
                        counterAd++;
                    }

                }
                else
                {
                    if (PlayEmptyOnce == true)
                    {
                        notLoadedSound.Play();
                        PlayEmptyOnce = false;

                    }

                }
                if (readyToFire)
                    bullet_in.SetActive(true);
                else
                    bullet_in.SetActive(false);
            }
        }
        else if (countt == 0)
            SpecialEmpty();
    }

    /// <summary>
    /// Acts only while readyToFire is true, so empty pulls after the first leave both the hammer
    /// and the state unchanged.
    /// </summary>
    public virtual void SpecialEmpty()
    {
        if (readyToFire)
        {
            HammerAttackSpec();
            readyToFire = false;

        }
    }

    /// <summary>
    /// Revolver trigger pull. With ammo on, it just turns the cylinder image, fires and advances.
    /// Otherwise the chamber's fire flag decides between a shot that hides that chamber's sprites
    /// and an empty click through Empty.
    /// </summary>
    public virtual IEnumerator DisableSprite()
    {

        // The revolver cooldown is half the normal one; for example, delayedTimeMain 0.4 with
        // slider 1 gives 0.2 s.
        delayedTime = myglobalTime.delayedTimeMain* slider.value/2;
        if (counter > delayedTime)
        {

            // Case n uses flag fire(n+1), sprite index n and RotateWhell(n+1), then sets posCount
            // to n+1. Case 5 wraps around to fire1, index 0 and posCount 1. After five live pulls
            // from a full load, every flag is false and the sixth pull only clicks.
            switch(posCount)
            {
                case 1:
                    {
                        if (ammo == true)
                        {
                            if (revolver.RotationImage)
                            rotate.RotateWhell(2);
                            StartCoroutine(PlayAnimationFire());
                            posCount = 2;
                            break;
                        }
                        else
                        {
                            if (fire2)
                            {
                                fire2 = false;
                                if (revolver.RotationImage)
                                    rotate.RotateWhell(2);

                                // When readyToFire is false, the sprites are hidden only after two
                                // thirds of delayedTime, once the shot has started. When it is
                                // true, they are hidden at once.
                                if (readyToFire == false)
                                {
                                    StartCoroutine(PlayAnimationFire());
                                    yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                                   
                                        if (revolver.RotationImage)
                                    kapisla2.GetComponent<SpriteRenderer>().enabled = false;
                                        revolver.revolverBullets[1].GetComponent<SpriteRenderer>().enabled = false;
                                }
                                else
                                {
                                    if (revolver.RotationImage)
                                        kapisla2.GetComponent<SpriteRenderer>().enabled = false;
                                        revolver.revolverBullets[1].GetComponent<SpriteRenderer>().enabled = false;
                                        StartCoroutine(PlayAnimationFire());
                                
                                  
                                
                                }
                                posCount = 2;
                            }
                            else
                            {
                                // A spent chamber still advances posCount. The click plays here,
                                // and Empty plays a second click 0.1 s later.
                                notLoadedSound.Play();
                                posCount = 2;
                                StartCoroutine(Empty());
                            }

                        }
                        break;
                    }
                case 2:
                    {
                        if (ammo == true)
                        {
                            if (revolver.RotationImage)
                                rotate.RotateWhell(3);

                            StartCoroutine(PlayAnimationFire());
                            posCount = 3;
                            break;
                        }
                        else
                        {
                            if (fire3)
                            {
                                fire3 = false;
                                if (revolver.RotationImage)
                                    rotate.RotateWhell(3);

                                if (readyToFire == false)
                                {
                                    StartCoroutine(PlayAnimationFire());
                                    yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                                    revolver.revolverBullets[2].GetComponent<SpriteRenderer>().enabled = false;
                                     if (revolver.RotationImage)
                                    kapisla3.GetComponent<SpriteRenderer>().enabled = false;
                                }
                                else
                                {
                                    if (revolver.RotationImage)
                                    kapisla3.GetComponent<SpriteRenderer>().enabled = false;
                                     revolver.revolverBullets[2].GetComponent<SpriteRenderer>().enabled = false;
                                     StartCoroutine(PlayAnimationFire());
                                
                                }


                                posCount = 3;
                            }
                            else
                            {
                                notLoadedSound.Play();
                                posCount = 3;
                                StartCoroutine(Empty());
                            }

                        }
                        break;
                    }
                case 3:
                    {
                        if (ammo == true)
                        {
                            if (revolver.RotationImage)
                                rotate.RotateWhell(4);

                            StartCoroutine(PlayAnimationFire());
                            posCount = 4;
                            break;
                        }
                        else
                        {
                            if (fire4)
                            {
                                fire4 = false;
                                if (revolver.RotationImage)
                                    rotate.RotateWhell(4);

                                if (readyToFire == false)
                                {
                                    StartCoroutine(PlayAnimationFire());
                                    yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                                    if (revolver.RotationImage)
                                    kapisla4.GetComponent<SpriteRenderer>().enabled = false;
                                    revolver.revolverBullets[3].GetComponent<SpriteRenderer>().enabled = false;
                                }
                                else
                                {
                                    StartCoroutine(PlayAnimationFire());
                                    if (revolver.RotationImage)
                                        kapisla4.GetComponent<SpriteRenderer>().enabled = false;
                                    revolver.revolverBullets[3].GetComponent<SpriteRenderer>().enabled = false;
                            }
                                posCount = 4;
                            }
                            else
                            {
                                notLoadedSound.Play();
                                posCount = 4;
                                StartCoroutine(Empty());
                            }

                        }
                        break;
                    }
                case 4:
                    {
                        if (ammo == true)
                        {
                            if (revolver.RotationImage)
                                rotate.RotateWhell(5);

                            StartCoroutine(PlayAnimationFire());
                            posCount = 5;
                            break;
                        }
                        else
                        {
                            if (fire5)
                            {
                                fire5 = false;
                                if (revolver.RotationImage)
                                    rotate.RotateWhell(5);

                                if (readyToFire == false)
                                {
                                    StartCoroutine(PlayAnimationFire());
                                    yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                                    if (revolver.RotationImage)
                                    kapisla5.GetComponent<SpriteRenderer>().enabled = false;
                                    revolver.revolverBullets[4].GetComponent<SpriteRenderer>().enabled = false;
                                }
                                else
                                {
                                    if (revolver.RotationImage)
                                        kapisla5.GetComponent<SpriteRenderer>().enabled = false;
                                    revolver.revolverBullets[4].GetComponent<SpriteRenderer>().enabled = false;
                                    StartCoroutine(PlayAnimationFire());
                                    // Only this chamber's ready path counts an event toward the
                                    // adInt message; the other chambers never do.
                                    if (counterAd >= adInt)
                                    {
                                        SendMessage("CallInterstitialShow");
                                        counterAd = 0;
                                    }
                                    counterAd++;
                                }
                                posCount = 5;
                            }
                            else
                            {
                                notLoadedSound.Play();
                                posCount = 5;
                                StartCoroutine(Empty());
                            }

                        }
                        break;
                    }
                case 5:
                    {
                        if (ammo == true)
                        {
                            if (revolver.RotationImage)
                                rotate.RotateWhell(1);

                            StartCoroutine(PlayAnimationFire());
                            posCount = 1;
                            break;
                        }
                        else
                        {
                            if (fire1)
                            {
                                fire1 = false;
                                if (revolver.RotationImage)
                                    rotate.RotateWhell(1);

                                if (readyToFire == false)
                                {
                                    StartCoroutine(PlayAnimationFire());
                                    yield return new WaitForSeconds(delayedTime - delayedTime / 3);
                                    if (revolver.RotationImage)
                                    kapisla1.GetComponent<SpriteRenderer>().enabled = false;
                                    revolver.revolverBullets[0].GetComponent<SpriteRenderer>().enabled = false;
                                }
                                else
                                {
                                    StartCoroutine(PlayAnimationFire());
                                   if (revolver.RotationImage)
                                        kapisla1.GetComponent<SpriteRenderer>().enabled = false;
                                        revolver.revolverBullets[0].GetComponent<SpriteRenderer>().enabled = false;
                                }
                                posCount = 1;
                            }
                            else
                            {
                                notLoadedSound.Play();
                                posCount = 1;
                                StartCoroutine(Empty());
                            }

                        }
                        break;
                    }
            }


        }
    }
    /// <summary>
    /// Chamber images under BurenceImage. Start looks up kapisla1 to kapisla5 only when
    /// revolver.RotationImage is set, and every use of them checks the same flag.
    /// </summary>
    GameObject kapisla1,kapisla2, kapisla3, kapisla4, kapisla5, kapisla6;

    /// <summary>
    /// Found only when RotationImage is set. RotateWhell receives the chamber number the cylinder
    /// turns to.
    /// </summary>
    SmithBureRotate rotate;

    /// <summary>
    /// Each revolver shot first turns rep, if it has one, 30 degrees and back over 0.2 s. Only then
    /// do the cylinder animation and the shot effects run.
    /// </summary>
    public virtual IEnumerator PlayAnimationFire()
    {
        // SmithPlayAnim.locked is set before the wait, so it is already true while rep turns.
        SmithPlayAnim.locked = true;
        Quaternion rotateTo = Quaternion.identity;
        rotateTo.eulerAngles = new Vector3(0, 0, 30);
        Quaternion rotateFrom = Quaternion.identity;
        if (rep != null)
            StartCoroutine(RotateObject(transform, rotateTo, rotateFrom, 0.2f));
        yield return new WaitForSeconds(0.2f);
        // Play with layer 0 and normalized time 0 restarts the cylinder animation from its start
        // on every shot.
        revolver.animBure.Play("lrcbure1", 0, 0);
        anim[ImePuske + " fire"].speed = 1 / slider.value;
        if (anim.isPlaying) {
            anim.Stop();
            anim[ImePuske + " fire"].time = animTime;
            anim.Play(ImePuske + " fire");
        } else {
            anim.Play(ImePuske + " fire");
        }
        if (vibrate && Application.isEditor == false)
            jo.Call("Vibrate", 50);
        fireSound.pitch = 1 / slider.value;
        fireSoundSuppressed.pitch = 1 / slider.value;
        if (isSuppressor == false)
        {
            fireSound.PlayOneShot(fireSound.clip, 1.0f);
            flashParticle.GetComponent<ParticleSystem>().Play();
            smokeParticle.transform.localPosition = smokeStartPos;
        } else {
            fireSoundSuppressed.PlayOneShot(fireSoundSuppressed.clip, 1.0f);
            smokeParticle.transform.localPosition = new Vector3(smokeStartPos.x, smokeStartPos.y, smokeStartPos.z + pomerajSmoke);
        }
        if (smoke) {
            smokeParticle.GetComponent<ParticleSystem>().playbackSpeed = (1 / slider.value) * 2;
            smokeParticle.GetComponent<ParticleSystem>().Play();
        }
        // Clearing readyToFire here is what sends later pulls into DisableSprite's delayed-hide
        // branch. The text is refreshed even when ammo keeps countt unchanged.
        readyToFire = false;
        if (ammo == false)
            countt--;
        text.text = "x " + countt;
    }

    /// <summary>
    /// Dry pull on a spent chamber. It starts the cylinder animation and turns rep at once, then
    /// after 0.1 s clicks and turns the image to posCount, which DisableSprite has already
    /// advanced.
    /// </summary>
    public virtual IEnumerator Empty()
    {
        Quaternion rotateTo = Quaternion.identity;
        rotateTo.eulerAngles = new Vector3(0, 0, 30);
        Quaternion rotateFrom = Quaternion.identity;
        revolver.animBure.Play("lrcbure1", 0, 0);
        if (rep != null)
            StartCoroutine(RotateObject(transform, rotateTo, rotateFrom, 0.2f));
        yield return new WaitForSeconds(0.1f);
         SmithPlayAnim.locked = true;
        notLoadedSound.Play();
        if (revolver.RotationImage)
        rotate.RotateWhell(posCount);
        readyToFire = false;
    }

    public virtual void  RevolverNoHammer()
    {
    }

    /// <summary>
    /// Runs once when a touch ends or is cancelled, and only clears lockedTouch.
    /// </summary>
    public virtual void FinishHim()
    {
        lockedTouch = false;
    }

    /// <summary>
    /// Moves a slide back and forth with Lerp, which clamps its factor to 1, so each leg ends
    /// exactly on its target even when i overshoots. The bullet mesh is hidden for the back stroke,
    /// and the shell ejects and Repertir runs at the back of the stroke.
    /// </summary>
    public virtual IEnumerator TranslateRep(UnityEngine.Transform repTransform, Vector3 startPosR, Vector3 endPosR, float time)
    {
        float i = 0;

        BulletPrefab.GetComponent<MeshRenderer> ().enabled = false;
        isOptions = true;
        Repertir.isOptions = true;
        // The back stroke runs twice as fast as the return; for example, time 0.1 gives rate 20,
        // so about 0.05 s back and 0.1 s forward.
        float rate = 1.0f / time / 0.5f;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            repTransform.localPosition = Vector3.Lerp(startPosR, endPosR, i);
            yield return null;
        }
        // The shell particles play at the inverse slider speed, so a slower game speed also slows
        // the ejection.
        ejectShell.GetComponent<ParticleSystem>().playbackSpeed = 1/ sliderValue();
        ejectShell.GetComponent<ParticleSystem>().Play();
        repertirScript.CallRepertir();
        BulletPrefab.GetComponent<MeshRenderer> ().enabled = true;
       
        // After a pistol's last round, the slide stays back. It moves 0.2 forward from the recoil
        // point instead of returning to rest, and Repertir is told the offset.
        if (countt == 0 && isPistol)
        {
            
            i = 0;
            rate = 1.0f / time;
            while (i < 1.0f)
            {
                i += Time.deltaTime * rate;
                repTransform.localPosition = Vector3.Lerp(endPosR, new Vector3(endPosR.x + 0.2f, endPosR.y, endPosR.z), i);
                yield return null;
            }
            isOptions = false;
            Repertir.isOptions = false;
            // For example, rest x 0 with recoilValue 0.5 leaves the slide at -0.3, so
            // scrollDistanceX is -0.3 - repOffSet.
            Repertir.scrollDistanceX = endPosR.x + 0.2f - repOffSet;
            if (isPistol)
                pistol.IsAtLastPosition = true;
            Repertir.firstTimeRep = false;
          
                
            
        }
        else
        {
            i = 0;
            rate = 1.0f / time;
            while (i < 1.0f)
            {
                i += Time.deltaTime * rate;
                repTransform.localPosition = Vector3.Lerp(endPosR, startPosR, i);
                yield return null;
            }
            isOptions = false;
            // A normal return clears IsAtLastPosition and releases input, ready for the next shot.
            pistol.IsAtLastPosition = false;
                Repertir.isOptions = false;
        }

    }


   
    /// <summary>
    /// Saves the speed slider; Start reads it back under the same "slider" key.
    /// </summary>
    public virtual void SetTime()
    {
        PlayerPrefs.SetFloat("slider", slider.value);
    }

    /// <summary>
    /// Each SetOption method copies its toggle into the field it controls and stores the value as 0
    /// or 1 under the key that Start reads.
    /// </summary>
    public virtual void SetOptionAmmo()
    {
        int pom;
        ammo = toogleAmmo.isOn;
        if (ammo == false)
            pom = 0;
        else
            pom = 1;
        PlayerPrefs.SetInt("ammo", pom);
        
    }
    public virtual void SetOptionSmoke()
    {
        int pom;
        smoke = toogleSmoke.isOn;
        if (smoke == false)
            pom = 0;
        else
            pom = 1;
        PlayerPrefs.SetInt("smoke", pom);
    }
    /// <summary>
    /// The orientation is forced to landscape-right whichever way the toggle is set; only
    /// autorotation to that side follows the toggle.
    /// </summary>
    public virtual void setScreenOrientation()
    {
        int pom;
        isOrientation = toogleScreen.isOn;
        if (isOrientation == false)
            pom = 0;
        else
            pom = 1;
        Screen.autorotateToLandscapeRight = isOrientation;
        Screen.orientation = ScreenOrientation.LandscapeRight;
        PlayerPrefs.SetInt("screen", pom);

    }
    public virtual void SetOptionVibrate()
    {
        int pom;
        vibrate = toogleVibrate.isOn;
        if (vibrate == false)
            pom = 0;
        else
            pom = 1;
        PlayerPrefs.SetInt("vibrate", pom);

    }
    public virtual void SetOptionShake()
    {
        int pom;
        shake = toogleShake.isOn;
        if (shake == false)
            pom = 0;
        else
            pom = 1;
        PlayerPrefs.SetInt("shake", pom);

    }
    /// <summary>
    /// Current speed scale. Start and TranslateRep read it through here, while the shot methods
    /// read slider.value directly.
    /// </summary>
    public virtual float sliderValue()
    {
        return slider.value;

    }

    /// <summary>
    /// Setting true stops Update from handling touches and shake, and stops FireClick from firing,
    /// until it is set false again.
    /// </summary>
    public  virtual void DisableTouch(bool setBool)
    {
        isOptions = setBool;
    }

    /// <summary>
    /// Revolver reload. revolver.disableReload blocks a second reload while one runs. The chamber
    /// flags are reset at once, but the rounds and sprites return only in RRBullets after 2.5 s.
    /// </summary>
    public virtual void EjectBarrell()
    {
        if (!revolver.disableReload)
        {
            revolver.disableReload = true;
            anim.Play(ImePuske + " reload");
            isOptions = true;
            StartCoroutine(RRBullets());
            fire1 = true;
            fire2 = true;
            fire3 = true;
            fire4 = true;
            fire5 = true;
        }
    }

    /// <summary>
    /// Runs 2.5 s after EjectBarrell. It shows every chamber sprite again, sets five rounds, and
    /// re-enables input and reloading.
    /// </summary>
    public virtual IEnumerator RRBullets()
    {
        yield return new WaitForSeconds(2.5f);
        for (int i = 0; i < revolver.revolverBullets.Length; i++)
            revolver.revolverBullets[i].GetComponent<SpriteRenderer>().enabled = true;
        if (revolver.RotationImage)
            foreach (GameObject kapisla in new[] { kapisla1, kapisla2, kapisla3, kapisla4, kapisla5 })
                kapisla.GetComponent<SpriteRenderer>().enabled = true;
        // Reload always leaves five rounds, matching the five chamber flags.
        text.text = "x 5";
        countt = 5;
        isOptions = false;
        revolver.disableReload = false;
    }

    /// <summary>
    /// Turns rep, not thisTransform, between startPos and endPos. If Repertir.lockedTouch is set,
    /// it turns only from startPos to endPos in time/2 and clears the flag after the first frame.
    /// </summary>
    public virtual IEnumerator RotateObject(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
    {
        if (Repertir.lockedTouch)
        {
            float counter = 0;
            float rate = 1.0f / time * 2;
            while (counter < 1.0f)
            {
                counter += Time.deltaTime * rate;
                rep.transform.rotation = Quaternion.Lerp(startPos, endPos, counter);
                // this.counter is the class field, not the local counter declared above. Holding
                // it at 0 makes the revolver cooldown start once the turn finishes.
                this.counter = 0;
                yield return null;
                 Repertir.lockedTouch = false;
            }
        }
        else
        {
            // Without lockedTouch, it turns out to startPos in time/2 and snaps back five times
            // faster. With time 0.2, that is 0.1 s out and 0.02 s back.
            time /= 2;
            float counter = 0;
            float rate = 1.0f / time;
            while (counter < 1.0f)
            {
                counter += Time.deltaTime * rate;
                rep.transform.rotation = Quaternion.Lerp(endPos, startPos, counter);
                this.counter = 0;
                yield return null;
            }
            counter = 0;
            rate = 1.0f / time *5;
            while (counter < 1.0f)
            {
                counter += Time.deltaTime * rate;
                rep.transform.rotation = Quaternion.Lerp(startPos, endPos, counter);
                yield return null;
            }
             Repertir.lockedTouch = false;
        }
       
    }


    /// <summary>
    /// First swings from startPos to endPos, which is the hammer falling, since callers pass the
    /// cocked angle as startPos. Each swing takes time/2.
    /// </summary>
    public virtual IEnumerator RotateObjectPistol(Transform thisTransform, Quaternion startPos, Quaternion endPos, float time)
    {
        float counter = 0;
        float rate = 1.0f / time * 2;
        while (counter < 1.0f)
        {
            counter += Time.deltaTime * rate;
            thisTransform.transform.rotation = Quaternion.Lerp(startPos, endPos, counter);
            yield return null;
        }  
        // The hammer stays down for special guns, for an empty gun, and while magOut is set;
        // nategnut then stays false, so the next HammerAttack does nothing.
        if(specialGun.isSpecial || countt == 0 || magOut)
        {
            yield break;
        }
        counter = 0;
        rate = 1.0f / time * 2;
        while (counter < 1.0f)
        {
            counter += Time.deltaTime * rate;
            thisTransform.transform.rotation = Quaternion.Lerp(endPos, startPos, counter);
            yield return null;
        }

        // Only a completed return swing sets nategnut, which allows the next hammer drop.
        nategnut = true;

    }
    [System.NonSerialized]
    public static bool nategnut;
    /// <summary>
    /// Drops pistol.hammer from repertirScript.HammerRotation degrees, and only when nategnut is
    /// true. Clearing nategnut at once means overlapping calls start one swing at most. With time
    /// delayedTime/2, each swing lasts delayedTime/4.
    /// </summary>
    public virtual void HammerAttack()
    {
        if (nategnut)
        {
            Quaternion rotateTo = Quaternion.identity;
            rotateTo.eulerAngles = new Vector3(0, 0, repertirScript.HammerRotation);
            Quaternion rotateFrom = Quaternion.identity;
            StartCoroutine(RotateObjectPistol(pistol.hammer.transform, rotateTo, rotateFrom, delayedTime/2));
            nategnut = false;
        }

    }
    /// <summary>
    /// Same as HammerAttack, but it swings rep, which special guns use as their hammer.
    /// </summary>
    public virtual void HammerAttackSpec()
    {
        if (nategnut)
        {
            Quaternion rotateTo = Quaternion.identity;
            rotateTo.eulerAngles = new Vector3(0, 0, repertirScript.HammerRotation);
            Quaternion rotateFrom = Quaternion.identity;
            StartCoroutine(RotateObjectPistol(rep.transform, rotateTo, rotateFrom, delayedTime/2));
            nategnut = false;
        }

    }

    /// <summary>
    /// Swings the hammer without checking or clearing nategnut. With time delayedTime/5, each swing
    /// lasts delayedTime/10.
    /// </summary>
    public virtual void RotateHammer()
    {
        Quaternion rotateTo = Quaternion.identity;
        rotateTo.eulerAngles = new Vector3(0, 0, repertirScript.HammerRotation);
        Quaternion rotateFrom = Quaternion.identity;
        StartCoroutine(RotateObjectPistol(pistol.hammer.transform, rotateTo, rotateFrom, delayedTime / 5));
    }




    /// <summary>
    /// Button version of the touch logic. Mode 3 fires once per call here, not every frame, and
    /// nothing happens while isOptions is true.
    /// </summary>
    public virtual void FireClick()
    {
        if (!isOptions)
        {
            if (modeOfFire == 3)
                if (rep == null || rep.transform.localPosition.x == repOffSet)
                {
                    if (isShotgun)
                    {
                        if (rep.transform.localPosition.x == repOffSet)
                            StartCoroutine(Shoot()); 
                    }
                    else if(isPistol)
                        StartCoroutine(Shoot());
                    else if(revolver.isRevolver)
                        StartCoroutine(DisableSprite());
                    else if(specialGun.isSpecial)
                    {
                        StartCoroutine(ShotSpec());
                        StartCoroutine(ShotSpec());
                    }
                    else
                        StartCoroutine(Shoot()); 
                }
            if (modeOfFire == 2)
                if (rep == null || rep.transform.localPosition.x == repOffSet)
                {
                    if (isShotgun)
                    {
                        if (rep.transform.localPosition.x == repOffSet)
                            StartCoroutine(Shoot()); 
                    }
                    else if(isPistol)
                        StartCoroutine(Shoot());
                    else if(revolver.isRevolver)
                        StartCoroutine(DisableSprite());
                    else if(specialGun.isSpecial)
                        StartCoroutine(ShotSpec());
                    else
                        StartCoroutine(Shoot()); 
                }
            // As in Update, the empty click also plays in modes 2 and 3 when countt is 0.
            if (modeOfFire == 1 || countt == 0)
                notLoadedSound.Play();

        }
    }
    
    public virtual void NoAmmoSoundPlay()
    {
        notLoadedSound.Play();
    }

    /// <summary>
    /// Sends the same message as an empty magazine, but it does not touch counterAd.
    /// </summary>
    public virtual void CallPrebAd()
    {
        SendMessage("CallInterstitialShow");
    }
}
