// Stand-in for the Unity engine and the phone, not the engine: animations and their events,
// animators, sounds, particles, renderers and the Android calls. What would be seen or heard is a log line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	/// <summary>A blank clip: a length and its events, no curves.</summary>
	public class AnimationClip : Object
	{
		public float length;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		internal bool playing;

		public float length { get { return clip.length; } }
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { name = newName, clip = clip };
		}

		public bool IsPlaying(string name)
		{
			return this[name] != null && this[name].playing;
		}

		/// <summary>Plays the state from its time at its speed, and stops the others.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found");
				return false;
			}
			foreach (AnimationState s in states.Values)
				s.playing = false;
			state.playing = true;
			Engine.Write("animation " + Engine.PathOf(gameObject) + " plays " + animation + (state.speed < 0f ? " backwards" : ""));
			return true;
		}

		/// <summary>Stops and rewinds every state.</summary>
		public void Stop()
		{
			foreach (AnimationState s in states.Values)
			{
				s.playing = false;
				s.time = 0f;
			}
		}

		/// <summary>Moves the playing states on, sends the events passed, and stops a state at its end (rewound) or at 0.</summary>
		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing).ToArray())
			{
				float from = s.time;
				float to = from + deltaTime * s.speed;
				bool ended = s.speed >= 0f ? to >= s.length : to <= 0f;
				s.time = Mathf.Clamp(to, 0f, s.length);
				foreach (AnimationEvent e in s.clip.events)
					if (s.speed >= 0f ? e.time > from && e.time <= s.time : e.time < from && e.time >= s.time)
						gameObject.SendMessage(e.functionName);
				if (ended)
				{
					s.playing = false;
					if (s.speed >= 0f)
						s.time = 0f;
				}
			}
		}

		internal override Component Clone()
		{
			Animation copy = (Animation)base.Clone();
			copy.states = states.Values.ToDictionary(s => s.name, s => new AnimationState { name = s.name, clip = s.clip, speed = s.speed });
			return copy;
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public int GetInteger(string name)
		{
			int v;
			return integers.TryGetValue(name, out v) ? v : 0;
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			Engine.Write("animator " + Engine.PathOf(gameObject) + " plays " + stateName);
		}
	}

	/// <summary>A blank placeholder for a sound.</summary>
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;

		public void Play()
		{
			Engine.Write("sound " + Engine.PathOf(gameObject));
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Engine.Write("sound " + Engine.PathOf(gameObject));
		}
	}

	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1f;

		public void Play()
		{
			Engine.Write("particles " + Engine.PathOf(gameObject));
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class MeshRenderer : Renderer
	{
	}

	/// <summary>A blank placeholder for a picture.</summary>
	public class Sprite : Object
	{
	}

	public class TextMesh : Component
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	/// <summary>Stand-in for a Java object on the phone: a call is logged.</summary>
	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Engine.Write("android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(fieldName);
		}
	}
}
