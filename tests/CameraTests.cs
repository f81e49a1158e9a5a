/*
 * Checks how an entity acts as a camera. An entity with only a Transform3D still serves as an
 * ICamera with one Frustum component. The projection's aspect is the explicit one, else the
 * window's, else one. The frustum's settings, matrices, pick rays and planes agree with each
 * other.
 */
using System.Linq;
using System.Numerics;
using Uno;
using Xunit;

namespace Selvarix.Entities.Tests
{
	public class CameraTests
	{
		[Fact]
		public void EntityAsCameraLooksAlongItsForward()
		{
			var entity = new Entity(new Transform3D { Position = new Float3(0, 0, 10), RotationQuaternion = Near.TurnY(45) });
			ICamera camera = entity;
			var view = camera.ViewTransform;
			var projection = camera.ProjectionTransform;
			Assert.Single(entity.Components.OfType<Frustum>());
			// Depth range defaults to near 1 and far 1000; the centre ray below starts one unit
			// ahead of the entity.
			Assert.Equal(1, camera.DepthRange.X);
			Assert.Equal(1000, camera.DepthRange.Y);

			var centre = camera.PixelToWorldRay(new Float2(400, 300), new Float2(800, 600));
			Near.Equal(entity.WorldForward, centre.Direction);
			Near.Equal((Vector3)entity.WorldPosition + (Vector3)entity.WorldForward, centre.Position);
			var top = camera.PixelToWorldRay(new Float2(400, 0), new Float2(800, 600));
			// With the default 45° field, the top edge lies 22.5° above forward, so a unit
			// direction has sin 22.5°, about 0.38, along up, above the 0.3 bound.
			Assert.True(Vector3.Dot(top.Direction, entity.WorldUp) > 0.3f);
		}

		[Fact]
		public void AspectIsExplicitElseTheWindowsElseOne()
		{
			var camera = new Entity(new Transform3D());
			var root = new Entity();
			root.Children.Add(camera);
			// 1/tan(22.5°) is about 2.414; M11 is this over the aspect: 2.414 with no window,
			// 1.207 for 800×400, 0.604 once the explicit 4 overrides the window.
			float focal = 1 / System.MathF.Tan(System.MathF.PI / 8);
			Assert.Equal(focal, ((Matrix4x4)((ICamera)camera).ProjectionTransform).M11, 4);
			root.Window = new Window(new Float2(800, 400));
			Assert.Equal(focal / 2, ((Matrix4x4)((ICamera)camera).ProjectionTransform).M11, 4);
			camera.Frustum.ExplicitAspect = 4;
			Assert.Equal(focal / 4, ((Matrix4x4)((ICamera)camera).ProjectionTransform).M11, 4);
		}

		[Fact]
		public void FrustumKeepsItsSettingsAndMatrices()
		{
			var frustum = new Frustum();
			Assert.Equal(45, frustum.FovDegrees, 4);
			frustum.FovDegrees = 90;
			Assert.Equal(System.MathF.PI / 2, frustum.FovRadians, 5);
			frustum.ZNear = 2;
			frustum.ExplicitAspect = 2;
			frustum.Reset();
			// Reset restores field, near and far but keeps the explicit aspect, as the next
			// assertion shows.
			Assert.Equal(new[] { 45f, 1f, 1000f }, new[] { System.MathF.Round(frustum.FovDegrees, 4), frustum.ZNear, frustum.ZFar });
			Assert.True(frustum.HasExplicitAspect);
			frustum.ResetExplicitAspect();
			Assert.False(frustum.HasExplicitAspect);
			var product = (Matrix4x4)Matrix.Mul(frustum.GetProjection(1.5f), frustum.GetInverseProjection(1.5f));
			Assert.All(Enumerable.Range(0, 16), i => Assert.Equal(Matrix4x4.Identity[i / 4, i % 4], product[i / 4, i % 4], 4));

			// Turned to look down -X from (0,0,10): a point ZNear ahead is the centre of the near plane.
			var entity = new Entity(new Transform3D { Position = new Float3(0, 0, 10), RotationQuaternion = Near.TurnY(90) }, frustum);
			// Worked: the point sits at view z = -1, and with near 1 and far 1000 the depth row
			// gives -1·1001/(-999) + 2000/(-999) = -1 with w = 1, the near end of the -1 to +1
			// range.
			Near.Equal(new Float3(0, 0, -1), Uno.Vector.TransformCoordinate(new Float3(-1, 0, 10), frustum.GetViewProjection(1)));

			var fromInts = frustum.PixelToWorldRay(new Int2(100, 50), new Int2(800, 600));
			var fromFloats = frustum.PixelToWorldRay(new Float2(100, 50), new Float2(800, 600));
			Near.Equal(fromFloats.Position, fromInts.Position);
			Near.Equal(fromFloats.Direction, fromInts.Direction);

			var geometry = frustum.GetFrustumGeometry(1.5f);
			foreach (var plane in new[] { geometry.Near, geometry.Far, geometry.Left, geometry.Right, geometry.Top, geometry.Bottom })
				Assert.Equal(1, ((Vector3)plane.Normal).Length(), 4);
		}
	}
}
