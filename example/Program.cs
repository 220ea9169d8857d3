// The start: it does the engine's host part. It builds MainMenu_Scene and Level_Scene in code, with
// the values that the editor's inspector would hold, and plays them from commands read one a line:
// wait S | key Escape | click METHOD [true|false] | look.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static readonly string[] colours = { "Red", "Blue", "Green", "Violet", "Yellow" };
	static readonly string[] sounds = { "EntranceBackgroundMusic", "GameBackgroundMusic", "GameOverMusic", "CarCrash", "HumanHit", "LevelUp" };
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	static void Main()
	{
		// Seeding from the tick count makes each console run differ; calling Start with a fixed
		// seed instead makes the spawn colours and sides repeat.
		Start(Environment.TickCount);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>A new run: Random seeded and the menu loaded.</summary>
	public static void Start(int seed)
	{
		// Reset destroys every scene object, including those kept across loads, so a new run
		// starts from an empty scene.
		Engine.Reset(seed);
		// Prefabs live outside every scene, so Reset leaves them alone and they are built only
		// once per process.
		if (prefabs.Count == 0) MakePrefabs();
		// The builders must be registered before LoadLevel, which looks the scene up by this name.
		Engine.Scenes["MainMenu_Scene"] = BuildMenu;
		Engine.Scenes["Level_Scene"] = BuildLevel;
		Application.LoadLevel("MainMenu_Scene");
	}

	public static void Run(string line)
	{
		// Removing empty entries lets repeated spaces pass, and a blank line does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		bool flag = false;
		if (words.Length == 0) return;
		if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
		{
			// The frame count is rounded from seconds over the 0.02 s frame: "wait 1.5" runs 75
			// frames, and "wait 0.005" runs none.
			for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0 && !Engine.QuitRequested; frame--) Engine.Frame();
		}
		else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
		{
			// The frame loop clears held keys at the end of each frame, so the key counts as down
			// for this one frame only.
			Engine.PressKey(key);
			Engine.Frame();
		}
		else if (words[0] == "click" && (words.Length == 2 || words.Length == 3 && bool.TryParse(words[2], out flag)))
			Click(words[1], words.Length == 3 ? new object[] { flag } : new object[0]);
		else if (words[0] == "look" && words.Length == 1) Console.Write(Look());
		else Console.WriteLine("unknown command: " + line);
	}

	/// <summary>A UI button: the public method of that name on a script in the loaded scene.</summary>
	static void Click(string method, object[] arguments)
	{
		// The snapshot matters because a button may load a scene and replace Engine.Objects while
		// the loop runs.
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy).ToArray())
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
			{
				// DeclaredOnly limits the search to methods the script's own class declares.
				MethodInfo button = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				// The parameter count must match the command, so "click SetLeftCarShouldGo true"
				// finds the one-bool setter.
				if (button == null || button.GetParameters().Length != arguments.Length) continue;
				try { button.Invoke(script, arguments); }
				catch (TargetInvocationException e) { Console.WriteLine("exception: " + e.InnerException); }
				// Only the first matching script runs, even if another active script declares the
				// same method.
				return;
			}
		Console.WriteLine("no button for " + method);
	}

	/// <summary>What the screen shows and what plays: each active object, with its animation or text.</summary>
	public static string Look()
	{
		StringBuilder screen = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			Animator animator = go.GetComponent<Animator>();
			Text text = go.GetComponent<Text>();
			// The position prints as "(x.xx, y.yy)", and a missing Animator leaves a trailing
			// space that TrimEnd removes; for example "  ScoreText (0.00, 0.00): Score: 0".
			screen.AppendLine($"  {go.name} {(Vector2)go.transform.position} {animator?.currentState}".TrimEnd() + (text ? $": {text.text}" : ""));
			foreach (AudioSource source in go.GetComponents<AudioSource>())
				if (source.isPlaying) screen.AppendLine("  playing: " + source.clip);
		}
		// The search includes inactive objects, so a hidden panel is still reported; in the menu
		// no panel exists and the line is skipped.
		GameObject panel = Engine.Objects.FirstOrDefault(o => o.name == "GameOverPanel");
		if (panel) screen.AppendLine("  game over panel: " + (panel.activeInHierarchy ? "shown" : "hidden"));
		return screen.ToString();
	}

	static void MakePrefabs()
	{
		foreach (string colour in colours)
		{
			// Cars get 1-wide boxes and humans 0.3-wide ones, all 0.3 high. The keys built here
			// are the exact names BuildShared looks up for the pooler.
			Prefab<LeftCar_Script>("left" + colour + "Car", "LeftCar", 1f);
			Prefab<RightCar_Script>("right" + colour + "Car", "RightCar", 1f);
			Prefab<LeftHuman_Script>("left" + colour + "Human", "LeftHuman", 0.3f).AddComponent<Animator>();
			Prefab<RightHuman_Script>("right" + colour + "Human", "RightHuman", 0.3f).AddComponent<Animator>();
		}
		// The effects' art is a blank placeholder; they have no collider.
		foreach (string effect in new[] { "HumanHitEffect", "LeftCarCrashEffect", "RightCarCrashEffect" })
			prefabs[effect] = Engine.CreatePrefab(effect);
	}

	/// <summary>
	/// The new() constraint is needed because AddComponent creates the component itself.
	/// </summary>
	static GameObject Prefab<T>(string key, string tag, float width) where T : Component, new()
	{
		GameObject prefab = Engine.CreatePrefab(key);
		prefab.tag = tag;
		prefab.AddComponent<T>();
		return prefabs[key] = Box(prefab, width, 0.3f);
	}

	static GameObject Box(GameObject go, float width, float height)
	{
		// The collider is a box centred on the object's position; the engine's overlap test uses
		// half of each size.
		go.AddComponent<Collider2D>().size = new Vector2(width, height);
		return go;
	}

	/// <summary>A private [SerializeField] field, set as the editor sets it.</summary>
	static void Set(Component script, string field, object value) =>
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(script, value);

	/// <summary>The audio, ads and pool objects that both scenes hold.</summary>
	static void BuildShared()
	{
		// Both scene builders call this, so each scene load creates fresh audio, ads and pool
		// objects.
		GameObject audio = new GameObject("AudioController");
		AudioSource[] sources = sounds.Select(clip => audio.AddComponent<AudioSource>()).ToArray();
		// Clips are assigned by index, so source i plays sounds[i].
		for (int i = 0; i < sounds.Length; i++) sources[i].clip = sounds[i];
		// If the field name is misspelt, GetField returns null and the call throws while the scene
		// is being built.
		Set(audio.AddComponent<AudioController_Script>(), "audioSourceArr", sources);
		new GameObject("AdsController").AddComponent<AdsController_Script>();
		ObjectPooler_Script pooler = new GameObject("ObjectPooler").AddComponent<ObjectPooler_Script>();
		// The loops set 2 × 5 × 2 = 20 fields, each named side, colour and kind followed by
		// "Prefab".
		foreach (string side in new[] { "left", "right" })
			foreach (string colour in colours)
				foreach (string kind in new[] { "Car", "Human" })
					Set(pooler, side + colour + kind + "Prefab", prefabs[side + colour + kind]);
	}

	static void Waypoints(params (string field, float x, float y)[] points)
	{
		CarsWaypointController_Script waypoints = new GameObject("CarsWaypointController").AddComponent<CarsWaypointController_Script>();
		foreach ((string field, float x, float y) in points) Set(waypoints, field, new Vector3(x, y, 0f));
	}

	static void BuildMenu()
	{
		BuildShared();
		// The menu sets only the two exit points.
		Waypoints(("pointExitLeft", 12f, 6f), ("pointExitRight", -12f, 3f));
		new GameObject("MainMenuController").AddComponent<MainMenuController_Script>();
	}

	static void BuildLevel()
	{
		BuildShared();
		// Each side's queue points step by 1.2 in x (leftward on the left, rightward on the right)
		// and 0.6 in y, starting near the centre.
		Waypoints(("pointOneLeft", -3.2f, 0.3f), ("pointTwoLeft", -4.4f, 0.9f), ("pointThreeLeft", -5.6f, 1.5f),
			("pointFourLeft", -6.8f, 2.1f), ("pointFiveLeft", -8f, 2.7f), ("pointGoalLeft", 4f, -3.3f), ("pointExitLeft", 12f, -7.3f),
			("pointOneRight", 4.2f, 0.1f), ("pointTwoRight", 5.4f, 0.7f), ("pointThreeRight", 6.6f, 1.3f),
			("pointFourRight", 7.8f, 1.9f), ("pointFiveRight", 9f, 2.5f), ("pointGoalRight", -4f, -4f), ("pointExitRight", -12f, -8f));
		Text score = new GameObject("ScoreText").AddComponent<Text>();
		score.text = "Score: 0";
		GameObject panel = new GameObject("GameOverPanel");
		Text reason = panel.AddComponent<Text>();
		// While a scene is being built, SetActive only records the flag, so the panel's components
		// wake only when it is later shown.
		panel.SetActive(false);
		GameController_Script controller = new GameObject("GameController").AddComponent<GameController_Script>();
		Set(controller, "scoreText", score);
		Set(controller, "gameOverPanel", panel);
		Set(controller, "gameOverReasonText", reason);
		Set(controller, "humanHitEffectPrefab", prefabs["HumanHitEffect"]);
		Set(controller, "leftCarCrashEffectPrefab", prefabs["LeftCarCrashEffect"]);
		Set(controller, "rightCarCrashEffectPrefab", prefabs["RightCarCrashEffect"]);
		// Each limit is a thin box, 0.05 high, at y = -0.255. The left one spans x from -1.0 to
		// 0.3, and the right one from 1.0 to 2.2.
		Limit("LeftLimit", -0.35f, 1.3f);
		Limit("RightLimit", 1.6f, 1.2f);
	}

	static void Limit(string name, float x, float width)
	{
		GameObject limit = new GameObject(name);
		limit.transform.position = new Vector3(x, -0.255f, 0f);
		limit.AddComponent<PedestrianControllableLimit_Script>();
		Box(limit, width, 0.05f);
	}
}
