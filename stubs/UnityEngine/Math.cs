// Stand-in of the Unity engine (not Unity's code): the math value types, as Unity defines them.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; z = 0f; }

		public static Vector3 zero { get { return new Vector3 (0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3 (1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3 (0f, -1f, 0f); } }
		public static Vector3 right { get { return new Vector3 (1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3 (0f, 0f, -1f); } }

		internal float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return MathF.Sqrt (sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01 (t); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }

		public override bool Equals (object other) { return other is Vector3 v && x.Equals (v.x) && y.Equals (v.y) && z.Equals (v.z); }
		public override int GetHashCode () { return HashCode.Combine (x, y, z); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }


		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		/// <summary>Degrees, in Unity's order: around z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			float hx = x * Mathf.Deg2Rad * 0.5f, hy = y * Mathf.Deg2Rad * 0.5f, hz = z * Mathf.Deg2Rad * 0.5f;
			var qx = new Quaternion (MathF.Sin (hx), 0f, 0f, MathF.Cos (hx));
			var qy = new Quaternion (0f, MathF.Sin (hy), 0f, MathF.Cos (hy));
			var qz = new Quaternion (0f, 0f, MathF.Sin (hz), MathF.Cos (hz));
			return qy * qx * qz;
		}

		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }

		/// <summary>The inverse of Euler, each angle in 0..360.</summary>
		public Vector3 eulerAngles {
			get {
				// The rotation matrix of Ry * Rx * Rz; m12 = -sin(x).
				double qx = x, qy = y, qz = z, qw = w;
				double m00 = 1 - 2 * (qy * qy + qz * qz), m02 = 2 * (qx * qz + qw * qy);
				double m10 = 2 * (qx * qy + qw * qz), m11 = 1 - 2 * (qx * qx + qz * qz), m12 = 2 * (qy * qz - qw * qx);
				double m20 = 2 * (qx * qz - qw * qy), m22 = 1 - 2 * (qx * qx + qy * qy);
				double cx = Math.Sqrt (m10 * m10 + m11 * m11);
				double ex = Math.Atan2 (-m12, cx);
				bool gimbal = cx <= 3e-4;
				double ey = gimbal ? Math.Atan2 (-m20, m00) : Math.Atan2 (m02, m22);
				double ez = gimbal ? 0 : Math.Atan2 (m10, m11);
				return new Vector3 (Deg360 (ex), Deg360 (ey), Deg360 (ez));
			}
		}

		static float Deg360 (double rad) {
			double d = rad * (180.0 / Math.PI) % 360.0;
			float f = (float)(d < 0 ? d + 360.0 : d);
			return f >= 360f ? 0f : f;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}

		/// <summary>Equal within Unity's tolerance.</summary>
		public static bool operator == (Quaternion a, Quaternion b) { return Dot (a, b) > 0.999999f; }
		public static bool operator != (Quaternion a, Quaternion b) { return !(a == b); }

		public override bool Equals (object other) { return other is Quaternion q && x.Equals (q.x) && y.Equals (q.y) && z.Equals (q.z) && w.Equals (q.w); }
		public override int GetHashCode () { return HashCode.Combine (x, y, z, w); }

		static float Dot (Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static Quaternion Normalize (Quaternion q) {
			float m = MathF.Sqrt (Dot (q, q));
			return m < 1e-12f ? identity : new Quaternion (q.x / m, q.y / m, q.z / m, q.w / m);
		}

		public static float Angle (Quaternion a, Quaternion b) {
			float d = MathF.Min (MathF.Abs (Dot (a, b)), 1f);
			return d > 0.999999f ? 0f : MathF.Acos (d) * 2f * Mathf.Rad2Deg;
		}

		public static Quaternion Inverse (Quaternion q) {
			float n = Dot (q, q);
			return n <= 0f ? q : new Quaternion (-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		/// <summary>t is clamped to 0..1; the shorter way round, normalised.</summary>
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Mathf.Clamp01 (t);
			if (Dot (a, b) < 0f) b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			return Normalize (new Quaternion (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t));
		}

		static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			float d = Dot (a, b);
			if (d < 0f) { b = new Quaternion (-b.x, -b.y, -b.z, -b.w); d = -d; }
			float wa = 1f - t, wb = t;
			if (d <= 0.9995f) {
				float theta = MathF.Acos (d), s = MathF.Sin (theta);
				wa = MathF.Sin ((1f - t) * theta) / s;
				wb = MathF.Sin (t * theta) / s;
			}
			return Normalize (new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb));
		}

		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) {
			float angle = Angle (from, to);
			return angle == 0f ? to : Slerp (from, to, MathF.Min (1f, maxDegreesDelta / angle));
		}

		public static Quaternion FromToRotation (Vector3 from, Vector3 to) {
			Vector3 f = from.normalized, t = to.normalized;
			if (f.sqrMagnitude == 0f || t.sqrMagnitude == 0f) return identity;
			float d = Vector3.Dot (f, t);
			if (d >= 1f - 1e-6f) return identity;
			if (d <= -1f + 1e-6f) {
				Vector3 axis = Vector3.Cross (Vector3.right, f);
				if (axis.sqrMagnitude < 1e-6f) axis = Vector3.Cross (Vector3.up, f);
				axis = axis.normalized;
				return new Quaternion (axis.x, axis.y, axis.z, 0f);
			}
			Vector3 c = Vector3.Cross (f, t);
			return Normalize (new Quaternion (c.x, c.y, c.z, 1f + d));
		}

		/// <summary>Looks along forward with Vector3.up above.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude == 0f) return identity;
			Vector3 r = Vector3.Cross (Vector3.up, f).normalized;
			if (r.sqrMagnitude == 0f) return FromToRotation (Vector3.forward, f);
			Vector3 u = Vector3.Cross (f, r);
			// The matrix's columns are r, u, f.
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z;
			float trace = m00 + m11 + m22, s;
			if (trace > 0f) {
				s = MathF.Sqrt (trace + 1f) * 2f;
				return Normalize (new Quaternion ((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s));
			}
			if (m00 > m11 && m00 > m22) {
				s = MathF.Sqrt (1f + m00 - m11 - m22) * 2f;
				return Normalize (new Quaternion (0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s));
			}
			if (m11 > m22) {
				s = MathF.Sqrt (1f + m11 - m00 - m22) * 2f;
				return Normalize (new Quaternion ((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s));
			}
			s = MathF.Sqrt (1f + m22 - m00 - m11) * 2f;
			return Normalize (new Quaternion ((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s));
		}

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }

		public static Color white { get { return new Color (1f, 1f, 1f); } }

		public static bool operator == (Color x, Color y) {
			float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 9.99999944E-11f;
		}
		public static bool operator != (Color x, Color y) { return !(x == y); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		/// <summary>Inclusive of the lower edges, exclusive of the upper ones.</summary>
		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Mathf {
		public const float PI = 3.14159274f;
		public const float Deg2Rad = PI * 2f / 360f;
		public const float Rad2Deg = 1f / Deg2Rad;

		public static float Atan2 (float y, float x) { return MathF.Atan2 (y, x); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Min (float a, float b) { return a < b ? a : b; }
		public static float Max (float a, float b) { return a > b ? a : b; }
		public static float Clamp01 (float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }

		/// <summary>The shortest difference between two angles, in -180..180.</summary>
		public static float DeltaAngle (float current, float target) {
			float delta = (target - current) % 360f;
			if (delta < 0f) delta += 360f;
			return delta > 180f ? delta - 360f : delta;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>Excludes max.</summary>
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }

		/// <summary>Includes both ends.</summary>
		public static float Range (float min, float max) {
			float t = (float)(random.Next () / (double)(int.MaxValue - 1));
			return min + (max - min) * t;
		}
	}
}
