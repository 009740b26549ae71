/*
 * Touching this object's collider plays the named legacy Animation clip forward, and the next
 * touch plays it backward from its end. The delay flag ignores new touches until one clip length
 * has passed. It is cleared when playback starts and set again by the myWait coroutine.
 */
using UnityEngine;
using System.Collections;

public class PlaySingleAnim : MonoBehaviour {

	Animation anim;
	bool isOn;
	public string ImeAnimacije;
	float animLength;
	bool delay = true;
	void Start()
	{
		anim = GetComponent<Animation>();
		// Cached once so reverse playback can start from the clip's last frame.
		animLength = anim[ImeAnimacije].clip.length;

	}

	void Update () {

	    foreach (Touch touch in Input.touches) {
	    	Ray ray = Camera.main.ScreenPointToRay(touch.position);
	    	RaycastHit hit;
	    	if (Physics.Raycast(ray, out hit, 1000)) {
	    		switch (touch.phase) {
		    		case TouchPhase.Began:
		    		// Touches that begin while a previous play is still running are dropped.
		    		if(delay){
		    	
	    			if (hit.collider.gameObject == this.gameObject) { 
	    				
					  myPlayAnimtion();
	    				
	    			}
	    			}
	    			break;
	    		}
	    	}
	    }
   }

	public void myPlayAnimtion()
	{
		if(!isOn)
		{

                 isOn = true;

		   delay = false;
		   anim[ImeAnimacije].time = 0;
		   anim[ImeAnimacije].speed = 1;
		   anim.Play(ImeAnimacije);
		   StartCoroutine(myWait());

		}
		else
		{

				isOn = false;
              delay = false;
		   // A speed of -1 from time animLength runs the clip backward to its first frame.
		   anim[ImeAnimacije].time = animLength;
		   anim[ImeAnimacije].speed = -1;
		   anim.Play(ImeAnimacije);

		   	 StartCoroutine(myWait());
		}
	}

IEnumerator myWait()
{
	 yield return new WaitForSeconds(animLength);
	 delay = true;
}

}
