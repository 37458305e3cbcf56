// Stand-in for the Unity engine's core (objects, components, lifecycle, coroutines, time, input,
// scenes and saved preferences). Unity can't run here; this plain copy lets the game's scripts build
// and run on .NET. Engine is the host's side: it runs frames and releases keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum HideFlags { None = 0, DontSave = 52 }

	public class Object
	{
		public virtual string name { get; set; }
		public HideFlags hideFlags;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return !IsGone(o); }
		public static bool operator ==(Object a, Object b) { return IsGone(a) && IsGone(b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
		static bool IsGone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static void DestroyImmediate(Object obj)
		{
			GameObject go = obj as GameObject;
			// A component is only flagged here and stays in its object's list, so GetComponent can
			// still return it, unlike Unity, which removes it.
			if (go == null) { obj.destroyed = true; return; }
			foreach (Transform child in go.transform.children.ToList())
				DestroyImmediate(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			Engine.objects.Remove(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			Component c = target as Component;
			((GameObject)(c != null ? c.gameObject : target)).keptOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is taken as a tag here, unlike Unity, which throws for a tag not defined in
		/// the project.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Hiding an object calls no OnDisable here, unlike Unity, which calls it on each enabled
		/// script.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			if (active != value) Debug.Log(name + (value ? " shown" : " hidden"));
			active = value;
			if (!was && activeInHierarchy) Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour && activeInHierarchy) Engine.Wake((MonoBehaviour)(Component)component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>Calls the named method on every script of this object, with the value when the
		/// method takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = Engine.FindMethod(b.GetType(), methodName);
				// A name with no matching method is skipped silently here, unlike Unity, which
				// logs an error when nothing receives the message.
				if (m != null) Engine.Invoke(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Engine.Invoke(this, Engine.FindMethod(GetType(), methodName), null));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		int afterFrame;
		double resumeAt;

		internal bool Ready { get { return Engine.frameCount > afterFrame && Time.time >= resumeAt; } }

		internal void Step()
		{
			Engine.coroutines.Remove(this);
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			afterFrame = Engine.frameCount;
			resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			Engine.coroutines.Add(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Euler angles are just added, with no wrap into 0 to 360, so a turn of -10 about y stays
		/// -10, where Unity reports 350.
		/// </summary>
		public void Rotate(Vector3 eulers) { rotation.eulerAngles += eulers; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	}

	/// <summary>The host's side of the engine: it runs frames, releases keys and draws gizmos.</summary>
	public static class Engine
	{
		public const float FrameStep = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frameCount;
		internal static bool inFrame;
		internal static string levelToLoad;
		internal static KeyCode? releasedKey;

		/// <summary>Runs one frame: Start, Update, coroutines, then the cameras' image effects.</summary>
		public static void RunFrame()
		{
			inFrame = true;
			frameCount++;
			Time.time += FrameStep * Time.timeScale;
			foreach (MonoBehaviour b in Running())
				if (!b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Running())
				if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (c.Ready) c.Step();
			}
			foreach (Camera camera in objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).Where(c => c && c.enabled).ToList())
				foreach (MonoBehaviour b in camera.gameObject.components.OfType<MonoBehaviour>().ToList())
					Call(b, "OnRenderImage", new RenderTexture(), new RenderTexture());
			releasedKey = null;
			inFrame = false;
			if (levelToLoad != null) UnloadScene();
		}

		public static void ReleaseKey(KeyCode key) { releasedKey = key; }

		public static void DrawGizmos()
		{
			foreach (MonoBehaviour b in Running()) Call(b, "OnDrawGizmos");
		}

		static List<MonoBehaviour> Running()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components)
				.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList();
		}

		internal static void UnloadScene()
		{
			levelToLoad = null;
			foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.keptOnLoad).ToList())
				Object.DestroyImmediate(go);
		}

		internal static void Activate(GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Wake(b);
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) Activate(child.gameObject);
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awake) { b.awake = true; Call(b, "Awake"); }
			if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		static void Call(MonoBehaviour b, string methodName, params object[] args)
		{
			MethodInfo m = FindMethod(b.GetType(), methodName);
			if (m != null && m.GetParameters().Length == args.Length) Invoke(b, m, args);
		}

		internal static MethodInfo FindMethod(Type type, string methodName)
		{
			for (; type != null; type = type.BaseType)
			{
				MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == methodName);
				if (m != null) return m;
			}
			return null;
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		internal static double time;
		/// <summary>
		/// A fixed step of 0.02 seconds times timeScale, unlike Unity, which uses the frame's
		/// measured duration.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return Engine.releasedKey == key; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		/// <summary>Clears the scene but for the objects kept on load, at the end of the frame;
		/// the host builds the next scene.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("Loading level " + name);
			Engine.levelToLoad = name;
			if (!Engine.inFrame) Engine.UnloadScene();
		}

		public static void OpenURL(string url) { Debug.Log("Opening " + url); }
		/// <summary>
		/// Only logs and the program keeps running, unlike Unity's player, which quits.
		/// </summary>
		public static void Quit() { Debug.Log("The game quits"); }
	}

	/// <summary>Preferences saved to a file (PLAYERPREFS_PATH, else playerprefs.txt), read back on
	/// first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] pair = line.Split('\t');
							values[pair[0]] = pair[1];
						}
				}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			// A key saved as a non-numeric string makes int.Parse throw here, where Unity returns
			// the default.
			return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value)); }

		public static void DeleteAll() { values = new Dictionary<string, string>(); }
	}
}
