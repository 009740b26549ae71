using UnityEngine;

/// <summary>
/// The revolver's real cylinder. A tap on it swings it out with its clip, the next tap plays the
/// clip backwards to swing it back in; no tap counts while the clip plays. locked tells that the
/// cylinder is shut.
/// </summary>
public class SmithPlayAnim : MonoBehaviour {

	[System.NonSerialized]
	public static bool locked = true;
	public string ImeAnimacije;
	Animation anim;

	void Start()
	{
		locked = true;
		anim = GetComponent<Animation>();
	}

	void Update () {

	    foreach (Touch touch in Input.touches) {
	    	Ray ray = Camera.main.ScreenPointToRay(touch.position);
	    	RaycastHit hit;
	    	if (touch.phase == TouchPhase.Began && !anim.isPlaying && Physics.Raycast(ray, out hit, 1000) && hit.collider.gameObject == this.gameObject) {
	    		anim[ImeAnimacije].speed = locked ? 1 : -1;
	    		anim[ImeAnimacije].time = locked ? 0 : anim[ImeAnimacije].length;
	    		anim.Play(ImeAnimacije);
	    		locked = !locked;
	    	}
	    }
	}
}
