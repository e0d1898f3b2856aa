// Plain stand-in for the Unity engine: vectors, colours, sprites and sound.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.x * f, a.y * f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	// Holds its Euler angles only.
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; set; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// Never returns max, since NextDouble is below 1. Unity's float Range includes both ends.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public class Sprite
	{
		public string name;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
		public string sortingLayerName = "Default";
	}

	// Writes which source played instead of sounding.
	public class AudioSource : Component
	{
		public void Play() => Console.WriteLine("sound " + name);
	}
}
