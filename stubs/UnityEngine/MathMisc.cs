// Stand-in for UnityEngine's small maths types: Mathf, Random, Color, Rect, Bounds, AnimationCurve/Keyframe.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		public static float Asin(float f) { return (float)Math.Asin(f); }
		public static float Log(float f, float p) { return (float)Math.Log(f, p); }

		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int value) { return Math.Abs(value); }

		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Min(params float[] values)
		{
			if (values.Length == 0) return 0f;
			float m = values[0];
			for (int i = 1; i < values.Length; i++) if (values[i] < m) m = values[i];
			return m;
		}
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }

		public static float Clamp01(float value) { return value < 0f ? 0f : (value > 1f ? 1f : value); }

		// Steps current toward target by at most maxDelta, without overshooting.
		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta) return target;
			return current + (target > current ? maxDelta : -maxDelta);
		}

		// The shortest turn in degrees from current to target, within -180..180.
		public static float DeltaAngle(float current, float target)
		{
			float d = (target - current) % 360f;
			if (d < 0f) d += 360f;
			return d > 180f ? d - 360f : d;
		}

		// Like MoveTowards, but for degrees: goes the short way round 360.
		public static float MoveTowardsAngle(float current, float target, float maxDelta)
		{
			float d = DeltaAngle(current, target);
			if (-maxDelta < d && d < maxDelta) return target;
			return MoveTowards(current, current + d, maxDelta);
		}
	}

	// One shared System.Random.
	public static class Random
	{
		static readonly object gate = new object();
		static readonly System.Random rng = new System.Random();

		// Float range, both ends included.
		public static float Range(float min, float max)
		{
			float t;
			lock (gate) t = rng.Next(0, 16777217) / 16777216f;
			return min + (max - min) * t;
		}

		// Int range excluding max; min when min == max; for min > max a value in (max, min].
		public static int Range(int min, int max)
		{
			lock (gate)
			{
				if (min < max) return (int)(min + (long)(rng.NextDouble() * ((long)max - min)));
				if (min == max) return min;
				return (int)(max + 1 + (long)(rng.NextDouble() * ((long)min - max)));
			}
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; this.a = 1f; }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }

		public static Color operator *(Color c, float f) { return new Color(c.r * f, c.g * f, c.b * f, c.a * f); }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		// Point inside the rect (min edges included, max edges excluded).
		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object other) { return other is Rect r && this == r; }
		public override int GetHashCode() { return x.GetHashCode() ^ (width.GetHashCode() << 2) ^ (y.GetHashCode() >> 2) ^ (height.GetHashCode() >> 1); }
	}

	// Axis-aligned box given by its center and full size.
	public struct Bounds
	{
		Vector3 center;
		Vector3 extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		// Boxes touching on a face count as intersecting.
		public bool Intersects(Bounds other)
		{
			Vector3 a0 = min, a1 = max, b0 = other.min, b1 = other.max;
			return a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z;
		}
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	// Curve through keyframes: Hermite between neighbouring keys using their tangents, clamped outside the key range.
	public class AnimationCurve
	{
		readonly Keyframe[] k;

		public AnimationCurve(params Keyframe[] keys)
		{
			k = keys == null ? new Keyframe[0] : (Keyframe[])keys.Clone();
			Array.Sort(k, (p, q) => p.time.CompareTo(q.time));
		}

		public int length { get { return k.Length; } }

		public float Evaluate(float time)
		{
			if (k.Length == 0) return 0f;
			if (time <= k[0].time) return k[0].value;
			if (time >= k[k.Length - 1].time) return k[k.Length - 1].value;
			int i = 0;
			while (time > k[i + 1].time) i++;
			Keyframe p = k[i], q = k[i + 1];
			float dt = q.time - p.time;
			if (dt <= 0f || float.IsInfinity(p.outTangent) || float.IsInfinity(q.inTangent)) return p.value;
			float s = (time - p.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2 * s3 - 3 * s2 + 1) * p.value + (s3 - 2 * s2 + s) * dt * p.outTangent
				+ (-2 * s3 + 3 * s2) * q.value + (s3 - s2) * dt * q.inTangent;
		}
	}
}
