// Stand-in for the Unity engine, which is the host and does not run here: only the members the game's scripts call, and a frame loop (Engine) that calls Start, Update and coroutines as the engine does. Nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies the object and its components: public fields copied, private state fresh, no parent. The copy is active, as a prefab's copy is.
		public static Object Instantiate(Object original)
		{
			GameObject o = (GameObject)original;
			GameObject g = new GameObject(o.name + "(Clone)") { tag = o.tag };
			foreach (Component c in o.components) {
				Component n = c.GetType() == typeof(Transform) ? g.transform : g.AddComponent(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(n, f.GetValue(c));
			}
			return g;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.doomed.Add((obj as GameObject, Time.timeSinceLevelLoad + t));
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool activeSelf = true;
		public string tag;
		public Transform transform;

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			foreach (Type t in types)
				AddComponent(t);
			all.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			if (c is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the routine up to its first yield at once; the frame loop resumes it when its wait is over.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.routines.Add((this, routine, Time.timeSinceLevelLoad + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent => parentTransform;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			parentTransform?.children.Remove(this);
			parentTransform = p;
			p?.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return a + new Vector3((b.x - a.x) * t, (b.y - a.y) * t, (b.z - a.z) * t);
		}
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color(0f, 0f, 0f);
		public static Color white => new Color(1f, 1f, 1f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// This can never return max, because NextDouble is below 1; Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		// The upper bound is excluded, as in Unity.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float deltaTime, timeSinceLevelLoad;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Shader
	{
		/// <summary>
		/// Does nothing here, while Unity loads all shaders up front.
		/// </summary>
		public static void WarmupAllShaders() { }
	}

	public static class Application
	{
		/// <summary>
		/// Only prints the URL, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
	}

	public static class Social
	{
		/// <summary>
		/// Only prints a line; Unity asks the active social platform to show its leaderboard.
		/// </summary>
		public static void ShowLeaderboardUI() => Console.WriteLine("Social.ShowLeaderboardUI");
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public class Animator : Behaviour
	{
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();
		/// <summary>
		/// Any name is stored here, while a real Animator keeps only the parameters of its
		/// controller and warns about others.
		/// </summary>
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// Plays nothing: isPlaying is true from Play() until the clip's length has passed, or until Pause().
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		private float end = -1f;
		public bool isPlaying => Time.timeSinceLevelLoad < end;
		public void Play() => end = Time.timeSinceLevelLoad + (clip?.length ?? 0f);
		public void Pause() => end = -1f;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The engine's frame loop, called by the example and the tests in place of the host.
	public static class Engine
	{
		internal static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60f); i > 0; i--)
				Frame(1f / 60f);
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			// Only Start and Update are ever called; Awake, OnEnable, LateUpdate and Unity's other
			// messages never run.
			Each(s => { if (!s.started) { s.started = true; Call(s, "Start"); } });
			Each(s => { if (s.started) Call(s, "Update"); });
			foreach (var c in routines.ToArray())
				if (c.at <= Time.timeSinceLevelLoad && routines.Remove(c) && c.owner.gameObject.activeInHierarchy)
					c.owner.StartCoroutine(c.routine);
			foreach (var d in doomed.ToArray())
				if (d.at <= Time.timeSinceLevelLoad && doomed.Remove(d)) {
					d.obj.destroyed = true;
					GameObject.all.Remove(d.obj);
				}
		}

		// Every enabled script of every active object, checked as it comes, so that a script disabled or a scene ended during the pass is skipped.
		static void Each(Action<MonoBehaviour> act)
		{
			foreach (MonoBehaviour s in GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).ToArray())
				if (s.enabled && s.gameObject.activeInHierarchy)
					act(s);
		}

		static void Call(MonoBehaviour s, string method)
		{
			s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(s, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Clear()
		{
			GameObject.all.ForEach(g => g.destroyed = true);
			GameObject.all.Clear();
			routines.Clear();
			doomed.Clear();
			Time.timeSinceLevelLoad = 0f;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	// No scene files exist: a loaded scene starts empty and the caller builds it.
	public static class SceneManager
	{
		static Scene active;
		public static Scene GetActiveScene() => active;
		/// <summary>
		/// The old objects vanish at once, mid-frame, and GetActiveScene gives the new name
		/// immediately, while Unity finishes a load in the next frame.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Engine.Clear();
			active.name = sceneName;
		}
	}
}
