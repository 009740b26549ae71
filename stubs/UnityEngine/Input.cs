// Stand-in for the Unity engine and the phone's sensors, not the engine: touches, the accelerometer
// and keys as the host sets them for a frame, cameras, rays and box colliders.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public enum KeyCode
	{
		None, Escape
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Touch[] touches { get; internal set; } = new Touch[0];
		/// <summary>In units of g, a phone at rest by default; the host sets it, and it stays until set again.</summary>
		public static Vector3 acceleration { get; set; } = new Vector3(0f, 0f, -1f);
		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The enabled camera of an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy)
						return c;
				}
				return null;
			}
		}

		/// <summary>A plain mapping: one screen pixel is one world unit from the camera, looking along +z.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x, position.y, 0f), Vector3.forward);
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		/// <summary>The nearest box collider of an active object that a ray along +z crosses within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject go in Engine.objects)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !go.activeInHierarchy)
					continue;
				Vector3 c = go.transform.position + box.center - ray.origin;
				float distance = c.z - box.size.z / 2f;
				if (System.Math.Abs(c.x) <= box.size.x / 2f && System.Math.Abs(c.y) <= box.size.y / 2f && c.z + box.size.z / 2f >= 0f
					&& distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = distance };
			}
			return hitInfo.collider != null;
		}
	}
}
