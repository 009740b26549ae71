// Stand-in for the Unity engine's UI, events and event system, and UnityScript's built-ins, not the
// engine: nothing is drawn; buttons are clicked by the host through onClick.Invoke().
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>No UI is drawn, so no pointer is ever over it.</summary>
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();

		public bool IsPointerOverGameObject()
		{
			return false;
		}

		public bool IsPointerOverGameObject(int pointerId)
		{
			return false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}

	/// <summary>Holds its value within minValue..maxValue.</summary>
	public class Slider : Selectable
	{
		public float minValue;
		public float maxValue = 1f;
		float m_value;

		public float value
		{
			get { return m_value; }
			set { m_value = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value);
		}
	}
}
