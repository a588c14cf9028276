// Stand-in for UnityEngine's Vector2 and Vector3 value types (float x/y/z with Unity's operators and helpers).
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }

		public static float Distance(Vector2 a, Vector2 b)
		{
			double dx = (double)a.x - b.x, dy = (double)a.y - b.y;
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		// Steps from current toward target by at most maxDistanceDelta, without overshooting.
		public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			float dist = Distance(current, target);
			if (dist <= maxDistanceDelta || dist == 0f) return target;
			float k = maxDistanceDelta / dist;
			return new Vector2(current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		float Length() { return (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z); }

		// Unit-length copy; vectors too short to normalise give zero, as in Unity.
		public Vector3 normalized
		{
			get
			{
				float m = Length();
				return m > 1E-05f ? this * (1f / m) : zero;
			}
		}

		/// <summary>
		/// Dot and Cross are internal in this stub, so only code in this assembly can call them,
		/// whereas in Unity both are public static members of Vector3.
		/// </summary>
		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		internal static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).Length(); }

		// Unsigned angle in degrees (0..180) between the two directions; 0 if either is zero.
		public static float Angle(Vector3 from, Vector3 to)
		{
			double m = (double)from.Length() * to.Length();
			if (m < 1E-15) return 0f;
			double c = Math.Max(-1.0, Math.Min(1.0, Dot(from, to) / m));
			return (float)(Math.Acos(c) * 180.0 / Math.PI);
		}

		// Steps from current toward target by at most maxDistanceDelta, without overshooting.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float dist = d.Length();
			if (dist <= maxDistanceDelta || dist == 0f) return target;
			return current + d * (maxDistanceDelta / dist);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.99999944E-11f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		public override bool Equals(object other) { return other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}
}
