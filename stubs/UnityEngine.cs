// Plain stand-in for the Unity engine: only the members the game calls, plus the host part
// (Engine.Tick, Engine.Reset, Resources.Add) that the start uses to build the scene and run frames.
// It draws nothing: objects are points, colliders are circles, the camera is a rectangle.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Every GameObject joins Engine's object list when created and stays there; Engine.Tick runs
	/// frames over the active ones, while AddComponent and SetActive send Awake and OnEnable at
	/// once through Engine.Enable.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 right { get { return new Vector2 (1, 0); } }

		public static Vector2 operator * (Vector2 a, float d)
		{
			return new Vector2 (a.x * d, a.y * d);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return System.MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		/// <summary>
		/// Exact comparison, unlike Unity, which treats vectors closer than about 1e-5 as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode () { return (x, y, z).GetHashCode (); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180 / System.MathF.PI;

		public static float Atan2 (float y, float x)
		{
			return System.MathF.Atan2 (y, x);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		// As in Unity: the upper bound is excluded, and a reversed pair counts down from the first.
		public static int Range (int min, int max)
		{
			return min <= max ? random.Next (min, max) : random.Next (max + 1, min + 1);
		}

		public static float Range (float min, float max)
		{
			// Never returns max, as NextDouble stays below 1, unlike Unity, where the float range
			// includes max.
			return min + (max - min) * (float) random.NextDouble ();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, where they follow the real screen.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only and cleared by Engine.Reset, unlike Unity, which saves them between
		/// runs.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static void Add (string name, Object asset)
		{
			assets [name] = asset;
		}

		public static Object Load (string name)
		{
			// A name never added throws KeyNotFoundException, unlike Unity, where Load returns
			// null.
			return assets [name];
		}
	}

	public class Object
	{
		// Clones a game object with copies of its components and children, and returns it active.
		public static Object Instantiate (Object original)
		{
			// The copy is active even when the original is not, unlike Unity, which keeps the
			// original's active state.
			GameObject copy = ((GameObject) original).Clone (null);
			copy.SetActive (true);
			return copy;
		}

		public static T[] FindObjectsOfType<T> ()
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool visible;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			if (activeInHierarchy)
				Engine.Enable (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SendMessage (string methodName, params object[] args)
		{
			foreach (Component component in components.ToArray ())
				Engine.Send (component, methodName, args);
		}

		public void SetActive (bool value)
		{
			if (value == activeSelf)
				return;
			bool parentActive = transform.parent == null || transform.parent.gameObject.activeInHierarchy;
			activeSelf = value;
			if (parentActive)
				Propagate (value);
		}

		void Propagate (bool active)
		{
			foreach (Component component in components.ToArray ())
				if (active)
					Engine.Enable (component);
				else if (component is Behaviour behaviour && behaviour.enabled)
					Engine.Send (component, "OnDisable");
			if (!active && visible) {
				visible = false;
				SendMessage ("OnBecameInvisible");
			}
			foreach (Transform child in transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					child.gameObject.Propagate (active);
		}

		internal void Remove (Component component)
		{
			components.Remove (component);
		}

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject (name) { tag = tag, activeSelf = parent != null && activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.eulerAngles = transform.eulerAngles;
			foreach (Component component in components.Skip (1))
				copy.components.Add (component.CopyTo (copy));
			foreach (Transform child in transform.children)
				child.gameObject.Clone (copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject owner)
		{
			// References the copy holds still point at the original's objects, unlike Unity, which
			// points references within the cloned hierarchy at the copies.
			Component copy = (Component) MemberwiseClone ();
			copy.gameObject = owner;
			if (copy is Behaviour behaviour)
				behaviour.awake = behaviour.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool awake, started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((Time.time + time, this, methodName));
		}
	}

	// Positions only: a child's position is its parent's plus its localPosition.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}

		public Vector3 up {
			get {
				float angle = eulerAngles.z * System.MathF.PI / 180;
				// Only the z angle turns it, unlike Unity, where the whole rotation does.
				return new Vector3 (-System.MathF.Sin (angle), System.MathF.Cos (angle), 0);
			}
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Component
	{
		public float radius;
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public class ParticleSystem : Component
	{
		public void Play ()
		{
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize;

		public static Camera main {
			// The first Camera on an active object, unlike Unity, which takes the one tagged
			// MainCamera.
			get { return FindObjectsOfType<Camera> ().FirstOrDefault (); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 point)
		{
			float height = orthographicSize * 2, width = height * Screen.width / Screen.height;
			return transform.position + new Vector3 ((point.x / Screen.width - 0.5f) * width, (point.y / Screen.height - 0.5f) * height, point.z);
		}

		internal bool Sees (Vector3 point)
		{
			Vector3 low = ScreenToWorldPoint (Vector3.zero), high = ScreenToWorldPoint (new Vector3 (Screen.width, Screen.height));
			return point.x >= low.x && point.x <= high.x && point.y >= low.y && point.y <= high.y;
		}
	}

	// The host's part, which Unity does and the game never calls.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
		static Dictionary<(System.Type, string, int), MethodInfo> messages = new Dictionary<(System.Type, string, int), MethodInfo> ();

		public static void Reset ()
		{
			objects.Clear ();
			invokes.Clear ();
			touching.Clear ();
			Time.time = 0;
			PlayerPrefs.ints.Clear ();
			Resources.assets.Clear ();
		}

		// One frame: invokes that are due, Start and Update, rigidbodies, triggers, then visibility.
		public static void Tick (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var due in invokes.Where (i => i.time <= Time.time).ToList ()) {
				invokes.Remove (due);
				Send (due.target, due.method);
			}
			GameObject[] live = objects.Where (o => o.activeInHierarchy).ToArray ();
			foreach (GameObject o in live)
				foreach (Behaviour behaviour in o.components.OfType<Behaviour> ().ToArray ())
					if (behaviour.enabled && o.activeInHierarchy && o.components.Contains (behaviour)) {
						if (!behaviour.started) {
							behaviour.started = true;
							Send (behaviour, "Start");
						}
						Send (behaviour, "Update");
					}
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D> ())
				body.transform.position += (Vector3) body.velocity * deltaTime;

			Collider2D[] colliders = Object.FindObjectsOfType<Collider2D> ();
			var now = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
					if (Vector3.Distance (colliders [i].transform.position, colliders [j].transform.position) < colliders [i].radius + colliders [j].radius)
						now.Add ((colliders [i], colliders [j]));
			foreach (var (a, b) in now.Except (touching).ToList ()) {
				if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					a.gameObject.SendMessage ("OnTriggerEnter2D", b);
				if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					b.gameObject.SendMessage ("OnTriggerEnter2D", a);
			}
			touching = now;

			Camera camera = Camera.main;
			foreach (GameObject o in objects.Where (o => o.activeInHierarchy).ToList ())
				if (camera != null && camera.Sees (o.transform.position) != o.visible) {
					o.visible = !o.visible;
					o.SendMessage (o.visible ? "OnBecameVisible" : "OnBecameInvisible");
				}
		}

		internal static void Enable (Component component)
		{
			if (!(component is Behaviour behaviour))
				return;
			if (!behaviour.awake) {
				behaviour.awake = true;
				Send (behaviour, "Awake");
			}
			if (behaviour.enabled)
				Send (behaviour, "OnEnable");
		}

		// Calls a message method found by name on the component's class or its base classes.
		internal static void Send (Component target, string name, params object[] args)
		{
			var key = (target.GetType (), name, args.Length);
			if (!messages.TryGetValue (key, out MethodInfo method)) {
				for (System.Type type = key.Item1; method == null && type != null; type = type.BaseType)
					method = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == args.Length);
				messages [key] = method;
			}
			method?.Invoke (target, args);
		}
	}
}
