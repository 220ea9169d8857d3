// Stand-in for the Unity engine (a host that is not here): objects, components and scripts, with only
// the members that this project's scripts and its start call. Engine.cs runs them frame by frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object tests false and equals null, as in the engine.</summary>
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static bool operator ==(Object a, Object b) => (a || b) ? ReferenceEquals(a, b) : true;

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone((GameObject)original, position);

		/// <summary>Acts at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.pendingDestroy.Add((GameObject)obj);

		public static void DestroyImmediate(Object obj) => Engine.DestroyNow((GameObject)obj);

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keptOnLoad = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, inScene, keptOnLoad;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		/// <summary>An object in the loaded scene.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = AddComponent<Transform>();
			if (inScene) Engine.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (inScene && activeInHierarchy && !Engine.building) Engine.Enable(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (!inScene || destroyed || Engine.building) return;
			if (value) Engine.Activate(this);
			else Engine.Deactivate(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public Transform transform => gameObject.transform;

		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal void CloneTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.awoken = copy.started = false;
			owner.Attach(copy);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
	}
}
