// Stand-in for the core library's math: only the members the library calls, handed on to
// System.Numerics. Row vectors; Mul(a, b) is a, then b, for matrices and quaternions alike.
using System.Numerics;

namespace Uno
{
	public static class Math
	{
		public const float PIf = System.MathF.PI;

		public static float Tan(float radians) { return System.MathF.Tan(radians); }
	}

	public static class Matrix
	{
		public static Float4x4 Mul(Float4x4 a, Float4x4 b) { return (Matrix4x4)a * b; }

		public static Float4x4 Invert(Float4x4 m)
		{
			Matrix4x4 inverse;
			Matrix4x4.Invert(m, out inverse);
			return inverse;
		}

		public static void Decompose(Float4x4 m, out Float3 scale, out Float4 rotation, out Float3 translation)
		{
			Vector3 s, t;
			System.Numerics.Quaternion r;
			Matrix4x4.Decompose(m, out s, out r, out t);
			scale = s;
			rotation = r;
			translation = t;
		}

		public static Float4x4 RotationQuaternion(Float4 q) { return Matrix4x4.CreateFromQuaternion(q); }
		public static Float4x4 Translation(Float3 t) { return Matrix4x4.CreateTranslation(t); }

		/** Right-handed, looking down -Z; depth as OpenGL has it: near to -1, far to +1. */
		public static Float4x4 PerspectiveRH(float fovRadians, float aspect, float zNear, float zFar)
		{
			float f = 1 / System.MathF.Tan(fovRadians / 2);
			return new Matrix4x4(
				f / aspect, 0, 0, 0,
				0, f, 0, 0,
				0, 0, (zFar + zNear) / (zNear - zFar), -1,
				0, 0, 2 * zFar * zNear / (zNear - zFar), 0);
		}
	}

	public static class Vector
	{
		/** v·m, divided by w. */
		public static Float3 TransformCoordinate(Float3 v, Float4x4 m)
		{
			var r = Vector4.Transform(new Vector4(v, 1), (Matrix4x4)m);
			return new Vector3(r.X, r.Y, r.Z) / r.W;
		}

		/** v·m without the translation. */
		public static Float3 TransformNormal(Float3 v, Float4x4 m) { return Vector3.TransformNormal(v, m); }

		public static Float3 Normalize(Float3 v) { return Vector3.Normalize(v); }
		public static Float4 Normalize(Float4 q) { return System.Numerics.Quaternion.Normalize(q); }
		public static Float3 Cross(Float3 a, Float3 b) { return Vector3.Cross(a, b); }
	}

	public static class Quaternion
	{
		public static Float4 Invert(Float4 q) { return System.Numerics.Quaternion.Inverse(q); }

		/** Rotation a, then b. */
		public static Float4 Mul(Float4 a, Float4 b) { return System.Numerics.Quaternion.Concatenate(a, b); }
	}
}
