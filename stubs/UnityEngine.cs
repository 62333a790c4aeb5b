// Stand-in for the Unity engine (UnityEngine), which cannot run here: the members the game's scripts
// call, and the frame loop (Loop, at the end) that the example host drives in place of the Unity player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Quaternion { public Vector3 eulerAngles; }

	public struct Color
	{
		public float r, g, b, a;
		public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Ray { public Vector3 origin, direction; }

	public struct RaycastHit { public Transform transform; }

	public class Object
	{
		internal bool alive = true;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => o is not null && o.alive;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only an empty named object is made here, while Unity's Instantiate copies the
			// original's components and children.
			var copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		public static void Destroy(Object obj, float t) => Loop.destroys.Add((Time.time + t, obj));
		/// <summary>
		/// The cast throws for a component in this stub, while Unity also accepts a component and
		/// keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
		/// <summary>The enabled-or-not components of type T on active scene objects.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component => Loop.components.OfType<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			Loop.objects.Add(this);
			transform = AddComponent<Transform>();
		}
		public static GameObject Find(string name) => Loop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new()
		{
			// Neither this call nor the loop ever calls Awake or OnEnable, while Unity calls Awake
			// during AddComponent on an active object.
			var component = new T { gameObject = this };
			components.Add(component);
			Loop.components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => gameObject.guiTexture;
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		/// <summary>Calls the named method, of any visibility, on every behaviour of this object.</summary>
		public void SendMessage(string methodName)
		{
			bool received = false;
			// Behaviours are called even on an inactive object here, while Unity sends no messages
			// to inactive objects.
			foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
				received |= Loop.Call(behaviour, methodName);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke(string methodName, float time) => Loop.invokes.Add((Time.time + time, this, methodName));
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>Keeps its position relative to the parent, so children move with it.</summary>
	public class Transform : Component
	{
		/// <summary>
		/// This is a plain field: setting it keeps localPosition, so the world position shifts,
		/// whereas Unity's parent setter keeps the world position.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Vector3 position
		{
			// Only parent positions are summed, while Unity also applies each parent's rotation
			// and scale.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
		public void Rotate(Vector3 eulerAngles) => rotation.eulerAngles += eulerAngles;
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	}

	/// <summary>A picture drawn in screen space: position in screen fractions, pixelInset in pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
		public Rect GetScreenRect() => new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed and assignable for tests, whereas Unity's Screen.width and height
		/// are read-only and report the real display.
		/// </summary>
		public static int width = 1280, height = 800;
	}

	public static class Time
	{
		/// <summary>
		/// Each frame counts as exactly 1/60 s, so 90 frames give 1.5, while Unity's Time.time
		/// follows real time.
		/// </summary>
		public static float time => Loop.frames / 60f;
	}

	public static class Mathf
	{
		public static int Abs(int value) => Math.Abs(value);
		public static float Round(float f) => MathF.Round(f);
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Input
	{
		internal static bool down, up;
		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled { get; set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Application
	{
		internal static string pending;
		public static int loadedLevel { get; internal set; }
		/// <summary>The scene changes at the end of the frame.</summary>
		public static void LoadLevel(string name) => pending = name;
	}

	/// <summary>Saved data, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> saved = new Dictionary<string, object>();
		public static int GetInt(string key) => saved.TryGetValue(key, out var value) && value is int number ? number : 0;
		public static void SetInt(string key, int value) => saved[key] = value;
		public static string GetString(string key) => saved.TryGetValue(key, out var value) && value is string text ? text : "";
		public static void SetString(string key, string value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	public class Font : Object { }

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>The renderer's stand-in: a label logs its text when it changes.</summary>
	public class GUI
	{
		internal static Dictionary<Rect, string> drawn = new Dictionary<Rect, string>();
		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (drawn.TryGetValue(position, out var last) && last == text)
				return;
			drawn[position] = text;
			Debug.Log(text);
		}
	}

	/// <summary>The art is missing: every resource is a blank placeholder.</summary>
	public static class Resources
	{
		public static Object Load(string path) => new GameObject(path);
	}

	/// <summary>Orthographic, size 5: the screen is ten world units high.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// This takes the first camera on an active object, enabled or not and with any tag, while
		/// Unity's Camera.main needs an enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault();
		static float pixelsPerUnit => Screen.height / 10f;
		public Ray ScreenPointToRay(Vector3 point) => new Ray
		{
			origin = new Vector3(transform.position.x + (point.x - Screen.width / 2f) / pixelsPerUnit, transform.position.y + (point.y - Screen.height / 2f) / pixelsPerUnit, transform.position.z),
			direction = new Vector3(0, 0, 1),
		};
		public Vector3 WorldToScreenPoint(Vector3 point) => new Vector3((point.x - transform.position.x) * pixelsPerUnit + Screen.width / 2f, (point.y - transform.position.y) * pixelsPerUnit + Screen.height / 2f, point.z - transform.position.z);
	}

	/// <summary>A box one unit wide around its object's position.</summary>
	public class BoxCollider : Component { }

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// The ray direction is ignored and the first box near the origin is hit, while Unity
			// returns the nearest hit along the ray.
			var box = Object.FindObjectsOfType<BoxCollider>().FirstOrDefault(b => Math.Abs(b.transform.position.x - ray.origin.x) <= 0.5f && Math.Abs(b.transform.position.y - ray.origin.y) <= 0.5f);
			hit = new RaycastHit { transform = box?.transform };
			return box != null;
		}
	}

	/// <summary>A blank placeholder: the sounds are missing art.</summary>
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("play " + clip.name);
	}

	/// <summary>
	/// The frame loop of the Unity player, driven by the host: one frame runs Start for new behaviours,
	/// then Update, then due Invokes and Destroys, then OnGUI, then a pending scene load.
	/// </summary>
	public static class Loop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static List<(float due, Object target)> destroys = new List<(float, Object)>();
		internal static int frames;
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static bool press, release;

		public static void Register(string scene, Action build) => scenes.Add((scene, build));

		/// <summary>Removes every object, kept ones too, for a new start of the game.</summary>
		public static void Reset()
		{
			foreach (var o in objects.ToList())
				Remove(o);
			invokes.Clear();
			destroys.Clear();
			Application.pending = null;
			frames = 0;
		}

		/// <summary>Presses the mouse at this point in the next frame.</summary>
		public static void Press(Vector3 point)
		{
			Input.mousePosition = point;
			press = true;
		}
		public static void Move(Vector3 point) => Input.mousePosition = point;
		public static void Release() => release = true;

		public static void Frame()
		{
			frames++;
			Input.down = press;
			Input.up = release;
			press = release = false;
			for (int i = 0; i < components.Count; i++)
				if (components[i] is MonoBehaviour b && !b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			Each("Update");
			foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.target.alive)
					Call(invoke.target, invoke.method);
			}
			foreach (var destroy in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(destroy);
				Remove(destroy.target);
			}
			Each("OnGUI");
			if (Application.pending != null)
				Load(Application.pending);
		}

		/// <summary>Destroys the scene's objects, all but the kept ones, and builds the named scene.</summary>
		public static void Load(string scene)
		{
			Application.pending = null;
			int index = scenes.FindIndex(s => s.name == scene);
			if (index < 0)
			{
				Debug.Log("error: scene " + scene + " is not in the build");
				return;
			}
			foreach (var o in objects.Where(o => !o.kept).ToList())
				Remove(o);
			GUI.drawn.Clear();
			Application.loadedLevel = index;
			Debug.Log("scene " + scene);
			scenes[index].build();
		}

		static bool Runs(MonoBehaviour b) => b.alive && b.enabled && b.gameObject.activeInHierarchy;

		static void Each(string method)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				if (b.started && Runs(b))
					Call(b, method);
		}

		/// <summary>Calls a method found by name, as Unity does; an exception is logged and the game goes on.</summary>
		internal static bool Call(MonoBehaviour target, string method)
		{
			var found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (found == null)
				return false;
			try
			{
				found.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log("error: " + e.InnerException);
			}
			return true;
		}

		static void Remove(Object target)
		{
			target.alive = false;
			if (target is Component component)
			{
				components.Remove(component);
				component.gameObject.components.Remove(component);
				return;
			}
			var o = (GameObject)target;
			objects.Remove(o);
			foreach (var c in o.components)
			{
				c.alive = false;
				components.Remove(c);
			}
			foreach (var child in objects.Where(x => x.transform.parent == o.transform).ToList())
				Remove(child);
		}
	}
}
