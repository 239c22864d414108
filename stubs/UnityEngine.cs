// Stand-in for the Unity engine (UnityEngine), not the engine: objects in a hierarchy, behaviours that get
// Awake, OnEnable, Start, Update, LateUpdate and OnGUI by name, coroutines, Destroy at the end of the frame,
// DontDestroyOnLoad, and PlayerPrefs kept in memory for the run. Nothing is drawn. A host runs the frames
// (Engine.RunFrame) and presses keys (Engine.PressKey).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }
		internal virtual bool alive => !destroyed;

		public static implicit operator bool (Object o) => (object)o != null && o.alive;
		public static bool operator == (Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => o is Object other ? this == other : o == null && !this;
		public override int GetHashCode () => base.GetHashCode();

		/// <summary>
		/// Casts to GameObject and ignores position and rotation; Unity also clones a component
		/// passed alone, and places the copy at the given position and rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => ((GameObject)original).Clone(null);
		/// <summary>
		/// Casts to GameObject, so destroying a component throws here; Unity's Destroy can also
		/// remove a single component.
		/// </summary>
		public static void Destroy (Object obj) => Engine.toDestroy.Add((GameObject)obj);
		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).kept = true;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform(this);
			Engine.roots.Add(transform);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activated(this, !was);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) Engine.Wake(b);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T> () => components.OfType<T>().ToArray();

		/// <summary>Finds only objects that are active in the hierarchy.</summary>
		public static GameObject Find (string name) => Engine.Find(Engine.roots, name);

		internal GameObject Clone (Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { active = false };
			if (parent != null) copy.transform.parent = parent;
			foreach (Component c in components) copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Clone(copy.transform);
			if (parent == null) copy.SetActive(active); else copy.active = active;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool alive => !destroyed && (object)gameObject != null && gameObject.alive;
		public T GetComponent<T> () => gameObject.GetComponent<T>();

		internal virtual Component CopyTo (GameObject owner)
		{
			// A shallow copy: fields that point at objects inside the cloned hierarchy still point
			// at the originals, whereas Unity's Instantiate redirects such references to the
			// copies.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		/// <summary>Raised when the object leaves the active hierarchy, which ends the coroutines begun before.</summary>
		internal int epoch;

		internal override Component CopyTo (GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo(owner);
			b.awoken = b.started = false;
			return b;
		}

		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		internal Transform (GameObject owner) => gameObject = owner;
		internal List<Transform> siblings => parentTransform == null ? Engine.roots : parentTransform.children;

		/// <summary>Setting it appends the object to the new parent's children.</summary>
		public Transform parent
		{
			get => parentTransform;
			set { siblings.Remove(this); parentTransform = value; siblings.Add(this); }
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];
		/// <summary>A direct child by name, active or not.</summary>
		public Transform Find (string n) => children.FirstOrDefault(c => c.gameObject.name == n);

		public void SetAsFirstSibling ()
		{
			siblings.Remove(this);
			siblings.Insert(0, this);
		}
	}

	/// <summary>The frame loop of this stand-in: what the engine does between the scripts' messages.</summary>
	public static class Engine
	{
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static double now;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public int epoch, frame;
			public IEnumerator body;
			public Func<bool> ready;
		}

		/// <summary>Runs one frame of the given length. False when Application.Quit was called in it.</summary>
		public static bool RunFrame (float deltaTime)
		{
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Input.BeginFrame();
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			Collect(roots, all);
			foreach (MonoBehaviour b in all)
				if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
			foreach (MonoBehaviour b in all) if (b.started && Live(b)) Send(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!Live(r.owner) || r.epoch != r.owner.epoch) routines.Remove(r);
				else if (r.frame < frame && r.ready() && !Step(r)) routines.Remove(r);
			}
			foreach (MonoBehaviour b in all) if (b.started && Live(b)) Send(b, "LateUpdate");
			foreach (MonoBehaviour b in all) if (b.started && Live(b)) Send(b, "OnGUI");
			Input.EndFrame();
			SceneManagement.SceneManager.EndFrame();
			foreach (GameObject go in toDestroy) Remove(go);
			toDestroy.Clear();
			bool running = !Application.quitting;
			Application.quitting = false;
			return running;
		}

		/// <summary>The key reads as pressed in the next frame.</summary>
		public static void PressKey (KeyCode key) => Input.next = key;

		static bool Live (MonoBehaviour b) => b.alive && b.gameObject.activeInHierarchy;

		static void Collect (List<Transform> list, List<MonoBehaviour> all)
		{
			foreach (Transform t in list)
				if (t.gameObject.activeSelf)
				{
					all.AddRange(t.gameObject.GetComponents<MonoBehaviour>());
					Collect(t.children, all);
				}
		}

		internal static GameObject Find (List<Transform> list, string name)
		{
			foreach (Transform t in list)
			{
				if (!t.gameObject.activeSelf) continue;
				if (t.gameObject.name == name) return t.gameObject;
				GameObject found = Find(t.children, name);
				if ((object)found != null) return found;
			}
			return null;
		}

		internal static void Wake (MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (Live(b)) Send(b, "OnEnable");
		}

		internal static void Activated (GameObject go, bool on)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				if (!on) b.epoch++;
				else if (go.activeInHierarchy) Wake(b);
			foreach (Transform child in go.transform.children.ToArray())
				if (!on || child.gameObject.activeSelf) Activated(child.gameObject, on);
		}

		/// <summary>Destroys every object that DontDestroyOnLoad did not keep.</summary>
		internal static void Unload ()
		{
			foreach (Transform t in roots.ToArray()) if (!t.gameObject.kept) Remove(t.gameObject);
		}

		static void Remove (GameObject go)
		{
			if (go.destroyed) return;
			go.transform.siblings.Remove(go.transform);
			Kill(go);
		}

		static void Kill (GameObject go)
		{
			go.destroyed = true;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) b.epoch++;
			foreach (Transform child in go.transform.children) Kill(child.gameObject);
		}

		static void Send (MonoBehaviour b, string message)
		{
			(Type, string) key = (b.GetType(), message);
			if (!messages.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = key.Item1; method == null && t != null; t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[key] = method;
			}
			try { method?.Invoke(b, null); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		/// <summary>Logged as Unity logs it; the frame goes on.</summary>
		public static void LogException (Exception e) =>
			Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, epoch = owner.epoch, body = body };
			if (Step(r)) routines.Add(r);
		}

		static bool Step (Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				LogException(e);
				return false;
			}
			r.frame = frame;
			object wait = r.body.Current;
			double until = now + ((wait as WaitForSeconds)?.seconds ?? 0) - 1e-6;
			r.ready = wait is AsyncOperation op ? () => op.isDone : () => now >= until;
			return true;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are ignored and nothing is stored, unlike Unity's Rect, which keeps its
		/// position and size.
		/// </summary>
		public Rect (float x, float y, float width, float height) { }
	}

	/// <summary>Typed int and string values, in memory for the run: a missing key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only for the run; Unity's PlayerPrefs keep them on the device between runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static int GetInt (string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetString (string key, string value) => prefs[key] = value;
		public static string GetString (string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		public static bool HasKey (string key) => key != null && prefs.ContainsKey(key);
		public static void DeleteKey (string key) => prefs.Remove(key);
		public static void DeleteAll () => prefs.Clear();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine(message);
		public static void LogWarning (object message) => Console.WriteLine("Warning: " + message);
	}

	/// <summary>
	/// Only three keys exist here, whereas Unity's KeyCode names every key.
	/// </summary>
	public enum KeyCode { Escape, Return, Space }

	public static class Input
	{
		internal static KeyCode? next;
		static KeyCode? down;
		internal static void BeginFrame () { down = next; next = null; }
		internal static void EndFrame () => down = null;
		public static bool GetKeyDown (KeyCode key) => down == key;
		public static bool anyKeyDown => down != null;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		internal static bool quitting;
		/// <summary>No browser here: the address is written out.</summary>
		public static void OpenURL (string url) => Console.WriteLine("OpenURL: " + url);
		public static void Quit () => quitting = true;
	}

	public static class Mathf
	{
		public static float Clamp01 (float value) => value < 0f ? 0f : value > 1f ? 1f : value;
		public static int FloorToInt (float f) => (int)Math.Floor(f);
	}

	public sealed class Random
	{
		static readonly System.Random source = new System.Random();
		/// <summary>The top is left out.</summary>
		public static int Range (int min, int max) => source.Next(min, max);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, unlike Unity, which reports the actual screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class GUI
	{
		public static Color color { get; set; }
		/// <summary>Draws nothing: there is no screen.</summary>
		public static void DrawTexture (Rect position, Texture image) { }
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute (int minLines, int maxLines) { }
	}
}
