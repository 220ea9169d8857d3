// Stand-in for the Unity engine's components and services (a host that is not here), and for the game
// services behind Social: only the members that this project's scripts and its start call. What a
// player would see or hear prints one line on standard output.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public enum KeyCode { Escape }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		/// <summary>Game time, counted in frames.</summary>
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
		public static float time => Engine.FrameCount * deltaTime;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Unloads what DontDestroyOnLoad does not keep, and builds the named scene.</summary>
		public static void LoadLevel(string name) => Engine.LoadScene(name);

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.QuitRequested = true;
		}
	}

	/// <summary>A box centred on its object, of the size that the scene sets.</summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The clip's name, set in the scene.</summary>
		public string clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + clip);
		}

		public void Stop() => isPlaying = false;
	}

	public class Animator : Behaviour
	{
		public string currentState { get; private set; }

		public void Play(string stateName) => currentState = stateName;
	}

	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine($"achievement: {achievementID} {progress}%");
			callback?.Invoke(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine($"score posted: {score} to {board}");
			callback?.Invoke(true);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
