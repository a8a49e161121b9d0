// Stand-in for the Unity engine's math types: only what the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public float magnitude => (float)Math.Sqrt (x * x + y * y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public override string ToString () => $"({x}, {y})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (float d, Vector3 a) => new Vector3 (d * a.x, d * a.y, d * a.z);
		// The zero vector stays zero.
		public static Vector3 Normalize (Vector3 v) => v.magnitude > 0 ? new Vector3 (v.x / v.magnitude, v.y / v.magnitude, v.z / v.magnitude) : v;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		/// <summary>
		/// Prints each component in full, whereas Unity rounds to fixed decimals.
		/// </summary>
		public override string ToString () => $"({x}, {y}, {z})";
	}

	// Holds the euler angles it was made from.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public static float Max (float a, float b) => Math.Max (a, b);
		/// <summary>
		/// Throws when min exceeds max, which Unity's Clamp does not.
		/// </summary>
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
	}
}
