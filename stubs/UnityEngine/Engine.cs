// Stand-in for the Unity engine's player loop (a host that is not here): scenes that the start builds in
// code, frames, coroutines and 2D trigger contacts between boxes. The start and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Each scene's builder, by name; Application.LoadLevel runs it.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool QuitRequested { get; internal set; }
		public static int FrameCount { get; private set; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool building;
		internal static System.Random random = new System.Random();
		static readonly List<GameObject> built = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> handlers = new Dictionary<(Type, string), MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int lastFrame;
		}

		/// <summary>The loaded scene's objects, inactive ones too.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		/// <summary>Ends every object, kept ones too, and seeds Random, for a new run.</summary>
		public static void Reset(int seed)
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			pendingDestroy.Clear();
			keysDown.Clear();
			contacts.Clear();
			FrameCount = 0;
			QuitRequested = false;
			random = new System.Random(seed);
		}

		/// <summary>An asset: an active object outside every scene, whose clones come out active.</summary>
		public static GameObject CreatePrefab(string name) => new GameObject(name, false);

		/// <summary>The key is down during the next frame.</summary>
		public static void PressKey(KeyCode key) => keysDown.Add(key);

		internal static void Add(GameObject go)
		{
			objects.Add(go);
			if (building) built.Add(go);
		}

		internal static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.keptOnLoad) DestroyNow(go);
			Application.loadedLevelName = name;
			Console.WriteLine("scene: " + name);
			built.Clear();
			building = true;
			try { Scenes[name](); }
			finally { building = false; }
			// Every Awake of the scene comes before any Start, which waits for the next frame.
			foreach (GameObject go in built.ToArray())
				if (go.activeInHierarchy) Activate(go);
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component component in go.components.ToArray()) Enable(component);
		}

		internal static void Enable(Component component)
		{
			if (!component.gameObject.activeInHierarchy) return;
			if (!component.awoken)
			{
				component.awoken = true;
				Send(component, "Awake");
			}
			if (component.gameObject.activeInHierarchy) Send(component, "OnEnable");
		}

		internal static void Deactivate(GameObject go) => routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));

		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			go.destroyed = true;
			foreach (Component component in go.components) component.destroyed = true;
			objects.Remove(go);
			Deactivate(go);
		}

		internal static GameObject Clone(GameObject original, Vector3? position = null)
		{
			GameObject clone = new GameObject(original.name + "(Clone)", true);
			clone.tag = original.tag;
			clone.transform.position = position ?? original.transform.position;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
				if (!(component is Transform)) component.CloneTo(clone);
			clone.activeSelf = original.activeSelf;
			if (clone.activeSelf && !building) Activate(clone);
			return clone;
		}

		/// <summary>One frame: Start where due, trigger contacts, Update, coroutines, then the frame's Destroy calls.</summary>
		public static void Frame()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
					if (component.awoken && !component.started && go.activeInHierarchy)
					{
						component.started = true;
						Send(component, "Start");
					}
			Contacts();
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
					if (component.started && go.activeInHierarchy) Send(component, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routines.Contains(routine) && routine.lastFrame != FrameCount && Time.time >= routine.resumeAt - 0.0001f)
					Step(routine);
			foreach (GameObject go in pendingDestroy.ToArray()) DestroyNow(go);
			pendingDestroy.Clear();
			keysDown.Clear();
			FrameCount++;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			routine.lastFrame = FrameCount;
			bool more;
			try { more = routine.body.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) routines.Remove(routine);
			else routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
		}

		/// <summary>When two active boxes start to overlap, both objects' scripts get OnTriggerEnter2D.</summary>
		static void Contacts()
		{
			List<Collider2D> boxes = new List<Collider2D>();
			foreach (GameObject go in objects)
			{
				Collider2D box = go.activeInHierarchy ? go.GetComponent<Collider2D>() : null;
				if (box) boxes.Add(box);
			}
			HashSet<(Collider2D, Collider2D)> previous = contacts;
			contacts = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (Overlap(boxes[i], boxes[j])) contacts.Add((boxes[i], boxes[j]));
			foreach ((Collider2D a, Collider2D b) in contacts)
				if (!previous.Contains((a, b)))
				{
					Touch(a, b);
					Touch(b, a);
				}
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
		}

		static void Touch(Collider2D self, Collider2D other)
		{
			foreach (Component component in self.gameObject.components.ToArray())
				if (self.gameObject.activeInHierarchy) Send(component, "OnTriggerEnter2D", other);
		}

		/// <summary>Event functions are found by name, private ones too; what they throw is printed and the frame goes on.</summary>
		static void Send(Component component, string name, object argument = null)
		{
			Type type = component.GetType();
			if (!handlers.TryGetValue((type, name), out MethodInfo handler))
				handlers[(type, name)] = handler = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (handler == null) return;
			try { handler.Invoke(component, handler.GetParameters().Length == 0 ? null : new[] { argument }); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e) => Console.WriteLine("exception: " + e);
	}
}
