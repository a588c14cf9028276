// Stand-in for UnityEngine.Quaternion: rotations stored as (x, y, z, w), Euler angles in Unity's ZXY order
// (rotation = Ry * Rx * Rz). Non-unit quaternions are normalised when used; (0,0,0,0) acts as identity.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		const double Deg = 180.0 / Math.PI;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Unit-length copy; a zero (or non-finite) quaternion counts as identity.
		static Quaternion Norm(Quaternion q)
		{
			double n = Math.Sqrt((double)q.x * q.x + (double)q.y * q.y + (double)q.z * q.z + (double)q.w * q.w);
			if (!(n > 1E-12) || double.IsInfinity(n)) return identity;
			return new Quaternion((float)(q.x / n), (float)(q.y / n), (float)(q.z / n), (float)(q.w / n));
		}

		static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static Quaternion Axis(double ax, double ay, double az, double degrees)
		{
			double h = degrees / Deg * 0.5, s = Math.Sin(h);
			return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(h));
		}

		public static Quaternion Euler(Vector3 euler)
		{
			return Axis(0, 1, 0, euler.y) * Axis(1, 0, 0, euler.x) * Axis(0, 0, 1, euler.z);
		}

		static float Wrap360(double a)
		{
			a %= 360.0;
			if (a < 0) a += 360.0;
			float f = (float)a;
			return f >= 360f || f == 0f ? 0f : f;
		}

		// Angles in degrees, each in [0,360); x comes from asin so it lies in [-90,90] before wrapping.
		public Vector3 eulerAngles
		{
			get
			{
				Quaternion q = Norm(this);
				double qx = q.x, qy = q.y, qz = q.z, qw = q.w;
				double m12 = 2 * (qy * qz - qw * qx);
				double ex, ey, ez;
				if (m12 <= -0.9999995 || m12 >= 0.9999995)
				{
					// Gimbal lock: x = +-90, all heading goes into y, z = 0.
					ex = m12 < 0 ? 90.0 : -90.0;
					double m00 = 1 - 2 * (qy * qy + qz * qz), m20 = 2 * (qx * qz - qw * qy);
					ey = Math.Atan2(-m20, m00) * Deg;
					ez = 0;
				}
				else
				{
					ex = Math.Asin(-m12) * Deg;
					ey = Math.Atan2(2 * (qx * qz + qw * qy), 1 - 2 * (qx * qx + qy * qy)) * Deg;
					ez = Math.Atan2(2 * (qx * qy + qw * qz), 1 - 2 * (qx * qx + qz * qz)) * Deg;
				}
				return new Vector3(Wrap360(ex), Wrap360(ey), Wrap360(ez));
			}
		}

		public static Quaternion Inverse(Quaternion rotation)
		{
			Quaternion q = Norm(rotation);
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 a = axis.normalized;
			if (a.sqrMagnitude == 0f) return identity;
			return Axis(a.x, a.y, a.z, angle);
		}

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

		// Rotation whose forward (z) axis points along forward, with y as close to upwards as possible.
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized;
			if (f.sqrMagnitude == 0f) return identity;
			Vector3 r = Vector3.Cross(upwards, f).normalized;
			if (r.sqrMagnitude == 0f) return FromToRotation(Vector3.forward, f);
			Vector3 u = Vector3.Cross(f, r);
			double m00 = r.x, m10 = r.y, m20 = r.z, m01 = u.x, m11 = u.y, m21 = u.z, m02 = f.x, m12 = f.y, m22 = f.z;
			double tr = m00 + m11 + m22, s, qx, qy, qz, qw;
			if (tr > 0)
			{
				s = Math.Sqrt(tr + 1) * 2;
				qw = 0.25 * s; qx = (m21 - m12) / s; qy = (m02 - m20) / s; qz = (m10 - m01) / s;
			}
			else if (m00 > m11 && m00 > m22)
			{
				s = Math.Sqrt(1 + m00 - m11 - m22) * 2;
				qw = (m21 - m12) / s; qx = 0.25 * s; qy = (m01 + m10) / s; qz = (m02 + m20) / s;
			}
			else if (m11 > m22)
			{
				s = Math.Sqrt(1 + m11 - m00 - m22) * 2;
				qw = (m02 - m20) / s; qx = (m01 + m10) / s; qy = 0.25 * s; qz = (m12 + m21) / s;
			}
			else
			{
				s = Math.Sqrt(1 + m22 - m00 - m11) * 2;
				qw = (m10 - m01) / s; qx = (m02 + m20) / s; qy = (m12 + m21) / s; qz = 0.25 * s;
			}
			return Norm(new Quaternion((float)qx, (float)qy, (float)qz, (float)qw));
		}

		// Shortest rotation turning direction from into direction to.
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 a = fromDirection.normalized, b = toDirection.normalized;
			if (a.sqrMagnitude == 0f || b.sqrMagnitude == 0f) return identity;
			float d = Vector3.Dot(a, b);
			if (d >= 1f - 1E-6f) return identity;
			if (d <= -1f + 1E-6f)
			{
				Vector3 axis = Vector3.Cross(Vector3.right, a);
				if (axis.sqrMagnitude < 1E-6f) axis = Vector3.Cross(Vector3.up, a);
				return AngleAxis(180f, axis);
			}
			Vector3 c = Vector3.Cross(a, b);
			return Norm(new Quaternion(c.x, c.y, c.z, 1f + d));
		}

		// Spherical interpolation along the shorter arc, t clamped to [0,1].
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			a = Norm(a); b = Norm(b);
			double d = Dot(a, b);
			if (d < 0) { d = -d; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			double wa, wb;
			if (d > 0.9995)
			{
				wa = 1 - t; wb = t;
			}
			else
			{
				double th = Math.Acos(d), s = Math.Sin(th);
				wa = Math.Sin((1 - t) * th) / s; wb = Math.Sin(t * th) / s;
			}
			return Norm(new Quaternion((float)(a.x * wa + b.x * wb), (float)(a.y * wa + b.y * wb),
				(float)(a.z * wa + b.z * wb), (float)(a.w * wa + b.w * wb)));
		}

		// Angle in degrees (0..180) of the rotation taking a to b.
		public static float Angle(Quaternion a, Quaternion b)
		{
			double d = Math.Min(1.0, Math.Abs((double)Dot(Norm(a), Norm(b))));
			return (float)(Math.Acos(d) * 2.0 * Deg);
		}

		public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
		{
			Quaternion a = Norm(lhs), b = Norm(rhs);
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Rotates point: v + 2w(u x v) + 2u x (u x v), u being the vector part.
		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			Quaternion q = Norm(rotation);
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, point) * 2f;
			return point + t * q.w + Vector3.Cross(u, t);
		}
	}
}
