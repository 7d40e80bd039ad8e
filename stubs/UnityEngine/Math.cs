// Stand-in for the Unity engine's math types (not rebuilt): vectors, rotations in Unity's
// left-handed, Z-then-X-then-Y Euler convention, colours and the engine's Mathf and Random.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// A zero vector gives NaN components here, because it divides by a magnitude of 0; Unity's
		/// normalized returns the zero vector for any vector too short to normalize.
		/// </summary>
		public Vector3 normalized { get { return this / magnitude; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}

		/// <summary>
		/// Internal here, so the game's scripts cannot call it; Unity's Vector3.Cross is public.
		/// </summary>
		internal static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(Vector3 axis, float degrees) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		/// <summary>Rotates about z, then x, then y, as Unity does.</summary>
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);
		}

		public static Quaternion Inverse(Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public Vector3 eulerAngles {
			get {
				float m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y), m12 = 2 * (y * z - w * x);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z), m00 = 1 - 2 * (y * y + z * z), m20 = 2 * (x * z - w * y);
				double ax = Math.Asin(Math.Clamp(-m12, -1, 1)), ay, az;
				if (Math.Abs(m12) < 0.9999f) {
					ay = Math.Atan2(m02, m22);
					az = Math.Atan2(m10, m11);
				} else {
					ay = Math.Atan2(-m20, m00);
					az = 0;
				}
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(double radians) {
			double d = radians * 180 / Math.PI % 360;
			return (float)(d < 0 ? d + 360 : d);
		}

		/// <summary>
		/// Internal here and always built around world up, with no up argument; Unity's
		/// Quaternion.LookRotation is public and takes an optional up vector.
		/// </summary>
		internal static Quaternion LookRotation(Vector3 forward) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(Vector3.up, f);
			r = r.magnitude < 1e-6f ? Vector3.right : r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			} else if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			} else if (u.y > f.z) {
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float k = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / k, (f.y + u.z) / k, k / 4, (r.y - u.x) / k);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		/// <summary>
		/// Only a float Max and an int Min exist here; Unity's Mathf offers both types for each,
		/// plus forms that take several values.
		/// </summary>
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }

		/// <summary>Eases an angle toward the target, the way round that is shorter, as a critically damped spring.</summary>
		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime) {
			float delta = (target - current) % 360;
			delta = delta > 180 ? delta - 360 : delta < -180 ? delta + 360 : delta;
			target = current + delta;
			float dt = Time.deltaTime;
			smoothTime = Math.Max(0.0001f, smoothTime);
			float omega = 2 / smoothTime, k = omega * dt;
			float decay = 1 / (1 + k + 0.48f * k * k + 0.235f * k * k * k);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float output = target + (change + temp) * decay;
			if (target - current > 0 == output > target) {
				output = target;
				currentVelocity = 0;
			}
			return output;
		}
	}

	public static class Random {
		static readonly System.Random source = new System.Random();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max) {
			return source.Next(min, max);
		}
	}
}
