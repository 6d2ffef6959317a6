// Stand-in for the Unity engine's objects and components (the host, not rebuilt): a component's
// Awake runs once, when its object is first active; OnEnable/OnDisable follow activation, children
// with their parent; messages are found by name, public or private, through reflection.
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class Component : Object
	{
		internal bool awoken;

		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		internal void Receive(string message)
		{
			for (Type type = GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (method != null)
				{
					method.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class MonoBehaviour : Component
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeInHierarchy)
				Wake(component);
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				ActivationChanged(!was);
		}

		public void SendMessage(string message)
		{
			if (!activeInHierarchy)
				return;
			// A message that no component handles is dropped silently here; by default, Unity's
			// SendMessage reports a missing receiver as an error.
			foreach (Component component in components.ToArray())
				component.Receive(message);
		}

		internal void ActivationChanged(bool active)
		{
			foreach (Component component in components.ToArray())
			{
				if (active)
					Wake(component);
				else
					component.Receive("OnDisable");
			}
			for (int i = 0; i < transform.childCount; i++)
			{
				if (transform.GetChild(i).gameObject.activeSelf)
					transform.GetChild(i).gameObject.ActivationChanged(active);
			}
		}

		static void Wake(Component component)
		{
			if (!component.awoken)
			{
				component.awoken = true;
				component.Receive("Awake");
			}
			component.Receive("OnEnable");
		}
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// This matches only direct children by exact name; Unity's Transform.Find also follows
		/// slash-separated paths.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(child => child.name == name);

		public void SetParent(Transform newParent)
		{
			bool was = gameObject.activeInHierarchy;
			parent?.children.Remove(this);
			parent = newParent;
			parent?.children.Add(this);
			if (was != gameObject.activeInHierarchy)
				gameObject.ActivationChanged(!was);
		}
	}
}
