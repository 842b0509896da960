// Stand-in for the Unity engine, which can't be had here: a plain in-memory scene with only the
// members that src/, the tests and the example call. It renders nothing and has no clock; messages
// such as Start, Update and OnMouseDown reach scripts through SendMessage, as the engine sends them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			GameObject copy = ((GameObject)original).Copy();
			copy.BroadcastAwake();
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			// Unity takes any Object and destroys it at the end of the frame; this casts to
			// GameObject and drops it and its children from the live list at once.
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			go.Remove();
		}

		public static void Destroy(Object obj, float t)
		{
			// A positive delay only logs here; Unity destroys the object after that many seconds.
			if (t > 0)
				Debug.Log("Destroy " + obj.name + " after " + t + " s");
			else
				Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		public static Object FindObjectOfType(System.Type type)
		{
			// Scans inactive objects too, unlike Unity's FindObjectOfType, which skips them.
			foreach (GameObject go in GameObject.live)
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						return c;
			return null;
		}

		internal Object CopyFields()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			live.Add(this);
		}

		public static GameObject Find(string name)
		{
			return live.Find(go => go.active && go.name == name);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			// Only sets the flag, where Unity would also call OnEnable or OnDisable.
			active = value;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			Component c = Attach(new T());
			c.Call("Awake", null);
			return (T)c;
		}

		/// <summary>
		/// Includes inactive children, which Unity's default overload leaves out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in transform)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= c.Call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.active = active;
			copy.tag = tag;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components)
				if (c != transform)
					copy.Attach((Component)c.CopyFields());
			foreach (Transform child in transform)
				child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}

		internal void BroadcastAwake()
		{
			foreach (Component c in components.ToArray())
				c.Call("Awake", null);
			foreach (Transform child in transform)
				child.gameObject.BroadcastAwake();
		}

		internal void Remove()
		{
			live.Remove(this);
			foreach (Transform child in transform)
				child.gameObject.Remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal bool Call(string methodName, object value)
		{
			for (System.Type type = GetType(); type != typeof(Component); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public
					| BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (method != null)
				{
					object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
					method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
					return true;
				}
			}
			return false;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			// Uses only the parent's position, ignoring its rotation and scale, which Unity
			// applies.
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public class Texture : Object { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class ParticleSystem : Component
	{
		public float duration;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			Debug.Log("AudioSource plays " + (clip == null ? "nothing" : clip.name) + (loop ? " in a loop" : ""));
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			System.Console.WriteLine("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		static void Set(string key, object value)
		{
			values[key] = value;
			Debug.Log("PlayerPrefs " + key + " = " + value);
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>Builds scene N once the old one is gone; the host registers it, as there are no scene files.</summary>
		public static System.Action<int> sceneBuilder;

		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			Load(index);
		}

		public static void LoadLevelAsync(int index)
		{
			Debug.Log("LoadLevelAsync " + index);
			Load(index);
		}

		/// <summary>
		/// Both loads, the async one too, finish inside the call here; Unity completes a scene load
		/// later.
		/// </summary>
		static void Load(int index)
		{
			foreach (GameObject go in GameObject.live.ToArray())
				if (!go.kept && go.transform.parent == null)
					Object.Destroy(go);
			loadedLevel = index;
			if (sceneBuilder != null)
				sceneBuilder(index);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			// Only logs, where a Unity player would quit.
			Debug.Log("Quit");
		}
	}

	/// <summary>There is no Java VM here: the object only logs what it was made with.</summary>
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + className + "(" + string.Join(", ", args) + ")");
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
