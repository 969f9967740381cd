// Stand-in for the Unity engine, which is not rebuilt: the vector, rotation and rect types these scripts use.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		/// <summary>
		/// Only this int overload exists here; Unity's Mathf.Max also takes floats and arrays.
		/// </summary>
		public static int Max (int a, int b)
		{
			return Math.Max (a, b);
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

		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }
		public static Vector3 left { get { return new Vector3 (-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		/// <summary>
		/// This is internal here, while Unity's Vector3.magnitude is public.
		/// </summary>
		internal float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}

		// Turns the direction from a toward b and moves the length from one to the other.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			float ma = a.magnitude, mb = b.magnitude;
			if (ma == 0 || mb == 0)
				return Lerp (a, b, t);
			Vector3 da = a * (1 / ma), db = b * (1 / mb);
			float dot = Math.Clamp (da.x * db.x + da.y * db.y + da.z * db.z, -1f, 1f);
			Vector3 across = db - da * dot;
			float angle = (float)Math.Acos (dot) * t, m = across.magnitude;
			Vector3 direction = m == 0 ? da : da * (float)Math.Cos (angle) + across * ((float)Math.Sin (angle) / m);
			return direction * (ma + (mb - ma) * t);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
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

		// Unity's order: about Z first, then X, then Y.
		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		// In degrees: the angles that Euler turns back into this rotation.
		public Vector3 eulerAngles {
			// Results run from -180 to 180 degrees (x from -90 to 90), whereas Unity's eulerAngles
			// reports each angle from 0 to 360.
			get {
				return new Vector3 (
					Degrees (Math.Asin (Math.Clamp (2 * (w * x - y * z), -1.0, 1.0))),
					Degrees (Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
					Degrees (Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Degrees (double radians)
		{
			return (float)(radians * 180 / Math.PI);
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Blends along the shorter way and normalizes the result.
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp (t, 0f, 1f);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -t : t;
			Quaternion q = new Quaternion (a.x * (1 - t) + b.x * s, a.y * (1 - t) + b.y * s, a.z * (1 - t) + b.z * s, a.w * (1 - t) + b.w * s);
			float n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public override string ToString ()
		{
			return string.Format ("({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			// Unity's Rect prints its fields labelled as x:, y:, width: and height:, while this
			// prints the bare numbers.
			return string.Format ("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, width, height);
		}
	}
}
