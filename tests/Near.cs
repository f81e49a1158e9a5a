/*
 * Approximate assertions for the scene-graph tests. Positions pass within a distance of 0.001.
 * Rotations pass when their absolute quaternion dot product is 1 to three decimals.
 */
using System.Numerics;
using Uno;
using Xunit;

namespace Selvarix.Entities.Tests
{
	static class Near
	{
		public static void Equal(Float3 expected, Float3 actual)
		{
			Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {(Vector3)expected}, got {(Vector3)actual}");
		}

		/** q and -q are the same rotation. */
		public static void SameRotation(Float4 expected, Float4 actual)
		{
			Assert.Equal(1, System.Math.Abs(System.Numerics.Quaternion.Dot(expected, actual)), 3);
		}

		public static Float4 TurnY(float degrees)
		{
			// Degrees become radians here, so TurnY(90) turns by π/2 about +Y.
			return System.Numerics.Quaternion.CreateFromAxisAngle(Vector3.UnitY, degrees * System.MathF.PI / 180);
		}
	}
}
