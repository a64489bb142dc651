// Stand-in for the Unity engine (UnityEngine): objects, components, the frame loop that the host drives,
// time, saved preferences and the application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>Removes the object at once, or after t seconds of simulated time.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (t <= 0f)
				Engine.Remove(obj);
			else
				Engine.Later(t, null, () => Engine.Remove(obj));
		}

		/// <summary>Copies a GameObject with its components as "name(Clone)" at the given place.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			foreach (Component component in source.components.Skip(1))
				copy.Attach((Component)component.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.scene.Add(this);
			Attach(new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>Adds the component and sends it Awake.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			component.started = false;
			components.Add(component);
			Engine.Send(component, "Awake", null);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Finds an active object in the scene by its name.</summary>
		public static GameObject Find(string name)
		{
			return Engine.scene.FirstOrDefault(g => g.active && g.name == name);
		}

		/// <summary>Calls the named method, public or not, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToList())
				Engine.Send(component, methodName, value);
		}
	}

	public class Component : Object
	{
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after time seconds of simulated time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.Later(time, this, () => Engine.Send(this, methodName, null));
		}

		/// <summary>Runs the routine up to its first yield now, and on from there as its waits end.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Engine.Later(wait == null ? 0f : wait.seconds, this, () => StartCoroutine(routine));
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// No parenting: the local position and angles are the world ones. Angles are kept as set,
	/// in degrees, and turn a direction about z, then x, then y.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localEulerAngles;
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion rotation { get { return new Quaternion { eulerAngles = localEulerAngles }; } set { localEulerAngles = value.eulerAngles; } }

		public void Rotate(Vector3 eulerAngles)
		{
			localEulerAngles += eulerAngles;
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			Vector3 v = direction;
			double z = localEulerAngles.z * Math.PI / 180, x = localEulerAngles.x * Math.PI / 180, y = localEulerAngles.y * Math.PI / 180;
			v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
			v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
			return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
		}

		/// <summary>Turns the forward axis (+z) toward the target.</summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float pitch = (float)(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			localEulerAngles = new Vector3(pitch, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	/// <summary>The host's side of the engine: the loaded scene and the frame loop.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Tuple<double, Component, Action>> pending = new List<Tuple<double, Component, Action>>();

		/// <summary>
		/// One frame a step: Start before a script's first Update, Update, OnGUI; then time moves on
		/// by deltaTime and the due Invoke calls, coroutines and delayed Destroys run.
		/// </summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				foreach (MonoBehaviour script in Scripts())
					if (!script.started && Alive(script))
					{
						script.started = true;
						Send(script, "Start", null);
					}
				foreach (string message in new[] { "Update", "OnGUI" })
					foreach (MonoBehaviour script in Scripts())
						if (Alive(script))
							Send(script, message, null);
				Time.now += Time.deltaTime;
				var due = pending.Where(p => p.Item1 <= Time.now + 1e-6).OrderBy(p => p.Item1).ToList();
				pending.RemoveAll(due.Contains);
				foreach (var p in due)
					if (p.Item2 == null || Alive(p.Item2))
						p.Item3();
				Input.EndFrame();
			}
		}

		/// <summary>Empties the scene and puts time, input, saved values and the application back.</summary>
		public static void Reset()
		{
			scene.Clear();
			pending.Clear();
			Time.now = 0;
			Time.deltaTime = 0.02f;
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Application.isEditor = Application.isWebPlayer = false;
			Application.loadedLevelName = "";
			Application.requestedLevel = null;
			Application.openedURL = null;
		}

		static List<MonoBehaviour> Scripts()
		{
			return Active<MonoBehaviour>().Where(s => s.enabled).ToList();
		}

		/// <summary>The components of type T on the scene's active objects.</summary>
		internal static IEnumerable<T> Active<T>()
		{
			return scene.Where(g => g.active).SelectMany(g => g.components).OfType<T>();
		}

		static bool Alive(Component component)
		{
			return scene.Contains(component.gameObject) && component.gameObject.components.Contains(component);
		}

		internal static void Later(float seconds, Component owner, Action run)
		{
			pending.Add(Tuple.Create(Time.now + seconds, owner, run));
		}

		internal static void Remove(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
				scene.Remove(gameObject);
			else if (obj is Component)
				((Component)obj).gameObject.components.Remove((Component)obj);
		}

		/// <summary>Calls a script's method by name, private ones too; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Send(Component component, string methodName, object value)
		{
			MonoBehaviour script = component as MonoBehaviour;
			MethodInfo method = script == null ? null : script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null)
				return;
			object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
			IEnumerator routine = method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null)
				script.StartCoroutine(routine);
		}
	}

	public static class Time
	{
		internal static double now;
		public static float deltaTime = 0.02f;
	}

	/// <summary>A working key-value store of whole numbers, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	/// <summary>Loading a scene or opening an address only records it, for the host to read.</summary>
	public static class Application
	{
		public static bool isEditor;
		public static bool isWebPlayer;
		public static string loadedLevelName = "";
		/// <summary>The scene last asked for: its name, or its build index.</summary>
		public static object requestedLevel;
		public static string openedURL;

		public static void LoadLevel(string name)
		{
			requestedLevel = name;
		}

		public static void LoadLevel(int index)
		{
			requestedLevel = index;
		}

		public static void OpenURL(string url)
		{
			openedURL = url;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
