// Stand-in for the Unity engine, not the engine: the host's frame loop, the log, and the engine's
// static services (Time, Debug, Application, Screen, PlayerPrefs). A program builds a scene of
// GameObjects in code and drives it with Frame, Wait and the touch helpers below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host: plays the engine's part for a scene built in code.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Tuple<Object, float>> destroyAt = new List<Tuple<Object, float>>();
		internal static int frameCount;

		/// <summary>Every line logged since the last Reset: Debug.Log, errors, sounds, particles, animations, calls to the phone.</summary>
		public static readonly List<string> Log = new List<string>();
		public static int Errors { get; private set; }
		/// <summary>Set by Application.Quit; the host's loop ends on it.</summary>
		public static bool Quit { get; internal set; }
		/// <summary>Whether log lines also go to standard output.</summary>
		public static bool Echo = true;

		/// <summary>Empties the scene, the log and the clock, as a new start of the program.</summary>
		public static void Reset()
		{
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			destroyAt.Clear();
			Log.Clear();
			Errors = 0;
			Quit = false;
			frameCount = 0;
			Time.time = 0f;
			Input.touches = new Touch[0];
			Input.acceleration = new Vector3(0f, 0f, -1f);
		}

		/// <summary>One frame: Start where due, Update, coroutines, animations, then pending destroys.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Run(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Run(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.Ready)
					c.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Animation a in go.components.OfType<Animation>().ToArray())
						a.Advance(Time.deltaTime);
			foreach (Tuple<Object, float> d in destroyAt.Where(d => d.Item2 <= Time.time).ToArray())
			{
				destroyAt.Remove(d);
				Remove(d.Item1);
			}
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		/// <summary>Runs frames until the given seconds of game time have passed.</summary>
		public static void Wait(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end)
				Frame();
		}

		/// <summary>One frame with one finger on the target's screen point, in the given phase.</summary>
		public static void Touch(GameObject target, TouchPhase phase, Vector2 delta = default(Vector2))
		{
			Vector3 p = target.transform.position - Camera.main.transform.position;
			Input.touches = new[] { new Touch { position = new Vector2(p.x, p.y), deltaPosition = delta, phase = phase } };
			Frame();
		}

		public static void Tap(GameObject target)
		{
			Touch(target, TouchPhase.Began);
			Touch(target, TouchPhase.Ended);
		}

		/// <summary>A touch that begins on the target, moves by delta for the given frames, and ends.</summary>
		public static void Drag(GameObject target, Vector2 delta, int frames)
		{
			Touch(target, TouchPhase.Began);
			for (int i = 0; i < frames; i++)
				Touch(target, TouchPhase.Moved, delta);
			Touch(target, TouchPhase.Ended);
		}

		/// <summary>One frame in which the key goes down.</summary>
		public static void Key(KeyCode key)
		{
			Input.keysDown.Add(key);
			Frame();
		}

		/// <summary>How many log lines hold the text.</summary>
		public static int Count(string text)
		{
			return Log.Count(line => line.Contains(text));
		}

		internal static void Write(string line)
		{
			line = "[" + Time.time.ToString("0.000", CultureInfo.InvariantCulture) + "] " + line;
			Log.Add(line);
			if (Echo)
				Console.WriteLine(line);
		}

		internal static void Error(object message)
		{
			Errors++;
			Write("ERROR " + message);
		}

		internal static string PathOf(GameObject go)
		{
			Transform parent = go.transform.parent;
			return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
		}

		static void Run(MonoBehaviour b, string methodName)
		{
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
				Call(b, m);
		}

		/// <summary>Calls a script's method as the engine does: an IEnumerator starts a coroutine, an exception is logged.</summary>
		internal static void Call(MonoBehaviour b, MethodInfo m)
		{
			try
			{
				IEnumerator routine = m.Invoke(b, null) as IEnumerator;
				if (routine != null)
					b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		static void Remove(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go == null)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				behaviours.Remove(obj as MonoBehaviour);
				obj.destroyed = true;
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
			behaviours.RemoveAll(b => b.gameObject == go);
			go.destroyed = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>A fixed step, so that every run plays the same.</summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Write(message + "");
		}

		public static void LogError(object message)
		{
			Engine.Error(message);
		}
	}

	public static class Application
	{
		/// <summary>The scripts run as on the phone.</summary>
		public static bool isEditor { get { return false; } }

		public static void Quit()
		{
			Engine.Write("application quits");
			Engine.Quit = true;
		}

		/// <summary>There are no scenes to load: the load is logged.</summary>
		public static void LoadLevel(int index)
		{
			Engine.Write("load scene " + index);
		}

		public static void OpenURL(string url)
		{
			Engine.Write("open url " + url);
		}
	}

	public enum ScreenOrientation
	{
		Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation
	}

	public static class Screen
	{
		public static bool autorotateToLandscapeRight;
		public static ScreenOrientation orientation;
	}

	/// <summary>Saved values, kept in a file so that the next start of the program restores them.</summary>
	public static class PlayerPrefs
	{
		static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "touch-weapon-simulator.playerprefs");
		static Dictionary<string, string> values;

		/// <summary>The file; a setting (PLAYERPREFS_FILE), by default outside the repository.</summary>
		public static string Path
		{
			get { return path; }
			set { path = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int v;
			return Values.ContainsKey(key) && int.TryParse(Values[key], out v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			float v;
			return Values.ContainsKey(key) && float.TryParse(Values[key], NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(path);
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
			File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
