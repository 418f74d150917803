// Plain stand-in for the Unity engine (not rebuilt): the members the game's scripts call, and a
// small player loop (scenes by build index, Awake/Start/Update, coroutines, level loads) that the
// host drives. Nothing is rendered; physics only moves rigidbodies by their velocity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Method)]
	public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; } = "";

		// As in Unity, a destroyed object compares equal to null.
		public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? (object)a == b : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object b && this == b; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// When the original is a component, Unity returns the copied component; this stub always
		/// returns the copied GameObject.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			GameObject copy = src.Clone();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Destruction happens at once and no OnDisable or OnDestroy is called; Unity defers it to
		/// the end of the frame and calls OnDestroy.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject g) { foreach (var c in g.transform.children.ToArray()) Destroy(c.gameObject); g.destroyed = true; Loop.objects.Remove(g); foreach (var c in g.components) c.destroyed = true; }
			else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
		}

		// Every live object of the current scene (for the host).
		public static GameObject[] FindAll() { return Loop.objects.Where(g => g).ToArray(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		/// <summary>
		/// A plain field that calls no OnEnable or OnDisable, and an inactive parent does not stop
		/// its children's scripts here, unlike Unity's SetActive and activeInHierarchy.
		/// </summary>
		public bool activeSelf = true;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Loop.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() { return AddComponent<T>(null); }
		public Component AddComponent(Type t) { return AddComponent<Component>(t, null); }
		// inspector sets the values that a scene file would hold, before Awake.
		public T AddComponent<T>(Action<T> inspector) where T : Component, new() { return AddComponent(typeof(T), inspector); }
		public T AddComponent<T>(Type t, Action<T> inspector) where T : Component
		{
			var c = (T)Activator.CreateInstance(t);
			c.gameObject = this;
			components.Add(c);
			inspector?.Invoke(c);
			if (c is MonoBehaviour m) Loop.Awake(m);
			return c;
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : class { return components.OfType<T>().ToArray(); }
		public Component GetComponent(Type t) { return components.FirstOrDefault(t.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		/// <summary>
		/// Inactive children are included here, while Unity's default leaves them out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			var all = new List<T>(components.OfType<T>());
			foreach (var child in transform.children) all.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return all.ToArray();
		}

		/// <summary>
		/// Inactive objects are found here; Unity's GameObject.Find returns only active ones and
		/// also accepts hierarchy paths.
		/// </summary>
		public static GameObject Find(string name) { return Loop.objects.FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws; inactive objects
		/// are matched too.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Loop.objects.FirstOrDefault(g => g.tag == tag); }

		// A copy with new components whose public fields are copied (a prefab's instance).
		internal GameObject Clone()
		{
			var copy = new GameObject(name.EndsWith("(Clone)") ? name : name + "(Clone)") { tag = tag };
			foreach (var c in components)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType());
				// Only public instance fields are copied; Unity also copies private fields marked
				// SerializeField, which start at their defaults here.
				foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) f.SetValue(n, f.GetValue(c));
				n.gameObject = copy;
				copy.components.Add(n);
			}
			foreach (var child in transform.children.ToArray()) child.gameObject.Clone().transform.parent = copy.transform;
			foreach (var m in copy.components.OfType<MonoBehaviour>()) Loop.Awake(m);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Light light { get { return gameObject.light; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject != null ? gameObject.name : ""; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting it calls no OnEnable or OnDisable, unlike Unity's enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Loop.coroutines.Add(co);
			co.Step();
			return co;
		}
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class YieldInstruction { }

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;

		bool Waiting(object w)
		{
			switch (w)
			{
				case WaitForSeconds s: return Time.time < s.until;
				case WWW www: www.Wait(); return !www.isDone;
				case AsyncOperation op: return !op.isDone;
				case Coroutine c: return !c.done;
				// Any other yielded object does not pause the routine, which goes straight on;
				// Unity waits one frame for it.
				default: return false;
			}
		}

		// Runs the routine until it waits on something that is not ready, or ends.
		internal void Step()
		{
			while (stack.Count > 0)
			{
				var top = stack.Peek();
				if (Waiting(top.Current) && top.Current != null) return;
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Loop.Report(e); stack.Clear(); break; }
				if (!more) { stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { stack.Push(inner); continue; }
				if (top.Current == null || Waiting(top.Current)) return;
			}
			done = true;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone;
		public float progress;
	}

	// The player loop that Unity runs; the host registers the scenes and calls Frame.
	public static class Loop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static int pendingLevel = -1;
		static AsyncOperation pendingOp;
		public static float FrameTime = 1f / 30f;

		public static void RegisterScene(int buildIndex, Action build) { scenes[buildIndex] = build; }

		public static void LoadNow(int level)
		{
			pendingLevel = -1;
			pendingOp = null;
			foreach (var g in objects.ToArray()) Object.Destroy(g);
			objects.Clear();
			coroutines.Clear();
			Camera.main = null;
			Application.loadedLevel = level;
			scenes[level]();
		}

		internal static void RequestLoad(int level, AsyncOperation op)
		{
			if (!scenes.ContainsKey(level)) throw new ArgumentException("Level " + level + " is not in the build");
			pendingLevel = level;
			pendingOp = op;
		}

		internal static void Awake(MonoBehaviour m) { Call(m, "Awake"); if (m.enabled) Call(m, "OnEnable"); }

		// An exception in a script is logged and the loop goes on, as in Unity.
		public static readonly List<Exception> Errors = new List<Exception>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static object Call(object target, string method, params object[] args)
		{
			var key = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(key, out var mi))
				methods[key] = mi = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null);
			if (mi == null) return null;
			try { return mi.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().Where(g => g && g.activeSelf).SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();
		}

		/// <summary>
		/// No FixedUpdate is called and rigidbodies move once per frame after Update, where Unity
		/// runs physics in fixed steps before Update; coroutines resume after Update, as in Unity.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var m in Behaviours().Where(b => !b.started && b.enabled && b))
			{
				m.started = true;
				if (Call(m, "Start") is IEnumerator e) m.StartCoroutine(e);
			}
			foreach (var m in Behaviours().Where(b => b.enabled && b)) Call(m, "Update");
			foreach (var g in objects.ToArray()) { var r = g.rigidbody; if (r) g.transform.position += r.velocity * Time.deltaTime; }
			foreach (var c in coroutines.ToArray()) { if (c.owner) c.Step(); if (c.done || !c.owner) coroutines.Remove(c); }
			foreach (var m in Behaviours().Where(b => b.enabled && b)) Call(m, "LateUpdate");
			Input.EndFrame();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel; var op = pendingOp;
				pendingLevel = -1; pendingOp = null;
				// Every object is destroyed on a load, with no way to keep one across scenes, and
				// a LoadLevelAsync operation completes in this same frame rather than over later
				// frames.
				LoadNow(level);
				if (op != null) { op.progress = 1f; op.isDone = true; }
			}
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A world position with no local space: moving or rotating a parent does not move its
		/// children here, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Transform parent
		{
			get { return _parent; }
			set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			// Only the yaw turns toward the target; Unity's LookAt also pitches up or down.
			if (d.sqrMagnitude > 0f) rotation = Quaternion.Euler(0f, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0f);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool freezeRotation;
		public float drag;
		public float angularDrag = 0.05f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Light : Behaviour { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No sound plays, and isPlaying stays true until Stop even without loop; Unity clears it
		/// when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Set by the host or a script and cleared on each scene load; Unity finds the enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main;
		public float fieldOfView = 60f;

		// No renderer: a pinhole projection through the camera's position, rotation and field of
		// view onto the screen (pixels from the bottom left; z is the depth in front).
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Quaternion r = transform.rotation;
			Vector3 v = new Quaternion(-r.x, -r.y, -r.z, r.w) * (p - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			return new Vector3(Screen.width / 2f + v.x * f / v.z, Screen.height / 2f + v.y * f / v.z, v.z);
		}
	}

	public class Texture : Object
	{
		public int width = 1, height = 1;
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// Any non-null data counts as loaded and the size stays as it was; Unity decodes the
		/// image, resizes the texture and returns false for data it cannot read.
		/// </summary>
		public bool LoadImage(byte[] data) { return data != null; }
	}

	public enum TextureFormat { ARGB32, RGB24, DXT1, DXT5 }

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) { this.text = text; }
		public override string ToString() { return text; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), onNormal = new GUIStyleState(), onHover = new GUIStyleState();
		public TextAnchor alignment;
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
	}

	public static class Resources
	{
		// Art and prefabs that the host registers by path; anything else that is not a data file
		// loads as a blank placeholder texture.
		public static readonly Dictionary<string, Object> Registered = new Dictionary<string, Object>();
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) { return Load(path, typeof(Texture)); }
		public static Object Load(string path, Type type)
		{
			// A registered object comes back whatever type is asked for; Unity returns null when
			// the asset is not of that type.
			if (Registered.TryGetValue(path, out var o)) return o;
			if (type == typeof(GameObject)) return null;
			foreach (var ext in new[] { ".xml", ".txt", ".bytes" })
			{
				string file = Path.Combine(Folder, path + ext);
				if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			}
			if (type == typeof(TextAsset)) return null;
			return new Texture2D { name = Path.GetFileName(path) };
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel;
		public static int targetFrameRate;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isQuitting;

		// The setting GAME_DATA_DIR names the folder; each run can start clean with a new one.
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "racing-game");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void LoadLevel(int index) { Loop.RequestLoad(index, null); }
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation();
			Loop.RequestLoad(index, op);
			return op;
		}
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		/// <summary>
		/// Only sets isQuitting; the loop keeps running until the host stops it, whereas Unity ends
		/// the player.
		/// </summary>
		public static void Quit() { isQuitting = true; Console.WriteLine("Application.Quit"); }

		// No renderer: a blank image stands for the screenshot.
		public static void CaptureScreenshot(string filename)
		{
			string file = Path.IsPathRooted(filename) ? filename : Path.Combine(persistentDataPath, filename);
			// The file holds eight fixed bytes and no image, and is written at once; Unity writes
			// the rendered frame.
			File.WriteAllBytes(file, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
		}
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SystemInfo
	{
		public static string operatingSystem = Environment.OSVersion.ToString();
		public static string deviceUniqueIdentifier = Environment.MachineName;
	}

	public static class Time
	{
		public static float deltaTime = 1f / 30f;
		public static float timeScale = 1f;
		public static float time;
	}

	public static class Debug
	{
		public static bool Quiet = true;
		public static void Log(object message) { if (!Quiet) Console.WriteLine(message); }
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape, Space, Return }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		// The device's tilt: none here, the device lies level.
		public static Vector3 acceleration;

		// The host presses and releases keys; each lasts one frame as down or up.
		public static void Press(KeyCode k) { held.Add(k); down.Add(k); }
		public static void Release(KeyCode k) { held.Remove(k); up.Add(k); }
		internal static void EndFrame() { down.Clear(); up.Clear(); }

		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Transform transform;
	}

	public static class Physics
	{
		// No colliders in the stand-in: the ground is the plane y = 0.
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			if (ray.direction.y >= 0f || ray.origin.y < 0f) return false;
			float t = -ray.origin.y / ray.direction.y;
			if (t > distance) return false;
			// hit.transform stays null, as no object is hit; Unity fills it with the hit
			// collider's transform.
			hit.point = ray.origin + ray.direction * t;
			hit.distance = t;
			return true;
		}
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f, MidpointRounding.ToEven); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Magnitude(Vector3 v) { return v.magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Angle(Vector3 from, Vector3 to)
		{
			float d = Mathf.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
			if (d < 1e-15f) return 0f;
			return (float)Math.Acos(Mathf.Clamp(Dot(from, to) / d, -1f, 1f)) * Mathf.Rad2Deg;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Euler angles in degrees, applied z, then x, then y, as Unity does.
		public static Quaternion Euler(float ex, float ey, float ez)
		{
			float cx = Mathf.Cos(ex * Mathf.Deg2Rad / 2), sx = Mathf.Sin(ex * Mathf.Deg2Rad / 2);
			float cy = Mathf.Cos(ey * Mathf.Deg2Rad / 2), sy = Mathf.Sin(ey * Mathf.Deg2Rad / 2);
			float cz = Mathf.Cos(ez * Mathf.Deg2Rad / 2), sz = Mathf.Sin(ez * Mathf.Deg2Rad / 2);
			return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz, cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
		}
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, u = this * Vector3.up;
				float ex = (float)Math.Asin(Mathf.Clamp(-f.y, -1f, 1f)) * Mathf.Rad2Deg;
				float ey = Mathf.Atan2(f.x, f.z) * Mathf.Rad2Deg;
				Vector3 upNoRoll = Euler(ex, ey, 0f) * Vector3.up, rightNoRoll = Euler(ex, ey, 0f) * Vector3.right;
				float ez = Mathf.Atan2(-Vector3.Dot(u, rightNoRoll), Vector3.Dot(u, upNoRoll)) * Mathf.Rad2Deg;
				return new Vector3(Mathf.Repeat(ex, 360f), Mathf.Repeat(ey, 360f), Mathf.Repeat(ez, 360f));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var p = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(p.x, p.y, p.z);
		}

	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public bool Contains(Vector3 p) { return Contains(new Vector2(p.x, p.y)); }
	}

	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	// Real HTTP to this machine: a GET for a URL alone, a form POST with a WWWForm.
	public class WWW : YieldInstruction
	{
		static readonly System.Net.Http.HttpClient client = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly System.Threading.Tasks.Task<string> task;

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			task = Send(url, form);
		}

		// Only this machine can be reached: any other host fails at once.
		static async System.Threading.Tasks.Task<string> Send(string url, WWWForm form)
		{
			if (!new Uri(url).IsLoopback) throw new System.Net.Http.HttpRequestException("no network but this machine (stand-in): " + url);
			System.Net.Http.HttpResponseMessage res = form == null ? await client.GetAsync(url)
				: await client.PostAsync(url, new System.Net.Http.FormUrlEncodedContent(form.fields));
			string body = await res.Content.ReadAsStringAsync();
			// A status outside 2xx fails the task, so text reads empty; Unity's WWW instead sets
			// its error string.
			if (!res.IsSuccessStatusCode) throw new Exception((int)res.StatusCode + " " + res.ReasonPhrase);
			return body;
		}

		// A frame here takes no time, so a request is let finish within the frame that waits on it.
		internal void Wait() { try { task.Wait(TimeSpan.FromSeconds(10)); } catch (AggregateException) { } }
		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return task.IsCompletedSuccessfully ? task.Result : ""; } }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); }
	}
}

namespace UnityEngine.SocialPlatforms { internal static class Placeholder { } }
namespace UnityEngine.Advertisements { internal static class Placeholder { } }
