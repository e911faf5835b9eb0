// Unity engine stand-in: no renderer, physics or editor, only the members that the scripts, the
// example and the tests call. The host builds each scene's objects and runs the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<string> buildScene;
		internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

		public static void Press(string key) => Input.pressed = key;

		// One frame is one fixed step. A scene that has loaded starts in the frame that builds it.
		public static void Frame()
		{
			Input.down = Input.pressed;
			Input.pressed = null;
			loading.ToList().ForEach(operation => operation.Step());
			List<MonoBehaviour> behaviours = objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			// Awake is never called here, while Unity calls it before OnEnable.
			foreach (MonoBehaviour b in behaviours.Where(b => !b.awake))
			{
				b.awake = b.Call("OnEnable");
			}
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
			{
				b.started = b.Call("Start");
			}
			behaviours.RemoveAll(b => !b.started);
			behaviours.ForEach(b => b.Call("FixedUpdate"));
			behaviours.ForEach(b => b.Call("Update"));
			behaviours.ForEach(b => b.Resume());
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString() => name + " (" + GetType().FullName + ")";

		// Nothing is held outside managed memory, so there is nothing to free.
		public static void Destroy(Object obj)
		{
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>()).Where(type.IsInstanceOfType).ToArray();
			Array array = Array.CreateInstance(type, found.Length);
			found.CopyTo(array, 0);
			return (Object[])array;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			// A RectTransform takes the place of the Transform, as on a UI object.
			if (component is Transform && components.Count > 0)
			{
				components[0] = component;
			}
			else
			{
				components.Add(component);
			}
			return component;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
			{
				Wake(this, value);
			}
		}

		// OnEnable runs at once for the behaviours that an activation wakes.
		static void Wake(GameObject target, bool on)
		{
			if (on && !target.active)
			{
				return;
			}
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
			{
				b.awake = on && b.Call("OnEnable");
			}
			foreach (Transform child in target.transform.children)
			{
				Wake(child.gameObject, on);
			}
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		readonly List<IEnumerator> routines = new List<IEnumerator>();

		// Runs a lifecycle method, private or not, when there is one; false while the behaviour
		// sleeps. An exception is logged and the frame goes on, as in Unity.
		internal bool Call(string method)
		{
			if (!enabled || !gameObject.activeInHierarchy)
			{
				return false;
			}
			try
			{
				GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add(routine);
			}
		}

		internal void Resume()
		{
			foreach (IEnumerator routine in routines.ToList())
			{
				// A WaitForSecondsRealtime counts down the fixed deltaTime instead of real time as
				// in Unity, and any other yielded value resumes at the next Resume, at the end of
				// each frame.
				bool waiting = routine.Current is WaitForSecondsRealtime wait && (wait.seconds -= Time.deltaTime) > 0.001f;
				if (!waiting && (!gameObject.activeInHierarchy || !routine.MoveNext()))
				{
					routines.Remove(routine);
				}
			}
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		// The objects that the scripts turn have unturned parents, so the local turn is the world's.
		public Quaternion rotation = Quaternion.Euler(0f, 0f, 0f);
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		/// <summary>
		/// The old parent keeps this child in its list, and a null parent throws; Unity moves the
		/// child, and SetParent(null) makes it a root.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			parent = newParent;
			newParent.children.Add(this);
		}

		/// <summary>
		/// Searches direct children only, by exact name; Unity's Find also takes paths such as
		/// "a/b".
		/// </summary>
		public Transform Find(string childName) => children.FirstOrDefault(c => c.name == childName);

		public Transform GetChild(int index) => children[index];

		public void Translate(Vector3 translation) => localPosition = localPosition + rotation * translation;

		public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) => (this.x, this.y) = (x, y);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		public static Vector3 up => new Vector3(0f, 1f, 0f);
		public static Vector3 operator -(Vector3 v) => new Vector3(-v.x, -v.y, -v.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360.0;
			float s = (float)(Math.Sin(half) / Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z));
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		// Turns about z, then x, then y, as Unity does.
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);

		// Degrees from -180 to 180, in the order of Euler.
		public Vector3 eulerAngles => new Vector3(
			Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
			Degrees(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));

		static float Degrees(double radians) => (float)(radians * 180.0 / Math.PI);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0f) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(turned.x, turned.y, turned.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped, unlike Unity's Rect, which keeps them.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);

		public void SetColor(string propertyName, Color value)
		{
			// Only "_Color" reaches color; Unity stores any named property.
			if (propertyName == "_Color")
			{
				color = value;
			}
		}
	}

	public class Sprite : Object
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		// The normalized time that Play last set for each state: nothing is animated.
		public readonly Dictionary<string, float> played = new Dictionary<string, float>();

		public void Play(string stateName, int layer, float normalizedTime) => played[stateName] = normalizedTime;
	}

	public enum TextureFormat
	{
		RGB24
	}

	public class Texture2D : Object
	{
		public readonly int width, height;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// With no renderer the screen is blank, and so the texture stays black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		public byte[] GetRawTextureData() => pixels;
	}

	public static class Screen
	{
		public static int width, height;
		public static float dpi;
	}

	public static class Mathf
	{
		public static int Max(int a, int b) => Math.Max(a, b);
		public static float Abs(float f) => Math.Abs(f);
		public static float Floor(float f) => (float)Math.Floor(f);
	}

	public static class Time
	{
		/// <summary>
		/// Fixed here, while in Unity it is the time the last frame took.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
	}

	public static class Input
	{
		internal static string pressed, down;

		public static bool GetKeyDown(string name) => name == down;
	}

	public static class Application
	{
		public static event Action quitting;

		/// <summary>
		/// Unity also closes the player; here only the event runs, and the host stops reading.
		/// </summary>
		public static void Quit() => quitting?.Invoke();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Kept for the run only.
	public static class PlayerPrefs
	{
		public static readonly Dictionary<string, string> saved = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue = "") => saved.TryGetValue(key, out string value) ? value : defaultValue;

		public static void SetString(string key, string value) => saved[key] = value;

		public static bool HasKey(string key) => saved.ContainsKey(key);
	}

	public class AsyncOperation
	{
		public bool isDone;
		public float progress;
		internal string sceneName;

		// Progress rises to 0.9 over three frames, and the next frame builds the scene.
		internal void Step()
		{
			if (progress < 0.9f)
			{
				progress = Math.Min(progress + 0.3f, 0.9f);
				return;
			}
			Engine.loading.Remove(this);
			SceneManager.LoadScene(sceneName);
			progress = 1f;
			isDone = true;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class WaitForSecondsRealtime
	{
		internal float seconds;

		public WaitForSecondsRealtime(float time) => seconds = time;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The loaded objects go, and the host builds the scene.
		public static void LoadScene(string sceneName)
		{
			// Unity completes LoadScene in the next frame; here the old objects go and the new
			// scene is built before the call returns.
			Engine.objects.Clear();
			Engine.buildScene(sceneName);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			AsyncOperation operation = new AsyncOperation { sceneName = sceneName };
			Engine.loading.Add(operation);
			return operation;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public float fillAmount = 1f;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public Image image;
	}

	public class ScrollRect : Behaviour
	{
		public Vector2 normalizedPosition;
		public Vector2 velocity;

		public void StopMovement() => velocity = new Vector2(0f, 0f);
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour
	{
		public static EventSystem current;
		public int pixelDragThreshold = 10;

		/// <summary>
		/// The newest EventSystem constructed becomes current; Unity sets current when an
		/// EventSystem is enabled.
		/// </summary>
		public EventSystem() => current = this;
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
