// Stand-in for the core library's vector types: only the members the library calls, handed on to
// System.Numerics.
namespace Uno
{
	public struct Float2
	{
		public float X, Y;

		public Float2(float x, float y) { X = x; Y = y; }
		public Float2(float xy) : this(xy, xy) {}

		/** X / Y, the aspect ratio of a size. */
		public float Ratio { get { return X / Y; } }
	}

	public struct Float3
	{
		public float X, Y, Z;

		public Float3(float x, float y, float z) { X = x; Y = y; Z = z; }
		public Float3(float xyz) : this(xyz, xyz, xyz) {}
		public Float3(Float2 xy, float z) : this(xy.X, xy.Y, z) {}

		public static Float3 operator +(Float3 a, Float3 b) { return (System.Numerics.Vector3)a + (System.Numerics.Vector3)b; }
		public static Float3 operator -(Float3 a, Float3 b) { return (System.Numerics.Vector3)a - (System.Numerics.Vector3)b; }
		public static Float3 operator -(Float3 a) { return -(System.Numerics.Vector3)a; }
		public static Float3 operator *(Float3 a, float s) { return (System.Numerics.Vector3)a * s; }

		public static implicit operator System.Numerics.Vector3(Float3 v) { return new System.Numerics.Vector3(v.X, v.Y, v.Z); }
		public static implicit operator Float3(System.Numerics.Vector3 v) { return new Float3(v.X, v.Y, v.Z); }
	}

	/** Also a quaternion (X, Y, Z, W), identity (0,0,0,1). */
	public struct Float4
	{
		public float X, Y, Z, W;

		public Float4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

		public static implicit operator System.Numerics.Quaternion(Float4 q) { return new System.Numerics.Quaternion(q.X, q.Y, q.Z, q.W); }
		public static implicit operator Float4(System.Numerics.Quaternion q) { return new Float4(q.X, q.Y, q.Z, q.W); }
	}

	public struct Int2
	{
		public int X, Y;

		public Int2(int x, int y) { X = x; Y = y; }
	}

	/** A row-vector matrix: v·M transforms v. */
	public struct Float4x4
	{
		System.Numerics.Matrix4x4 _m;

		public static Float4x4 Identity { get { return System.Numerics.Matrix4x4.Identity; } }

		public static implicit operator System.Numerics.Matrix4x4(Float4x4 m) { return m._m; }
		public static implicit operator Float4x4(System.Numerics.Matrix4x4 m) { return new Float4x4 { _m = m }; }
	}

	public struct Rect
	{
		public float Left, Top, Right, Bottom;

		public Rect(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}
}
