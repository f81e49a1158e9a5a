// Stand-in for the core library's geometry types: only the members the library calls.
namespace Uno.Geometry
{
	/** The points x with Normal·x + D = 0. */
	public struct Plane
	{
		public Float3 Normal;
		public float D;

		public Plane(Float3 point, Float3 normal)
		{
			Normal = normal;
			D = -System.Numerics.Vector3.Dot(normal, point);
		}
	}

	public struct Frustum
	{
		public Plane Near, Far, Left, Right, Top, Bottom;

		/** Scales each plane to a unit normal. */
		public void Normalize()
		{
			Normalize(ref Near);
			Normalize(ref Far);
			Normalize(ref Left);
			Normalize(ref Right);
			Normalize(ref Top);
			Normalize(ref Bottom);
		}

		static void Normalize(ref Plane p)
		{
			float length = ((System.Numerics.Vector3)p.Normal).Length();
			p.Normal = p.Normal * (1 / length);
			p.D /= length;
		}
	}

	public struct Ray
	{
		public Float3 Position, Direction;

		public Ray(Float3 position, Float3 direction) { Position = position; Direction = direction; }
	}

	public struct Box
	{
		public Float3 Minimum, Maximum;

		public Box(Float3 minimum, Float3 maximum) { Minimum = minimum; Maximum = maximum; }
	}
}
