// Plain stand-in for the Unity engine: objects and components, the frame loop, Invoke, coroutines
// and messages found by reflection. No drawing, sound or window.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Invocation { public MonoBehaviour target; public string method; public float due, repeat; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public string name; public int frame; public float time; }

		public static List<GameObject> objects = new List<GameObject>();
		public static int frame;
		static List<Invocation> invocations = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> overlaps = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static GameObject pressed;

		public static void Reset()
		{
			objects.Clear(); invocations.Clear(); routines.Clear(); overlaps.Clear();
			pressed = null; frame = 0;
			Input.keys.Clear(); Input.touches = new Touch[0];
		}

		// Once the scene is built: Awake on every component, then Start on every component.
		public static void Start()
		{
			SendAll("Awake");
			SendAll("Start");
		}

		public static void Step()
		{
			frame++;
			// FixedUpdate runs exactly once per Step, before Update. Unity instead runs it zero or
			// more times per frame on its own fixed clock.
			SendAll("FixedUpdate");
			Collide();
			SendAll("Update");
			foreach (var i in invocations.ToArray())
				if (invocations.Contains(i) && i.due <= Time.time + 1e-4f) {
					if (i.repeat > 0) i.due += i.repeat; else invocations.Remove(i);
					Send(i.target, i.method);
				}
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && r.frame <= frame && r.time <= Time.time + 1e-4f) Advance(r);
			SendAll("LateUpdate");
		}

		public static void MouseDown(Vector2 point)
		{
			pressed = Physics.ObjectAt(point);
			if (pressed != null) SendTo(pressed, "OnMouseDown");
		}

		public static void MouseUp()
		{
			if (pressed != null) SendTo(pressed, "OnMouseUp");
			pressed = null;
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay, float repeat)
		{
			invocations.Add(new Invocation { target = target, method = method, due = Time.time + delay, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == target && i.method == method);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			var r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Advance(r);
		}

		internal static void StopRoutines(MonoBehaviour owner, string name)
		{
			routines.RemoveAll(r => r.owner == owner && r.name == name);
		}

		// Runs a coroutine to its next yield: null resumes next frame, WaitForSeconds once its time has passed.
		static void Advance(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.frame = frame + 1;
			r.time = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		// A new overlap of a Rigidbody2D's box with another box: a trigger message if either is a trigger, else a collision.
		static void Collide()
		{
			foreach (var a in objects.Where(o => o.GetComponent<Rigidbody2D>() != null && o.GetComponent<BoxCollider2D>() != null).ToArray())
				foreach (var b in objects.Where(o => o != a && o.GetComponent<BoxCollider2D>() != null).ToArray()) {
					BoxCollider2D ca = a.GetComponent<BoxCollider2D>(), cb = b.GetComponent<BoxCollider2D>();
					if (!ca.Overlaps(cb)) { overlaps.Remove((ca, cb)); continue; }
					if (!overlaps.Add((ca, cb))) continue;
					if (ca.isTrigger || cb.isTrigger) {
						SendTo(a, "OnTriggerEnter2D", cb);
						SendTo(b, "OnTriggerEnter2D", ca);
					} else {
						// Only a message is sent here and the boxes are never pushed apart. In
						// Unity, a non-trigger contact with a dynamic Rigidbody2D is resolved by
						// the physics.
						SendTo(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
						SendTo(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
					}
				}
		}

		static void SendAll(string method)
		{
			foreach (var o in objects.ToArray()) SendTo(o, method);
		}

		static void SendTo(GameObject o, string method, params object[] args)
		{
			foreach (var c in o.components.ToArray()) Send(c, method, args);
		}

		internal static object Send(Component target, string method, params object[] args)
		{
			var m = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			return m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class GameObject
	{
		public string name;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake is sent here; it waits for Engine.Start, and a component added after Start
			// never gets Awake or Start. Unity calls Awake at once when a component is added to an
			// active GameObject.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	// No parenting: localPosition is the same as position.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localPosition { get => position; set => position = value; }
		/// <summary>
		/// Adds the offset along world axes and ignores rotation. Unity's Translate(Vector3) moves
		/// along the object's local axes by default.
		/// </summary>
		public void Translate(Vector3 by) => position = position + by;
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string method, float delay) => Engine.Invoke(this, method, delay, 0);
		public void InvokeRepeating(string method, float delay, float rate) => Engine.Invoke(this, method, delay, rate);
		public void CancelInvoke(string method) => Engine.CancelInvoke(this, method);
		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
		public void StartCoroutine(string method) => Engine.StartRoutine(this, (IEnumerator)Engine.Send(this, method), method);
		public void StopCoroutine(string method) => Engine.StopRoutines(this, method);
	}

	public static class Time
	{
		/// <summary>
		/// A fixed, writable field in this stub, with time simply frame count times it. In Unity,
		/// deltaTime is read-only and varies per frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
		public static float time => Engine.frame * deltaTime;
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
