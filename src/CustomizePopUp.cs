/*
 * Shows and hides an animated customize panel. While the panel is open, it blocks touch input on
 * the other weapon components and hides the gms objects. References are found by tag in Start, and
 * the magazine and repeater parts are looked up only when the weapon is not a revolver. Closing
 * the panel restores input and objects, then may request an ad through Prebacaj. The static
 * isShowed flag, reset to false in Start, stops that request after the first time.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class CustomizePopUp : MonoBehaviour
{
	[System.NonSerialized]
	public static bool isShowed;
	private bool isShowing;
	private Animator animator;
	private Button bOptions;
	private Repertir repertir;
	private Prebacaj prebacaj;
	private Reload reload;
	private rotateOk rotateok;
	public GameObject[] gms;
	public virtual void Start()
	{
		isShowed = false;
		bOptions = GameObject.FindGameObjectWithTag("button options").GetComponent<Button>();
		animator = GetComponent<Animator>();
		prebacaj = GameObject.FindGameObjectWithTag("ok").GetComponent<Prebacaj>();
		if (!prebacaj.revolver.isRevolver)
		{
			if (GameObject.FindGameObjectWithTag("magazin") != null)
			{
				reload = GameObject.FindGameObjectWithTag("magazin").GetComponent<Reload>();
			}
			repertir = GameObject.FindGameObjectWithTag("rep").GetComponent<Repertir>();
		}
		rotateok = GameObject.FindGameObjectWithTag("ok").GetComponent<rotateOk>();
	}
	public virtual void ShowHide()
	{
		if (!isShowing)
		{
			isShowing = true;
			animator.SetInteger("data", 1);
			animator.SetInteger("show", 0);
			bOptions.interactable = false;
			prebacaj.DisableTouch(true);
			if (!prebacaj.revolver.isRevolver)
			{
				// Checked again on each toggle because reload is assigned in Start only if a
				// magazin object existed then.
				if (GameObject.FindGameObjectWithTag("magazin"))
				{
					reload.DisableTouch(true);
				}
				repertir.DisableTouch(true);
			}
			rotateok.DisableTouch(true);
			int i = 0;
			while (i < gms.Length)
			{
				gms[i].SetActive(false);
				i++;
			}
		}
		else
		{
			animator.SetInteger("data", 0);
			isShowing = false;
			bOptions.interactable = true;
			prebacaj.DisableTouch(false);
			if (!prebacaj.revolver.isRevolver)
			{
				if (GameObject.FindGameObjectWithTag("magazin"))
				{
					reload.DisableTouch(false);
				}
				repertir.DisableTouch(false);
			}
			rotateok.DisableTouch(false);
			int i = 0;
			while (i < gms.Length)
			{
				gms[i].SetActive(true);
				i++;
			}
			AD();
		}
	}
	public virtual void AnimSetInt(int broj)
	{
		// Choosing the same value twice resets "show" to 0, so one call opens a sub-view and a
		// repeat closes it; e.g. 2 then 2 gives 2 then 0.
		if (animator.GetInteger("show") != broj)
		{
			animator.SetInteger("show", broj);
		}
		else
		{
			animator.SetInteger("show", 0);
		}
	}
	public virtual void AD()
	{
		// Needs Prebacaj.counterAd of at least 1 as well as no earlier request.
		if (Prebacaj.counterAd >= 1 && !isShowed)
		{
			prebacaj.CallPrebAd();
			isShowed = true;
		}
	}
}
