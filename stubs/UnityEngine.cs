// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call, plus the few the host
// (example/) needs to build a scene and run frames (Engine). Nothing is drawn, heard or simulated beyond what
// the scripts read back; what the player would see and hear is printed instead, led by the game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }
	public enum FontStyle { Bold = 1 }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
	}

	public struct Quaternion { public static Quaternion identity; }
	/// <summary>
	/// The constructor keeps none of its values, unlike Unity's Rect, which stores position and
	/// size.
	/// </summary>
	public struct Rect { public Rect(float x, float y, float width, float height) { } }

	public struct Color
	{
		string name;
		public static Color white => new Color { name = "white" };
		public static Color green => new Color { name = "green" };
		public override string ToString() => name;
	}

	public static class Mathf { public static float Round(float f) => MathF.Round(f); }

	public static class Random
	{
		internal static System.Random numbers;
		public static int Range(int min, int max) => numbers.Next(min, max);
	}

	public static class Time
	{
		public static float time, deltaTime;
		internal static float scale = 1;
		public static float timeScale { get => scale; set { if (scale != value) Engine.Print("timeScale " + value); scale = value; } }
	}

	public static class Input
	{
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value) { values[key] = value; Engine.Print("pref " + key + " = " + value); }
	}

	/// <summary>
	/// Fixed settable fields, where Unity gives the real screen size through read-only properties.
	/// </summary>
	public static class Screen { public static int width = 1280, height = 720; }

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Engine.levels, name));
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.levels.Length) Engine.Print("no such level in the build");
			else Engine.next = index;
		}
	}

	public class GUIStyleState { public Color textColor; }
	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) => Engine.Say("label " + text);
		public static void DrawTexture(Rect position, Texture image) => Engine.Say("texture " + image?.name);
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) => Engine.Print("gizmo " + color + " line " + from + " to " + to);
	}

	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here (a component throws InvalidCastException) and
			// children are not copied, while Unity's Instantiate takes any Object and copies the
			// whole hierarchy.
			var o = (GameObject)original;
			var copy = new GameObject(o.name + "(Clone)") { tag = o.tag, activeSelf = o.activeSelf, shown = o.activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in o.components) if (!(c is Transform)) copy.Attach((Component)c.MemberwiseClone());
			Engine.Print("instantiate " + copy.name + " at " + position);
			return copy;
		}

		/// <summary>
		/// Only GameObjects are queued: for a component, as GameObject gives null and nothing is
		/// removed, whereas Unity destroys that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj as GameObject, Time.time + t));
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		/// <summary>
		/// Plain fields: moving a parent leaves its children in place and rotation never turns
		/// forward, unlike Unity's Transform.
		/// </summary>
		public Vector3 position, forward = new Vector3(0, 0, 1);
		public Quaternion rotation;
		public Transform parent;
		Vector3 target;

		public void LookAt(Transform other) => LookAt(other.position);
		public void LookAt(Vector3 point)
		{
			forward = (point - position).normalized;
			if (!point.Equals(target)) Engine.Print(gameObject.name + " at " + position + " looks at " + point);
			target = point;
		}
	}

	/// <summary>
	/// Engine.Frame moves an active body by velocity times deltaTime once per frame, with no
	/// gravity, collisions or fixed step, unlike Unity's physics.
	/// </summary>
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collider : Component { }
	public class AudioClip : Object { }
	public class Texture : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Engine.Print("sound " + clip?.name + " on " + gameObject.name);
	}

	public class Camera : Component
	{
		float fov = 60;
		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
		public float fieldOfView { get => fov; set { if (fov != value) Engine.Print("field of view " + value); fov = value; } }
	}

	public class AnimationState
	{
		public float length;
		internal float end;
		/// <summary>
		/// Read-only and true only until the clip's length has passed since it was played, while
		/// Unity's flag can be set and stays on for a looping clip.
		/// </summary>
		public bool enabled => Time.time < end;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] => states.GetValueOrDefault(name);
		public void AddClip(string name, float length) => states[name] = new AnimationState { length = length };
		public void Play(string name) => Begin(name, " plays ");
		public void CrossFade(string name) => Begin(name, " cross-fades to ");

		void Begin(string name, string how)
		{
			foreach (var s in states.Values) s.end = 0;
			// An unknown clip name throws KeyNotFoundException here, where Unity's Play does not
			// throw; CrossFade also switches at once.
			states[name].end = Time.time + states[name].length;
			Engine.Say(gameObject.name + how + name);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add(r);
			Engine.Resume(r);
		}
		/// <summary>
		/// Goes through Engine.Say, so a message repeated on consecutive frames prints once, while
		/// Unity's print logs every call.
		/// </summary>
		public static void print(object message) => Engine.Say("print " + message);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool shown = true;
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(transform = new Transform { gameObject = this });
			Engine.all.Add(this);
		}

		public Animation animation => GetComponent<Animation>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type));
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) b.awoken = b.started = false;
			if (!Engine.loading && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			// Only this object's own scripts get OnEnable or OnDisable; children whose
			// activeInHierarchy changes with it get neither, unlike Unity.
			if (!Engine.loading) foreach (var c in components.ToArray()) if (value) Engine.Wake(c); else Engine.Call(c, "OnDisable");
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (activeInHierarchy) foreach (var c in components.ToArray()) Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) => Engine.all.Find(o => o.activeInHierarchy && o.name == name);
		public static GameObject FindWithTag(string tag) => Engine.all.Find(o => o.activeInHierarchy && o.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
	}

	/// <summary>
	/// The host side: levels, the objects of the loaded scene and the frame loop.
	/// </summary>
	public static class Engine
	{
		public static float frameLength = 1 / 32f;
		internal static string[] levels = { };
		static Action<int> build;
		public static List<GameObject> all = new List<GameObject>();
		internal static List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
		internal static bool loading;
		internal static int next = -1;
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public float at; public int frame; }
		internal static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<string> said = new HashSet<string>(), saying = new HashSet<string>();
		static int frame;

		public static void Print(string line) => Console.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + line);

		/// <summary>Prints a line unless it was already said in this frame or the last.</summary>
		public static void Say(string line)
		{
			if (saying.Add(line) && !said.Contains(line)) Print(line);
		}

		/// <summary>A fresh start: empty scene, time 0, no preferences, then level 0.</summary>
		public static void Start(string[] levelNames, Action<int> builder)
		{
			levels = levelNames;
			build = builder;
			Time.time = 0;
			Time.scale = 1;
			PlayerPrefs.values.Clear();
			said.Clear();
			saying.Clear();
			next = -1;
			// A fixed seed gives the same Random.Range sequence after every start, while Unity
			// seeds its generator differently each run.
			Random.numbers = new System.Random(0);
			Load(0);
		}

		static void Load(int index)
		{
			loading = true;
			foreach (var o in all.ToArray()) Kill(o);
			destroys.Clear();
			routines.Clear();
			Application.loadedLevel = index;
			Print("level " + levels[index] + " loaded");
			build?.Invoke(index);
			loading = false;
			foreach (var o in all.ToArray())
			{
				o.shown = o.activeSelf;
				if (o.activeInHierarchy) foreach (var c in o.components.ToArray()) Wake(c);
			}
		}

		public static void Run(float seconds)
		{
			for (int n = Math.Max(1, (int)MathF.Round(seconds / frameLength)); n > 0; n--) Frame();
		}

		public static void Frame()
		{
			frame++;
			(said, saying) = (saying, said);
			saying.Clear();
			next = -1;
			Time.deltaTime = frameLength * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
			Each("Update");
			foreach (var r in routines.ToArray())
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.at) Resume(r);
			foreach (var o in all.ToArray())
				if (o.activeInHierarchy && o.GetComponent<Rigidbody>() is Rigidbody body) o.transform.position += body.velocity * Time.deltaTime;
			Each("OnGUI");
			foreach (var d in destroys.ToArray()) if (d.at <= Time.time) { destroys.Remove(d); Kill(d.obj); }
			foreach (var o in all) if (o.shown != o.activeSelf) Print(o.name + ((o.shown = o.activeSelf) ? " on" : " off"));
			Input.held.Clear();
			if (next >= 0) { var level = next; next = -1; Load(level); }
		}

		static MonoBehaviour[] Live() => all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		static void Each(string message)
		{
			foreach (var b in Live()) if (b.started && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message);
		}

		internal static void Resume(Routine r)
		{
			r.frame = frame;
			if (!r.steps.MoveNext()) routines.Remove(r);
			else r.at = Time.time + ((r.steps.Current as WaitForSeconds)?.seconds ?? 0);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour b)) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			Call(b, "OnEnable");
		}

		/// <summary>Sends a message to a script, private methods included, as the engine does.</summary>
		internal static void Call(Component c, string message, object value = null)
		{
			if (!(c is MonoBehaviour)) return;
			var key = (c.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(c, m.GetParameters().Length > 0 ? new[] { value } : null); }
			catch (TargetInvocationException e) { Print("exception in " + key.Item1 + "." + message + ": " + e.InnerException.Message); }
		}

		static void Kill(GameObject o)
		{
			if (!o) return;
			foreach (var c in o.components.ToArray())
			{
				if (o.activeInHierarchy) Call(c, "OnDisable");
				Call(c, "OnDestroy");
				c.destroyed = true;
			}
			o.destroyed = true;
			all.Remove(o);
			if (!loading) Print("destroy " + o.name);
		}
	}
}
