// Stand-in for the Unity engine (UnityEngine, 4.x API), which no registry serves and which is not
// rebuilt: plain objects, components and a frame loop (Engine) that the text-mode player in host/
// drives, so that the game's scripts run. Nothing is rendered; GUI calls are recorded.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		// The objects of the running scene, in the order they were made.
		public static List<GameObject> all = new List<GameObject>();

		public string name;
		public Transform transform;
		List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Only the flag changes here: OnEnable and OnDisable are not called, and Engine still
		/// updates and draws the object's behaviours, unlike Unity, which stops running the
		/// behaviours of an inactive object.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			// OnEnable runs as soon as the component is added and Awake is never called, whereas
			// Unity calls Awake before OnEnable.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<MonoBehaviour> behaviours { get { return components.OfType<MonoBehaviour>(); } }

		public static GameObject Find(string name)
		{
			// Inactive objects are found too, unlike Unity's GameObject.Find, which returns only
			// active ones.
			return all.Find(g => g.name == name);
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent
		{
			get { return parentTransform; }
			// The local position is kept, so the world position moves with the new parent, unlike
			// Unity's parent setter, which keeps the world position; null throws here while Unity
			// accepts it, and the old parent keeps this child in its list.
			set { parentTransform = value; value.children.Add(this); }
		}

		public Transform GetChild(int index) { return children[index]; }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) { System.Console.WriteLine(message); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
	}

	/// <summary>
	/// The frame loop: calls the scripts' lifecycle methods by name, as Unity does.
	/// </summary>
	public static class Engine
	{
		public const int framesPerSecond = 30;

		internal class Invoke { public MonoBehaviour target; public string method; public float next, rate; }
		internal static List<Invoke> invokes = new List<Invoke>();
		static int frameCount;

		public static void Call(Component component, string method)
		{
			MethodInfo m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(component, null);
		}

		static List<MonoBehaviour> Running()
		{
			return GameObject.all.SelectMany(g => g.behaviours).Where(b => b.enabled).ToList();
		}

		/// <summary>
		/// Runs one frame: Start where due, Update, the due InvokeRepeating calls, then OnGUI.
		/// </summary>
		public static void Frame()
		{
			// Awake, FixedUpdate and LateUpdate are never called here, unlike in Unity.
			foreach (MonoBehaviour b in Running())
			{
				if (!b.started) { b.started = true; Call(b, "Start"); }
			}
			foreach (MonoBehaviour b in Running()) Call(b, "Update");
			foreach (Invoke i in invokes.ToList())
			{
				for (; i.next <= Time.time; i.next += i.rate) Call(i.target, i.method);
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Running())
			{
				GUI.enabled = true;
				Call(b, "OnGUI");
			}
			frameCount++;
			Time.time = (float)frameCount / framesPerSecond;
		}

		/// <summary>
		/// Ends the scene: OnDisable and OnDestroy on every behaviour, then the engine starts afresh.
		/// </summary>
		public static void EndScene()
		{
			foreach (MonoBehaviour b in GameObject.all.SelectMany(g => g.behaviours).ToList())
			{
				if (b.enabled) Call(b, "OnDisable");
				Call(b, "OnDestroy");
			}
			GameObject.all.Clear();
			invokes.Clear();
			GUI.drawn.Clear();
			frameCount = 0;
			Time.time = 0;
			Application.request = null;
			Input.mousePosition = new Vector3(0, 0, 0);
			Input.touchCount = 0;
			Input.mouseDown = Input.mouseHeld = Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	/// <summary>
	/// A perspective camera at its transform's position looking along +z, field of view 60.
	/// </summary>
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)System.Math.Tan(System.Math.PI / 6);
			float x = (2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height;
			float y = (2 * position.y / Screen.height - 1) * tan;
			float length = (float)System.Math.Sqrt(x * x + y * y + 1);
			return new Ray(transform.position, new Vector3(x / length, y / length, 1 / length));
		}
	}

	public class Texture2D
	{
		public int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle label = new GUIStyle();
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}

	/// <summary>
	/// Immediate-mode GUI: each call of the current frame is recorded in drawn.
	/// </summary>
	public static class GUI
	{
		public class Drawn
		{
			public string kind, text;
			public Rect rect;
			public bool enabled;

			public override string ToString()
			{
				return kind + " " + rect + " \"" + text + "\"" + (enabled ? "" : " disabled");
			}
		}

		public static List<Drawn> drawn = new List<Drawn>();
		public static int depth;
		public static bool enabled = true;

		static void Record(string kind, Rect position, string text)
		{
			drawn.Add(new Drawn { kind = kind, rect = position, text = text, enabled = enabled });
		}

		// True while enabled when a mouse press this frame fell inside; GUI y runs down from the top.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("Button", position, text);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return enabled && Input.GetMouseButtonDown(0)
				&& x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}

		public static void Box(Rect position, string text) { Record("Box", position, text); }

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }

		public static void DrawTexture(Rect position, Texture2D image) { Record("DrawTexture", position, ""); }
	}

	public enum KeyCode { None, Escape }

	/// <summary>
	/// Input of the current frame, set by the player before each frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static int touchCount;
		public static bool multiTouchEnabled;
		public static bool mouseDown, mouseHeld, mouseUp;
		public static KeyCode keyDown;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
	}

	public static class Application
	{
		// The LoadLevel or Quit asked for in this scene; the player ends the scene on it.
		public static string request;

		public static void LoadLevel(string name)
		{
			request = "Application.LoadLevel(" + name + ")";
			System.Console.WriteLine(request);
		}

		public static void Quit()
		{
			request = "Application.Quit()";
			System.Console.WriteLine(request);
		}
	}

	/// <summary>
	/// Saved values as key=value lines in a plain text file, PlayerPrefs.txt in the working folder.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		static string Value(string key)
		{
			if (!File.Exists(path)) return null;
			foreach (string line in File.ReadAllLines(path))
			{
				int i = line.IndexOf('=');
				if (i > 0 && line.Substring(0, i).Trim() == key) return line.Substring(i + 1).Trim();
			}
			return null;
		}

		public static bool HasKey(string key) { return Value(key) != null; }

		public static int GetInt(string key) { return int.Parse(Value(key) ?? "0"); }

		public static string GetString(string key) { return Value(key) ?? ""; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }

		// max is exclusive.
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public class GUIText : Behaviour
	{
		public string text;
	}
}
