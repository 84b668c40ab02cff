// Stand-in for the Unity engine, which can't run here: only the members the game's scripts call,
// plus Engine, the small frame loop that the host's part (example/) drives. No rendering, input,
// hierarchy or physics beyond sphere colliders and one ray.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object o) => Engine.doomed.Add(o);

		// Copies a GameObject, each component member-wise; references to the original or its
		// components are pointed at the copy's.
		public static T Instantiate<T>(T original) where T : Object {
			GameObject from = (original as GameObject) ?? ((Component)(Object)original).gameObject;
			GameObject copy = new GameObject(from.name) { tag = from.tag };
			var map = new Dictionary<object, object> { { from, copy } };
			copy.components.Clear();
			foreach (Component c in from.components) {
				var clone = (Component)c.MemberwiseClone();
				if (clone is Behaviour b) b.started = false;
				map[c] = clone;
				copy.components.Add(clone);
			}
			foreach (Component c in copy.components)
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is object v && map.TryGetValue(v, out object to)) f.SetValue(c, to);
			return (T)map[original];
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public bool activeSelf => active;
		/// <summary>
		/// Only a flag is set here; in Unity this also deactivates children and calls OnEnable or
		/// OnDisable on the behaviours.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.active && o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.active && o.tag == tag).ToArray();
		public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);

		// Calls the named method on each component, with the value where it takes one parameter.
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = Engine.Method(c.GetType(), methodName);
				// A component without the method is skipped silently, unlike Unity, whose default
				// options log an error when no receiver is found.
				if (m != null) m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
	}

	/// <summary>A sphere; contacts go to both sides, as triggers where either one is.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Material : Object {
		public Color color;
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools; // made on first use, so that copies don't share it
		public void SetBool(string name, bool value) => (bools ??= new Dictionary<string, bool>())[name] = value;
		public bool GetBool(string name) => bools != null && bools.TryGetValue(name, out bool v) && v;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 MoveTowards(Vector3 from, Vector3 to, float step) {
			Vector3 d = to - from;
			return d.magnitude <= step ? to : from + d * (step / d.magnitude);
		}
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public static Vector3 operator /(Vector3 a, float k) => new Vector3(a.x / k, a.y / k, a.z / k);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Degrees about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			double h = Math.PI / 360;
			float cx = (float)Math.Cos(x * h), sx = (float)Math.Sin(x * h), cy = (float)Math.Cos(y * h), sy = (float)Math.Sin(y * h);
			float cz = (float)Math.Cos(z * h), sz = (float)Math.Sin(z * h);
			return new Quaternion(sx * cy * cz + cx * sy * sz, cx * sy * cz - sx * cy * sz, cx * cy * sz - sx * sy * cz, cx * cy * cz + sx * sy * sz);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color green => new Color(0, 1, 0);
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics {
		/// <summary>The nearest active collider ahead of the origin, within max, whose sphere the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			Vector3 dir = ray.direction / ray.direction.magnitude;
			float best = maxDistance;
			foreach (Collider c in Engine.Colliders()) {
				Vector3 d = c.transform.position - ray.origin;
				float along = Vector3.Dot(d, dir), miss = Vector3.Dot(d, d) - along * along;
				if (!(along > 0) || miss > c.radius * c.radius) continue;
				float at = along - (float)Math.Sqrt(c.radius * c.radius - miss);
				if (at <= best) { best = at; hit.collider = c; }
			}
			return hit.collider != null;
		}
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public static class Time {
		/// <summary>
		/// Fixed at one sixtieth of a second per frame, unlike Unity, where it is the measured time
		/// of the last frame.
		/// </summary>
		public static float deltaTime => 1f / 60;
	}

	public static class Random {
		internal static System.Random seeded;
		public static int Range(int min, int max) => seeded.Next(min, max);
	}

	public static class Debug {
		/// <summary>
		/// Empty in this stub; Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the process; Unity keeps them on disk between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => Engine.asked = index;
		/// <summary>
		/// Only a flag the host can read; nothing stops running.
		/// </summary>
		public static void Quit() => Engine.Quit = true;
	}

	public class SpaceAttribute : Attribute {
		public SpaceAttribute(float height) { }
	}

	/// <summary>The stand-in's own frame loop and scene list; the host registers a builder per build index.</summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static int? asked;
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Quit;

		public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;

		/// <summary>Empties the scene and builds the level now; each scene's random draws repeat.</summary>
		public static void Load(int buildIndex) {
			foreach (GameObject o in objects) Kill(o);
			objects.Clear();
			touching.Clear();
			doomed.Clear();
			asked = null;
			Random.seeded = new System.Random(buildIndex);
			Application.loadedLevel = buildIndex;
			builders[buildIndex]();
		}

		/// <summary>Start, Update, contacts, destroys (OnDestroy), then a level that was asked for.</summary>
		public static void Frame() {
			var live = new List<Behaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (c is Behaviour b) live.Add(b);
			foreach (Behaviour b in live)
				if (b.enabled && b.gameObject.active && !b.started) {
					b.started = true;
					// Only Start is called; Awake and OnEnable, which Unity calls before it, are
					// never invoked here.
					Method(b.GetType(), "Start")?.Invoke(b, null);
				}
			foreach (Behaviour b in live)
				if (b.enabled && b.gameObject.active && b.started) Method(b.GetType(), "Update")?.Invoke(b, null);
			Contacts();
			foreach (Object o in doomed.ToArray()) {
				Kill(o);
				objects.Remove(o as GameObject);
			}
			doomed.Clear();
			if (asked.HasValue) Load(asked.Value);
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

		static void Kill(Object o) {
			o.destroyed = true;
			if (o is GameObject g) foreach (Component c in g.components) {
				c.destroyed = true;
				if (c is Behaviour b && b.started) Method(b.GetType(), "OnDestroy")?.Invoke(b, null);
			}
		}

		internal static List<Collider> Colliders() {
			var all = new List<Collider>();
			foreach (GameObject o in objects)
				if (o.active && !o.destroyed) foreach (Component c in o.components) if (c is Collider k) all.Add(k);
			return all;
		}

		static void Contacts() {
			List<Collider> all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					// Any two overlapping spheres make contact here, whereas Unity needs a
					// Rigidbody on at least one side.
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					now.Add((a, b));
					Send(a, b, touching.Contains((a, b)) ? "Stay" : "Enter");
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && a && b) Send(a, b, "Exit");
			touching = now;
		}

		static void Send(Collider a, Collider b, string phase) {
			if (a.isTrigger || b.isTrigger) {
				a.gameObject.SendMessage("OnTrigger" + phase, b);
				b.gameObject.SendMessage("OnTrigger" + phase, a);
			} else if (phase != "Exit") {
				a.gameObject.SendMessage("OnCollision" + phase, new Collision { gameObject = b.gameObject });
				b.gameObject.SendMessage("OnCollision" + phase, new Collision { gameObject = a.gameObject });
			}
		}

		internal static MethodInfo Method(Type type, string name) => type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}
}

namespace UnityEngine.AI {
	/// <summary>No navmesh: walks straight toward destination at speed (per second) unless stopped.</summary>
	public class NavMeshAgent : Behaviour {
		public Vector3 destination, velocity;
		public float speed = 3.5f;
		bool stopped;

		public void Stop() => stopped = true;
		public void Resume() => stopped = false;

		void Update() {
			Vector3 was = transform.position;
			if (!stopped) transform.position = Vector3.MoveTowards(was, destination, speed * Time.deltaTime);
			velocity = (transform.position - was) / Time.deltaTime;
		}
	}
}
