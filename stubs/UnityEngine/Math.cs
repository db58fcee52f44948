// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Mathf, Color, Random, Bounds):
// the members the game's scripts call, with Unity's conventions (left-handed, Euler order Z, X, Y).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}
		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public Vector3 (float x, float y) : this (x, y, 0)
		{
		}
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}
		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
		public static Vector3 operator * (float d, Vector3 a)
		{
			return a * d;
		}
		public static Vector3 operator / (Vector3 a, float d)
		{
			return new Vector3 (a.x / d, a.y / d, a.z / d);
		}
		/// <summary>Equal within Unity's tolerance: the squared distance is below 1e-10.</summary>
		public static bool operator == (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f;
		}
		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}
		public override bool Equals (object other)
		{
			// Equals goes through the tolerant ==, whereas Unity's Equals compares the components
			// exactly; GetHashCode still uses the exact values, so two vectors that are Equal here
			// can hash differently.
			return other is Vector3 && this == (Vector3)other;
		}
		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2;
		}
		public static Vector3 Scale (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
		}
		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = d.magnitude;
			if (dist <= maxDistanceDelta || dist == 0) {
				return target;
			}
			return current + d / dist * maxDistanceDelta;
		}
		/// <summary>Critically damped spring toward target, as Unity's SmoothDamp, on Time.deltaTime.</summary>
		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			float dt = Time.deltaTime;
			return new Vector3 (Mathf.SmoothDamp (current.x, target.x, ref currentVelocity.x, smoothTime, dt),
				Mathf.SmoothDamp (current.y, target.y, ref currentVelocity.y, smoothTime, dt),
				Mathf.SmoothDamp (current.z, target.z, ref currentVelocity.z, smoothTime, dt));
		}
		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
		public static Quaternion Inverse (Quaternion q)
		{
			return new Quaternion (-q.x, -q.y, -q.z, q.w);
		}
		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (h));
		}
		/// <summary>Rotates z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (y, 0, 1, 0) * Axis (x, 1, 0, 0) * Axis (z, 0, 0, 1);
		}
		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}
		/// <summary>Angles in 0..360; values within 1e-3 of a whole degree read back whole.</summary>
		public Vector3 eulerAngles {
			get {
				// Rotation matrix terms of R = Ry * Rx * Rz.
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				double m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
				double cos = Math.Sqrt (m02 * m02 + m22 * m22), ex = Math.Atan2 (-m12, cos), ey, ez;
				if (cos > 1e-5) {
					ey = Math.Atan2 (m02, m22);
					ez = Math.Atan2 (m10, m11);
				} else {
					ey = Math.Atan2 (-m20, m00);
					ez = 0;
				}
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}
		static float Degrees (double radians)
		{
			double d = radians * 180 / Math.PI;
			// Unity does not snap angles like this: a pitch that Unity reports as 89.9999 reads
			// back here as exactly 90.
			if (Math.Abs (d - Math.Round (d)) < 1e-3) {
				d = Math.Round (d);
			}
			d %= 360;
			if (d < 0) {
				d += 360;
			}
			return (float)d;
		}
		public static Quaternion LookRotation (Vector3 forward)
		{
			if (forward.magnitude < 1e-6f) {
				return identity;
			}
			Vector3 f = forward / forward.magnitude;
			float pitch = (float)(Math.Asin (Math.Max (-1, Math.Min (1, -f.y))) * 180 / Math.PI);
			float yaw = (float)(Math.Atan2 (f.x, f.z) * 180 / Math.PI);
			return Euler (pitch, yaw, 0);
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01 (t);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double wa, wb;
			if (dot > 0.9995) {
				wa = 1 - t;
				wb = t;
			} else {
				double theta = Math.Acos (dot), s = Math.Sin (theta);
				wa = Math.Sin ((1 - t) * theta) / s;
				wb = Math.Sin (t * theta) / s;
			}
			Quaternion q = new Quaternion ((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public static class Mathf
	{
		public static float Round (float f)
		{
			return (float)Math.Round (f, MidpointRounding.ToEven);
		}
		public static float Clamp (float v, float min, float max)
		{
			return v < min ? min : (v > max ? max : v);
		}
		public static float Clamp01 (float v)
		{
			return v < 0 ? 0 : (v > 1 ? 1 : v);
		}
		public static float MoveTowards (float current, float target, float maxDelta)
		{
			if (Math.Abs (target - current) <= maxDelta) {
				return target;
			}
			return current + Math.Sign (target - current) * maxDelta;
		}
		internal static float SmoothDamp (float current, float target, ref float velocity, float smoothTime, float dt)
		{
			smoothTime = Math.Max (0.0001f, smoothTime);
			float omega = 2f / smoothTime, x = omega * dt;
			float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (velocity + omega * change) * dt;
			velocity = (velocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			if (target - current > 0 == output > target) {
				output = target;
				velocity = dt > 0 ? (output - target) / dt : 0;
			}
			return output;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1); } }
	}

	/// <summary>Seeded by the host (Host.Reset), so that runs repeat.</summary>
	public static class Random
	{
		/// <summary>
		/// System.Random gives other numbers than Unity's generator for the same seed, so runs
		/// repeat within this host but do not match Unity's sequences.
		/// </summary>
		internal static System.Random rng = new System.Random (0);
		/// <summary>min inclusive, max exclusive; max itself when max &lt;= min.</summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : rng.Next (min, max);
		}
		/// <summary>Both ends inclusive.</summary>
		public static float Range (float min, float max)
		{
			// NextDouble stays below 1, so max comes back only through float rounding, whereas
			// Unity's float Range can return max itself.
			return min + (float)rng.NextDouble () * (max - min);
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}
		public Vector3 extents { get { return size / 2; } }
	}
}
