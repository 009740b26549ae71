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
		// Unlocks once the saved int under imepuske equals PrefsBroj; a missing key reads as 0, so
		// PrefsBroj 0 unlocks on first run.
		if (PlayerPrefs.GetInt(imepuske) == PrefsBroj)
		{
			int e = 0;
			while (e < buttons.Length)
			{
				buttons[e].interactable = true;
				e++;
			}
			@bool = false;
		}
		else
		{
			@bool = true;
		}
	}
	public virtual void SetButtonsInteractable()
	{
		if (@bool == true)
		{
			int e = 0;
			while (e < buttons.Length)
			{
				buttons[e].interactable = true;
				e++;
			}
			@bool = false;
		}
		else
		{
			int s = 0;
			while (s < buttons.Length)
			{
				buttons[s].interactable = false;
				s++;
			}
			@bool = true;
		}
	}
}
