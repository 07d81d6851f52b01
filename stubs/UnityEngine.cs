// Stand-in for the Unity engine (UnityEngine), which can't run here. It is not Unity: it holds one
// scene of GameObjects and, frame by frame, calls the scripts' messages by name (Awake, Start,
// Update, OnMouseDown/Drag/Up, OnTriggerEnter2D, OnDestroy), runs Invoke and coroutines, takes
// simulated taps and drags from a host (Engine) and loads the scenes that the host registers.
// Nothing is drawn: sounds, URLs and level loads are printed as lines. Written from the scripts' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's controls: scenes, frames, game time and the mouse.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static string level;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static List<Object> doomed = new List<Object>();
		static GameObject grabbed;
		static Action mouse;
		static int frame;

		internal class Timer
		{
			public MonoBehaviour owner;
			public float due, repeat = -1;
			public string method;
			public IEnumerator routine;
		}

		/// <summary>Registers what Application.LoadLevel(level) builds.</summary>
		public static void Scene(string name, Action build) { scenes[name] = build; }

		/// <summary>A GameObject outside the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Empties the scene, without messages, and sets game time back to 0.</summary>
		public static void Clear()
		{
			foreach (var o in objects.ToList()) o.Kill(false);
			objects.Clear(); timers.Clear(); touching.Clear(); doomed.Clear();
			level = Application.loadedLevelName = null; grabbed = null; mouse = null; frame = 0; Time.time = 0;
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Step();
		}

		public static void Press(Vector3 point)
		{
			Input.mousePosition = point;
			mouse = () => { Input.down = true; grabbed = Hit(point); if (grabbed != null) grabbed.Send("OnMouseDown"); };
			Step();
		}

		public static void Move(Vector3 point)
		{
			Input.mousePosition = point;
			mouse = () => { if (grabbed != null) grabbed.Send("OnMouseDrag"); };
			Step();
		}

		public static void Release()
		{
			mouse = () => { if (grabbed != null) grabbed.Send("OnMouseUp"); grabbed = null; };
			Step();
		}

		static GameObject Hit(Vector3 p)
		{
			return objects.LastOrDefault(o => o.activeInHierarchy && o.collider2D != null && o.collider2D.enabled
				&& Math.Abs(p.x - o.transform.position.x) <= o.collider2D.size.x / 2
				&& Math.Abs(p.y - o.transform.position.y) <= o.collider2D.size.y / 2);
		}

		static bool Live(MonoBehaviour b) { return b != null && b.gameObject.activeInHierarchy; }

		/// <summary>One frame: Awake, Start, the mouse, Update, invokes and coroutines, triggers, destroys, a level load.</summary>
		public static void Step()
		{
			Time.time = frame++ * FrameTime;
			var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.awoken))
				if (Live(b)) { b.awoken = true; b.Call("Awake"); }
			foreach (var b in behaviours.Where(b => !b.started))
				if (Live(b) && b.awoken && b.enabled) { b.started = true; b.Call("Start"); }
			mouse?.Invoke();
			mouse = null;
			foreach (var b in behaviours)
				if (Live(b) && b.started && b.enabled) b.Call("Update");
			foreach (var t in timers.ToList())
			{
				if (!timers.Contains(t) || t.due > Time.time + 0.001f) continue;
				timers.Remove(t);
				if (t.owner == null) continue;
				if (t.routine != null) Resume(t);
				else
				{
					if (t.repeat >= 0) { t.due += t.repeat; timers.Add(t); }
					t.owner.Call(t.method);
				}
			}
			Triggers();
			while (doomed.Count > 0)
			{
				var now = doomed.ToList();
				doomed.Clear();
				foreach (var o in now) o.Kill(true);
			}
			Input.down = false;
			if (level == null) return;
			string name = level;
			level = null;
			foreach (var o in objects.ToList()) o.Kill(true);
			touching.Clear();
			Console.WriteLine("Level: " + name);
			Application.loadedLevelName = name;
			if (scenes.ContainsKey(name)) scenes[name]();
		}

		internal static void Resume(Timer t)
		{
			try { if (!t.routine.MoveNext()) return; }
			catch (Exception e) { Console.WriteLine(e); return; }
			var wait = t.routine.Current as WaitForSeconds;
			t.due = Time.time + (wait == null ? 0 : wait.seconds);
			timers.Add(t);
		}

		static void Triggers()
		{
			var cols = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					Vector3 d = a.transform.position - b.transform.position;
					// Any two enabled, overlapping boxes get OnTriggerEnter2D here, with no
					// Rigidbody2D or isTrigger needed as in Unity, and box sizes ignore the
					// objects' scale.
					if (Math.Abs(d.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(d.y) >= (a.size.y + b.size.y) / 2) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					a.gameObject.Send("OnTriggerEnter2D", b);
					b.gameObject.Send("OnTriggerEnter2D", a);
				}
			touching = now;
		}

		internal static void Destroy(Object o) { if (o != null) doomed.Add(o); }
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>Copies a GameObject, its components and children, into the scene at that place.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; passing a component fails the cast, whereas
			// Unity's Instantiate also copies a component along with its GameObject.
			var go = (GameObject)original;
			var copy = go.Clone(go.name + "(Clone)", null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Removes a GameObject (with its children) or a component at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		internal virtual void Kill(bool send) { destroyed = true; }

		/// <summary>A destroyed Object equals null, as the scripts' null checks expect.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only flips the flag: no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { active = value; }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		/// <summary>Public arrays and lists start empty, as Unity's serialization leaves them.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// Awake and Start wait for the next Engine.Step, whereas Unity's AddComponent runs
			// Awake at once on an active object.
			var c = new T();
			foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(c) == null))
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)components.FirstOrDefault(c => c is T); }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }

		/// <summary>
		/// A tag that was never defined gives an empty array here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray(); }

		/// <summary>Calls the message on each of this object's scripts that has it.</summary>
		internal void Send(string message, params object[] args)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Call(message, args);
		}

		internal GameObject Clone(string name, Transform parent)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			copy.components = components.Select(c => c.Copy(copy)).ToList();
			copy.transform = (Transform)copy.components[0];
			copy.transform.children = new List<Transform>();
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach (var child in transform.children) child.gameObject.Clone(child.name, copy.transform);
			return copy;
		}

		internal override void Kill(bool send)
		{
			if (destroyed) return;
			foreach (var child in transform.children.ToList()) child.gameObject.Kill(send);
			foreach (var c in components.ToList()) c.Kill(send);
			transform.parent = null;
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component Copy(GameObject to)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = to;
			if (c is MonoBehaviour m) m.awoken = m.started = false;
			return c;
		}

		internal override void Kill(bool send)
		{
			if (destroyed) return;
			if (send && this is MonoBehaviour m && m.awoken) m.Call("OnDestroy");
			if (!(this is Transform)) gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Calls a message by name, private or public; an exception in it is logged, as Unity does.</summary>
		internal void Call(string message, params object[] args)
		{
			var key = (GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(this, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() { Engine.timers.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method != null); }

		/// <summary>Runs the routine to its first yield now, and on from there in later frames.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Timer { owner = this, routine = routine }); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentT;

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 world = position;
				if ((object)parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		/// <summary>World position: the parent's plus the local one.</summary>
		public Vector3 position
		{
			// The parent's scale and rotation are ignored, unlike Unity, which applies both
			// between local and world space.
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-9f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		/// <summary>
		/// Every vector hashes to 0 here, unlike Unity, so all vectors share one bucket in hashed
		/// collections.
		/// </summary>
		public override int GetHashCode() { return 0; }
	}

	/// <summary>Carries only the euler angles, which is all that RotateTo needs.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public string sortingLayerName = "Default";
	}

	/// <summary>A box centred on its object; the scene sets its size.</summary>
	public class Collider2D : Behaviour
	{
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// A parameter that was never set reads as 0 with no warning; Unity warns that it does not
		/// exist.
		/// </summary>
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
		public void SetInteger(string name, int value) { ints[name] = value; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Stands for the speaker: each sound started prints a line naming its clip.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float end = -1;
		public bool isPlaying { get { return Time.time < end; } }

		public void Play()
		{
			PlayClipAtPoint(clip, Vector3.zero);
			end = clip == null ? -1 : Time.time + clip.length;
		}

		public void Stop() { end = -1; }
		public void Pause() { end = -1; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (clip != null) Console.WriteLine("Sound: " + clip.name);
		}
	}

	/// <summary>The mouse that the host presses, moves and releases.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down;
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	/// <summary>Maps the screen 1:1 onto the world in x and y; the camera stands at z -10.</summary>
	public class Camera
	{
		public static Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, position.z - 10); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>The max is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// Fixed at false, as in a built player; Unity's is true when run inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get; internal set; }
		/// <summary>At the end of the frame the scene is emptied and the level's builder runs.</summary>
		public static void LoadLevel(string name) { Engine.level = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
