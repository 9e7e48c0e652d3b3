// Stand-in for Unity's engine (UnityEngine.dll): vectors, colours, Mathf and Random.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float _x, float _y) { x = _x; y = _y; }
		public static implicit operator Vector3 (Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
		public static implicit operator Vector2 (Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public override string ToString () { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float _x, float _y, float _z = 0) { x = _x; y = _y; z = _z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 Scale (Vector3 _a, Vector3 _b) { return new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z); }
		public static Vector3 operator + (Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator - (Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float _r, float _g, float _b, float _a = 1) { r = _r; g = _g; b = _b; a = _a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Abs (float _f) { return Math.Abs(_f); }
		public static float Floor (float _f) { return (float)Math.Floor(_f); }
		public static int FloorToInt (float _f) { return (int)Math.Floor(_f); }
		public static int Max (int _a, int _b) { return Math.Max(_a, _b); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// A seed gives System.Random's sequence, so the numbers differ from those Unity gives for
		/// the same seed.
		/// </summary>
		public static void InitState (int _seed) { random = new System.Random(_seed); }
		public static int Range (int _min, int _max) { return _max <= _min ? _min : random.Next(_min, _max); }
	}
}
