// A plain stand-in for the Unity engine (Unity 4's interface): the vector and quaternion math that the
// scripts call, with Unity's conventions (y up, z forward, angles in degrees), carried by System.Numerics.
using Numerics = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z) {}
		internal Numerics.Vector3 N => new Numerics.Vector3(x, y, z);
		public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);
		public static readonly Vector3 up = new Vector3(0, 1, 0), back = new Vector3(0, 0, -1);
		public static readonly Vector3 forward = new Vector3(0, 0, 1), left = new Vector3(-1, 0, 0), right = new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
	}

	public struct Quaternion {
		public float x, y, z, w;
		internal Quaternion(Numerics.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		internal Numerics.Quaternion N => new Numerics.Quaternion(x, y, z, w);
		public static readonly Quaternion identity = new Quaternion(Numerics.Quaternion.Identity);
		const float Degree = (float)System.Math.PI / 180;

		// Turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));

		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

		internal static Quaternion LookRotation(Vector3 forward, Vector3 up) {
			// A zero forward gives identity, as in Unity, but this stub logs nothing, while Unity
			// also logs that the look rotation viewing vector is zero.
			if (forward.N == Numerics.Vector3.Zero) return identity;
			var f = Numerics.Vector3.Normalize(forward.N);
			var r = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(up.N, f));
			var u = Numerics.Vector3.Cross(f, r);
			return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(
				r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) =>
			new Quaternion(Numerics.Quaternion.Lerp(a.N, b.N, Mathf.Clamp(t, 0, 1)));

		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(Numerics.Vector3.Transform(v.N, q.N));

		// The angles that Euler takes, each read back in 0..360.
		internal Vector3 EulerAngles() {
			Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
			return new Vector3(Angle(System.Math.Asin(Mathf.Clamp(-f.y, -1, 1))), Angle(System.Math.Atan2(f.x, f.z)), Angle(System.Math.Atan2(r.y, u.y)));
		}

		static float Angle(double radians) => ((float)radians / Degree % 360 + 360) % 360;
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
