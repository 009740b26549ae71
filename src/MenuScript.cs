/*
 * Opens and closes an animated menu. Each ShowHideMenu call flips isOn and plays "menu open" or
 * "menu close". While the menu is open, the build button is disabled and the gms objects are
 * hidden; both are restored on close. Start also finds several weapon components by tag, and skips
 * the magazine and repeater parts for a revolver.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class MenuScript : MonoBehaviour
{
	private Camera mainCamera;
	private Animation anim;
	private Prebacaj prebacaj;
	private Reload reload;
	private Repertir repertir;
	private Button buttonBuild;
	private FireRate firerate;
	private rotateOk rotateok;
	public GameObject[] gms;
	private bool isOn;
	public virtual void Start()
	{
		anim = GetComponent<Animation>();
		buttonBuild = GameObject.FindGameObjectWithTag("button build").GetComponent<Button>();
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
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
	/// <summary>
	/// Both blur methods have empty bodies, so calling them changes nothing.
	/// </summary>
	public virtual void BlurOn()
	{
	}
	public virtual void BlurOff()
	{
	}
	public virtual void ShowHideMenu()
	{
		if (isOn)
		{
			buttonBuild.interactable = true;
			isOn = false;
			anim.Play("menu close");
			int i = 0;
			while (i < gms.Length)
			{
				gms[i].SetActive(true);
				i++;
			}
		}
		else
		{
			buttonBuild.interactable = false;
			isOn = true;
			anim.Play("menu open");
			int i = 0;
			while (i < gms.Length)
			{
				gms[i].SetActive(false);
				i++;
			}
		}
	}
}
