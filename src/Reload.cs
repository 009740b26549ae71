/*
 * Toggles a magazine between out and in, from a touch on this object or its mag button collider,
 * or from a UI button click. Each toggle sets isOpen, plays the weapon's "SanzerOut" clip forwards
 * or backwards, updates static flags on Prebacaj and Repertir and the bullet count text, then
 * starts DisableClick and Animate. DisableClick keeps disableM set for 0.6 seconds, and the static
 * isOptions blocks both input paths. Start must run before any input, since it caches the scene
 * objects that every toggle uses.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

[System.Serializable]
public class Reload : MonoBehaviour
{

    private GameObject magBullet;
    private Animation anim;
    /// <summary>
    /// Chooses which of Otvori or Zatvori the next toggle calls.
    /// </summary>
    private bool isOpen;
    private AudioSource MagSoundOut;
    private AudioSource MagSoundIn;
    private GlobalTime myglobalTime;
    private Text TextBulletInfo;
    /// <summary>
    /// DisableClick holds this true for 0.6 seconds after each toggle, so any tap or click in that
    /// time is ignored.
    /// </summary>
    private bool disableM;
    [System.NonSerialized]
    public static bool isOptions;
    /// <summary>
    /// Prefix of the clip names, copied from prebacaj once in Start.
    /// </summary>
    private String imePuske;
    private Prebacaj prebacaj;
    private Repertir repertir;
    private GameObject dugme;
    private Button buttonReload;
    private Quaternion rotateTo;
    private Quaternion rotateFrom;
    private Vector3 startPos;
    private Vector3 EndPos;

    [Header("Button Settings")]
    public Type setttings;

    public void Start()
    {
        buttonReload = GameObject.Find("Canvas/status/button reload").GetComponent<Button>();
        // Button clicks go through magazineClick, which checks the same isOptions and disableM
        // guards as touches.
        buttonReload.onClick.AddListener(() => magazineClick());

        // Zero rotation is the starting point for each first button rotate. Animate starts the
        // return from the current rotation, then sets this back to zero.
        rotateFrom = Quaternion.identity;
        

        // Shifts the local x left by animationValue; for example, an x of 10 with a value of 5
        // gives 5.
        startPos = new Vector3(transform.localPosition.x - setttings.animationValue, transform.localPosition.y, transform.localPosition.z);
        EndPos = transform.localPosition;

        // Without a scene mag button, one is built with a BoxCollider so the raycast in Update
        // still has a second target. Its world x of 330 is set before parenting, and that world
        // position is kept.
        if (GameObject.Find("parts/pivot/mag button") != null)
            dugme = GameObject.Find("parts/pivot/mag button");
        else
        {
            dugme = new GameObject("mag button");
            dugme.AddComponent<BoxCollider>();
            dugme.transform.position = new Vector3(330, dugme.transform.position.y, dugme.transform.position.z);
            dugme.transform.parent = GameObject.Find("parts/pivot").transform;
        }

        // Resets the shared scale state, so the first Animate shrinks the object to 0.7.
        Type.onOffValue = false;
        isOptions = false;
        disableM = false;
        
       


        MagSoundIn = GameObject.Find("sounds/mag in").GetComponent<AudioSource>();
        MagSoundOut = GameObject.Find("sounds/mag out").GetComponent<AudioSource>();

        magBullet = GameObject.FindGameObjectWithTag("magazin bullet");

        // GlobalTime and Prebacaj are both read from the object tagged "ok".
        myglobalTime = GameObject.FindGameObjectWithTag("ok").GetComponent<GlobalTime>();
        prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
        repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
     
        TextBulletInfo = GameObject.FindGameObjectWithTag("text").GetComponent<Text>();
        imePuske =prebacaj.ImePuske;

        anim = GetComponent<Animation>();
    }

    public void Update()
    {
        if (isOptions == false)
        {
            for (var i = 0; i < Input.touches.Length; i++)
            {
                Touch t = Input.touches[i];
                Ray ray = Camera.main.ScreenPointToRay(t.position);
                RaycastHit hit = new RaycastHit();

                // A toggle needs a hit within 1000 units, and also needs both the default pointer
                // and this finger to be off any UI element. Taps on UI therefore never toggle the
                // magazine as well.
                if (Physics.Raycast(ray, out hit, 1000) && !EventSystem.current.IsPointerOverGameObject())
                {

                    int id = t.fingerId;

                    if (!EventSystem.current.IsPointerOverGameObject(id))
                        if (hit.collider.gameObject == gameObject || hit.collider.gameObject == dugme.gameObject)
                            switch (t.phase)
                            {
                                // Only the Began phase counts, so a finger held down toggles once.
                                case TouchPhase.Began:

                                    if (disableM == false)
                                    {
                                            if (isOpen == false)
                                            {
                                                Otvori();
                                            }
                                            else
                                            {
                                                Zatvori();
                                            }
                                     }
                                    
                            
                                    break;            

                            }
                    
                }
            }
        }
        
        
    }

    public void Otvori()
    {
        isOpen = true;

        // Setting the speed to 1 and the time to 0 restarts the clip from its start, even if it
        // was partway through.
        anim[imePuske + "SanzerOut"].speed = 1;
        anim[imePuske + "SanzerOut"].time = 0;
        anim.Play(imePuske + "SanzerOut");
        

        Repertir.outMagazin = true;
        Prebacaj.magOut = true;

        StartCoroutine(DisableClick());

        StartCoroutine(Animate());

        

        // With readyToFire set and rounds left, countt drops to one; for example, 7 becomes 1 and
        // the text shows "x 1". Without readyToFire it becomes 0. With readyToFire and a count of
        // 0, nothing changes.
        if (Prebacaj.readyToFire == true)
        {
            
            if (Prebacaj.countt > 0)
            {
                Prebacaj.countt = 1;
                TextBulletInfo.text = "x 1";
                
            }            
        }
        else
        {
            Prebacaj.countt = 0;
            TextBulletInfo.text = "x 0";
        }

    }

    public void Zatvori()
    {
        isOpen = false;

        Prebacaj.magOut = false;


        // The out animation plays backwards from its end, so the magazine goes back in.
        anim[imePuske + "SanzerOut"].speed = -1;
        anim[imePuske + "SanzerOut"].time = anim[imePuske + "SanzerOut"].length;
        anim.Play(imePuske +"SanzerOut");

        // Closing restores the count from GlobalTime; for example, a Count of 12 sets countt to 12
        // and the text to "x 12".
        Prebacaj.countt = myglobalTime.Count;

        Repertir.outMagazin = false;   
       
        TextBulletInfo.text = "x " + myglobalTime.Count.ToString();

        StartCoroutine(DisableClick());
        StartCoroutine(Animate());
    }


    /// <summary>
    /// Runs each feedback enabled in setttings in turn. With rotate on, the 0.4 second wait delays
    /// the translate, scale and OnOff steps that follow.
    /// </summary>
    public IEnumerator Animate()
    {
        if (setttings.rotate)
        {

            // Tilts around z by minus animationValue; for example, 15 gives -15 degrees over 0.1
            // seconds. After 0.4 seconds it turns back to identity from whatever world rotation it
            // has then.
            rotateTo = Quaternion.Euler(new Vector3(0, 0, -setttings.animationValue));
            StartCoroutine(Rotate(setttings.MainObject.transform,rotateFrom, rotateTo, 0.1f));
            yield return new WaitForSeconds(0.4f);
            rotateFrom = setttings.MainObject.transform.rotation;
            rotateTo = Quaternion.identity;
            StartCoroutine(Rotate(setttings.MainObject.transform, rotateFrom, rotateTo, 0.1f));
            rotateFrom = rotateTo;

        }

        if (setttings.translate)
        {
            // The translate option only writes a log line.
            Log("translate");
        }

        if (setttings.scale)
        {
            // onOffValue is static, so every Reload shares one scale state. Each change switches
            // between 0.7 and 1, starting with 0.7 as the magazine comes out.
            if (Type.onOffValue == false)
            {
                setttings.MainObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            }
            else
            {
                setttings.MainObject.transform.localScale = Vector3.one;
            }

            Type.onOffValue = !Type.onOffValue;
        }

        if (setttings.OnOff)
        {
            StartCoroutine(OnOff());
        }
    }

    /// <summary>
    /// Hides MainObject's SpriteRenderer for 0.2 seconds. MainObject must have a SpriteRenderer.
    /// </summary>
    public IEnumerator OnOff()
    {
        setttings.MainObject.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        setttings.MainObject.GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// Progress i grows by deltaTime divided by time. With a time of 0.1 at 60 frames a second, i
    /// goes up by about 0.167 a frame and passes 1 after about 6 frames. Lerp clamps i, so the last
    /// frame lands exactly on endPos.
    /// </summary>
    public IEnumerator Translate(Transform object1, Vector3 startPos, Vector3 endPos, float time)
    {

        float i = 0;
        float rate = 1 / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            object1.localPosition = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }

    }

    /// <summary>
    /// Same stepping as Translate, applied to localScale.
    /// </summary>
    public IEnumerator Scale(Transform object1, Vector3 startPos, Vector3 endPos, float time)
    {

        float i = 0;
        float rate = 1 / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            object1.transform.localScale = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }

    }

    /// <summary>
    /// Same stepping as Translate, but it sets the world rotation rather than a local one.
    /// </summary>
    public IEnumerator Rotate(Transform object1, Quaternion  startPos, Quaternion  endPos, float time)
    {

        float i = 0;
        float rate = 1 / time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            object1.transform.rotation = Quaternion.Lerp(startPos, endPos, i);
            yield return null;
        }

    }

    public void Log(string @string)
    {
        Debug.Log(@string);
    }

    private IEnumerator DisableClick()
    {
        disableM = true;
        yield return new WaitForSeconds(0.6f);
        disableM = false;
    }

    public void PlaySoundIn()
    {
        MagSoundIn.Play();
    }

    public void PlaySoundOut()
    {
        MagSoundOut.Play();
    }
    public void DisableTouch(bool  setBool)
    {
        isOptions = setBool;
    }

    /// <summary>
    /// Once countt reaches 0, hides the magazine bullet and clears Repertir.firstTimeRep. SetActive
    /// shows the bullet again.
    /// </summary>
    public void CheckForCount()
    {
        if (Prebacaj.countt == 0)
        {
            magBullet.SetActive(false);
            Repertir.firstTimeRep = false;
        }
    }

    public void SetActive()
    {
        magBullet.SetActive(true);
    }

    /// <summary>
    /// Same toggle as a touch in Update, but without the raycast or phase checks.
    /// </summary>
    public void magazineClick()
    {
        if (isOptions == false && disableM == false)
        {
            if (isOpen == false)
            {
                Otvori();
            }
            else
            {
                Zatvori();
            }
        }      
       
    }
}
