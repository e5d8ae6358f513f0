// Stand-in for Unity's UnityEngine maths types (no Unity on this machine): vectors, quaternions, colours,
// Mathf and Random, in Unity's left-handed, y-up, z-forward convention.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static readonly Vector3 zero = new(0, 0, 0), one = new(1, 1, 1), up = new(0, 1, 0),
			forward = new(0, 0, 1), right = new(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new(a.x / d, a.y / d, a.z / d);
		/// <summary>
		/// Equality here is approximate: it holds when the difference is shorter than about 3.2e-5,
		/// a looser test than Unity's 1e-5. Equals stays exact.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-9f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => Mathf.Sqrt(sqrMagnitude);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString() => Mathf.F("({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new(0, 0, 0, 1);
		public static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			axis = axis.normalized;
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin(h);
			return new(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			return new(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
		// From the matrix R = Ry*Rx*Rz; x uses atan2 (same as asin(-R12), steadier near +-90), where roll folds into yaw.
		public Vector3 eulerAngles
		{
			get
			{
				double X = x, Y = y, Z = z, W = w, r10 = 2 * (X * Y + W * Z), r11 = 1 - 2 * (X * X + Z * Z), c = Math.Sqrt(r10 * r10 + r11 * r11);
				float ax = A(Math.Atan2(2 * (W * X - Y * Z), c));
				return c < 3e-4 ? new(ax, A(Math.Atan2(2 * (W * Y - X * Z), 1 - 2 * (Y * Y + Z * Z))), 0)
					: new(ax, A(Math.Atan2(2 * (X * Z + W * Y), 1 - 2 * (X * X + Y * Y))), A(Math.Atan2(r10, r11)));
			}
		}
		static float A(double r)
		{
			float d = (float)(r * 180 / Math.PI % 360);
			if (d < 0) d += 360;
			return d >= 360 || d == 0 ? 0 : d;
		}
		public override string ToString() => Mathf.F("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static readonly Color white = new(1, 1, 1);
	}

	public static class Mathf
	{
		// Small negatives print as 0.0, not -0.0.
		internal static string F(string f, params object[] a) => string.Format(CultureInfo.InvariantCulture, f, Array.ConvertAll(a, o => (object)(MathF.Round((float)o, 4) + 0f)));
		public static float Max(float a, float b) => a > b ? a : b;
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Round(float f) => (float)Math.Round(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Repeat(float t, float length) => Clamp(t - Floor(t / length) * length, 0, length);
	}

	public static class Random
	{
		static System.Random r = new();
		public static int Range(int min, int max) => r.Next(min, max);
		/// <summary>
		/// A seed repeats this stub's own sequence, but not the numbers Unity would give for the
		/// same seed.
		/// </summary>
		public static void InitState(int seed) => r = new(seed);
	}
}
