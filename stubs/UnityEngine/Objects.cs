// Stand-in for the Unity engine, not the engine: scene objects and their components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject gameObject in GameObject.all)
			{
				if (type.IsInstanceOfType(gameObject))
				{
					found.Add(gameObject);
				}
				found.AddRange(gameObject.components.FindAll(type.IsInstanceOfType));
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return all.Find(gameObject => gameObject.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.FindAll(gameObject => gameObject.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;

		public void Translate(float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	/// <summary>Draws nothing: its bounds are a box of a set size around the object's position.</summary>
	public class Renderer : Component
	{
		public Vector3 size = new Vector3(1, 1, 0);
		public Bounds bounds => new Bounds(transform.position, size);
	}

	/// <summary>A box of a set size around the object's position.</summary>
	public class Collider2D : Component
	{
		public Vector3 size = new Vector3(1, 1, 0);
		public Bounds bounds => new Bounds(transform.position, size);
	}

	/// <summary>An orthographic camera.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 from = transform.position;
			return new Vector3((position.x - from.x) / (2 * orthographicSize * aspect) + 0.5f, (position.y - from.y) / (2 * orthographicSize) + 0.5f, position.z - from.z);
		}
	}

	/// <summary>Keeps the values it is given; a trigger stays set, as no state machine consumes it.</summary>
	public class Animator : Component
	{
		readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			values[name] = value;
		}

		public void SetTrigger(string name)
		{
			values[name] = true;
		}

		public bool GetBool(string name)
		{
			return values.TryGetValue(name, out bool value) && value;
		}
	}

	/// <summary>Plays nothing aloud: it keeps its clip, whether it plays and for how long (time, in seconds).</summary>
	public class AudioSource : Component
	{
		AudioClip playing;
		public AudioClip clip;
		public float time;
		public bool isPlaying => playing != null && playing == clip;

		public void Play()
		{
			playing = clip;
			time = 0;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture2D : Object
	{
	}
}
