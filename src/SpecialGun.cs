/*
 * Drives a break-open gun model from touch input and a reload button. A tap on the gun body opens
 * or closes the barrel through PlayAnim. While the gun is open, a tap on either bullet toggles it
 * between ejected and loaded. Ejecting starts a CreateBullet coroutine that lowers the static
 * counter on Prebacaj, and loading raises it again. FullReload runs the whole open, eject, refill,
 * load and close sequence. Update and the coroutines share the flags isOn, isOpen, ejected1/2,
 * isFinished1/2, isReloading and delay, which decide which action a tap or press may start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class SpecialGun : MonoBehaviour
{
	 private Button buttonReload;
	 private Animation anim;
	 /// <summary>
	 /// Cleared for 0.8 s by myWait after each tap. While it is false, taps on the gun body are
	 /// ignored.
	 /// </summary>
	 private bool delay = true;
	 private bool isOn = true;
	 private float animLength;
	 private bool isOpen = false;
	 public GameObject shell1;
	 public GameObject shell2;
	 public GameObject pellet1;
	 public GameObject pellet2;
	 public GameObject bullet1;
	 public GameObject bullet2;
	 private Prebacaj prebacaj;  
	 private Text text;
	 private bool ejected1 = false;
	 private bool ejected2 = false;
	 private bool isFinished1 = true;
	private bool isFinished2 = true;
	private bool isReloading = false;
	 
	 public void Start() 
	 {	
		ejected1 = false;
		ejected2 = false;
		delay = true;
		isFinished1 = true;
		isFinished2 = true;
		isOn = false;
		isOpen = false;
		isReloading = false;
		// The status Text, the object tagged "ok" and the reload button are found by path or tag,
		// so all three must exist when Start runs.
		text = GameObject.Find("Canvas/status/Text").GetComponent<Text>();
		
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		anim = GetComponent<Animation>();
		// The length of the opening clip is reused as the wait time between the steps of
		// FullReload.
		animLength = anim["cev open"].clip.length;
		buttonReload = GameObject.Find("Canvas/status/button reload").GetComponent<Button>();
		buttonReload.onClick.AddListener(ClickFullReload);
	
	 }

	 // Update is called once per frame
	 public void Update()
	 {
		for(int i = 0; i < Input.touches.Length; i++)
		{
			Touch touch = Input.touches[i];
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			var hitInfo = new RaycastHit();
			if(Physics.Raycast(ray, out hitInfo, 1000))
			{	
			
				switch(touch.phase)
				{
					case TouchPhase.Began:
					// Gun taps are blocked during a full reload and during the 0.8 s after the
					// previous tap.
					if(hitInfo.collider.gameObject == gameObject && !isReloading && delay)
					{	
						StartCoroutine(PlayAnim());
						StartCoroutine(myWait());
					}
					
					if(!isReloading)
					{
						// Bullet taps do not check delay, so the myWait started below only blocks
						// gun-body taps.
						if(hitInfo.collider.gameObject == bullet1.gameObject)
						{
							Debug.Log("wert");
							if(isOpen)
							{
								StartCoroutine(myWait());
								// Alternate taps eject and then load. For example, a counter of 3
								// drops to 2 after CreateBullet1 runs, and the load tap brings it
								// back to 3.
								if(!ejected1)
								{	
									bullet1.GetComponent<Animation>().Play("bullet1 eject");
									StartCoroutine(CreateBullet1());
									ejected1 = true;
								}
								else
								{
									Prebacaj.countt++;
									text.text = ("x " + Prebacaj.countt.ToString());
									bullet1.GetComponent<Animation>().Play("bullet1 load");
									ejected1 = false;
								}
							}
						}
						
						if(hitInfo.collider.gameObject == bullet2.gameObject && isOpen)
						{	
							StartCoroutine(myWait());
							if(!ejected2)
							{
								bullet2.GetComponent<Animation>().Play("bullet2 eject");
								StartCoroutine(CreateBullet2());
								ejected2 =true;
							}
							else
							{
								Prebacaj.countt++;
								text.text = ("x " + Prebacaj.countt.ToString());
								bullet2.GetComponent<Animation>().Play("bullet2 load");
								ejected2 = false;
							}
						}
					}
					break;
				}
			}
		}
	}
	 public IEnumerator PlayAnim()	
	 {
		 // If the gun is closed, it opens. Otherwise any ejected bullets are loaded before the
		 // barrel closes, and isOn is reset only after the closing animation's wait.
		 if(!isOn)
		 {	
			 anim.Play("cev open");
			 isOpen = true;
			 Prebacaj.isOptions = true;
			 isOn = true;
		 }else
			if(ejected1 || ejected2)
			{
				// This waits a fixed time when bullet1's coroutine is still running, and does not
				// check the flag again afterwards.
				if(!isFinished1)
				yield return new WaitForSeconds(1.2f);
				if(ejected1)
				{
				Prebacaj.countt++;
				text.text = ("x " + Prebacaj.countt.ToString());
				bullet1.GetComponent<Animation>().Play("bullet1 load");
				ejected1 = false;
				}
				
				if(!isFinished2)
				yield return new WaitForSeconds(0.7f);
				if(ejected2)
				{
				Prebacaj.countt++;
				text.text = ("x " + Prebacaj.countt.ToString());
				bullet2.GetComponent<Animation>().Play("bullet2 load");
				ejected2 = false;
				}
								
				yield return new WaitForSeconds(0.6f);
				anim.Play("cev close");
				
				yield return new WaitForSeconds(0.4f);
				
				Prebacaj.isOptions = false;
				isOpen = false;	
				isOn = false;
			}else
				{
				anim.Play("cev close");
				isOpen = false;
				
				yield return new WaitForSeconds(0.4f);
						
				Prebacaj.isOptions = false;
				isOn = false;
				}
	}
	public IEnumerator myWait()
	{
		delay = false;
		yield return new WaitForSeconds(0.8f);
		delay = true;
	}
	
	public IEnumerator CreateBullet1()
	{
		isFinished1 = false;
		yield return new WaitForSeconds(0.8f);
		shell1.SetActive(false);
		// The decrement is skipped at zero, so a counter of 0 stays at 0, and a later load raises
		// it to 1.
		if(Prebacaj.countt != 0)
			Prebacaj.countt -= 1;
		text.text = ("x " + Prebacaj.countt.ToString());
		
		// The shell is hidden for 0.2 s and then shown again with its pellet visible.
		yield return new WaitForSeconds(0.2f);
		shell1.SetActive(true);
		pellet1.GetComponent<MeshRenderer>().enabled = true;
		bullet1.GetComponent<Animation>().Play("bullet1 in");
		isFinished1 = true;
	}
	
	public IEnumerator CreateBullet2()
	{
		isFinished2 = false;
		yield return new WaitForSeconds(0.8f);
		shell2.SetActive(false);
		if(Prebacaj.countt != 0)
			Prebacaj.countt -= 1;
		text.text = ("x " + Prebacaj.countt.ToString());
		
		yield return new WaitForSeconds(0.2f);
		shell2.SetActive(true);
		pellet2.GetComponent<MeshRenderer>().enabled = true;
		bullet2.GetComponent<Animation>().Play("bullet2 in");
		isFinished2 = true;
	}
	
	
	public void ClickFullReload()
	{	
		// Presses made while a full reload is running are ignored.
		if(!isReloading)
			StartCoroutine(FullReload());
	}	
	public IEnumerator FullReload()
	{
		isReloading = true;
		Prebacaj.isOptions = true;
		// The gun is opened only if it is currently closed, and the next step waits for the
		// opening clip to finish.
		if(!isOn){
			
			anim.Play("cev open");
			isOpen = true;
			ejected1 = false;
			
			yield return new WaitForSeconds(animLength);
		}
			
		bullet1.GetComponent<Animation>().Play("bullet1 eject");
		bullet2.GetComponent<Animation>().Play("bullet2 eject");
		
		yield return new WaitForSeconds(animLength);
		
		// Both coroutines run in parallel, and yielding on the second one waits out its 1 s run.
		StartCoroutine(CreateBullet1());
		yield return StartCoroutine(CreateBullet2());
		
		yield return new WaitForSeconds(animLength);
		
		// Each bullet adds one to the counter. For example, 5 becomes 3 after both ejects and
		// returns to 5 here.
		Prebacaj.countt++;
		text.text = ("x " + Prebacaj.countt.ToString());
		bullet1.GetComponent<Animation>().Play("bullet1 load");
		ejected1 = false;
			
		Prebacaj.countt++;
		text.text = ("x " + Prebacaj.countt.ToString());
		bullet2.GetComponent<Animation>().Play("bullet2 load");
		ejected2 = false;
		
		yield return new WaitForSeconds(0.6f);
		anim.Play("cev close");
		yield return new WaitForSeconds(0.6f);
		
		// The flags are cleared only after the close wait, so taps stay blocked until the barrel
		// has shut.
		isOpen = false;
		isReloading = false;
		isOn = false;
		
		Prebacaj.isOptions = false;
		
	}
}
