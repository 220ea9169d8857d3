// Stand-in for the Unity engine's math types (a host that is not here): only the members that this
// project's scripts and its start call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		/// <summary>Never overshoots, and gives the target itself once it is within reach.</summary>
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			float dx = target.x - current.x, dy = target.y - current.y;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy);
			if (distance <= maxDistanceDelta || distance == 0f) return target;
			return new Vector2(current.x + dx / distance * maxDistanceDelta, current.y + dy / distance * maxDistanceDelta);
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		/// <summary>Approximate, as in the engine.</summary>
		public static bool operator ==(Vector2 a, Vector2 b) => (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < 1e-10f;
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

		public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00})");
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		/// <summary>Approximate, as in the engine.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) => (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z) < 1e-10f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	}

	public struct Quaternion
	{
		/// <summary>Rotation is not modelled: the scripts only pass this.</summary>
		public static Quaternion identity => default;
	}

	public static class Random
	{
		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max) => Engine.random.Next(min, max);
	}
}
