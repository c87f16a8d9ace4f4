// Stand-in for the Unity engine, which can't be had here: objects, components and scripts, with only
// the members that src/, the host in example/ and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>The live objects of the loaded scene, in the order they were made; the host
		/// empties it when a scene replaces the last.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		private static readonly List<KeyValuePair<float, Object>> doomed = new List<KeyValuePair<float, Object>>();

		public virtual string name { get; set; }

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		/// <summary>Removes obj once t more seconds of game time have passed, at the end of that
		/// frame (see DestroyDue).</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				doomed.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
		}

		/// <summary>Carries out the destroys whose time has come; the host calls it at the end of
		/// each frame.</summary>
		public static void DestroyDue()
		{
			foreach (var entry in doomed.ToArray())
				if (entry.Key <= Time.time)
				{
					doomed.Remove(entry);
					entry.Value.Remove();
				}
		}

		internal virtual void Remove()
		{
		}

		/// <summary>Makes a live copy "NAME(Clone)" of a GameObject, its components copied, at the
		/// given place.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject) original;
			var clone = new GameObject(source.name + "(Clone)") { layer = source.layer };
			clone.components.Clear();
			foreach (var component in source.components)
				clone.Attach((Component) component.MemberwiseClone());
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return scene.SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			scene.Add(this);
		}

		public Transform transform
		{
			get { return (Transform) components[0]; }
		}

		public static GameObject Find(string name)
		{
			return scene.Find(g => g.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T) Attach(new T());
		}

		/// <summary>Adds the script class of that name and runs its Main at once, as the engine runs
		/// a UnityScript's Main on Awake.</summary>
		public Component AddComponent(string className)
		{
			var type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(a => a.GetType(className))
				.First(t => t != null && typeof(Component).IsAssignableFrom(t));
			var component = Attach((Component) Activator.CreateInstance(type));
			if (component is MonoBehaviour script)
				script.Call("Main", null);
			return component;
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T) GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>Calls the method of that name on every script of this object that has one,
		/// with value as its argument where it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToArray())
				script.Call(methodName, value);
		}

		internal override void Remove()
		{
			scene.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public GUITexture guiTexture
		{
			get { return GetComponent<GUITexture>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		internal override void Remove()
		{
			gameObject.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal void Call(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null,
					method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public sealed class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.Euler(Vector3.zero);

		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>Objects here have no parents, so their local angles are their world ones.</summary>
		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		/// <summary>Turns the object so that its forward (z) axis points at point, keeping it
		/// upright.</summary>
		public void LookAt(Vector3 point)
		{
			var d = point - position;
			eulerAngles = new Vector3(
				-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * 180 / MathF.PI,
				MathF.Atan2(d.x, d.z) * 180 / MathF.PI, 0);
		}

		/// <summary>Moves the object by translation along its own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}
	}
}
