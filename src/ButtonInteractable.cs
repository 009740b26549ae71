/*
 * Toggles a set of UI buttons between interactable and not, with @bool holding the direction of
 * the next SetButtonsInteractable call.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class ButtonInteractable : MonoBehaviour
{
	public bool @bool;
	public Button[] buttons;
	public string imepuske;
	public int PrefsBroj;
	public ButtonInteractable()
	{
		@bool = true;
	}
	public virtual void Start()
	{
		// A saved value under imepuske equal to PrefsBroj enables the buttons at once, so the next
		// toggle disables them.
		if (PlayerPrefs.GetInt(imepuske) == PrefsBroj)
		{
			int i = 0;
			while (i < buttons.Length)
			{
				buttons[i].interactable = true;
				i++;
			}
			@bool = false;
		}
		else
		{
			// The buttons keep their inspector state here; only the flag is set, so the next
			// toggle enables them.
			@bool = true;
		}
	}
	public virtual void SetButtonsInteractable()
	{
		if (@bool == true)
		{
			int i = 0;
			while (i < buttons.Length)
			{
				buttons[i].interactable = true;
				i++;
			}
			@bool = false;
		}
		else
		{
			int i = 0;
			while (i < buttons.Length)
			{
				buttons[i].interactable = false;
				i++;
			}
			@bool = true;
		}
	}
}
