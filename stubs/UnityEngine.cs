// Stand-in for the Unity engine, which no machine here has: only what the level scripts in src/ call,
// and the little that the example needs to play the engine's part (build a scene, send messages, hold keys, load scenes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent)
		{
			parent = newParent;
			newParent.children.Add(this);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class GameObject
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject()
		{
			transform = AddComponent<Transform>();
		}

		// False when this object or any of its parents is inactive.
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool CompareTag(string other)
		{
			return tag == other;
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Showing an object calls OnEnable on its scripts, hiding it OnDisable.
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			SendMessage(value ? "OnEnable" : "OnDisable");
		}

		// Calls the method of that name, public or private, on each script of this object that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray())
			{
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, value == null ? null : new[] { value });
			}
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Sprite
	{
		public string name;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Held in memory for the run; a key never set reads 0.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// The keys that the host holds down during the current frame.
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		// The host, which builds the scene of a build index.
		public static Action<int> sceneLoader;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			sceneLoader(index);
		}
	}
}

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float minValue, maxValue = 1;
		float current;

		// Kept between minValue and maxValue, as a slider keeps it.
		public float value
		{
			get { return current; }
			set { current = Math.Max(minValue, Math.Min(maxValue, value)); }
		}
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Text : MonoBehaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
}
