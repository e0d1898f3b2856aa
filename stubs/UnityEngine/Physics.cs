// Plain stand-in for the Unity engine: 2D boxes, raycasts from a plain camera, input and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// No velocity or gravity here, so a body moves only when its position is set. In Unity, a
	/// dynamic Rigidbody2D falls under gravity.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 position => transform.position;
		/// <summary>
		/// Moves the object at once, whereas Unity applies MovePosition during the next physics
		/// step.
		/// </summary>
		public void MovePosition(Vector2 to) => transform.position = to;
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		Vector2 center => (Vector2)transform.position + offset;

		public bool Contains(Vector2 point)
		{
			Vector2 c = center;
			return Math.Abs(point.x - c.x) <= size.x / 2 && Math.Abs(point.y - c.y) <= size.y / 2;
		}

		public bool Overlaps(BoxCollider2D other)
		{
			Vector2 c = center, d = other.center;
			return Math.Abs(c.x - d.x) < (size.x + other.size.x) / 2 && Math.Abs(c.y - d.y) < (size.y + other.size.y) / 2;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	// A screen point is the same world x, y.
	public class Camera
	{
		public static Camera main = new Camera();
		public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = point };
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			GameObject o = ObjectAt(ray.origin);
			hit = new RaycastHit { transform = o?.transform };
			return o != null;
		}

		public static GameObject ObjectAt(Vector2 point) =>
			Engine.objects.FirstOrDefault(o => o.GetComponent<BoxCollider2D>()?.Contains(point) == true);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// Keys and touches are set from outside for the frames that they last.
	public static class Input
	{
		public static HashSet<string> keys = new HashSet<string>();
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetKey(string key) => keys.Contains(key);
		public static Touch GetTouch(int index) => touches[index];
	}

	// Kept as key=value lines in PlayerPrefs.txt, or in the file that PLAYERPREFS_FILE names.
	public static class PlayerPrefs
	{
		static string File => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => System.IO.File.Exists(File)
			? System.IO.File.ReadAllLines(File).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue) =>
			Read().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;

		public static void SetInt(string key, int value)
		{
			var all = Read();
			all[key] = value.ToString();
			System.IO.File.WriteAllLines(File, all.Select(p => p.Key + "=" + p.Value));
		}
	}
}
