// Stand-in for the Unity engine (no Unity runs here): its vector, rotation and GUI matrix maths.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public void Normalize () {
			float magnitude = (float)Math.Sqrt(sqrMagnitude);
			this = magnitude > 1e-5f ? this * (1 / magnitude) : zero;
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			double h = Math.PI / 360;
			float sx = (float)Math.Sin(x * h), cx = (float)Math.Cos(x * h);
			float sy = (float)Math.Sin(y * h), cy = (float)Math.Cos(y * h);
			float sz = (float)Math.Sin(z * h), cz = (float)Math.Cos(z * h);
			return new Quaternion(cz * cy * sx + cx * sy * sz, cz * cx * sy - cy * sx * sz, cy * cx * sz - sx * sy * cz, cy * cx * cz + sx * sy * sz);
		}

		internal Vector3 eulerAngles {
			get {
				double sinX = Math.Max(-1, Math.Min(1, 2 * (w * x - y * z)));
				return new Vector3(Degrees(Math.Asin(sinX)), Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Degrees (double radians) {
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}

		internal Quaternion inverse { get { return new Quaternion(-x, -y, -z, w); } }

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			Vector3 axis = new Vector3(rotation.x, rotation.y, rotation.z), twice = Vector3.Cross(axis, point) * 2;
			return point + twice * rotation.w + Vector3.Cross(axis, twice);
		}
	}

	/// <summary>
	/// Holds only what TRS was given, not Unity's sixteen elements. MultiplyPoint scales, then
	/// rotates, then moves, as Unity's matrix does for a TRS matrix.
	/// </summary>
	public struct Matrix4x4 {
		Vector3 position, scale;
		Quaternion rotation;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) {
			return new Matrix4x4 { position = position, rotation = rotation, scale = scale };
		}

		internal Vector3 MultiplyPoint (Vector3 point) {
			return position + rotation * new Vector3(point.x * scale.x, point.y * scale.y, point.z * scale.z);
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Max(0, Math.Min(1, t));
		}

		public static float LerpAngle (float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// Has no alpha, while Unity's Color has one, which its three-number constructor sets to 1.
	/// </summary>
	public struct Color {
		public float r, g, b;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color green { get { return new Color(0, 1, 0); } }
	}
}
